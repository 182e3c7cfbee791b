/*
 * Helpers for the PDF side of a stamp. Two of them build a footer and an A4 document from the
 * stamp attributes string. The others wrap text in the same chunk tags ParserRtf emits, so stamp
 * handlers can produce matching pseudo XML.
 */
using System;
using Net.Sgoliver.NRtfTree.Core;
using Net.Sgoliver.NRtfTree.Util;
using iTextSharp.text.pdf;
using iTextSharp.text;
using InfoNido;
using MySql.Data.MySqlClient;

namespace InfoAsiloStamp
{
	public static class StampUtils
	{
		#region Footer

		/// <summary>
		/// Returns a footer chosen by the PieDiPagina attribute, or null when none of the three
		/// cases matches. Each footer has a top border and right alignment. The date comes from
		/// database.getCurrentTime and prints as an empty string when that returns null.
		/// </summary>
		public static HeaderFooter getFooter(string attributi, InfoNidoDB database)
		{
			/////////////////////////////////////NOTE BENE!!!//////////////////////////////////////
			//La classe HeaderFooter di itextsharp ha bug quando il secondo parametro del
			//costruttore è "true"; 100% sicuro che la data stampata è quella di default quando 
			//il tipo di stampa è "HeaderFooter.PAGE" e quindi la "node.Number = PdfWriter.PAGENUMBER;"
			//nella classe AbstractWriter è inutile; sospetto anche che il problema sia alla base 
			//del fatto che le stampe si fermano durante l'elaborazione

			if(AttributiStampUtils.getPieDiPagina(attributi) == PieDiPagina.Data)
			{
				object currDate = database.getCurrentTime();
				string stringCurrDate = "";
				if (currDate != null)
				{
					DateTime date = (DateTime)currDate;
					stringCurrDate = date.ToShortDateString();
				}
				// false, so no page number is appended.
				HeaderFooter footer = new HeaderFooter(new Phrase("Stampato il " + stringCurrDate), false);
				footer.Border = Rectangle.TOP_BORDER;
				footer.SetAlignment("Right");
				return footer;
			}
			else if(AttributiStampUtils.getPieDiPagina(attributi) == PieDiPagina.NumPagina)
			{
				object currDate = database.getCurrentTime();
				string stringCurrDate = "";
				if (currDate != null)
				{
					DateTime date = (DateTime)currDate;
					stringCurrDate = date.ToShortDateString();
				}
				// true makes iText append the current page number after the phrase, for example
				// "Pagina 3".
				HeaderFooter footer = new HeaderFooter(new Phrase("Pagina "), true);
				footer.Border = Rectangle.TOP_BORDER;
				footer.SetAlignment("Right");
				return footer;
			}
			else if(AttributiStampUtils.getPieDiPagina(attributi) == PieDiPagina.Data_NumPagina)
			{
				object currDate = database.getCurrentTime();
				string stringCurrDate = "";
				if (currDate != null)
				{
					stringCurrDate = ((DateTime)currDate).ToShortDateString();
				}
				HeaderFooter footer = new HeaderFooter(new Phrase("Stampato il " + stringCurrDate + " - Pagina "), true);

				footer.Border = Rectangle.TOP_BORDER;
				footer.SetAlignment("Right");
				return footer;
			}

			return null;
		}


		#endregion

		/// <summary>
		/// Verticale gives portrait A4; any other orientation swaps the A4 width and height for
		/// landscape.
		/// </summary>
		public static Document getDocument(string attributi)
		{	
			if(AttributiStampUtils.getOrientamentoFoglio(attributi) == OrientamentoFoglio.Verticale)
				return new Document(PageSize.A4);
			else
				return new Document(new Rectangle(PageSize.A4.Height, PageSize.A4.Width));
		}

		/// <summary>
		/// Null or empty text returns "", so no empty chunk is produced. testo is inserted as
		/// given, without HTML encoding, so it must already be valid markup text. Size and
		/// fontstyle are built as in ParserRtf.beginningFormat.
		/// </summary>
		public static string formatText(string testo, FormatRtf currentFormat)
		{
			string pseudoXML = "";

			if (testo == null || testo.Length == 0)
				return "";

			string fontstyles = "normal";

			if (currentFormat.bold)
				fontstyles += ", bold";
            if (currentFormat.italic)
                fontstyles += ", italic";
            if (currentFormat.underline)
                fontstyles += ", underline";

			pseudoXML += "<chunk  size=\"" + (currentFormat.size/2).ToString() + "\" " +
				"fontstyle=\"" + fontstyles + "\" " +
				"red=\"" + currentFormat.color.R.ToString() + "\" " +
				"green=\"" + currentFormat.color.G.ToString() + "\" " +
				"blue=\"" + currentFormat.color.B.ToString() + "\" " + ">";

			pseudoXML += testo;

			pseudoXML += "</chunk>";

			return pseudoXML;
		}

		/// <summary>
		/// Works like formatText, but a box format of Grassetto, Corsivo or Sottolineato in
		/// attributi forces that style even when currentFormat lacks it.
		/// </summary>
		public static string formatPictText(string testo, FormatRtf currentFormat, string attributi)
		{
			string pseudoXML = "";

			if (testo == null || testo.Length == 0)
				return "";

			string fontstyles = "normal";

			if (currentFormat.bold || AttributiStampUtils.getFormatoBox(attributi) == FormatoBox.Grassetto)
				fontstyles += ", bold";
			if (currentFormat.italic || AttributiStampUtils.getFormatoBox(attributi) == FormatoBox.Corsivo)
                fontstyles += ", italic";
			if (currentFormat.underline || AttributiStampUtils.getFormatoBox(attributi) == FormatoBox.Sottolineato)
                fontstyles += ", underline";

			pseudoXML += "<chunk  size=\"" + (currentFormat.size/2).ToString() + "\" " +
				"fontstyle=\"" + fontstyles + "\" " +
				"red=\"" + currentFormat.color.R.ToString() + "\" " +
				"green=\"" + currentFormat.color.G.ToString() + "\" " +
				"blue=\"" + currentFormat.color.B.ToString() + "\" " + ">";

			pseudoXML += testo;

			pseudoXML += "</chunk>";

			return pseudoXML;
		}		

	}
}
