/*
 * Replaces placeholder tokens in a text with values for a child, a service, a module and a date
 * period, and lists those tokens for display. The label and labelDesc arrays are paired by index.
 * LabelDT turns the pairs into a table. repleaceLabel fetches rows by ID and replaces each token
 * by its fixed array position. removeLabel deletes every #...# fragment still left, so it has to
 * run after repleaceLabel, or it would remove tokens before they are filled.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Globalization;

namespace InfoNido {
	public static class DFLabelUtils {
		/*
		 * Variabili private
		 */
		static private string[] label = {"#N_BIMBO#", "#C_BIMBO#", "#NC_BIMBO#", "#I_BIMBO#", "#CF_BIMBO#", 
										 "#DATA_INIZIO#", "#DATA_FINE#", 
										 "#MESE_CORRENTE#", "#MESE_PRECEDENTE#", "#MESE_SUCCESSIVO#",
										 "#NOME_SERVIZIO#", "#NOME_MODULO#"};
		/// <summary>
		/// Entry x describes label[x]. repleaceLabel picks tokens by position: 0-4 are the child,
		/// 5-6 the dates, 7-9 the months, 10 the service and 11 the module. Reordering either array
		/// changes what gets substituted.
		/// </summary>
		static private string[] labelDesc = {"Nome del bambino", "Cognome del bambino", "Nome e Cognome del bambino", "Iniziali del Nome e del Cognome del bambino", "Codice fiscale del bambino",
											"Data di inizio periodo di calcolo", "Data di fine periodo di calcolo",
											"Nome del mese corrente", "Nome del mese precedente", "Nome del mese successivo", 
											"Nome del servizio", "Nome del modulo"};
		
		/// <summary>
		/// Returns the static array itself, not a copy, so writing into it changes the tokens for
		/// every later caller.
		/// </summary>
		static public string[] Label {
			get { return label; }
		}
		
		static public string[] LabelDesc {
			get { return labelDesc; }
		}

		/// <summary>
		/// Builds a table with one row per token, in array order. It skips #NOME_SERVIZIO# when
		/// nomeServizio is false and #NOME_MODULO# when nomeModulo is false. With both flags false
		/// the table has 10 rows.
		/// </summary>
		static public DataTable LabelDT(bool nomeServizio, bool nomeModulo) {
			DataTable lblDT = new DataTable("label");
			lblDT.Columns.Add("Descrizione");
			lblDT.Columns.Add("Etichetta");
			
			for (int x = 0; x < label.Length; x++) {
				if(label[x].ToString() == "#NOME_SERVIZIO#" && !nomeServizio)
					continue;
				
				if(label[x].ToString() == "#NOME_MODULO#" && !nomeModulo)
					continue;
					
				lblDT.Rows.Add(new string[] { labelDesc[x], label[x] });
				
			}
			
			return lblDT;
		}

		//Esegue la sostituzione delle etichette del testo
		//Torna il testo corretto
		static public string repleaceLabel(InfoNidoDB database, string text, string bimboID, string servizioID, string moduloID, DateTime dateStart, DateTime dateStop) {
			//Inizio sostituzioni
			//Sostituzioni Bimbo
			if(bimboID != null) {
				//Recupera informazioni del bimbo
				MySqlCommand cmd = new MySqlCommand("SELECT cognome, nome, codFiscale FROM bimbi WHERE ID=?bimboID");
				cmd.Parameters.AddWithValue("?bimboID", bimboID);
				InfoNidoResult result = database.getResult(cmd);
				
				// If the ID matches no row, or more than one, the child tokens stay in the text
				// unchanged.
				if (result.dataTable.Rows.Count == 1) {
					DataRow row = result.dataTable.Rows[0];
					
					text = text.Replace(label[0], row["nome"].ToString());
					text = text.Replace(label[1], row["cognome"].ToString());
					text = text.Replace(label[2], row["nome"].ToString() + " " + row["cognome"].ToString());
					//calcolo iniziali
					string iniziali = "";
					// Splitting on spaces with RemoveEmptyEntries keeps empty parts out, so
					// Substring(0,1) always gets a character. Nome "Anna Maria" with cognome "De
					// Luca" gives "A.M.D.L.".
					string[] tmp_array = row["nome"].ToString().Split(new string[]{" "}, StringSplitOptions.RemoveEmptyEntries);
					foreach(string tmp_str in tmp_array) {
						iniziali += tmp_str.Substring(0,1) + ".";
					}
					tmp_array = row["cognome"].ToString().Split(new string[]{" "}, StringSplitOptions.RemoveEmptyEntries);
					foreach(string tmp_str in tmp_array) {
						iniziali += tmp_str.Substring(0,1) + ".";
					}
					text = text.Replace(label[3], iniziali);
					text = text.Replace(label[4], row["codFiscale"].ToString());
				}				
			}
			
			//Sostituzioni servizio
			if(servizioID != null) {
				//Recupera informazioni del servizio
				MySqlCommand cmd = new MySqlCommand("SELECT nome FROM servizi WHERE ID=?servizioID");
				cmd.Parameters.AddWithValue("?servizioID", servizioID);
				InfoNidoResult result = database.getResult(cmd);
				
				if (result.dataTable.Rows.Count == 1) {
					DataRow row = result.dataTable.Rows[0];
					
					text = text.Replace(label[10], row["nome"].ToString());
				}				
			}
			
			//Sostituzioni modulo
			if(moduloID != null) {
				//Recupera informazioni del modulo
				MySqlCommand cmd = new MySqlCommand("SELECT nome FROM moduli WHERE ID=?moduloID");
				cmd.Parameters.AddWithValue("?moduloID", moduloID);
				InfoNidoResult result = database.getResult(cmd);
				
				if (result.dataTable.Rows.Count == 1) {
					DataRow row = result.dataTable.Rows[0];
					
					text = text.Replace(label[11], row["nome"].ToString());
				}				
			}
			
			//Calcolo sostituzioni date
			CultureInfo currCulture = new CultureInfo("it-it"); 
			// DateTime.MinValue means no date and becomes "(ND)". ToShortDateString uses the
			// thread's current culture, not currCulture, which is used only for month names.
			if(dateStart.CompareTo(DateTime.MinValue) == 0) {
				text = text.Replace(label[5], "(ND)");
			} else {
				text = text.Replace(label[5], dateStart.Date.ToShortDateString());
			}
				
			if(dateStop.CompareTo(DateTime.MinValue) == 0) {
				text = text.Replace(label[6], "(ND)");
			} else {
				text = text.Replace(label[6], dateStop.Date.ToShortDateString());
			}
			
			//Mese corrente
			if(dateStart.CompareTo(DateTime.MinValue) == 0 ||
				dateStop.CompareTo(DateTime.MinValue) == 0 ||
				dateStart.Month != dateStop.Month ||
				dateStart.Year != dateStop.Year ||
				dateStart.Day != 1 ||
				dateStop.Day != DateTime.DaysInMonth(dateStop.Year, dateStop.Month)) {
				
				// A month name appears only when the period is exactly one whole calendar month,
				// from the 1st to the last day of the same month and year. That gives the
				// title-cased Italian month and year, such as "Marzo" and the year. A period from
				// the 1st to the 30th of March, or one that crosses months, gives "(ND)".
				text = text.Replace(label[7], "(ND)");
			} else {
				text = text.Replace(label[7], currCulture.TextInfo.ToTitleCase(dateStart.ToString("MMMM yyyy", currCulture )));
			}
			
			//Mese precedente
			if(dateStart.CompareTo(DateTime.MinValue) == 0) {
				text = text.Replace(label[8], "(ND)");			
			} else {
				// AddMonths(-1) crosses the year boundary, so a January start gives December of
				// the year before.
				text = text.Replace(label[8], currCulture.TextInfo.ToTitleCase(dateStart.AddMonths(-1).ToString("MMMM yyyy", currCulture )));
			}
			
			//Mese successivo
			if(dateStop.CompareTo(DateTime.MinValue) == 0) {
				text = text.Replace(label[9], "(ND)");
			} else {
				// Only month and year are printed, so AddMonths clamping the day, for example
				// January 31 to February 28, has no effect here.
				text = text.Replace(label[9], currCulture.TextInfo.ToTitleCase(dateStop.AddMonths(+1).ToString("MMMM yyyy", currCulture )));
			}			
			
			return text;
		}
	
		//Metodo che elimina le label rimaste non visualizzate, normalmente dovuto ad una cattiva digitazione
		static public string removeLabel(string text) {
			//Rimuovo tutte le rimanenze di etichette
			//Un'etichetta trova aperta appare nella forma #STRINGA
			//Un'etichetta trova chiusa appare nella forma STRINGA#
			int inLabelPos = -1;
			string newText = "";
			// Each '#' toggles between outside and inside a token, and characters are kept only
			// while outside. "Ciao #N_BIMBO# e" becomes "Ciao  e".
			for(int i=0;i < text.Length; i++) {
				if(text.Substring(i, 1).CompareTo("#") == 0) {
					//Trovato #, inversione ricerca
					if(inLabelPos < 0)
						inLabelPos = i;
					else
						inLabelPos = -1;
				} else {
					if(inLabelPos < 0)
						newText += text.Substring(i, 1);
				}
			}
			// If the last '#' has no partner, everything after it is appended again, so an
			// unclosed token loses only its '#'. "Ciao #X" gives "Ciao X".
			if(inLabelPos > 0 || (inLabelPos == 0 && text.Length > 1)) {
				//Aggiungo tutto il restante pezzo fino alla fine della stringa
				newText += text.Substring(inLabelPos + 1);
			}
			
			return newText;
		}
	}
}
