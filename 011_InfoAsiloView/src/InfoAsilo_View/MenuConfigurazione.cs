/*
 * Configuration menu that opens the options, licence registration and renewal, RFID tag
 * assignment, about box and remote assistance program, or shuts the program down. The caller must
 * call setDatabase and setMainForm and set an Owner before showing it. Load reads Owner.TopMost,
 * the options form receives Owner cast to MainForm, and exit casts mainForm to MainForm. The same
 * database reference is handed unchanged to the licence, adult selection and RFID forms it opens.
 * The mouse cursor is visible only while the menu is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;
using InfoAsilo_View.Properties;

using System.Diagnostics;
using InfoAsiloComponents;

namespace InfoAsilo_View
{
    public class MenuConfigurazione : Form
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.opzioniButton = new System.Windows.Forms.Button();
            this.assistenzaButton = new System.Windows.Forms.Button();
            this.infoButton = new System.Windows.Forms.Button();
            this.esciButton = new System.Windows.Forms.Button();
            this.rinnovaLicButton = new System.Windows.Forms.Button();
            this.chiudiButton = new System.Windows.Forms.Button();
            this.registraLicButton = new System.Windows.Forms.Button();
            this.assTagRFIDButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // opzioniButton
            // 
            this.opzioniButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opzioniButton.Image = global::InfoAsilo_View.Properties.Resources.opzioni_big;
            this.opzioniButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.opzioniButton.Location = new System.Drawing.Point(12, 12);
            this.opzioniButton.Name = "opzioniButton";
            this.opzioniButton.Size = new System.Drawing.Size(185, 70);
            this.opzioniButton.TabIndex = 2;
            this.opzioniButton.Text = "Opzioni";
            this.opzioniButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.opzioniButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.opzioniButton.UseVisualStyleBackColor = true;
            this.opzioniButton.Click += new System.EventHandler(this.opzioniButton_Click);
            // 
            // assistenzaButton
            // 
            this.assistenzaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assistenzaButton.Image = global::InfoAsilo_View.Properties.Resources.assistenzaRemota_big;
            this.assistenzaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.assistenzaButton.Location = new System.Drawing.Point(12, 164);
            this.assistenzaButton.Name = "assistenzaButton";
            this.assistenzaButton.Size = new System.Drawing.Size(185, 70);
            this.assistenzaButton.TabIndex = 4;
            this.assistenzaButton.Text = "Assistenza remota";
            this.assistenzaButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.assistenzaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.assistenzaButton.UseVisualStyleBackColor = true;
            this.assistenzaButton.Click += new System.EventHandler(this.assistenzaButton_Click);
            // 
            // infoButton
            // 
            this.infoButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoButton.Image = global::InfoAsilo_View.Properties.Resources.info_big;
            this.infoButton.Location = new System.Drawing.Point(203, 164);
            this.infoButton.Name = "infoButton";
            this.infoButton.Size = new System.Drawing.Size(185, 70);
            this.infoButton.TabIndex = 6;
            this.infoButton.Text = "Informazioni";
            this.infoButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.infoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.infoButton.UseVisualStyleBackColor = true;
            this.infoButton.Click += new System.EventHandler(this.infoButton_Click);
            // 
            // esciButton
            // 
            this.esciButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.esciButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.esciButton.Image = global::InfoAsilo_View.Properties.Resources.shutdown_big;
            this.esciButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.esciButton.Location = new System.Drawing.Point(203, 270);
            this.esciButton.Name = "esciButton";
            this.esciButton.Size = new System.Drawing.Size(185, 70);
            this.esciButton.TabIndex = 1;
            this.esciButton.Text = "Esci";
            this.esciButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.esciButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.esciButton.UseVisualStyleBackColor = true;
            this.esciButton.Click += new System.EventHandler(this.esciButton_Click);
            // 
            // rinnovaLicButton
            // 
            this.rinnovaLicButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rinnovaLicButton.Image = global::InfoAsilo_View.Properties.Resources.chiavi_big;
            this.rinnovaLicButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rinnovaLicButton.Location = new System.Drawing.Point(203, 88);
            this.rinnovaLicButton.Name = "rinnovaLicButton";
            this.rinnovaLicButton.Size = new System.Drawing.Size(185, 70);
            this.rinnovaLicButton.TabIndex = 5;
            this.rinnovaLicButton.Text = "Rinnova licenza software";
            this.rinnovaLicButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rinnovaLicButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rinnovaLicButton.UseVisualStyleBackColor = true;
            this.rinnovaLicButton.Click += new System.EventHandler(this.rinnovaLicButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chiudiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.chiudiButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chiudiButton.Image = global::InfoAsilo_View.Properties.Resources.back_big;
            this.chiudiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.Location = new System.Drawing.Point(12, 270);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(185, 70);
            this.chiudiButton.TabIndex = 0;
            this.chiudiButton.Text = "Indietro";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // registraLicButton
            // 
            this.registraLicButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.registraLicButton.Image = global::InfoAsilo_View.Properties.Resources.chiavi_big;
            this.registraLicButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.registraLicButton.Location = new System.Drawing.Point(12, 88);
            this.registraLicButton.Name = "registraLicButton";
            this.registraLicButton.Size = new System.Drawing.Size(185, 70);
            this.registraLicButton.TabIndex = 3;
            this.registraLicButton.Text = "Registra licenza software";
            this.registraLicButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.registraLicButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.registraLicButton.UseVisualStyleBackColor = true;
            this.registraLicButton.Click += new System.EventHandler(this.registraLicButton_Click);
            // 
            // assTagRFIDButton
            // 
            this.assTagRFIDButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assTagRFIDButton.Image = global::InfoAsilo_View.Properties.Resources.RFID_big;
            this.assTagRFIDButton.Location = new System.Drawing.Point(203, 12);
            this.assTagRFIDButton.Name = "assTagRFIDButton";
            this.assTagRFIDButton.Size = new System.Drawing.Size(185, 70);
            this.assTagRFIDButton.TabIndex = 8;
            this.assTagRFIDButton.Text = "Associazione Tag RFID";
            this.assTagRFIDButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.assTagRFIDButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.assTagRFIDButton.UseVisualStyleBackColor = true;
            this.assTagRFIDButton.Click += new System.EventHandler(this.assTagRFIDButton_Click);
            // 
            // MenuConfigurazione
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 352);
            this.ControlBox = false;
            this.Controls.Add(this.assTagRFIDButton);
            this.Controls.Add(this.registraLicButton);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.rinnovaLicButton);
            this.Controls.Add(this.esciButton);
            this.Controls.Add(this.infoButton);
            this.Controls.Add(this.assistenzaButton);
            this.Controls.Add(this.opzioniButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MenuConfigurazione";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MenuConfigurazione_FormClosing);
            this.Load += new System.EventHandler(this.MenuConfigurazione_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Button opzioniButton;
        private Button assistenzaButton;
        private Button infoButton;
        private Button esciButton;
        private Button rinnovaLicButton;
        private Button chiudiButton;
        private Button registraLicButton;
        private Button assTagRFIDButton; 


        /// <summary>
        /// Null until setDatabase is called; passed to every child form that works on data.
        /// </summary>
        InfoNidoDB database;
        /// <summary>
        /// Set through setMainForm; used to minimise the main window and to run its exit routine.
        /// </summary>
        Form mainForm;

        public MenuConfigurazione()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        public void setMainForm(Form Form)
        {
            this.mainForm = Form;
        }

        private void esciButton_Click(object sender, EventArgs e)
        {
            // The exit flag is raised first, then this menu closes, then the main form runs its
            // own exit; mainForm must be a MainForm or the cast throws InvalidCastException.
            Program.exitRun = true;
            this.Close();
            ((MainForm)mainForm).esci();
        }

        private void opzioniButton_Click(object sender, EventArgs e)
        {

            Opzioni menue = new Opzioni();
            menue.setType(Opzioni.Type.NORMAL);
            // Takes Owner rather than mainForm, so the menu must be shown with an owner that is a
            // MainForm.
            menue.setParent((MainForm)Owner);
            menue.ShowDialog();
        }

        private void MenuConfigurazione_Load(object sender, EventArgs e)
        {
            Cursor.Show();
            // Copies the owner's TopMost setting; throws NullReferenceException if the menu is
            // shown without an owner.
            TopMost = Owner.TopMost;
        }

        private void MenuConfigurazione_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cursor.Hide();
        }

        private void infoButton_Click(object sender, EventArgs e)
        {
            AboutBox abb = new AboutBox();
            abb.Owner = this;
            abb.ShowDialog();
        }

        private void assistenzaButton_Click(object sender, EventArgs e)
        {
          // The main window is minimised before the launch and stays minimised even if the start
          // fails.
          mainForm.WindowState = FormWindowState.Minimized;

          ProcessStartInfo process = new ProcessStartInfo();
          // Both the executable and the working directory are in the vnc subfolder of the
          // application's startup folder.
          process.FileName = Application.StartupPath + @"\vnc\InfoAsilo-Assistenza.exe";
          process.WorkingDirectory = Application.StartupPath + @"\vnc";

          // Any failure to start the process shows an error message and writes a local log line
          // instead of propagating.
          try
          {              
            Process.Start(process);
          }
          catch (Exception)
          {
            MessageBox.Show(Resources.assistenzaRemotaTeamViewerError, SoftwareUtils.getNameVersion(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            LogUtils.WriteLocal("ASSISTENZA REMOTA: Errore durante l'avvio di Team Viewer.");
          } 
        }

        private void rinnovaLicButton_Click(object sender, EventArgs e)
        {           
            // In demo mode renewal is refused with an information message and no licence form is
            // opened.
            if (CodLicenzeUtils.checkLocalDemo())                 
            {
              MessageBox.Show(Resources.demoConvalidaLimit, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
              return;                
            }

            AttivazioneLicenza attivazioneForm = new AttivazioneLicenza();
            attivazioneForm.setParent(this);
            attivazioneForm.setClose(AttivazioneLicenza.close.CURRENT);
            attivazioneForm.setDatabase(this.database);
            // Same setup as registration, except the type passed is RINNOVO instead of REG.
            attivazioneForm.setType(AttivazioneLicenza.type.RINNOVO);            
            attivazioneForm.ShowDialog();
        }

        private void registraLicButton_Click(object sender, EventArgs e)
        {
            AttivazioneLicenza attivazioneForm = new AttivazioneLicenza();
            attivazioneForm.setParent(this);
            attivazioneForm.setClose(AttivazioneLicenza.close.CURRENT);
            attivazioneForm.setDatabase(this.database);
            // Unlike renewal, registration has no demo check and always opens the licence form.
            attivazioneForm.setType(AttivazioneLicenza.type.REG);            
            attivazioneForm.ShowDialog();
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void assTagRFIDButton_Click(object sender, EventArgs e)
        {
          AdultiSelectTouch adultiSelTouch = new AdultiSelectTouch();
          adultiSelTouch.setDatabase(this.database);
          adultiSelTouch.Owner = this;
          // This method only opens the adult picker; the handler opens the RFID form after an
          // adult is chosen.
          adultiSelTouch.adultoSelect += assTagRFIDForm_adultoSelect;
          adultiSelTouch.ShowDialog();
        }

        private void assTagRFIDForm_adultoSelect(object sender, EventArgs e)
        {
          // The event args are cast to AdultiSelectTouchEventArgs, so the event must carry that
          // type. The picker is closed from here before the RFID form opens in manage mode for the
          // one chosen adult id.
          AdultiSelectTouchEventArgs adultiSelTouchEventArgs = (AdultiSelectTouchEventArgs)e;
          adultiSelTouchEventArgs.form.Close();

          RFIDForm rfidForm = new RFIDForm();
          rfidForm.setDatabase(this.database);
          rfidForm.Owner = this;
          rfidForm.setManageMode(new string[] { adultiSelTouchEventArgs.id });
          rfidForm.ShowDialog();
        }     
    }
}
