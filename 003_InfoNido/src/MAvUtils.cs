#pragma warning disable 1591

namespace InfoNido {
	using System;
	using System.Data;
	using MySql.Data.MySqlClient;
	using System.Windows.Forms;
	
	// Funzioni per gestire i flussi MAV.
	public static class MAvUtils {
		
		/// <summary>
		/// Returns the whole flow as one string, or a message starting with "Error" as soon as any
		/// check fails; no partial flow is ever returned, so callers must test the prefix before
		/// writing the file.
		/// </summary>
		public static string richiestaPagamenti(int[] docFiscaliID, string descizioneCausale, tipoBollettino tipoBollettino, InfoNidoDB database)
		{
			string originalFlusso = "";
			
			// Leggo il codice SIA dell'asilo ed eventualmente costruisco il Record IM.
			string codiceSiaAsilo = PreferenzeUtils.getValoreText("codiceSiaAsilo", database);
			// The SIA code goes into the IM and EF headers and is what the return file is later
			// matched against, so the flow cannot be built without it.
			if(codiceSiaAsilo == null || codiceSiaAsilo.CompareTo("") == 0) {
				return "Error 010: Codice Sia dell'asilo non specificato. Inserire tale codice nelle Opzioni di Sistema.";
			}
			
			// Leggo il codice IBAN dell'asilo.
			string iban = PreferenzeUtils.getValoreText("ibanAsilo", database);
			
			string paese;
			int checkDigit;
			string cin;
			int abi;
			int cab;
			string conto;
			
			// The substrings below assume the validated IBAN uses the 27-character Italian layout:
			// 2 country letters, 2 check digits, 1 CIN, 5 ABI, 5 CAB and 12 account characters.
			// ABI and CAB are stored as int, so leading zeros are restored later by the records'
			// fixed-width formatting.
			if(ControlUtils.validateIBAN(iban) == resultIBAN.Corretto) {
				paese = iban.Substring(0, 2);
				checkDigit = int.Parse(iban.Substring(2, 2));
				cin = iban.Substring(4, 1);
				abi = int.Parse(iban.Substring(5, 5));
				cab = int.Parse(iban.Substring(10, 5));
				conto = iban.Substring(15, 12);
			}
			else {
				return "Error 011: Codice IBAN della banca dell'asilo non specificato o non corretto. Inserire o correggere il codice IBAN nelle Opzioni di Sistema.";
			}
			
			// Leggo la data attuale dal database.
			object currentTime = database.getCurrentTime();
			if(currentTime == null) {
				return "Error 001: Impossibile leggere la data dal database.";
			}
			// The database clock is used instead of the local one, so the IM and EF creation dates
			// match the server.
			DateTime dt = (DateTime)currentTime;
			
			// Leggo il versione dell'applicazione per generare il campo a disposizione nel record IM.
			string tipoAsilo;
			if(SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN) {
				tipoAsilo = "Nido";
			}
			else {
				tipoAsilo = "Materna";
			}
			
			// Creo il campo nome supporto del record IM.
			string nomeSupporto =  "IA" + dt.ToString("HH:mm:ss");
			
			
			// INIZIO Calcolo i valori per creare i record 14-16-20-30-40-50-51-70 e il record EF.
			int MAvNumber = 0;
			int totaleMAvCentesimi = 0;
			// Counts every record written, including IM and EF. Each invoice adds seven records
			// (14, 16, 20, 30, 40, 50, 51 and 70 minus none skipped: 14, 16, 20, 30, 40, 50, 51,
			// 70 is eight lines but 16 included), so with 3 invoices the count is 1 + 3 × 8 + 1 =
			// 26. With an empty ID array only IM and EF are written and the count is 2.
			int numeroRecordEF = 0;
			
			// Creo il record IM.
			MAv_R_IM rIM = new MAv_R_IM();
			numeroRecordEF++;
			rIM.mittente_o_V = codiceSiaAsilo;
			rIM.ricevente_o_V = abi;
			rIM.dataCreazione_o_F = dt;
			rIM.nomeSupporto_o_V = nomeSupporto;
			// Nel campo a dispozione va messo il numero di versione della struttura del flusso approvata dall'ABI e obbligatoriamente presente.
			// Il numero di versione serve per poter eventulamente popolare altri campi previsti dalla struttura successiva (Es. IM0002).
			rIM.campoADisposizione_f_N = flussoMavVersion(tipoAsilo);
			rIM.codiceDivisa_o_V = "E";
			
			// IM has no leading line break; every later record adds its own separator in front, so
			// the order of the appends is the order of the file.
			originalFlusso = rIM.toStringLine();
			
			// Ciclo le fatture richieste.
			foreach (int id in docFiscaliID) {
				MAvNumber++;
				
				// Leggo tutti i campi della fattura.
				MySqlCommand cmd = new MySqlCommand(DocFiscaliUtils.selectDocFiscali + "WHERE f.ID=?ID GROUP BY f.ID");
				cmd.Parameters.AddWithValue("?ID", id);
				InfoNidoResult result = database.getResult(cmd);
				DataRow row;
				// Zero or several rows for one ID both stop the whole flow.
				if(result.dataTable.Rows.Count != 1) {
					return "Error 002: Nessuna corrispondenza per il documento fiscale con ID " + id.ToString() + " nel database.";
				}
				else {
					row = result.dataTable.Rows[0];
				}
				
				// Verifico se il debitore è un adulto o un cliente.
				bool debitoreIsAdulto;
				// When both an adult and a client are set, the adult is the debtor.
				if(!row.IsNull("adulto1ID")) {
					debitoreIsAdulto = true;
				}
				else if(!row.IsNull("clienteID")) {
					debitoreIsAdulto = false;
				}
				else {
					return "Error 003: Doc. fiscale con cliente non specificato.";
				}
				
				// Leggo il totale della fattura. Nella fattura i dati sono espressi con la virgola, in MAv sono senza virgola: per convertire basta moltiplicare per 100.
				int totaleCentesimi = (int)((decimal.Round(decimal.Parse(row["totale"].ToString()), 2) + decimal.Round(decimal.Parse(row["totaleIva"].ToString()), 2)) * 100);
				totaleMAvCentesimi += totaleCentesimi;
				
				// Leggo la data di scadenza.
				if(row.IsNull("dataScadenza")) {
					// A missing due date stops the whole flow; the message names the invoice
					// number only when one exists.
					string numeroFattura="";
					if(!row.IsNull("numero")) { 
						numeroFattura = " numero " + row["numero"].ToString();
					}
					string nomeBimbo = BambiniUtils.getNomeBimbo(row["bimboID"].ToString(), database);
					return "Error 005: Nel doc. fiscale" + numeroFattura + " emesso in data " + DateTime.Parse(row["data"].ToString()).ToShortDateString() + " per " + nomeBimbo + " non è specificata la data di scadenza o il formato non è valido.";
				}
				DateTime dataScadenza = DateTime.Parse(row["dataScadenza"].ToString());
				
				// Leggo, in base al tipo di debitore, il codice cliente, l'anagrafica e l'indirizzo e li inserisce nei campi corretti del record MAv.
				string codCliente = "";
				string descrizioneCLiente = "";
				string indirizzoCliente = "";
				int capCliente = 0;
				string comuneCliente = "";
				string prov = "";
				tipoCodiceClienteMAv tipoCod;
				if(debitoreIsAdulto) {
					tipoCod = tipoCodiceClienteMAv.codiceCliente;
					int adultoID = int.Parse(row["adulto1ID"].ToString());
					// The prefix keeps adult and client codes apart when their table IDs coincide.
					// Example: adult 15 is "A15", client 15 is "C15".
					codCliente = "A" + adultoID.ToString();
					cmd = new MySqlCommand("SELECT * FROM adulti WHERE ID=?ID");
					cmd.Parameters.AddWithValue("?ID", adultoID);
					result = database.getResult(cmd);
					// If the debtor row is not found, name and address stay empty and the flow
					// stops later with Error 006.
					if(result.dataTable.Rows.Count == 1) {
						descrizioneCLiente = FlussiUtils.textEncode(result.dataTable.Rows[0]["cognome"].ToString() + " " + result.dataTable.Rows[0]["nome"].ToString());
						indirizzoCliente = FlussiUtils.textEncode(result.dataTable.Rows[0]["indirizzo"].ToString());
						// The postal code must parse as an integer; the record writes it into a
						// fixed numeric field.
						if(!int.TryParse(result.dataTable.Rows[0]["cap"].ToString(), out capCliente)) {
							return "Error 012: (Record 40 pos 41-45 obbligatorio) CAP del cliente debitore non valido.";
						}
						comuneCliente = FlussiUtils.textEncode(result.dataTable.Rows[0]["citta"].ToString());
						prov = FlussiUtils.textEncode(result.dataTable.Rows[0]["prov"].ToString());
					}
				}
				else {
					tipoCod = tipoCodiceClienteMAv.codiceCliente;
					int clienteID = int.Parse(row["clienteID"].ToString());
					codCliente = "C" + clienteID.ToString();
					cmd = new MySqlCommand("SELECT * FROM clientiFornitori WHERE ID=?ID");
					cmd.Parameters.AddWithValue("?ID", clienteID);
					result = database.getResult(cmd);
					if(result.dataTable.Rows.Count == 1) {
						// A company name, when present and not empty, takes the place of surname
						// and name.
						if(!result.dataTable.Rows[0].IsNull("ragioneSociale") && result.dataTable.Rows[0]["ragioneSociale"].ToString().Length > 0) {
							descrizioneCLiente = FlussiUtils.textEncode(result.dataTable.Rows[0]["ragioneSociale"].ToString());
						}
						else {
							descrizioneCLiente = FlussiUtils.textEncode(result.dataTable.Rows[0]["cognome"].ToString() + " " + result.dataTable.Rows[0]["nome"].ToString());
						}
						indirizzoCliente = FlussiUtils.textEncode(result.dataTable.Rows[0]["indirizzo"].ToString());
						if(!int.TryParse(result.dataTable.Rows[0]["cap"].ToString(), out capCliente)) {
							return "Error 013: (Record 40 pos 41-45 obbligatorio) CAP del cliente debitore non valido.";
						}
						comuneCliente = FlussiUtils.textEncode(result.dataTable.Rows[0]["citta"].ToString());
						prov = FlussiUtils.textEncode(result.dataTable.Rows[0]["prov"].ToString());
					}
				}
				
				// Limito la descrizione del cliente ed eventualmente l'indirizzo per stare rispettivamente su max 2 e max 5 righe da 30 caratteri (come indicato nelle specifiche).
				// Elimino un carattere alla volta fino a che non arrivo al numero di righe corretto.
				string printed = FlussiUtils.printText(descrizioneCLiente, "\n", "", 30);
				// Characters are removed one at a time from the end until the wrapped text fits
				// two 30-character rows, so the cut falls on the last words.
				while(FlussiUtils.countTextNumRows(printed) > 2) {
					descrizioneCLiente = descrizioneCLiente.Substring(0, descrizioneCLiente.Length - 1);
					printed = FlussiUtils.printText(descrizioneCLiente, "\n", "", 30);
				}
				// Se riesco dividere su 1 o 2 righe imposto i campi 30-1 e 30-2 della relazione tecnica.
				string[] splittedRows = printed.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
				string anagraficaDebitore30_1 = "";
				// The first row of the debtor name is mandatory; an empty name stops the flow.
				if(splittedRows.Length >= 1 && splittedRows[0].Length > 0) {
					anagraficaDebitore30_1 = splittedRows[0];
				}
				else {
					return "Error 006: (Record 30 pos 11-40 obbligatorio) Descrizione del cliente debitore non valida.";
				}
				string anagraficaDebitore30_2 = "";
				if(splittedRows.Length >= 2) {
					anagraficaDebitore30_2 = splittedRows[1];
				}
				
				
				string anagraficaDebitore40_1 = "";
				string anagraficaDebitore40_2 = "";
				
				// Se la descrizione dell'indirizzo sta su una riga imposto il campo 40-1 della relazione tecnica: il 40-2 rimane vuoto. 
				if(indirizzoCliente.Length <= 30) {
					anagraficaDebitore40_1 = indirizzoCliente;
				}
				else {
					printed = FlussiUtils.printText(indirizzoCliente, "\n", "", 30);
					int remLength = 0;
					string[] splittedSuffix = printed.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
					if(splittedSuffix.Length >=2) {
						remLength = splittedSuffix[1].Length;
					}
					// The loop runs only while the text wraps to more than two rows and the second
					// row is longer than 28 characters; either condition being met ends it, so a
					// third wrapped row can still be dropped by taking only the first two below.
					while((FlussiUtils.countTextNumRows(printed) > 2) && (remLength > 28)) {
						// Esco quando ho 1 o 2 righe e il residuo della seconda riga è minore o uguale a 28 caratteri.
						indirizzoCliente = indirizzoCliente.Substring(0, indirizzoCliente.Length - 1);
						printed = FlussiUtils.printText(indirizzoCliente, "\n", "", 30);
						remLength = 0;
						splittedSuffix = printed.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
						if(splittedSuffix.Length >=2) {
							remLength = splittedSuffix[1].Length;
						}
					}
					// Imposto i campi 40-1 e 40-2 della relazione tecnica.
					splittedRows = printed.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
					if(splittedRows.Length >= 1) {
						anagraficaDebitore40_1 = splittedRows[0];
					}
					if(splittedRows.Length >= 2) {
						anagraficaDebitore40_2 = splittedRows[1];
					}
				}
				// Se il primo rigo dell'indirizzo è non valido non genero il flusso.
				if(anagraficaDebitore40_1.Length == 0) {
					return "Error 007: (Record 40 pos 11-40 obbligatorio) Indirizzo del debitore non valido.";
				}
				
				// Limito gli altri dati dell'indirizzo per stare su una riga da 25 caratteri. In questo caso non mi potevano restare due righe da leggere.
				string anagraficaDebitore40_3_4 = comuneCliente + " (" + prov + ")";
				// The longer of the two parts is shortened one character at a time until the whole
				// string fits 25 characters. Example: a 25-character town with province "MI" gives
				// 30 characters and is cut to 20 characters of town plus " (MI)". The loop always
				// ends because the fixed " ()" alone is 3 characters.
				while(anagraficaDebitore40_3_4.Length > 25) {
					if(comuneCliente.Length > prov.Length) {
						comuneCliente = comuneCliente.Substring(0, comuneCliente.Length - 1);
					}
					else {
						prov = prov.Substring(0, prov.Length - 1);
					}
					anagraficaDebitore40_3_4 = comuneCliente + " (" + prov + ")";
				}
				// Se è tutto valido imposto i campi 40-3_4 della relazione tecnica.
				if(anagraficaDebitore40_3_4.Length == 0) {
					return "Error 008: (Record 40 pos 46-70 obbligatorio) Comune e sigla provincia del debitore non valide.";
				}
				
				// Se il nome dell'asilo non sta su 4 righe taglio i caratteri in eccesso.
				string nomeAsilo = FlussiUtils.textEncode(PreferenzeUtils.getValoreText("nomeAsilo", database));
				printed = FlussiUtils.printText(nomeAsilo, "\n", "", 24);
				while(FlussiUtils.countTextNumRows(printed) > 4) {
					nomeAsilo = nomeAsilo.Substring(0, nomeAsilo.Length - 1);
					printed = FlussiUtils.printText(nomeAsilo, "\n", "", 24);
				}
				// Imposto i campi 20-1 e 20-2 della relazione tecnica.
				splittedRows = printed.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
				string preferenzeBeneficiario20_1_2 = "";
				// The first row of the school name is mandatory; an empty name in the options
				// stops the flow.
				if(splittedRows.Length >= 1 && splittedRows[0].Length > 0) {
					preferenzeBeneficiario20_1_2 = splittedRows[0];
				}
				else {
					return "Error 009: (Record 20 pos 11-34 obbligatorio) Inserire un nome dell'asilo valido nelle preferenze";
				}
				// Imposto i campi 20-3 e 20-4 della relazione tecnica.
				string preferenzeBeneficiario20_3 = "";
				if(splittedRows.Length >= 2) {
					preferenzeBeneficiario20_3 = splittedRows[1];
				}
				string preferenzeBeneficiario20_4 = "";
				if(splittedRows.Length >= 3) {
					preferenzeBeneficiario20_4 = splittedRows[2];
				}
				string preferenzeBeneficiario20_5 = "";
				if(splittedRows.Length >= 4) {
					preferenzeBeneficiario20_5 = splittedRows[3];
				}
				
				// Creo la causale del pagamento.
				string strAsilo = "0";
				if(tipoAsilo.CompareTo("Nido") == 0) {
					strAsilo += "1";
				}
				else {
					strAsilo += "2";
				}
				// The reason starts with "01" for Nido or "02" otherwise, then the document ID
				// padded to six digits. Example: ID 42 in a Nido with description "Rette" gives
				// "01000042 Rette".
				string causaleIniziale = strAsilo + id.ToString().PadLeft(6, '0') + " " + descizioneCausale;
				string[] causaleFormattata = FlussiUtils.causaleFormat(causaleIniziale, 40, BambiniUtils.getNomeBimbo(row["bimboID"].ToString(), database));
				
				
				// Creo il record 14.
				MAv_R_14 r_14 = new MAv_R_14();
				numeroRecordEF++;
				r_14.numeroProgressivo_o_V = MAvNumber;
				r_14.dataPagamento_o_F = dataScadenza;
				// Code 7000 with a minus sign marks the amount as a request to the debtor; the EF
				// total below sums these negative amounts.
				r_14.causale_o_V = 7000;
				r_14.importo_o_F = totaleCentesimi;
				r_14.segno_o_V = "-";
				r_14.codiceAbiBancaAssuntrice_o_V = abi;
				r_14.cabBancaAssuntrice_f_F = cab;
				r_14.contoBancaAssuntrice_f_F = conto;
				r_14.tipoCodice_f_V = tipoCod;
				r_14.codiceClienteDebitore_f_F = codCliente;
				r_14.codiceDivisa_o_V = "E";
				
				originalFlusso += r_14.toStringLine();
				
				
				// Creo il record 16, obbligatorio, con le coordinate IBAN della banca dell'asilo.
				MAv_R_16 r_16 = new MAv_R_16();
				numeroRecordEF++;
				r_16.numeroProgressivo_o_V = MAvNumber;
				r_16.codicePaese_o_V = paese;
				r_16.checkDigit_o_V = checkDigit;
				r_16.bban_cin_o_F = cin;
				r_16.bban_codiceAbi_o_V = abi;
				r_16.bban_codiceCab_o_V = cab;
				r_16.bban_numeroConto_o_F = conto;
				
				originalFlusso += r_16.toStringLine();
				
				
				// Creo il record 20.
				MAv_R_20 r_20 = new MAv_R_20();
				numeroRecordEF++;
				r_20.numeroProgressivo_o_V = MAvNumber;
				r_20.segmento1_o_F = preferenzeBeneficiario20_1_2;
				r_20.segmento2_f_F = preferenzeBeneficiario20_3;
				r_20.segmento3_f_F = preferenzeBeneficiario20_4;
				r_20.segmento4_f_F = preferenzeBeneficiario20_5;
				
				originalFlusso += r_20.toStringLine();
				
				
				// Creo il record 30.
				MAv_R_30 r_30 = new MAv_R_30();
				numeroRecordEF++;
				r_30.numeroProgressivo_o_V = MAvNumber;
				r_30.segmento1_o_F = anagraficaDebitore30_1;
				r_30.segmento2_f_F = anagraficaDebitore30_2;
				
				originalFlusso += r_30.toStringLine();
				
				
				// Creo il record 40.
				MAv_R_40 r_40 = new MAv_R_40();
				numeroRecordEF++;
				r_40.numeroProgressivo_o_V = MAvNumber;
				r_40.indirizzo_o_F = anagraficaDebitore40_1;
				r_40.cap_o_F = capCliente;
				r_40.comuneESiglaProvincia_o_F = anagraficaDebitore40_3_4;
				r_40.completamentoIndirizzo_f_F = anagraficaDebitore40_2;
				
				originalFlusso += r_40.toStringLine();
				
				
				// Creo il record 50.
				MAv_R_50 r_50 = new MAv_R_50();
				numeroRecordEF++;
				r_50.numeroProgressivo_o_V = MAvNumber;
				r_50.segmento1_o_F = causaleFormattata[0];
				r_50.segmento2_f_F = causaleFormattata[1];
				
				originalFlusso += r_50.toStringLine();
				
				
				// Creo il record 51.
				MAv_R_51 r_51 = new MAv_R_51();
				numeroRecordEF++;
				r_51.numeroProgressivo_o_V = MAvNumber;
				// The document ID is written as the order number so the return file can be tied
				// back to the invoice.
				r_51.numeroDisposizione_o_F = id;
				
				originalFlusso += r_51.toStringLine();
				
				
				// Creo il record 70.
				MAv_R_70 r_70 = new MAv_R_70();
				numeroRecordEF++;
				r_70.numeroProgressivo_o_V = MAvNumber;
				r_70.tipoBollettino_f_V = tipoBollettino;
				
				originalFlusso += r_70.toStringLine();
				
			}
			// Creo il record EF.
			MAv_R_EF rEF = new MAv_R_EF();
			numeroRecordEF++;
			rEF.mittente_o_V = codiceSiaAsilo;
			rEF.ricevente_o_V = abi;
			rEF.dataCreazione_o_V = dt;
			rEF.nomeSupporto_o_V = nomeSupporto;
			// The EF count, total and record number must match the records written above, so any
			// record added or removed in the loop has to be counted here too.
			rEF.numeroDisposizioni_o_V = MAvNumber;
			rEF.totImportiNegativi_o_V = totaleMAvCentesimi;
			rEF.numeroRecord_o_V = numeroRecordEF;
			rEF.codiceDivisa_o_V = "E";
			
			originalFlusso += rEF.toStringLine();
			
			return originalFlusso;
		}
		
