/*
 * A wizard page where the user chooses whether to create a contract and who signs it, and whether
 * to enrol the child in a section or group. A section is picked in a SezioniSelect dialog: its
 * selezionaId event stores the chosen ID in nomeSezione.Tag, then a database lookup fills in the
 * name and activity dates. setDatabase must be called before either button is used, because both
 * the lookup and the dialogs use that connection. The host then calls checkData to validate,
 * getSottoscrittoreID to turn the signer choice into a parent ID, and saveDataSezione with the new
 * child's ID to write the enrolment row. Captions and tooltips say "gruppo" or "sezione" depending
 * on SoftwareUtils.checkVersion().
 */
using InfoNido;
using InfoAsiloComponents;
using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;

namespace InfoNido_Admin
{
    public class WizardIscrizioneBimboContrattoSezione : UserControl
    {
        /// <summary>
        /// Set by setDatabase. Used for the section lookup and the insert, and handed on to the
        /// SezioniSelect and Sezioni windows.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Marks nomeSezione when no section is chosen. checkData clears it on each call, so an old
        /// mark does not remain after a section has been picked.
        /// </summary>
        private ErrorProvider error;

        private System.ComponentModel.IContainer components = null;
        private GroupBox contrattoGroupBox;
        private Label label2;
        public ComboBox sottoscrittore;
        private GroupBox sezioneGB;
        private Button selezionaSezioneButton;
        private Button gestioneSezioneButton;
        private Label dateAttivitaSezioneTitolo;
        private Label dateAttivitaSezione;
        private TextBox nomeSezione;
        public CheckBox creaContratto;
        public CheckBox iscrizioneSezione;

