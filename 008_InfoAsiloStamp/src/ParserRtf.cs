/*
 * Turns an RTF template into a PDF. The constructor loads the RTF into an NRtfTree tree. getPdf or
 * getMultiplePdf walk that tree into a pseudo XML string of paragraph, chunk, NEWLINE and newpage
 * tags, write it to a temp file and pass it to the handler that tipoStamp selects. The walk
 * recurses into groups and uses formats as a stack, so a group's formatting is replaced when the
 * group ends. Text inside a group that opens with pict is not printed: it is a placeholder, filled
 * through GlobaleStamp or the type handler using the current param and the format of the last
 * printed text. Per-run state (param, the format fields, previousAlign) lives in fields, so calls
 * on one instance share it.
 */
using System;
using System.IO;
using System.Web;
using System.Drawing;
using System.Resources;
using Net.Sgoliver.NRtfTree.Core;
using Net.Sgoliver.NRtfTree.Util;
using System.Collections;
using InfoNido;

namespace InfoAsiloStamp
{
	public class ParserRtf
	{
		#region attributi
		/// <summary>
		/// Passed to every placeholder replacement and PDF handler call.
		/// </summary>
		InfoNidoDB database;
		/// <summary>
		/// Selects which handler fills placeholders and which one builds the PDF.
		/// </summary>
		Stamp tipoStamp;
		/// <summary>
		/// Stamp attributes string; it is passed to the handlers and read by beginningPictFormat
		/// for the box text style.
		/// </summary>
		string attributiStamp;

		//se c'è una sola istanza
		Object param;

		//se ci sono più istanze
		Object[] paramArray;

		/// <summary>
		/// Loaded once in the constructor and walked again by each conversion.
		/// </summary>
		RtfTree tree;
		/// <summary>
		/// True only when one of the two load attempts succeeded; getPdf and getMultiplePdf do not
		/// check it themselves.
		/// </summary>
		public bool parserCreated;

		/// <summary>
		/// Set at the start of each pseudo XML build; the f and cf control words index into these
		/// tables.
		/// </summary>
		RtfFontTable	FontTable;
		RtfColorTable	ColorTable;

		/// <summary>
		/// Stack of saved currentFormat references: pushed when a group opens and popped when it
		/// ends.
		/// </summary>
		ArrayList		formats;

		/// <summary>
		/// Format applied to the next text node; control words change it in place.
		/// </summary>
		FormatRtf	currentFormat;
		/// <summary>
		/// Clone of currentFormat taken at each plain text node; pict groups and their placeholders
		/// inherit it.
		/// </summary>
		FormatRtf	lastTextFormat;	//LastTextFormat sarà quello dell'ultimo chunk di testo
		/// <summary>
		/// Alignment of the paragraph tag currently open, compared by changeAlign.
		/// </summary>
		string		previousAlign;
		#endregion

		#region costruttore

		/// <summary>
		/// If the first LoadRtfText throws, a full garbage collection runs and the same text is
		/// loaded once more. If that also fails, each exception gets a Source naming the stamp type
		/// and is logged locally and mailed. The constructor then returns normally with
		/// parserCreated still false.
		/// </summary>
		public ParserRtf(Stamp tipo, string rtfString, string attributi, InfoNidoDB db)
		{
			formats = new ArrayList();
			tree = new RtfTree();
			database = db;
			tipoStamp = tipo;
			attributiStamp = attributi;
			
			parserCreated = false;

			try
			{
				tree.LoadRtfText(rtfString);
				parserCreated = true;
			}
			catch (Exception primoTentativo)
			{
				//provo a rieseguire il parsing dopo aver pulito la memoria (questa sembra essere la causa degli errori)
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();

				try
				{
					tree.LoadRtfText(rtfString);
					parserCreated = true;
					LogUtils.WriteLocal("STAMPE: Il secondo tentativo di una stampa di tipo \"" + tipo.ToString() + "\" è terminato correttamente.");
				}
				catch (Exception secondoTentativo)
				{
					primoTentativo.Source = "Errore nella creazione del ParserRtf per una stampa di tipo \"" + tipo.ToString() + "\" (Primo tentativo)";
					secondoTentativo.Source = "Errore nella creazione del ParserRtf per una stampa di tipo \"" + tipo.ToString() + "\" (Secondo tentativo)";

					LogUtils.WriteExceptionLocal(primoTentativo);
					LogUtils.WriteExceptionLocal(secondoTentativo);

					LogUtils.SendExceptionMail(primoTentativo);
					LogUtils.SendExceptionMail(secondoTentativo);
				}
			}

		}

