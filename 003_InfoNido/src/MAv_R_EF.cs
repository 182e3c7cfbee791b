#pragma warning disable 1591

using System;
using System.Threading;

namespace InfoNido {
	// Record EF.
	// Il formato è quello del record "EF", descritto nella relazione tecnica pubblicata sul sito del CBI.
	// AMENDMENT
	// "SVECCHIAMENTO" DEL TRACCIATO 300 AL 301, PROPOSTO DAL CBI.
	public class MAv_R_EF {
		// Caratteristiche del rercord:
		// - Obbligatorio in chiusura file.
		// - Numero di record fisso.
		// - Utilizzato da Ente e dall'Esattore senza alcuna limitazione.
		public const string tipoRecord_o_V = "EF";
		
		// Descrizione dei campi comuni:
		public string mittente_o_V;
		public int ricevente_o_V;
		public DateTime dataCreazione_o_V;
		public string nomeSupporto_o_V;
		public string campoADisposizione_f_N = "";							// La lunghezza richiesta e tutto il campo è a carico di chi usa il record.
		public int numeroDisposizioni_o_V;
		public int totImportiNegativi_o_V;
		public int totImportiPositivi_o_V;
		public int numeroRecord_o_V;
		public string codiceDivisa_o_V = "E";
		// Funzioni autogenerate.
		public string toStringLine()
		{
			// Same left-to-right insertion as the IM record: each offset must equal the end of the
			// previous field, and the gap between 89 and 113 stays blank.
			string stringLine = "".PadRight(120, ' ');
			stringLine = stringLine.Insert(1, tipoRecord_o_V);
			// The sender code must be at most 5 characters, otherwise every later field shifts.
			stringLine = stringLine.Insert(3, mittente_o_V.PadRight(5, ' '));
			stringLine = stringLine.Insert(8, ricevente_o_V.ToString("00000").Substring(0,5));
			stringLine = stringLine.Insert(13, dataCreazione_o_V.ToString("ddMMyy"));
			stringLine = stringLine.Insert(19, nomeSupporto_o_V.PadRight(20, ' ').Substring(0,20));
			stringLine = stringLine.Insert(39, campoADisposizione_f_N.PadRight(6, ' ').Substring(0,6));
			stringLine = stringLine.Insert(45, numeroDisposizioni_o_V.ToString("0000000").Substring(0,7));
			// Totals are written in cents on 15 digits. Example: 12200 becomes "000000000012200".
			stringLine = stringLine.Insert(52, totImportiNegativi_o_V.ToString("000000000000000").Substring(0,15));
			stringLine = stringLine.Insert(67, totImportiPositivi_o_V.ToString("000000000000000").Substring(0,15));
			stringLine = stringLine.Insert(82, numeroRecord_o_V.ToString("0000000").Substring(0,7));
			stringLine = stringLine.Insert(113, codiceDivisa_o_V.PadRight(1, ' ').Substring(0,1));
			// This record begins with CRLF rather than ending with it, so the file has no line
			// break after EF.
			return "\r\n" + stringLine.Substring(0, 120);
		}
		// Dal formato CBI alla versione attuale.
		public static MAv_R_EF parseStringLine(string line, bool flussoDiRitorno)
		{
			// Verifico la presenza del tag di testa. 
			if(line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) {
				return null;
			}
			MAv_R_EF record = new MAv_R_EF();
			// In a return file sender and receiver are swapped, so the flag decides which of
			// positions 3-7 and 8-12 is read as the sender.
			if(!flussoDiRitorno) {
				record.mittente_o_V = line.Substring(3, 5).TrimEnd();
				record.ricevente_o_V = int.Parse(line.Substring(8, 5));
			}
			else {
				record.ricevente_o_V = int.Parse(line.Substring(3, 5));
				record.mittente_o_V = line.Substring(8, 5).TrimEnd();
			}
			record.dataCreazione_o_V = DateTime.ParseExact(line.Substring(13, 6), "ddMMyy", Thread.CurrentThread.CurrentCulture);
			record.nomeSupporto_o_V = line.Substring(19, 20).TrimEnd();
			record.campoADisposizione_f_N = line.Substring(39, 6).TrimEnd();
			record.numeroDisposizioni_o_V = int.Parse(line.Substring(45, 7));
			// The 15-digit totals are parsed into int, so a value above 2,147,483,647 throws an
			// OverflowException.
			record.totImportiNegativi_o_V = int.Parse(line.Substring(52, 15));
			record.totImportiPositivi_o_V = int.Parse(line.Substring(67, 15));
			record.numeroRecord_o_V = int.Parse(line.Substring(82, 7));
			record.codiceDivisa_o_V = line.Substring(113, 1).TrimEnd();
			return record;
		}
	}
}
