using System;
using System.Resources;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using InfoNido;

using InfoAsiloComponents.Properties;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Form utilizzata per l'associazione dei tag rfidalla persona corrente. Interno
    /// il controllo specializzato RFIDControl
    /// </summary>
    public partial class RFIDForm : Form
    {
        /// <summary>
        /// Set through setDatabase. The permission check in Shown reads it, so setDatabase must be
        /// called before the form is shown.
        /// </summary>
        private InfoNidoDB database;

        public RFIDForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Imposta il database da utilizzare
        /// </summary>
        /// <param name="db">Database da utilizzare</param>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            RFIDControlComp.setDatabase(database);
        }
        

        /// <summary>
        /// Imposta la struttura dati che rappresnta la persona e da utilizzare
        /// per configurare la maschera
        /// </summary>
        public RFIDSoggetto Soggetto
        {
            set
            {
                RFIDControlComp.Soggetto = value;
            }
        }

        /// <summary>
        /// Imposta la maschera in modalità visualizzazione
        /// </summary>
        public void setVisiMode()
        {
            RFIDControlComp.setVisiMode();
        }

        /// <summary>
        /// Imposta la maschera in gestione tag rfid utilizzando il soggetto impostato
        /// in precedenza e mostrando una lista di persona che associano i tag impostati
        /// nella maschera
        /// </summary>
        /// <param name="personaId">Elenco di persone cui i tag si applicheranno</param>
        public void setManageMode(string [] personaId)
        {
            RFIDControlComp.setManageMode(personaId);
            
            // Se tutti i tag vanno applicati a una persona viene esposto il bottone 
            // apposito per disattivarli
            if (personaId.Length <= 1)
            {
                disassociaTuttiButton.Visible = true;
            }
        }

        /// <summary>
        /// La mascehra viene inizializzata in sicurezza e la connessione con l'hardware RFID
        /// impostata
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RFIDForm_Shown(object sender, EventArgs e)
        {
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                // Versions 2 and 5 read Owner, so the form must be shown with an owner there.
                TopMost = Owner.TopMost;
            }

            // Verifica che l'utente corrente abbia i permessi per l'utilizzo della maschera

            //----------------------------------------------------------------------------
            // InizioNido
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN)
            {
                // Only versions 0 and 3 check the TAG_RFID_APZ_LIBERE permission.
                if (! LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.TagRFID))
                {
                    // Questa parte serve per visualizzare la maschera dopo che il messagebox è
                    // passato
                    Visible = false;
                    Refresh();

                    // "$$$" in the message is replaced with the form title.
                    MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", Text),
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    Close();
                    return;
                }
            }

            // If the RFID connection cannot be set up, the form closes.
            if (! RFIDControlComp.setRFIDConn())
            {
                Close();
            }
        }

        /// <summary>
        /// chiude la form e disconnette l'hardware RFID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chiudiButton_Click(object sender, EventArgs e)
        {
            // chiudiButton also carries DialogResult.Cancel, which closes a modal form on its own.
            // Close covers the non-modal case as well.
            Close();
        }

        /// <summary>
        /// L'hardware RFID viene disconnesso
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RFIDForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no connection there is nothing to disconnect.
            if (RFIDControlComp.RFIDConn == null)
            {
                return;
            }

            //----------------------------------------------------------------------------
            // InizioNido
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
            {
                // Versions 3 and 0 pass true to disconnetti, all others pass false.
                RFIDControlComp.RFIDConn.disconnetti(true);
            }
            else
            {
                RFIDControlComp.RFIDConn.disconnetti(false);
            }
        }
        
        /// <summary>
        /// Disassocia tutti i tag dalla persona
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disassociaTuttiButton_Click(object sender, EventArgs e)
        {
            // The button is visible only after setManageMode with at most one persona.
            RFIDControlComp.removeAllTags();
        }

    }
}