        public WizardIscrizioneBimboContrattoSezione()
        {
            InitializeComponent();

            // Unchecking the box fires creaContratto_CheckedChanged, which also disables
            // contrattoGroupBox. Disabling the box stops the user from turning it back on.
            if (!MainForm.moduliAttivi.contrattualistica)
            {
                this.creaContratto.Checked = false;
                this.creaContratto.Enabled = false;
            }

            ToolTip tt = new ToolTip();
            tt.IsBalloon = false;
            tt.ToolTipIcon = ToolTipIcon.None;
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
            {
                tt.SetToolTip(this.selezionaSezioneButton, "Seleziona un gruppo");
                tt.SetToolTip(this.gestioneSezioneButton, "Apri la scheda Gruppi");
                this.iscrizioneSezione.Text = "Iscrizione ad un gruppo";
            }
            else
            {
                tt.SetToolTip(this.selezionaSezioneButton, "Seleziona una sezione");
                tt.SetToolTip(this.gestioneSezioneButton, "Apri la scheda Sezioni");
                this.iscrizioneSezione.Text = "Iscrizione ad una sezione";
            }

            this.error = new ErrorProvider();
            this.error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // Index 0 is "Padre", so by default getSottoscrittoreID returns the father's ID.
            this.sottoscrittore.SelectedIndex = 0;

            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
            {
                this.sezioneGB.Text = " Gruppo ";
            }
            else
            {
                this.sezioneGB.Text = " Sezione ";
            }
        }

        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        /// <summary>
        /// Returns false only when enrolment is checked, no section ID is stored, and the user
        /// answers No to the warning. If the user answers Yes, the wizard goes on, and
        /// saveDataSezione then writes nothing.
        /// </summary>
        public bool checkData()
        {
            this.error.Clear();

            if (this.iscrizioneSezione.Checked)
            {
                // Tag stays null until a section is chosen, so the null test must come before
                // ToString.
                if (this.nomeSezione.Tag == null || this.nomeSezione.Tag.ToString().Length == 0)
                {
                    if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                    {
                        this.error.SetError(this.nomeSezione, "Non è stato selezionato alcun gruppo");

                        if (MessageBox.Show(WizardIscrizioneBimboResource.sezioneGruppoNoSelectionAllert, this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        this.error.SetError(this.nomeSezione, "Non è stata selezionata alcuna sezione");

                        if (MessageBox.Show(WizardIscrizioneBimboResource.sezioneSezioneNoSelectionAllert, this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Clears the display first, so an old name and old dates do not stay on screen when the
        /// lookup finds no row. It is called only from sezione_selezionaId, after Tag has been set.
        /// </summary>
        private void selezioneSezioneRefresh()
        {
            this.nomeSezione.Text = "";
            this.dateAttivitaSezione.Text = "";
            this.dateAttivitaSezioneTitolo.Visible = false;

            if (this.nomeSezione.Tag.ToString().Length > 0)
            {
                MySqlCommand cmd = new MySqlCommand("SELECT nome, dataInizio, dataFine FROM sezioni WHERE ID=?id");
                cmd.Parameters.AddWithValue("?id", this.nomeSezione.Tag.ToString());

                InfoNidoResult result = this.database.getResult(cmd);
                if (result.dataTable.Rows.Count > 0)
                {
                    this.nomeSezione.Text = result.dataTable.Rows[0]["nome"].ToString();
                    // Shows the start and end dates in short date format, joined by " - ".
                    this.dateAttivitaSezione.Text = ((DateTime)result.dataTable.Rows[0]["dataInizio"]).ToShortDateString() + " - " + ((DateTime)result.dataTable.Rows[0]["dataFine"]).ToShortDateString();
                    this.dateAttivitaSezioneTitolo.Visible = true;
                }
            }
        }

        /// <summary>
        /// Matches the visible item text. "Altro" matches neither case and gives null.
        /// </summary>
        public string getSottoscrittoreID(string padreID, string madreID)
        {
            if (this.sottoscrittore.Text == "Padre")
            {
                return padreID;
            }
            else if (this.sottoscrittore.Text == "Madre")
            {
                return madreID;
            }
            return null;
        }

        /// <summary>
        /// Uses only Tag to decide. With no section stored it returns true without writing
        /// anything, so a skipped enrolment does not count as a failed save.
        /// </summary>
        public bool saveDataSezione(string bimboID)
        {
            if (this.nomeSezione.Tag == null || this.nomeSezione.Tag.ToString().Length == 0)
            {
                return true;
            }
            else
            {
                // The insert has no column list, so the values must follow the table's column
                // order: child ID, section ID, then an empty string.
                MySqlCommand cmd = new MySqlCommand("INSERT INTO bimbiSezioni VALUES(?bimboID, ?sezioneID, '')");
                cmd.Parameters.AddWithValue("?bimboID", bimboID);
                cmd.Parameters.AddWithValue("?sezioneID", this.nomeSezione.Tag.ToString());
                return this.database.insert(cmd);
            }
        }

        /// PULSANTI

        private void selezionaSezioneButton_Click(object sender, EventArgs e)
        {
            // Refresh makes the waiting window paint before the dialog is built. It is closed
            // before ShowDialog so that it does not stay open behind the modal window.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            SezioniSelect sezioni = new SezioniSelect();
            sezioni.setDatabase(this.database);
            // The handler closes the dialog itself through args.window.
            sezioni.selezionaId += new EventHandler(this.sezione_selezionaId);

            attesa.Close();

            sezioni.ShowDialog();
        }

        private void sezione_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs args = (SelectEventArgs)e;
            this.nomeSezione.Tag = args.id;

            // Closing the window ends the ShowDialog call in selezionaSezioneButton_Click, and the
            // refresh below then shows the choice.
            args.window.Close();

            this.selezioneSezioneRefresh();
        }

        private void gestioneSezioneButton_Click(object sender, EventArgs e)
        {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // An already open Sezioni window is restored from minimized and brought forward
            // instead of opening a second one. This requires the parent form to be an MDI child.
            Form[] finestre = this.ParentForm.MdiParent.MdiChildren;
            foreach (Form f in finestre)
            {
                if (f is Sezioni)
                {
                    f.WindowState = FormWindowState.Normal;
                    f.Activate();

                    attesa.Close();
                    return;
                }
            }
            // If no Sezioni window is open, a new one is created under the same MDI parent and
            // shares this database connection.
            Sezioni win = new Sezioni();
            win.MdiParent = this.ParentForm.MdiParent;
            win.setDatabase(this.database);
            win.Show();

            attesa.Close();

        }

        private void creaContratto_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group box also disables the signer combo box inside it.
            this.contrattoGroupBox.Enabled = this.creaContratto.Checked;
        }

        private void iscrizioneSezione_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group box also disables both buttons, so no section can be picked
            // while enrolment is off.
            this.sezioneGB.Enabled = this.iscrizioneSezione.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardIscrizioneBimboContrattoSezione));
            this.contrattoGroupBox = new System.Windows.Forms.GroupBox();
            this.sottoscrittore = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.sezioneGB = new System.Windows.Forms.GroupBox();
            this.nomeSezione = new System.Windows.Forms.TextBox();
            this.dateAttivitaSezione = new System.Windows.Forms.Label();
            this.dateAttivitaSezioneTitolo = new System.Windows.Forms.Label();
            this.selezionaSezioneButton = new System.Windows.Forms.Button();
            this.gestioneSezioneButton = new System.Windows.Forms.Button();
            this.creaContratto = new System.Windows.Forms.CheckBox();
            this.iscrizioneSezione = new System.Windows.Forms.CheckBox();
            this.contrattoGroupBox.SuspendLayout();
            this.sezioneGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // contrattoGroupBox
            // 
            this.contrattoGroupBox.Controls.Add(this.sottoscrittore);
            this.contrattoGroupBox.Controls.Add(this.label2);
            this.contrattoGroupBox.Location = new System.Drawing.Point(3, 5);
            this.contrattoGroupBox.Name = "contrattoGroupBox";
            this.contrattoGroupBox.Size = new System.Drawing.Size(506, 60);
            this.contrattoGroupBox.TabIndex = 0;
            this.contrattoGroupBox.TabStop = false;
            this.contrattoGroupBox.Text = " Contratto ";
            // 
            // sottoscrittore
            // 
            this.sottoscrittore.DisplayMember = "0";
            this.sottoscrittore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sottoscrittore.FormattingEnabled = true;
            this.sottoscrittore.Items.AddRange(new object[] {
            "Padre",
            "Madre",
            "Altro"});
            this.sottoscrittore.Location = new System.Drawing.Point(88, 26);
            this.sottoscrittore.Name = "sottoscrittore";
            this.sottoscrittore.Size = new System.Drawing.Size(139, 21);
            this.sottoscrittore.TabIndex = 169;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 29);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 168;
            this.label2.Text = "Sottoscrittore:";
            // 
            // sezioneGB
            // 
            this.sezioneGB.Controls.Add(this.nomeSezione);
            this.sezioneGB.Controls.Add(this.dateAttivitaSezione);
            this.sezioneGB.Controls.Add(this.dateAttivitaSezioneTitolo);
            this.sezioneGB.Controls.Add(this.selezionaSezioneButton);
            this.sezioneGB.Controls.Add(this.gestioneSezioneButton);
            this.sezioneGB.Location = new System.Drawing.Point(3, 76);
            this.sezioneGB.Name = "sezioneGB";
            this.sezioneGB.Size = new System.Drawing.Size(506, 51);
            this.sezioneGB.TabIndex = 1;
            this.sezioneGB.TabStop = false;
            this.sezioneGB.Text = " Sezione ";
            // 
            // nomeSezione
            // 
            this.nomeSezione.Location = new System.Drawing.Point(8, 23);
            this.nomeSezione.Name = "nomeSezione";
            this.nomeSezione.ReadOnly = true;
            this.nomeSezione.Size = new System.Drawing.Size(121, 20);
            this.nomeSezione.TabIndex = 173;
            // 
            // dateAttivitaSezione
            // 
            this.dateAttivitaSezione.AutoSize = true;
            this.dateAttivitaSezione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateAttivitaSezione.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dateAttivitaSezione.Location = new System.Drawing.Point(302, 26);
            this.dateAttivitaSezione.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.dateAttivitaSezione.Name = "dateAttivitaSezione";
            this.dateAttivitaSezione.Size = new System.Drawing.Size(16, 13);
            this.dateAttivitaSezione.TabIndex = 171;
            this.dateAttivitaSezione.Text = "   ";
            // 
            // dateAttivitaSezioneTitolo
            // 
            this.dateAttivitaSezioneTitolo.AutoSize = true;
            this.dateAttivitaSezioneTitolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateAttivitaSezioneTitolo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dateAttivitaSezioneTitolo.Location = new System.Drawing.Point(231, 26);
            this.dateAttivitaSezioneTitolo.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.dateAttivitaSezioneTitolo.Name = "dateAttivitaSezioneTitolo";
            this.dateAttivitaSezioneTitolo.Size = new System.Drawing.Size(67, 13);
            this.dateAttivitaSezioneTitolo.TabIndex = 169;
            this.dateAttivitaSezioneTitolo.Text = "Date attività:";
            this.dateAttivitaSezioneTitolo.Visible = false;
            // 
            // selezionaSezioneButton
            // 
            this.selezionaSezioneButton.AutoSize = true;
            this.selezionaSezioneButton.Image = ((System.Drawing.Image)(resources.GetObject("selezionaSezioneButton.Image")));
            this.selezionaSezioneButton.Location = new System.Drawing.Point(149, 22);
            this.selezionaSezioneButton.Name = "selezionaSezioneButton";
            this.selezionaSezioneButton.Size = new System.Drawing.Size(22, 22);
            this.selezionaSezioneButton.TabIndex = 152;
            this.selezionaSezioneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.selezionaSezioneButton.UseVisualStyleBackColor = true;
            this.selezionaSezioneButton.Click += new System.EventHandler(this.selezionaSezioneButton_Click);
            // 
            // gestioneSezioneButton
            // 
            this.gestioneSezioneButton.Image = global::InfoNido_Admin.Properties.Resources.Sezioni_smallp2;
            this.gestioneSezioneButton.Location = new System.Drawing.Point(173, 22);
            this.gestioneSezioneButton.Name = "gestioneSezioneButton";
            this.gestioneSezioneButton.Size = new System.Drawing.Size(22, 22);
            this.gestioneSezioneButton.TabIndex = 153;
            this.gestioneSezioneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.gestioneSezioneButton.UseVisualStyleBackColor = true;
            this.gestioneSezioneButton.Click += new System.EventHandler(this.gestioneSezioneButton_Click);
            // 
            // creaContratto
            // 
            this.creaContratto.AutoSize = true;
            this.creaContratto.Checked = true;
            this.creaContratto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.creaContratto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.creaContratto.Location = new System.Drawing.Point(12, 4);
            this.creaContratto.Name = "creaContratto";
            this.creaContratto.Size = new System.Drawing.Size(164, 17);
            this.creaContratto.TabIndex = 153;
            this.creaContratto.Text = "Crea un nuovo contratto";
            this.creaContratto.UseVisualStyleBackColor = true;
            this.creaContratto.CheckedChanged += new System.EventHandler(this.creaContratto_CheckedChanged);
            // 
            // iscrizioneSezione
            // 
            this.iscrizioneSezione.AutoSize = true;
            this.iscrizioneSezione.Checked = true;
            this.iscrizioneSezione.CheckState = System.Windows.Forms.CheckState.Checked;
            this.iscrizioneSezione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iscrizioneSezione.Location = new System.Drawing.Point(13, 75);
            this.iscrizioneSezione.Name = "iscrizioneSezione";
            this.iscrizioneSezione.Size = new System.Drawing.Size(237, 17);
            this.iscrizioneSezione.TabIndex = 154;
            this.iscrizioneSezione.Text = "Iscrizione ad una sezione/ un gruppo";
            this.iscrizioneSezione.UseVisualStyleBackColor = true;
            this.iscrizioneSezione.CheckedChanged += new System.EventHandler(this.iscrizioneSezione_CheckedChanged);
            // 
            // WizardIscrizioneBimboContrattoSezione
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iscrizioneSezione);
            this.Controls.Add(this.creaContratto);
            this.Controls.Add(this.sezioneGB);
            this.Controls.Add(this.contrattoGroupBox);
            this.Name = "WizardIscrizioneBimboContrattoSezione";
            this.Size = new System.Drawing.Size(512, 320);
            this.contrattoGroupBox.ResumeLayout(false);
            this.contrattoGroupBox.PerformLayout();
            this.sezioneGB.ResumeLayout(false);
            this.sezioneGB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
