/*
 * Two MDI windows for the accounting data: journal entries and prepaid top-ups, each built around
 * a search/insert control that fills the window. The caller calls setDatabase before the window
 * loads, because Load is what hands the stored database to the inner control. On Shown, each
 * window checks that the economic-management module is active and that the user has the
 * permission. If either check fails, the window hides and closes. getStampOption returns an option
 * that only marks there is something to print, and the summary print passes it to the inner
 * control. The journal window also guards closing against unsaved entries, and the top-up window
 * adds a button that opens a new-entry window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InfoAsiloStamp;
using InfoNido;
using InfoNido_Admin.Prima_Nota;

namespace InfoNido_Admin
{
    /// <summary>
    /// Finestra MDI della prima nota: contiene primaNotaSearchInsert (movimenti di cassa e banca
    /// con conti e centri di costo).
    /// </summary>
    public class PrimaNota : Form
    {
        /// <summary>
        /// Kept from setDatabase until Load passes it to primaNotaSearchInsert and until Shown uses
        /// it for the permission check.
        /// </summary>
        private InfoNidoDB database;
        private primaNotaSearchInsert primaNotaSearchInsert;

        public PrimaNota()
        {
            primaNotaSearchInsert = new primaNotaSearchInsert();
            Controls.Add(primaNotaSearchInsert);
            // The window takes the control's designed size before the Fill dock is set, so it
            // opens at the size the control was laid out for.
            ClientSize = new Size(primaNotaSearchInsert.Width, primaNotaSearchInsert.Height);
            primaNotaSearchInsert.Dock = DockStyle.Fill;
            Name = "PrimaNota";
            Text = "Prima nota";
            Icon = Properties.Resources.InfoNidoAdmin;
            Load += new EventHandler(PrimaNota_Load);
            Shown += new EventHandler(PrimaNota_Shown);
            FormClosing += new FormClosingEventHandler(PrimaNota_FormClosing);
        }

        /// <summary>
        /// Vero se ci sono movimenti modificati e non salvati
        /// </summary>
        public bool Edit_State
        {
            // Read from the inner control on every access; the window keeps no edit flag of its
            // own.
            get { return primaNotaSearchInsert.insertState(); }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public void executeSearch()
        {
            primaNotaSearchInsert.executeSearch(true);
        }

        public StampOption getStampOption(bool save)
        {
            // As in Pagamenti_form, the multiple parameter only marks that there is something to
            // print: MainForm then offers the summary print, which reads the grid as shown.
            return new StampOption(null, new object[10], Stamp.PrimaNota, "PrimaNota");
        }

        public StampOption getStampOption_StampaRiepilogativa()
        {
            return primaNotaSearchInsert.getStampOption_StampaRiepilogativa(getStampOption(false));
        }

        private void PrimaNota_Load(object sender, EventArgs e)
        {
            // Picks "Nido" when the running version is VER_INFONIDO_ADMIN, otherwise "Materna".
            primaNotaSearchInsert.setTipoAsilo(SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "Nido" : "Materna");
            primaNotaSearchInsert.setDatabase(database);
        }

        private void PrimaNota_Shown(object sender, EventArgs e)
        {
            // The module check comes first: if the module is off, the permission is not checked,
            // and the message names the module as the reason.
            if (!MainForm.moduliAttivi.gestEconomica || !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PrimaNota))
            {
                // Hiding the window here also keeps FormClosing from asking about unsaved entries
                // when Close runs below, since that prompt requires Visible.
                Visible = false;
                Refresh();
                if (!MainForm.moduliAttivi.gestEconomica)
                    MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        private void PrimaNota_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes saves before closing; a failed save keeps the window open.
            if (Visible && Edit_State)
            {
                DialogResult scelta = MessageBox.Show(ResourcePrimaNota.exitUnsaved, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                // Cancel always keeps the window open, and No closes it and drops the changes.
                // With Yes the window closes only if saveModify returns true.
                if (scelta == DialogResult.Cancel || (scelta == DialogResult.Yes && !primaNotaSearchInsert.saveModify()))
                    e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Finestra MDI delle ricariche (pacchetti prepagati di moduli e servizi): contiene
    /// ricaricheSearchInsert.
    /// </summary>
    public class Ricariche_form : Form
    {
        private InfoNidoDB database;
        private ricaricheSearchInsert ricaricheSearchInsert;

        private Button nuovaButton;

        public Ricariche_form()
        {
            ricaricheSearchInsert = new ricaricheSearchInsert();
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            buttonPanel.Dock = DockStyle.Top;
            // Right-to-left flow puts the single button at the right edge of the 40-pixel strip.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Height = 40;
            buttonPanel.BackColor = SystemColors.ControlLightLight;
            nuovaButton = new Button();
            nuovaButton.Text = "Nuova ricarica";
            nuovaButton.Image = Properties.Resources.New_small;
            nuovaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            nuovaButton.AutoSize = true;
            nuovaButton.Click += new EventHandler(nuovaButton_Click);
            buttonPanel.Controls.Add(nuovaButton);
            // The panel is added after the grid control. Docking lays out the last-added control
            // first, so the Top panel claims its 40 pixels and the Fill control gets the rest.
            Controls.Add(ricaricheSearchInsert);
            Controls.Add(buttonPanel);
            // The window height adds the panel's 40 pixels to the control's height so the control
            // keeps its designed area.
            ClientSize = new Size(ricaricheSearchInsert.Width, ricaricheSearchInsert.Height + buttonPanel.Height);
            ricaricheSearchInsert.Dock = DockStyle.Fill;
            Name = "Ricariche_form";
            Text = "Ricariche";
            Icon = Properties.Resources.InfoNidoAdmin;
            Load += new EventHandler(Ricariche_form_Load);
            Shown += new EventHandler(Ricariche_form_Shown);
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public void executeSearch()
        {
            ricaricheSearchInsert.executeSearch();
        }

        public StampOption getStampOption()
        {
            // As in PrimaNota, the multiple parameter only marks that there is something to print:
            // MainForm then offers the summary print of the top-ups shown.
            return new StampOption(null, new object[10], Stamp.Ricariche, "Ricariche");
        }

        public StampOption getStampOption_StampaRiepilogativa()
        {
            return ricaricheSearchInsert.getStampOption_StampaRiepilogativa(getStampOption());
        }

        private void Ricariche_form_Load(object sender, EventArgs e)
        {
            ricaricheSearchInsert.setDatabase(database);
            // Creating top-ups needs the secondary permission RicaricheS. Opening the window
            // itself needs Ricariche, which is checked in Shown.
            nuovaButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.RicaricheS);
        }

        /// <summary>
        /// Nuova ricarica per il bambino e la voce scelti nella ricerca
        /// </summary>
        private void nuovaButton_Click(object sender, EventArgs e)
        {
            // The new-entry window is opened modeless, so this window stays usable. It gets the
            // database, the search's new-entry parameters and the search control itself.
            RicaricheInsert form = new RicaricheInsert();
            form.setDatabase(database);
            form.setNew(ricaricheSearchInsert.getNewParam(), ricaricheSearchInsert);
            form.Show();
        }

        private void Ricariche_form_Shown(object sender, EventArgs e)
        {
            // Same gate as the journal window. This window has no closing handler, so Close goes
            // through without a prompt.
            if (!MainForm.moduliAttivi.gestEconomica || !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Ricariche))
            {
                Visible = false;
                Refresh();
                if (!MainForm.moduliAttivi.gestEconomica)
                    MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}
