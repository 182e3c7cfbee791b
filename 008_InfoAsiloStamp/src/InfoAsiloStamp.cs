/*
 * Builds the content for two kinds of print: a section report and a child's daily sheet or
 * internal diary. Each replaceImage receives a placeholder string taken from a template and
 * compares it with reference strings stored in .iad files under the entry assembly's folder. When
 * a reference matches, it queries MySQL through InfoNidoDB and returns markup built from tags such
 * as TABLE, ROW, CELL and NEWLINE. getImageTree maps the same placeholder to the RtfTree stored in
 * the .iap file with the same number. generatePdf renders an XML file to PDF through iTextSharp's
 * XmlParser and a tag map. AttributiStampUtils reads and rewrites the single-letter attribute
 * string that the Define structs spell out.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using InfoNido;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace InfoAsiloStamp
{
	/// <summary>
	/// Reaches SezioneStamp.replaceImage boxed as object and is unboxed there, so passing any other
	/// type throws InvalidCastException.
	/// </summary>
	public struct SezioneParam
	{
		public String sezioneID;

		public SezioneParam(string _sezioneID)
		{
			sezioneID = _sezioneID;
		}
	};

	public static class SezioneStamp
	{
		///dati del file (si riconosce dal nome del file)
		public const string FILENAME = "sezione";
		/// <summary>
		/// generatePdf below writes this same file name as a literal instead of reading this
		/// constant.
		/// </summary>
		public const string TAGMAP_FILENAME = "tagMapSezione.xml";
		///	dati	///
		private const String dirTagMap = "\\Stamp\\SezioneIcon\\TagMap\\";
		/// <summary>
		/// The directory constants start with a backslash because they are appended to
		/// Path.GetDirectoryName output, which has no trailing separator.
		/// </summary>
		private const String dirByteData = "\\Stamp\\SezioneIcon\\ByteData\\";
		public const String dirPict = "\\Stamp\\SezioneIcon\\Pict\\";
        /// <summary>
        /// File che contiene la stringa identica all'oggetto
        /// </summary>
		private const String nomeSezioneFile = "0001_ByteData.iad";
		/// <summary>
		/// Each NNNN_ByteData.iad file pairs with the NNNN.iap file of the same number;
		/// getImageTree depends on that pairing.
		/// </summary>
		private const String dataInizioFile = "0002_ByteData.iad";
		private const String dataFineFile = "0003_ByteData.iad";
		private const String tabEducatoriFile = "0004_ByteData.iad";
		private const String listaEducatoriFile = "0005_ByteData.iad";
		private const String tabInsegnantiFile = "0006_ByteData.iad";
		private const String listaInsegnantiFile = "0007_ByteData.iad";
		private const String tabBambiniFile = "0008_ByteData.iad";
		private const String listaBambiniFile = "0009_ByteData.iad";
        /// <summary>
        /// File che contiene il file bitmap convertito di RtfTree
        /// </summary>
        public const String nomeSezionePictFile = "0001.iap";
        public const String dataInizioPictFile = "0002.iap";
        public const String dataFinePictFile = "0003.iap";
        public const String tabEducatoriPictFile = "0004.iap";
        public const String listaEducatoriPictFile = "0005.iap";
        public const String tabInsegnantiPictFile = "0006.iap";
        public const String listaInsegnantiPictFile = "0007.iap";
        public const String tabBambiniPictFile = "0008.iap";
        public const String listabBambiniPictFile = "0009.iap";
		///	fine dati	///
		public static string replaceImage(string imageString, object parameters, FormatRtf textFormat, string attributi, InfoNidoDB database)
		{
			// Returns an empty string when the section is not found or the placeholder matches
			// none of the nine reference files. Each comparison reads its reference file from disk
			// again, and the order of the checks decides which queries run.
			string result = "";
			MySql.Data.MySqlClient.MySqlCommand myCommand;
			InfoNidoResult res;
			// Unboxing cast, so parameters must hold a SezioneParam.
			SezioneParam param = (SezioneParam)parameters;
			myCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM sezioni WHERE ID=?ID");
			myCommand.Parameters.AddWithValue("?ID", param.sezioneID);
			res = database.getResult(myCommand);
			// Zero rows, or more than one row for the ID, both give an empty result.
			if (res.dataTable.Rows.Count != 1)
				return result;
			DataRow dr = res.dataTable.Rows[0];
			// CompareTo is a culture-sensitive comparison; a result of 0 means the placeholder
			// equals the file's text.
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + nomeSezioneFile)) == 0)
			{
				// A null or empty name prints the fallback "non inserito", so result is never
				// empty once this branch matches.
				if (!dr.IsNull("nome") && dr["nome"].ToString().Length > 0)
				{
					result += HttpUtility.HtmlEncode(dr["nome"].ToString());
				}
				else
					result += "non inserito";
			}
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + dataInizioFile)) == 0)
			{
				if (!dr.IsNull("dataInizio"))
					result += HttpUtility.HtmlEncode(((DateTime)dr["dataInizio"]).ToShortDateString());
				else
					result += "non inserita";
			}
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + dataFineFile)) == 0)
			{
				if (!dr.IsNull("dataFine"))
					result += HttpUtility.HtmlEncode(((DateTime)dr["dataFine"]).ToShortDateString());
				else
					result += "non inserita";
			}
			// Only the three single-field placeholders go through formatPictText with attributi.
			// Tables and lists return their markup without it, and they never get this far once a
			// field has matched.
			if (result.Length > 0)
			{
				return StampUtils.formatPictText(result, textFormat, attributi);
			}
			// The same eduSez query feeds both the teacher and the educator outputs, and it runs
			// even when no later placeholder matches.
			myCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT a.cognome, a.nome, es.descrizione FROM eduSez AS es JOIN adulti AS a ON es.eduID=a.ID WHERE es.sezID=?ID ORDER BY a.cognome ASC, a.nome ASC");
			myCommand.Parameters.AddWithValue("?ID", param.sezioneID);
			InfoNidoResult res2 = database.getResult(myCommand);
			// Teacher table: two columns at 30% and 70% of the width, a bold header row, then one
			// row per person in surname, name order.
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + tabInsegnantiFile)) == 0)
			{
				result += "<TABLE columns=\"2\" widths=\"30;70\" width=\"100%\" align=\"center\">";
				result += "<ROW>";
				result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Insegnante</BOLD></TESTO></CELL>";
				result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Ruolo</BOLD></TESTO></CELL>";
				result += "</ROW>";
				foreach (DataRow dr2 in res2.dataTable.Rows)
				{
					result += "<ROW>";
					// HtmlEncode keeps characters such as & and < in names from breaking the tag
					// markup.
					result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr2["cognome"].ToString() + " " + dr2["nome"].ToString()) + "</TESTOCELL></CELL>";
					// A null description becomes an empty cell, because DBNull.ToString() returns
					// an empty string.
					result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr2["descrizione"].ToString()) + "</TESTOCELL></CELL>";
					result += "</ROW>";
				}
				result += "</TABLE>";
				return result;
			}
			// Teacher list: entries are separated by ";" plus a NEWLINE tag, and the last one ends
			// with ".". For example, Rossi Anna (Tutor) and Bianchi Luca give "Rossi Anna
			// (Tutor);" NEWLINE "Bianchi Luca.". With zero rows the result is an empty string.
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + listaInsegnantiFile)) == 0)
			{
				string text;
				for (int i = 0; i < res2.dataTable.Rows.Count; i++)
				{
					text = HttpUtility.HtmlEncode(res2.dataTable.Rows[i]["cognome"].ToString() + " " + res2.dataTable.Rows[i]["nome"].ToString());
					// The role in parentheses is added only when it is non-null and non-empty. The
					// table form prints an empty cell instead.
					if (!res2.dataTable.Rows[i].IsNull("descrizione") && res2.dataTable.Rows[i]["descrizione"].ToString().Length > 0)
						text += " (" + HttpUtility.HtmlEncode(res2.dataTable.Rows[i]["descrizione"].ToString()) + ")";
					if (i == res2.dataTable.Rows.Count - 1)
					{
						text += ".";
						result += StampUtils.formatText(text, textFormat);
					}
					else
					{
						text += ";";
						result += StampUtils.formatText(text, textFormat);
						result += "<NEWLINE />";
					}
				}
				return result;
			}
			// Educator table: same data and layout as the teacher table, only the header reads
			// "Educatore".
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + tabEducatoriFile)) == 0)
			{
				result += "<TABLE columns=\"2\" widths=\"30;70\" width=\"100%\" align=\"center\">";
				result += "<ROW>";
				result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Educatore</BOLD></TESTO></CELL>";
				result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Ruolo</BOLD></TESTO></CELL>";
				result += "</ROW>";
				foreach (DataRow dr2 in res2.dataTable.Rows)
				{
					result += "<ROW>";
					result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr2["cognome"].ToString() + " " + dr2["nome"].ToString()) + "</TESTOCELL></CELL>";
					result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr2["descrizione"].ToString()) + "</TESTOCELL></CELL>";
					result += "</ROW>";
				}
				result += "</TABLE>";
				return result;
			}
			// Educator list: same rules as the teacher list, built from the same eduSez rows.
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + listaEducatoriFile)) == 0)
			{
				string text;
				for (int i = 0; i < res2.dataTable.Rows.Count; i++)
				{
					text = HttpUtility.HtmlEncode(res2.dataTable.Rows[i]["cognome"].ToString() + " " + res2.dataTable.Rows[i]["nome"].ToString());
					if (!res2.dataTable.Rows[i].IsNull("descrizione") && res2.dataTable.Rows[i]["descrizione"].ToString().Length > 0)
						text += " (" + HttpUtility.HtmlEncode(res2.dataTable.Rows[i]["descrizione"].ToString()) + ")";
					if (i == res2.dataTable.Rows.Count - 1)
					{
						text += ".";
						result += StampUtils.formatText(text, textFormat);
					}
					else
					{
						text += ";";
						result += StampUtils.formatText(text, textFormat);
						result += "<NEWLINE />";
					}
				}
				return result;
			}
			// The WHERE on bs.sezioneID drops children that have no bimbiSezioni row, so the outer
			// join returns only children linked to the section.
			myCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT b.ID, b.cognome, b.nome, b.dataNascita FROM bimbi AS b LEFT OUTER JOIN bimbiSezioni AS bs ON bs.bimboID=b.ID WHERE bs.sezioneID=?ID ORDER BY b.cognome ASC, b.nome ASC");
			myCommand.Parameters.AddWithValue("?ID", param.sezioneID);
			InfoNidoResult res3 = database.getResult(myCommand);
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + tabBambiniFile)) == 0)
			{
				// Three columns: row number (7%), name (73%) and birth date (20%).
				result += "<TABLE columns=\"3\" widths=\"7;73;20\" width=\"100%\" align=\"center\">";
				result += "<ROW>";
				result += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTO><BOLD>Num.</BOLD></TESTO></CELL>";
				result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Bambino</BOLD></TESTO></CELL>";
				result += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>Data di nascita</BOLD></TESTO></CELL>";
				result += "</ROW>";
				// Numbering starts at 1 and follows the surname, name order of the query, so the
				// third child gets "3".
				int counter = 1;
				foreach (DataRow dr2 in res3.dataTable.Rows)
				{
					result += "<ROW>";
					result += "<CELL colspan=\"1\" horizontalalign=\"right\"><TESTOCELL>" + counter.ToString() + "</TESTOCELL></CELL>";
					result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(dr2["cognome"].ToString() + " " + dr2["nome"].ToString()) + "</TESTOCELL></CELL>";
					String text;
					// A missing birth date leaves the cell empty.
					if (!dr2.IsNull("dataNascita"))
						text = HttpUtility.HtmlEncode(((DateTime)dr2["dataNascita"]).ToShortDateString());
					else
						text = "";
					result += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>" + text + "</TESTOCELL></CELL>";
					result += "</ROW>";
					counter++;
				}
				result += "</TABLE>";
				return result;
			}
			// Children list: same ";" and "." joining as the adult lists, with no role part.
			if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + listaBambiniFile)) == 0)
			{
				string text;
				for (int i = 0; i < res3.dataTable.Rows.Count; i++)
				{
					text = HttpUtility.HtmlEncode(res3.dataTable.Rows[i]["cognome"].ToString() + " " + res3.dataTable.Rows[i]["nome"].ToString());
					if (i == res3.dataTable.Rows.Count - 1)
					{
						text += ".";
						result += StampUtils.formatText(text, textFormat);
					}
					else
					{
						text += ";";
						result += StampUtils.formatText(text, textFormat);
						result += "<NEWLINE />";
					}
				}
				return result;
			}
			// Reached when no reference file matched. The result is still empty here because every
			// matching branch above has already returned.
			return result;
		}

        /// <summary>
        /// Creates the Document from attributi, attaches a PdfWriter on a new file, sets the footer
        /// when getFooter returns one, then parses the XML with the section tag map. Any exception
        /// makes it return false.
        /// </summary>
        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
        {
            Document document = StampUtils.getDocument(attributi);
            // step 2: la creazione dell'oggetto PdfWriter deve avvenire dopo quella del Document!!
            try
            {
                FileStream fileStream = new FileStream(pdfFileName, FileMode.Create); 
                PdfWriter writer = PdfWriter.GetInstance(document, fileStream);
                HeaderFooter footer = StampUtils.getFooter(attributi, database);
                if (footer != null)
                {
                    document.Footer = footer;
                }
                iTextSharp.text.xml.XmlParser.Parse(document, xmlFileName,
                    Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + Path.Combine(dirTagMap, @"tagMapSezione.xml"));
                // The stream is closed only after parsing, so the PDF file is written while the
                // stream is still open.
                fileStream.Close();
                return true;
            }
            catch (Exception) { return false; }
        }

		/// <summary>
		/// Walks the nine reference files in array order and loads the .iap file at the same index
		/// into the tree on the first match. Without a match it returns an empty RtfTree.
		/// </summary>
		public static Net.Sgoliver.NRtfTree.Core.RtfTree getImageTree(string imageString)
		{
			Net.Sgoliver.NRtfTree.Core.RtfTree treeResult = new Net.Sgoliver.NRtfTree.Core.RtfTree();
			string[] body = new string[9];
			string[] pict = new string[9];
			body[0] = nomeSezioneFile;
			body[1] = dataInizioFile;
			body[2] = dataFineFile;
			// The array order differs from the file numbers, but each body entry sits at the same
			// index as the pict entry with its number, for example 0006 with 0006.
			body[3] = tabInsegnantiFile;
			body[4] = listaInsegnantiFile;
			body[5] = tabEducatoriFile;
			body[6] = listaEducatoriFile;
			body[7] = tabBambiniFile;
			body[8] = listaBambiniFile;
			pict[0] = nomeSezionePictFile;
			pict[1] = dataInizioPictFile;
			pict[2] = dataFinePictFile;
			pict[3] = tabInsegnantiPictFile;
			pict[4] = listaInsegnantiPictFile;
			pict[5] = tabEducatoriPictFile;
			pict[6] = listaEducatoriPictFile;
			pict[7] = tabBambiniPictFile;
			pict[8] = listabBambiniPictFile;
			for (int k = 0; k < body.Length; k++)
			{
				if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + body[k])) == 0)
				{
					treeResult.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirPict + pict[k]));
					return treeResult;
				}
			}
			return treeResult;
		}
	}

	/// <summary>
	/// data is used by the daily sheet and listaDate by the diary; listaDate is enumerated when the
	/// diary placeholder matches, so it must not be null then.
	/// </summary>
	public struct SchedaDiarioParam
	{
		public String bimboID;
		public DateTime data;
		public DateTime[] listaDate;

		public SchedaDiarioParam(string _bimboID, DateTime _data, DateTime[] _listaDate)
		{
			bimboID = _bimboID;
			data = _data;
			listaDate = _listaDate;
		}
	};

	/// <summary>
	/// Same pattern as SezioneStamp, with two placeholders: the daily sheet and the internal diary.
	/// </summary>
	public static class SchedaDiarioStamp
	{
		///dati del file (si riconosce dal nome del file)
		public const string FILENAME = "schedaDiario";
        public const string TAGMAP_FILEPATH = "tagMapSchedaDiario.xml";
		///	dati	///
		private const String dirTagMap = "\\Stamp\\SchedaDiarioIcon\\TagMap\\";
		private const String dirByteData = "\\Stamp\\SchedaDiarioIcon\\ByteData\\";
		public const String dirPict = "\\Stamp\\SchedaDiarioIcon\\Pict\\";
        /// <summary>
        /// File che contiene la stringa identica all'oggetto
        /// </summary>
		private const String schedaFile = "0001_ByteData.iad";
		private const String diarioFile = "0002_ByteData.iad";
        /// <summary>
        /// File che contiene il file bitmap convertito di RtfTree
        /// </summary>
        public const String schedaPictFile = "0001.iap";
        public const String diarioPictFile = "0002.iap";
		///	fine dati	///
		///	lunghezza file in caratteri	///
		private const int schedaFileLength = 13984;
		/// <summary>
		/// The placeholder's length is checked against these counts before the reference file is
		/// read. If an .iad file changes length, its count must change too, or that branch can
		/// never match.
		/// </summary>
		private const int diarioFileLength = 12104;
		///	lunghezza file in caratteri	///
		public static string replaceImage(string imageString, object parameters, FormatRtf textFormat, string attributi, InfoNidoDB database)
		{
			// Looks up the child's name first; if no child row exists, it returns an empty string
			// for both placeholders.
			string result = "";
			MySql.Data.MySqlClient.MySqlCommand myCommand;
			//	nome cognome di un bimbo per l'intestazione	//
			SchedaDiarioParam param = (SchedaDiarioParam)parameters;
			myCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT nome, cognome FROM bimbi WHERE ID=?bimboID");
			myCommand.Parameters.AddWithValue("?bimboID", param.bimboID);
			InfoNidoResult res = database.getResult(myCommand);
			if (res.dataTable.Rows.Count <= 0)
				return result;
			DataRow dataRow = res.dataTable.Rows[0];
			//	scheda	//
			if (imageString.Length == schedaFileLength && imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + schedaFile)) == 0)
			{
				//	costruzione stringa per la tabella del titolo (cognome e nome)	//
				result += "<TABLE columns=\"1\" widths=\"100\" width=\"100%\" align=\"center\">";
				// Title row with the child's name and param.data in short date form, then a second
				// row with the sheet text from schedaBimboView.
				result += "<ROW>";
				result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO>" +
					"<BOLD>Scheda giornaliera di " +
					dataRow["nome"].ToString() + " " +
					dataRow["cognome"].ToString() + " del " +
					param.data.Date.ToShortDateString() +
					"</BOLD></TESTO></CELL>";
				result += "</ROW>";
				//	costruzione stringa partendo da una vista specifica	//
				string text = SchedeUtils.schedaBimboView(
                    database, 
                    param.bimboID, 
                    null,
                    param.data.Date, 
                    false);
				//	se si è verificato un errore procedere con un messaggio "default"	//
				if (text == null)
					text = "Si è verificato un errore durante il caricamento della scheda." +
						"<NEWLINE />" + "<NEWLINE />" + "Provare a ripetere l'operazione.";
				else
				{
					//	fa in modo di ignorare l'istruzione %%%nl per i che non passano dal qTxt	//
					text = text.Replace("%%%nl", "<NEWLINE />");
					//	fa in modo che i comandi per i jpg non vengano riportati nella stampa	//
					text = text.Replace("%%%imge", "");	//	immagini bimbo al nido
					// Markers left in the sheet text are removed so they do not appear in the
					// print.
					text = text.Replace("%%%imgo", "");	//	immagini bimbo in orario extra
					text = text.Replace("%%%imga", "");	//	immagini bimbo in assenza
					text = text.Replace("%%%imgsm", "");	//	immagini bimbo aggiuntive dopo mensa
					text = text.Replace("%%%imgp", "");	//	immagini pluri
					text = text.Replace("%%%imgsp", "");	//	immagini bimbo aggiuntive dopo pluri
					text = text.Replace("%%%imgc", "");	//	immagini conclusive
					text = text.Replace("%%%imgr", "");	//	regolamento
					// "%%%imgs" is a prefix of "%%%imgsm" and "%%%imgsp", so it must be replaced
					// after them. Replacing it first would leave a stray "m" or "p".
					text = text.Replace("%%%imgs", "");	//	statistiche

					text = text.Replace("%%%lms", "");	//	lista modifiche mediche
					text = text.Replace("%%%lmt", "");	//	lista modifiche terapie

					text = text.Replace("%%%ds", "");	//	documenti	//
					text = text.Replace("%%%dt", "");	//	collane		//
				}
				// The second row holds either the error message or the cleaned sheet text.
				result += "<ROW>";
				result += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO>";
				result += text;
				result += "</TESTO></CELL>";
				result += "</ROW></TABLE>";
				return result;
			}
			//	diario	//
			if (imageString.Length == diarioFileLength && imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + diarioFile)) == 0)
			{
				///	DateTime == DataTime.ToString("yyyy'-'MM'-'dd HH':'mm':'ss")	///
				string dateTimeArray = "";
				// Builds one placeholder per date, for example three dates give "?data0, ?data1,
				// ?data2, ".
				int dateIndex = 0;
				foreach (DateTime dat in param.listaDate)
				{
					dateTimeArray += "?data" + dateIndex.ToString() + ", ";
					dateIndex++;
				}
				//	dateTimeArray = ?data0, ?data1, ?data2	//
				if (dateTimeArray.Length > 0)
				{
					// Strips the trailing ", " left by the loop above.
					dateTimeArray = dateTimeArray.Substring(0, dateTimeArray.Length - 2);
				}
				// The IN list contains only placeholders, never date text, and the rows are
				// ordered newest first.
				myCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT dataOra, testo FROM note WHERE bimboID=?bimboID AND dataOra IN (" + dateTimeArray + ") ORDER BY dataOra DESC");
				myCommand.Parameters.AddWithValue("?bimboID", param.bimboID);
				for (int k = 0; k < param.listaDate.Length; k++)
				{
					// Each date is bound as "yyyy-MM-dd HH:mm:ss" text, so a note matches only if
					// its dataOra is equal to the second.
					myCommand.Parameters.AddWithValue("?data" + k.ToString(), param.listaDate[k].ToString("yyyy'-'MM'-'dd HH':'mm':'ss"));
				}
				InfoNidoResult res2 = database.getResult(myCommand);
				// Without notes the whole diary is empty, including its heading.
				if (res2.dataTable.Rows.Count <= 0)
					return result;
				//	costruisce intestazione	//
				textFormat.bold = true;
				// The heading is written bold at size 22 by setting these on the textFormat passed
				// in.
				textFormat.size = 22;
				result += StampUtils.formatText("Diario interno di " +
					HttpUtility.HtmlEncode(dataRow["nome"].ToString()) + " " +
					HttpUtility.HtmlEncode(dataRow["cognome"].ToString()), textFormat);
				result += "<NEWLINE />" + "<NEWLINE />";
				//	costruisce tabella	//
				result += "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"20;80\" width=\"100%\" align=\"center\">";
				result += "<ROW>";
				result += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>Data</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
				result += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>Note</BOLD></TESTOCELL></CELLBOTTOMBORDER>";
				result += "</ROW>";
				foreach (DataRow dat in res2.dataTable.Rows)
				{
					result += "<ROW>";
					result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
					// The date is shown day first, with seconds dropped, for example 05-03-2020
					// 14:30.
					result += ((DateTime)dat["dataOra"]).ToString("dd'-'MM'-'yyyy HH':'mm");
					result += "</TESTOCELL></CELLNOBORDER>";
					result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
					string text = dat["testo"].ToString();
					// An empty note prints "---". Otherwise the text is encoded first and then
					// each newline becomes a NEWLINE tag, so the tag itself is not encoded.
					if (text == null || text.Length == 0)
						result += "---";
					else
						result += HttpUtility.HtmlEncode(text).Replace("\n", "<NEWLINE />");
					result += "</TESTOCELL></CELLNOBORDER>";
					result += "</ROW>";
				}
				result += "</TABLE>";
				return result;
			}
			return result;
		}

        /// <summary>
        /// Same steps as SezioneStamp.generatePdf, with the tag map name taken from
        /// TAGMAP_FILEPATH.
        /// </summary>
        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
        {
            Document document = StampUtils.getDocument(attributi);
            try
            {
                FileStream fileStream = new FileStream(pdfFileName, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(document, fileStream);
                HeaderFooter footer = StampUtils.getFooter(attributi, database);
                if (footer != null)
                {
                    document.Footer = footer;
                }
                iTextSharp.text.xml.XmlParser.Parse(document, xmlFileName,
                    Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + Path.Combine(dirTagMap, TAGMAP_FILEPATH));
                fileStream.Close();
                return true;
            }
            catch (Exception) { return false; }
        }

		//	creazione del nuovo oggetto immagine
		public static Net.Sgoliver.NRtfTree.Core.RtfTree getImageTree(string imageString)
		{
			// Two-entry version of SezioneStamp.getImageTree; with no match it returns an empty
			// tree.
			Net.Sgoliver.NRtfTree.Core.RtfTree treeResult = new Net.Sgoliver.NRtfTree.Core.RtfTree();
			string[] body = new string[2];
			string[] pict = new string[2];
			body[0] = schedaFile;
			body[1] = diarioFile;
			pict[0] = schedaPictFile;
			pict[1] = diarioPictFile;
			for (int k = 0; k < body.Length; k++)
			{
				if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + body[k])) == 0)
				{
					treeResult.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirPict + pict[k]));
					return treeResult;
				}
			}
			return treeResult;
		}
	}

	/// <summary>
	/// Print types: ParserRtf dispatches on them, and the diary print looks up its template with
	/// SchedaDiario.ToString() as stampe.categoria. Nessuna means no print.
	/// </summary>
	public enum Stamp
	{
		Nessuna,
		Adulto,
		Bambino,
		ElencoBambini,
		Contratto,
		DocFiscale,
		Pagamenti,
		Ricariche,
		PrimaNota,
		Sezione,
		Menu,
		PresBambini,
		FoglioPresenze,
		SchedaDiario
	}

	/// <summary>
	/// Text box style, presence and order as in the editor's combo box (stampEditor casts the index).
	/// </summary>
	public enum FormatoBox { Nessuno, Sottolineato, Grassetto, Corsivo }

	/// <summary>
	/// Stored in attributi as the letters in OrientamentoFoglioDefine.
	/// </summary>
	public enum OrientamentoFoglio { Verticale, Orizzontale }

	/// <summary>
	/// Stored in attributi as the letters in PieDiPaginaDefine.
	/// </summary>
	public enum PieDiPagina { Nessuno, Data, NumPagina, Data_NumPagina }

	/// <summary>
	/// The letter "B" in attributi marks a print as locked.
	/// </summary>
	public struct ProprietaStampaDefine
	{
		public static string Bloccata = "B";
	}

	/// <summary>
	/// All groups share one attributi string, so their letters must differ from each other: B, S,
	/// G, C, O, D, N and T are all distinct.
	/// </summary>
	public struct FormatoBoxDefine
	{
		public static string Nessuno = "";
		public static string Sottolineato = "S";
		public static string Grassetto = "G";
		public static string Corsivo = "C";
	}

	public struct OrientamentoFoglioDefine
	{
		public static string Verticale = "";
		public static string Orizzontale = "O";
	}

	public struct PieDiPaginaDefine
	{
		public static string Nessuno = "";
		public static string Data = "D";
		public static string NumPagina = "N";
		public static string Data_NumPagina = "T";
	}

	/// <summary>
	/// attributi is a string of single-letter flags. Each getter tests Contains in a fixed order
	/// and returns the first match, and a null attributi throws NullReferenceException.
	/// </summary>
	public static class AttributiStampUtils
	{
		///	attributi documento	///
		public static bool isStampaBloccata(string attributi)
		{
			// Any "B" anywhere in the string counts as locked.
			if (attributi.Contains(ProprietaStampaDefine.Bloccata))
				return true;
			return false;
		}
		///	attributi box di testo	///
		public static FormatoBox getFormatoBox(string attributi)
		{
			// Checked in the order S, G, C, so if several letters are present, S wins.
			if (attributi.Contains(FormatoBoxDefine.Sottolineato))
				return FormatoBox.Sottolineato;
			if (attributi.Contains(FormatoBoxDefine.Grassetto))
				return FormatoBox.Grassetto;
			if (attributi.Contains(FormatoBoxDefine.Corsivo))
				return FormatoBox.Corsivo;
			return FormatoBox.Nessuno;
		}
		/// <summary>
		/// Swaps the current box letter in place or appends a new one. For example, "OG" set to
		/// Corsivo gives "OC", "OG" set to Nessuno gives "O", and "O" set to Sottolineato gives
		/// "OS".
		/// </summary>
		public static string setFormatoBox(string attributi, FormatoBox formatoBox)
		{
			// CompareTo on an enum compares the underlying values; 0 means no change is needed, so
			// the string comes back as it was.
			if (getFormatoBox(attributi).CompareTo(formatoBox) == 0)
				return attributi;
			string result = "";
			if (formatoBox == FormatoBox.Sottolineato)
				result = FormatoBoxDefine.Sottolineato;
			else if (formatoBox == FormatoBox.Grassetto)
				result = FormatoBoxDefine.Grassetto;
			else if (formatoBox == FormatoBox.Corsivo)
				result = FormatoBoxDefine.Corsivo;
			if (attributi.Contains(FormatoBoxDefine.Sottolineato))
				return attributi.Replace(FormatoBoxDefine.Sottolineato, result);
			if (attributi.Contains(FormatoBoxDefine.Grassetto))
				return attributi.Replace(FormatoBoxDefine.Grassetto, result);
			if (attributi.Contains(FormatoBoxDefine.Corsivo))
				return attributi.Replace(FormatoBoxDefine.Corsivo, result);
			return attributi + result;
		}
		///	attributi orientamento foglio	///
		public static OrientamentoFoglio getOrientamentoFoglio(string attributi)
		{
			if (attributi.Contains(OrientamentoFoglioDefine.Orizzontale))
				return OrientamentoFoglio.Orizzontale;
			return OrientamentoFoglio.Verticale;
		}
		/// <summary>
		/// Unlike setFormatoBox, this one prepends the letter: "G" set to Orizzontale gives "OG",
		/// and "OG" set to Verticale gives "G".
		/// </summary>
		public static string setOrientamentoFoglio(string attributi, OrientamentoFoglio orientamentoFoglio)
		{
			if (getOrientamentoFoglio(attributi).CompareTo(orientamentoFoglio) == 0)
				return attributi;
			string result = "";
			if (orientamentoFoglio == OrientamentoFoglio.Orizzontale)
				result = OrientamentoFoglioDefine.Orizzontale;
			if (attributi.Contains(OrientamentoFoglioDefine.Orizzontale))
				return attributi.Replace(OrientamentoFoglioDefine.Orizzontale, result);
			return result + attributi;
		}
		///	attributi pie' di pagina	///
		public static PieDiPagina getPieDiPagina(string attributi)
		{
			// Checked in the order D, N, T, and the first letter found decides the footer.
			if (attributi.Contains(PieDiPaginaDefine.Data))
				return PieDiPagina.Data;
			else if (attributi.Contains(PieDiPaginaDefine.NumPagina))
				return PieDiPagina.NumPagina;
			else if (attributi.Contains(PieDiPaginaDefine.Data_NumPagina))
				return PieDiPagina.Data_NumPagina;
			return PieDiPagina.Nessuno;
		}
		/// <summary>
		/// Replaces the first footer letter found, or prepends the new one. For example, "OG" set
		/// to NumPagina gives "NOG", and "NOG" set to Data gives "DOG".
		/// </summary>
		public static string setPieDiPagina(string attributi, PieDiPagina pieDiPagina)
		{
			if (getPieDiPagina(attributi).CompareTo(pieDiPagina) == 0)
				return attributi;
			string result = "";
			if (pieDiPagina == PieDiPagina.Data)
				result = PieDiPaginaDefine.Data;
			else if (pieDiPagina == PieDiPagina.NumPagina)
				result = PieDiPaginaDefine.NumPagina;
			else if(pieDiPagina == PieDiPagina.Data_NumPagina)
				result = PieDiPaginaDefine.Data_NumPagina;
			if (attributi.Contains(PieDiPaginaDefine.Data))
				return attributi.Replace(PieDiPaginaDefine.Data, result);
			else if (attributi.Contains(PieDiPaginaDefine.NumPagina))
				return attributi.Replace(PieDiPaginaDefine.NumPagina, result);
			else if (attributi.Contains(PieDiPaginaDefine.Data_NumPagina))
				return attributi.Replace(PieDiPaginaDefine.Data_NumPagina, result);
			return result + attributi;
		}
	}

	/// <summary>
	/// Pairs a document ID with a DataTable. DataTable is a reference type, so copies of the struct
	/// share the same table.
	/// </summary>
	public struct DocFiscaleParam
	{
		public string docID;
		public DataTable docFiscaliList;

		public DocFiscaleParam(string _docID, DataTable _docFiscaliList)
		{
			docID = _docID;
			docFiscaliList = _docFiscaliList;
		}
	};
}//InfoAsiloStamp