		#endregion

		/// <summary>
		/// param must be set before getPseudoXML because placeholder replacement reads it. Returns
		/// the temp PDF path, or null when the handler reports failure; the temp XML file is not
		/// deleted here.
		/// </summary>
		public string getPdf(object parameters)
		{
			string xmlFileName = TempFilesUtils.getTempFile("stampa", "xml");
			string pdfFileName = TempFilesUtils.getTempFile("stampa", "pdf");

			param = parameters;

			//Scrivo il file pseudo XML
			string pseudoXML = getPseudoXML();
			System.IO.File.WriteAllText(xmlFileName, pseudoXML);			

			bool ok = generatePdf(pdfFileName, xmlFileName);

			if(ok)
				return pdfFileName;
			else
				return null;
		}

		/// <summary>
		/// Works like getPdf, but renders the template once per element of parameters into one
		/// document, with page breaks between the copies.
		/// </summary>
		public string getMultiplePdf(Object[] parameters)
		{
			string xmlFileName = TempFilesUtils.getTempFile("stampa", "xml");
			string pdfFileName = TempFilesUtils.getTempFile("stampa", "pdf");

			paramArray = parameters;

			//Scrivo il file pseudo XML
			string pseudoXML = getMultiplePseudoXML();
			System.IO.File.WriteAllText(xmlFileName, pseudoXML);

			bool ok = generatePdf(pdfFileName, xmlFileName);

			if(ok)
				return pdfFileName;
			else
				return null;
		}

		#region pseudoXML

		private string getPseudoXML()
		{
			string pseudoXML = "";
			
			// FontTable[0] and ColorTable[0] below expect each table to have at least one entry.
			FontTable =	tree.GetFontTable();
			
			try
			{
				ColorTable = tree.GetColorTable();
			}
			catch(Exception)
			{
				//esiste la possibilità che non ci sia la tabella dei colori; il colore nero
				//è quello di default
				ColorTable = new RtfColorTable();
				// The fallback table holds only black, so ColorTable[0] and any cf0 resolve to
				// black.
				ColorTable.AddColor(Color.Black);
            }

			// Defaults are font 0, fs 22 half-points (11 pt in the chunk), color 0, no styles and
			// left alignment. lastTextFormat starts as this same object, not a copy.
			currentFormat = new FormatRtf(FontTable[0], 22, ColorTable[0], false, false, false, "Left");
			lastTextFormat = currentFormat;

			previousAlign = currentFormat.align;

			//header documento
			pseudoXML += "<?xml version=\"1.0\"?>\n";

			//apertura documento
			pseudoXML += "<START>";

			//text section
			//apertura paragrafo
			pseudoXML += "<paragraph align=\"" + currentFormat.align + "\" >";

			//cerco dove finisce il preambolo
			bool found = false;
			// Finds the first top-level pard. Example: children rtf, ansi, deff, fonttbl group,
			// colortbl group, pard put pard at index 5. The loop exits with si 6, so startIndex is
			// 5 and pard itself is translated, which resets alignment to Left. With no pard,
			// startIndex is Count-1 and only the last child is translated.
			int si = 0;
			RtfTreeNode tempNode = new RtfTreeNode();
			while(!found && si < tree.RootNode.FirstChild.ChildNodes.Count)
			{
				tempNode = tree.RootNode.FirstChild.ChildNodes[si];
				if(tempNode.NodeKey == "pard")
				{
					found = true;
				}
				
				si++;
			}
			
			//continuo a parsare il file
			int startIndex = si-1; //il "pard" fa parte del preambolo
			pseudoXML += translateText(tree.RootNode.FirstChild, startIndex);

			//chiusura paragrafo
			pseudoXML += "</paragraph>";

			//chiusura documento
			pseudoXML += "</START>";		

			return pseudoXML;
		}

