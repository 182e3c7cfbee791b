/*
 * Composing and sending e-mail. Email_form wraps emailInsert with a New/Send toolbar. Other
 * windows call setDatabase on it, then add recipients or attached prints through its pass-through
 * methods, and both the toolbar and inviaEmail hand sending to emailInsert. EmailInvio is the
 * sending dialog. Its caller fills the public fields (subject, body, recipient and attachment
 * tables, resend-all flag) before showing it, because Shown starts sending at once. For each
 * selected recipient it builds the attachment files, calls EmailUtils.sendMail, marks successes in
 * the caller's recipient table and collects error texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin;
using InfoNido_Admin.Properties;

// MainForm and StampeSelect name the e-mail window both as Email_form and as
// InfoAsiloComponents.Email_form: it stands in that namespace, with its body emailInsert of 005.
namespace InfoAsiloComponents
{
    /// <summary>
    /// Finestra MDI per comporre e inviare e-mail (destinatari, messaggio, allegati e stampe
    /// allegate): contiene emailInsert; l'invio passa da EmailInvio a EmailUtils.
    /// </summary>
    public class Email_form : Form
    {
        /// <summary>
        /// Only one state exists, so formControl has a single branch.
        /// </summary>
        public enum Form_State { STATE_NEW = 0 }

        private InfoNidoDB database;
        private emailInsert emailInsert;
        private ToolStrip toolStrip;
        private ToolStripButton nuovoButton;
        private ToolStripButton inviaButton;

        public Email_form()
        {
            emailInsert = new emailInsert();
            toolStrip = new ToolStrip();
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            nuovoButton = new ToolStripButton("Nuovo", Resources.New_small, nuovoButton_Click);
            inviaButton = new ToolStripButton("Invia", Resources.Email_small, inviaButton_Click);
            toolStrip.Items.AddRange(new ToolStripItem[] { nuovoButton, new ToolStripSeparator(), inviaButton });
            Controls.Add(emailInsert);
            Controls.Add(toolStrip);
            ClientSize = new Size(emailInsert.Width, emailInsert.Height + toolStrip.Height);
            emailInsert.Dock = DockStyle.Fill;
            Name = "Email_form";
            Text = "Email";
            // The icon follows the running version, InfoNido or InfoMaterna.
            Icon = SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? Resources.InfoNidoAdmin : Resources.InfoMaternaAdmin;
            Shown += new EventHandler(Email_form_Shown);
            FormClosing += new FormClosingEventHandler(Email_form_FormClosing);
        }

        /// <summary>
        /// Vero se il messaggio in composizione ha modifiche
        /// </summary>
        public bool Edit_State
        {
            // Read from emailInsert on every access.
            get { return emailInsert.Insert; }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            // The database reaches emailInsert here rather than at Load, so it is already set when
            // callers add recipients before the window is shown.
            emailInsert.setDatabase(db);
        }

        public void formControl(Form_State state, string id)
        {
            switch (state)
            {
                case Form_State.STATE_NEW:
                    // setNew runs before resetCheckInsert, so the emptied form is taken as the
                    // unchanged starting point.
                    emailInsert.setNew();
                    emailInsert.resetCheckInsert();
                    break;
            }
        }

        public void goToMessaggio()
        {
            emailInsert.goToMessaggio();
        }

        /// <summary>
        /// List variants pass the ID arrays straight through and return emailInsert's boolean
        /// result.
        /// </summary>
        public bool addDestListaAdulti(string[] adultiID) { return emailInsert.addDestListaAdulti(adultiID); }
        public bool addDestListaBimbi(string[] bimbiID) { return emailInsert.addDestListaBimbi(bimbiID); }
        public bool addDestListaClientiFornitori(string[] clientiFornitoriID) { return emailInsert.addDestListaClientiFornitori(clientiFornitoriID); }
        public bool addDestListaContratti(string[] contrattiID) { return emailInsert.addDestContratto(contrattiID); }
        public bool addDestListaDocFiscali(string[] docFiscaliID) { return emailInsert.addDestDocFiscale(docFiscaliID); }

        // Recipients of an attached print: each carries the parameter of its own copy.
        public string addDestAdulto(string adultoID, paramStampaAllegata paramStampa) { return emailInsert.addDestAdulto(adultoID, paramStampa, true); }
        /// <summary>
        /// Each single-recipient call passes true as the last argument and returns emailInsert's
        /// string result.
        /// </summary>
        public string addDestBimbo(string bimboID, paramStampaAllegata paramStampa) { return emailInsert.addDestBimbo(bimboID, paramStampa, true); }
        public string addDestContratto(string contrattoID, paramStampaAllegata paramStampa) { return emailInsert.addDestContratto(contrattoID, paramStampa, true); }
        public string addDestDocFiscale(string docID, paramStampaAllegata paramStampa) { return emailInsert.addDestDocFiscale(docID, paramStampa, true); }

        public void addStampeAllegate(stampaAllegata[] stampeAllegate)
        {
            emailInsert.addStampeAllegate(stampeAllegate);
        }

        public void inviaEmail()
        {
            emailInsert.inviaEmail();
        }

        private void Email_form_Shown(object sender, EventArgs e)
        {
            // Unlike the accounting windows, only the user permission is checked; no module is
            // required.
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Email))
            {
                Visible = false;
                Refresh();
                MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        private void Email_form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No save is offered: Yes closes and drops the message, and No keeps the window open.
            if (Visible && Edit_State && MessageBox.Show(Resources.exitUnsaved, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                e.Cancel = true;
        }

        private void nuovoButton_Click(object sender, EventArgs e)
        {
            // Same prompt before clearing; No leaves the message in place.
            if (Edit_State && MessageBox.Show(Resources.exitUnsaved, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                return;
            formControl(Form_State.STATE_NEW, null);
        }

        private void inviaButton_Click(object sender, EventArgs e)
        {
            // Same action as the public inviaEmail, used by other windows.
            emailInsert.inviaEmail();
        }
    }
}

namespace InfoNido_Admin
{
    /// <summary>
    /// Dialogo di invio: manda il messaggio a ogni destinatario della lista (tutti, o solo quelli
    /// non ancora raggiunti) con gli allegati; le stampe allegate sono generate in PDF da
    /// InfoAsiloStamp con il parametro del destinatario, se ne ha uno. I destinatari raggiunti
    /// prendono i = "1"; gli errori restano elencati nella finestra.
    /// </summary>
    public class EmailInvio : Form
    {
        private InfoNidoDB database;
        /// <summary>
        /// oggetto and messaggio go unchanged to every recipient.
        /// </summary>
        public string oggetto;
        public string messaggio;
        /// <summary>
        /// Recipient rows are read for "a" (name), "e" (address) and "i" (sent flag), plus an
        /// optional "paramStampa" column.
        /// </summary>
        public DataTable destDT;
        /// <summary>
        /// Attachment rows use "tipo": "Stampa" rows carry a stampaAllegata object, and other rows
        /// carry a file path in "percorsoFile".
        /// </summary>
        public DataTable allegatiDT;
        /// <summary>
        /// When true, every recipient gets the mail again. When false, rows whose "i" is already
        /// "1" are skipped.
        /// </summary>
        public bool nonInviate_Tutti;

        private ProgressBar progressBar;
        private Label statoLabel;
        private TextBox erroriTBox;
        private Button chiudiButton;
        private List<string> errori = new List<string>();

        public EmailInvio()
        {
            statoLabel = new Label();
            statoLabel.SetBounds(12, 12, 460, 20);
            progressBar = new ProgressBar();
            progressBar.SetBounds(12, 36, 460, 20);
            erroriTBox = new TextBox();
            erroriTBox.Multiline = true;
            erroriTBox.ReadOnly = true;
            erroriTBox.ScrollBars = ScrollBars.Vertical;
            erroriTBox.SetBounds(12, 64, 460, 150);
            chiudiButton = new Button();
            chiudiButton.Text = "Chiudi";
            chiudiButton.Enabled = false;
            // Clicking Chiudi closes the modal dialog with OK. The button stays disabled until
            // sending ends.
            chiudiButton.DialogResult = DialogResult.OK;
            chiudiButton.SetBounds(382, 222, 90, 26);
            Controls.AddRange(new Control[] { statoLabel, progressBar, erroriTBox, chiudiButton });
            AcceptButton = chiudiButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(485, 258);
            Text = "Invio email";
            Shown += new EventHandler(EmailInvio_Shown);
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public string[] Errori
        {
            get { return errori.ToArray(); }
        }

        private void EmailInvio_Shown(object sender, EventArgs e)
        {
            // The dialog is painted before invia, which runs on the UI thread and blocks it for
            // the whole send. The label is refreshed by hand inside the loop.
            Refresh();
            invia();
            chiudiButton.Enabled = true;
            // Without errors the window closes by itself; otherwise it stays open on the list.
            if (errori.Count == 0)
            {
                // With no errors the dialog closes itself with OK. Otherwise it waits for Chiudi.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Invia a tutti i destinatari da raggiungere; restituisce il numero di invii riusciti.
        /// </summary>
        public int invia()
        {
            // Deleted rows are skipped because their fields can't be read. Example: with the flag
            // false and rows whose "i" is "1", "" and "0", only the last two are sent.
            List<DataRow> daInviare = new List<DataRow>();
            foreach (DataRow dr in destDT.Rows)
                if (dr.RowState != DataRowState.Deleted && (nonInviate_Tutti || dr["i"].ToString() != "1"))
                    daInviare.Add(dr);
            // Maximum is kept at least 1 so the bar stays valid when no rows are selected. In that
            // case the loop doesn't run and the label reads "0 su 0".
            progressBar.Maximum = Math.Max(1, daInviare.Count);
            progressBar.Value = 0;

            int inviati = 0;
            foreach (DataRow dest in daInviare)
            {
                statoLabel.Text = "Invio a " + dest["a"] + " (" + dest["e"] + ")...";
                statoLabel.Refresh();
                List<string> files = new List<string>();
                string erroreAllegati = null;
                // The loop stops at the first attachment that fails for this recipient, and that
                // recipient gets no mail.
                for (int k = 0; k < allegatiDT.Rows.Count && erroreAllegati == null; k++)
                {
                    DataRow all = allegatiDT.Rows[k];
                    if (all.RowState == DataRowState.Deleted) continue;
                    if (all["tipo"].ToString() == "Stampa")
                    {
                        stampaAllegata stampa = (stampaAllegata)all["stampaAllegata"];
                        object param = stampa.param;
                        // The recipient's own parameter replaces the print's shared one only if
                        // the column exists, the value isn't null and its print type matches.
                        // Example: a recipient holding a parameter for type X, with prints X and Y
                        // attached, gets X with their own parameter and Y with the shared one.
                        bool proprio = dest.Table.Columns.Contains("paramStampa") && !dest.IsNull("paramStampa")
                            && ((paramStampaAllegata)dest["paramStampa"]).tipoStampa == stampa.tipoStampa;
                        if (proprio)
                            param = ((paramStampaAllegata)dest["paramStampa"]).param;
                        string pdf = null;
                        // A thrown exception, a parser that isn't created or a null PDF all lead
                        // to the same error text, which names the recipient and the print title.
                        try
                        {
                            InfoAsiloStamp.ParserRtf parser = new InfoAsiloStamp.ParserRtf(stampa.tipoStampa, stampa.rtf, stampa.attributi, database);
                            if (parser.parserCreated)
                                pdf = parser.getPdf(param);
                        }
                        catch (Exception) { pdf = null; }
                        if (pdf == null)
                            erroreAllegati = dest["a"] + " (Errore nella generazione della stampa \"" + stampa.titolo + "\")";
                        else
                            files.Add(pdf);
                    }
                    else
                        files.Add(all["percorsoFile"].ToString());
                }

                // sendMail runs only when every attachment was built. A null result means success,
                // and any other string is stored as the error.
                string esito = erroreAllegati ?? EmailUtils.sendMail(dest["e"].ToString(), dest["a"].ToString(), oggetto, messaggio, files.ToArray());
                if (esito == null)
                {
                    // The flag is written into the caller's table, so a later run with
                    // nonInviate_Tutti false skips this recipient.
                    dest["i"] = "1";
                    inviati++;
                }
                else
                {
                    errori.Add(esito);
                    erroriTBox.AppendText("- " + esito + Environment.NewLine);
                }
                // The bar also advances for failed recipients, so it ends full whatever the
                // outcome.
                progressBar.Value++;
            }
            statoLabel.Text = "Email inviate: " + inviati + " su " + daInviare.Count;
            return inviati;
        }
    }
}
