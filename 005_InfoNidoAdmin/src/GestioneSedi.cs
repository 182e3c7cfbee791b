using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Gestione delle sedi (tabella sedi) e dell'uso di più sedi (preferenza SediEnable), sul
    /// modello della gestione delle ragioni sociali. Alla chiusura MainForm ricarica le sedi.
    /// </summary>
    public class GestioneSedi : Form
    {
        private InfoNidoDB database;
        private InfoNidoResult sedi;
        private bool modificato;
        private bool salvato;

        private Label message;
        private CheckBox abilitaPiuSedi;
        private DataGridView sediDGView;
        private Button salvaButton;
        private Button chiudiButton;

        public GestioneSedi()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        private void GestioneSedi_Load(object sender, EventArgs e)
        {
            abilitaPiuSedi.Checked = PreferenzeUtils.getValoreBool("SediEnable", false, "ND", database);
            sedi = database.getResult(new MySqlCommand("SELECT sedeID, nome, nomeBreve FROM sedi ORDER BY sedeID"));
            sediDGView.DataSource = sedi.dataTable;
            sediDGView.Columns["sedeID"].Visible = false;
            sediDGView.Columns["nome"].HeaderText = "Nome";
            sediDGView.Columns["nomeBreve"].HeaderText = "Nome breve";
            modificato = false;
        }

        private void modifica(object sender, EventArgs e)
        {
            modificato = true;
        }

        private bool salva()
        {
            sediDGView.EndEdit();
            foreach (DataRow dr in sedi.dataTable.Rows)
            {
                if (dr.RowState == DataRowState.Deleted) continue;
                if (dr["nome"].ToString().Trim().Length == 0 || dr["nomeBreve"].ToString().Trim().Length == 0)
                {
                    MessageBox.Show(Properties.Resources.saveNewCampiObbligatori, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            InfoNidoDB.SaveResultStatus ris = database.saveResult(sedi);
            if (ris == InfoNidoDB.SaveResultStatus.CONCURRENCY)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultConcurrency, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (ris == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultError, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            PreferenzeUtils.setValoreBool(abilitaPiuSedi.Checked, "SediEnable", "ND", database);
            modificato = false;
            return true;
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            if (salva())
            {
                salvato = true;
                Close();
            }
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GestioneSedi_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!salvato && modificato
                && MessageBox.Show(Properties.Resources.exitUnsaved, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                e.Cancel = true;
        }

        private void InitializeComponent()
        {
            this.message = new Label();
            this.abilitaPiuSedi = new CheckBox();
            this.sediDGView = new DataGridView();
            this.salvaButton = new Button();
            this.chiudiButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.sediDGView)).BeginInit();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.Location = new Point(12, 12);
            this.message.Name = "message";
            this.message.Size = new Size(460, 30);
            this.message.Text = "Elenco delle sedi della struttura. Con più sedi, anagrafiche, moduli, servizi e stampe si possono assegnare a una sede e filtrare per sede.";
            // 
            // abilitaPiuSedi
            // 
            this.abilitaPiuSedi.Location = new Point(12, 48);
            this.abilitaPiuSedi.Name = "abilitaPiuSedi";
            this.abilitaPiuSedi.Size = new Size(300, 20);
            this.abilitaPiuSedi.Text = "Utilizza più di una sede";
            this.abilitaPiuSedi.CheckedChanged += new EventHandler(this.modifica);
            // 
            // sediDGView
            // 
            this.sediDGView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.sediDGView.Location = new Point(12, 74);
            this.sediDGView.Name = "sediDGView";
            this.sediDGView.RowHeadersWidth = 24;
            this.sediDGView.Size = new Size(460, 200);
            this.sediDGView.CellValueChanged += new DataGridViewCellEventHandler(this.modifica);
            this.sediDGView.UserDeletedRow += new DataGridViewRowEventHandler(this.modifica);
            // 
            // salvaButton
            // 
            this.salvaButton.Image = Properties.Resources.Floppy_small;
            this.salvaButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.salvaButton.Location = new Point(286, 284);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new Size(90, 28);
            this.salvaButton.Text = "Salva";
            this.salvaButton.Click += new EventHandler(this.salvaButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Image = Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.chiudiButton.Location = new Point(382, 284);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new Size(90, 28);
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.Click += new EventHandler(this.chiudiButton_Click);
            // 
            // GestioneSedi
            // 
            this.ClientSize = new Size(484, 322);
            this.Controls.Add(this.message);
            this.Controls.Add(this.abilitaPiuSedi);
            this.Controls.Add(this.sediDGView);
            this.Controls.Add(this.salvaButton);
            this.Controls.Add(this.chiudiButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Properties.Resources.GestioneSedi;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GestioneSedi";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gestione sedi";
            this.Load += new EventHandler(this.GestioneSedi_Load);
            this.FormClosing += new FormClosingEventHandler(this.GestioneSedi_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.sediDGView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
