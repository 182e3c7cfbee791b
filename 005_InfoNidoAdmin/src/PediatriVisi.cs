/*
 * Displays one record in a dialog through the embedded pediatriSearch control. The caller must
 * call setDatabase and setId before the form loads. Load passes both to the control and runs its
 * search, and Shown closes the dialog with a message when the module or permission check fails.
 */
#region using
using System;
using System.Windows.Forms;

using InfoNido;
#endregion

namespace InfoNido_Admin {
	public partial class PediatriVisi : Form {
		#region variabili
		private InfoNidoDB database;
		private string form_id;
		#endregion

		#region inizializzazione
		public PediatriVisi() {
			InitializeComponent();
		}

		public void setDatabase(InfoNidoDB db) {
			database=db;
		}

		public void setId(string id) {
			form_id=id;
		}
		#endregion

		#region gestione eventi
		private void chiudiButton_Click(object sender,EventArgs e) {
			Close();
		}

		/// <summary>
		/// Same check as Shown, so no search runs when access will be refused; Shown does the
		/// messaging and closing.
		/// </summary>
		private void PediatriVisi_Load(object sender,EventArgs e) {
			if(!MainForm.moduliAttivi.anagrafiche ||
			   !LoginUtils.checkPermessoCurr(database,LoginUtils.PermessiAdmin.Pediatri))
				return;
			pediatriSearch.setDatabase(database);
			pediatriSearch.setVisi(form_id);
			pediatriSearch.executeSearch();
		}

		private void PediatriVisi_Shown(object sender,EventArgs e) {
			//aggiunto controlo modulo anagrafiche (non vero) + permesso user
			if(!MainForm.moduliAttivi.anagrafiche ||
			   !LoginUtils.checkPermessoCurr(database,LoginUtils.PermessiAdmin.Pediatri)) {
				// Hiding and repainting first keeps the dialog off screen while the message box is
				// open.
				Visible=false;
				Refresh();
				// The module is tested first, so when both checks fail the module message is
				// shown.
				if(!MainForm.moduliAttivi.anagrafiche) {
					MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$",Text),Text,
									MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}else {
					MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$",Text),Text,
									MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
				Close();
			}
		}
		#endregion
	}
}
