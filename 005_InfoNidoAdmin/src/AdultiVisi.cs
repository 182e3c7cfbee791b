/*
 * Shows one adult's record inside a search control opened on a given id. The caller sets the
 * database and the id before showing the form. Load fills the search only when the registry module
 * is active and the current login has the adult permission. When either check fails, Shown hides
 * the form, shows a message and closes it.
 */
using System;
using System.Windows.Forms;

using InfoAsiloComponents;
using InfoAsiloStamp;
using InfoNido;
using InfoNido_Admin.Properties;
using MySql.Data.MySqlClient;

namespace InfoNido_Admin {
    public partial class AdultiVisi : Form {
        InfoNidoDB database;
        /// <summary>
        /// Passed to the search control through setVisi; it stays null if setId is never called.
        /// </summary>
        String form_id;

        public AdultiVisi() {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db) {
            this.database = db;
        }

        public void setId(String id) {
            this.form_id = id;
        }
        
        /// <summary>
        /// Load runs before Shown, so setDatabase and setId must be called before the form is
        /// shown. The search runs here only when the same permission check used in Shown passes.
        /// </summary>
        private void AdultiVisi_Load(object sender, EventArgs e) {
            if (MainForm.moduliAttivi.anagrafiche == false || LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Adulti) == false)
                return;
            adultiSearch.setDatabase(database);
            adultiSearch.setVisi(form_id);
            adultiSearch.executeSearch();
        }

        private void AdultiVisi_Shown(object sender, EventArgs e) {
            // Hiding and repainting first keeps the empty form from sitting behind the message box
            // before Close runs.
            if (MainForm.moduliAttivi.anagrafiche == false || LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Adulti) == false) {
                Visible = false;
                Refresh();

                // The module check comes first, so when both checks fail the message reports the
                // inactive module. "$$$" in the text is replaced with the window title.
                if (MainForm.moduliAttivi.anagrafiche == false)
                    MessageBox.Show(Resources.attModuliAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                Close();
            }
        }

        private void chiudiButton_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
