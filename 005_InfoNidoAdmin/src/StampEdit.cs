#region using
using System;
using System.Windows.Forms;

using InfoNido;
#endregion

namespace InfoNido_Admin {
	public partial class StampEdit : Form {
		#region form consts
		/// <summary>
		/// Also the caption of the unsaved-changes and delete-confirmation message boxes, and the
		/// window title.
		/// </summary>
		private const string titoloForm="Template di stampa";
		#endregion
		#region variabili di stato della form
		private enum Form_State {
			List=0,
			EditorNew=1,
			EditorModify=2
		}
		#endregion

		#region variabili
		public string asiloString;

		private Form_State form_state;

		private InfoNidoDB database;
		#endregion

		#region inizializzazione
		public StampEdit() {
			InitializeComponent();
			#region inizializza tooltip
			// inizializza tooltip
			ToolTip description=new ToolTip();
			description.IsBalloon=false;
			description.ToolTipIcon=ToolTipIcon.None;
			description.SetToolTip(newButton,"Inserisci nuovo documento");
			description.SetToolTip(editButton,"Modifica documento selezionato");
			description.SetToolTip(saveButton,"Salva modifiche");
			description.SetToolTip(delButton,"Elimina documento");
			description.SetToolTip(backButton,"Torna indietro");
			description.SetToolTip(stampButton,"Stampa documento selezionato");
			#endregion
			// test se wersione 1 o 2
			if(SoftwareUtils.checkVersion()==SoftwareUtils.VER_INFONIDO_ADMIN) {
				// Passed to both child controls in the Load handler, so a caller changing this
				// public field must do so before the form loads.
				asiloString="Nido";
			}else {
				asiloString="Materna";
			}
			// Starts in list mode, so closing before any edit never prompts.
			formControl(Form_State.List);
		}

		public bool Edit_State {
			// True only while the editor is shown and it reports modifications; the list view
			// never counts as dirty.
			get { return form_state!=Form_State.List && stampEditor.getModifyState(); }
		}

		/// <summary>
		/// Must be called before the form is shown, since the Shown permission check and both child
		/// controls use this connection.
		/// </summary>
		public void setDatabase(InfoNidoDB db) {
			database=db;
			stampList.setDatabase(database);
			stampEditor.setDatabase(database);
		}
		#endregion

		#region funzioni pubbliche
		/// <summary>
		/// Returns true when there is nothing unsaved or the user agrees to discard it; false means
		/// the caller must keep the current state.
		/// </summary>
		public bool checkInsertState() {
			if(form_state!=Form_State.List && stampEditor.getModifyState()) {
				DialogResult ret=MessageBox.Show(Properties.Resources.exitUnsaved,titoloForm,
												 MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk);
				// utente clicca sul tasto "no"
				if (ret==DialogResult.No) {
					return false;
				}
			}
			return true;
		}
		public void esporta() {
			stampList.esportaModelloSuFile();
		}
		public void importa() {
			stampList.importaModelloDaFile();
		}
		/// <summary>
		/// Esegue ricerca al cambio dell'asilo corrente
		/// </summary>
		public void formControl_Search() {
			formControl(Form_State.List);
			stampList.updateStampeListView();
		}
		#endregion

