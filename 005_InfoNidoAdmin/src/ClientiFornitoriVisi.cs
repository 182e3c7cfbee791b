/*
 * Shows a single client/supplier record in a fixed dialog built around an embedded search control.
 * Callers set the database and the record id, then show the form. Load passes the database to the
 * search control and, if the module and permission checks both pass, loads the id and runs the
 * search at once. Shown repeats the same checks and, if either fails, hides the form, explains why
 * in a message and closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    public class ClientiFornitoriVisi : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private clientiFornitoriSearch clientiFornitoriSearch;

        private Button chiudiButton;

        private InfoNidoDB database;
        /// <summary>
        /// Holds the value given to setId; Load forwards it unchanged to the search control's
        /// setVisi.
        /// </summary>
        private string form_id;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClientiFornitoriVisi));
            this.chiudiButton = new System.Windows.Forms.Button();
            this.clientiFornitoriSearch = new clientiFornitoriSearch();
            this.SuspendLayout();
            // 
            // chiudiButton
            // 
            this.chiudiButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.Location = new System.Drawing.Point(476, 487);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(81, 32);
            this.chiudiButton.TabIndex = 3;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // clientiFornitoriSearch
            // 
            this.clientiFornitoriSearch.BackColor = System.Drawing.Color.Transparent;
            this.clientiFornitoriSearch.Location = new System.Drawing.Point(12, 12);
            this.clientiFornitoriSearch.Name = "clientiFornitoriSearch";
            this.clientiFornitoriSearch.Padding = new System.Windows.Forms.Padding(8);
            this.clientiFornitoriSearch.Size = new System.Drawing.Size(545, 469);
            this.clientiFornitoriSearch.TabIndex = 0;
            // 
            // ClientiFornitoriVisi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 531);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.clientiFornitoriSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClientiFornitoriVisi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Visualizza scheda Cliente/Fornitore";
            this.Load += new System.EventHandler(this.ClientiFornitoriVisi_Load);
            this.Shown += new System.EventHandler(this.ClientiFornitoriVisi_Shown);
            this.ResumeLayout(false);
        }

        public ClientiFornitoriVisi()
        {
            InitializeComponent();
        }

        #region "Set Database e Id"
        /// <summary>
        /// Imposta il Database da utilizzare nella maschera
        /// </summary>
        /// <param name="db">Database da utilizzare</param>
        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        /// <summary>
        /// Imposta l'id del cliente da presentare all'apertura della maschera
        /// </summary>
        /// <param name="id">Id del cliente</param>
        public void setId(string id)
        {
            this.form_id = id;
        }
        #endregion

        #region "Load e Shown"
        /// <summary>
        /// setDatabase and setId must be called before the form is shown, because Load passes both
        /// to the search control and, when access is allowed, runs the search right away.
        /// </summary>
        private void ClientiFornitoriVisi_Load(object sender, EventArgs e)
        {
            this.clientiFornitoriSearch.setDatabase(this.database);
            // This uses the same condition as Shown, so when access is denied no query runs here
            // and Shown closes the form instead.
            if (MainForm.moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(this.database, LoginUtils.PermessiAdmin.ClientiFornitori))
            {
                this.clientiFornitoriSearch.setVisi(this.form_id);
                this.clientiFornitoriSearch.executeSearch();
            }
        }

        private void ClientiFornitoriVisi_Shown(object sender, EventArgs e)
        {
            // This runs on Shown, after Load. Access needs both the registry
            // module active and the client-management permission.
            if (!MainForm.moduliAttivi.anagrafiche || !LoginUtils.checkPermessoCurr(this.database, LoginUtils.PermessiAdmin.ClientiFornitori))
            {
                // Hiding and repainting first keeps the empty dialog from staying on screen behind
                // the message box.
                this.Visible = false;
                this.Refresh();

                // The module check comes first, so the permission message appears only when the
                // module is active; either text has its "$$$" placeholder replaced by the window
                // title.
                if (!MainForm.moduliAttivi.anagrafiche)
                {
                    MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                this.Close();

                return;
            }
        }
        #endregion

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