		/// <summary>
		/// Builds the same header and preamble skip as getPseudoXML, then translates the body once
		/// for each paramArray entry.
		/// </summary>
		private string getMultiplePseudoXML()
		{
			string pseudoXML = "";
			
			FontTable =	tree.GetFontTable();
			
			try
			{
				ColorTable = tree.GetColorTable();
			}
			catch(Exception)
			{
				//esiste la possibilità che non ci sia la tabella dei colori; il colore nero
				//è quello di default
				ColorTable = new RtfColorTable();
				ColorTable.AddColor(Color.Black);
			}

			currentFormat = new FormatRtf(FontTable[0], 22, ColorTable[0], false, false, false, "Left");
			lastTextFormat = currentFormat;

			previousAlign = currentFormat.align;

			//header documento
			pseudoXML += "<?xml version=\"1.0\"?>\n";

			//apertura documento
			pseudoXML += "<START>";

			//text section
			//apertura paragrafo
			pseudoXML += "<paragraph align=\"" + currentFormat.align + "\" >";

			//cerco dove finisce il preambolo
			bool found = false;
			int i = 0;
			RtfTreeNode tempNode = new RtfTreeNode();
			while(!found && i < tree.RootNode.FirstChild.ChildNodes.Count)
			{
				tempNode = tree.RootNode.FirstChild.ChildNodes[i];
				if(tempNode.NodeKey == "pard")
				{
					found = true;
				}
				
				i++;
			}

			//continuo a parsare il file
			int startIndex = i-1; //il "pard" fa parte del preambolo

			// Example with three entries: bodies 0, 1 and 2 are separated by two page breaks. The
			// reopened paragraphs carry no align attribute, and previousAlign and the format
			// fields carry over from the previous instance. An empty array yields a single empty
			// paragraph.
			for(int k = 0; k < paramArray.Length; k++)
			{
				param = paramArray[k];

				pseudoXML += translateText(tree.RootNode.FirstChild, startIndex);

				if(k < paramArray.Length-1) //se non è l'ultimo delle istanze conviene inserire anche un newpage oltre alla chiusura del paragrafo
					pseudoXML += "</paragraph><newpage /><paragraph>";
			}

			//chiusura paragrafo
			pseudoXML += "</paragraph>";

			//chiusura documento
			pseudoXML += "</START>";		

			return pseudoXML;
		}

        
		/// <summary>
		/// Walks the children of currentNode from index first and returns their pseudo XML;
		/// recursive calls start at 0. s holds the key of the node's first child, which decides
		/// whether text here is a placeholder (pict) or printed text.
		/// </summary>
		private string translateText(RtfTreeNode currentNode, int first)
		{
			string pseudoXML = "";

			RtfTreeNode rootNode = currentNode;
			string s = rootNode.FirstChild.NodeKey;

			RtfTreeNode node = new RtfTreeNode();

			//parso solo a partire dal primo nodo dopo la sezione iniziale
			for(int i = first; i < rootNode.ChildNodes.Count; i++)
			{
				node = rootNode.ChildNodes[i];
				// The outer format is pushed first. The group then starts from lastTextFormat when
				// it opens with pict, so placeholders look like the text before them, and from
				// fresh defaults otherwise. After the recursive call the pushed reference becomes
				// currentFormat again.
				if(node.NodeType==RtfNodeType.Group)
				{
					//Me ne salvo i valori correnti ed eseguo la traduzione dell'interno del gruppo
					formats.Add(currentFormat);
				
					//viene ereditata la visualizzazione del chunk precedente dentro un gruppo che
					//parla dell'istanza della stampa
					if(node.FirstChild.NodeKey.CompareTo("pict")==0 && lastTextFormat != null)
					{
						currentFormat = lastTextFormat;
					}
					else
					{
						currentFormat = new FormatRtf(FontTable[0], 22, ColorTable[0], false, false, false, "Left");
					}

					pseudoXML += translateText(node, 0);

					//mi rimetto i valori come sono stati posti prima del gruppo interno
					currentFormat = (FormatRtf)formats[formats.Count-1];
					formats.RemoveAt(formats.Count-1);	
				}
				else if(node.NodeType==RtfNodeType.Unicode) //char unicode
				{
					// Only \'hh escapes are emitted. The byte value becomes a char directly, for
					// example \'e8 (232) gives U+00E8, and is HTML encoded inside its own chunk.
					// Unicode nodes with any other key are dropped.
					if(node.NodeKey=="'")
					{
						pseudoXML += beginningFormat();

						pseudoXML += HttpUtility.HtmlEncode("" + (char)node.Parameter);

						pseudoXML += endFormat();
					}
				}
				else if(node.NodeType==RtfNodeType.Control) //control word
				{
					switch(node.NodeKey)
					{
						// Parameter is an index into the font table; cf below indexes the color
						// table the same way.
						case "f":
							currentFormat.font = FontTable[node.Parameter];
							break;

						case "cf":
							currentFormat.color = ColorTable[node.Parameter];
							break;

						// Size stays in RTF half-points; beginningFormat halves it.
						case "fs":
							currentFormat.size = node.Parameter;
							break;

						case "b":
							// \b and \b1 turn bold on; any other parameter, such as \b0, turns it
							// off. \i below follows the same rule.
							if(!node.HasParameter || node.Parameter == 1)
							{
								currentFormat.bold = true;
							}
							else
							{
								currentFormat.bold = false;
							}
							break;

						case "i":
							if(!node.HasParameter || node.Parameter == 1)
							{
								currentFormat.italic = true;
							}
							else
							{
								currentFormat.italic = false;
							}
							break;

						case "ul":
							currentFormat.underline = true;
							break;

						case "ulnone":
							currentFormat.underline = false;
							break;

						case "par":	//ESEGUO UN CAMBIO DI PARAGRAFO IN CORSO
							// A line break inside the open paragraph, not a new paragraph tag.
							pseudoXML += "<NEWLINE />";
							break;                            

						case "pard":
							// Alignment is also written to lastTextFormat so placeholders follow
							// it. changeAlign emits tags only when the value differs from the open
							// paragraph.
							currentFormat.align = "Left";
							lastTextFormat.align = "Left";
							pseudoXML += changeAlign();
							break;    
                            
						case "ql":
							currentFormat.align = "Left";
							lastTextFormat.align = "Left";
							pseudoXML += changeAlign();
							break;

						case "qr":
							currentFormat.align = "Right";
							lastTextFormat.align = "Right";
							pseudoXML += changeAlign();
							break;

						case "qc":
							currentFormat.align = "Center";
							lastTextFormat.align = "Center";
							pseudoXML += changeAlign();
							break;

						case "qj":
							currentFormat.align = "Justify"; //justified
							lastTextFormat.align = "Justify";
							pseudoXML += changeAlign();
							break;

                        default:
							break;
					}
				}
				else if(node.NodeType==RtfNodeType.Text) //Plain text
				{
					// Inside a pict group each text node is a placeholder key and is replaced by
					// generated pseudo XML instead of being printed.
					if(s.CompareTo("pict")==0)
					{
						//è una stringa che indica dove si deve mettere il valore
						pseudoXML += replaceImage(node.NodeKey);
					}
					else
					{
						// A clone, so later control words do not change the format that
						// placeholders will use.
						lastTextFormat = currentFormat.Clone();
				
						pseudoXML += beginningFormat();

						pseudoXML += HttpUtility.HtmlEncode(node.NodeKey);

						pseudoXML += endFormat();
					}
				}
			}

			return pseudoXML;
		}

