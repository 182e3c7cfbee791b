using System;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    public partial class ModuliVisi : Form
    {
        //--------------------------------
        //------  DICHIARAZIONI   --------
        //--------------------------------
        private InfoNidoDB database = null;     //db di riferimento

        /// <summary>
        /// Passed to moduliSearch.setVisi on load, so setId must be called before the form is
        /// shown.
        /// </summary>
        private String form_id = null;     //id del modulo da visualizzare

        //--------------------------------
        //------  FUNZIONI ---------------
        //--------------------------------
        public ModuliVisi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used both by the search on load and by the permission check when shown; it must be set
        /// before showing.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        public void setId(String id)
        {
            this.form_id = id;
        }

        //--------------------------------
        //------  FUNZIONI EVENTI --------
        //--------------------------------
        #region FUNZIONI EVENTI

        #region Funzioni Eventi - Pulsanti
        private void chiudiButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion //Funzioni Eventi - Pulsanti

        /// <summary>
        /// Load fires before Shown, so the search runs only when the access check below passes.
        /// </summary>
        private void ModuliVisi_Load(object sender, EventArgs e)
        {
            if (!MainForm.moduliAttivi.contrattualistica || !LoginUtils.checkPermessoCurr(this.database, LoginUtils.PermessiAdmin.Moduli))
                return;
            this.moduliSearch.setDatabase(this.database);
            this.moduliSearch.setVisi(form_id);
            this.moduliSearch.executeSearch();
        }

        private void ModuliVisi_Shown(object sender, EventArgs e)
        {
            //se il modulo non è attivo o l'utente non ha il permesso, avviso e chiudo il form
            if (!MainForm.moduliAttivi.contrattualistica || !LoginUtils.checkPermessoCurr(this.database, LoginUtils.PermessiAdmin.Moduli))
            {
                this.Visible = false;   //per non far vedere il flash dell'icona applicativa
                this.Refresh();         //
                // An inactive module takes precedence over a missing permission. In both messages
                // "$$$" is replaced by the window title.
                if (!MainForm.moduliAttivi.contrattualistica)
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.attModuliAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else    // !LoginUtils.checkPermessoCurr
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closing from Shown ends the dialog right after the message, so the card is never
                // shown.
                this.Close();
            }
        }
        #endregion //FUNZIONI EVENTI
    }
}
