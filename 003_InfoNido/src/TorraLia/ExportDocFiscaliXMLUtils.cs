/*
 * Builds an XML export of fiscal documents, one docFiscale row per DocFiscaleParam whose document
 * ID is found. Header values fill fixed columns. Each line item adds a pair of columns, amount and
 * VAT percent, named by getNomeCol from the item code. Items that map to the same name are summed
 * into one amount. The DataSet is written with WriteXml and returned as a string. A null param
 * gives "".
 */
using System;
using System.IO;
using System.Data;
using MySql.Data.MySqlClient;

using InfoAsiloStamp;

namespace InfoNido {
	public static class ExportDocFiscaliXMLUtils {
		//Metodo principale
		static public string export(InfoNidoDB database, object[] param) {
			if (param == null)
				return "";

			MySqlCommand cmd;
			InfoNidoResult result;

			// These columns are fixed, and item columns are appended later as documents are read.
			// The final column set therefore depends on the exported documents, and rows added
			// earlier have no value in columns created afterwards.
			DataSet docFiscali = new DataSet("docFiscali");
			docFiscali.Tables.Add("docFiscale");
			docFiscali.Tables["docFiscale"].Columns.Add("ID");
			docFiscali.Tables["docFiscale"].Columns.Add("tipo");
			docFiscali.Tables["docFiscale"].Columns.Add("data");
			docFiscali.Tables["docFiscale"].Columns.Add("dataScadenza");
			docFiscali.Tables["docFiscale"].Columns.Add("numero");
			docFiscali.Tables["docFiscale"].Columns.Add("asilo");
			docFiscali.Tables["docFiscale"].Columns.Add("bimboID");
			docFiscali.Tables["docFiscale"].Columns.Add("numBimbi");
			docFiscali.Tables["docFiscale"].Columns.Add("cognomeBimbo");
			docFiscali.Tables["docFiscale"].Columns.Add("nomeBimbo");
			docFiscali.Tables["docFiscale"].Columns.Add("codFiscaleBimbo");
			docFiscali.Tables["docFiscale"].Columns.Add("contrattoID");
			docFiscali.Tables["docFiscale"].Columns.Add("moduloID");
			docFiscali.Tables["docFiscale"].Columns.Add("fattura1ID");
			docFiscali.Tables["docFiscale"].Columns.Add("fattura2ID");
			docFiscali.Tables["docFiscale"].Columns.Add("clienteID");
			docFiscali.Tables["docFiscale"].Columns.Add("vociDocumentoXML");
			docFiscali.Tables["docFiscale"].Columns.Add("metodoPagID");
			docFiscali.Tables["docFiscale"].Columns.Add("metodoPagNome");
			docFiscali.Tables["docFiscale"].Columns.Add("metodoPagDesc");
			docFiscali.Tables["docFiscale"].Columns.Add("metodoPagSpeseComm");
			docFiscali.Tables["docFiscale"].Columns.Add("metodoPagIva");
			docFiscali.Tables["docFiscale"].Columns.Add("totImponibilePagato");
			docFiscali.Tables["docFiscale"].Columns.Add("totIvaPagato");
			docFiscali.Tables["docFiscale"].Columns.Add("totImponibileNonPagato");
			docFiscali.Tables["docFiscale"].Columns.Add("totIvaNonPagato");
			docFiscali.Tables["docFiscale"].Columns.Add("pagato");
			docFiscali.Tables["docFiscale"].Columns.Add("dataPagamento");			
			docFiscali.Tables["docFiscale"].Columns.Add("note");
			
			// Each element is cast to DocFiscaleParam, so an element of another type throws
			// InvalidCastException.
			foreach(DocFiscaleParam docFisc in param) {
				//Query per recuperare i documenti Fiscali
				cmd = new MySqlCommand(DocFiscaliUtils.selectDocFiscali +
						"WHERE f.ID=?docFiscaleID " +
						"GROUP BY f.ID " + 
						"ORDER BY f.data DESC, f.numero DESC");
				cmd.Parameters.AddWithValue("?docFiscaleID", docFisc.docID);
				
				//Recupero informazioni del documento fiscale
				result = database.getResult(cmd);
				// A document ID with no match is skipped without notice, and only the first
				// returned row is used.
				if(result.dataTable.Rows.Count > 0) {//Verifica risultati
					DataRow row = result.dataTable.Rows[0];
					
					//Ottieni dati contenuto
					DataSet voci = DocFiscaliUtils.getContenutoDataSet(row["ID"].ToString(), database);
					vociDocumetoStruct vociStruct = DocFiscaliUtils.getVociDocumentoStruct(voci);
					
					//Completo tabella voci
					foreach(DataRow voceRow in vociStruct.vociDS.Tables["voce"].Rows){
						string colName = getNomeCol(voceRow, database);
						// The columns must exist before the row is filled below. The Contains
						// check stops a duplicate-column exception when several items or documents
						// share a name.
						if(colName.Length > 0 && !docFiscali.Tables["docFiscale"].Columns.Contains(colName + "_Importo")) {
							docFiscali.Tables["docFiscale"].Columns.Add(colName + "_Importo");							
							docFiscali.Tables["docFiscale"].Columns.Add(colName + "_IvaPerc");							
						}
					}
					
					//Aggiungi dati
					DataRow docRow = docFiscali.Tables["docFiscale"].NewRow();
					docRow["ID"] = row["ID"].ToString();
					docRow["tipo"] = row["tipo"].ToString();
					docRow["data"] = row["data"].ToString();
					docRow["dataScadenza"] = row["dataScadenza"].ToString();
					docRow["numero"] = row["numero"].ToString();
					docRow["asilo"] = row["asilo"].ToString();
					docRow["bimboID"] = row["bimboID"].ToString();
					docRow["numBimbi"] = row["numBimbi"].ToString();														
					docRow["cognomeBimbo"] = row["bimboCognome"].ToString();
					docRow["nomeBimbo"] = row["bimboNome"].ToString();
					docRow["codFiscaleBimbo"] = row["bimboCodFiscale"].ToString();
					docRow["contrattoID"] = row["bimboContrattoID"].ToString();
					docRow["moduloID"] = row["bimboModuloID"].ToString();
					docRow["fattura1ID"] = row["adulto1ID"].ToString();
					docRow["fattura2ID"] = row["adulto2ID"].ToString();
					docRow["clienteID"] = row["clienteID"].ToString();					
					string vociXML = DocFiscaliUtils.DataSetToDatiXML(vociStruct.vociDS);
					// The full item list is also embedded as XML, encoded as Base64 of its UTF-8
					// bytes, so it is stored as a single text value.
					docRow["vociDocumentoXML"] = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(vociXML));
					
					// The default method gets fixed values. Otherwise description, fees and VAT
					// come from vociStruct only when metodoPagTesto is set, and are "" or "0" when
					// it is not.
					if (row["metodoPag"].ToString().CompareTo(MetodiPagUtils.defaultDBValue()) == 0) {
						docRow["metodoPagID"] = MetodiPagUtils.defaultDBValue();
						docRow["metodoPagNome"] = MetodiPagUtils.defaultStringValue();
						docRow["metodoPagDesc"] = "";
						docRow["metodoPagSpeseComm"] = "0";
						docRow["metodoPagIva"] = "0";
					} else {
						docRow["metodoPagID"] = row["metodoPag"].ToString();
						docRow["metodoPagNome"] = MetodiPagUtils.DBValueToString(row["metodoPag"].ToString());
						docRow["metodoPagDesc"] = (vociStruct.metodoPagTesto != null ? vociStruct.metodoPagTesto.ToString() : "");
						docRow["metodoPagSpeseComm"] = (vociStruct.metodoPagTesto != null ? vociStruct.metodoPagSpese.ToString("0.00") : "0");						
						docRow["metodoPagIva"] = (vociStruct.metodoPagTesto != null ? vociStruct.metodoPagIva.ToString("0") : "0");
					}

					// Parsed with the current culture and rewritten with two decimals. An empty
					// value makes decimal.Parse throw FormatException, which stops the whole
					// export.
					docRow["totImponibilePagato"] = decimal.Parse(row["pagati"].ToString()).ToString("0.00");
					docRow["totIvaPagato"] = decimal.Parse(row["pagatiIva"].ToString()).ToString("0.00");
					docRow["totImponibileNonPagato"] = decimal.Parse(row["nonPagati"].ToString()).ToString("0.00");
					docRow["totIvaNonPagato"] = decimal.Parse(row["nonPagatiIva"].ToString()).ToString("0.00");
					// A count of 2 distinct payments gives "Parzialmente" even when pagato is "1".
					// Otherwise only "1" gives "Pagato".
					if (int.Parse(row["pagamentiDistinti"].ToString()) == 2) {
						docRow["pagato"] = "Parzialmente";
					} else if (row["pagato"].ToString() == "1") {
						docRow["pagato"] = "Pagato";
					} else {
						docRow["pagato"] = "Non pagato";
					}
					docRow["dataPagamento"] = row["dataPagamento"].ToString();
					docRow["note"] = row["noteInterne"].ToString();
					//Inserisco dati relativi alle voci
					foreach(DataRow voceRow in vociStruct.vociDS.Tables["voce"].Rows){
						string colName = getNomeCol(voceRow, database);
						if(colName.Length > 0) {
							decimal base_importo = new decimal();
							// The first item for a column reads an empty cell, TryParse fails and
							// base_importo stays 0. Items of 100.00 and 50.50 for the same service
							// give "150.50". IvaPerc keeps the last item's rate.
							decimal.TryParse(docRow[colName + "_Importo"].ToString(), out base_importo);
							decimal delta_importo = new decimal();
							decimal.TryParse(voceRow["importo"].ToString(), out delta_importo);
							docRow[colName + "_Importo"] = (base_importo + delta_importo).ToString("0.00");
							docRow[colName + "_IvaPerc"] = voceRow["iva"].ToString();
						}
					}
					
					docFiscali.Tables["docFiscale"].Rows.Add(docRow);
				}
			}
			
