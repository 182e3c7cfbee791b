/*
 * A dialog that shows and edits the attendance entries of one child for one day by wrapping
 * GestPresenzeBimboControl. Before showing it, the caller sets up setDatabase, BimboID, Data and
 * SelType. When the form is shown, the control loads its entries using SelType, and the header is
 * filled with the child's name and the date. Salva closes the form only when the control reports a
 * successful save. Annulla asks for confirmation while the control's Insert flag is set.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing;
using System.ComponentModel;
using InfoNido;
using InfoAsiloComponents.Presenze;

namespace InfoAsiloComponents
{
    public class GestPresenzeBimboForm : Form
    {

        // Component Designer
        private IContainer components;
        private GestPresenzeBimboControl gestPresenzeBimboControl;
        private HeaderSchedeUC header;
        private Label label1;
        private Button chiudiButton;
        private Button salvaButton;


        // Attributi pubblici

        public enum SelectionType
        {
            NO_SEL,
            NEW_IN,
            NEW_OUT
        }

        // Attributi privati
        private InfoNidoDB database;
        /// <summary>
        /// Only stored here; it reaches the control as the argument of loadPresenze when the form
        /// is shown, so changing it afterwards has no effect on the loaded data.
        /// </summary>
        private SelectionType selType;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestPresenzeBimboForm));
            this.label1 = new System.Windows.Forms.Label();
            this.chiudiButton = new System.Windows.Forms.Button();
            this.salvaButton = new System.Windows.Forms.Button();
            this.header = new HeaderSchedeUC();
            this.gestPresenzeBimboControl = new GestPresenzeBimboControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(12, 186);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(525, 33);
            this.label1.TabIndex = 2;
            this.label1.Text = "- le presenze automatiche (non modificabili) sono contraddistinte da uno sfondo di" +
                " colore grigio\r\n- le presenze mancanti sono evidenziate in giallo";
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chiudiButton.AutoSize = true;
            this.chiudiButton.Image = ((System.Drawing.Image)(resources.GetObject("chiudiButton.Image")));
            this.chiudiButton.Location = new System.Drawing.Point(462, 222);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(75, 30);
            this.chiudiButton.TabIndex = 74;
            this.chiudiButton.Text = "Annulla";
            this.chiudiButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // salvaButton
            // 
            this.salvaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.salvaButton.AutoSize = true;
            this.salvaButton.Image = global::InfoAsiloComponents.Properties.Resources.Floppy_small;
            this.salvaButton.Location = new System.Drawing.Point(379, 222);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new System.Drawing.Size(77, 30);
            this.salvaButton.TabIndex = 73;
            this.salvaButton.Text = "Salva";
            this.salvaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.salvaButton.UseVisualStyleBackColor = true;
            this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
            // 
            // header
            // 
            this.header.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.header.Location = new System.Drawing.Point(12, 12);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(525, 45);
            this.header.TabIndex = 1;
            // 
            // gestPresenzeBimboControl
            // 
            this.gestPresenzeBimboControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gestPresenzeBimboControl.BimboID = null;
            this.gestPresenzeBimboControl.Data = new System.DateTime(((long)(0)));
            this.gestPresenzeBimboControl.Location = new System.Drawing.Point(12, 75);
            this.gestPresenzeBimboControl.Name = "gestPresenzeBimboControl";
            this.gestPresenzeBimboControl.Size = new System.Drawing.Size(525, 108);
            this.gestPresenzeBimboControl.TabIndex = 0;
            // 
            // GestPresenzeBimboForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 264);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.salvaButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.header);
            this.Controls.Add(this.gestPresenzeBimboControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GestPresenzeBimboForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestione presenze bambini";
            this.Shown += new System.EventHandler(this.GestPresenzeBimboForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public GestPresenzeBimboForm()
        {
            InitializeComponent();
        }

        // Metodi pubblici

        public void setDatabase(InfoNidoDB db)
        {
            // The database is kept here as well, because the Shown handler uses it to look up the
            // child's name for the header title.
            database = db;
            gestPresenzeBimboControl.setDatabase(database);
        }

        /// <summary>
        /// Data and BimboID hold no state of their own; both read and write straight through to the
        /// embedded control.
        /// </summary>
        public DateTime Data
        {
            set
            {
                gestPresenzeBimboControl.Data = value;
            }
            get
            {
                return gestPresenzeBimboControl.Data;
            }
        }

        public string BimboID
        {
            set
            {
                gestPresenzeBimboControl.BimboID = value;
            }
            get
            {
                return gestPresenzeBimboControl.BimboID;
            }
        }

        public SelectionType SelType
        {
            set
            {
                selType = value;
            }
            get
            {
                return selType;
            }
        }

        // Eventi

        private void GestPresenzeBimboForm_Shown(object sender, EventArgs e)
        {
            // Loading runs on Shown rather than in the constructor, after the caller has set
            // BimboID, Data and SelType through the properties.
            gestPresenzeBimboControl.loadPresenze(selType);
            // Inizializzazione header
            header.setTitle("Presenze di " + BambiniUtils.getNomeBimbo(gestPresenzeBimboControl.BimboID, database) +
                " del giorno " + gestPresenzeBimboControl.Data.ToShortDateString());
            header.setInfo("La tabella sottostante consente di gestire le presenze apportando delle aggiunte manuali");
            // Settaggio dell'icona dell'header
            header.setPicture(GestPresenzeBimboResource.PresenzeBambini_small);
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            // With Insert set, closing needs an explicit Yes. Answering No leaves the form open.
            if (gestPresenzeBimboControl.Insert == true)
            {
                if (MessageBox.Show(GestPresenzeBimboResource.exitUnsaved, "Presenze Bambini", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Close();
                    return;
                }
            }
            else
            {
                Close();
            }
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            // When savePresenze returns false, the form stays open.
            if (gestPresenzeBimboControl.savePresenze())
            {
                Close();
            }
        }

    }
}