		/// <summary>
		/// Example: with a Left paragraph open, \qc emits &lt;/paragraph&gt;&lt;paragraph
		/// align="Center" &gt; and records Center. A later \qc while Center is still open emits
		/// nothing.
		/// </summary>
		private string changeAlign()
		{
			string pseudoXML = "";
			if(previousAlign.CompareTo(currentFormat.align) != 0)
			{
				//chiusura paragrafo
				pseudoXML += "</paragraph>";

				//apertura nuovo paragrafo
				pseudoXML += "<paragraph align=\"" + currentFormat.align + "\" >";

				previousAlign = currentFormat.align;
			}

			return pseudoXML;
		}

		/// <summary>
		/// Opens a chunk from currentFormat. size is fs/2 with integer division, so fs 23 gives 11.
		/// fontstyle starts at normal and appends each active style, so bold with underline gives
		/// "normal, bold, underline". red, green and blue come from the color.
		/// </summary>
		private string beginningFormat()
		{
			string pseudoXML = "";

			string fontstyles = "normal";

			if(currentFormat.bold)
				fontstyles += ", bold";
			if(currentFormat.italic)
				fontstyles += ", italic";
			if(currentFormat.underline)
				fontstyles += ", underline";

			pseudoXML += "<chunk  size=\"" + (currentFormat.size/2).ToString() + "\" " +
				"fontstyle=\"" + fontstyles + "\" " +
				"red=\"" + currentFormat.color.R.ToString() + "\" " +
				"green=\"" + currentFormat.color.G.ToString() + "\" " +
				"blue=\"" + currentFormat.color.B.ToString() + "\" " + ">";

			return pseudoXML;
		}

		/// <summary>
		/// Closes the chunk opened by beginningFormat; each pair must match to keep the tags
		/// balanced.
		/// </summary>
		private string endFormat()
		{
			string pseudoXML = "";

			pseudoXML += "</chunk>";

			return pseudoXML;
		}


