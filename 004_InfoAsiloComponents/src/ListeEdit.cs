/*
 * Modal editor for one of three lists (conti, menu or centri di costo), hosting a
 * listeEditSearchInsert control that does the actual searching and editing. setTipo sets the title
 * and icon and forwards the type, and setDatabase forwards the database; both must be called
 * before ShowDialog, as CentriCostoBox does. The Salva button and closing the window both check
 * insertState for pending edits. DialogResult ends as OK only when nothing is pending or
 * saveModify succeeds, which CentriCostoBox uses to decide whether to reload its list.
 */
using System;
using System.Windows.Forms;
using InfoNido;

namespace InfoAsiloComponents
{
    public class ListeEdit : Form
    {

        #region interfaccia grafica
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel rightFlowLayoutPanel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.FlowLayoutPanel leftFlowLayoutPanel;
        private System.Windows.Forms.Panel backPanel;
        private InfoAsiloComponents.listeEditSearchInsert listeEditSearchInsert;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeEdit));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.rightFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.saveButton = new System.Windows.Forms.Button();
            this.leftFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.backPanel = new System.Windows.Forms.Panel();
            this.listeEditSearchInsert = new InfoAsiloComponents.listeEditSearchInsert();
         this.tableLayoutPanel.SuspendLayout();
         this.rightFlowLayoutPanel.SuspendLayout();
         this.backPanel.SuspendLayout();
         this.SuspendLayout();
         this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.leftFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(562, 40);
            this.tableLayoutPanel.TabIndex = 8;
            this.rightFlowLayoutPanel.AutoSize = true;
            this.rightFlowLayoutPanel.Controls.Add(this.saveButton);
            this.rightFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new System.Drawing.Point(235, 0);
            this.rightFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new System.Drawing.Size(327, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.AutoSize = true;
            this.saveButton.Image = global::InfoAsiloComponents.Properties.Resources.Floppy_small;
            this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveButton.Location = new System.Drawing.Point(254, 3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Padding = new System.Windows.Forms.Padding(2);
            this.saveButton.Size = new System.Drawing.Size(70, 34);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Salva";
            this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            this.leftFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.leftFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.leftFlowLayoutPanel.Name = "leftFlowLayoutPanel";
            this.leftFlowLayoutPanel.Size = new System.Drawing.Size(235, 40);
            this.leftFlowLayoutPanel.TabIndex = 1;
            this.backPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.backPanel.Controls.Add(this.listeEditSearchInsert);
            this.backPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backPanel.Location = new System.Drawing.Point(0, 40);
            this.backPanel.Name = "backPanel";
            this.backPanel.Size = new System.Drawing.Size(562, 355);
            this.backPanel.TabIndex = 9;
            this.listeEditSearchInsert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listeEditSearchInsert.Location = new System.Drawing.Point(0, 0);
            this.listeEditSearchInsert.Name = "listeEditSearchInsert";
            this.listeEditSearchInsert.Padding = new System.Windows.Forms.Padding(7);
            this.listeEditSearchInsert.Size = new System.Drawing.Size(558, 351);
            this.listeEditSearchInsert.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 395);
            this.Controls.Add(this.backPanel);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(578, 354);
            this.Name = "ListeEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conti/Menu/Centri di costo";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ListeEdit_FormClosing);
         this.tableLayoutPanel.ResumeLayout(false);
         this.tableLayoutPanel.PerformLayout();
         this.rightFlowLayoutPanel.ResumeLayout(false);
         this.rightFlowLayoutPanel.PerformLayout();
         this.backPanel.ResumeLayout(false);
         this.ResumeLayout(false);

        }


        #endregion


        #region questa tabella va visualizzata per gestire i seguenti tipi:
        public enum TipoTabella { Conti, Menu, CentriCosto};
        #endregion


        InfoNidoDB database;
        /// <summary>
        /// Set in the constructor to "Nido" or "Materna" and passed to the child control.
        /// </summary>
        public string asiloString; // determinato per generare valori di default nella finestra di ricerca


        private ListeEdit.TipoTabella tipo;

        /// <summary>
        /// Used as the caption of the save prompt shown on close.
        /// </summary>
        private string titoloForm = "Conti";

        public ListeEdit()
        {
            InitializeComponent();
            // Only the VER_INFONIDO_ADMIN version gets "Nido"; every other version gets "Materna".
            if(InfoNido.SoftwareUtils.checkVersion() == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN)
                asiloString= "Nido";
            else
                asiloString= "Materna";
            listeEditSearchInsert.setTipoAsilo(asiloString);
        }


        public void setTipo(ListeEdit.TipoTabella tipoTab)
        {
            tipo = tipoTab;

            // impostazioni grafiche
            if (tipo == TipoTabella.Conti)
            {
                titoloForm = "Conti";
                this.Text = "Conti";
                this.Icon = Properties.Resources.Conti;
            }
            else if (tipo == TipoTabella.Menu)
            {
                titoloForm = "Menu";
                this.Text = "Menu";
                this.Icon = Properties.Resources.Cucina;
            }
            else
            {   // qui va in caso di tipo == TipoTabella.CentriCosto
                titoloForm = "Centri di costo";
                this.Text = "Centri di costo";
                this.Icon = Properties.Resources.CentriCosto;
            }

            listeEditSearchInsert.setTipo(tipo);
        }


        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            listeEditSearchInsert.setDatabase(db);
        }


        private void saveButton_Click(object sender, EventArgs e)
        {
            // Preset so the result stays Cancel unless one of the branches below succeeds.
            DialogResult = DialogResult.Cancel;

            // With no edit in progress there is nothing to save, so the form closes with OK.
            if (!listeEditSearchInsert.insertState())
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // If saveModify fails, the form is not closed here and the result stays Cancel.
            if (listeEditSearchInsert.saveModify())
            {  
                DialogResult = DialogResult.OK;
                Close();
            }
        }



        /// <summary>
        /// Answering No closes the form with Cancel and discards the edits. Answering Yes keeps the
        /// form open if saveModify fails, otherwise it closes with OK.
        /// </summary>
        private void ListeEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (listeEditSearchInsert.insertState())
            { // significa che ci sono modifiche in corso

                DialogResult = DialogResult.Cancel;
                DialogResult dr= MessageBox.Show("Salvare le modifiche finora apportate?", titoloForm, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr == DialogResult.Yes)
                {
                    if (!listeEditSearchInsert.saveModify()) {
                        e.Cancel = true;
                        return;
                    }
                    else
                        DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
