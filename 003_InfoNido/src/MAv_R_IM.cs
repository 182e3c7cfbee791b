#pragma warning disable 1591

using System;
using System.Threading;

namespace InfoNido {
	// Record IM.
	// Il formato è quello del record "IM", descritto nella relazione tecnica pubblicata sul sito del CBI.
	// AMENDMENT
	// "SVECCHIAMENTO" DEL TRACCIATO 300 AL 301, PROPOSTO DAL CBI.
	public class MAv_R_IM {
		// Caratteristiche del rercord:
		// - Obbligatorio in apertura file.
		// - Numero di record dipendente dal singolo altro record.
		// - Utilizzato da Ente e dall'Esattore senza alcuna limitazione.
		public const string tipoRecord_o_V = "IM";
		
		// Descrizione dei campi comuni:
		public string mittente_o_V;
		public int ricevente_o_V;
		public DateTime dataCreazione_o_F;
		public string nomeSupporto_o_V;
		public string campoADisposizione_f_N = "";							// La lunghezza richiesta e tutto il campo è a carico di chi usa il record.
		public int QF_soggettoVeicolatore_f_V;
		public string QF_tipoFlusso_f_V = "";
		public string QF_qualificatoreFlusso_f_V = "";
		public string codiceDivisa_o_V = "E";
		// Funzioni autogenerate.
		public string toStringLine()
		{
			// Fields are inserted into 120 spaces left to right; each insert pushes the padding
			// rightwards, so each offset lands right after the previous field and the final
			// Substring cuts the line back to 120. Position 0 stays blank.
			string stringLine = "".PadRight(120, ' ');
			stringLine = stringLine.Insert(1, tipoRecord_o_V);
			// The sender code is padded but not cut, so it must be at most 5 characters or every
			// later field shifts.
			stringLine = stringLine.Insert(3, mittente_o_V.PadRight(5, ' '));
			// Example: ABI 3069 is written as "03069".
			stringLine = stringLine.Insert(8, ricevente_o_V.ToString("00000").Substring(0,5));
			stringLine = stringLine.Insert(13, dataCreazione_o_F.ToString("ddMMyy"));
			stringLine = stringLine.Insert(19, nomeSupporto_o_V.PadRight(20, ' ').Substring(0,20));
			stringLine = stringLine.Insert(39, campoADisposizione_f_N.PadRight(6, ' ').Substring(0,6));
			stringLine = stringLine.Insert(104, QF_tipoFlusso_f_V.PadRight(1, ' '));
			stringLine = stringLine.Insert(105, QF_qualificatoreFlusso_f_V.PadRight(1, ' '));
			// Zero means no carrier subject and is written as five blanks instead of "00000".
			if(QF_soggettoVeicolatore_f_V == 0) {
				stringLine = stringLine.Insert(106, "     ");
			}
			else {
				stringLine = stringLine.Insert(106, QF_soggettoVeicolatore_f_V.ToString("00000").Substring(0,5));
			}
			stringLine = stringLine.Insert(113, codiceDivisa_o_V.PadRight(1, ' ').Substring(0,1));
			return stringLine.Substring(0, 120);
		}
		// Dal formato CBI alla versione attuale.
		public static MAv_R_IM parseStringLine(string line, bool flussoDiRitorno)
		{
			// Verifico la presenza del tag di testa. 
			if(line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) {
				return null;
			}
			MAv_R_IM record = new MAv_R_IM();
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
			// The date is read as day, month and two-digit year; a non-numeric value throws
			// instead of returning null.
			record.dataCreazione_o_F = DateTime.ParseExact(line.Substring(13, 6), "ddMMyy", Thread.CurrentThread.CurrentCulture);
			record.nomeSupporto_o_V = line.Substring(19, 20).TrimEnd();
			record.campoADisposizione_f_N = line.Substring(39, 6).TrimEnd();
			record.QF_tipoFlusso_f_V = line.Substring(104, 1).TrimEnd();
			record.QF_qualificatoreFlusso_f_V = line.Substring(105, 1).TrimEnd();
			// Five blanks are read back as zero, matching how the writer encodes zero.
			if(line.Substring(106, 5).TrimEnd().Length == 0) {
				record.QF_soggettoVeicolatore_f_V = 0;
			}
			else {
				record.QF_soggettoVeicolatore_f_V = int.Parse(line.Substring(106, 5));
			}
			record.codiceDivisa_o_V = line.Substring(113, 1).TrimEnd();
			return record;
		}
	}
}