		/// <summary>
		/// Works like beginningFormat, but a box format of Grassetto, Corsivo or Sottolineato in
		/// the stamp attributes also forces bold, italic or underline.
		/// </summary>
		private string beginningPictFormat()
		{
			string pseudoXML = "";

			string fontstyles = "normal";

			if(currentFormat.bold || AttributiStampUtils.getFormatoBox(attributiStamp) == FormatoBox.Grassetto)
				fontstyles += ", bold";
			if(currentFormat.italic || AttributiStampUtils.getFormatoBox(attributiStamp) == FormatoBox.Corsivo)
				fontstyles += ", italic";
			if(currentFormat.underline || AttributiStampUtils.getFormatoBox(attributiStamp) == FormatoBox.Sottolineato)
				fontstyles += ", underline";

			pseudoXML += "<chunk  size=\"" + (currentFormat.size/2).ToString() + "\" " +
				"fontstyle=\"" + fontstyles + "\" " +
				"red=\"" + currentFormat.color.R.ToString() + "\" " +
				"green=\"" + currentFormat.color.G.ToString() + "\" " +
				"blue=\"" + currentFormat.color.B.ToString() + "\" " + ">";

			return pseudoXML;
		}

		private string endPictFormat()
		{
			string pseudoXML = "";

			pseudoXML += "</chunk>";

			return pseudoXML;
		}

        #endregion
		        
        #region Utilities
        
        /// <summary>
        /// Placeholders common to all stamp types are tried first through GlobaleStamp. A null or
        /// empty result falls through to the handler for tipoStamp, which also receives param. The
        /// FoglioPresenze and DocFiscale handlers get no format or attributes. For a type with no
        /// case, the placeholder becomes an empty string.
        /// </summary>
        private string replaceImage(string imageString)
		{
			string rep = GlobaleStamp.replaceImage(imageString, this.lastTextFormat, this.attributiStamp, database);
			if(rep != null && rep.Length > 0)
			{
				return rep;
			}

			switch(this.tipoStamp)
			{
				case Stamp.Adulto:
					return AdultoStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.ElencoBambini:
					return ElencoBambiniStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.Bambino:
					return BambinoStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.Contratto:
					return ContrattoStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.Menu:
					return MenuStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
                case Stamp.FoglioPresenze:
                    return FoglioPresDipStamp.replaceImage(imageString, param, database);
                case Stamp.PresBambini:
					return PresBambiniStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.DocFiscale:
					return DocFiscaleStamp.replaceImage(imageString, param, database);
				case Stamp.Pagamenti:
					return PagamentiStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.Ricariche:
					return RicaricheStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.PrimaNota:
					return PrimaNotaStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.Sezione:
					return SezioneStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
				case Stamp.SchedaDiario:
					return SchedaDiarioStamp.replaceImage(imageString, param, this.lastTextFormat, this.attributiStamp, database);
			}

			return "";
		}

		/// <summary>
		/// Returns the handler's success flag. Contratto also receives param. A type with no case
		/// returns false, which makes getPdf return null.
		/// </summary>
		private bool generatePdf(string pdfFileName, string xmlFileName)
		{
			switch(this.tipoStamp)
			{
				case Stamp.Adulto:
					return AdultoStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.ElencoBambini:
					return ElencoBambiniStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.Bambino:
					return BambinoStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.Contratto:
					return ContrattoStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, param, database);
				case Stamp.Menu:
					return MenuStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
                case Stamp.FoglioPresenze:
                    return FoglioPresDipStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
                case Stamp.PresBambini:
					return PresBambiniStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.DocFiscale:
					return DocFiscaleStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.Pagamenti:
					return PagamentiStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.Ricariche:
					return RicaricheStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.PrimaNota:
					return PrimaNotaStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.Sezione:
					return SezioneStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
				case Stamp.SchedaDiario:
					return SchedaDiarioStamp.generatePdf(pdfFileName, xmlFileName, attributiStamp, database);
			}

			return false;
		}
		#endregion
	}

    /// <summary>
    /// Mutable formatting state for a run of text. ParserRtf shares instances by reference between
    /// currentFormat, lastTextFormat and the formats stack, so Clone is used where an independent
    /// copy is needed.
    /// </summary>
    public class FormatRtf
    {
        public string font;
        public int size;
        public Color color;
        public bool bold;
        public bool italic;
        public bool underline;
        public string align;

        public FormatRtf(string _font, int _size, Color _color, bool _bold, bool _italic, bool _underline, string _align)
        {
            font = _font;
            size = _size;
            color = _color;
            bold = _bold;
            italic = _italic;
            underline = _underline;
			align = _align;
        }

		/// <summary>
		/// Copies each field; Color is a struct and strings are immutable, so the copy shares
		/// nothing mutable with the source.
		/// </summary>
		public FormatRtf Clone()
		{
			return new FormatRtf(this.font, this.size, this.color, this.bold, this.italic, this.underline, this.align);
		}
    }
}
