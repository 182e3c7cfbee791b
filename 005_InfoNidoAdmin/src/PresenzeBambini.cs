using System;
using System.Drawing;
using System.Windows.Forms;
using InfoAsiloStamp;
using InfoNido;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    /// <summary>
    /// Finestra MDI delle presenze dei bambini: contiene presenzeBambiniSearchInsert (presenze
    /// giornaliere e servizi erogati, con i totali di TotPresenzeServiziView).
    /// </summary>
    public class PresenzeBambini : Form
    {
        private InfoNidoDB database;
        private presenzeBambiniSearchInsert presenzeBambiniSearchInsert;
        private ToolStrip toolStrip;
        private ToolStripButton salvaButton;
        private ToolStripButton stampaButton;

        public PresenzeBambini()
        {
            presenzeBambiniSearchInsert = new presenzeBambiniSearchInsert();
            toolStrip = new ToolStrip();
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            salvaButton = new ToolStripButton("Salva", Resources.Floppy_small, salvaButton_Click);
            stampaButton = new ToolStripButton("Stampa", Resources.Stampa_smallp, stampaButton_Click);
            toolStrip.Items.AddRange(new ToolStripItem[] { salvaButton, new ToolStripSeparator(), stampaButton });
            Controls.Add(presenzeBambiniSearchInsert);
            Controls.Add(toolStrip);
            ClientSize = new Size(presenzeBambiniSearchInsert.Width, presenzeBambiniSearchInsert.Height + toolStrip.Height);
            presenzeBambiniSearchInsert.Dock = DockStyle.Fill;
            Name = "PresenzeBambini";
            Text = "Presenze bambini";
            Icon = Resources.PresenzeBambini;
            Load += new EventHandler(PresenzeBambini_Load);
            Shown += new EventHandler(PresenzeBambini_Shown);
            FormClosing += new FormClosingEventHandler(PresenzeBambini_FormClosing);
        }

        /// <summary>
        /// Vero se quantità o prezzi dei servizi sono stati modificati e non salvati
        /// </summary>
        public bool Edit_State
        {
            get { return presenzeBambiniSearchInsert.Insert; }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public void executeSearch()
        {
            presenzeBambiniSearchInsert.executeSearch();
        }

        /// <summary>
        /// Foglio presenze del mese corrente per i bambini selezionati; con save vero le modifiche
        /// in sospeso vengono prima proposte per il salvataggio.
        /// </summary>
        public StampOption getStampOption(bool save)
        {
            StampOption option = new StampOption(null, null, Stamp.PresBambini, "PresBambini");
            if (save && Edit_State)
            {
                if (MessageBox.Show(Resources.presenzeBambiniStampaUnsaved, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                    && !presenzeBambiniSearchInsert.saveModify())
                    return option;
            }
            return presenzeBambiniSearchInsert.getStampOption(option);
        }

        public StampOption getStampOption_StampaRiepilogativa()
        {
            return presenzeBambiniSearchInsert.getStampOption_StampaRiepilogativa(new StampOption(null, null, Stamp.PresBambini, "PresBambini"));
        }

        private void PresenzeBambini_Load(object sender, EventArgs e)
        {
            presenzeBambiniSearchInsert.setDatabase(database);
            presenzeBambiniSearchInsert.setInitDate();
        }

        private void PresenzeBambini_Shown(object sender, EventArgs e)
        {
            if (!MainForm.moduliAttivi.presenze || !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PresBimbi))
            {
                Visible = false;
                Refresh();
                if (!MainForm.moduliAttivi.presenze)
                    MessageBox.Show(Resources.attModuliAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            salvaButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PresBimbiS);
            stampaButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa);
            presenzeBambiniSearchInsert.executeSearch();
        }

        private void PresenzeBambini_FormClosing(object sender, FormClosingEventArgs e)
        {
            // checkInsertState asks whether to save; a failed save keeps the window open.
            if (Visible && !presenzeBambiniSearchInsert.checkInsertState())
                e.Cancel = true;
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            presenzeBambiniSearchInsert.saveModify();
        }

        private void stampaButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).avviaSelezioneStampa(getStampOption(true));
        }
    }
}
