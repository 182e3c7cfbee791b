/*
 * A small dialog for editing one block of text. The caller fills the box through testoData. Salva
 * copies the current text into a ConfigurazioneDatabaseEditDataArgs and raises saveData, and the
 * form does not close itself on save. Annulla only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    public class ConfigurazioneDatabaseEditData : Form
    {

        // Controlli form

        private IContainer components;
        private TabControl tab;
        private TabPage testoTab;
        private Button annulla;
        private Button salva;
        private TextBox testoBox;

        // - Tab testo -
        public string testoData
        {
            // The property is write-only, so edited text leaves the form only through the args
            // passed to saveData.
            set
            {
                testoBox.Text = value;
            }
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
            this.tab = new System.Windows.Forms.TabControl();
            this.testoTab = new System.Windows.Forms.TabPage();
            this.annulla = new System.Windows.Forms.Button();
            this.salva = new System.Windows.Forms.Button();
            this.testoBox = new System.Windows.Forms.TextBox();
            this.tab.SuspendLayout();
            this.testoTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.testoTab);
            this.tab.Location = new System.Drawing.Point(12, 12);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(465, 383);
            this.tab.TabIndex = 0;
            // 
            // testoTab
            // 
            this.testoTab.Controls.Add(this.testoBox);
            this.testoTab.Location = new System.Drawing.Point(4, 22);
            this.testoTab.Name = "testoTab";
            this.testoTab.Padding = new System.Windows.Forms.Padding(3);
            this.testoTab.Size = new System.Drawing.Size(457, 357);
            this.testoTab.TabIndex = 0;
            this.testoTab.Text = "Testo";
            this.testoTab.UseVisualStyleBackColor = true;
            // 
            // annulla
            // 
            this.annulla.Location = new System.Drawing.Point(402, 401);
            this.annulla.Name = "annulla";
            this.annulla.Size = new System.Drawing.Size(75, 23);
            this.annulla.TabIndex = 1;
            this.annulla.Text = "Annulla";
            this.annulla.UseVisualStyleBackColor = true;
            this.annulla.Click += new System.EventHandler(this.annulla_Click);
            // 
            // salva
            // 
            this.salva.Location = new System.Drawing.Point(321, 401);
            this.salva.Name = "salva";
            this.salva.Size = new System.Drawing.Size(75, 23);
            this.salva.TabIndex = 2;
            this.salva.Text = "Salva";
            this.salva.UseVisualStyleBackColor = true;
            this.salva.Click += new System.EventHandler(this.salva_Click);
            // 
            // testoBox
            // 
            this.testoBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testoBox.Font = new System.Drawing.Font("Courier New", 9.00F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testoBox.Location = new System.Drawing.Point(3, 3);
            this.testoBox.Multiline = true;
            this.testoBox.Name = "testoBox";
            this.testoBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.testoBox.Size = new System.Drawing.Size(451, 351);
            this.testoBox.TabIndex = 0;
            // 
            // ConfigurazioneDatabaseEditData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 436);
            this.Controls.Add(this.salva);
            this.Controls.Add(this.annulla);
            this.Controls.Add(this.tab);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurazioneDatabaseEditData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modifica dato";
            this.tab.ResumeLayout(false);
            this.testoTab.ResumeLayout(false);
            this.testoTab.PerformLayout();
            this.ResumeLayout(false);

        }

        // Costruttore
        public ConfigurazioneDatabaseEditData()
        {
            InitializeComponent();
        }

        // - Eventi -
        public event EventHandler saveData;

        // Annullamento
        private void annulla_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Registrazione
        private void salva_Click(object sender, EventArgs e)
        {
            // A new args object is built on each click, holding the box text as it is at that
            // moment.
            ConfigurazioneDatabaseEditDataArgs args = new ConfigurazioneDatabaseEditDataArgs();
            args.testo = testoBox.Text;
            saveData(this, args);
        }

    }
}
