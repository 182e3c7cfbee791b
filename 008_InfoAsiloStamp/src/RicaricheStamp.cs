/*
 * Builds the content of a printed statement of a child's top-ups and dispensings, and renders it
 * as PDF. A caller packs the data into a RicaricheParam and calls replaceImage once per
 * placeholder string. replaceImage identifies the placeholder by comparing it with the contents of
 * ByteData files and returns formatted text, table markup from the private row helpers, or a field
 * read from the bimbi table. getImageTree maps three of those placeholders to RTF pictures, and
 * generatePdf parses a finished XML file into a PDF through the tag map file. Every path is
 * resolved from the entry assembly's directory, so it depends on which executable hosts the code.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;
using System.Web;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

using Net.Sgoliver.NRtfTree.Core;

using InfoNido;
using static InfoNido.RicaricheUtils;

using MySql.Data.MySqlClient;



namespace InfoAsiloStamp
{

	/// <summary>
	/// Carries everything replaceImage needs. It travels as an object and is unboxed there, so
	/// passing any other type makes that cast throw.
	/// </summary>
	public struct RicaricheParam
	{
		public string bimboID;

		public string moduloServizioNome;
		/// <summary>
		/// Only filtro, daDTPicker and aDTPicker are read here, to word the period line.
		/// </summary>
		public _searchParam searchParam;
		/// <summary>
		/// Rows are read by the columns ID, info, dataEmissione, dataScadenza, qta, importo,
		/// saldoIniziale and saldoProgressivo. The first character of ID selects the kind of row,
		/// and the rest of ID decides where separators go.
		/// </summary>
		public DataTable operazDT;
		/// <summary>
		/// Unit of measure, inserted unencoded into the quantity column header of each dispensing
		/// block.
		/// </summary>
		public string um;
		/// <summary>
		/// Already-formatted balance text. When it is null or empty, the balance placeholder
		/// produces no text.
		/// </summary>
		public string saldoDiOggi;
		public DateTime dataDiOggi;


		public RicaricheParam(
			string _bimboID,
			string _moduloServizioNome,
			_searchParam _searchParam,
			DataTable _operazDT,
			string _um,
			string _saldoDiOggi,
			DateTime _dataDiOggi)
		{
			bimboID = _bimboID;
			moduloServizioNome = _moduloServizioNome;
			searchParam = _searchParam;
			operazDT = _operazDT;
			um = _um;
			saldoDiOggi = _saldoDiOggi;
			dataDiOggi = _dataDiOggi;
		}
	}


	/// <summary>
	/// Stateless helpers. Every method reads what it needs from its arguments or from files on
	/// disk.
	/// </summary>
	public static class RicaricheStamp
	{
		public const string FILENAME = "ricariche";

		public const string TAGMAP_FILENAME = "tagMapRicariche.xml";

		/// <summary>
		/// replaceImage and generatePdf spell out these same folder paths literally rather than
		/// using these constants, so changing a constant only affects getImageTree.
		/// </summary>
		private const string dirTagMap = "\\Stamp\\RicaricheIcon\\TagMap\\";
		private const string dirByteData = "\\Stamp\\RicaricheIcon\\ByteData\\";
		public const string dirPict = "\\Stamp\\RicaricheIcon\\Pict\\";


		/// <summary>
		/// Each ByteData file holds the exact placeholder text that identifies one field. Its
		/// four-digit prefix matches the .iap picture file of the same field below.
		/// </summary>
		private const string periodoFile = "0001_ByteData.iad";
		private const string tabOperazioniFile = "0002_ByteData.iad";
		private const string saldoFile = "0003_ByteData.iad";
		private const string moduloServizioNomeFile = "0004_ByteData.iad";
		private const string bimboNomeFile = "0150_ByteData.iad";
		private const string bimboCognomeFile = "0151_ByteData.iad";
		private const string bimboSessoFile = "0175_ByteData.iad";
		private const string bimboCittadinanzaFile = "0156_ByteData.iad";
		private const string bimboDataNascitaFile = "0166_ByteData.iad";
		private const string bimboCittaNascitaFile = "0167_ByteData.iad";
		private const string bimboProvinciaNascitaFile = "0168_ByteData.iad";
		private const string bimboCodFiscaleFile = "0170_ByteData.iad";


		/// <summary>
		/// RTF picture files. getImageTree loads only the first three of them: period, operations
		/// table and balance.
		/// </summary>
		public const string periodoPictFile = "0001.iap";
		public const string tabOperazioniPictFile = "0002.iap";
		public const string saldoPictFile = "0003.iap";
		public const string moduloServizioNomePictFile = "0004.iap";
		public const string bimboNomePictFile = "0150.iap";
		public const string bimboCognomePictFile = "0151.iap";
		public const string bimboSessoPictFile = "0175.iap";
		public const string bimboCittadinanzaPictFile = "0156.iap";
		public const string bimboDataNascitaPictFile = "0166.iap";
		public const string bimboCittaNascitaPictFile = "0167.iap";
		public const string bimboProvinciaNascitaPictFile = "0168.iap";
		public const string bimboCodFiscalePictFile = "0170.iap";



		/// <summary>
		/// Returns the replacement for one placeholder. Text fields go through
		/// StampUtils.formatPictText, while the operations table is returned as raw table markup. A
		/// string that matches none of the first four files falls through to the child lookup. That
		/// lookup runs a database query even when the string then matches no child field, and
		/// returns "" in that case.
		/// </summary>
		public static string replaceImage(string imageString, object parameters, FormatRtf textFormat, string attributi, InfoNidoDB database)
		{
			string htmlTable = "";

			// Unboxing cast: it throws if parameters is not a RicaricheParam.
			RicaricheParam p = (RicaricheParam)parameters;

			// Each branch re-reads its file from disk on every call and compares the whole content
			// with imageString. CompareTo returning 0 means the two are equal.
			if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + periodoFile)) == 0)
			{
				// Any filter other than the three fixed ones is treated as a date range, for
				// example "01/09/2023 - 30/09/2023" in the current culture's short date format.
				if (p.searchParam.filtro == ricaricheFilter.Tutto)
					htmlTable += HttpUtility.HtmlEncode("Elenco completo");
				else if (p.searchParam.filtro == ricaricheFilter.UnaRicarica)
					htmlTable += HttpUtility.HtmlEncode("Ultima ricarica");
				else if (p.searchParam.filtro == ricaricheFilter.TreRicariche)
					htmlTable += HttpUtility.HtmlEncode("Ultime tre ricariche");
				else
					htmlTable += HttpUtility.HtmlEncode(p.searchParam.daDTPicker.ToShortDateString() + " - " + p.searchParam.aDTPicker.ToShortDateString());
				return StampUtils.formatPictText(htmlTable, textFormat, attributi);
			}


			else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + tabOperazioniFile)) == 0)
			{
				// The rows are emitted in table order, so they must already be sorted as they
				// should print.
				DataTable dt = p.operazDT;
				// Zero rows: the message is added, the next test fails, and the else block adds no
				// table because both Count > 0 guards are false. Only the message is returned.
				if (dt.Rows.Count == 0)
				{
					htmlTable += "Non sono presenti alcuna ricarica e alcuna erogazione.";
				}
				// A single row whose ID starts with "A" carries a ready-made text in its info
				// column, which replaces the whole table and is not encoded.
				if (dt.Rows.Count == 1 && dt.Rows[0]["ID"].ToString().Substring(0, 1).CompareTo("A") == 0)
				{
					htmlTable += dt.Rows[0]["info"].ToString();
				}
				else
				{
					// True until the first row has been processed, so that nothing is printed
					// above the first block.
					bool first = true;
					// Whether a dispensing header has already been printed in the current block. A
					// top-up row or a separator resets it, so the next dispensing starts with a
					// fresh header.
					bool firstErogaz = false;
					// Records whether the previous row was an ordinary one, meaning its ID after
					// the first character is neither "-1" nor starts with "X".
					bool saldoIniz = false;
					if (dt.Rows.Count > 0)
					{
						// Four columns at 40/20/20/20 percent. Every row helper emits exactly four
						// cells to match this.
						htmlTable += "<TABLE cellpadding=\"1.0\" columns=\"4\" widths=\"40;20;20;20\" width=\"100%\" align=\"center\">";
					}
					foreach (DataRow row in dt.Rows)
					{
						// Top-up row: it is preceded by a separator unless it is the first row.
						// IDs starting with letters other than R or E are not printed, but they
						// still update first and saldoIniz.
						if (row["ID"].ToString().Substring(0, 1).CompareTo("R") == 0)
						{
							if (!(first))
								htmlTable += separatoreTabelle();
							htmlTable += stampaRigaRicarica(row);
							firstErogaz = false;
						}
						// Trace for R5, E12, EX1: R5 prints without a separator. E12 gets a header
						// and its row. EX1 follows an ordinary row, so it gets a separator and a
						// new header.
						if (row["ID"].ToString().Substring(0, 1).CompareTo("E") == 0)
						{
							if (!(first))
							{
								// A dispensing marked "-1" or "X" right after an ordinary row
								// starts a new block with its own separator and header. Two marked
								// rows in a row stay in one block.
								if (row["ID"].ToString().Substring(1).CompareTo("-1") == 0 || row["ID"].ToString().Substring(1, 1).CompareTo("X") == 0)
								{
									if (saldoIniz)
									{
										htmlTable += separatoreTabelle();
										firstErogaz = false;
									}
								}
							}
							if (!firstErogaz)
							{
								htmlTable += stampaIntestazioneErogazione(p.um);
								firstErogaz = true;
							}
							htmlTable += stampaRigaErogazione(row);
						}
						// Substring(1, 1) requires every ID to have at least two characters.
						if (row["ID"].ToString().Substring(1).CompareTo("-1") == 0 || row["ID"].ToString().Substring(1, 1).CompareTo("X") == 0)
						{
							saldoIniz = false;
						}
						else
						{
							saldoIniz = true;
						}
						first = false;
					}
					// Closes the table with a row of empty cells that draw only a top border,
					// ending the last block's frame.
					if (dt.Rows.Count > 0)
					{
						htmlTable += "<ROW>";
						htmlTable += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> </BOLD></TESTONORMALEP></CELLTOPBORDER>";
						htmlTable += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> </BOLD></TESTONORMALEP></CELLTOPBORDER>";
						htmlTable += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> </BOLD></TESTONORMALEP></CELLTOPBORDER>";
						htmlTable += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> </BOLD></TESTONORMALEP></CELLTOPBORDER>";
						htmlTable += "</ROW>";
						htmlTable += "</TABLE>";
					}
				}
				// Returned without formatPictText, unlike the other text placeholders.
				return htmlTable;
			}


			else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + saldoFile)) == 0)
			{
				// A null or empty balance yields "", which is still passed through formatPictText.
				if (p.saldoDiOggi != null && p.saldoDiOggi.Length > 0)
					htmlTable += HttpUtility.HtmlEncode("Saldo al " + p.dataDiOggi.ToShortDateString() + ": " + p.saldoDiOggi);
				return StampUtils.formatPictText(htmlTable, textFormat, attributi);
			}



			else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + moduloServizioNomeFile)) == 0)
			{
				if (p.moduloServizioNome != null && p.moduloServizioNome.Length > 0)
					htmlTable += HttpUtility.HtmlEncode(p.moduloServizioNome);
				return StampUtils.formatPictText(htmlTable, textFormat, attributi);
			}



			else
			{
				// Every child field placeholder triggers its own query for the same child.
				MySqlCommand command = new MySqlCommand("SELECT * FROM bimbi WHERE ID=?ID");
				command.Parameters.AddWithValue("?ID", p.bimboID);
				InfoNidoResult result = database.getResult(command);
				// Returns an empty result when the ID matches no row or more than one row.
				if (result.dataTable.Rows.Count == 1)
				{
					DataRow row = result.dataTable.Rows[0];
					if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + bimboNomeFile)) == 0)
					{
						if (!(row.IsNull("nome")) && row["nome"].ToString().Length != 0)
							htmlTable += HttpUtility.HtmlEncode(row["nome"].ToString());
						else
							htmlTable += "non inserito";
					}
					else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + bimboCognomeFile)) == 0)
					{
						if (!(row.IsNull("cognome")) && row["cognome"].ToString().Length != 0)
							htmlTable += HttpUtility.HtmlEncode(row["cognome"].ToString());
						else
							htmlTable += "non inserito";
					}
					else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + bimboSessoFile)) == 0)
					{
						if (!(row.IsNull("sesso")) && row["sesso"].ToString().Length != 0)
							htmlTable += HttpUtility.HtmlEncode(row["sesso"].ToString());
						else
							htmlTable += "non specificato";
					}
					else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + bimboCittadinanzaFile)) == 0)
					{
						if (!(row.IsNull("cittadinanza")) && row["cittadinanza"].ToString().Length != 0)
							htmlTable += HttpUtility.HtmlEncode(row["cittadinanza"].ToString());
						else
							htmlTable += "non inserita";
					}
					else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + bimboDataNascitaFile)) == 0)
					{
						// Unlike the other fields, an empty string is not checked here. A non-null
						// value is assumed to be a DateTime, and the cast throws otherwise.
						if (!(row.IsNull("dataNascita")))
							htmlTable += HttpUtility.HtmlEncode(((DateTime)row["dataNascita"]).ToShortDateString());
						else
							htmlTable += "non inserita";
					}
					else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + bimboCittaNascitaFile)) == 0)
					{
						if (!(row.IsNull("cittaNascita")) && row["cittaNascita"].ToString().Length != 0)
							htmlTable += HttpUtility.HtmlEncode(row["cittaNascita"].ToString());
						else
							htmlTable += "non inserita";
					}
					else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + bimboProvinciaNascitaFile)) == 0)
					{
						if (!(row.IsNull("provNascita")) && row["provNascita"].ToString().Length != 0)
							htmlTable += HttpUtility.HtmlEncode(row["provNascita"].ToString());
						else
							htmlTable += "non inserita";
					}
					else if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\ByteData\\" + bimboCodFiscaleFile)) == 0)
					{
						if (!(row.IsNull("codFiscale")) && row["codFiscale"].ToString().Length != 0)
							htmlTable += HttpUtility.HtmlEncode(row["codFiscale"].ToString());
						else
							htmlTable += "non inserito";
					}

					// An empty result means imageString matched none of the child fields, so
					// nothing is formatted.
					if (htmlTable.Length > 0)
						return StampUtils.formatPictText(htmlTable, textFormat, attributi);
					else
						return "";
				}
				else
					return htmlTable;
			}

		}


		/// <summary>
		/// Returns true once the XML has been parsed into the document, and false if any step
		/// throws.
		/// </summary>
		public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
		{
			// step 1: creation of a document-object
			Document document = StampUtils.getDocument(attributi);

			try
			{
				// step 2: creation of a writer that writes PDF to the disk
				FileStream fs = new FileStream(pdfFileName, FileMode.Create);

				// The writer binds document to the stream. The footer below must be set before
				// parsing adds content.
				PdfWriter writer = PdfWriter.GetInstance(document, fs);

				// The footer from StampUtils is optional. When it returns null, the document keeps
				// its default.
				HeaderFooter header = StampUtils.getFooter(attributi, database);
				if (header != null)
					document.Footer = header;

				// step 3: we parse the document
				XmlParser.Parse(document, xmlFileName, Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Stamp\\RicaricheIcon\\TagMap\\tagMapRicariche.xml");

				//close the stream
				fs.Close();
				// Reached only if parsing did not throw. Any exception above is caught and turned
				// into false.
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}


		/// <summary>
		/// Returns the RTF picture for the period, table or balance placeholder. For any other
		/// string it returns an empty, unloaded RtfTree rather than null.
		/// </summary>
		public static RtfTree getImageTree(string imageString)
		{
			RtfTree t = new RtfTree();

			// Parallel arrays: index i pairs a ByteData file with its picture, so both must stay
			// in the same order.
			string[] imageByteData = new string[3];
			string[] imageName = new string[3];

			imageByteData[0] = periodoFile; imageByteData[1] = tabOperazioniFile; imageByteData[2] = saldoFile;
			imageName[0] = periodoPictFile; imageName[1] = tabOperazioniPictFile; imageName[2] = saldoPictFile;

			for (int i = 0; i < imageByteData.Length; i++)
			{
				// The first match wins, and its picture file is read from the Pict folder.
				if (imageString.CompareTo(System.IO.File.ReadAllText(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + dirByteData + imageByteData[i])) == 0)
				{
					t.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + dirPict + imageName[i]));
					return t;
				}
			}

			return t;
		}



		/// <summary>
		/// Full-width row of four empty cells with top and bottom borders, drawn between blocks.
		/// </summary>
		private static string separatoreTabelle()
		{
			string htmlTable = "<ROW>";
			htmlTable += "<CELLTOPBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> </BOLD></TESTONORMALEP></CELLTOPBOTTOMBORDER>";
			htmlTable += "<CELLTOPBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> </BOLD></TESTONORMALEP></CELLTOPBOTTOMBORDER>";
			htmlTable += "<CELLTOPBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> </BOLD></TESTONORMALEP></CELLTOPBOTTOMBORDER>";
			htmlTable += "<CELLTOPBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> </BOLD></TESTONORMALEP></CELLTOPBOTTOMBORDER>";
			htmlTable += "</ROW>";
			return htmlTable;
		}

		/// <summary>
		/// Header row of a dispensing block. um is concatenated as is, so it must not contain
		/// markup characters.
		/// </summary>
		private static string stampaIntestazioneErogazione(string um)
		{
			string htmlTable = "<ROW>";
			htmlTable += "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> Erogazioni</BOLD></TESTONORMALEP></CELLNOBOTTOMBORDER>";
			// Only um varies here. The other three headings are fixed.
			htmlTable += "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALEP><BOLD>Quantità (" + um + ")</BOLD></TESTONORMALEP></CELLNOBOTTOMBORDER>";
			htmlTable += "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALEP><BOLD>Prezzo</BOLD></TESTONORMALEP></CELLNOBOTTOMBORDER>";
			htmlTable += "<CELLNOBOTTOMBORDER colspan=\"1\" horizontalalign=\"center\"><TESTONORMALEP><BOLD>Saldo progressivo</BOLD></TESTONORMALEP></CELLNOBOTTOMBORDER>";
			htmlTable += "</ROW>";
			return htmlTable;
		}

		/// <summary>
		/// One dispensing line: date, quantity, price and running balance. Values are inserted with
		/// ToString and are not encoded.
		/// </summary>
		private static string stampaRigaErogazione(DataRow row)
		{
			string htmlTable = "<ROW>";
			htmlTable += "<CELLLEFTRIGHTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP> ";
			// DateTime.Parse reads the text with the current culture and throws if the column is
			// empty or cannot be parsed.
			htmlTable += DateTime.Parse(row["dataEmissione"].ToString()).ToShortDateString();
			htmlTable += "</TESTONORMALEP></CELLLEFTRIGHTBORDER>";

			htmlTable += "<CELLLEFTRIGHTBORDER colspan=\"1\" horizontalalign=\"right\"><TESTONORMALEP>";
			htmlTable += row["qta"].ToString();
			htmlTable += " </TESTONORMALEP></CELLLEFTRIGHTBORDER>";

			htmlTable += "<CELLLEFTRIGHTBORDER colspan=\"1\" horizontalalign=\"right\"><TESTONORMALEP>";
			htmlTable += row["importo"].ToString();
			htmlTable += " </TESTONORMALEP></CELLLEFTRIGHTBORDER>";

			htmlTable += "<CELLLEFTRIGHTBORDER colspan=\"1\" horizontalalign=\"right\"><TESTONORMALEP>";
			htmlTable += row["saldoProgressivo"].ToString();
			htmlTable += " </TESTONORMALEP></CELLLEFTRIGHTBORDER>";
			htmlTable += "</ROW>";
			return htmlTable;
		}

		/// <summary>
		/// Two rows framing a top-up: labels with the date on top, then expiry, amount, starting
		/// balance and final balance below. The border tags close the box at the corners.
		/// </summary>
		private static string stampaRigaRicarica(DataRow row)
		{
			string htmlTable = "<ROW>";
			htmlTable += "<CELLTOPLEFTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD> Ricarica del ";
			htmlTable += DateTime.Parse(row["dataEmissione"].ToString()).ToShortDateString();
			htmlTable += "</BOLD></TESTONORMALEP></CELLTOPLEFTBORDER>";

			htmlTable += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD>Importo:</BOLD></TESTONORMALEP></CELLTOPBORDER>";

			htmlTable += "<CELLTOPBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD>Saldo iniziale:</BOLD></TESTONORMALEP></CELLTOPBORDER>";

			htmlTable += "<CELLTOPRIGHTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD>Saldo finale:</BOLD></TESTONORMALEP></CELLTOPRIGHTBORDER>";
			htmlTable += "</ROW>";
			htmlTable += "<ROW>";
			htmlTable += "<CELLBOTTOMLEFTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP><BOLD>";
			// A DBNull value gives "" from ToString, so the length test is what skips a missing
			// expiry date.
			if (row["dataScadenza"] != null && row["dataScadenza"].ToString().Length > 0)
				htmlTable += " Scadenza " + DateTime.Parse(row["dataScadenza"].ToString()).ToShortDateString();
			else
				htmlTable += " ";
			htmlTable += "</BOLD></TESTONORMALEP></CELLBOTTOMLEFTBORDER>";

			htmlTable += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP>";
			htmlTable += row["importo"].ToString();
			htmlTable += "</TESTONORMALEP></CELLBOTTOMBORDER>";

			htmlTable += "<CELLBOTTOMBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP>";
			htmlTable += row["saldoIniziale"].ToString();
			htmlTable += "</TESTONORMALEP></CELLBOTTOMBORDER>";

			htmlTable += "<CELLBOTTOMRIGHTBORDER colspan=\"1\" horizontalalign=\"left\"><TESTONORMALEP>";
			htmlTable += row["saldoProgressivo"].ToString();
			htmlTable += "</TESTONORMALEP></CELLBOTTOMRIGHTBORDER>";
			htmlTable += "</ROW>";

			return htmlTable;
		}
	}
}
