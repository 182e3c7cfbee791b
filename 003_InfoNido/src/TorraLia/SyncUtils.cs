using System;
using System.Data;

using MySql.Data.MySqlClient;

namespace InfoNido {
	//Classe di utilità per la sincronizzazione
	public static class SyncUtils {
		/* Proprietà */
		static public int MINTIMEOUT_RICHIESTA = 210;
	
		/* Chiave generica */
		static public bool CheckSyncInfo(InfoNidoDB database, string[] keys) {
			MySqlCommand cmd;
						
			string inParam = "";
			for(int i=0;i<keys.Length;i++) {
				if(i > 0)
					inParam += "OR ";
				inParam += "keySeriale=?key" + i.ToString() + " ";
			}
			
			if(inParam.Length > 0)
				inParam = " AND (" + inParam + ")";			
			
		    cmd = new MySqlCommand("SELECT run FROM syncInfo WHERE 1" + inParam);
			for(int i=0;i<keys.Length;i++)
				cmd.Parameters.AddWithValue("?key" + i.ToString(), keys[i]);
			InfoNidoResult result = database.getResult(cmd);
			
			foreach (DataRow row in result.dataTable.Rows) {
				if(row["run"].ToString().CompareTo("1") == 0) {
					return true;
				}
    		}
			
			return false;
		}
		
		//Acquisizione informazioni di sincronizzazione singola
		static public TakeSyncInfoResult takeSyncInfo(InfoNidoDB database, string key, bool force, int minNewRichiesta, string checksum, bool checksumVinc) {				
			// A checksum shorter than 32 characters is treated as missing and is neither stored
			// nor compared.
			if(checksum == null || (checksum != null && checksum.Length < 32))
				checksum = "";
			
			MySqlCommand cmd;
			
		    // Times are compared against the database clock, not the local clock, so that clients
		    // agree.
		    object resDate = database.getCurrentTime();
			if(resDate == null)
				return TakeSyncInfoResult.ERROR;
			DateTime currDate = (DateTime)resDate;
			
			//Cerco sincronismo passato
		    cmd = new MySqlCommand("SELECT * FROM syncInfo WHERE keySeriale=?key");
			cmd.Parameters.AddWithValue("?key", key);
			InfoNidoResult result = database.getResult(cmd);
			
			bool found = false;
			if(result.dataTable.Rows.Count >= 1) {
				//Riga letta, il parametro è già presente nel database
				found = true;
			}
			
			// A new key, or force, takes the lock at once and overwrites any existing row.
			if(!found || force) {
				cmd = new MySqlCommand("REPLACE INTO syncInfo VALUES(?key, NOW(), ?checksum, '1')");
				cmd.Parameters.AddWithValue("?key", key);
				cmd.Parameters.AddWithValue("?checksum", checksum);
				if(database.insert(cmd))
					return TakeSyncInfoResult.OK;
				else
					return TakeSyncInfoResult.ERROR;
			}
			
			bool noChangedOk = false;
			if(found) {
				//Ok impossibile avere più di 1 riga perchè PK, verifico se posso scrivere
				bool checkOk = true;
				DateTime dateStart = (DateTime)result.dataTable.Rows[0]["data"];
				// A row dated in the future is never taken over.
				if(dateStart.CompareTo(currDate) > 0) {//O il processo é terminato o ancora due sincronizzazioni provano a scrivere insieme
					checkOk = false;
				} else {
					if(result.dataTable.Rows[0]["run"].ToString().CompareTo("1") == 0) {
						//O anormalmente  è stata interrotta o la richiesta dura da più di 3 ore
						DateTime dateDiff = (DateTime)result.dataTable.Rows[0]["data"];
						// A running lock counts as abandoned once it is older than
						// MINTIMEOUT_RICHIESTA minutes (210, three and a half hours).
						dateDiff = dateDiff.AddMinutes(MINTIMEOUT_RICHIESTA);
						if(dateDiff.CompareTo(currDate) < 0) {
							//Ok possibile sovrascrivere la sincronizzazione
							checkOk = false;
						}
					} else if(result.dataTable.Rows[0]["run"].ToString().CompareTo("0") == 0) {
						//Per le successive sync e dopo minNewRichiesta
						DateTime date = (DateTime)result.dataTable.Rows[0]["data"];
						if(date.AddMinutes(minNewRichiesta).CompareTo(currDate) < 0) {
							//Ok possibile sovrascrivere la sincronizzazione
							checkOk = false;
						}
					}
					
					// When the checksum is unchanged, checksumVinc refuses the sync; otherwise the
					// lock is taken and OK_NOFILE is returned.
					if(!checkOk && checksum.Length == 32 && checksum.CompareTo(result.dataTable.Rows[0]["checksum"].ToString()) == 0) {
						//Verifico se devo vincolare sync col checksum
						if(checksumVinc) {
							return TakeSyncInfoResult.NO;
						} else {
							noChangedOk = true;
						}
					}
				}
				
				// checkOk being true here means the lock must stay as it is.
				if(checkOk)
					return TakeSyncInfoResult.NO;
				
				//Posso scrivere, aggiorno riga					
				if(checksum.Length != 32) {
					cmd = new MySqlCommand("UPDATE syncInfo SET data=NOW(), run='1' WHERE keySeriale=?key AND data=?data AND run=?run; SELECT ROW_COUNT()");
					cmd.Parameters.AddWithValue("?key", key);
				} else {
					cmd = new MySqlCommand("UPDATE syncInfo SET data=NOW(), checksum=?checksum, run='1' WHERE keySeriale=?key AND data=?data AND run=?run; SELECT ROW_COUNT()");
					cmd.Parameters.AddWithValue("?checksum", checksum);
					cmd.Parameters.AddWithValue("?key", key);
				}
				cmd.Parameters.AddWithValue("?data", dateStart);
				cmd.Parameters.AddWithValue("?run", result.dataTable.Rows[0]["run"].ToString());
				InfoNidoResult updResult = database.getResult(cmd);
				if(updResult != null && updResult.dataTable != null && updResult.dataTable.Rows.Count > 0) {
					if(Convert.ToInt64(updResult.dataTable.Rows[0][0]) <= 0)
						return TakeSyncInfoResult.NO;
					if(noChangedOk)
						return TakeSyncInfoResult.OK_NOFILE;
					else
						return TakeSyncInfoResult.OK;
				} else
					return TakeSyncInfoResult.ERROR;
			}
			return TakeSyncInfoResult.ERROR;
		}
		
