/*
 * Shows a dialog for picking phone contacts and appends each chosen contact as a row to the
 * caller-supplied recapiti table. The grid always starts with four fixed action rows. setAdulto
 * can then append one adult's three numbers after them. Selecting adult rows copies them directly.
 * Row 0 adds a placeholder row. Rows 1–3 open an adult picker, and its callback looks up the
 * chosen phone type. The dialog closes after any selection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using InfoNido;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
	public partial class BambiniRecapitoSelect : Form
	{
		private InfoNidoDB database;
		/// <summary>
		/// The caller must assign this table with columns adultoID, tipo, Riferimento and Recapito
		/// before selecting, since rows are added to it directly.
		/// </summary>
		public DataTable recapiti;
		/// <summary>
		/// Column name chosen by fixed rows 1–3, kept until the adult picker's callback reads it.
		/// </summary>
		private string adultoTipo;
		
		public BambiniRecapitoSelect()
		{
			InitializeComponent();
			
			// These four rows take indices 0–3, and every "< 4" or ">= 4" test below depends on
			// that count.
			recapitiDGView.Rows.Add("","","Inserimento manuale","");
			recapitiDGView.Rows.Add("","","Adulto (Cellulare)","");
			recapitiDGView.Rows.Add("","","Adulto (Abitazione)","");
			recapitiDGView.Rows.Add("","","Adulto (Lavoro)","");
		}
		
		public void setDatabase(InfoNidoDB db)
		{
			this.database = db;
		}
		
		/// <summary>
		/// Requires setDatabase first. A null or empty riferimento falls back to the adult's "nome
		/// cognome", so "Mamma" yields rows like "Mamma (Cellulare)". Rows are added only when
		/// exactly one adult matches, and a missing number shows "Non inserito".
		/// </summary>
		public void setAdulto(string adultoID, string riferimento)
		{
			MySqlCommand c = new MySqlCommand("SELECT cognome, nome, cellulare, telCasa, telLavoro FROM adulti WHERE ID=?adultoID");
			c.Parameters.AddWithValue("?adultoID", adultoID);
			InfoNidoResult res = this.database.getResult(c);
			
			if (res.dataTable.Rows.Count == 1)
			{
				DataRow r = res.dataTable.Rows[0];
				
				if (riferimento == null || riferimento.Length == 0)
					riferimento = r["nome"].ToString()+" "+r["cognome"].ToString();
				
				recapitiDGView.Rows.Add(adultoID, "cellulare", riferimento+" (Cellulare)", (r["cellulare"] != DBNull.Value && r["cellulare"].ToString().Length > 0) ? r["cellulare"].ToString() : "Non inserito");
				recapitiDGView.Rows.Add(adultoID, "telCasa", riferimento+" (Abitazione)", (r["telCasa"] != DBNull.Value && r["telCasa"].ToString().Length > 0) ? r["telCasa"].ToString() : "Non inserito");
				recapitiDGView.Rows.Add(adultoID, "telLavoro", riferimento+" (Lavoro)", (r["telLavoro"] != DBNull.Value && r["telLavoro"].ToString().Length > 0) ? r["telLavoro"].ToString() : "Non inserito");
			}
		}
		
		private void selezionaButton_Click(object sender, EventArgs e)
		{
			if (recapitiDGView.SelectedRows.Count > 0)
			{
				// Testing only the first selected row is enough because SelectionChanged never
				// leaves fixed rows mixed with adult rows.
				if (recapitiDGView.SelectedRows[0].Index >= 4)
				{
					for (int i=recapitiDGView.SelectedRows.Count-1; i>=0; i--)
					{
						DataGridViewRow r = recapitiDGView.SelectedRows[i];
						DataRow row = recapiti.Rows.Add();
						row["adultoID"] = r.Cells["adultoID"].Value;
						row["tipo"] = r.Cells["tipo"].Value;
						row["Riferimento"] = r.Cells["Riferimento"].Value;
						row["Recapito"] = r.Cells["Recapito"].Value;
					}
				}
				else
				{
					if (recapitiDGView.SelectedRows[0].Index == 0)
					{
						DataRow r = recapiti.Rows.Add();
						r["adultoID"] = "";
						r["tipo"] = "";
						r["Riferimento"] = "Inserisci nome";
						r["Recapito"] = "Inserisci recapito";
					}
					else
					{
						if (recapitiDGView.SelectedRows[0].Index == 1)
							this.adultoTipo = "cellulare";
						else if (recapitiDGView.SelectedRows[0].Index == 2)
							this.adultoTipo = "telCasa";
						else
							this.adultoTipo = "telLavoro";
						
						// The wait form covers building the picker. ShowDialog blocks, so the
						// callback adds its row before Close below runs.
						Attesa attesa = new Attesa();
						attesa.Show();
						attesa.Refresh();
						AdultiSelect adultiSelect = new AdultiSelect();
						adultiSelect.setDatabase(database);
						adultiSelect.selezionaId += new EventHandler(adultoRecapito_selezionaId);
						attesa.Close();
						adultiSelect.ShowDialog();
					}
				}
			}
			Close();
		}
		
		private void adultoRecapito_selezionaId(object sender, EventArgs e)
		{
			SelectEventArgs args = (SelectEventArgs)e;
			String adultoID = args.id;
			args.window.Close();
			
			string tipo = "";
			
			// Maps the column name to the label used in Riferimento and in the warning message.
			if (this.adultoTipo.CompareTo("cellulare") == 0)
				tipo = "Cellulare";
			else if (this.adultoTipo.CompareTo("telCasa") == 0)
				tipo = "Abitazione";
			else
				tipo = "Lavoro";
			
			MySqlCommand c = new MySqlCommand("SELECT cognome, nome, cellulare, telCasa, telLavoro FROM adulti WHERE ID=?adultoID");
			c.Parameters.AddWithValue("?adultoID", adultoID);
			InfoNidoResult res = this.database.getResult(c);
			
			// Adds a row only for a single matching adult whose chosen number is non-null and
			// non-empty. Otherwise it warns, and nothing is added.
			if (res.dataTable.Rows.Count == 1 && res.dataTable.Rows[0][this.adultoTipo] != DBNull.Value && res.dataTable.Rows[0][this.adultoTipo].ToString().Length > 0)
			{
				DataRow r = recapiti.Rows.Add();
				r["adultoID"] = adultoID;
				r["tipo"] = this.adultoTipo;
				r["Riferimento"] = res.dataTable.Rows[0]["nome"].ToString()+" "+res.dataTable.Rows[0]["cognome"].ToString()+" ("+tipo+")";
				r["Recapito"] = res.dataTable.Rows[0][this.adultoTipo].ToString();
			}
			else
				MessageBox.Show("Attenzione: Non è stato trovato alcun numero di "+tipo+" per l'adulto selezionato.", "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		
		private void annullaButton_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		private void recapitiDGView_SelectionChanged(object sender, EventArgs e)
		{
			// Fixed rows allow only single selection. If the first selected row is fixed, rows are
			// deselected from the end until one remains. Otherwise rows 0–3 are deselected,
			// leaving only adult rows.
			if (recapitiDGView.SelectedRows.Count > 1)
			{
				if (recapitiDGView.SelectedRows[0].Index < 4)
				{
					while (recapitiDGView.SelectedRows.Count > 1)
						recapitiDGView.SelectedRows[recapitiDGView.SelectedRows.Count-1].Selected = false;
				}
				else
				{
					for (int i=0; i<4; i++)
						recapitiDGView.Rows[i].Selected = false;
				}
			}
		}
	}
}
