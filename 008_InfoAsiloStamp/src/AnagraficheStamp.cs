/*
 * Builds the text that replaces each placeholder image in the RTF print templates for adults,
 * children, contracts and the prima nota, then turns the resulting XML into a PDF. A placeholder
 * is recognised by comparing the image's string with the whole text of an NNNN_ByteData.iad file
 * under the print's folder beside the executable, and the number NNNN selects the field. Each
 * Stamp class has replaceImage for the substitution, generatePdf for the iTextSharp output through
 * its tag map, and getImageTree for the editor preview. The shared work is delegated to
 * AnagraficaStampUtils, and missing data prints as "non inserito".
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using InfoNido;
using MySql.Data.MySqlClient;
using Net.Sgoliver.NRtfTree.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

namespace InfoAsiloStamp
{
    /// <summary>
    /// Parametri della stampa riepilogativa dei pagamenti di un bambino (005 pagamentiSearchInsert).
    /// </summary>
    public struct PagamentiParam
    {
        public string bimboID;
        public string tipo;
        public string intestatario;
        public string filtroPeriodo;
        public DataTable pagamentiList;
        public PagamentiUtils.TotaliPagamenti totali;

        /// <summary>
        /// Copies each argument into its field; pagamentiList is a DataTable, so the struct holds a
        /// reference to the caller's table.
        /// </summary>
        public PagamentiParam(string _bimboID, string _tipo, string _intestatario, string _filtroPeriodo, DataTable _pagamentiList, PagamentiUtils.TotaliPagamenti _totali)
        {
            bimboID = _bimboID;
            tipo = _tipo;
            intestatario = _intestatario;
            filtroPeriodo = _filtroPeriodo;
            pagamentiList = _pagamentiList;
            totali = _totali;
        }
    }

    /// <summary>
    /// Campi anagrafici comuni alle stampe di adulti, bambini e contratti. Il segnaposto NNNN si
    /// riconosce dal testo del file NNNN_ByteData.iad della cartella della stampa; i campi di un
    /// adulto hanno i codici 1-23, spostati di 49 per la madre e di 99 per il sottoscrittore.
    /// </summary>
    internal static class AnagraficaStampUtils
    {
        /// <summary>
        /// Indexed by field code minus the offset: slot 0 is unused, 1-22 name adulti columns, and
        /// 23 is the empty marker for the composed postal address. Example: code 0051 with offset
        /// 49 is slot 2, the mother's cognome.
        /// </summary>
        private static readonly string[] colonneAdulto = { null, "nome", "cognome", "indirizzo", "citta", "cap", "prov",
            "cittadinanza", "numeroDoc", "tipoDoc", "telCasa", "telLavoro", "cellulare", "condizione", "professione",
            "username", "password", "dataNascita", "cittaNascita", "provNascita", "codFiscale", "sesso", "email", "" };

        /// <summary>
        /// Indexed by code minus 150. An empty entry, or an index from 26 to 28 beyond the array,
        /// means campoBimbo builds the field in its switch instead of reading a column. Example:
        /// code 0166 is slot 16, dataNascita.
        /// </summary>
        private static readonly string[] colonneBimbo = { "nome", "cognome", "indirizzo", "citta", "cap", "prov",
            "cittadinanza", "", "", "domIndirizzo", "domCitta", "domCap", "domProv", "", "", "", "dataNascita",
            "cittaNascita", "provNascita", "gruppoSang", "codFiscale", "", "", "noteLibere", "", "sesso" };

        internal static bool segnaposto(string imageString, string dirByteData, int codice)
        {
            // True when imageString equals the whole text of the code's .iad file, with the code
            // padded to four digits (7 becomes 0007). The file is read again on every call, and
            // File.ReadAllText throws if it does not exist.
            return imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + codice.ToString("0000") + "_ByteData.iad")) == 0;
        }

        private static string valore(DataRow row, string colonna)
        {
            // A null row, DBNull or empty text all print as "non inserito"; dates print as short
            // dates, and any other value is HTML-encoded because it goes inside the markup.
            if (row == null || row.IsNull(colonna) || row[colonna].ToString().Length == 0)
                return "non inserito";
            if (row[colonna] is DateTime)
                return ((DateTime)row[colonna]).ToShortDateString();
            return HttpUtility.HtmlEncode(row[colonna].ToString());
        }

        internal static DataRow riga(MySqlCommand cmd, InfoNidoDB database)
        {
            InfoNidoResult res = database.getResult(cmd);
            // Zero rows and several rows both give null, which callers print as "non inserito".
            if (res.dataTable.Rows.Count != 1)
                return null;
            return res.dataTable.Rows[0];
        }

        internal static DataRow genitore(string bimboID, string tipo, InfoNidoDB database)
        {
            // parentele links an adult to the child with a kind such as Padre or Madre; several
            // matching adults make riga return null.
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?bimboID AND p.tipo=?tipo");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            cmd.Parameters.AddWithValue("?tipo", tipo);
            return riga(cmd, database);
        }

        /// <summary>
        /// Il testo del campo di un adulto se imageString è uno dei suoi segnaposto (codici 1-ultimo;
        /// il 23, indirizzo postale, c'è solo nella stampa dell'adulto), altrimenti null.
        /// </summary>
        internal static string campoAdulto(string imageString, string dirByteData, int scostamento, DataRow adulto, int ultimo = 22)
        {
            // Codes are tried upward from 1 + scostamento, each test reading one file, and the
            // first match decides. With the default ultimo of 22, slot 23 is never reached.
            for (int i = 1; i <= ultimo; i++)
            {
                if (!segnaposto(imageString, dirByteData, i + scostamento))
                    continue;
                // Slots with a column name go through valore, so a missing adult prints "non
                // inserito".
                if (colonneAdulto[i].Length > 0)
                    return valore(adulto, colonneAdulto[i]);
                // indirizzo postale
                if (adulto == null)
                    return "non inserito";
                // Slot 23 composes "indirizzo - cap citta (prov)"; these values bypass valore, so
                // a null column leaves that part empty instead of "non inserito".
                return HttpUtility.HtmlEncode(adulto["indirizzo"] + " - " + adulto["cap"] + " " + adulto["citta"] + " (" + adulto["prov"] + ")");
            }
            return null;
        }

        /// <summary>
        /// Il markup del campo di un bambino (codici 0150-0178) se imageString è uno dei suoi
        /// segnaposto, altrimenti null.
        /// </summary>
        internal static string campoBimbo(string imageString, string dirByteData, DataRow bimbo, FormatRtf textFormat, string attributi, InfoNidoDB database)
        {
            // A match with no child row yields an empty string, not null, so callers treat the
            // image as handled and look no further.
            for (int i = 0; i <= 28; i++)
            {
                if (!segnaposto(imageString, dirByteData, 150 + i))
                    continue;
                if (bimbo == null)
                    return "";
                // The bounds check sends slots 26-28, past the end of colonneBimbo, to the switch.
                if (i < colonneBimbo.Length && colonneBimbo[i].Length > 0)
                    return StampUtils.formatPictText(valore(bimbo, colonneBimbo[i]), textFormat, attributi);

                MySqlCommand cmd;
                DataRow row;
                switch (i)
                {
                    case 7: // sezione
                    case 8: // gruppo
                        // Sezione and gruppo share one query on bimbiSezioni; anything other than
                        // exactly one link prints "non inserito".
                        cmd = new MySqlCommand("SELECT s.nome, bs.gruppo FROM bimbiSezioni AS bs JOIN sezioni AS s ON bs.sezioneID=s.ID WHERE bs.bimboID=?ID");
                        cmd.Parameters.AddWithValue("?ID", bimbo["ID"]);
                        row = riga(cmd, database);
                        return StampUtils.formatPictText(valore(row, i == 7 ? "nome" : "gruppo"), textFormat, attributi);
                    case 13: // dati domicilio, come nella stampa dei pagamenti
                        // The four domicile columns concatenate to nothing only when all are
                        // empty, and then the print refers to the residence.
                        if ((bimbo["domIndirizzo"].ToString() + bimbo["domCitta"] + bimbo["domCap"] + bimbo["domProv"]).Length == 0)
                            return StampUtils.formatPictText("(vedi residenza)", textFormat, attributi);
                        // Labels use formatText and values formatPictText, alternating on one
                        // line.
                        return StampUtils.formatText("Indirizzo ", textFormat)
                            + StampUtils.formatPictText(HttpUtility.HtmlEncode(bimbo["domIndirizzo"].ToString()), textFormat, attributi)
                            + StampUtils.formatText(" Città ", textFormat)
                            + StampUtils.formatPictText(HttpUtility.HtmlEncode(bimbo["domCitta"].ToString()), textFormat, attributi)
                            + StampUtils.formatText(" Provincia ", textFormat)
                            + StampUtils.formatPictText(HttpUtility.HtmlEncode(bimbo["domProv"].ToString()), textFormat, attributi)
                            + StampUtils.formatText(" CAP ", textFormat)
                            + StampUtils.formatPictText(HttpUtility.HtmlEncode(bimbo["domCap"].ToString()), textFormat, attributi);
                    case 24: // consenso foto
                        // Only the exact text "1" prints Sì; any other value, including null,
                        // prints No.
                        return StampUtils.formatPictText(bimbo["consensoFoto"].ToString().CompareTo("1") == 0 ? "Sì" : "No", textFormat, attributi);
                    case 26: // pediatra
                        cmd = new MySqlCommand("SELECT * FROM pediatri WHERE ID=?ID");
                        cmd.Parameters.AddWithValue("?ID", bimbo["pediatraID"]);
                        row = riga(cmd, database);
                        if (row == null)
                            return StampUtils.formatPictText("non inserito", textFormat, attributi);
                        return StampUtils.formatPictText(HttpUtility.HtmlEncode(row["cognome"] + " " + row["nome"] + " - tel. " + row["telStudio"]), textFormat, attributi);
                    case 27: // accompagnatori autorizzati
                    case 28: // accesso web
                        // Codes 27 and 28 share this query and differ only in the filter:
                        // autorizzato for 27 and webAccess for 28. The result is a two-column
                        // table of name and relationship, with only the header row when nobody
                        // matches.
                        cmd = new MySqlCommand("SELECT a.cognome, a.nome, p.tipo FROM adulti AS a JOIN parentele AS p ON a.ID=p.adultoID WHERE p.bimboID=?ID AND " + (i == 27 ? "p.autorizzato='1'" : "p.webAccess='1'") + " ORDER BY a.cognome, a.nome");
                        cmd.Parameters.AddWithValue("?ID", bimbo["ID"]);
                        string tab = "<TABLE columns=\"2\" widths=\"60;40\" width=\"100%\" align=\"center\"><ROW>";
                        tab += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>Nominativo</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                        tab += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>Parentela</BOLD></TESTOCELL></CELLBOTTOMBORDER></ROW>";
                        foreach (DataRow dr in database.getResult(cmd).dataTable.Rows)
                        {
                            tab += "<ROW><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr["cognome"] + " " + dr["nome"]) + "</TESTOCELL></CELLNOBORDER>";
                            tab += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr["tipo"].ToString()) + "</TESTOCELL></CELLNOBORDER></ROW>";
                        }
                        return tab + "</TABLE>";
                    case 14: // nucleo familiare
                        // The first array names columns read from the elenco table, which must
                        // have all of them; the second gives the printed titles in the same order.
                        return tabella(BambiniUtils.nucleoFamToDataSet(database, bimbo["ID"].ToString(), bimbo["nucleoFamXML"].ToString()).Tables["elenco"],
                            new string[] { "Parentela", "Cognome", "Nome", "dataNascita", "cittaNascita", "codFiscale" },
                            new string[] { "Parentela", "Cognome", "Nome", "Data di nascita", "Città di nascita", "Codice fiscale" });
                    case 15: // recapiti di riferimento
                        return tabella(BambiniUtils.recapitiToDataSet(bimbo["recapitiXML"].ToString(), database).Tables["elenco"],
                            new string[] { "Riferimento", "Recapito" }, new string[] { "Riferimento", "Recapito" });
                    case 21: // vaccinazioni
                        return tabella(BambiniUtils.vaccinazioniToDataSet(bimbo["vaccinazioniXML"].ToString()).Tables["elenco"],
                            new string[] { "Vaccinazione", "Data" }, new string[] { "Vaccinazione", "Data" });
                    case 22: // intolleranze alimentari
                        return tabella(BambiniUtils.intolleranzeToDataSet(bimbo["intolleranzeXML"].ToString()).Tables["elenco"],
                            new string[] { "Alimento", "Note" }, new string[] { "Alimento", "Note" });
                }
                return "";
            }
            // Null tells the caller the image is not a child field, so it can try signatures and
            // adults.
            return null;
        }

        /// <summary>
        /// Tabella con una riga di titoli e una riga per ogni riga di dati, nelle colonne date.
        /// </summary>
        internal static string tabella(DataTable dati, string[] colonne, string[] titoli)
        {
            // The columns attribute comes from colonne, so titoli must have the same length for
            // the header to line up. An empty table gives only the header row; otherwise there is
            // one row per data row.
            string tab = "<TABLE columns=\"" + colonne.Length + "\" width=\"100%\" align=\"center\"><ROW>";
            foreach (string titolo in titoli)
                tab += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>" + HttpUtility.HtmlEncode(titolo) + "</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
            tab += "</ROW>";
            foreach (DataRow dr in dati.Rows)
            {
                tab += "<ROW>";
                foreach (string colonna in colonne)
                    tab += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr[colonna].ToString()) + "</TESTOCELL></CELLNOBORDER>";
                tab += "</ROW>";
            }
            return tab + "</TABLE>";
        }

        /// <summary>
        /// Il markup delle firme (0250 genitori, 0251 genitori e responsabile), altrimenti null.
        /// </summary>
        internal static string firme(string imageString, string dirByteData)
        {
            // Code 0250 gives two signature lines and 0251 three; any other image gives null so
            // callers go on to the adult fields.
            if (segnaposto(imageString, dirByteData, 250))
                return "<TABLE columns=\"2\" widths=\"50;50\" width=\"100%\" align=\"center\"><ROW>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>__________________________________<NEWLINE />Firma del padre</TESTONORMALE></CELLNOBORDER>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>__________________________________<NEWLINE />Firma della madre</TESTONORMALE></CELLNOBORDER></ROW></TABLE>";
            if (segnaposto(imageString, dirByteData, 251))
                return "<TABLE columns=\"3\" widths=\"30;30;40\" width=\"100%\" align=\"center\"><ROW>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>___________________<NEWLINE />Firma del padre</TESTONORMALE></CELLNOBORDER>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>___________________<NEWLINE />Firma della madre</TESTONORMALE></CELLNOBORDER>" +
                    "<CELLNOBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALE>___________________________<NEWLINE />Firma del responsabile dell'asilo</TESTONORMALE></CELLNOBORDER></ROW></TABLE>";
            return null;
        }

        /// <summary>
        /// Scrive il PDF dal file XML con la tag map della stampa; ogni eccezione dà false.
        /// </summary>
        internal static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, string tagMap, InfoNidoDB database)
        {
            // The tag map, read from the executable's folder, tells the iTextSharp XmlParser which
            // element each tag of the XML becomes.
            Document document = StampUtils.getDocument(attributi);
            try
            {
                // FileMode.Create overwrites an existing PDF with the same name.
                FileStream pdfFile = new FileStream(pdfFileName, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(document, pdfFile);
                HeaderFooter footer = StampUtils.getFooter(attributi, database);
                // getFooter may return null, and then the document has no footer.
                if (footer != null)
                    document.Footer = footer;
                XmlParser.Parse(document, xmlFileName, Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + tagMap);
                pdfFile.Close();
                return true;
            }
            catch (Exception)
            {
                // Any failure, from creating the file to parsing the XML, is reported only as
                // false.
                return false;
            }
        }

        /// <summary>
        /// L'anteprima NNNN.iap del segnaposto per l'editor, o un albero vuoto.
        /// </summary>
        internal static RtfTree getImageTree(string imageString, string dirByteData, string dirPict, int[] codici)
        {
            // Stays empty when no listed code matches, so the editor shows nothing for images that
            // are not placeholders.
            RtfTree tree = new RtfTree();
            foreach (int codice in codici)
            {
                // Codes are tried in array order; the first match loads its NNNN.iap RTF preview.
                if (segnaposto(imageString, dirByteData, codice))
                {
                    tree.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirPict + codice.ToString("0000") + ".iap"));
                    return tree;
                }
            }
            return tree;
        }

        /// <summary>
        /// Expands inclusive pairs in order: {1,3},{250,251} gives 1,2,3,250,251. Each pair needs
        /// two elements, and a pair whose start exceeds its end adds nothing.
        /// </summary>
        internal static int[] codici(params int[][] intervalli)
        {
            System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();
            foreach (int[] intervallo in intervalli)
                for (int i = intervallo[0]; i <= intervallo[1]; i++)
                    result.Add(i);
            return result.ToArray();
        }
    }

    public static class AdultoStamp
    {
        public const string TAGMAP_FILENAME = "tagMapAdulto.xml";
        /// <summary>
        /// Paths are appended to the executable's folder from GetDirectoryName, which has no
        /// trailing separator, hence the leading backslash.
        /// </summary>
        private const string dirTagMap = "\\Stamp\\AdultoIcon\\TagMap\\";
        private const string dirByteData = "\\Stamp\\AdultoIcon\\ByteData\\";
        public const string dirPict = "\\Stamp\\AdultoIcon\\Pict\\";

        public static string replaceImage(string imageString, object parameters, FormatRtf textFormat, string attributi, InfoNidoDB database)
        {
            // parameters must be an AdultoParam; the unboxing cast throws for anything else.
            AdultoParam param = (AdultoParam)parameters;
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM adulti WHERE ID=?ID");
            cmd.Parameters.AddWithValue("?ID", param.adultoID);
            // Offset 0 with ultimo 23 makes the adult print the only one that reaches the
            // postal-address slot 0023; the adult row is fetched again for every image.
            string testo = AnagraficaStampUtils.campoAdulto(imageString, dirByteData, 0, AnagraficaStampUtils.riga(cmd, database), 23);
            // Images that are not adult placeholders become an empty string.
            return testo == null ? "" : StampUtils.formatPictText(testo, textFormat, attributi);
        }

        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
        {
            return AnagraficaStampUtils.generatePdf(pdfFileName, xmlFileName, attributi, dirTagMap + TAGMAP_FILENAME, database);
        }

        public static RtfTree getImageTree(string imageString)
        {
            // Codes 0001-0023, the same range replaceImage checks.
            return AnagraficaStampUtils.getImageTree(imageString, dirByteData, dirPict, AnagraficaStampUtils.codici(new int[] { 1, 23 }));
        }
    }

    public static class BambinoStamp
    {
        public const string TAGMAP_FILENAME = "tagMapBambino.xml";
        private const string dirTagMap = "\\Stamp\\BambinoIcon\\TagMap\\";
        private const string dirByteData = "\\Stamp\\BambinoIcon\\ByteData\\";
        public const string dirPict = "\\Stamp\\BambinoIcon\\Pict\\";

        /// <summary>
        /// Campi del bambino, firme, poi campi del padre (0001-0022) e della madre (0050-0071).
        /// </summary>
        public static string replaceImage(string imageString, object parameters, FormatRtf textFormat, string attributi, InfoNidoDB database)
        {
            BambinoParam param = (BambinoParam)parameters;
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM bimbi WHERE ID=?ID");
            cmd.Parameters.AddWithValue("?ID", param.bambinoID);
            // The order matters: child fields and signatures come first, then the father with
            // offset 0 and the mother with offset 49. The parent queries run only when the earlier
            // lookups return null.
            string result = AnagraficaStampUtils.campoBimbo(imageString, dirByteData, AnagraficaStampUtils.riga(cmd, database), textFormat, attributi, database);
            if (result == null)
                result = AnagraficaStampUtils.firme(imageString, dirByteData);
            // An empty string from campoBimbo, for example when the child row is missing, still
            // counts as handled and stops the search.
            if (result != null)
                return result;

            string testo = AnagraficaStampUtils.campoAdulto(imageString, dirByteData, 0, AnagraficaStampUtils.genitore(param.bambinoID, "Padre", database));
            if (testo == null)
                testo = AnagraficaStampUtils.campoAdulto(imageString, dirByteData, 49, AnagraficaStampUtils.genitore(param.bambinoID, "Madre", database));
            return testo == null ? "" : StampUtils.formatPictText(testo, textFormat, attributi);
        }

        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
        {
            return AnagraficaStampUtils.generatePdf(pdfFileName, xmlFileName, attributi, dirTagMap + TAGMAP_FILENAME, database);
        }

        public static RtfTree getImageTree(string imageString)
        {
            // Covers the father, mother, child and signature codes that replaceImage can handle.
            return AnagraficaStampUtils.getImageTree(imageString, dirByteData, dirPict,
                AnagraficaStampUtils.codici(new int[] { 1, 22 }, new int[] { 50, 71 }, new int[] { 150, 178 }, new int[] { 250, 251 }));
        }
    }

    public static class ContrattoStamp
    {
        public const string TAGMAP_FILENAME = "tagMapContratto.xml";
        private const string dirTagMap = "\\Stamp\\ContrattoIcon\\TagMap\\";
        private const string dirByteData = "\\Stamp\\ContrattoIcon\\ByteData\\";
        public const string dirPict = "\\Stamp\\ContrattoIcon\\Pict\\";

        /// <summary>
        /// Dati del contratto (0200-0207) e del modulo (0300-0302), poi bambino, firme, padre,
        /// madre e sottoscrittore (0100-0121).
        /// </summary>
        public static string replaceImage(string imageString, object parameters, FormatRtf textFormat, string attributi, InfoNidoDB database)
        {
            ContrattoParam param = (ContrattoParam)parameters;
            // The LEFT JOIN keeps contracts without a module, whose moduloNome and moduloTipo are
            // then null and print as "non inserito".
            MySqlCommand cmd = new MySqlCommand("SELECT c.*, m.nome AS moduloNome, m.tipo AS moduloTipo FROM contratti AS c LEFT JOIN moduli AS m ON c.moduloID=m.ID WHERE c.ID=?ID");
            cmd.Parameters.AddWithValue("?ID", param.contrattoID);
            DataRow contratto = AnagraficaStampUtils.riga(cmd, database);
            // Without exactly one contract row, every image prints empty, including child and
            // parent fields.
            if (contratto == null)
                return "";

            string[] campi = { "dataSottoscrizione", "dataInizio", "dataFine" };
            // Codes 0200-0202 map in order to the three dates; a null date prints "non inserita",
            // and a non-null value must be a DateTime for the cast.
            for (int i = 0; i < campi.Length; i++)
                if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 200 + i))
                    return StampUtils.formatPictText(contratto.IsNull(campi[i]) ? "non inserita" : ((DateTime)contratto[campi[i]]).ToShortDateString(), textFormat, attributi);
            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 206))
                return StampUtils.formatPictText(contratto.IsNull("cauzione") ? "non inserita" : ((decimal)contratto["cauzione"]).ToString("€ 0.00"), textFormat, attributi);
            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 207))
                return StampUtils.formatPictText(contratto["ID"].ToString(), textFormat, attributi);
            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 205))
                return tabServizi(param.contrattoID, database);
            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 300))
                return StampUtils.formatPictText(contratto.IsNull("moduloNome") ? "non inserito" : HttpUtility.HtmlEncode(contratto["moduloNome"].ToString()), textFormat, attributi);
            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 301))
                return StampUtils.formatPictText(contratto.IsNull("moduloTipo") ? "non inserito" : HttpUtility.HtmlEncode(contratto["moduloTipo"].ToString()), textFormat, attributi);
            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 302))
            {
                // fasce orarie del modulo, dal suo XML come le legge l'editor dei moduli
                DataSet fasce = new DataSet();
                // With no module or an empty plan XML the DataSet stays without tables, and the
                // placeholder prints empty.
                string fasceXML = contratto.IsNull("moduloID") ? null : DocFiscaliUtils.getPianificazione(database, contratto["moduloID"].ToString());
                if (fasceXML != null && fasceXML.Length > 0)
                    fasce.ReadXml(new StringReader(fasceXML));
                if (fasce.Tables.Count == 0 || !fasce.Tables[0].Columns.Contains("giorno"))
                    return "";
                // Only the first table is used, and it must also have inizio and fine columns for
                // tabella to read.
                return AnagraficaStampUtils.tabella(fasce.Tables[0], new string[] { "giorno", "inizio", "fine" }, new string[] { "Giorno", "Dalle", "Alle" });
            }

            // The remaining codes fall back to the contract's child, then signatures, then father
            // (offset 0), mother (49) and sottoscrittore (99, codes 0100-0121). The first non-null
            // answer wins.
            string bimboID = contratto["bimboID"].ToString();
            cmd = new MySqlCommand("SELECT * FROM bimbi WHERE ID=?ID");
            cmd.Parameters.AddWithValue("?ID", bimboID);
            string result = AnagraficaStampUtils.campoBimbo(imageString, dirByteData, AnagraficaStampUtils.riga(cmd, database), textFormat, attributi, database);
            if (result == null)
                result = AnagraficaStampUtils.firme(imageString, dirByteData);
            if (result != null)
                return result;

            string testo = AnagraficaStampUtils.campoAdulto(imageString, dirByteData, 0, AnagraficaStampUtils.genitore(bimboID, "Padre", database));
            if (testo == null)
                testo = AnagraficaStampUtils.campoAdulto(imageString, dirByteData, 49, AnagraficaStampUtils.genitore(bimboID, "Madre", database));
            if (testo == null)
            {
                // The sottoscrittore is read directly by sottoscrittoreID from adulti, not through
                // parentele, so it can be any adult.
                cmd = new MySqlCommand("SELECT * FROM adulti WHERE ID=?ID");
                cmd.Parameters.AddWithValue("?ID", contratto["sottoscrittoreID"]);
                testo = AnagraficaStampUtils.campoAdulto(imageString, dirByteData, 99, AnagraficaStampUtils.riga(cmd, database));
            }
            return testo == null ? "" : StampUtils.formatPictText(testo, textFormat, attributi);
        }

        private static string tabServizi(string contrattoID, InfoNidoDB database)
        {
            // One row per service linked to the contract, sorted by name; the price is printed as
            // the database returns it, and a contract without services gives only the header.
            MySqlCommand cmd = new MySqlCommand("SELECT s.nome, cs.prezzo FROM contrattiServizi AS cs JOIN servizi AS s ON cs.servizioID=s.ID WHERE cs.contrattoID=?ID ORDER BY s.nome");
            cmd.Parameters.AddWithValue("?ID", contrattoID);
            string tab = "<TABLE columns=\"2\" widths=\"70;30\" width=\"100%\" align=\"center\"><ROW>";
            tab += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>Servizio</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
            tab += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL><BOLD>Prezzo (€)</BOLD></TESTOCELL></CELLBOTTOMBORDER></ROW>";
            foreach (DataRow dr in database.getResult(cmd).dataTable.Rows)
            {
                tab += "<ROW><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr["nome"].ToString()) + "</TESTOCELL></CELLNOBORDER>";
                tab += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"right\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr["prezzo"].ToString()) + "</TESTOCELL></CELLNOBORDER></ROW>";
            }
            return tab + "</TABLE>";
        }

        /// <summary>
        /// param è passato da ParserRtf come per le altre stampe; il PDF non ne ha bisogno.
        /// </summary>
        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, object param, InfoNidoDB database)
        {
            return AnagraficaStampUtils.generatePdf(pdfFileName, xmlFileName, attributi, dirTagMap + TAGMAP_FILENAME, database);
        }

        public static RtfTree getImageTree(string imageString)
        {
            // Lists every range that replaceImage checks for contracts, from parent fields to the
            // module codes.
            return AnagraficaStampUtils.getImageTree(imageString, dirByteData, dirPict,
                AnagraficaStampUtils.codici(new int[] { 1, 22 }, new int[] { 50, 71 }, new int[] { 100, 121 }, new int[] { 150, 178 },
                    new int[] { 200, 207 }, new int[] { 250, 251 }, new int[] { 300, 302 }));
        }
    }

    public static class PrimaNotaStamp
    {
        public const string TAGMAP_FILENAME = "tagMapPrimaNota.xml";
        private const string dirTagMap = "\\Stamp\\PrimaNotaIcon\\TagMap\\";
        private const string dirByteData = "\\Stamp\\PrimaNotaIcon\\ByteData\\";
        public const string dirPict = "\\Stamp\\PrimaNotaIcon\\Pict\\";

        /// <summary>
        /// 0001 periodo della ricerca, 0002 tabella delle operazioni mostrate, 0003 riepilogo per
        /// centro di costo (PrimaNotaUtils.export_Print_ConCC).
        /// </summary>
        public static string replaceImage(string imageString, object parameters, FormatRtf textFormat, string attributi, InfoNidoDB database)
        {
            // Only three codes are handled: 0001 period, 0002 operations, 0003 cost centres; any
            // other image gives an empty string.
            PrimaNotaParam param = (PrimaNotaParam)parameters;
            string tab;

            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 1))
            {
                // In month mode the text is the month box's text followed by the year; otherwise
                // it is "dal … al …" with the two pickers' short dates.
                string periodo = param.searchParam.meseRButton ? param.searchParam.meseCoBox + " " + param.searchParam.annoNUpDown
                    : "dal " + param.searchParam.daDTPicker.ToShortDateString() + " al " + param.searchParam.aDTPicker.ToShortDateString();
                return StampUtils.formatPictText(HttpUtility.HtmlEncode(periodo), textFormat, attributi);
            }
            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 2))
            {
                string[] colonne = { "data", "operazione", "soggettoNome", "contoNome", "entrate", "uscite", "iva" };
                string[] titoli = { "Data", "Operazione", "Soggetto", "Conto", "Entrate (€)", "Uscite (€)", "Iva (€)" };
                // Iva is the last of the seven columns, so dropping it only needs n = 6.
                int n = param.iva ? 7 : 6;
                tab = "<TABLE cellpadding=\"1.0\" columns=\"" + n + "\" width=\"100%\" align=\"center\"><ROW>";
                for (int i = 0; i < n; i++)
                    tab += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>" + HttpUtility.HtmlEncode(titoli[i]) + "</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                tab += "</ROW>";
                foreach (DataRow dr in param.operazDT.Rows)
                {
                    tab += "<ROW>";
                    for (int i = 0; i < n; i++)
                        tab += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + (param.operazDT.Columns.Contains(colonne[i]) ? HttpUtility.HtmlEncode(dr[colonne[i]].ToString()) : "") + "</TESTOCELL></CELLNOBORDER>";
                    tab += "</ROW>";
                }
                // The label spans the first four columns so the totals fall under Entrate, Uscite
                // and, when present, Iva: 4+1+1 = 6 cells without iva, 7 with it.
                tab += "<ROW><CELLTOPBORDER colspan=\"4\" horizontalalign=\"left\"><TESTOCELL><BOLD>Totali (saldo " + param.totali.saldoTot.ToString("0.00") + ")</BOLD></TESTOCELL></CELLTOPBORDER>";
                tab += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>" + param.totali.entrateTot.ToString("0.00") + "</BOLD></TESTOCELL></CELLTOPBORDER>";
                tab += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>" + param.totali.usciteTot.ToString("0.00") + "</BOLD></TESTOCELL></CELLTOPBORDER>";
                if (param.iva)
                    tab += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>" + param.totali.ivaTot.ToString("0.00") + "</BOLD></TESTOCELL></CELLTOPBORDER>";
                return tab + "</ROW></TABLE>";
            }
            if (AnagraficaStampUtils.segnaposto(imageString, dirByteData, 3))
            {
                // The cost-centre amounts are inserted as the returned table holds them, without
                // formatting or encoding; only the name is encoded.
                DataTable cc = PrimaNotaUtils.export_Print_ConCC(database, param, PrimaNotaUtils.export_Print_CC.tab_stampaCC);
                tab = "<TABLE cellpadding=\"1.0\" columns=\"4\" widths=\"40;20;20;20\" width=\"100%\" align=\"center\"><ROW>";
                foreach (string titolo in new string[] { "Centro di costo", "Imponibile (€)", "Iva (€)", "Totale (€)" })
                    tab += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>" + HttpUtility.HtmlEncode(titolo) + "</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
                tab += "</ROW>";
                foreach (DataRow dr in cc.Rows)
                    tab += "<ROW><CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr["nome"].ToString()) + "</TESTOCELL></CELLNOBORDER>" +
                        "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + dr["imponibile"] + "</TESTOCELL></CELLNOBORDER>" +
                        "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + dr["iva"] + "</TESTOCELL></CELLNOBORDER>" +
                        "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + dr["totale"] + "</TESTOCELL></CELLNOBORDER></ROW>";
                return tab + "</TABLE>";
            }
            return "";
        }

        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
        {
            return AnagraficaStampUtils.generatePdf(pdfFileName, xmlFileName, attributi, dirTagMap + TAGMAP_FILENAME, database);
        }

        public static RtfTree getImageTree(string imageString)
        {
            // Codes 0001-0003, matching the three cases of replaceImage.
            return AnagraficaStampUtils.getImageTree(imageString, dirByteData, dirPict, AnagraficaStampUtils.codici(new int[] { 1, 3 }));
        }
    }
}
