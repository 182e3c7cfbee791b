/*
 * Runs the main MDI window's lifecycle and handles its menu and toolbar commands. When the window
 * is first shown it may ask for a database, then runs startup, loads sites and company names,
 * starts the notification timer, reveals the demo controls if needed and may prompt for a backup.
 * When the window closes it saves the toolbar and side-menu layout, deletes temp files and
 * disconnects. Most commands test ActiveMdiChild against a chain of child-form types and ask that
 * child for print options, selected IDs or export parameters. They hand these to a modal dialog
 * that shares the form's database connection. The File menu's enabled items are worked out again
 * each time it opens, from the same child types and the current user's permissions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Threading;
using InfoAsiloStamp;
using InfoNido;
using InfoAsiloComponents;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Startup sequence that runs when the window is first displayed. A Cancel in the database
        /// picker stops it before startRoutine or any later step runs.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Nasconde login utente presente su form in caso di blocco login da menù aperto a seguito delle ultime azioni
            hideLoginContent();

            // Nasconde i pulsanti della versione demo fino alla verifica
            demoToolStripButton.Visible = false;
            demoToolStripSeparator.Visible = false;
            demoTSButton.Visible = false;
            demoTSSeparator.Visible = false;

            // Avvia schermata di selezione
            String scelta = OpzioniUtils.getValue("database", "select");
            // The picker appears only when option database/select is exactly "1". A missing option
            // (null) or any other value skips it.
            if (scelta != null && scelta.CompareTo("1") == 0)
            {
                DatabaseSelectForm dbSelect = new DatabaseSelectForm();
                // Cancel marks Program.exitRun and calls Application.Exit. The return then keeps
                // the rest of the startup sequence from running while the application shuts down.
                if (dbSelect.ShowDialog() == DialogResult.Cancel)
                {
                    Program.exitRun = true;
                    Application.Exit();
                    return;
                }
            }

            startRoutine();

            // Mostra sedi e ragioni sociali disponibili
            impostaSediERagioniSociali();

            // Avvia Timer notifiche
            notificheTimer.Enabled = true;

            // Verifica versione demo
            bool demo = CodLicenzeUtils.checkLocalDemo();
            // The four demo controls were hidden at the top of this method, so they become visible
            // only once checkLocalDemo reports a demo copy.
            demoToolStripButton.Visible = demo;
            demoToolStripSeparator.Visible = demo;
            demoTSButton.Visible = demo;
            demoTSSeparator.Visible = demo;
            if (demo)
            {
                // Appends the suffix to whatever title the form already carries.
                this.Text = this.Text + " - Versione DEMO";
            }

            // Verifica data dell'ultimo backup del database
            String ignoraAvviso = PreferenzeUtils.getValoreText("backupDBIgnoreAlert", "ND", database);
            // Only a non-null value other than "1" runs the backup-age check. A null value or "1"
            // skips it entirely.
            if (ignoraAvviso != null && ignoraAvviso.CompareTo("1") != 0)
            {
                String dataUltimoBackup = PreferenzeUtils.getValoreText("backupDBDataLastBackup", "ND", database);
                // Both the stored date and today come from the database's forced current time, not
                // the local clock, so the difference is measured on one time basis.
                DateTime oggi = database.getCurrentForcedTime();
                // With no recorded date, today's date is written and the method ends. The 45-day
                // count therefore starts from this first launch, and no prompt is shown on it.
                if (dataUltimoBackup == null || dataUltimoBackup.Length == 0)
                {
                    PreferenzeUtils.setValoreText(oggi.ToShortDateString(), "backupDBDataLastBackup", "ND", database);
                    return;
                }
                DateTime ultimoBackup;
                // TryParse uses the current culture, the same culture ToShortDateString used when
                // the date was written at the earlier step.
                if (DateTime.TryParse(dataUltimoBackup, out ultimoBackup))
                {
                    TimeSpan trascorso = oggi.Subtract(ultimoBackup);
                    // Days counts whole days only. A gap of 45 days and 20 hours gives Days = 45
                    // and no prompt, while a gap of 46 days shows the prompt.
                    if (trascorso.Days > 45)
                    {
                        // The $$$ marker in the resource text is replaced with the day count. Yes
                        // runs the Backup menu handler directly, passing null sender and args.
                        if (MessageBox.Show(Properties.Resources.backupDatabaseVerifyLastErorr.Replace("$$$", trascorso.Days.ToString()), "Backup database di sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            backupDatabaseToolStripMenuItem_Click(null, null);
                        }
                    }
                }
                else
                {
                    // A stored date that fails to parse is treated as overdue and reported with
                    // the fixed figure 45 instead of a real count.
                    if (MessageBox.Show(Properties.Resources.backupDatabaseVerifyLastErorr.Replace("$$$", "45"), "Backup database di sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        backupDatabaseToolStripMenuItem_Click(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Sets Program.exitRun on every close path, including the window's own close button, not
        /// only on Esci. It then saves the layout options.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.exitRun = true;
            // Salva dimensione barra superiore e laterale in opzioni e parametro asset
            OpzioniUtils.setValue("gui", "barraSuperiore", barraSuperioreToolStripMenuItem.Checked ? "1" : "0");
            // Each checked state is stored as "1" or "0" text.
            OpzioniUtils.setValue("gui", "menuLaterale", menuLateraleToolStripMenuItem.Checked ? "1" : "0");
            // The side panel width is saved as its pixel count in decimal text, read from its
            // current size at the moment of closing.
            OpzioniUtils.setValue("gui", "menuLateraleWidth", menuLateralePanel.Size.Width.ToString());
        }

        /// <summary>
        /// Runs after the close has been committed. Temp files are removed first, then the
        /// connection is dropped. The null check covers a close that happens while database was
        /// never set.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Delete temp files
            TempFilesUtils.deleteTempFiles();

            // Chiude connessione al database
            if (database != null)
            {
                database.Disconnect();
            }
        }

        /// <summary>
        /// Rebuilds the File menu state each time it opens, in two passes. The first pass decides
        /// which actions the active child supports. The second clears any action the current user
        /// lacks permission for. The if/else chain stops at the first type matched. With no child,
        /// or a child of an unlisted type, every flag stays false and all five items end up
        /// disabled.
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            bool stampa = false;
            bool esporta = false;
            bool importa = false;
            bool inviaStampaTramiteMail = false;
            bool inviaScheda = false;
            Form activeForm = this.ActiveMdiChild;

            if (activeForm as Contratti != null)
            {
                // getStampOption(false) is used here only to probe whether the child can print.
                // The click handlers below call it with true. An option with both singleParam and
                // multipleParam null counts as nothing to print.
                StampOption so = ((Contratti)activeForm).getStampOption(false);
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = inviaStampaTramiteMail = true;
                }
                // Sending email to selected records depends only on having at least one selected
                // ID, whatever the print option says.
                inviaScheda = ((Contratti)activeForm).getSelectedIDs().Length > 0;
            }
            else if (activeForm as Adulti != null)
            {
                StampOption so = ((Adulti)activeForm).getStampOption(false);
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = inviaStampaTramiteMail = esporta = true;
                }
                inviaScheda = ((Adulti)activeForm).getSelectedIDs().Length > 0;
            }
            else if (activeForm as Bambini != null)
            {
                StampOption so = ((Bambini)activeForm).getStampOption(false);
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = inviaStampaTramiteMail = esporta = true;
                }
                inviaScheda = ((Bambini)activeForm).getSelectedIDs().Length > 0;
            }
            else if (activeForm as ClientiFornitori != null)
            {
                // For ClientiFornitori only email-to-selection can be enabled; print, export and
                // mail-print stay off.
                inviaScheda =    ((ClientiFornitori)activeForm).getSelectedIDs().Length > 0;
            }
            else if (activeForm as DocFiscali != null)
            {
                StampOption so = ((DocFiscali)activeForm).getStampOption(false);
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = inviaStampaTramiteMail = esporta = true;
                }
                inviaScheda = ((DocFiscali)activeForm).getSelectedIDs().Length > 0;
            }
            else if (activeForm as Pagamenti_form != null)
            {
                StampOption so = ((Pagamenti_form)activeForm).getStampOption(false);
                // For Pagamenti, printing and mail-print can be enabled, but export cannot.
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = inviaStampaTramiteMail = true;
                }
            }
            else if (activeForm as Ricariche_form != null)
            {
                // Ricariche_form, like PresenzeDipendenti below, exposes getStampOption with no
                // bool argument.
                StampOption so = ((Ricariche_form)activeForm).getStampOption();
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = inviaStampaTramiteMail = true;
                }
            }
            else if (activeForm as PrimaNota != null)
            {
                StampOption so = ((PrimaNota)activeForm).getStampOption(false);
                if (so.singleParam != null || so.multipleParam != null)
                {
                    // For PrimaNota, printing and export can be enabled but mail-print cannot.
                    stampa = esporta = true;
                }
            }
            else if (activeForm as Sezioni != null)
            {
                StampOption so = ((Sezioni)activeForm).getStampOption(false);
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = true;
                }
            }
            else if (activeForm as Cucina != null)
            {
                StampOption so = ((Cucina)activeForm).getStampOption(false);
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = true;
                }
            }
            else if (activeForm as PresenzeDipendenti != null)
            {
                StampOption so = ((PresenzeDipendenti)activeForm).getStampOption();
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = inviaStampaTramiteMail = esporta = true;
                }
            }
            else if (activeForm as PresenzeBambini != null)
            {
                StampOption so = ((PresenzeBambini)activeForm).getStampOption(false);
                if (so.singleParam != null || so.multipleParam != null)
                {
                    stampa = inviaStampaTramiteMail = true;
                }
            }
            else if (activeForm as StampEdit != null)
            {
                // A StampEdit child enables export and import without consulting any print option.
                // Print and both email items stay off for it.
                esporta = importa = true;
            }

            // Verifica permessi per abilitare le funzionalità
            if (stampa)
                stampa = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa);

            // Export and import are both gated by the BackupDB permission, not by a permission of
            // their own.
            if (esporta)
                esporta = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.BackupDB);

            if (importa)
                importa = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.BackupDB);

            // Both email items are gated by the same Email permission. Each permission is queried
            // only when its flag is already true.
            if (inviaStampaTramiteMail)
                inviaStampaTramiteMail = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Email);

            if (inviaScheda)
                inviaScheda = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Email);

            // All five items are set on every opening, so a state left over from a previous child
            // cannot persist.
            stampaToolStripMenuItem.Enabled = stampa;
            esportaToolStripMenuItem.Enabled = esporta;
            importaToolStripMenuItem.Enabled = importa;
            inviaStampaTramiteMailToolStripMenuItem.Enabled = inviaStampaTramiteMail;
            inviaEmailASelezioneToolStripMenuItem.Enabled = inviaScheda;

        }

        /// <summary>
        /// The interval is forced to 60000 ms on each tick, so only the first tick uses whatever
        /// interval was set before. Each refresh of the count runs on a new thread that isn't
        /// joined, so the UI thread doesn't wait for it.
        /// </summary>
        private void notificheTimer_Tick(object sender, EventArgs e)
        {
            notificheTimer.Interval = 60000;
            Thread refreshNotificheThread = new Thread(new ThreadStart(refreshNotificheCount));
            refreshNotificheThread.Start();
        }

        /// <summary>
        /// Draws the count badge over the button only when notificheTot is positive and the button
        /// is enabled. disegnaBollino receives the button so it can place the badge.
        /// </summary>
        private void notificheToolStripButton_Paint(object sender, PaintEventArgs e)
        {
            if (notificheTot > 0 && notificheToolStripButton.Enabled)
            {
                disegnaBollino(e.Graphics, notificheTot, notificheToolStripButton);
            }
        }

        private void notificheTSButton_Paint(object sender, PaintEventArgs e)
        {
            // The toolbar twin also requires the button to be visible before the badge is drawn.
            if (notificheTot > 0 && notificheTSButton.Enabled && notificheTSButton.Visible)
            {
                disegnaBollino(e.Graphics, notificheTot, notificheTSButton);
            }
        }

        private void altroTSButton_Paint(object sender, PaintEventArgs e)
        {
            // The badge is drawn on altroTSButton when the text of its Tag contains "False".
            // Enablement is still read from notificheTSButton, not from altroTSButton.
            if (notificheTot > 0 && notificheTSButton.Enabled && altroTSButton.Tag.ToString().Contains("False"))
            {
                disegnaBollino(e.Graphics, notificheTot, altroTSButton);
            }
        }

        /// <summary>
        /// Clicking the main part of the split button opens its drop-down, the same as clicking its
        /// arrow.
        /// </summary>
        private void wizardToolStripButton_ButtonClick(object sender, EventArgs e)
        {
            wizardToolStripButton.ShowDropDown();
        }

        private void esciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Marks exitRun before Close, which in turn runs FormClosing and FormClosed.
            Program.exitRun = true;
            Close();
        }

        /// <summary>
        /// Fetches the real print option with getStampOption(true) and passes it on.
        /// ClientiFornitori isn't in this chain, so like any unlisted child it returns without
        /// opening anything.
        /// </summary>
        private void stampaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recupera parametri di stampa da form figlio
            Form activeForm = this.ActiveMdiChild;
            // Placeholder with both params null. Every listed branch replaces it, and any other
            // child returns before it is used.
            StampOption stampOption = new StampOption(null, null, 0, null);
            if (activeForm as Contratti != null)
            {
                stampOption = ((Contratti)activeForm).getStampOption(true);
            }
            else if (activeForm as Adulti != null)
            {
                stampOption = ((Adulti)activeForm).getStampOption(true);
            }
            else if (activeForm as Bambini != null)
            {
                stampOption = ((Bambini)activeForm).getStampOption(true);
            }
            else if (activeForm as DocFiscali != null)
            {
                stampOption = ((DocFiscali)activeForm).getStampOption(true);
            }
            else if (activeForm as Pagamenti_form != null)
            {
                stampOption = ((Pagamenti_form)activeForm).getStampOption(true);
            }
            else if (activeForm as Ricariche_form != null)
            {
                stampOption = ((Ricariche_form)activeForm).getStampOption();
            }
            else if (activeForm as PrimaNota != null)
            {
                stampOption = ((PrimaNota)activeForm).getStampOption(true);
            }
            else if (activeForm as Sezioni != null)
            {
                stampOption = ((Sezioni)activeForm).getStampOption(true);
            }
            else if (activeForm as Cucina != null)
            {
                stampOption = ((Cucina)activeForm).getStampOption(true);
            }
            else if (activeForm as PresenzeDipendenti != null)
            {
                stampOption = ((PresenzeDipendenti)activeForm).getStampOption();
            }
            else if (activeForm as PresenzeBambini != null)
            {
                stampOption = ((PresenzeBambini)activeForm).getStampOption(true);
            }
            else
            {
                return;
            }

            avviaSelezioneStampa(stampOption);
        }

        /// <summary>
        /// Builds the print-selection dialog from an option. singleParam takes precedence;
        /// multipleParam is used only when singleParam is null; with both null nothing opens. Exact
        /// string comparisons on categoria decide which type label the params are filed under. The
        /// summary entries cast ActiveMdiChild to the form type that matches categoria, so the
        /// active child must be the form that produced stampOption.
        /// </summary>
        public void avviaSelezioneStampa(StampOption stampOption)
        {
            if (stampOption.singleParam != null)
            {
                StampeSelect form = new StampeSelect();
                form.setDatabase(database);
                form.setMdiParent(this);
                // Aggiungi categoria di stampa
                if (stampOption.categoria == "Bambini" || stampOption.categoria == "PresBambini" || stampOption.categoria == "DocFiscali")
                {
                    form.addCategoriaTipo(stampOption.categoria, "Stampa singola", stampOption.singleParam);
                }
                else if (stampOption.categoria == "PresDipendenti")
                {
                    form.addCategoriaTipo(stampOption.categoria, "Foglio presenze", stampOption.singleParam);
                }
                else
                {
                    form.addCategoria(stampOption.categoria, stampOption.singleParam);
                }
                // Presence categories get a second "Stampa riepilogativa" entry taken from the
                // child's own summary option. The entry is added only when that option's
                // singleParam is non-null.
                if (stampOption.categoria == "PresBambini")
                {
                    StampOption so = ((PresenzeBambini)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }
                if (stampOption.categoria == "PresDipendenti")
                {
                    StampOption so = ((PresenzeDipendenti)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }

                // The dialog is modal, so the method returns only after the user closes it.
                form.ShowDialog();
            }
            else if (stampOption.multipleParam != null)
            {
                StampeSelect form = new StampeSelect();
                form.setDatabase(database);
                form.setMdiParent(this);
                // Aggiungi categoria di stampa
                if (stampOption.categoria == "Bambini" || stampOption.categoria == "PresBambini" || stampOption.categoria == "DocFiscali")
                {
                    form.addCategoriaTipoMultiple(stampOption.categoria, "Stampa singola", stampOption.multipleParam);
                }
                else if (stampOption.categoria == "PresDipendenti")
                {
                    form.addCategoriaTipoMultiple(stampOption.categoria, "Foglio presenze", stampOption.multipleParam);
                }
                else if (!(stampOption.categoria == "PrimaNota" || stampOption.categoria == "Ricariche" || stampOption.categoria == "Pagamenti"))
                {
                    form.addCategoriaMultiple(stampOption.categoria, stampOption.multipleParam);
                }
                // Summary entries always use singleParam through addCategoriaTipo, even in this
                // multiple branch. DocFiscali gets a summary here but not in the single branch
                // above.
                if (stampOption.categoria == "DocFiscali")
                {
                    StampOption so = ((DocFiscali)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }
                if (stampOption.categoria == "PresBambini")
                {
                    StampOption so = ((PresenzeBambini)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }
                if (stampOption.categoria == "PresDipendenti")
                {
                    StampOption so = ((PresenzeDipendenti)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }
                if (stampOption.categoria == "Pagamenti")
                {
                    StampOption so = ((Pagamenti_form)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }
                if (stampOption.categoria == "Ricariche")
                {
                    StampOption so = ((Ricariche_form)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }
                if (stampOption.categoria == "PrimaNota")
                {
                    StampOption so = ((PrimaNota)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }

                form.ShowDialog();
            }
        }

        /// <summary>
        /// Adds a fixed "Elenco" entry for children with null params. It doesn't read the active
        /// child.
        /// </summary>
        private void stampaElechiBambiniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StampeSelect form = new StampeSelect();
            form.setDatabase(database);
            form.setMdiParent(this);
            form.addCategoriaTipo("Bambini", "Elenco", null);
            form.ShowDialog();
        }

        /// <summary>
        /// Uses the same child lookup as printing, but PrimaNota, Sezioni and Cucina aren't listed,
        /// so for them it returns. setInvioMail is called on the dialog before any category is
        /// added.
        /// </summary>
        private void inviaStampaTramiteMailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recupera parametri di stampa da form figlio
            Form activeForm = this.ActiveMdiChild;
            StampOption stampOption = new StampOption(null, null, 0, null);
            if (activeForm as Contratti != null)
            {
                stampOption = ((Contratti)activeForm).getStampOption(true);
            }
            else if (activeForm as Adulti != null)
            {
                stampOption = ((Adulti)activeForm).getStampOption(true);
            }
            else if (activeForm as Bambini != null)
            {
                stampOption = ((Bambini)activeForm).getStampOption(true);
            }
            else if (activeForm as DocFiscali != null)
            {
                stampOption = ((DocFiscali)activeForm).getStampOption(true);
            }
            else if (activeForm as Pagamenti_form != null)
            {
                stampOption = ((Pagamenti_form)activeForm).getStampOption(true);
            }
            else if (activeForm as Ricariche_form != null)
            {
                stampOption = ((Ricariche_form)activeForm).getStampOption();
            }
            else if (activeForm as PresenzeDipendenti != null)
            {
                stampOption = ((PresenzeDipendenti)activeForm).getStampOption();
            }
            else if (activeForm as PresenzeBambini != null)
            {
                stampOption = ((PresenzeBambini)activeForm).getStampOption(true);
            }
            else
            {
                return;
            }

            if (stampOption.singleParam != null)
            {
                StampeSelect form = new StampeSelect();
                form.setDatabase(database);
                form.setInvioMail();
                form.setMdiParent(this);
                // Aggiungi categoria di stampa
                if (stampOption.categoria == "Bambini" || stampOption.categoria == "DocFiscali")
                {
                    form.addCategoriaTipo(stampOption.categoria, "Stampa singola", stampOption.singleParam);
                }
                else
                {
                    form.addCategoria(stampOption.categoria, stampOption.singleParam);
                }
                form.ShowDialog();
            }
            else if (stampOption.multipleParam != null)
            {
                StampeSelect form = new StampeSelect();
                form.setDatabase(database);
                form.setInvioMail();
                form.setMdiParent(this);
                // Aggiungi categoria di stampa
                if (stampOption.categoria == "Bambini" || stampOption.categoria == "DocFiscali")
                {
                    form.addCategoriaTipoMultiple(stampOption.categoria, "Stampa singola", stampOption.multipleParam);
                }
                else if (!(stampOption.categoria == "PrimaNota" || stampOption.categoria == "Ricariche"))
                {
                    form.addCategoriaMultiple(stampOption.categoria, stampOption.multipleParam);
                }
                if (stampOption.categoria == "Ricariche")
                {
                    StampOption so = ((Ricariche_form)this.ActiveMdiChild).getStampOption_StampaRiepilogativa();
                    if (so.singleParam != null)
                    {
                        form.addCategoriaTipo(stampOption.categoria, "Stampa riepilogativa", so.singleParam);
                    }
                }
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the email form with the active child's selected records as recipients, showing the
        /// Attesa window while recipients are looked up. Only one Email_form is used: an open MDI
        /// child is reused and set back to Normal state, and otherwise a new one is created on the
        /// shared database.
        /// </summary>
        private void inviaEmailASelezioneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // Verifica se email_form è già aperto. In tal caso apre quella aperta
            Email_form mail_form = null;
            foreach (Form childForm in this.MdiChildren)
            {
                if (childForm as Email_form != null)
                {
                    mail_form = (Email_form)childForm;
                    childForm.WindowState = FormWindowState.Normal;
                    break;
                }
            }
            if (mail_form == null)
            {
                mail_form = new Email_form();
                mail_form.MdiParent = this;
                mail_form.setDatabase(database);
            }
            // When Edit_State is true the form is brought forward unchanged, instead of being
            // reset to a new message. The wait window is closed first so the notice can be seen.
            if (mail_form.Edit_State) // In caso di pendente chiude attesa
            {
                attesa.Close();
                MessageBox.Show(Properties.Resources.stampeInvioEmailGiaAperta, "Email", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                mail_form.Show();
                mail_form.Activate();
            }
            else
            {
                // Resets to a new message and moves to the message section. Recipients are added
                // only after this reset.
                mail_form.formControl(Email_form.Form_State.STATE_NEW, null);
                mail_form.goToMessaggio();
                // Imposta destinatari in caso di facility attiva
                bool trovatoDestinatari = false;
                Form activeForm = this.ActiveMdiChild;
                // Each addDestLista call takes the selected IDs and returns whether any recipient
                // was found for them.
                if (activeForm as Contratti != null)
                {
                    trovatoDestinatari = mail_form.addDestListaContratti(((Contratti)activeForm).getSelectedIDs());
                }
                else if (activeForm as Adulti != null)
                {
                    trovatoDestinatari = mail_form.addDestListaAdulti(((Adulti)activeForm).getSelectedIDs());
                }
                else if (activeForm as Bambini != null)
                {
                    trovatoDestinatari = mail_form.addDestListaBimbi(((Bambini)activeForm).getSelectedIDs());
                }
                else if (activeForm as ClientiFornitori != null)
                {
                    trovatoDestinatari = mail_form.addDestListaClientiFornitori(((ClientiFornitori)activeForm).getSelectedIDs());
                }
                else if (activeForm as DocFiscali != null)
                {
                    trovatoDestinatari = mail_form.addDestListaDocFiscali(((DocFiscali)activeForm).getSelectedIDs());
                }
                else
                {
                    // Solo in caso di errore
                    return;
                }
                // Avvia la form di invio email
                if (trovatoDestinatari)
                {
                    // Manual positioning places the form at the next MDI child location given by
                    // GetNewChildLocation.
                    mail_form.StartPosition = FormStartPosition.Manual;
                    mail_form.Location = this.GetNewChildLocation();
                    mail_form.Show();
                    mail_form.Activate();
                }
                else // Altrimenti si effettua la dispose
                {
                    // With no recipients found the form is disposed instead of shown, and only the
                    // wait window remains to close.
                    mail_form.Dispose();
                }

                // Attesa concluso
                attesa.Close();
            }
        }

        /// <summary>
        /// Each child type sets the export type and fills param in its own if block. The Esporta
        /// dialog opens only when param ends up non-null. An unlisted child, or StampEdit (which
        /// exports through its own esporta method), leaves param null, so no dialog opens.
        /// </summary>
        private void esportaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Esporta form = new Esporta();
            object[] param = null;
            // Recupera parametri di stampa da form figlio
            Form activeForm = this.ActiveMdiChild;
            if (activeForm as PresenzeDipendenti != null)
            {
                param = ((PresenzeDipendenti)activeForm).getFoglioPresDipParam();
                form.setExportType(Esporta.Export_Type.PRES_DIP);
            }
            if (activeForm as Adulti != null)
            {
                param = ((Adulti)activeForm).getAdultoParam();
                form.setExportType(Esporta.Export_Type.ADULTI);
            }
            if (activeForm as Bambini != null)
            {
                param = ((Bambini)activeForm).getBambinoParam();
                form.setExportType(Esporta.Export_Type.BAMBINI);
            }
            if (activeForm as DocFiscali != null)
            {
                param = ((DocFiscali)activeForm).getDocFiscaleParam();
                form.setExportType(Esporta.Export_Type.DOC_FISCALI);
            }
            if (activeForm as PrimaNota != null)
            {
                // PrimaNota's summary singleParam becomes the single element of param.
                param = new object[] { ((PrimaNota)activeForm).getStampOption_StampaRiepilogativa().singleParam }; // List<long> dei movimenti
                form.setExportType(Esporta.Export_Type.PRIMA_NOTA);
            }
            if (activeForm as StampEdit != null)
            {
                ((StampEdit)activeForm).esporta();
            }
            if (param != null)
            {
                // Avvia Esporta
                form.setDatabase(database);
                // The database is set first, then the parameters, on a form whose export type was
                // already chosen above.
                form.setExportParam(param);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Import applies only to StampEdit children; for any other active child the click does
        /// nothing.
        /// </summary>
        private void importaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild as StampEdit != null)
            {
                ((StampEdit)this.ActiveMdiChild).importa();
            }
        }

        /// <summary>
        /// MainForm_Shown also calls this handler, with null sender and args, which the handler
        /// doesn't read.
        /// </summary>
        private void backupDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Avvia Backup
            BackupDatabase form = new BackupDatabase();
            form.setDatabase(database);
            form.ShowDialog();
        }

        /// <summary>
        /// Restore, like backup and emptying, opens modally with the shared connection and returns
        /// when the dialog closes.
        /// </summary>
        private void restoreDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Avvia Restore
            RestoreDatabase form = new RestoreDatabase();
            form.setDatabase(database);
            form.ShowDialog();
        }

        private void svuotamentoDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Avvia svuotamento
            SvuotamentoDatabase form = new SvuotamentoDatabase();
            form.setDatabase(database);
            form.ShowDialog();
        }


        /// <summary>
        /// After the user dialog, if login is enabled and the current user no longer resolves, the
        /// site and company selectors are hidden and a new login is required. Retry from Login
        /// closes the application. Otherwise the current user's data is loaded again. The login
        /// area is refreshed in both cases.
        /// </summary>
        private void gestioneUtentiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GestioneUtenti form = new GestioneUtenti();
            form.setDatabase(database);
            form.ShowDialog();
            // Verifica se l'utente corrente non è più presente
            if (LoginUtils.getLoginEnable(database) && LoginUtils.getCurrentUser(database) == null)
            {
                sedeTitoloLabel.Visible = false;
                sediSelectionBox.Visible = false;
                sedeLabel.Visible = false;
                ragSocialeTitoloLabel.Visible = false;
                ragSocialiSelectionBox.Visible = false;
                ragSocialeLabel.Visible = false;

                Login loginForm = new Login();
                loginForm.setDatabase(database);
                // Retry marks exitRun and closes the main window.
                if (loginForm.ShowDialog() == DialogResult.Retry)
                {
                    Program.exitRun = true;
                    Close();
                }
                // Aggiorna sedi e ragioni sociali disponibili in caso di cambio utente
                impostaSediERagioniSociali();
            }
            else
            {
                LoginUtils.reloadCurrentUser(database);
            }
            refreshLoginModuleContent();
        }

        /// <summary>
        /// After sites are edited, both sites and company names are reloaded, since the two lists
        /// are set together.
        /// </summary>
        private void gestioneSediToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GestioneSedi form = new GestioneSedi();
            form.setDatabase(database);
            form.ShowDialog();
            // Aggiorna sedi disponibili
            impostaSediERagioniSociali();
        }

        private void gestioneRagioniSocialiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GestioneRagioniSociali form = new GestioneRagioniSociali();
            form.setDatabase(database);
            form.ShowDialog();
            // The wait window is shown only after the dialog has closed and covers only the reload
            // of company names. Sites are not reloaded here.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();
            // Aggiorna ragioni sociali disponibili
            impostaRagioniSociali();
            attesa.Close();
        }

        private void opzioniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // setParent hands this window to the options dialog. The notification flags are read
            // only after it closes.
            Opzioni form = new Opzioni();
            form.setDatabase(database);
            form.setType(Opzioni.Type.NORMAL);
            form.setParent(this);
            form.ShowDialog();
            // Aggiorna parametri notifiche
            String val = OpzioniUtils.getValue("notifiche", "presBambini_Abilitate");
            // Each flag is true unless its option is exactly "0". For example, null gives true,
            // "1" gives true and "0" gives false.
            presBambini_Abilitata = val == null || val.CompareTo("0") != 0;
            val = OpzioniUtils.getValue("notifiche", "presDipendenti_Abilitate");
            presDipendenti_Abilitata = val == null || val.CompareTo("0") != 0;
            val = OpzioniUtils.getValue("notifiche", "ricariche_Abilitate");
            ricariche_Abilitata = val == null || val.CompareTo("0") != 0;
            val = OpzioniUtils.getValue("notifiche", "contratti_Abilitate");
            contratti_Abilitata = val == null || val.CompareTo("0") != 0;
            val = OpzioniUtils.getValue("notifiche", "pagamenti_Abilitate");
            pagamenti_Abilitata = val == null || val.CompareTo("0") != 0;
            val = OpzioniUtils.getValue("notifiche", "docFiscali_Abilitate");
            docFiscali_Abilitata = val == null || val.CompareTo("0") != 0;

            // Aggiorna le schede notifiche aperte
            foreach (Form childForm in this.MdiChildren)
            {
                // Open notification tabs run their search again so the updated flags take effect
                // right away.
                if (childForm as Notifiche != null)
                {
                    ((Notifiche)childForm).executeSearch();
                }
            }
        }

        /// <summary>
        /// Only an Adulti or Bambini child opens the tag dialog. It opens in manage mode with that
        /// child's selected IDs and the matching RFIDSoggetto. For any other child the click does
        /// nothing.
        /// </summary>
        private void associazioneTagRFIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Filtra su form corrente
            if (this.ActiveMdiChild as Adulti != null)
            {
                RFIDForm tagForm = new RFIDForm();
                tagForm.setDatabase(database);
                tagForm.Soggetto = RFIDSoggetto.Adulti;
                tagForm.setManageMode(((Adulti)this.ActiveMdiChild).getSelectedIDs());
                tagForm.ShowDialog();
            }
            if (this.ActiveMdiChild as Bambini != null)
            {
                RFIDForm tagForm = new RFIDForm();
                tagForm.setDatabase(database);
                tagForm.Soggetto = RFIDSoggetto.Bambini;
                tagForm.setManageMode(((Bambini)this.ActiveMdiChild).getSelectedIDs());
                tagForm.ShowDialog();
            }
        }

        private void verificaTagRFIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Verification mode doesn't depend on the active child or on any selection.
            RFIDForm tagForm = new RFIDForm();
            tagForm.setDatabase(database);
            tagForm.setVisiMode();
            tagForm.ShowDialog();
        }

        private void tagRFIDToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Association is enabled only for an Adulti or Bambini child with at least one
            // selected ID. The && keeps the cast and getSelectedIDs from running for any other
            // child.
            associazioneTagRFIDToolStripMenuItem.Enabled = (this.ActiveMdiChild as Adulti != null && ((Adulti)this.ActiveMdiChild).getSelectedIDs().Length > 0) || (this.ActiveMdiChild as Bambini != null && ((Bambini)this.ActiveMdiChild).getSelectedIDs().Length > 0);
        }

        private void informazioniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutForm = new AboutBox();
            aboutForm.ShowDialog();
        }

        private void disponiInOrizzontaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three layout commands hand the arrangement of MDI children to LayoutMdi.
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void disponiInVerticaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void disponiACascataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void chiudiTutteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing children during the loop doesn't change the
            // collection being iterated.
            foreach (Form form in this.MdiChildren)
            {
                form.Close();
            }
        }

        private void ripristinaTutteInAltoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form form in this.MdiChildren)
            {
                // Mono's MDI sets a minimised child straight back to Normal at its icon's size;
                // made the active child and maximised first, it gets back its own size and place.
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.Activate();
                    form.WindowState = FormWindowState.Maximized;
                }
                // Every child ends in Normal state, whether or not it was minimised before.
                form.WindowState = FormWindowState.Normal;
            }
        }

        private void riduciTutteAIconaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form form in this.MdiChildren)
            {
                // Minimises every child, whatever its current state.
                form.WindowState = FormWindowState.Minimized;
            }
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            // Logout is refused while any MDI child is open. The user is told, and nothing else
            // changes.
            if (this.MdiChildren.Length > 0)
            {
                MessageBox.Show(Properties.Resources.loginLogoutSchedeAperte, "Logout utente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Logs out, then hides the site and company selectors before refreshing.
            // impostaSediERagioniSociali at the end fills them again for whoever is logged in.
            LoginUtils.executeLogout();
            sedeTitoloLabel.Visible = false;
            sediSelectionBox.Visible = false;
            sedeLabel.Visible = false;
            ragSocialeTitoloLabel.Visible = false;
            ragSocialiSelectionBox.Visible = false;
            ragSocialeLabel.Visible = false;
            refreshLoginModuleContent();

            // refreshLoginModuleContent runs once before the login dialog and once after it. The
            // login area therefore shows the logged-out state while Login is open and the new user
            // afterwards. With login disabled no dialog opens, and only the two refreshes and the
            // reload follow.
            if (LoginUtils.getLoginEnable(database))
            {
                Login loginForm = new Login();
                loginForm.setDatabase(database);
                // Retry marks exitRun and closes the main window. As in user management, the
                // refresh and reload below still run after Close.
                if (loginForm.ShowDialog() == DialogResult.Retry)
                {
                    Program.exitRun = true;
                    Close();
                }
            }
            refreshLoginModuleContent();
            // Reimposta sedi e ragioni sociali disponibili
            impostaSediERagioniSociali();
        }
    }
}
