/*
 * Holds the Click handlers of the main MDI window and the code that keeps its side toolbar in step
 * with the open windows. Most handlers follow one pattern: show an Attesa window, scan MdiChildren
 * for a form of the wanted type, restore and activate it if one exists, and otherwise create it,
 * place it with GetNewChildLocation, hand it the shared database and show it. Other handlers open
 * modal licence dialogs, load an encrypted module list into the database, or start external
 * processes. MainForm_MdiChildActivate clears every side-toolbar check and re-checks the button
 * whose name matches the active child. toolStripButton_Click collapses and expands button groups
 * through their Tag strings.
 */
using System;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using InfoNido;
using InfoAsiloComponents;
using System.Security.Cryptography;
namespace InfoNido_Admin
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Brings forward the open WizardIscrizioneBimbo child if there is one, or creates it, so
        /// this button never opens a second copy.
        /// </summary>
        private void IscrizioneNuovoBambino_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            // The Attesa window is modeless, so the handler keeps running while it is shown.
            fAttesa.Show();
            // Refresh paints the waiting window at once; the handler holds the UI thread until it
            // returns, so without this the window could stay blank until the child is built.
            fAttesa.Refresh();
            // The `is` test matches by type, subclasses included, so the first matching child is
            // reused and the search stops there.
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is WizardIscrizioneBimbo)
                {
                    // Setting Normal restores a minimized or maximized child before Activate
                    // brings it to the front.
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    // The waiting window is closed on this early-return path as well as after a
                    // new form is shown.
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            WizardIscrizioneBimbo form = new WizardIscrizioneBimbo();
            // MdiParent is set before Show so the form opens inside the main window rather than as
            // a separate top-level window.
            form.MdiParent = this;
            // Manual makes the form keep the Location set next; with another StartPosition the
            // framework would choose its own place.
            form.StartPosition = FormStartPosition.Manual;
            // GetNewChildLocation supplies the position, so every child opened through these
            // handlers is placed the same way.
            form.Location = GetNewChildLocation();
            // The main form's database object is passed in before Show, so the child already holds
            // it when first displayed.
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Same open-or-reuse pattern, for the WizardVerificaIscrizioneBimbo child.
        /// </summary>
        private void verificaIscrizioneBambino_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            // Shown before the child search so it is visible during both the search and the form
            // construction.
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                // Only a WizardVerificaIscrizioneBimbo instance counts; the enrolment wizard from
                // the handler above is a different type and does not block this one.
                if (childForm is WizardVerificaIscrizioneBimbo)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            WizardVerificaIscrizioneBimbo form = new WizardVerificaIscrizioneBimbo();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            // A new child always gets its position from GetNewChildLocation, so it does not open
            // on top of an existing window unless that method places it there.
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Bambini child.
        /// </summary>
        private void bambiniButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                // Reuse is decided by type only; the child's current data or filter is left as it
                // is when it is brought forward.
                if (childForm is Bambini)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Bambini form = new Bambini();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            // The same database reference held by the main form is handed over, so every child
            // shares it.
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Adulti child.
        /// </summary>
        private void adultiButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is Adulti)
                {
                    // The window state is forced to Normal even if the user had maximized this
                    // child earlier.
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Adulti form = new Adulti();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            // setDatabase is called before Show, following the same order as every other child
            // here.
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Pediatri child.
        /// </summary>
        private void pediatriButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is Pediatri)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Pediatri form = new Pediatri();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            // The child gets the main form's database before it is displayed.
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Contratti child.
        /// </summary>
        private void contrattiButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                // A Contratti window that is already open is reused, so at most one exists through
                // this button.
                if (childForm is Contratti)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Contratti form = new Contratti();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Moduli child.
        /// </summary>
        private void moduliButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is Moduli)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Moduli form = new Moduli();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Servizi child.
        /// </summary>
        private void serviziButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is Servizi)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Servizi form = new Servizi();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Opens serviziAutoInsert as a modal dialog and lights this toolbar button only while the
        /// dialog is open.
        /// </summary>
        private void erogazioneServiziTSButton_Click(object sender, EventArgs e)
        {
            // Every side-toolbar button is unchecked first, so only this button shows as checked
            // while the dialog is up.
            foreach (ToolStripItem child in this.toolStripLaterale.Items)
            {
                // The exact type comparison skips separators, labels and any subclass of
                // ToolStripButton, which keep their state.
                if (child.GetType() == typeof(ToolStripButton))
                {
                    ((ToolStripButton)child).Checked = false;
                }
            }
            this.erogazioneServiziTSButton.Checked = true;

            // Create and display the new form
            serviziAutoInsert form = new serviziAutoInsert();
            form.StartPosition = FormStartPosition.CenterParent;
            form.setDatabase(this.database);
            // ShowDialog blocks here until the dialog closes, so the two lines after it run only
            // once the user is done.
            form.ShowDialog();
            this.erogazioneServiziTSButton.Checked = false;
            // Re-running the activation handler re-checks the toolbar button of whichever MDI
            // child is active; with no active child, every button stays unchecked.
            this.MainForm_MdiChildActivate(this.ActiveMdiChild, e);
        }

        /// <summary>
        /// Open-or-reuse handler for Pagamenti_form; a newly created one is also sized to fill the
        /// free width of the main window.
        /// </summary>
        private void pagamentiButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                // An existing Pagamenti_form keeps the size it has; the width rule below applies
                // only to a new one.
                if (childForm is Pagamenti_form)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Pagamenti_form form = new Pagamenti_form();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            // The width comes from the main window's outer Size, not from its client area.
            Size s = this.Size;
            // Free width is the main window width, minus the side panel width when that panel is
            // visible, minus the child's left edge, minus a 50-pixel margin; e.g. 1600 wide, 200
            // panel, X at 30 gives 1600 - 200 - 30 - 50 = 1320.
            int w = s.Width - (menuLateralePanel.Visible ? this.menuLateralePanel.Size.Width : 0) - form.Location.X - 50;
            // The width is capped at 1250, so the 1320 from the example becomes 1250; a 1000-wide
            // window with the same panel and X gives 720, which is kept.
            w = w > 1250 ? 1250 : w;
            // Only the width changes; the height stays at the form's own designed value.
            form.Size = new Size(w, form.Size.Height);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for Ricariche_form; a newly created one also runs its search at
        /// once.
        /// </summary>
        private void ricaricheButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                // An existing Ricariche_form is brought forward without running a new search.
                if (childForm is Ricariche_form)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Ricariche_form form = new Ricariche_form();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            // The inizializzazioneInCorso flag is set to false after the form has been shown and
            // before the search starts, so executeSearch runs with it cleared.
            ricaricheSearchInsert.inizializzazioneInCorso = false;
            // The first search is started from here, after Show, rather than when the form is
            // constructed.
            form.executeSearch();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the PrimaNota child.
        /// </summary>
        private void primaNotaButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is PrimaNota)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            PrimaNota form = new PrimaNota();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Cucina child.
        /// </summary>
        private void cucinaButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is Cucina)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Cucina form = new Cucina();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the PresenzeDipendenti child.
        /// </summary>
        private void presenzeDipendentiButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is PresenzeDipendenti)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            PresenzeDipendenti form = new PresenzeDipendenti();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the PresenzeBambini child; it is a different type from
        /// PresenzeDipendenti, so both can be open together.
        /// </summary>
        private void presenzeBambiniButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is PresenzeBambini)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            PresenzeBambini form = new PresenzeBambini();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Sezioni child.
        /// </summary>
        private void sezioniButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is Sezioni)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Sezioni form = new Sezioni();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Opens the licence dialog in renewal mode, except when CodLicenzeUtils reports a local
        /// demo.
        /// </summary>
        private void rinnovaLicenzaSoftwareButton_Click(object sender, EventArgs e)
        {
            // In demo mode the user only gets an information message and no dialog opens.
            if (CodLicenzeUtils.checkLocalDemo())
            {
                MessageBox.Show(Properties.Resources.demoConvalidaLimit, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // All four setters run before ShowDialog, so the dialog already knows its parent,
            // close behaviour, database and mode when it appears.
            AttivazioneLicenza attivaForm = new AttivazioneLicenza();
            attivaForm.setParent(this);
            attivaForm.setClose(AttivazioneLicenza.close.CURRENT);
            attivaForm.setDatabase(this.database);
            // RINNOVO is the only difference from the registration handler below, apart from the
            // demo check.
            attivaForm.setType(AttivazioneLicenza.type.RINNOVO);
            // ShowDialog is modal, so the main window stays blocked until the licence dialog
            // closes.
            attivaForm.ShowDialog();
        }

        /// <summary>
        /// Opens the same licence dialog in REG mode, without the demo check used by the renewal
        /// handler.
        /// </summary>
        private void registraLicenzaSoftwareButton_Click(object sender, EventArgs e)
        {
            AttivazioneLicenza attivaForm = new AttivazioneLicenza();
            attivaForm.setParent(this);
            attivaForm.setClose(AttivazioneLicenza.close.CURRENT);
            attivaForm.setDatabase(this.database);
            attivaForm.setType(AttivazioneLicenza.type.REG);
            attivaForm.ShowDialog();
        }

        /// <summary>
        /// Loads an encrypted module list picked by the user, checks it against the local serial,
        /// writes it to the database and exits the application when that write succeeds.
        /// </summary>
        private void caricaModuliLicenzaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Open the file
            DialogResult dialogResult = openFileDialog.ShowDialog();
            // Cancelling the file dialog does nothing; every other step is inside this branch.
            if (dialogResult == DialogResult.OK)
            {
                // Placeholder key material
                byte[] Key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                // Key and IV are each 16 bytes and are passed with CBC mode and zero padding to
                // the decryption helper.
                byte[] IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                // A null result from the decryption becomes an empty string, so an unreadable file
                // goes on to fail in ReadXml below instead of throwing a null reference here.
                string decodeString = CryptoUtils.DecryptFromFileToString(openFileDialog.FileName, Key, IV, CipherMode.CBC, PaddingMode.Zeros) ?? "";

                // The decrypted text is read as XML into a DataSet, so each element group becomes
                // a table such as "moduli".
                DataSet ds = new DataSet();
                StringReader stringReader = new StringReader(decodeString);
                try
                {
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    // With DTD processing prohibited, a document that carries a DTD makes ReadXml
                    // throw and ends up in the catch below.
                    xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                    xmlSettings.XmlResolver = null;
                    // Empty or malformed text also throws here, so every unreadable file gives the
                    // same error message.
                    ds.ReadXml(XmlReader.Create(stringReader, xmlSettings));
                }
                catch (Exception)
                {
                    // Any parse failure shows the generic module-loading error and stops without
                    // touching the database.
                    MessageBox.Show(Properties.Resources.caricaModuliProgError, caricaModuliLicenzaToolStripMenuItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                stringReader.Close();

                // The file must contain a "moduli" table with exactly one row; none or two or more
                // rows are rejected with the same generic error.
                if (!ds.Tables.Contains("moduli") || ds.Tables["moduli"].Rows.Count != 1)
                {
                    MessageBox.Show(Properties.Resources.caricaModuliProgError, caricaModuliLicenzaToolStripMenuItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string serial = "non recuperato";
                // The machine's serial is read locally and must come back as exactly one row
                // before the file can be accepted.
                DataTable localSerial = CodLicenzeUtils.getLocalSerial();
                if (localSerial != null && localSerial.Rows.Count == 1)
                {
                    // The local serial is read from the "seriale" column of that single row.
                    serial = localSerial.Rows[0]["seriale"].ToString();
                    // The serial inside the file must equal the local one under CompareTo; any
                    // difference gives the licence-mismatch message, which differs from the
                    // generic error.
                    if (ds.Tables["moduli"].Rows[0]["seriale"].ToString().CompareTo(serial) != 0)
                    {
                        MessageBox.Show(Properties.Resources.caricaModuliProgLicenzaError, caricaModuliLicenzaToolStripMenuItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    // A missing local serial table, or one without exactly one row, rejects the
                    // file with the generic error.
                    MessageBox.Show(Properties.Resources.caricaModuliProgError, caricaModuliLicenzaToolStripMenuItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The serial and the "elenco" value from the file are passed to
                // refreshDatabaseSerial together with "codici" and "moduli"; the boolean it
                // returns picks the success or error branch.
                if (CodLicenzeUtils.refreshDatabaseSerial(this.database, ds.Tables["moduli"].Rows[0]["seriale"].ToString(), "codici", "moduli", ds.Tables["moduli"].Rows[0]["elenco"].ToString()))
                {
                    MessageBox.Show(Properties.Resources.caricaModuliProgOk, caricaModuliLicenzaToolStripMenuItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // exitRun is set before Application.Exit, so code in Program that reads it
                    // sees the exit was asked for by this handler.
                    Program.exitRun = true;
                    // The whole application closes after a successful load, so the new module list
                    // is used only from the next start.
                    Application.Exit();
                }
                else
                    MessageBox.Show(Properties.Resources.caricaModuliProgError, caricaModuliLicenzaToolStripMenuItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the default browser at one of two websites, picked by whether checkVersion returns
        /// VER_INFONIDO_ADMIN.
        /// </summary>
        private void sitoWebButton_Click(object sender, EventArgs e)
        {
            // Any other value returned by checkVersion leads to the second site.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                System.Diagnostics.Process.Start("http://www.nursery-software.example");
            else
                System.Diagnostics.Process.Start("http://www.preschool-software.example");
        }

        /// <summary>
        /// Open-or-reuse handler for the StampEdit child.
        /// </summary>
        private void persStampeButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is StampEdit)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            StampEdit form = new StampEdit();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Web child.
        /// </summary>
        private void webButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is Web)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Web form = new Web();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for Email_form; a new one is put into its new-message state before
        /// it is shown.
        /// </summary>
        private void emailButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                // An existing Email_form is brought forward as it is, without being reset to the
                // new-message state.
                if (childForm is Email_form)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Email_form form = new Email_form();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            // formControl gets STATE_NEW with a null second argument before Show, so the form is
            // already in that state when it first appears.
            form.formControl(InfoAsiloComponents.Email_form.Form_State.STATE_NEW, null);
            form.Show();
            // Activate after Show gives the new child focus; the other handlers rely on Show
            // alone.
            form.Activate();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the SMS_form child.
        /// </summary>
        private void smsButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is SMS_form)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            SMS_form form = new SMS_form();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the Notifiche child.
        /// </summary>
        private void notificheButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is Notifiche)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            Notifiche form = new Notifiche();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Starts the external remote-assistance program from the vnc folder under the
        /// application's startup path.
        /// </summary>
        private void assistenzaRemotaButton_Click(object sender, EventArgs e)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            // The path is built from Application.StartupPath, so the program must be installed
            // under a vnc subfolder next to the executable.
            psi.FileName = Application.StartupPath + @"\vnc\InfoAsilo-Assistenza.exe";
            // The working directory is set to that vnc folder, so any relative paths the program
            // uses resolve there and not in the caller's current directory.
            psi.WorkingDirectory = Application.StartupPath + @"\vnc";
            try
            {
                // Process.Start throws if the file is missing or cannot start; the catch turns
                // that into a message.
                Process.Start(psi);
            }
            catch (Exception)
            {
                // On failure the user sees an error box titled with the application name and
                // version, and a line is written to the local log.
                MessageBox.Show(Properties.Resources.assistenzaRemotaTeamViewerError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogUtils.WriteLocal("ASSISTENZA REMOTA: Errore durante l'avvio di Team Viewer.");
            }
        }

        /// <summary>
        /// Open-or-reuse handler for the DocFiscali child.
        /// </summary>
        private void docFiscaliButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is DocFiscali)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            DocFiscali form = new DocFiscali();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Open-or-reuse handler for the ClientiFornitori child.
        /// </summary>
        private void clientiFornitoriButton_Click(object sender, EventArgs e)
        {
            // Check to make sure that the needed form is not already open
            Attesa fAttesa = new Attesa();
            fAttesa.Show();
            fAttesa.Refresh();
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                if (childForm is ClientiFornitori)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    fAttesa.Close();
                    return;
                }
            }
            // Create and display the new form
            ClientiFornitori form = new ClientiFornitori();
            form.MdiParent = this;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = GetNewChildLocation();
            form.setDatabase(this.database);
            form.Show();
            fAttesa.Close();
        }

        /// <summary>
        /// Opens GuideInLinea as a modal dialog; it gets no database and no duplicate check, since
        /// a modal window cannot be opened twice at once.
        /// </summary>
        private void guideInLineaButton_Click(object sender, EventArgs e)
        {
            GuideInLinea form = new GuideInLinea();
            form.ShowDialog();
        }

        /// <summary>
        /// Opens DocFiscaliFlussiGenerator as a separate modeless window, not as an MDI child, so
        /// repeated clicks open more than one copy.
        /// </summary>
        private void generaFlussoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocFiscaliFlussiGenerator form = new DocFiscaliFlussiGenerator();
            form.setDatabase(this.database);
            // setForm is called after setDatabase and before Show.
            form.setForm();
            form.Show();
        }

        /// <summary>
        /// Opens DocFiscaliFlussiReader the same way as the generator above: modeless, outside the
        /// MDI area, with setForm after setDatabase.
        /// </summary>
        private void importaFlussoDiRitornoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocFiscaliFlussiReader form = new DocFiscaliFlussiReader();
            form.setDatabase(this.database);
            form.setForm();
            form.Show();
        }

        /// <summary>
        /// Shows how many demo starts remain, worked out from the "startParz" counter stored in the
        /// database for the local serial.
        /// </summary>
        private void demoButton_Click(object sender, EventArgs e)
        {
            // startParz starts at 1 so a value exists even if the lookup fails, giving 41 - 1 = 40
            // shown.
            int startParz = 1;
            try
            {
                // If getLocalSerial returns null or no rows, the Rows[0] access throws and the
                // catch keeps the default of 1.
                DataTable DBfiscalCode = CodLicenzeUtils.getLocalSerial();
                string startida = CodLicenzeUtils.getDatabaseSerialInfo(this.database, DBfiscalCode.Rows[0]["seriale"].ToString(), "contatori", "startParz");
                // int.Parse throws on a missing or non-numeric counter, and that too falls back to
                // 1.
                startParz = int.Parse(startida);
            }
            catch (Exception) { }
            AvviiRimanentiDemo demof = new AvviiRimanentiDemo();
            demof.setDatabase(this.database);
            // The remaining count is 41 minus the counter; a stored value of 10 gives 31 and a
            // stored value of 41 gives 0.
            demof.SetAvviiRimanenti(41 - startParz);
            demof.ShowDialog();
        }

        /// <summary>
        /// Shared handler for the top-bar and side-menu items; it keeps at least one of the two
        /// menus visible.
        /// </summary>
        private void barraSupMenuLatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When both items are unchecked, the item that did not raise the click is checked
            // again, so unchecking the last visible menu switches on the other one.
            if (!this.barraSuperioreToolStripMenuItem.Checked && !this.menuLateraleToolStripMenuItem.Checked)
            {
                // The sender is compared by reference with the top-bar item; any other sender
                // counts as the side-menu item.
                if (sender == this.barraSuperioreToolStripMenuItem)
                    this.menuLateraleToolStripMenuItem.Checked = true;
                else
                    this.barraSuperioreToolStripMenuItem.Checked = true;
            }
            // The top strip follows its item's checked state after the correction above.
            this.menuSuperioreToolStrip.Visible = this.barraSuperioreToolStripMenuItem.Checked;
            this.menuLateralePanel.Visible = this.menuLateraleToolStripMenuItem.Checked;
            // The splitter is shown and hidden with the side panel so it never appears without the
            // panel.
            this.menuLateraleSplitter.Visible = this.menuLateraleToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Toggles a side-toolbar group header: it flips the header's arrow image and open state
        /// and shows or hides the buttons of that group.
        /// </summary>
        private void toolStripButton_Click(object sender, EventArgs e)
        {
            ToolStripItem button = (ToolStripItem)sender;
            // The header's Tag must be a string of the form "name.True" or "name.False"; it is
            // split on "." into the group name and the current state.
            string[] tag = ((string)button.Tag).Split(new string[] { "." }, StringSplitOptions.None);
            // Boolean.Parse accepts "True" or "False" in any case; anything else throws, and a Tag
            // with no "." has no second part to read.
            bool open = Boolean.Parse(tag[1]);
            if (open)
            {
                // An open group gets the closed image and its Tag is rewritten with ".False", so
                // the next click reads it as closed.
                button.Image = Properties.Resources.cat_close_10x;
                open = false;
                button.Tag = tag[0] + ".False";
            }
            else
            {
                // A closed group gets the open image and its Tag is rewritten with ".True".
                button.Image = Properties.Resources.cat_open_10x;
                open = true;
                button.Tag = tag[0] + ".True";
            }

            foreach (ToolStripItem child in this.toolStripLaterale.Items)
            {
                // Group members are ToolStripButtons whose Tag equals the group name exactly; e.g.
                // a header tagged "anagrafica.True" hides every button tagged "anagrafica". The
                // header itself is skipped, and its own Tag never matches since it carries the
                // state suffix.
                if (child.GetType() == typeof(ToolStripButton) && child.Tag != null && child != button && child.Tag.ToString().CompareTo(tag[0]) == 0)
                {
                    // Each member's visibility is set to the new open state, so the whole group
                    // shows or hides together.
                    child.Visible = open;
                }
            }
        }

        /// <summary>
        /// Keeps the side-toolbar checks in step with the active MDI child; it also runs when a
        /// child is activated and after the serviziAutoInsert dialog closes.
        /// </summary>
        private void MainForm_MdiChildActivate(object sender, EventArgs e)
        {
            // All ToolStripButtons are unchecked first, so at most one stays checked after the
            // switch below.
            foreach (ToolStripItem child in this.toolStripLaterale.Items)
            {
                if (child.GetType() == typeof(ToolStripButton))
                {
                    ((ToolStripButton)child).Checked = false;
                }
            }

            // With no active child, every button is left unchecked.
            if (this.ActiveMdiChild == null)
                return;
            // Matching uses the child's Name property, not its type, so a child whose Name is not
            // listed here, such as Email_form, leaves every button unchecked.
            switch (this.ActiveMdiChild.Name)
            {
                case "WizardIscrizioneBimbo": this.iscrizioneNuovoBambinoTSButton.Checked = true;
                    break;
                case "WizardVerificaIscrizioneBimbo": this.verificaIscrizioneBambinoTSButton.Checked = true;
                    break;
                case "Adulti": this.adultiTSButton.Checked = true;
                    break;
                case "Bambini": this.bambiniTSButton.Checked = true;
                    break;
                case "Pediatri": this.pediatriTSButton.Checked = true;
                    break;
                case "ClientiFornitori": this.clientiFornitoriTSButton.Checked = true;
                    break;
                case "Contratti": this.contrattiTSButton.Checked = true;
                    break;
                case "Moduli": this.moduliTSButton.Checked = true;
                    break;
                case "Servizi": this.serviziTSButton.Checked = true;
                    break;
                case "DocFiscali": this.docFiscaliTSButton.Checked = true;
                    break;
                case "Pagamenti_form": this.pagamentiTSButton.Checked = true;
                    break;
                case "Ricariche_form": this.ricaricheTSButton.Checked = true;
                    break;
                case "PrimaNota": this.primaNotaTSButton.Checked = true;
                    break;
                case "Sezioni": this.sezioniTSButton.Checked = true;
                    break;
                case "Cucina": this.cucinaTSButton.Checked = true;
                    break;
                case "SMS_form": this.smsTSButton.Checked = true;
                    break;
                case "Web": this.webTSButton.Checked = true;
                    break;
                case "PresenzeBambini": this.presenzeBambiniTSButton.Checked = true;
                    break;
                case "PresenzeDipendenti": this.presenzeDipendentiTSButton.Checked = true;
                    break;
                // The StampEdit child maps to personStampeTSButton.
                case "StampEdit": this.personStampeTSButton.Checked = true;
                    break;
                case "Notifiche": this.notificheTSButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Keeps the side toolbar 8 pixels shorter than its panel whenever the panel is resized; a
        /// panel 600 pixels high gives a 592-pixel toolbar, and the width is left unchanged.
        /// </summary>
        private void menuLateralePanel_SizeChanged(object sender, EventArgs e)
        {
            this.toolStripLaterale.Size = new Size(this.toolStripLaterale.Size.Width, this.menuLateralePanel.Size.Height - 8);
        }
    }

}
