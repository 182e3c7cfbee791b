/*
 * A window that switches between a search list of children records and a detail panel for
 * inserting or editing one record, with formControl choosing which panel and which toolbar buttons
 * are visible. On load it passes the database to both child controls, picks Nido or Materna from
 * the software version and opens in search state; on show it closes itself if the module or
 * permission check fails. form_state records the current mode, and form_result holds the record
 * loaded for editing, which save, delete and print reuse. Pending changes in the insert panel
 * trigger a confirmation on back, close and print.
 */
using System;
using System.Windows.Forms;

using MySql.Data;
using MySql.Data.MySqlClient;

using InfoNido;
using InfoAsiloStamp;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
	public partial class Bambini : Form
	{
		/// <summary>
		/// The three modes formControl can switch to; form_state keeps the current one.
		/// </summary>
		public enum Form_State
		{
			STATE_NEW = 0,
			STATE_EDIT = 1,
			STATE_SEARCH = 2
		}

		/// <summary>
		/// Passed to bambiniSearch.setTipoAsilo in Bambini_Load.
		/// </summary>
		public enum tipoScheda
		{
			Nido = 0,
			Materna = 1
		}

		/// <summary>
		/// Null until setDatabase is called; it must be set before the form loads, because Load
		/// hands it to both child controls and every permission check reads it.
		/// </summary>
		InfoNidoDB database = null;

		Form_State form_state;
		/// <summary>
		/// Filled only by the STATE_EDIT branch of formControl; saveButton, delButton and
		/// getStampOption read row 0 of it, so they depend on an edit load having happened first.
		/// </summary>
		InfoNidoResult form_result = null;


		/// <summary>
		/// Form dei bambini
		/// </summary>
		public Bambini()
		{	
			// Must run first, since the tooltips below attach to buttons it creates.
			InitializeComponent();

			//ToolTips
			ToolTip toolTips_Info = new ToolTip();
			toolTips_Info.IsBalloon = false;
			toolTips_Info.ToolTipIcon = ToolTipIcon.None;
			toolTips_Info.SetToolTip(newButton, "Inserisci nuova scheda");
			toolTips_Info.SetToolTip(editButton, "Apri selezione");
			toolTips_Info.SetToolTip(saveButton, "Salva modifiche");
			toolTips_Info.SetToolTip(delButton, "Elimina scheda");
			toolTips_Info.SetToolTip(backButton, "Torna indietro");
		}

		/// <summary>
		/// Restituisce vero se il form e' in stato di inserimento
		/// </summary>
		public bool Edit_State
		{
			// True only outside search mode when the insert panel reports a pending change.
			get { return (form_state != Form_State.STATE_SEARCH) && bambiniInsert.Insert; }
		}

		/// <summary>
		/// Assegna il database
		/// </summary>
		/// <param name="db">database da assegnare</param>
		public void setDatabase(InfoNidoDB db)
		{
			this.database = db;
		}

		/// <summary>
		/// Controlla la visualizzazione del form tra i 3 stati: Cerca, Modifica, Inserisci
		/// </summary>
		/// <param name="state">stato del form da impostare</param>
		public void formControl(Form_State state, string id)
		{
			// Without the BimbiS permission the detail panel still opens, but insert, save and
			// delete stay hidden and the edit button reads "Visualizza".
			bool bEditable = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.BimbiS);
			editButton.Text = bEditable ? "Modifica" : "Visualizza";

			switch (state)
			{
				case Form_State.STATE_SEARCH:
					form_state = Form_State.STATE_SEARCH;

					// The search runs again on every return to search mode, so rows inserted,
					// changed or deleted meanwhile appear in the list.
					bambiniSearch.executeSearch();
					bambiniSplit.Panel1Collapsed = false;
					bambiniSplit.Panel2Collapsed = true;
					newButton.Visible = bEditable;
					editButton.Visible = true;
					saveButton.Visible = false;
					delButton.Visible = false;
					backButton.Visible = false;
					break;
				case Form_State.STATE_NEW:
					form_state = Form_State.STATE_NEW;

					//dati inseriti nel panel
					bambiniInsert.delBox();
					bambiniInsert.resetCheckInsert();
					bambiniInsert.setAutoCompleteCollectionCitta(
						DBUtils.cittaGetCollection(database));

					bambiniSplit.Panel1Collapsed = true;
					bambiniSplit.Panel2Collapsed = false;
					newButton.Visible = false;
					editButton.Visible = false;
					saveButton.Visible = bEditable;
					delButton.Visible = false;
					backButton.Visible = true;
					break;
				case Form_State.STATE_EDIT:
					form_state = Form_State.STATE_EDIT;
					// The ID is passed as a query parameter; the loaded row stays in form_result
					// for later save, delete and print.
					MySqlCommand cmd = new MySqlCommand("SELECT * FROM bimbi WHERE ID=@id");
					cmd.Parameters.AddWithValue("@id", id);
					form_result = database.getResult(cmd);
					bambiniInsert.boxDataBind(form_result);
					bambiniInsert.resetCheckInsert();
					bambiniInsert.setAutoCompleteCollectionCitta(
						DBUtils.cittaGetCollection(database));

					bambiniSplit.Panel1Collapsed = true;
					bambiniSplit.Panel2Collapsed = false;
					newButton.Visible = false;
					editButton.Visible = false;
					saveButton.Visible = bEditable;
					delButton.Visible = bEditable;
					backButton.Visible = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Returns false only when the user answers No to the unsaved-changes prompt; the prompt
		/// appears only outside search mode, with pending changes and the BimbiS permission, so a
		/// read-only user is never asked.
		/// </summary>
		public bool checkInsertState()
		{
			// Caso Modifica
			if (form_state != Form_State.STATE_SEARCH && bambiniInsert.Insert &&
				LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.BimbiS))
			{
				DialogResult dr = MessageBox.Show(Properties.Resources.exitUnsaved, "Bambini",
					MessageBoxButtons.YesNo, MessageBoxIcon.Information);

				if (dr == DialogResult.No)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Restituisce una StampOption a seconda dello stato del form
		/// </summary>
		/// <returns>StampOption corrente</returns>
		public StampOption getStampOption(bool save)
		{
			this.ActiveControl = editButton;

			StampOption stampOption = new StampOption(null, null, 
				Stamp.Bambino, "Bambini");

			// In STATE_NEW neither branch runs, so the option is returned with null parameters.
			if (form_state == Form_State.STATE_SEARCH)
			{
				stampOption = bambiniSearch.getStampOption(stampOption);
			}
			else if (form_state == Form_State.STATE_EDIT)
			{
				stampOption.singleParam = new BambinoParam(
					form_result.dataTable.Rows[0]["ID"].ToString());
				if (stampOption.singleParam != null || stampOption.multipleParam != null)
				{
					// With pending changes, Cancel clears both parameters, Yes saves first and
					// clears them if saving fails, and No prints the stored record without saving.
					if (save && bambiniInsert.Insert)
					{
						DialogResult dr = MessageBox.Show(Properties.Resources.bambiniStampaUnsaved, "Bambini",
							MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

						if (dr == DialogResult.Cancel)
						{
							stampOption.singleParam = null;
							stampOption.multipleParam = null;
						}

						if (dr == DialogResult.Yes)
						{
							if (!bambiniInsert.saveModify(form_result))
							{
								stampOption.singleParam = null;
								stampOption.multipleParam = null;
							}
							else
							{
								bambiniInsert.resetCheckInsert();
							}
						}
					}
				}
			}

			return stampOption;
		}

		public object[] getBambinoParam()
		{
			return bambiniSearch.getBambinoParam();
		}

		public string[] getSelectedIDs()
		{
			return bambiniSearch.getSelectedIDs();
		}

		/// <summary>
		/// Al caricamento del form
		/// </summary>
		private void Bambini_Load(object sender, EventArgs e)
		{
			bambiniSearch.setDatabase(database);
			bambiniInsert.setDatabase(database);

			if(SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
			{
				bambiniSearch.setTipoAsilo(Bambini.tipoScheda.Nido);
			}
			else
			{
				bambiniSearch.setTipoAsilo(Bambini.tipoScheda.Materna);
			}
			// Double-clicking a result row acts like pressing the edit button.
			bambiniSearch.resultDoubleClick += new EventHandler(editButton_Click);

			formControl(Form_State.STATE_SEARCH, "");
		}

		private void Bambini_Shown(object sender, EventArgs e)
		{
			// Controllo sulla sicurezza
			if (!MainForm.moduliAttivi.anagrafiche ||
				!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Bimbi))
			{
				// The window is hidden before the message box so only the dialog is shown.
				this.Visible = false;
				this.Refresh();
				if (!MainForm.moduliAttivi.anagrafiche)
				{
					MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$", this.Text),
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", this.Text),
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				// form_state is STATE_SEARCH after Load, so checkInsertState returns true and this
				// close is not cancelled by FormClosing.
				this.Close();				
			}

			// Printing is enabled only with the Stampa permission.
			this.printButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa);
		}

		private void printButton_Click(object sender, EventArgs e)
		{
			// The cast assumes this form is an MDI child of MainForm.
			MainForm mdiParent = (MainForm)this.MdiParent;
			mdiParent.avviaSelezioneStampa(getStampOption(true));
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			// Only one record can be opened at a time; with two or more rows selected an error is
			// shown instead.
			if (bambiniSearch.getSelectedRowsCount() > 1)
			{
				MessageBox.Show(Properties.Resources.bambiniMultiSelectError, "Bambini",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			string id = bambiniSearch.getSelectedID();
			// getSelectedID signals no selection with the text "null", not a null reference.
			if (id.CompareTo("null") == 0)
			{
				MessageBox.Show(Properties.Resources.selectionError, "Bambini",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			formControl(Form_State.STATE_EDIT, id);
			return;
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			formControl(Form_State.STATE_NEW, "");
			return;
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			if (checkInsertState())
			{
				bambiniInsert.resetCheckInsert();
				formControl(Form_State.STATE_SEARCH, "");
			}
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			bool saved = false;
			// In search mode neither branch applies, saved stays false and the form stays as it
			// is.
			if (form_state == Form_State.STATE_EDIT)
			{
				if (bambiniInsert.saveModify(form_result))
				{
					saved = true;
				}
			}

			if (form_state == Form_State.STATE_NEW)
			{
				if (bambiniInsert.newInsert())
				{
					saved = true;
				}
			}

			// On a failed save the detail panel stays open so the user can correct the data.
			if (saved)
			{
				bambiniInsert.resetCheckInsert();
				formControl(Form_State.STATE_SEARCH, "");
			}
		}

		private void delButton_Click(object sender, EventArgs e)
		{
			DialogResult dr = MessageBox.Show(Properties.Resources.delConfirm, "Bambini",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if (dr == DialogResult.Yes)
			{
				// The row is marked deleted and written through saveResult; on failure an error is
				// shown, but the form still returns to search.
				form_result.dataTable.Rows[0].Delete();
				InfoNidoDB.SaveResultStatus ret = database.saveResult(form_result);
				if (ret != InfoNidoDB.SaveResultStatus.OK)
				{
					MessageBox.Show(Properties.Resources.databaseDeleteError, "Bambini",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				bambiniInsert.resetCheckInsert();
				formControl(Form_State.STATE_SEARCH, "");
			}
		}

		private void Bambini_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is cancelled when the user declines to discard unsaved changes.
			if (!checkInsertState())
			{
				e.Cancel = true;
			}
		}
	}
}
