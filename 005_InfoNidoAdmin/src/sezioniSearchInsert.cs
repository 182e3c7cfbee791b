/*
 * Lets the user browse sections or groups and edit the one selected: its name, dates, subgroups,
 * teachers (eduSez rows) and children (bimbiSezioni rows). setTipoAsilo should come before
 * setDatabase, because setDatabase can check a radio button, which runs a search filtered by
 * asilo. Selecting a row in sezioniDataGrid loads its details into the fields, eduSezResult and
 * bimbiListEdit. Every edit sets the insert flag. saveModify writes all of it back and searches
 * again. Changing the row, the search text or the filter while Insert is true asks to save first.
 * If that save fails, the skip flags let the control restore the old state without running the
 * handler a second time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using InfoNido;
using InfoNido_Admin.Properties;
using System.Drawing;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
	public partial class sezioniSearchInsert : UserControl
	{
		/// <summary>
		/// Chooses between the group texts and the section texts for labels, tooltips and messages.
		/// </summary>
		private Sezioni.tipoScheda tipoScheda;
		private string tipoString;
		/// <summary>
		/// Filters every section query on the asilo column; setTipoAsilo sets it to "Nido" or
		/// "Materna".
		/// </summary>
		private string asilo;
		private InfoNidoDB database;
		/// <summary>
		/// Unsaved-changes flag, set by every edit handler. resetCheckInsert clears it, and so does
		/// choosing not to save in an unsaved-changes prompt.
		/// </summary>
		private bool insert;
		private ErrorProvider error;
		/// <summary>
		/// Filter choice and search text captured at the last selection, so a failed save can put
		/// them back.
		/// </summary>
		private bool searchFiltroSezAttive;
		private string searchText;
		/// <summary>
		/// One-shot flag: the next SelectionChanged returns at once, so reselecting the old row
		/// after a failed save does not prompt again.
		/// </summary>
		private bool skipPosition;
		/// <summary>
		/// One-shot flag that swallows the CheckedChanged raised when the filter radio buttons are
		/// restored after a failed save.
		/// </summary>
		private bool skipRadioButton;
		/// <summary>
		/// One-shot flag that swallows the delayed text event raised when the search text is
		/// restored after a failed save.
		/// </summary>
		private bool skipTextChanged;
		/// <summary>
		/// eduSez rows of the selected section. Removed teachers stay here in the Deleted state, so
		/// saveResult can send the deletions.
		/// </summary>
		private InfoNidoResult eduSezResult;
		/// <summary>
		/// Children of the selected section with a state code in tipo: 1 removed, 2 added, 3
		/// already stored. saveModify turns these into DELETE, INSERT or UPDATE.
		/// </summary>
		private DataTable bimbiListEdit;
		private bool readOnlyModule;
		private bool formSelect;
		/// <summary>
		/// Subgroup name when its cell was entered and the text typed when validating;
		/// sottogruppi_CellValidated uses the pair to rename the children's group.
		/// </summary>
		private string oldSottogruppo;
		private string newSottogruppo;

		/// <summary>
		/// Index of the selected row in sezioniDataGrid, which is also its index in the bound
		/// DataTable; -1 when nothing is selected.
		/// </summary>
		private int sezioniRow = -1;

		/// <summary>
		/// Shows the sede controls only when sedi are enabled; when they are hidden, the details
		/// panel moves down to the free space.
		/// </summary>
		public sezioniSearchInsert()
		{
			InitializeComponent();
			labelSedi.Visible = SediUtils.sediEnable;
			sediBox.Visible = SediUtils.sediEnable;
			if (SediUtils.sediEnable)
				panelGenerali.Location = new Point(408, 3);
			else
				panelGenerali.Location = new Point(408, 14); 

			error = new ErrorProvider();
			error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			// The teachers grid gets its columns here: hidden ID, read-only name, and an editable
			// role of up to 45 characters.
			DataGridViewTextBoxColumn IDColumn = new DataGridViewTextBoxColumn();
			IDColumn.Name = "ID";
			IDColumn.Visible = false;
			DataGridViewTextBoxColumn cognomeNomeColumn = new DataGridViewTextBoxColumn();
			cognomeNomeColumn.Name = "cognomeNome";
			cognomeNomeColumn.HeaderText = "Nome";
			cognomeNomeColumn.ReadOnly = true;
			DataGridViewTextBoxColumn descrizioneColumn = new DataGridViewTextBoxColumn();
			descrizioneColumn.Name = "descrizione";
			descrizioneColumn.HeaderText = "Ruolo";
			descrizioneColumn.MaxInputLength = 45;
			insegnantiDataGrid.Columns.Add(IDColumn);
			insegnantiDataGrid.Columns.Add(cognomeNomeColumn);
			insegnantiDataGrid.Columns.Add(descrizioneColumn);
			insegnantiDataGrid.Sort(insegnantiDataGrid.Columns["cognomeNome"], ListSortDirection.Ascending);

			// Working copy of the section's children: ID, state code, and assigned subgroup.
			bimbiListEdit = new DataTable("bimbiListControl");
			bimbiListEdit.Columns.Add("ID", Type.GetType("System.String"));
			bimbiListEdit.Columns.Add("tipo", Type.GetType("System.Int32"));
			bimbiListEdit.Columns.Add("gruppo", Type.GetType("System.String"));
		}

		// Proprietà
		public bool Insert
		{
			// Also counts as dirty when sediBox reports a pending change of its own.
			get { return insert || sediBox.Insert; }
		}

		// Funzioni Utility
		private void updateListaInsegnanti()
		{
			insegnantiDataGrid.Rows.Clear();
			MySqlCommand queryEdu; InfoNidoResult resultEdu; int rowIndex;
			foreach (DataRow data in eduSezResult.dataTable.Rows)
			{
				if (data.RowState == DataRowState.Deleted) continue;
				queryEdu = new MySqlCommand("SELECT ID, cognome, nome FROM adulti WHERE ID=?eduID");
				queryEdu.Parameters.AddWithValue("?eduID", data["eduID"]);
				resultEdu = database.getResult(queryEdu);
				rowIndex = insegnantiDataGrid.Rows.Add();
				insegnantiDataGrid.Rows[rowIndex].Cells["ID"].Value = resultEdu.dataTable.Rows[0]["ID"];
				insegnantiDataGrid.Rows[rowIndex].Cells["cognomeNome"].Value = resultEdu.dataTable.Rows[0]["cognome"].ToString() + " " + resultEdu.dataTable.Rows[0]["nome"];
				insegnantiDataGrid.Rows[rowIndex].Cells["descrizione"].Value = data["descrizione"];
				// Sorting after each add keeps the list in surname order whatever order eduSez
				// returns.
				insegnantiDataGrid.Sort(insegnantiDataGrid.Columns["cognomeNome"], ListSortDirection.Ascending);
			}
			insegnantiDataGrid.ClearSelection();
			totInsegnantiLabel.Text = "Tot: " + insegnantiDataGrid.Rows.Count.ToString();
		}

		/// <summary>
		/// Rebuilds the children grid from bimbiListEdit and leaves out rows in state 1. Each child
		/// needs one bimbi query for name and birth date.
		/// </summary>
		private void updateListaBambini()
		{
			alunniDataGrid.Rows.Clear();
			MySqlCommand queryBimbo; InfoNidoResult resultBimbo; int rowIndex;
			foreach (DataRow data in bimbiListEdit.Rows)
			{
				if (int.Parse(data["tipo"].ToString()) == 1) continue; // Cancellato nella lista
				queryBimbo = new MySqlCommand("SELECT ID, cognome, nome, dataNascita FROM bimbi WHERE ID=?bimboID");
				queryBimbo.Parameters.AddWithValue("?bimboID", data["ID"]);
				resultBimbo = database.getResult(queryBimbo);
				// If a child ID no longer matches a bimbi row, a warning is shown and that child
				// is skipped. The total then counts only the children shown.
				if (resultBimbo.dataTable.Rows.Count == 0)
				{
					MessageBox.Show(Resources.sezioniCaricamentoError, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					continue;
				}
				rowIndex = alunniDataGrid.Rows.Add();
				alunniDataGrid.Rows[rowIndex].Cells["bimboID"].Value = resultBimbo.dataTable.Rows[0]["ID"];
				alunniDataGrid.Rows[rowIndex].Cells["cognomeNome"].Value = resultBimbo.dataTable.Rows[0]["cognome"].ToString() + " " + resultBimbo.dataTable.Rows[0]["nome"];
				alunniDataGrid.Rows[rowIndex].Cells["dataNascita"].Value = ((DateTime)resultBimbo.dataTable.Rows[0]["dataNAscita"]).ToShortDateString();
				alunniDataGrid.Rows[rowIndex].Cells["sottogruppo"].Value = data["gruppo"].ToString();
				alunniDataGrid.Sort(alunniDataGrid.Columns["cognomeNome"], ListSortDirection.Ascending);
			}
			alunniDataGrid.ClearSelection();
			totBambiniLabel.Text = "Tot: " + alunniDataGrid.Rows.Count.ToString();
		}

		/// <summary>
		/// Rebuilds the subgroup combo items from the names in the subgroup grid, then adds every
		/// group already assigned to a child, skipping duplicates. A child's current value is
		/// therefore always in the list. Example: subgroups "A" and "B", with children in "" and
		/// "C", give items A, B, "", C. The children grid is emptied, so updateListaBambini has to
		/// follow.
		/// </summary>
		private void refreshSottogruppi()
		{
			alunniDataGrid.Rows.Clear(); // Necessario altrimenti la grid non si aggiorna bene
			sottogruppo.Items.Clear();
			foreach (DataGridViewRow row in sottogruppi.Rows)
				if (row.Cells["nome"].Value != null && !sottogruppo.Items.Contains(row.Cells["nome"].Value.ToString()))
					sottogruppo.Items.Add(row.Cells["nome"].Value.ToString());
			foreach (DataRow data in bimbiListEdit.Rows)
				if (!sottogruppo.Items.Contains(data["gruppo"].ToString()))
					sottogruppo.Items.Add(data["gruppo"].ToString());
		}

		/// <summary>
		/// Clears the error icons and the dirty flag. sediBox gets the selected section's ID, or
		/// its no-section setup when sezioniRow is out of range.
		/// </summary>
		public void resetCheckInsert()
		{
			error.Clear();
			insert = false;
			if (sezioniRow >= 0 && sezioniRow < sezioniDataGrid.Rows.Count)
				sediBox.setParam(SediBoxUtils.TipoTabella.Sezioni, sezioniDataGrid["ID", sezioniRow].Value.ToString());
			else
				sediBox.setParam(SediBoxUtils.TipoTabella.Sezioni, false);
		}

		/// <summary>
		/// Select mode: the unsaved-changes prompts are skipped, and executeSearch locks all
		/// editing.
		/// </summary>
		public void setSelect()
		{
			formSelect = true;
		}

		/// <summary>
		/// Restores the last filter from the preference: "0" selects Tutte, "1" selects the active
		/// filter, and other or empty values change nothing. Checking a button raises
		/// sezAttiveRButton_CheckedChanged, which stores the preference and searches, so the
		/// database must be assigned first. The preference key depends on the program version, not
		/// on tipoScheda.
		/// </summary>
		public void setDatabase(InfoNidoDB db)
		{
			database = db; // Imposta il database in locale
			sediBox.setDatabase(database);
			string preferenza = null;
			if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN) preferenza = PreferenzeUtils.getValoreText("gruppi_lastSearch", database);
			else preferenza = PreferenzeUtils.getValoreText("sezioni_lastSearch", database);
			if (preferenza != null && preferenza.Length > 0)
				switch (int.Parse(preferenza))
				{
					case 0:
						tutteRButton.Checked = true;
						break;
					case 1:
						sezAttiveRButton.Checked = true;
						break;
				}
		}

		/// <summary>
		/// Sets the mode, the asilo value used by every query, and the wording of buttons, tooltips
		/// and labels.
		/// </summary>
		public void setTipoAsilo(Sezioni.tipoScheda tipo)
		{
			ToolTip Tooltip = new ToolTip();
			Tooltip.IsBalloon = false;
			Tooltip.ToolTipIcon = ToolTipIcon.None;
			if (tipo == Sezioni.tipoScheda.Gruppi)
			{
				tipoScheda = Sezioni.tipoScheda.Gruppi;
				tipoString = "Gruppi";
				asilo = "Nido";
				Tooltip.SetToolTip(this.addInsegnanteButton, "Inserisci un educatore");
				Tooltip.SetToolTip(this.removeInsegnanteButton, "Rimuovi un educatore");
				Tooltip.SetToolTip(this.addBimboButton, "Inserisci un bambino nel gruppo");
				Tooltip.SetToolTip(this.removeBimboButton, "Rimuovi un bambino dal gruppo");
				Tooltip.SetToolTip(searchBox, "Cerca nel campo Gruppo");
				sezAttiveRButton.Text = "Gruppi attivi";
				tutteRButton.Text = "Tutti";
				listaInsegnanti.Text = "Lista degli educatori:";
			}
			else
			{
				tipoScheda = Sezioni.tipoScheda.Sezioni;
				tipoString = "Sezioni";
				asilo = "Materna";
				Tooltip.SetToolTip(this.addInsegnanteButton, "Inserisci un insegnante");
				Tooltip.SetToolTip(this.removeInsegnanteButton, "Rimuovi un insegnante");
				Tooltip.SetToolTip(this.addBimboButton, "Inserisci un bambino nella sezione");
				Tooltip.SetToolTip(this.removeBimboButton, "Rimuovi un bambino dalla sezione");
				Tooltip.SetToolTip(searchBox, "Cerca nel campo Sezione");
				sezAttiveRButton.Text = "Sezioni attive";
				tutteRButton.Text = "Tutte";
				listaInsegnanti.Text = "Lista degli insegnanti:";
			}
		}

		/// <summary>
		/// Hides the add/remove buttons and widens both grids into their space: the control width
		/// minus the 412 left offset minus 32. At the designed width of 822 that gives 378.
		/// </summary>
		public void setReadOnly()
		{
			readOnlyModule = true;

			nomeBox.ReadOnly = true;
			dataInizioBox.Enabled = false;
			dataFineBox.Enabled = false;

			addBimboButton.Visible = false;
			addBimboButton.Enabled = false;
			removeBimboButton.Visible = false;
			removeBimboButton.Enabled = false;
			addInsegnanteButton.Visible = false;
			addInsegnanteButton.Enabled = false;
			removeInsegnanteButton.Visible = false;
			removeInsegnanteButton.Enabled = false;
			insegnantiDataGrid.Width = this.Size.Width - 412 - 32;
			insegnantiDataGrid.ReadOnly = true;
			alunniDataGrid.Width = this.Size.Width - 412 - 32;
			alunniDataGrid.ReadOnly = true;
		}

		public void setMultipleSelection()
		{
			sezioniDataGrid.MultiSelect = true;
		}


		// Funzioni Ricerca
		public void executeSearch()
		{
			string sez_ID = getSelectedID();
			MySqlCommand queryGruppi = null;
			if (sezAttiveRButton.Checked)
			{
				queryGruppi = new MySqlCommand("SELECT DISTINCT sezioni.* FROM sezioni " +
					SediUtils.queryJoin(SediBoxUtils.TipoTabella.Sezioni, "ID") +
					"WHERE asilo=?asilo AND nome LIKE ?nome AND dataFine>=CURRENT_DATE AND CURRENT_DATE>=dataInizio " +
					SediUtils.queryCondition(true, false) + "ORDER BY nome ASC");
				queryGruppi.Parameters.AddWithValue("?nome", "%" + searchBox.Text + "%");
				queryGruppi.Parameters.AddWithValue("?asilo", asilo);
			}
			else
			{
				queryGruppi = new MySqlCommand("SELECT DISTINCT sezioni.* FROM sezioni " +
					SediUtils.queryJoin(SediBoxUtils.TipoTabella.Sezioni, "ID") +
					"WHERE asilo=?asilo AND nome LIKE ?nome " +
					SediUtils.queryCondition(true, false) + "ORDER BY nome ASC");
				queryGruppi.Parameters.AddWithValue("?nome", "%" + searchBox.Text + "%");
				queryGruppi.Parameters.AddWithValue("?asilo", asilo);
			}

			InfoNidoResult resultGruppi = database.getResult(queryGruppi);
			sezioniDataGrid.DataSource = resultGruppi.dataTable;
			sezioniDataGrid.Columns["ID"].Visible = false;
			sezioniDataGrid.Columns["asilo"].Visible = false;
			sezioniDataGrid.Columns["gruppiXML"].Visible = false;
			if (tipoScheda == Sezioni.tipoScheda.Gruppi)
				sezioniDataGrid.Columns["nome"].HeaderText = "Gruppo";
			else
				sezioniDataGrid.Columns["nome"].HeaderText = "Sezione";
			sezioniDataGrid.Columns["dataInizio"].HeaderText = "Data inizio";
			sezioniDataGrid.Columns["dataFine"].HeaderText = "Data fine";
			// Sorting stays off because SelectionChanged reads the bound DataTable at the grid row
			// index. A sorted grid would load another section's details.
			sezioniDataGrid.Columns["nome"].SortMode = DataGridViewColumnSortMode.NotSortable;
			sezioniDataGrid.Columns["dataInizio"].SortMode = DataGridViewColumnSortMode.NotSortable;
			sezioniDataGrid.Columns["dataFine"].SortMode = DataGridViewColumnSortMode.NotSortable;

			// With results, editing is enabled. In select mode fields, grids and buttons stay
			// visible but read-only or disabled.
			if (resultGruppi.dataTable.Rows.Count > 0)
			{
				if (!formSelect)
				{
					nomeBox.Enabled = true;
					dataInizioBox.Enabled = true;
					dataFineBox.Enabled = true;
					sediBox.Enabled = true;
					addBimboButton.Enabled = true;
					removeBimboButton.Enabled = true;
					addInsegnanteButton.Enabled = true;
					removeInsegnanteButton.Enabled = true;
					insegnantiDataGrid.Enabled = true;
					alunniDataGrid.Enabled = true;
				}
				else
				{ // Versione select
					nomeBox.Enabled = true;
					dataInizioBox.Enabled = true;
					dataFineBox.Enabled = true;
					nomeBox.ReadOnly = true;
					dataInizioBox.Enabled = false;
					dataFineBox.Enabled = false;
					sediBox.Enabled = false;
					addSottogruppiButton.Enabled = false;
					removeSottogruppiButton.Enabled = false;
					addBimboButton.Enabled = false;
					removeBimboButton.Enabled = false;
					addInsegnanteButton.Enabled = false;
					removeInsegnanteButton.Enabled = false;
					sottogruppi.Enabled = true;
					insegnantiDataGrid.Enabled = true;
					alunniDataGrid.Enabled = true;
					sottogruppi.ReadOnly = true;
					insegnantiDataGrid.ReadOnly = true;
					alunniDataGrid.ReadOnly = true;
					sezioniDataGrid.ReadOnly = true;
				}
			}
			else
			{
				// With no results, every detail field is emptied and disabled and the dirty state
				// is reset.
				nomeBox.Text = "";
				nomeBox.Enabled = false;
				dataInizioBox.Text = "";
				dataInizioBox.Enabled = false;
				dataFineBox.Text = "";
				dataFineBox.Enabled = false;
				sediBox.Enabled = false;
				addBimboButton.Enabled = false;
				removeBimboButton.Enabled = false;
				addInsegnanteButton.Enabled = false;
				removeInsegnanteButton.Enabled = false;
				insegnantiDataGrid.Rows.Clear();
				insegnantiDataGrid.Enabled = false;
				alunniDataGrid.Rows.Clear();
				alunniDataGrid.Enabled = false;
				this.resetCheckInsert();
			}

			// Read-only mode turns the add/remove buttons off again after the branches above
			// enabled them.
			if (readOnlyModule)
			{
				addBimboButton.Enabled = false;
				removeBimboButton.Enabled = false;
				addInsegnanteButton.Enabled = false;
				removeInsegnanteButton.Enabled = false;
			}

			selectID(sez_ID);
			totLabel.Text = sezioniDataGrid.Rows.Count.ToString();
		}

		/// <summary>
		/// Returns true without saving when no row is selected, so callers carry on; it returns
		/// false on a validation or database error and leaves the dirty flag set. The steps run in
		/// this order: name, then dates, then the sezioni row, sediBox, eduSez, and finally each
		/// child by state. After that it resets and searches again, which reselects the same ID.
		/// </summary>
		public bool saveModify()
		{
			error.Clear();
			if (sezioniRow < 0 || sezioniRow >= sezioniDataGrid.Rows.Count)
			{
				if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
					MessageBox.Show(Resources.gruppiSaveSelectionError, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
					MessageBox.Show(Resources.sezioniSaveSelectionError, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return true;
			}
			string str;
			if (nomeBox.Text.Length == 0)
			{
				if (tipoScheda == Sezioni.tipoScheda.Gruppi)
					str = Resources.gruppiNomeEmpty;
				else
					str = Resources.sezioniNomeEmpty;
				error.SetIconAlignment(nomeBox, ErrorIconAlignment.TopRight);
				error.SetError(nomeBox, str);
				MessageBox.Show(str, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// Only a start after the end is rejected; equal dates pass.
			if (dataInizioBox.Value.CompareTo(dataFineBox.Value) > 0)
			{
				error.SetIconAlignment(dataFineBox, ErrorIconAlignment.TopRight);
				error.SetError(dataFineBox, "La data di fine deve essere successiva alla data di inizio");
				MessageBox.Show(Resources.sezioniDateControl, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// Stays null when there are no subgroups; moduleToSottogruppi turns the names into the
			// value stored in gruppiXML.
			string[] sottogruppiModules = null;
			if (sottogruppi.Rows.Count > 0)
			{
				sottogruppiModules = new string[sottogruppi.Rows.Count];
				for (int i = 0; i < sottogruppi.Rows.Count; i++)
					sottogruppiModules[i] = sottogruppi["nome", i].Value.ToString();
			}
			MySqlCommand query = new MySqlCommand("UPDATE sezioni SET nome=?nome, dataInizio=?dataInizio, dataFine=?dataFine, gruppiXML=?gruppi WHERE ID=?ID");
			query.Parameters.AddWithValue("?nome", nomeBox.Text);
			query.Parameters.AddWithValue("?dataInizio", dataInizioBox.Value);
			query.Parameters.AddWithValue("?dataFine", dataFineBox.Value);
			query.Parameters.AddWithValue("?gruppi", SezioniUtils.moduleToSottogruppi(sottogruppiModules));
			query.Parameters.AddWithValue("?ID", sezioniDataGrid["ID",sezioniRow].Value);
			if (!database.update(query))
			{
				MessageBox.Show(Resources.databaseUpdateError, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			sediBox.saveToDB();
			// Rows.Count includes rows in the Deleted state, so removing every teacher still
			// reaches saveResult.
			if (eduSezResult.dataTable.Rows.Count > 0)
			{
				if (database.saveResult(eduSezResult) != InfoNidoDB.SaveResultStatus.OK)
				{
					MessageBox.Show(Resources.databaseSaveResultError, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			// State 1 deletes the link, 2 inserts it with its group, and 3 updates only the group;
			// the first failure stops the loop.
			foreach (DataRow data in bimbiListEdit.Rows)
			{
				if (int.Parse(data["tipo"].ToString()) == 1)
				{
					query = new MySqlCommand("DELETE FROM bimbiSezioni WHERE bimboID=?bimboID AND sezioneID=?sezioneID");
					query.Parameters.AddWithValue("?sezioneID", sezioniDataGrid["ID",sezioniRow].Value);
					query.Parameters.AddWithValue("?bimboID", data["ID"]);
					if (!database.delete(query))
					{
						MessageBox.Show(Resources.databaseUpdateError, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
				else if (int.Parse(data["tipo"].ToString()) == 2)
				{
					query = new MySqlCommand("INSERT INTO bimbiSezioni VALUES(?bimboID, ?sezioneID, ?gruppo)");
					query.Parameters.AddWithValue("?sezioneID", sezioniDataGrid["ID",sezioniRow].Value);
					query.Parameters.AddWithValue("?bimboID", data["ID"]);
					query.Parameters.AddWithValue("?gruppo", data["gruppo"]);
					if (!database.insert(query))
					{
						MessageBox.Show(Resources.databaseUpdateError, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
				else if (int.Parse(data["tipo"].ToString()) == 3)
				{
					query = new MySqlCommand("UPDATE bimbiSezioni SET gruppo=?gruppo WHERE bimboID=?bimboID AND sezioneID=?sezioneID");
					query.Parameters.AddWithValue("?sezioneID", sezioniDataGrid["ID",sezioniRow].Value);
					query.Parameters.AddWithValue("?bimboID", data["ID"]);
					query.Parameters.AddWithValue("?gruppo", data["gruppo"]);
					if (!database.update(query))
					{
						MessageBox.Show(Resources.databaseUpdateError, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
			}
			resetCheckInsert();
			this.executeSearch();
			return true;
		}

		/// <summary>
		/// ID of the first selected row, or null when nothing is selected.
		/// </summary>
		public string getSelectedID()
		{
			if (sezioniDataGrid.SelectedRows.Count == 0)
				return null;
			else
				return sezioniDataGrid.SelectedRows[0].Cells["ID"].Value.ToString();
		}

		/// <summary>
		/// IDs of all selected rows, in SelectedRows order; an empty array when nothing is
		/// selected.
		/// </summary>
		public string[] getSelectedIDs()
		{
			string[] selected = new string[sezioniDataGrid.SelectedRows.Count];
			for (int i = 0; i < sezioniDataGrid.SelectedRows.Count; i++)
				selected[i] = sezioniDataGrid.SelectedRows[i].Cells["ID"].Value.ToString();
			return selected;
		}

		/// <summary>
		/// With nothing selected, only the window is set. Single selection fills id and name from
		/// the first selected row; multiple selection fills the ids and names arrays in parallel.
		/// </summary>
		public void getSelectEventArgs(bool multipleSelection, Form window, out SelectEventArgs eventArgs)
		{
			eventArgs = new SelectEventArgs(window);
			if (sezioniDataGrid.SelectedRows.Count == 0)
				return;
			if (!multipleSelection)
			{
				int rowIndex = sezioniDataGrid.SelectedRows[0].Index;
				eventArgs.id = sezioniDataGrid.Rows[rowIndex].Cells["ID"].Value.ToString();
				eventArgs.name = sezioniDataGrid.Rows[rowIndex].Cells["nome"].Value.ToString();
			}
			else
			{
				eventArgs.ids = new string[sezioniDataGrid.SelectedRows.Count];
				eventArgs.names = new string[sezioniDataGrid.SelectedRows.Count];
				for (int i = 0; i < sezioniDataGrid.SelectedRows.Count; i++)
				{
					eventArgs.ids[i] = sezioniDataGrid.SelectedRows[i].Cells["ID"].Value.ToString();
					eventArgs.names[i] = sezioniDataGrid.SelectedRows[i].Cells["nome"].Value.ToString();
				}
			}
		}

		/// <summary>
		/// Selects the first row whose ID text equals ID; a null ID or no match leaves the
		/// selection as it is.
		/// </summary>
		public void selectID(string ID)
		{
			if (ID == null) return;
			foreach (DataGridViewRow row in sezioniDataGrid.Rows)
			{
				if (row.Cells["ID"].Value.ToString().CompareTo(ID) == 0)
				{
					row.Selected = true;
					break;
				}
			}
		}


		// Eventi
		public event EventHandler resultDoubleClick;

		// Select
		private void educatore_selezionaId(object sender, EventArgs e)
		{
			insert = true;
			string str;
			SelectEventArgs param = (SelectEventArgs)e;
			string eduSelectID = param.id;
			param.window.Close();

			// Non possono esserci duplicati!
			foreach (DataRow data in eduSezResult.dataTable.Rows)
			{
				if (data.RowState == DataRowState.Deleted) continue;
				if (data["eduID"].ToString().CompareTo(eduSelectID) != 0) continue;

				if (tipoScheda == Sezioni.tipoScheda.Gruppi)
					str = Resources.gruppiEduDuplucate;
				else
					str = Resources.sezioniEduDuplucate;
				MessageBox.Show(str, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			DataTable resultSezioni = (DataTable)this.sezioniDataGrid.DataSource;
			int rowIndex = -1;
			if (sezioniDataGrid.SelectedRows.Count > 0)
				rowIndex = sezioniDataGrid.SelectedRows[0].Index;
			string sezSelectID = resultSezioni.Rows[rowIndex]["ID"].ToString();
			DataRow newEdit = this.eduSezResult.dataTable.NewRow();
			newEdit["sezID"] = sezSelectID;
			newEdit["eduID"] = eduSelectID;
			newEdit["descrizione"] = "";
			this.eduSezResult.dataTable.Rows.Add(newEdit);
			this.updateListaInsegnanti();
			foreach (DataGridViewRow row in insegnantiDataGrid.Rows)
			{
				if (row.Cells["ID"].Value.ToString().CompareTo(eduSelectID.ToString()) == 0)
				{
					row.Selected = true;
					break;
				}
			}
		}

		/// <summary>
		/// Handler for BambiniSelect's selezionaId. It first looks for other sections where the
		/// child is enrolled and whose dates overlap the range in the date boxes, and asks for
		/// confirmation if any exist. It then either restores a removed entry or adds a new one in
		/// state 2.
		/// </summary>
		private void bambino_selezionaId(object sender, EventArgs e)
		{
			insert = true;
			SelectEventArgs param = (SelectEventArgs)e;
			string bimboSelectID = param.id;
			param.window.Close();

			// Counts as overlap when the other start falls in this range, the other end falls in
			// it, or the other range contains it. Example: this range is days 10–20; another of
			// 5–12 matches by its end, and one of 1–30 matches by containment.
			MySqlCommand queryCheck = new MySqlCommand("SELECT s.nome, s.asilo FROM sezioni AS s JOIN bimbiSezioni AS bs ON bs.sezioneID=s.ID " + 
				"WHERE s.ID!=?sezioneID AND bs.bimboID=?bimboID AND (" +
				"(?dataInizio<=s.dataInizio AND s.dataInizio<=?dataFine) OR " +
				"(?dataInizio<=s.dataFine AND s.dataFine<=?dataFine) OR " +
				"(s.dataInizio<=?dataInizio AND ?dataFine<=s.dataFine))");
			queryCheck.Parameters.AddWithValue("?sezioneID", sezioniDataGrid["ID", sezioniRow].Value);
			queryCheck.Parameters.AddWithValue("?bimboID", bimboSelectID);
			queryCheck.Parameters.AddWithValue("?dataInizio", dataInizioBox.Value);
			queryCheck.Parameters.AddWithValue("?dataFine", dataFineBox.Value);
			InfoNidoResult resultCheck = database.getResult(queryCheck);
			if (resultCheck.dataTable.Rows.Count > 0)
			{
				string sections = "";
				foreach (DataRow data in resultCheck.dataTable.Rows)
					sections += data["nome"].ToString() + " (" + data["asilo"].ToString() + "), ";
				sections = sections.Substring(0, sections.Length - 2); // Rimuovo l'ultimo spazio e l'ultima virgola
				DialogResult result = MessageBox.Show(Resources.sezioniBimboOtherActiveRegistration.Replace("$$$", sections), tipoString, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No)
					return;
			}
			foreach (DataRow data in bimbiListEdit.Rows)
			{
				if (data["ID"].ToString().CompareTo(bimboSelectID) == 0)
				{
					// A child removed earlier in this edit goes back to state 3, so no DELETE is
					// sent. Any other existing entry is a duplicate.
					if (int.Parse(data["tipo"].ToString()) == 1)
					{
						data["tipo"] = 3; // Stato di punto interrogativo
						updateListaBambini();
						return;
					}
					else
					{
						MessageBox.Show(Resources.sezioniBimboDuplicate, tipoString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
			}
			DataRow newBimbo = bimbiListEdit.NewRow();
			newBimbo["ID"] = bimboSelectID;
			newBimbo["tipo"] = 2; // Nuovo bimbo
			newBimbo["gruppo"] = "";
			bimbiListEdit.Rows.Add(newBimbo);
			updateListaBambini();
		}

		// Events originali
		private void sezioniSearchInsert_Load(object sender, EventArgs e)
		{
			skipPosition = false;
			this.ActiveControl = this.searchBox;
		}

		/// <summary>
		/// Raised by the search box after its delay (900 ms as configured). If there are unsaved
		/// changes, the user chooses to save or to discard them. When the save fails, the old text
		/// comes back and the search is skipped.
		/// </summary>
		private void searchBox_TextChangedDelay(object sender, EventArgs e)
		{
			if (skipTextChanged == true)
			{
				skipTextChanged = false;
				return;
			}
			if (Insert && !formSelect)
			{
				string str;
				if (tipoScheda == Sezioni.tipoScheda.Gruppi)
					str = Resources.gruppiExitUnsaved;
				else
					str = Resources.sezioniExitUnsaved;
				DialogResult result = MessageBox.Show(str, tipoString, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
				if (result == DialogResult.Yes)
				{
					if (!saveModify())
					{
						skipTextChanged = true;
						this.searchBox.Text = searchText;
						return;
					}
				}
				else
				{
					error.Clear();
					insert = false;
				}
			}
			executeSearch();
		}

		/// <summary>
		/// If there are unsaved changes, the user is asked to save or discard before anything is
		/// loaded. A failed save reselects the previous row. Otherwise everything is cleared and
		/// reloaded from the new row: fields, sediBox, subgroups, teachers and children.
		/// </summary>
		private void sezioniDataGrid_SelectionChanged(object sender, EventArgs e)
		{
			DataTable resultSezioni = (DataTable)this.sezioniDataGrid.DataSource;
			if (skipPosition == true)
			{
				skipPosition = false;
				return;
			}
			if (Insert && !formSelect)
			{
				string str;
				if (tipoScheda == Sezioni.tipoScheda.Gruppi)
					str = Resources.gruppiExitUnsaved;
				else
					str = Resources.sezioniExitUnsaved;
				DialogResult result = MessageBox.Show(str, tipoString, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
				if (result == DialogResult.Yes)
				{
					if (!saveModify())
					{
						skipPosition = true;
						sezioniDataGrid.Rows[sezioniRow].Selected = true;
						return;
					}
				}
				else
				{
					error.Clear();
					insert = false;
				}
			}

			// The filter and search text are recorded here, so a later failed save can restore
			// what was in use when this section was loaded.
			sezioniRow = -1;
			if (sezioniDataGrid.SelectedRows.Count > 0)
				sezioniRow = sezioniDataGrid.SelectedRows[0].Index;
			searchFiltroSezAttive = this.sezAttiveRButton.Checked;
			searchText = this.searchBox.Text;
			resultSezioni = (DataTable)this.sezioniDataGrid.DataSource;

			nomeBox.Text = "";
			dataInizioBox.Value = DateTime.Now.Date;
			dataFineBox.Value = DateTime.Now.Date;
			sediBox.setParam(SediBoxUtils.TipoTabella.Sezioni, false);
			sottogruppi.Rows.Clear();
			insegnantiDataGrid.Rows.Clear();
			alunniDataGrid.Rows.Clear();
			// Clears the flag even when nothing is selected, so the emptied form does not count as
			// changed.
			resetCheckInsert();
			totInsegnantiLabel.Text = "";
			totBambiniLabel.Text = "";
			if (sezioniRow < 0) return;
			nomeBox.Text = resultSezioni.Rows[sezioniRow]["nome"].ToString();
			dataInizioBox.Value = (DateTime)resultSezioni.Rows[sezioniRow]["dataInizio"];
			dataFineBox.Value = (DateTime)resultSezioni.Rows[sezioniRow]["dataFine"];
			sediBox.setParam(SediBoxUtils.TipoTabella.Sezioni, resultSezioni.Rows[sezioniRow]["ID"].ToString());
			sottogruppi.Rows.Clear();
			string[] sottogruppiModule = SezioniUtils.sottogruppiToArray(resultSezioni.Rows[sezioniRow]["gruppiXML"].ToString());
			foreach (string s in sottogruppiModule)
			{
				// The row gets its name before it is added: under Mono the first row added is
				// entered (and edited) before Rows.Add(values) sets them.
				DataGridViewRow riga = new DataGridViewRow();
				riga.CreateCells(sottogruppi, s);
				sottogruppi.Rows.Add(riga);
			}

			// eduSezResult is replaced wholesale, so any unsaved teacher changes of the previous
			// section are lost.
			MySqlCommand queryEduSez = new MySqlCommand("SELECT * FROM eduSez WHERE sezID=?sezioneID");
			queryEduSez.Parameters.AddWithValue("?sezioneID", resultSezioni.Rows[sezioniRow]["ID"]);
			this.eduSezResult = this.database.getResult(queryEduSez);
			this.updateListaInsegnanti();

			MySqlCommand queryBimbiSez = new MySqlCommand("SELECT bimboID, gruppo FROM bimbiSezioni WHERE sezioneID=?sezioneID");
			queryBimbiSez.Parameters.AddWithValue("?sezioneID", resultSezioni.Rows[sezioniRow]["ID"]);
			InfoNidoResult resultBimbiSez = database.getResult(queryBimbiSez);
			// Every stored child enters in state 3, so at save time only a group change or a
			// removal affects the database.
			bimbiListEdit.Rows.Clear();
			foreach (DataRow data in resultBimbiSez.dataTable.Rows)
			{
				DataRow newBimbo = bimbiListEdit.NewRow();
				newBimbo["ID"] = data["bimboID"];
				newBimbo["tipo"] = 3; // Punto interrogativo per la modifica
				newBimbo["gruppo"] = data["gruppo"];
				bimbiListEdit.Rows.Add(newBimbo);
			}
			// Runs before updateListaBambini so each child's group is already among the combo
			// items when the cell value is set.
			this.refreshSottogruppi();
			this.updateListaBambini();
			// Filling the name and date boxes and the teacher cells fires the edit handlers, which
			// set insert; clearing it here means a plain selection is not taken for a change.
			resetCheckInsert();
		} 

		/// <summary>
		/// Shared by both radio buttons. Switching raises it on the button losing the check and on
		/// the one gaining it. The preference is written from the sender before the skip check, so
		/// it is stored even on the revert pass.
		/// </summary>
		private void sezAttiveRButton_CheckedChanged(object sender, EventArgs e)
		{
			string preferenza = null;
			if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN) preferenza = "gruppi_lastSearch";
			else preferenza = "sezioni_lastSearch";
			if (((RadioButton)sender).Equals(tutteRButton))
				PreferenzeUtils.setValoreText("0", preferenza, database);
			else if (((RadioButton)sender).Equals(sezAttiveRButton))
				PreferenzeUtils.setValoreText("1", preferenza, database);

			if (skipRadioButton == true)
			{
				skipRadioButton = false;
				return;
			}
			if (Insert && !formSelect)
			{
				string str;
				if (tipoScheda == Sezioni.tipoScheda.Gruppi)
					str = Resources.gruppiExitUnsaved;
				else
					str = Resources.sezioniExitUnsaved;
				DialogResult result = MessageBox.Show(str, tipoString, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
				if (result == DialogResult.Yes)
				{
					if (!saveModify())
					{
						skipRadioButton = true;
						if (searchFiltroSezAttive)
							sezAttiveRButton.Checked = true;
						else
							tutteRButton.Checked = true;
						return;
					}
				}
				else
				{
					error.Clear();
					insert = false;
				}
			}
			executeSearch();
		}

		/// <summary>
		/// Any key released in the teachers or children grid counts as an edit.
		/// </summary>
		private void DataGrid_KeyUp(object sender, KeyEventArgs e)
		{
			insert = true;
		}

		/// <summary>
		/// Also wired to both date pickers, so any date change counts as an edit.
		/// </summary>
		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			insert = true;
		}

		/// <summary>
		/// Shows the wait window while the picker is built, then opens it modally; the selection
		/// comes back through educatore_selezionaId.
		/// </summary>
		private void addInsegnanteButton_Click(object sender, EventArgs e)
		{
			Attesa attesa = new Attesa();
			attesa.Show(); attesa.Refresh();
			AdultiSelect educatoriForm = new AdultiSelect();
			educatoriForm.setDatabase(database);
			educatoriForm.setFilter(adultiSearch.filterType.EDUCATORI, true, true, false);
			educatoriForm.selezionaId += new EventHandler(educatore_selezionaId);
			attesa.Close();
			educatoriForm.ShowDialog();
		}

		/// <summary>
		/// Copies an edited role into every live eduSez row of that teacher, so saveResult will
		/// write it. It also fires while updateListaInsegnanti fills cells.
		/// </summary>
		private void insegnantiDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			insert = true;
			string selectedID = insegnantiDataGrid.Rows[e.RowIndex].Cells["ID"].Value.ToString();
			if (e.ColumnIndex == insegnantiDataGrid.Columns["descrizione"].Index)
				foreach (DataRow data in eduSezResult.dataTable.Rows)
				{
					if (data.RowState == DataRowState.Deleted) continue;
					if (data["eduID"].ToString().CompareTo(selectedID) == 0)
						data["descrizione"] = insegnantiDataGrid[e.ColumnIndex, e.RowIndex].Value;
				}
		}

		/// <summary>
		/// Marks the first live eduSez row of the selected teacher as Deleted and rebuilds the
		/// list; nothing is written until saveModify.
		/// </summary>
		private void removeInsegnanteButton_Click(object sender, EventArgs e)
		{
			if (insegnantiDataGrid.SelectedRows.Count == 0) return;
			insert = true;
			int rowIndex = insegnantiDataGrid.SelectedRows[0].Index;
			foreach (DataRow data in eduSezResult.dataTable.Rows)
			{
				if (data.RowState == DataRowState.Deleted) continue;
				if (data["eduID"].ToString().CompareTo(insegnantiDataGrid["ID", rowIndex].Value.ToString()) == 0)
				{
					data.Delete();
					break;
				}
			}
			this.updateListaInsegnanti();
		}

		/// <summary>
		/// Same flow as adding a teacher; the selection comes back through bambino_selezionaId.
		/// </summary>
		private void addBimboButton_Click(object sender, EventArgs e)
		{
			Attesa attesa = new Attesa();
			attesa.Show(); attesa.Refresh();
			BambiniSelect bambiniForm = new BambiniSelect();
			bambiniForm.setDatabase(database);
			bambiniForm.selezionaId += new EventHandler(bambino_selezionaId);
			attesa.Close();
			bambiniForm.ShowDialog();
		}

		/// <summary>
		/// A stored child (state 3) moves to state 1 and will be deleted on save. A child added in
		/// this edit (state 2) is dropped, since it never reached the database.
		/// </summary>
		private void removeBimboButton_Click(object sender, EventArgs e)
		{
			if (alunniDataGrid.SelectedRows.Count == 0) return;
			insert = true;
			string selectedID = alunniDataGrid.SelectedRows[0].Cells["bimboID"].Value.ToString();
			foreach (DataRow data in bimbiListEdit.Rows)
			{
				if (data["ID"].ToString().CompareTo(selectedID) == 0)
				{
					if (int.Parse(data["tipo"].ToString()) == 3)
					{
						data["tipo"] = 1; // In attesa di cancellazione
						break;
					}
					else if (int.Parse(data["tipo"].ToString()) == 2)
					{
						bimbiListEdit.Rows.Remove(data);
						break;
					}
				}
			}
			updateListaBambini();
		}

		/// <summary>
		/// A double click on the header row (index -1) is ignored; a data row raises
		/// resultDoubleClick.
		/// </summary>
		private void sezioniDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex == -1) return;
			this.resultDoubleClick(sender, e);
		}

		/// <summary>
		/// The drop-down list style allows only groups already in the item list, and the value
		/// handler records each pick.
		/// </summary>
		private void alunniDataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewComboBoxEditingControl)
			{
				((DataGridViewComboBoxEditingControl)e.Control).DropDownStyle = ComboBoxStyle.DropDownList;
				((DataGridViewComboBoxEditingControl)e.Control).SelectedValueChanged += new EventHandler(alunni_SelectedValueChanged);
			}
		}

		/// <summary>
		/// Writes the chosen group into the bimbiListEdit entry of the child in the current row.
		/// The state is untouched, so a new child is still inserted with it and a stored one is
		/// updated.
		/// </summary>
		private void alunni_SelectedValueChanged(object sender, EventArgs e)
		{
			insert = true;
			foreach (DataRow data in bimbiListEdit.Rows)
				if (data["ID"].ToString().CompareTo(alunniDataGrid["bimboID", alunniDataGrid.CurrentCell.RowIndex].Value.ToString()) == 0)
					data["gruppo"] = ((DataGridViewComboBoxEditingControl)sender).Text.ToString();
		}

		/// <summary>
		/// Adds an empty subgroup row, to be named by editing the cell.
		/// </summary>
		private void addSottogruppiButton_Click(object sender, EventArgs e)
		{
			insert = true;
			sottogruppi.Rows.Add("");
		}

		/// <summary>
		/// Removes the selected subgroup from the grid only; the children keep their group value.
		/// </summary>
		private void removeSottogruppiButton_Click(object sender, EventArgs e)
		{
			if (sottogruppi.SelectedRows.Count == 0) return;
			insert = true;
			sottogruppi.Rows.Remove(sottogruppi.SelectedRows[0]);
		}

		/// <summary>
		/// Renames the group of every child whose group equals the text the cell had on entry.
		/// Example: enter "A", type "B" and leave, and the children in "A" move to "B". Leaving the
		/// cell unchanged rewrites the same value.
		/// </summary>
		private void sottogruppi_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			insert = true;
			refreshSottogruppi();
			if (oldSottogruppo != null)
			{
				foreach (DataRow data in bimbiListEdit.Rows)
				{
					if (!(data["gruppo"] is DBNull))
						if (data["gruppo"].ToString().CompareTo(oldSottogruppo) == 0)
							data["gruppo"] = newSottogruppo;
				}
			}
			refreshSottogruppi();
			updateListaBambini();
		}

		/// <summary>
		/// Convert.ToString turns a null cell into "", so oldSottogruppo is never null after an
		/// enter.
		/// </summary>
		private void sottogruppi_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			oldSottogruppo = Convert.ToString(sottogruppi[e.ColumnIndex, e.RowIndex].Value);
		}

		/// <summary>
		/// FormattedValue holds the typed text before it is committed to the cell, which is the new
		/// name CellValidated applies.
		/// </summary>
		private void sottogruppi_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			newSottogruppo = e.FormattedValue.ToString();
		}
	}
}
