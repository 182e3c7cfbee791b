/*
 * A configuration menu form that puts a login dialog in front of itself when first shown and
 * closes if the login answers No. Otherwise it reappears with a "Database" button. That button
 * opens the database configuration screen without a second login and closes the menu.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    public class ConfigurazioneMenu : Form
    {
        private IContainer components = null;
        private Button database;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.database = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // database
            // 
            this.database.Location = new System.Drawing.Point(15, 47);
            this.database.Name = "database";
            this.database.Size = new System.Drawing.Size(148, 23);
            this.database.TabIndex = 0;
            this.database.Text = "Database";
            this.database.UseVisualStyleBackColor = true;
            this.database.Click += new System.EventHandler(this.database_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(299, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Seleziona la schermata di configurazione a cui vuoi accedere:";
            // 
            // ConfigurazioneMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 143);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.database);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurazioneMenu";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Menu schermate configurazione";
            this.Shown += new System.EventHandler(this.ConfigurazioneMenu_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ConfigurazioneMenu()
        {
            InitializeComponent();
        }

        private void ConfigurazioneMenu_Shown(object sender, EventArgs e)
        {
            // The menu is hidden while the modal login runs so that only the login dialog is
            // visible.
            this.Visible = false;
            ConfigurazioneLogin login = new ConfigurazioneLogin();
            DialogResult risposta = login.ShowDialog();
            // Only DialogResult.No closes the menu; any other answer, including closing the dialog
            // another way, makes the menu visible again.
            if (risposta == DialogResult.No)
            {
                this.Close();
                return;
            }
            this.Visible = true;
        }

        private void database_Click(object sender, EventArgs e)
        {
            ConfigurazioneDatabase database = new ConfigurazioneDatabase();
            // The user has already passed the login in ConfigurazioneMenu_Shown before this button
            // can be clicked.
            database.SkipLogin = true;
            // Show is non-modal, so the database screen stays open after this menu closes on the
            // next line.
            database.Show();
            this.Close();
        }
    }
}