			StringWriter writer = new StringWriter();
			docFiscali.WriteXml(writer);
			return writer.ToString();
		}
		
		/// <summary>
		/// Maps an item code to a column base name. "" means the item gets no columns of its own. A
		/// code shorter than two characters, other than ND or SC, makes Substring throw.
		/// </summary>
		static private string getNomeCol(DataRow row, InfoNidoDB database) {
			string nomeCol = "";
			
			switch(row["codice"].ToString()) {
				case "ND" : 	nomeCol = "voceGenerica";
								break;
				case "SC" :		nomeCol = "speseCommissioni";
								break;										
				default : 		//Verificarne la tipologia
								string codeType = "";
								// The first two characters PB, PS or PR choose the suffix. Any
								// other prefix gives no suffix.
								if(row["codice"].ToString().Substring(0, 2).CompareTo("PB") == 0) {
									codeType = "_prezzoBase";
								}
								if(row["codice"].ToString().Substring(0, 2).CompareTo("PS") == 0) {
									codeType = "_prezzoSingolo";
								}
								if(row["codice"].ToString().Substring(0, 2).CompareTo("PR") == 0) {
									codeType = "_prezzoRicarica";
								}
								
								// The third character picks the lookup table, S for servizi or M
								// for moduli, and the characters from position 3 on are the ID.
								// "PBS12" looks up service 12, so a name "Asilo Nido" gives
								// "Asilo-Nido_prezzoBase". A lookup without exactly one row leaves
								// the name "".
								if(row["codice"].ToString().Length > 2) {
									if(row["codice"].ToString().Substring(2, 1) == "S") {
										//Codice tipo servizio
										MySqlCommand cmd = new MySqlCommand("SELECT * FROM servizi AS s WHERE s.ID=?servizioID");
										cmd.Parameters.AddWithValue("?servizioID", row["codice"].ToString().Substring(3));
										InfoNidoResult resultServizio = database.getResult(cmd);
										if (resultServizio.dataTable.Rows.Count == 1) {
											nomeCol = resultServizio.dataTable.Rows[0]["nome"].ToString().Replace(" ", "-") + codeType;
										}
									}
									if(row["codice"].ToString().Substring(2, 1) == "M") {
										//Codice tipo modulo
										MySqlCommand cmd = new MySqlCommand("SELECT * FROM moduli AS m WHERE m.ID=?moduloID");
										cmd.Parameters.AddWithValue("?moduloID", row["codice"].ToString().Substring(3));
										InfoNidoResult resultModulo = database.getResult(cmd);
										if (resultModulo.dataTable.Rows.Count == 1) {
											nomeCol = resultModulo.dataTable.Rows[0]["nome"].ToString().Replace(" ", "-") + codeType;
										}
									}
								}               
									break;
			}
			
			return nomeCol;
		}
	}
}