		public static FlussoDiRitornoMAv parseFlussoDiRitorno(string flussoString, InfoNidoDB database)
		{
			// A space is added at the start and after each newline so every line begins with a
			// blank followed by its record code; a match on " IM" then starts at the record's own
			// blank column, and Substring(rem, 120) lines up with position 0 of the record.
			flussoString = " " + flussoString.Replace("\n", "\n ");
			FlussoDiRitornoMAv flusso = new FlussoDiRitornoMAv();
			
			string row;
			int rem;
			int remPrec;
			
			// Cerco il Record IM all'inizio del file. Esco se il record non è presente: il file non è
			// valido e posso smettere di leggerlo.
			rem = flussoString.IndexOf(" IM");
			remPrec = flussoString.IndexOf("\n");
			
			// IM must be on the first line; finding it further down makes the file invalid.
			if(rem == -1 || remPrec !=-1 && rem > remPrec) {
				flusso.error = "Il file non è valido.";
				return flusso;
			}
			if(FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
				string codiceSiaAsilo = PreferenzeUtils.getValoreText("codiceSiaAsilo", database);
				row = flussoString.Substring(rem, 120);
				// Controllo se il ricevente è Infonido: in questo caso so che il file è originario
				// e non di ritorno e blocco la lettura.
				if(row.Substring(3, 5).CompareTo(codiceSiaAsilo) == 0) {
					flusso.error = "Il file è relativo ad un flusso originario. Caricare un file relativo ad un flusso di ritorno fornito dalla propria banca.";
					return flusso;
				}
				// Verifico se il sia del mittente coincide con quello di Infonido, altrimenti non importo.
				if(row.Substring(8, 5).CompareTo(codiceSiaAsilo) != 0) {
					flusso.error = "Codice SIA non corrispondente. Verificare tale codice nelle Opzioni di sistema. Il flusso potrebbe essere relativo ad un altro ente.";
					return flusso;
				}
				flusso.r_IM = MAv_R_IM.parseStringLine(flussoString.Substring(rem, 120), true);
			}
			else {
				flusso.error = "Struttura del record di testa non valida o file non corrispondente ad un flusso di ritorno.";
				return flusso;
			}
			
			// Cerco il Record EF alla fine del file: pongo REM alla penultima (case Windows) o ultima (case Unix) riga. Esco se il record non è valido: 
			// il file non è valido. Esco se il record non è presente: il file non è valido e posso smettere di leggerlo.
			int remCoda = flussoString.IndexOf(" EF");
			// The last " EF" in the file is taken as the closing record.
			while(flussoString.IndexOf(" EF", remCoda+1) != -1) {
				remCoda = flussoString.IndexOf(" EF", remCoda+1);
			}
			if(remCoda != -1 && FlussiUtils.verifyRecord(flussoString.Substring(remCoda, 120))) {
				flusso.r_EF = MAv_R_EF.parseStringLine(flussoString.Substring(remCoda, 120), true);
			}
			else {
				flusso.error = "Struttura del record di coda non valida.";
				return flusso;
			}
			
			// Determino il numero di disposizioni valide nel flusso per creare correttamente gli oggetti da leggere.
			int numPromemoriaContabile = 0;
			int numDisposizioni = 0;
			int remRecord = flussoString.IndexOf(" IM");
			remPrec = flussoString.IndexOf("\n");
			// First pass: count only complete groups so the arrays can be sized. A group starting
			// with 14 must continue 20, 30, 40, 50, 51 or 59, 70 and counts as an order; a group
			// starting with 10 must continue with 70 and counts as an accounting note. Whichever
			// of " 14" or " 10" comes first decides the group type.
			if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1)) {
				// The walk stops when " EF" appears within 10 characters of the current line
				// break.
				while(flussoString.IndexOf(" EF", remPrec, 10) == -1) {
					
					int remTemp;
					remTemp = flussoString.IndexOf(" 14", remPrec);
					int remTempSenzaP = flussoString.IndexOf(" 10", remPrec);
					if(remTemp == -1 || (remTempSenzaP != -1 && remTemp >= remTempSenzaP)) {
						remRecord = remTempSenzaP;
						remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
						if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
							remRecord = flussoString.IndexOf(" 70", remPrec);
							remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
							if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
								numPromemoriaContabile++;
							}
						}
					}
					else {
						remRecord = remTemp;
						remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
						if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
							remRecord = flussoString.IndexOf(" 20", remPrec);
							remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
							if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
								remRecord = flussoString.IndexOf(" 30", remPrec);
								remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
								if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
									remRecord = flussoString.IndexOf(" 40", remPrec);
									remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
									if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
										remRecord = flussoString.IndexOf(" 50", remPrec);
										remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
										if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
											int remT1 = flussoString.IndexOf(" 51", remPrec);
											int remT2 = flussoString.IndexOf(" 59", remPrec);
											remRecord = remT1 == -1 ? remT2 : remT2 == -1 ? remT1 : remT1 < remT2 ? remT1 : remT2;
											remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
											if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
												remRecord = flussoString.IndexOf(" 70", remPrec);
												remPrec = flussoString.IndexOf("\n", remRecord != -1 ? remRecord : remPrec);
												if(remRecord != -1 && (remRecord <= remPrec || remPrec == -1 && remRecord != -1) && FlussiUtils.verifyRecord(flussoString.Substring(remRecord, 120))) {
													numDisposizioni++;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			
			flusso.disposizioni = new DisposizioneMAv[numDisposizioni];
			
			for(int i=0; i<numDisposizioni; i++) {
				// Cerco il Record 14. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 14", rem + 120);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.disposizioni[i].r_14 = MAv_R_14.parseStringLine(flussoString.Substring(rem, 120), true);
				}
				else {
					flusso.error = "Record 14, disposizione n." + (i+1).ToString() + ", mancante o struttura non valida.";
					return flusso;
				}
				
				// Cerco il Record 20. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 20", rem + 120);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.disposizioni[i].r_20 = MAv_R_20.parseStringLine(flussoString.Substring(rem, 120));
				}
				else {
					flusso.error = "Record 20, disposizione n." + (i+1).ToString() + ", mancante o struttura non valida.";
					return flusso;
				}
				
				// Cerco il Record 30. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 30", rem + 120);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.disposizioni[i].r_30 = MAv_R_30.parseStringLine(flussoString.Substring(rem, 120));
				}
				else {
					flusso.error = "Record 30, disposizione n." + (i+1).ToString() + ", mancante o struttura non valida.";
					return flusso;
				}
				
