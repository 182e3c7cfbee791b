/*
 * Reads and rewrites the links between business names (the ragSociali table) and one referenced
 * record, kept in one of four link tables chosen by TipoTabella. RagSocialiParam loads the current
 * links into selected when it is built. setNewFromRagSocialiSelezionate then rebuilds selected
 * from RagSocialiSelectionBox.itemAttuale and prepares the DELETE and INSERT text. The INSERT
 * holds the #rifID# placeholder, which replaceRifID must fill before saveToDB runs it.
 * getListaAttuale builds the short and full labels that GetToolTipText later reads, so the tooltip
 * reflects only the last getListaAttuale call.
 */
using System;

using MySql.Data.MySqlClient;

using InfoAsiloComponents;

namespace InfoNido {
	public static class RagSocialiBoxUtils {
		/// <summary>
		/// Each value maps to one link table through getNomeTabella; the integer values are set
		/// explicitly.
		/// </summary>
		public enum TipoTabella : int {
			Sedi = 0,
			DocFiscali = 1,
			CentriCosto = 2,
			Conti = 3
		}
		/// <summary>
		/// Returns the short names of the business names linked to riferimentoID in the table for
		/// tipo, ordered by full name and joined with ", ", or "Nessuna" when there are none.
		/// </summary>
		public static string getListaCompleta(TipoTabella tipo, string riferimentoID, InfoNidoDB database) {
			string ret = "";
			// The table name comes from getNomeTabella rather than from the caller's text; only
			// rifID is bound as a parameter.
			MySqlCommand cmd = new MySqlCommand("SELECT s.ragSocialeID, s.nomeBreve FROM ragSociali s NATURAL LEFT OUTER JOIN " + getNomeTabella(tipo) + " r WHERE r.rifID=?rifID ORDER BY s.nome ASC");
			cmd.Parameters.AddWithValue("?rifID", riferimentoID);
			InfoNidoResult result = database.getResult(cmd);
			foreach(System.Data.DataRow row in result.dataTable.Rows) {
				ret += ", " + row["nomeBreve"].ToString();
			}
			// Every name is prefixed with ", ", so the first two characters are cut: rows A and B
			// build ", A, B", which becomes "A, B". A single row with an empty nomeBreve leaves ",
			// " of length 2 and also yields "Nessuna".
			ret = (ret.Length > 2) ? ret.Substring(2) : "Nessuna";
			return ret;
		}
		/// <summary>
		/// A TipoTabella value outside the four named ones, obtained by a cast, gets an empty
		/// string.
		/// </summary>
		public static string getNomeTabella(TipoTabella tipo) {
			if (tipo == TipoTabella.Sedi) {
				return "ragSocialiSedi";
			}
			else if (tipo == TipoTabella.DocFiscali) {
				return "ragSocialiDocFiscali";
			}
			else if (tipo == TipoTabella.CentriCosto) {
				return "ragSocialiCentriCosto";
			}
			else if (tipo == TipoTabella.Conti) {
				return "ragSocialiConti";
			}
			return "";
		}
	}

	public class RagSocialiParam {
		public RagSocialiBoxUtils.TipoTabella tipo;
		public string nomeTabella;
		public string rifID;
		public bool insert;

		public string queryDelete;
		public string queryInsert;
		/// <summary>
		/// Placeholder written into queryInsert for every row and swapped for the real ID by
		/// replaceRifID.
		/// </summary>
		public readonly string rifIDLabel = "#rifID#";
		private string listaAttualeBreve = "";
		private string listaAttualeCompleta = "";
		
		/// <summary>
		/// Keys are ragSocialeID strings. Values are short names when loaded by the constructor,
		/// but nomi entries when filled by setNewFromRagSocialiSelezionate. Hashtable.Add throws on
		/// a duplicate key.
		/// </summary>
		public System.Collections.Hashtable selected = new System.Collections.Hashtable();

