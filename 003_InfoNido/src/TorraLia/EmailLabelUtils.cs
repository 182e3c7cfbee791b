/*
 * Fills e-mail placeholders for the recipient, the child and the send date. The child is always
 * looked up in bimbi. The recipient ID chooses the table: an ID starting with "C" is a customer or
 * supplier keyed by the remaining characters, and any other non-empty ID is an adult. LabelDT
 * lists the tokens with their descriptions.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace InfoNido {
	public static class EmailLabelUtils {
		/*
		 * Proprietà
		 */

		//Label uguali a quelle del DB
		static private string[] label = { "#N_DEST#", "#C_DEST#", "#CN_DEST#", "#N_BIMBO#", "#C_BIMBO#", "#CN_BIMBO#", "#DATA_INVIO#" };
		//Descrizioni delle labels
		static private string[] labelDesc = { "Nome del destinatario", "Cognome del destinatario", "Nome e Cognome del destinatario", "Nome del bambino", "Cognome del bambino", "Nome e Cognome del bambino", "Data di invio" };

		//Torna datatable con la lista delle Label
		static public DataTable LabelDT {
			// Builds a new table on every read, one row per token in array order, so changing the
			// returned table does not affect later reads.
			get {

				DataTable lblDT = new DataTable("label");
				lblDT.Columns.Add("Descrizione");
				lblDT.Columns.Add("Etichetta");

				for (int x = 0; x < label.Length; x++)
					lblDT.Rows.Add(new string[] { labelDesc[x], label[x] });

				return lblDT;
			}
		}

		static public string repleaceLabel(string text, string destID, string bimboID, InfoNidoDB database) {
			//Recupera informazioni del bimbo
			MySqlCommand cmd = new MySqlCommand("SELECT cognome, nome FROM bimbi WHERE ID=?bimboID");
			cmd.Parameters.AddWithValue("?bimboID", bimboID);
			InfoNidoResult result = database.getResult(cmd);

			// Tokens whose lookup does not return exactly one row are left in the text as they
			// are.
			if (result.dataTable.Rows.Count == 1) {
				DataRow row = result.dataTable.Rows[0];

				text = text.Replace(label[3], row["nome"].ToString());
				text = text.Replace(label[4], row["cognome"].ToString());
				text = text.Replace(label[5], row["nome"].ToString() + " " + row["cognome"].ToString()); 
			}

			//Recupera informazioni del destinatario
			if(destID != null && destID.Length > 0 && destID.Substring(0, 1).CompareTo("C") != 0) {
				//Destinatario adulto

				cmd = new MySqlCommand("SELECT cognome, nome FROM adulti WHERE ID=?adutoID");
				cmd.Parameters.AddWithValue("?adutoID", destID);
				result = database.getResult(cmd);

				if (result.dataTable.Rows.Count == 1) {
					DataRow row = result.dataTable.Rows[0];

					text = text.Replace(label[0], row["nome"].ToString());
					text = text.Replace(label[1], row["cognome"].ToString());
					text = text.Replace(label[2], row["nome"].ToString() + " " + row["cognome"].ToString());
				}

			} else if(destID != null && destID.Length > 0 && destID.Substring(0, 1).CompareTo("C") == 0) {
				cmd = new MySqlCommand("SELECT ragioneSociale, cognome, nome FROM clientiFornitori WHERE ID=?clienteID");
				// The "C" prefix is removed before the lookup, so "C15" searches clientiFornitori
				// for ID "15".
				cmd.Parameters.AddWithValue("?clienteID", destID.Substring(1));
				result = database.getResult(cmd);

				if (result.dataTable.Rows.Count == 1) {
					DataRow row = result.dataTable.Rows[0];
					// A non-empty company name fills all three recipient tokens, so #N_DEST# and
					// #C_DEST# both show it. Otherwise the person's name and surname are used.
					if (row["ragioneSociale"] != DBNull.Value && row["ragioneSociale"].ToString().Length > 0) {
						text = text.Replace(label[0], row["ragioneSociale"].ToString());
						text = text.Replace(label[1], row["ragioneSociale"].ToString());
						text = text.Replace(label[2], row["ragioneSociale"].ToString());
					} else {
						text = text.Replace(label[0], row["nome"].ToString());
						text = text.Replace(label[1], row["cognome"].ToString());
						text = text.Replace(label[2], row["nome"].ToString() + " " + row["cognome"].ToString());
					}
				}
			}

			// The send date is the current local date in the thread culture's short format.
			text = text.Replace(label[6], DateTime.Now.ToShortDateString());

			return text;
		}
	}
}