		//Rilascio informazioni di sincronizzazione singola
		static public void releaseSyncInfo(InfoNidoDB database, string key, bool esito) {
			MySqlCommand cmd;
			if(esito) {
		    	cmd = new MySqlCommand("UPDATE syncInfo SET run='0' WHERE keySeriale=?key");
				cmd.Parameters.AddWithValue("?key", key);
			} else {
		    	// On failure the date is moved back by the timeout and the checksum is cleared, so
		    	// the next takeSyncInfo can take the lock at once and will not match an old
		    	// checksum.
		    	cmd = new MySqlCommand("UPDATE syncInfo SET data=(NOW() - INTERVAL " + MINTIMEOUT_RICHIESTA + " MINUTE), checksum='', run='0' WHERE keySeriale=?key");
				cmd.Parameters.AddWithValue("?key", key);
			}
			database.update(cmd);
			
			return;
		}
		
		//Metodo per forzare lo sblocco fisico di una sincronizzazione
		static public void forceSyncInfo(InfoNidoDB database, string key) {
			//Ri imposto lo sblocco
			releaseSyncInfo(database, key, false);
		}
		
		/* Torna esito sincronizzazioni */
		public enum TakeSyncInfoResult : int {
			OK,
			OK_NOFILE,
			ERROR,
			NO
		}
	}
}