		#region funzioni private
		private void formControl(Form_State state) {
			switch (state) {
			// An unknown state returns without touching form_state or the buttons.
			default:
				return;
			case Form_State.List: // form in modalità ricerca/visualizzazione
			{
				form_state=Form_State.List;
				// show/hide panels
				stampSplit.Panel1Collapsed=false;
				stampSplit.Panel2Collapsed=true;
				// hack a causa di bug riscontrato con il ripristino form (1.3.3)
				stampList.Dock=DockStyle.None;
				// end hack
				stampList.Dock=DockStyle.Fill;
				// show/hide control
				newButton.Visible=true;
				editButton.Visible=true;
				saveButton.Visible=false;
				delButton.Visible=false;
				backButton.Visible=false;
				stampButton.Visible=true;
				} break;
			case Form_State.EditorNew: // form in modalità editor-new
			{
				form_state=Form_State.EditorNew;
				// init modify richieste
				stampEditor.setNew(stampList.getSelectedCategoria(),stampList.getSelectedTipo());
				// show/hide panels
				stampSplit.Panel1Collapsed=true;
				stampSplit.Panel2Collapsed=false;
				// hack a causa di bug riscontrato con il ripristino form (1.3.3)
				stampEditor.Dock=DockStyle.None;
				// end hack
				stampEditor.Dock=DockStyle.Fill;
				// show/hide control
				newButton.Visible=false;
				editButton.Visible=false;
				saveButton.Visible=true;
				delButton.Visible=false;
				backButton.Visible=true;
				stampButton.Visible=false;
				} break;
			case Form_State.EditorModify: // form in modalità editor modifica
			{
				form_state=Form_State.EditorModify;
				// init modify richieste
				stampEditor.setModify(stampList.getStampListResult(),stampList.getSelectedRowIndex());
				// show/hide panels
				stampSplit.Panel1Collapsed=true;
				stampSplit.Panel2Collapsed=false;
				// hack a causa di bug riscontrato con il ripristino form (1.3.3)
				stampEditor.Dock=DockStyle.None;
				// end hack
				stampEditor.Dock=DockStyle.Fill;
				// show/hide control
				newButton.Visible=false;
				editButton.Visible=false;
				backButton.Visible=true;
				delButton.Visible=true;
				saveButton.Visible=true;
				stampButton.Visible=false;
				} break;
			}
		}
		#endregion

		#region gestione eventi
		private void StampEdit_Load(object sender,EventArgs e) {
			// init oggetti figli
			stampList.setTipoAsilo(asiloString);
			stampEditor.setTipoAsilo(asiloString);
			// imposta mdi
			stampList.setMdiParent(MdiParent);
			// imposta gestore evento result doubleclick
			stampList.resultDoubleClick+=new EventHandler(editButton_Click);
		}
		private void StampEdit_Shown(object sender,EventArgs e) {
			//aggiunto controlo permesso user
			if(!LoginUtils.checkPermessoCurr(database,LoginUtils.PermessiAdmin.PersStampe)) {
				// Hidden before the message box so the box does not appear over an already drawn
				// window.
				Visible=false;
				Refresh();
				// "$$$" in the resource text is replaced with the window title.
				MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$",Text),
								Text,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				Close();
			}
		}
		private void StampEdit_FormClosing(object sender,FormClosingEventArgs e) {
			if(!checkInsertState()) {
				e.Cancel=true;
			}
		}
		#region controlli toolstrip
		private void editButton_Click(object sender,EventArgs e) {
			if(stampList.hasModifyStampSelected()) {
				formControl(Form_State.EditorModify);
			}
		}
		private void newButton_Click(object sender,EventArgs e) {
			if(stampList.hasNewTipoSelected()) {
				formControl(Form_State.EditorNew);
			}
		}
		private void backButton_Click(object sender,EventArgs e) {
			if(form_state==Form_State.List) {
				return;
			}
			if(checkInsertState()) {
				formControl(Form_State.List);
			}
		}
		private void saveButton_Click(object sender,EventArgs e) {
			if(form_state==Form_State.List) { // io sono sicuro che non può succedere ma prevenire...
				return;
			}
			// salva modifiche
			if(!stampEditor.saveModify()) {
				return;
			}
			// prendi nome stampa modifica/inserita
			string nomeStampa=stampEditor.getNomeStampa();
			// update lista stampe
			stampList.updateStampeListView();
			// cerca il nome stampa nella lista
			stampList.selectStampItem(nomeStampa);
			// torna in modalità lista/visualizza
			formControl(Form_State.List);
		}
		private void delButton_Click(object sender,EventArgs e) {
			if(form_state==Form_State.List) { // io sono sicuro che non può succedere ma prevenire...
				return;
			}
			DialogResult ret=MessageBox.Show(Properties.Resources.stampeDelConfirm,titoloForm,
												 MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk);
			// utente clicca sul tasto "no"
			if (ret==DialogResult.No) { // utente ha premuto no/annulla
				return;
			}
			// elimina stampa
			if(!stampEditor.delStampa()) {
				return;
			}
			// aggiorna lista stampe
			stampList.updateStampeListView();
			// torna in modalità lista/visualizza
			formControl(Form_State.List);
		}
		private void stampButton_Click(object sender,EventArgs e) {
			// stampa
			stampList.printStampSelected();
		}
		#endregion
		#endregion
	}
}