		public RagSocialiParam(RagSocialiBoxUtils.TipoTabella tipoTabella, string riferimentoID, InfoNidoDB database) {
			tipo = tipoTabella;
			rifID = riferimentoID;
			// determino dal db le selezioni di partenza
			selected.Clear();
			nomeTabella = RagSocialiBoxUtils.getNomeTabella(tipo);
			// With a null riferimentoID no query runs and selected stays empty.
			if (rifID != null) {
				MySqlCommand cmd = new MySqlCommand("SELECT s.ragSocialeID, s.nomeBreve FROM ragSociali s NATURAL LEFT OUTER JOIN " + nomeTabella + " r WHERE r.rifID=?rifID ORDER BY s.nome ASC");
				cmd.Parameters.AddWithValue("?rifID", rifID);
				InfoNidoResult result = database.getResult(cmd);
				foreach(System.Data.DataRow row in result.dataTable.Rows) {
					selected.Add(row["ragSocialeID"].ToString(), row["nomeBreve"].ToString());
				}
			}
		}
		/// <summary>
		/// queryDelete is prepared only when rifID is known, and queryInsert only when itemAttuale
		/// has at least one ID and the first is not null. insert is set to true in every case.
		/// </summary>
		public void setNewFromRagSocialiSelezionate(InfoNidoDB database) {
			queryDelete = rifID != null ? "DELETE FROM " + nomeTabella + " WHERE rifID=?rifID" : null;
			queryInsert = null;
			selected.Clear();
			if (RagSocialiSelectionBox.itemAttuale != null && RagSocialiSelectionBox.itemAttuale.ID.Length > 0 && RagSocialiSelectionBox.itemAttuale.ID[0] != null) {
				queryInsert = "INSERT INTO " + nomeTabella + " (rifID,ragSocialeID) VALUES ";
				for (int i = 0; i < RagSocialiSelectionBox.itemAttuale.ID.Length; i++) {
					// Each ID is escaped, and a null ID is written as an empty string but left out
					// of selected. For IDs "3" and "5" with Sedi, the text after trimming is
					// INSERT INTO ragSocialiSedi (rifID,ragSocialeID) VALUES ('#rifID#','3'),
					// ('#rifID#','5').
					queryInsert += "\n ('" + rifIDLabel + "','" + MySqlHelper.EscapeString(RagSocialiSelectionBox.itemAttuale.ID[i] ?? "") + "'),";
					if (RagSocialiSelectionBox.itemAttuale.ID[i] != null)
						selected.Add(RagSocialiSelectionBox.itemAttuale.ID[i], RagSocialiSelectionBox.itemAttuale.nomi[i]);
				}
				queryInsert = queryInsert.Substring(0, queryInsert.Length - 1); // rimuovo l'ultima virgola
			}
			insert = true;
		}
		/// <summary>
		/// Does nothing when there is no insert or ID is null; otherwise every placeholder is
		/// replaced with the escaped ID.
		/// </summary>
		public void replaceRifID(string ID) {
			if (queryInsert != null && ID != null) {
				queryInsert = queryInsert.Replace(rifIDLabel, MySqlHelper.EscapeString(ID));
			}
		}
		/// <summary>
		/// The delete runs first and the insert only after it succeeds or is skipped, so old links
		/// are gone before the new ones are written; a failed delete or insert returns false.
		/// </summary>
		public bool saveToDB(InfoNidoDB database) {
			MySqlCommand delete = new MySqlCommand(queryDelete);
			delete.Parameters.AddWithValue("?rifID", rifID);
			if (queryDelete == null  ||  database.delete(delete)) {
				if (queryInsert == null  ||  database.insert(new MySqlCommand(queryInsert))) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Walks all business names in short-name order and keeps those whose ID is in selected.
		/// The first two names go into both labels; from the third on, the short label becomes a
		/// count while the full label keeps growing. Example: A, B and C selected gives "3 rag.
		/// sociali selezionate" and "A, B, C". With none selected both labels stay "Non
		/// specificata".
		/// </summary>
		public string getListaAttuale(InfoNidoDB database) {
			MySqlCommand cmd = new MySqlCommand("SELECT s.ragSocialeID AS ID, s.nomeBreve FROM ragSociali s ORDER BY s.nomeBreve ASC");
			InfoNidoResult result = database.getResult(cmd);
			listaAttualeBreve = "Non specificata";
			listaAttualeCompleta = "Non specificata";
			int i = 0;
			foreach(System.Data.DataRow row in result.dataTable.Rows) {
				if (selected.ContainsKey(row["ID"].ToString())) {
					++i;
					if (i == 1) {
						listaAttualeBreve = row["nomeBreve"].ToString();
						listaAttualeCompleta = row["nomeBreve"].ToString();
					}
					else if (i == 2) {
						listaAttualeBreve += ", " + row["nomeBreve"].ToString();
						listaAttualeCompleta += ", " + row["nomeBreve"].ToString();
					}
					else {	// non piu' di due etichette nel campo di testo
						listaAttualeBreve = i + " rag. sociali selezionate";
						listaAttualeCompleta += ", " + row["nomeBreve"].ToString();
					} 
				}
			}
			return listaAttualeBreve;
		}
		public string GetToolTipText()
		{
			// ritorna un elenco completo solo quando ci sono piu' di due rag. sociali associate
			// (al di sotto di questo valore, quelle mancanti sono evidenziate nel campo di testo)

			return ( selected.Count > 2 ) ? listaAttualeCompleta.Replace(", ", "\n") : null;
		}
	}
}