				// Cerco il Record 40. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 40", rem + 120);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.disposizioni[i].r_40 = MAv_R_40.parseStringLine(flussoString.Substring(rem, 120));
				}
				else {
					flusso.error = "Record 40, disposizione n." + (i+1).ToString() + ", mancante o struttura non valida.";
					return flusso;
				}
				
				// Cerco il Record 50. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 50", rem + 120);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.disposizioni[i].r_50 = MAv_R_50.parseStringLine(flussoString.Substring(rem, 120));
				}
				else {
					flusso.error = "Record 50, disposizione n." + (i+1).ToString() + ", mancante o struttura non valida.";
					return flusso;
				}
				
				// Cerco il Record 51. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 51", rem + 120);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.disposizioni[i].r_51 = MAv_R_51.parseStringLine(flussoString.Substring(rem, 120), true);
				}
				else {
					flusso.error = "Record 51, disposizione n." + (i+1).ToString() + ", mancante o struttura non valida.";
					return flusso;
				}
				
				// Cerco il Record 70. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 70", rem + 120);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.disposizioni[i].r_70 = MAv_R_70.parseStringLine(flussoString.Substring(rem, 120), false);
				}
				else {
					flusso.error = "Record 70, disposizione n." + (i+1).ToString() + ", mancante o struttura non valida.";
					return flusso;
				}
			}
			
			// On any failure below, error is set and the object is returned with the records read
			// so far.
			flusso.promemoriaContabile = new PromemoriaContabileMAv[numPromemoriaContabile];
			// Accounting notes are searched from the IM record onwards, so notes placed before or
			// between the orders are found by this loop.
			rem = flussoString.IndexOf(" IM");
			for(int i=0; i<numPromemoriaContabile; i++) {
				// Cerco il Record 10. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 10", rem + 120);
				// A " 10" inside an order's data, such as an address before a CAP 10xxx, is skipped.
				while(rem != -1 && !FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) rem = flussoString.IndexOf(" 10", rem + 1);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.promemoriaContabile[i].r_10 = MAv_R_10.parseStringLine(flussoString.Substring(rem, 120));
				}
				else {
					flusso.error = "Record 10, promemoria contabile n." + (i+1).ToString() + ", struttura non valida.";
					return flusso;
				}
				
				// Cerco il Record 70. Esco se il record non è presente o non è valido.
				rem = flussoString.IndexOf(" 70", rem + 120);
				if(rem != -1 && FlussiUtils.verifyRecord(flussoString.Substring(rem, 120))) {
					flusso.promemoriaContabile[i].r_70 = MAv_R_70.parseStringLine(flussoString.Substring(rem, 120), true);
				}
				else {
					flusso.error = "Record 70, promemoria contabile n." + (i+1).ToString() + ", struttura non valida.";
					return flusso;
				}
			}
						
			return flusso;
		}
		
		// Traduce il tipo di asilo di Infonido nella stringa che identifica la versione del tracciato del file come indicato nella relazione tecnica.
		private static string flussoMavVersion(string tipoAsilo)
		{
			if(tipoAsilo.CompareTo("Nido") == 0) {
				return "IN0001";
			}
			if(tipoAsilo.CompareTo("Materna") == 0) {
				return "IM0001";
			}
			// Any value other than "Nido" or "Materna" gives null, which the IM record then writes
			// as six blanks only if a later step replaces it; here the caller always passes one of
			// the two.
			return null;
		}
	}
}
