/*
 * Lets the user pick a site from the DatabaseSelect list, connect to it, and on success store the
 * host, schema, user and password through OpzioniUtils. The private closeOk flag controls closing:
 * FormClosing cancels every close until connettiButton_Click has connected or esciButton_Click has
 * run. Once a close is allowed, the site list as edited in DatabaseSelect is saved, unless
 * getDatabaseList returns null, which keeps the form open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using InfoNido;

namespace InfoAsiloComponents
{
    public class DatabaseSelectForm : Form
    {

        #region interfaccia grafica
        private System.ComponentModel.IContainer components;
        private DatabaseSelect databaseSelect;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Button esciButton;
        private System.Windows.Forms.Button connettiButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSelectForm));
            this.message = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.esciButton = new System.Windows.Forms.Button();
            this.connettiButton = new System.Windows.Forms.Button();
            this.databaseSelect = new InfoAsiloComponents.DatabaseSelect();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
         this.SuspendLayout();
         this.message.Location = new System.Drawing.Point(96, 45);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(348, 39);
            this.message.TabIndex = 5;
            this.message.Text = "Seleziona dalla lista in basso la sede a cui connetterti e premi il pulsante Conne" +
                "tti. Le voci in lista possono essere modificate utilizzando gli appositi pulsanti" +
                " laterali.";
            this.pictureBox1.Image = global::InfoAsiloComponents.Properties.Resources.OpzioniSistema_Asilo;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(77, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(95, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(313, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Selezione sede (Database di sistema)";
            this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label47.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label47.Location = new System.Drawing.Point(12, 415);
            this.label47.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(432, 2);
            this.label47.TabIndex = 85;
            this.esciButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.esciButton.AutoSize = true;
            this.esciButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.esciButton.Image = ((System.Drawing.Image)(resources.GetObject("esciButton.Image")));
            this.esciButton.Location = new System.Drawing.Point(285, 427);
            this.esciButton.Name = "esciButton";
            this.esciButton.Size = new System.Drawing.Size(75, 30);
            this.esciButton.TabIndex = 86;
            this.esciButton.Text = "Esci";
            this.esciButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.esciButton.UseVisualStyleBackColor = true;
            this.esciButton.Click += new System.EventHandler(this.esciButton_Click);
            this.connettiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.connettiButton.AutoSize = true;
            this.connettiButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.connettiButton.Image = global::InfoAsiloComponents.Properties.Resources.Conferma_small;
            this.connettiButton.Location = new System.Drawing.Point(366, 427);
            this.connettiButton.Name = "connettiButton";
            this.connettiButton.Size = new System.Drawing.Size(78, 30);
            this.connettiButton.TabIndex = 87;
            this.connettiButton.Text = "Connetti";
            this.connettiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.connettiButton.UseVisualStyleBackColor = true;
            this.connettiButton.Click += new System.EventHandler(this.connettiButton_Click);
            this.databaseSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.databaseSelect.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.databaseSelect.Location = new System.Drawing.Point(12, 112);
            this.databaseSelect.Name = "databaseSelect";
            this.databaseSelect.Size = new System.Drawing.Size(432, 294);
            this.databaseSelect.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(456, 469);
            this.Controls.Add(this.connettiButton);
            this.Controls.Add(this.esciButton);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.message);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.databaseSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selezione sede";
            this.Shown += new System.EventHandler(this.DatabaseSelectForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DatabaseSelectForm_FormClosing);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

        }


        #endregion


        public DatabaseSelectForm()
        {
            InitializeComponent();
            closeOk = false;
        }


        /// <summary>
        /// The site list is loaded when the form is first shown, not in the constructor.
        /// </summary>
        private void DatabaseSelectForm_Shown(object sender, EventArgs e)
        {
            this.Text = InfoNido.SoftwareUtils.getNameVersion() + " - Selezione sede";
            databaseSelect.loadDatabaseList();
        }


        /// <summary>
        /// Set to true only after a successful connection or by Esci. Because connettiButton
        /// carries DialogResult.OK, WinForms tries to close the form after every click, so
        /// FormClosing needs this flag to reject that close when the connection fails.
        /// </summary>
        private bool closeOk;
        private void DatabaseSelectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!closeOk)
            {
                e.Cancel = true;
                return;
            }

            // A null list cancels the close, even when the user pressed Esci.
            string newList = databaseSelect.getDatabaseList();
            if (newList == null)
            {
                e.Cancel = true;
                return;
            }

            InfoNido.OpzioniUtils.setValue("database", "selectList", newList);
        }


        private void connettiButton_Click(object sender, EventArgs e)
        {
            // Reset so that any early return below leaves the close blocked.
            closeOk = false;
            InfoNidoDB db = new InfoNidoDB();

            string[] settingsParam = databaseSelect.getSelectedSite();

            if (settingsParam == null)
            {
                MessageBox.Show(Properties.Resources.databaseSelectUnselect,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
               return;
            }

            // A one-element array holds only the version, not connection data.
            if (settingsParam.Length == 1)
            {
                // se viene restituita solo la versione, significa che abbiamo aggiunto/modificato una sede
                // senza selezionare una sede già esistente per la connessione.
                // rimango in questa finestra e aspetto che scelga un'altra sede.
                return;
            }

            // The wait form is shown non-modally and refreshed so it paints before Connect blocks
            // the thread.
            Attesa f = new Attesa();
            f.Show();
            f.Refresh();
            // The array is ordered host, schema, user, password, as the setValue calls below show,
            // so the indexes are reordered to match Connect.
            bool connected = db.Connect(settingsParam[0], settingsParam[2], settingsParam[3], settingsParam[1]);
            f.Close();

            // Only GENERAL_ERROR and DBCLOSE keep the form open; any other failed status falls
            // through and the settings are saved anyway.
            if (!connected && (db.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.GENERAL_ERROR ||
                db.LastConnectResultStatus == InfoNidoDB.ConnectResultStatus.DBCLOSE))
            {
                MessageBox.Show(Properties.Resources.databaseSelectConnectionError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            InfoNido.OpzioniUtils.setValue("database", "host", settingsParam[0]);
            InfoNido.OpzioniUtils.setValue("database", "schema", settingsParam[1]);
            InfoNido.OpzioniUtils.setValue("database", "user", settingsParam[2]);
            InfoNido.OpzioniUtils.setValue("database", "pass", settingsParam[3]);

            closeOk = true;
            Close();
        }


        /// <summary>
        /// Only unlocks closing; the button's DialogResult.Cancel closes the form, and FormClosing
        /// still saves the site list.
        /// </summary>
        private void esciButton_Click(object sender, EventArgs e)
        {
            closeOk = true;
        }
    }
}
