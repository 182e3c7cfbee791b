/*
 * Runs a four-step Windows Forms wizard that enrolls a new child. It collects the child's data,
 * the father's, the mother's, and then the contract and section choices, each on its own
 * user-control panel stacked inside contentPanel. On Shown, loadUCWizard builds the four panels
 * using the database given earlier through setDatabase, and setStep shows one panel at a time. The
 * Avanti and Indietro handlers check the current panel, copy the child's address to the parents
 * and change the step. fineButton_Click saves the child, the parents and their parentele rows, the
 * SMS contact and the section, can render auto-print templates into Stampe windows, and may pass
 * the new child to the Contratti window. The exit flag decides whether closing asks for
 * confirmation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using MySql.Data.MySqlClient;

using InfoNido;
using InfoAsiloComponents;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
    public class WizardIscrizioneBimbo : Form
    {
        /// <summary>
        /// Wizard pages in display order; each value plus one is the page number shown in the
        /// title, so BIMBO (0) is "Passo 1/4" and CONTRATTOSEZIONE (3) is "Passo 4/4".
        /// </summary>
        public enum Step
        {
            BIMBO = 0,
            PADRE = 1,
            MADRE = 2,
            CONTRATTOSEZIONE = 3
        }
        /// <summary>
        /// Holds the four wizard panels. It is used as a field, so assignments such as
        /// this.uc.bimbo = ... change the form's own copy in place.
        /// </summary>
        public struct UCWizard
        {
            public WizardIscrizioneBimboBimbo bimbo;
            public WizardIscrizioneBimboAdulto padre;
            public WizardIscrizioneBimboAdulto madre;
            public WizardIscrizioneBimboContrattoSezione contrattoSezione;
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer component container along with the form; the panels added to
        /// contentPanel are disposed as its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Designer layout. buttonPanel flows RightToLeft, so Fine, Avanti and Indietro sit from
        /// the right edge leftwards, and the buttons that setStep hides let the rest close up to
        /// the right. Shown and FormClosing are wired here; they drive loading and the exit
        /// confirmation. The initial title text matches step 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardIscrizioneBimbo));
            this.contentPanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.fineButton = new System.Windows.Forms.Button();
            this.avantiButton = new System.Windows.Forms.Button();
            this.indietroButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.annullaButton = new System.Windows.Forms.Button();
            this.title = new System.Windows.Forms.Label();
            this.desc = new System.Windows.Forms.Label();
            this.logo = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.Location = new System.Drawing.Point(12, 123);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(514, 322);
            this.contentPanel.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPanel.Controls.Add(this.fineButton);
            this.buttonPanel.Controls.Add(this.avantiButton);
            this.buttonPanel.Controls.Add(this.indietroButton);
            this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonPanel.Location = new System.Drawing.Point(125, 460);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(401, 40);
            this.buttonPanel.TabIndex = 1;
            // 
            // fineButton
            // 
            this.fineButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fineButton.AutoSize = true;
            this.fineButton.Image = ((System.Drawing.Image)(resources.GetObject("fineButton.Image")));
            this.fineButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fineButton.Location = new System.Drawing.Point(335, 3);
            this.fineButton.Name = "fineButton";
            this.fineButton.Padding = new System.Windows.Forms.Padding(2);
            this.fineButton.Size = new System.Drawing.Size(63, 34);
            this.fineButton.TabIndex = 9;
            this.fineButton.Text = "Fine";
            this.fineButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fineButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.fineButton.UseVisualStyleBackColor = true;
            this.fineButton.Click += new System.EventHandler(this.fineButton_Click);
            // 
            // avantiButton
            // 
            this.avantiButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.avantiButton.AutoSize = true;
            this.avantiButton.Image = global::InfoNido_Admin.WizardIscrizioneBimboResource.Conferma_small;
            this.avantiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.avantiButton.Location = new System.Drawing.Point(256, 3);
            this.avantiButton.Name = "avantiButton";
            this.avantiButton.Padding = new System.Windows.Forms.Padding(2);
            this.avantiButton.Size = new System.Drawing.Size(73, 34);
            this.avantiButton.TabIndex = 10;
            this.avantiButton.Text = "Avanti";
            this.avantiButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.avantiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.avantiButton.UseVisualStyleBackColor = true;
            this.avantiButton.Click += new System.EventHandler(this.avantiButton_Click);
            // 
            // indietroButton
            // 
            this.indietroButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.indietroButton.AutoSize = true;
            this.indietroButton.Image = global::InfoNido_Admin.WizardIscrizioneBimboResource.Back_small;
            this.indietroButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.indietroButton.Location = new System.Drawing.Point(172, 3);
            this.indietroButton.Name = "indietroButton";
            this.indietroButton.Padding = new System.Windows.Forms.Padding(2);
            this.indietroButton.Size = new System.Drawing.Size(78, 34);
            this.indietroButton.TabIndex = 11;
            this.indietroButton.Text = "Indietro";
            this.indietroButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.indietroButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.indietroButton.UseVisualStyleBackColor = true;
            this.indietroButton.Click += new System.EventHandler(this.indietroButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanel1.Controls.Add(this.annullaButton);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 460);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(107, 40);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // annullaButton
            // 
            this.annullaButton.AutoSize = true;
            this.annullaButton.Image = global::InfoNido_Admin.WizardIscrizioneBimboResource.X_small;
            this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.annullaButton.Location = new System.Drawing.Point(3, 3);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new System.Windows.Forms.Padding(2);
            this.annullaButton.Size = new System.Drawing.Size(78, 34);
            this.annullaButton.TabIndex = 9;
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            this.annullaButton.Click += new System.EventHandler(this.annullaButton_Click);
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(94)))), ((int)(((byte)(139)))));
            this.title.Location = new System.Drawing.Point(8, 90);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(357, 20);
            this.title.TabIndex = 6;
            this.title.Text = "Passo 1/4: inserimento dei dati del bambino";
            // 
            // desc
            // 
            this.desc.Location = new System.Drawing.Point(68, 37);
            this.desc.Name = "desc";
            this.desc.Size = new System.Drawing.Size(458, 32);
            this.desc.TabIndex = 7;
            this.desc.Text = "Questa è una procedura semplificata che consente di inserire i dati necessari all\'" +
                "iscrizione di un nuovo bambino. Tutti i dati inseriti possono essere modificati i" +
                "n seguito nelle apposite schede.";
            // 
            // logo
            // 
            this.logo.Image = global::InfoNido_Admin.WizardIscrizioneBimboResource.Wizard_big;
            this.logo.Location = new System.Drawing.Point(12, 12);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(50, 50);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logo.TabIndex = 4;
            this.logo.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(67, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(425, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "Procedura guidata di iscrizione di un nuovo bambino";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Bottom)));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(7, 452);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(524, 2);
            this.label4.TabIndex = 176;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(7, 114);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(524, 2);
            this.label2.TabIndex = 177;
            // 
            // WizardIscrizioneBimbo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(538, 512);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.desc);
            this.Controls.Add(this.title);
            this.Controls.Add(this.logo);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.contentPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "WizardIscrizioneBimbo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Iscrivi un nuovo bambino";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardIscrizioneBimbo_FormClosing);
            this.Shown += new System.EventHandler(this.WizardIscrizioneBimbo_Shown);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Host for the four wizard panels; each is docked Fill and only one is visible at a time.
        /// </summary>
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private System.Windows.Forms.Button fineButton;
        private System.Windows.Forms.Button avantiButton;
        private System.Windows.Forms.Button indietroButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button annullaButton;
        private System.Windows.Forms.PictureBox logo;
        private System.Windows.Forms.Label title;
        private System.Windows.Forms.Label desc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;

        #region Gestione variabili interne e globali
        
        /// <summary>
        /// Connection shared with every panel and used for all inserts, updates and print queries;
        /// setDatabase must be called before the form is shown, because Shown builds the panels
        /// from it.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Current page; setStep keeps it in sync with the visible panel, and the Avanti and
        /// Indietro handlers branch on it.
        /// </summary>
        private Step step;
        
        /// <summary>
        /// Filled by loadUCWizard; until then its members are null and setStep cannot run.
        /// </summary>
        private UCWizard uc;
        /// <summary>
        /// exit becomes true only when Fine completes, which lets FormClosing close without asking.
        /// firstStart stays true until the user goes back from PADRE to BIMBO, and it makes the
        /// first pass copy the child's address to the parents without asking.
        /// </summary>
        private bool exit, firstStart;

        #endregion

        #region Costruttore di default
        /// <summary>
        /// Builds the designer layout and tooltips, and sets the starting flags. The panels are not
        /// created here; Shown creates them once the database is set.
        /// </summary>
        public WizardIscrizioneBimbo()
        {
            InitializeComponent();

            // Componenti
            ToolTip tooltip = new ToolTip();
            tooltip.IsBalloon = false;
            tooltip.ToolTipIcon = ToolTipIcon.None;

            // Impostazione del messaggi informativi
            tooltip.SetToolTip(this.annullaButton, "Annulla l'iscrizione");
            tooltip.SetToolTip(this.indietroButton, "Vai al passo precedente");
            tooltip.SetToolTip(this.avantiButton, "Vai al passo successivo");
            tooltip.SetToolTip(this.fineButton, "Termina l'iscrizione");

            // A fresh wizard must ask before closing, and its first forward pass copies addresses
            // automatically.
            exit = false;
            firstStart = true;
        }
        #endregion

        #region Gestione del database
        
        /// <summary>
        /// Only stores the reference. The panels receive it later in loadUCWizard, so this must be
        /// called before the form is shown.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        #endregion

        #region Gestione dell'interfaccia grafica 
        /// <summary>
        /// Creates the four panels, passes each the database, docks them hidden in contentPanel and
        /// preloads autocomplete lists. The city list is read once and shared by the child and both
        /// parents. Each panel gets its own name list built from a different pair of flags.
        /// </summary>
        public void loadUCWizard() 
        {
            AutoCompleteStringCollection listaCitta = DBUtils.cittaGetCollection(database);

            this.uc.bimbo = new WizardIscrizioneBimboBimbo();
            this.uc.bimbo.setDatabase(this.database);
            this.uc.bimbo.Dock = DockStyle.Fill;
            this.uc.bimbo.Visible = false;
            this.uc.bimbo.setAutoCompleteCollectionCitta(listaCitta);
            this.uc.bimbo.setAutoCompleteCollectionNomi(DBUtils.nomiGetCollection(true, true));
            this.contentPanel.Controls.Add(uc.bimbo);
            // Default birth dates are relative to today: two years back for the child, thirty for
            // each parent. The user can change them.
            uc.bimbo.dataNascita.Value = DateTime.Now.Date.AddYears(-2);

            this.uc.padre = new WizardIscrizioneBimboAdulto();
            this.uc.padre.setDatabase(this.database);
            // The same adult control class serves both parents; Tipo tells each instance which
            // parent it represents.
            this.uc.padre.Tipo = WizardIscrizioneBimboAdulto.TipoAdulto.PADRE;
            this.uc.padre.Dock = DockStyle.Fill;
            this.uc.padre.Visible = false;
            this.uc.padre.setAutoCompleteCollectionCitta(listaCitta);
            this.uc.padre.setAutoCompleteCollectionNomi(DBUtils.nomiGetCollection(true, false));
            this.contentPanel.Controls.Add(uc.padre);
            uc.padre.dataNascita.Value = DateTime.Now.Date.AddYears(-30);

            this.uc.madre = new WizardIscrizioneBimboAdulto();
            this.uc.madre.setDatabase(this.database);
            this.uc.madre.Tipo = WizardIscrizioneBimboAdulto.TipoAdulto.MADRE;
            this.uc.madre.Dock = DockStyle.Fill;
            this.uc.madre.Visible = false;
            this.uc.madre.setAutoCompleteCollectionCitta(listaCitta);
            this.uc.madre.setAutoCompleteCollectionNomi(DBUtils.nomiGetCollection(false, true));
            this.contentPanel.Controls.Add(uc.madre);
            uc.madre.dataNascita.Value = DateTime.Now.Date.AddYears(-30);

            this.uc.contrattoSezione = new WizardIscrizioneBimboContrattoSezione();
            this.uc.contrattoSezione.setDatabase(this.database);
            this.uc.contrattoSezione.Dock = DockStyle.Fill;
            this.uc.contrattoSezione.Visible = false;
            // No autocomplete is set on the contract/section panel; it only needs the database.
            this.contentPanel.Controls.Add(uc.contrattoSezione);
        }
        
        /// <summary>
        /// Hides all four panels and then shows the one for st, updates the title and shows only
        /// the buttons that make sense there. Indietro is hidden on the first page, and Avanti is
        /// replaced by Fine on the last. Every panel is dereferenced, so loadUCWizard must have run
        /// first.
        /// </summary>
        public void setStep(Step st) 
        {
            this.step = st;
            this.uc.bimbo.Visible = false;
            this.uc.padre.Visible = false;
            this.uc.madre.Visible = false;
            this.uc.contrattoSezione.Visible = false;

            switch (step)
            {
                case Step.BIMBO:
                    this.uc.bimbo.Visible = true;
                    this.title.Text = "Passo 1/4: inserimento dei dati del bambino";
                    this.avantiButton.Visible = true;
                    this.indietroButton.Visible = false;
                    this.fineButton.Visible = false;
                    break;
                case Step.PADRE:
                    this.uc.padre.Visible = true;
                    this.title.Text = "Passo 2/4: inserimento dei dati del padre del bambino";
                    this.avantiButton.Visible = true;
                    this.indietroButton.Visible = true;
                    this.fineButton.Visible = false;
                    break;
                case Step.MADRE:
                    this.uc.madre.Visible = true;
                    this.title.Text = "Passo 3/4: inserimento dei dati della madre del bambino";
                    this.avantiButton.Visible = true;
                    this.indietroButton.Visible = true;
                    this.fineButton.Visible = false;
                    break;
                case Step.CONTRATTOSEZIONE:
                    this.uc.contrattoSezione.Visible = true;
                    this.title.Text = "Passo 4/4: dati del contratto e iscrizione alla sezione";
                    this.avantiButton.Visible = false;
                    this.indietroButton.Visible = true;
                    this.fineButton.Visible = true;
                    break;
            }
        }
        #endregion

        #region Stampe

        /// <summary>
        /// Runs every template flagged autoStampa for the current product and opens each rendered
        /// document through viewStampa. The asilo value comes from the running version: Nido,
        /// Materna, or ND for any other version. Child templates use bimboID, adult templates are
        /// rendered once per parent whose ID is non-null, and contract templates run only for a
        /// non-empty contrattoID. A wait form stays open during the loop.
        /// </summary>
        private void autoStampe(string bimboID, string padreID, string madreID, string contrattoID)
        {
            String asilo;
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            switch (SoftwareUtils.checkVersion())
            {
                case SoftwareUtils.VER_INFONIDO_ADMIN:
                    asilo = "Nido";
                    break;
                case SoftwareUtils.VER_INFOMATERNA_ADMIN:
                    asilo = "Materna";
                    break;
                default:
                    asilo = "ND";
                    break;
            }

            
            // The three categories are OR-ed inside parentheses so that the asilo and autoStampa
            // filters apply to every category.
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM stampe WHERE (categoria='Bambini' OR categoria='Adulti' OR categoria='Contratti') AND asilo=?asilo AND autoStampa='1'");
            cmd.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult res = database.getResult(cmd);

            ParserRtf p = null;
            String stampa;
            bool isStampeCorrupted = false;
            Stamp stamp = Stamp.Adulto;
            // Each row picks its parser from its categoria; the stamp kind chosen here decides
            // which ID the template is filled with below.
            foreach (DataRow row in res.dataTable.Rows)
            {
                if (row["categoria"].ToString().CompareTo("Bambini") == 0)
                {
                    stamp = Stamp.Bambino;
                    p = new ParserRtf(stamp, row["rtf"].ToString(), row["attributi"].ToString(), database);
                }
                else if (row["categoria"].ToString().CompareTo("Adulti") == 0)
                {
                    stamp = Stamp.Adulto;
                    p = new ParserRtf(stamp, row["rtf"].ToString(), row["attributi"].ToString(), database);
                }
                else if (row["categoria"].ToString().CompareTo("Contratti") == 0)
                {
                    stamp = Stamp.Contratto;
                    p = new ParserRtf(stamp, row["rtf"].ToString(), row["attributi"].ToString(), database);
                }

                if (p.parserCreated)
                {
                    if (stamp == Stamp.Bambino && bimboID != null)
                    {
                        stampa = p.getPdf(new BambinoParam(bimboID));
                        this.viewStampa(row["nome"].ToString() + " (Bambino)", stampa);
                    }
                    else if (stamp == Stamp.Adulto)
                    {
                        if (padreID != null)
                        {
                            stampa = p.getPdf(new AdultoParam(padreID));
                            this.viewStampa(row["nome"].ToString() + " (Padre)", stampa);
                        }

                        if (madreID != null)
                        {
                            stampa = p.getPdf(new AdultoParam(madreID));
                            this.viewStampa(row["nome"].ToString() + " (Madre)", stampa);
                        }
                    }
                    else if (stamp == Stamp.Contratto && contrattoID != null && contrattoID.Length > 0)
                    {
                        stampa = p.getPdf(new ContrattoParam(contrattoID));
                        this.viewStampa(row["nome"].ToString() + " (Contratto)", stampa);
                    }
                }
                else
                {
                    isStampeCorrupted = true;
                }
            }
            attesa.Close();

            if (isStampeCorrupted == true)
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.autoStampeError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows a rendered document in the Stampe MDI child. The first existing Stampe window is
        /// restored, activated and given the file. Otherwise a new one is created under the same
        /// MDI parent at the position MainForm supplies. The cast to MainForm requires the MDI
        /// parent to be that form.
        /// </summary>
        private void viewStampa(String title, String stampa)
        {
            // CARICA FORM ATTESA
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // NELLA MDI SE PRESENTE, APRE, ALTRIMENTI LA FINESTRA FLOTTANTE
            Form[] frms = MdiParent.MdiChildren;
            foreach (Form frmc in frms)
            {
                if (frmc is Stampe)
                {
                    // APRE LA FINESTRA E COMUNICA LO STREAM DA PROCESSARE DALL'UTENTE
                    frmc.WindowState = FormWindowState.Normal;
                    frmc.Activate();

                    Stampe win = (Stampe)frmc;
                    win.openFile(stampa, title);
                    

                    // CHIUDE FORM ATTESA
                    attesa.Close();

                    // Returning here stops a second Stampe window from being created when one
                    // already exists.
                    return;
                }
            }

            // APRE LA FINESTRA E COMUNICA LO STREAM DA PROCESSARE DALL'UTENTE
            Stampe frm = new Stampe();
            frm.MdiParent = MdiParent;
            frm.StartPosition = FormStartPosition.Manual;
            frm.Location = ((MainForm)MdiParent).GetNewChildLocation();
            frm.openFile(stampa, title);
            frm.Show();

            // CHIUDE FORM ATTESA
            attesa.Close();
        }

        #endregion

        #region Gestione eventi
        /// <summary>
        /// Builds the panels and opens on the child page with focus on its name field. If the
        /// anagrafiche module is off, or the user lacks the BimbiS permission, the form is hidden
        /// and closed after a message that names the missing module or the missing permission.
        /// </summary>
        private void WizardIscrizioneBimbo_Shown(object sender, EventArgs e)
        {
            loadUCWizard();
            setStep(Step.BIMBO);
            this.ActiveControl = uc.bimbo.nome;

            // Se l'utente non ha i permessi sufficienti allora mostra un messaggio di informazione altrimenti carica la pagina
            if (!MainForm.moduliAttivi.anagrafiche || !LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.BimbiS))
            {
                // Hidden before the message box so the wizard is not seen behind it. Since exit is
                // still false, the Close below goes through the FormClosing confirmation.
                this.Visible = false;
                this.Refresh();

                if (!MainForm.moduliAttivi.anagrafiche)
                {
                    // "$$$" in the resource text is replaced with this window's title.
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.attModuliAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
                this.Close();
            }
        }

        /// <summary>
        /// Moves forward one page only after the current panel's checkData passes; a failed check
        /// leaves the step unchanged. On the first two pages it may copy the child's address, city,
        /// province and CAP into the next parent. The copy is automatic on the first pass, or when
        /// that parent's nuovo selector is not at index 0. Otherwise it happens only if the child's
        /// address changed and the user agrees. The MADRE case has no copy step.
        /// </summary>
        private void avantiButton_Click(object sender, EventArgs e)
        {
            bool copia = false;
            switch (step) 
            {
                case Step.BIMBO:
                    if (!uc.bimbo.checkData())
                    {
                        return;
                    }

                    // Example: the first time through, firstStart is true, so copia is true and
                    // the father gets the child's address without a prompt. After the user goes
                    // back from PADRE, firstStart is false, and the prompt appears only when the
                    // father's selector is at index 0 and DatiChangedPadre is set.
                    copia = this.firstStart;
                    if (!firstStart && uc.padre.nuovo.SelectedIndex != 0)
                    {
                        copia = true;
                    }

                    if (!copia && uc.bimbo.DatiChangedPadre && MessageBox.Show(WizardIscrizioneBimboResource.bimboToPadreCopyData, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        copia = true;
                    }

                    if (copia)
                    {
                        uc.padre.indirizzo.Text = uc.bimbo.indirizzo.Text;
                        uc.padre.citta.Text = uc.bimbo.citta.Text;
                        uc.padre.prov.Text = uc.bimbo.prov.Text;
                        uc.padre.cap.Text = uc.bimbo.cap.Text;
                    }
                    // Cleared whether or not the copy happened, so the same address edit does not
                    // prompt again on the next pass.
                    uc.bimbo.DatiChangedPadre = false;

                    setStep(Step.PADRE);
                    break;
                case Step.PADRE:
                    if (!uc.padre.checkData())
                    {
                        return;
                    }

                    // firstStart is cleared only by going back from PADRE, so returning from MADRE
                    // to PADRE does not change this branch.
                    copia = this.firstStart;
                    if (!firstStart && uc.madre.nuovo.SelectedIndex != 0)
                    {
                        copia = true;
                    }

                    if (!copia && uc.bimbo.DatiChangedMadre && MessageBox.Show(WizardIscrizioneBimboResource.bimboToMadreCopyData, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        copia = true;
                    }

                    if (copia)
                    {
                        uc.madre.indirizzo.Text = uc.bimbo.indirizzo.Text;
                        uc.madre.citta.Text = uc.bimbo.citta.Text;
                        uc.madre.prov.Text = uc.bimbo.prov.Text;
                        uc.madre.cap.Text = uc.bimbo.cap.Text;
                    }
                    // The child panel keeps separate change flags per parent, so declining the
                    // copy for the father does not affect the prompt for the mother.
                    uc.bimbo.DatiChangedMadre = false;

                    setStep(Step.MADRE);
                    break;
                case Step.MADRE:
                    if (!uc.madre.checkData())
                    {
                        return;
                    }
                    setStep(Step.CONTRATTOSEZIONE);
                    break;
            }
        }

        /// <summary>
        /// Every close path passes through here, including Annulla and the title-bar button. Unless
        /// Fine has set exit, the user is asked, and answering No cancels the close and keeps the
        /// wizard open.
        /// </summary>
        private void WizardIscrizioneBimbo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (exit == false && MessageBox.Show(WizardIscrizioneBimboResource.exitControl, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Steps back one page without validating or discarding what was entered; panels keep their
        /// contents while hidden.
        /// </summary>
        private void indietroButton_Click(object sender, EventArgs e)
        {
            switch (this.step)
            {
                case Step.BIMBO:
                    // Indietro is hidden on this page by setStep, so this case does nothing.
                    break;
                case Step.PADRE:
                    setStep(Step.BIMBO);
                    // From now on, leaving the child page copies the address only under the
                    // conditions in avantiButton_Click rather than automatically.
                    firstStart = false;
                    break;
                case Step.MADRE:
                    setStep(Step.PADRE);
                    break;
                case Step.CONTRATTOSEZIONE:
                    setStep(Step.MADRE);
                    break;
            }
        }

        /// <summary>
        /// Relies on FormClosing to ask for confirmation; nothing has been saved before Fine, so
        /// cancelling writes nothing.
        /// </summary>
        private void annullaButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Finishes enrollment. It first runs every check that can block the process, then saves
        /// the child, both parents, their parentele links, the SMS contact and the section, in that
        /// order. It then offers prints, shows a closing message and may open the Contratti window.
        /// Only the child save failing aborts after writing starts; later failures produce warnings
        /// and the wizard still closes with exit set.
        /// </summary>
        private void fineButton_Click(object sender, EventArgs e)
        {
            Form frm;
            bool saveParenti = false;
            MySqlCommand cmd;
            bool creaContrattoPadre = false, creaContrattoMadre = false;

            // PRIMO CONTROLLO 
            if (!uc.contrattoSezione.checkData())
            {
                return;
            }

            // Subscriber index 0 means the father signs and index 1 the mother, and each matters
            // only when contract creation is checked.
            if (uc.contrattoSezione.sottoscrittore.SelectedIndex == 0 && uc.contrattoSezione.creaContratto.Checked)
            {
                creaContrattoPadre = true;
            }

            if (uc.contrattoSezione.sottoscrittore.SelectedIndex == 1 && uc.contrattoSezione.creaContratto.Checked)
            {
                creaContrattoMadre = true;
            }

            // Refuses to continue when the chosen subscriber cannot be linked. That is when the
            // parent's nuovo selector is at index 2, or when it is at index 1 (for the father) or
            // any index other than 0 (for the mother) with an empty nomeCognomeBox Tag.
            if (creaContrattoPadre)
            {
                if (uc.padre.nuovo.SelectedIndex == 2 || (uc.padre.nuovo.SelectedIndex == 1 && (uc.padre.nomeCognomeBox.Tag == null || uc.padre.nomeCognomeBox.Tag.ToString().Length <= 0)))
                {
                    MessageBox.Show(WizardIscrizioneBimboResource.contrattoSottoscrittorePadreAssente, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            if (creaContrattoMadre)
            {
                if (uc.madre.nuovo.SelectedIndex == 2 || (uc.madre.nuovo.SelectedIndex != 0 && (uc.madre.nomeCognomeBox.Tag == null || uc.madre.nomeCognomeBox.Tag.ToString().Length <= 0)))
                {
                    MessageBox.Show(WizardIscrizioneBimboResource.contrattoSottoscrittoreMadreAssente, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Checked before any save so that a Contratti window already in edit mode blocks the
            // wizard while nothing has been written yet. The check only runs when the parent form
            // is named MainForm.
            if (uc.contrattoSezione.creaContratto.Checked)
            {
                // SE CI SONO LE CONDIZIONI RICHIAMA FUNZIONE DI CALL BACK
                frm = this.ParentForm;
                if (frm.Name.CompareTo("MainForm") == 0)
                {
                    // SALVA RIFERIMENTO A FINESTRA DI DESTINAZIONE E CONTROLLA SE ASSENTE O IN STATO DI EDIT
                    Contratti winContratti = null;
                    Form[] frms = frm.MdiChildren;
                    foreach (Form frmc in frms)
                    {
                        if (frmc is Contratti)
                        {
                            winContratti = (Contratti)frmc;
                            frmc.WindowState = FormWindowState.Normal;
                            break;
                        }
                    }

                    // SE PRESENTE E IN STATO DI MODIFICA AVVISA DELL'IMPOSSIBILITA DI CONDIVIDERE LO STATO DI EDIT
                    if (winContratti != null && winContratti.Edit_State)
                    {
                        MessageBox.Show(WizardIscrizioneBimboResource.contrattoApertoInModificaError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        winContratti.Show();
                        winContratti.Activate();
                        return;
                    }
                }
            }

            // ESEGUE SALVATAGGIO E CONTROLLO
            String bimboID = uc.bimbo.saveData();
            // A null ID from the child panel stops everything, because the parent links, SMS
            // update and section all need bimboID.
            if (bimboID == null)
            {
                MessageBox.Show(WizardIscrizioneBimboResource.saveBimboError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // saveData has three outcomes: null counts as a failed save, an empty string means
            // there is no parent row to link, and a non-empty ID gets a parentele row.
            String padreID = uc.padre.saveData();
            if (padreID == null)
            {
                saveParenti = true;
            }
            else if (padreID.Length > 0)
            {
                // Salvaggio: parentela padre
                cmd = new MySqlCommand("INSERT INTO parentele VALUES(?adultoID, ?bimboID, 'Padre', '', 'papà', ?autorizzato, ?webAccess, '0')");
                cmd.Parameters.AddWithValue("?adultoID", padreID);
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                
                // Both the authorized flag and web access follow the child panel's autPadre
                // checkbox: '1' and '1' when checked, '0' and '0' otherwise.
                if (uc.bimbo.autPadre.Checked)
                {
                    cmd.Parameters.AddWithValue("?autorizzato", '1');
                    cmd.Parameters.AddWithValue("?webAccess", '1');
                }
                else 
                {
                    cmd.Parameters.AddWithValue("?autorizzato", '0');
                    cmd.Parameters.AddWithValue("?webAccess", '0');
                }

                if (!database.insert(cmd))
                {
                    saveParenti = true;
                }
            }
            
            String madreID = uc.madre.saveData();
            if (madreID == null)
            {
                saveParenti = true;
            }
            else if (madreID.Length > 0)
            {
                // Salvaggio: parentela madre
                cmd = new MySqlCommand("INSERT INTO parentele VALUES(?adultoID, ?bimboID, 'Madre', '', 'mamma', ?autorizzato, ?webAccess, '0')");
                cmd.Parameters.AddWithValue("?adultoID", madreID);
                cmd.Parameters.AddWithValue("?bimboID", bimboID);

                if (uc.bimbo.autMadre.Checked)
                {
                    cmd.Parameters.AddWithValue("?autorizzato", '1');
                    cmd.Parameters.AddWithValue("?webAccess", '1');
                }
                else
                {
                    cmd.Parameters.AddWithValue("?autorizzato", '0');
                    cmd.Parameters.AddWithValue("?webAccess", '0');
                }

                if (!database.insert(cmd))
                {
                    saveParenti = true;
                }
            }
            // A null parent ID produces that parent's own warning. When both IDs are non-null,
            // saveParenti can only have been set by a failed parentele insert, so the generic
            // parentele warning is shown instead.
            if (saveParenti)
            {
                if (padreID == null)
                {
                    MessageBox.Show(WizardIscrizioneBimboResource.padreNotSave, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (madreID == null)
                {
                    MessageBox.Show(WizardIscrizioneBimboResource.madreNotSave, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (padreID != null && madreID != null)
                {
                    MessageBox.Show(WizardIscrizioneBimboResource.parenteleNotSave, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The child panel chooses the SMS recipient from the saved parent IDs; a null result
            // leaves adultoSMS untouched. The update's result is not checked.
            String adultoSMSID = uc.bimbo.getDestComunicazioniID(padreID, madreID);
            if (adultoSMSID != null)
            {
                cmd = new MySqlCommand("UPDATE bimbi SET adultoSMS=?adultoSMS WHERE ID=?bimboID");
                cmd.Parameters.AddWithValue("?adultoSMS", adultoSMSID);
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                database.update(cmd);
            }
            
            if (!uc.contrattoSezione.saveDataSezione(bimboID))
            {
                // The same section failure is worded per product: the Nido version refers to a
                // group and other versions to a section.
                if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                {
                    MessageBox.Show(WizardIscrizioneBimboResource.sezioneGruppoNotSave, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(WizardIscrizioneBimboResource.sezioneSezioneNotSave, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // STAMPE SE RICHIESTO
            if (MessageBox.Show(WizardIscrizioneBimboResource.autoStampe, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // contrattoID is passed as null because the contract does not exist yet, so
                // contract templates produce nothing here.
                autoStampe(bimboID, padreID, madreID, null);
            }

            // MESSAGGIO DI COMPLETAMENTO
            if (!uc.contrattoSezione.creaContratto.Checked)
            {
                MessageBox.Show(WizardIscrizioneBimboResource.theEnd, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (creaContrattoPadre && (padreID == null || padreID.Length <= 0))
            {
                MessageBox.Show(WizardIscrizioneBimboResource.contrattoSottoscrittorePadreNotSave, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (creaContrattoMadre && (madreID == null || madreID.Length <= 0))
            {
                MessageBox.Show(WizardIscrizioneBimboResource.contrattoSottoscrittoreMadreNotSave, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(WizardIscrizioneBimboResource.theEnd_AvvioContratto, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                avvioContrattiInsert(bimboID, uc.contrattoSezione.getSottoscrittoreID(padreID, madreID));
            }

            // Set just before Close so FormClosing does not ask for confirmation after a completed
            // enrollment.
            exit = true;
            this.Close();
        }

        /// <summary>
        /// Opens the Contratti MDI child and starts a new contract pre-filled with the child and
        /// subscriber. It does nothing unless the parent form is named MainForm. An existing window
        /// is reused and restored; otherwise one is created and given the database. If the window
        /// is in edit mode, it is only shown with a message and no data is passed.
        /// </summary>
        private void avvioContrattiInsert(String bimboID, String sottoscrittoreID)
        {
            Form frm;

            // SE CI SONO LE CONDIZIONI RICHIAMA FUNZIONE DI CALL BACK
            frm = this.ParentForm;
            if (frm.Name.CompareTo("MainForm") != 0)
            {
                return;
            }

            // CARICA FORM ATTESA
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // SALVA RIFERIMENTO A FINESTRA DI DESTINAZIONE E CONTROLLA SE ASSENTE O IN STATO DI EDIT
            Contratti win = null;
            Form[] frms = frm.MdiChildren;
            foreach (Form frmc in frms)
            {
                if (frmc is Contratti)
                {
                    win = (Contratti)frmc;
                    frmc.WindowState = FormWindowState.Normal;
                    break;
                }
            }

            // SE ASSENTE FINESTRA DI DESTINAZIONE LA CREA
            if (win == null)
            {
                // Only a window created here needs setDatabase; a reused window already has its
                // own connection.
                win = new Contratti();
                win.MdiParent = frm;
                win.setDatabase(database);
            }

            // CHIUDE FORM ATTESA
            attesa.Close();

            // SE PRESENTE E IN STATO DI MODIFICA AVVISA DELL'IMPOSSIBILITA DI CONDIVIDERE LO STATO DI EDIT
            if (win.Edit_State)
            {
                MessageBox.Show(WizardIscrizioneBimboResource.contrattoApertoInModifica, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                win.Show();
                win.Activate();
                return;
            }

            // ALTRIMENTI ESEGUE IL PASSAGGIO DI DATI
            win.Show();
            win.Activate();
            // Called after Show and Activate so that the data arrives in a window that is already
            // visible.
            win.setNewFromWizard(bimboID, sottoscrittoreID);
        }
        #endregion
    }
}
