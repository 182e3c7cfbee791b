/*
 * A dialog for the sites table, the companies linked to each site and the multi-site preference.
 * Load reads the preference, the sites and all companies. Selecting a site loads its company IDs
 * once into ragSocialiSede, and ticks then edit only that cache. salva checks the names, saves the
 * sites table, and then rewrites the links of every cached site by deleting them and inserting
 * them again. The preference is written last. modificato and salvato decide whether closing asks
 * about unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Gestione delle sedi (tabella sedi), delle ragioni sociali di ogni sede (ragSocialiSedi, da
    /// cui RagSocialiUtils prende le ragioni sociali in uso) e dell'uso di più sedi (preferenza
    /// SediEnable). Alla chiusura MainForm ricarica sedi e ragioni sociali.
    /// </summary>
    public class GestioneSedi : Form
    {
        private InfoNidoDB database;
        private InfoNidoResult sedi;
        /// <summary>
        /// Set by any edit and cleared after a successful save or at the end of Load.
        /// </summary>
        private bool modificato;
        /// <summary>
        /// Set only by Salva. When true, the closing prompt is skipped.
        /// </summary>
        private bool salvato;
        // Ragioni sociali scelte per le sedi già salvate (sedeID -> ragSocialeID), scritte al salvataggio.
        private Dictionary<string, List<string>> ragSocialiSede = new Dictionary<string, List<string>>();
        /// <summary>
        /// Null when no row is selected or the selected row is a new, unsaved site whose sedeID is
        /// still DBNull.
        /// </summary>
        private string sedeCorrente;

        private Label message;
        private CheckBox abilitaPiuSedi;
        private DataGridView sediDGView;
        private CheckedListBox ragSocialiCLBox;
        private Button aggiungiButton;
        private Button eliminaButton;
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
            // Defaults to false when the preference is missing.
            abilitaPiuSedi.Checked = PreferenzeUtils.getValoreBool("SediEnable", false, "ND", database);
            sedi = database.getResult(new MySqlCommand("SELECT sedeID, nome, nomeBreve FROM sedi ORDER BY sedeID"));
            sediDGView.DataSource = sedi.dataTable;
            sediDGView.Columns["sedeID"].Visible = false;
            sediDGView.Columns["nome"].HeaderText = "Nome";
            sediDGView.Columns["nomeBreve"].HeaderText = "Nome breve";
            foreach (DataRow dr in database.getResult(new MySqlCommand("SELECT ragSocialeID, nomeBreve FROM ragSociali ORDER BY nome")).dataTable.Rows)
                ragSocialiCLBox.Items.Add(new objRagSocialeItem(dr["ragSocialeID"].ToString(), dr["nomeBreve"].ToString(), dr["nomeBreve"].ToString()));
            // Reset here because setting the checkbox above raises CheckedChanged, which calls
            // modifica.
            modificato = false;
            // Called directly so the company list matches the first row right after loading.
            sediDGView_SelectionChanged(null, null);
        }

        /// <summary>
        /// Mostra le ragioni sociali della sede selezionata; una sede nuova le riceve dopo il
        /// primo salvataggio.
        /// </summary>
        private void sediDGView_SelectionChanged(object sender, EventArgs e)
        {
            sedeCorrente = null;
            DataGridViewRow riga = sediDGView.CurrentRow;
            if (riga != null && riga.Cells["sedeID"].Value != null && !(riga.Cells["sedeID"].Value is DBNull))
                sedeCorrente = riga.Cells["sedeID"].Value.ToString();
            ragSocialiCLBox.Enabled = sedeCorrente != null;
            // Each site is read from the database only on first selection. Later selections reuse
            // the cached list, so unsaved ticks survive switching rows.
            if (sedeCorrente != null && !ragSocialiSede.ContainsKey(sedeCorrente))
            {
                MySqlCommand cmd = new MySqlCommand("SELECT ragSocialeID FROM ragSocialiSedi WHERE rifID=?sedeID");
                cmd.Parameters.AddWithValue("?sedeID", sedeCorrente);
                List<string> lista = new List<string>();
                foreach (DataRow dr in database.getResult(cmd).dataTable.Rows)
                    lista.Add(dr["ragSocialeID"].ToString());
                ragSocialiSede[sedeCorrente] = lista;
            }
            // Guards ItemCheck while boxes are ticked by code; otherwise every SetItemChecked
            // would rewrite the cache and mark the dialog as modified.
            caricamento = true;
            for (int i = 0; i < ragSocialiCLBox.Items.Count; i++)
                ragSocialiCLBox.SetItemChecked(i, sedeCorrente != null && ragSocialiSede[sedeCorrente].Contains(((objRagSocialeItem)ragSocialiCLBox.Items[i]).ID[0]));
            caricamento = false;
        }

        private bool caricamento;

        private void ragSocialiCLBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (caricamento || sedeCorrente == null) return;
            string id = ((objRagSocialeItem)ragSocialiCLBox.Items[e.Index]).ID[0];
            // ItemCheck fires before the box changes, so e.NewValue is used. Removing before
            // adding keeps each ID at most once in the list.
            ragSocialiSede[sedeCorrente].Remove(id);
            if (e.NewValue == CheckState.Checked) ragSocialiSede[sedeCorrente].Add(id);
            modificato = true;
        }

        private void modifica(object sender, EventArgs e)
        {
            modificato = true;
        }

        /// <summary>
        /// Aggiunge e elimina le sedi con i pulsanti, come le altre liste del programma: sotto Mono
        /// la riga nuova della griglia lasciava una riga vuota in più e il tasto Canc la chiudeva.
        /// </summary>
        private void aggiungiButton_Click(object sender, EventArgs e)
        {
            sedi.dataTable.Rows.Add(sedi.dataTable.NewRow());
            // The new row is the grid's last row, and editing starts on its name cell.
            sediDGView.CurrentCell = sediDGView.Rows[sediDGView.Rows.Count - 1].Cells["nome"];
            sediDGView.BeginEdit(true);
            modificato = true;
        }

        private void eliminaButton_Click(object sender, EventArgs e)
        {
            if (sediDGView.CurrentRow == null) return;
            DataRow sede = ((DataRowView)sediDGView.CurrentRow.DataBoundItem).Row;
            // A row added in this session is removed without asking. Deleting an Added row takes
            // it out of the table rather than marking it for the database.
            if (sede.RowState != DataRowState.Added && MessageBox.Show("Eliminare la sede selezionata?", Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                return;
            // The emptied list makes salva delete this site's links and insert none. A new row has
            // no sedeCorrente, so nothing is cleared.
            if (sedeCorrente != null) ragSocialiSede[sedeCorrente].Clear();    // its companies go with it
            sede.Delete();
            modificato = true;
        }

        private bool salva()
        {
            // Commits a cell still being edited so its value is checked and saved.
            sediDGView.EndEdit();
            foreach (DataRow dr in sedi.dataTable.Rows)
            {
                if (dr.RowState == DataRowState.Deleted) continue;
                // Both names are required. The first row without one stops the save before
                // anything reaches the database.
                if (dr["nome"].ToString().Trim().Length == 0 || dr["nomeBreve"].ToString().Trim().Length == 0)
                {
                    MessageBox.Show(Properties.Resources.saveNewCampiObbligatori, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // Sites are saved before the links, so a concurrency or general error returns with the
            // links and the preference untouched.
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
            // Every cached site is rewritten, even if its ticks didn't change. Sites never
            // selected aren't in the cache and keep their links.
            foreach (KeyValuePair<string, List<string>> sede in ragSocialiSede)
            {
                MySqlCommand cmd = new MySqlCommand("DELETE FROM ragSocialiSedi WHERE rifID=?sedeID");
                cmd.Parameters.AddWithValue("?sedeID", sede.Key);
                database.delete(cmd);
                foreach (string ragSocialeID in sede.Value)
                {
                    cmd = new MySqlCommand("INSERT INTO ragSocialiSedi (rifID, ragSocialeID) VALUES (?sedeID, ?ragSocialeID)");
                    cmd.Parameters.AddWithValue("?sedeID", sede.Key);
                    cmd.Parameters.AddWithValue("?ragSocialeID", ragSocialeID);
                    database.insert(cmd);
                }
            }
            // The preference is written only after the sites and links are saved.
            PreferenzeUtils.setValoreBool(abilitaPiuSedi.Checked, "SediEnable", "ND", database);
            modificato = false;
            return true;
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            if (salva())
            {
                // Marks the save so FormClosing doesn't ask again.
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
            // Asks only for unsaved edits. No keeps the dialog open, and Yes closes it and drops
            // the edits.
            if (!salvato && modificato
                && MessageBox.Show(Properties.Resources.exitUnsaved, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                e.Cancel = true;
        }

        /// <summary>
        /// Grid cell edits and the multi-site checkbox both go to modifica. Rows are added and
        /// removed only through the buttons, since the grid forbids both.
        /// </summary>
        private void InitializeComponent()
        {
            this.message = new Label();
            this.abilitaPiuSedi = new CheckBox();
            this.sediDGView = new DataGridView();
            this.ragSocialiCLBox = new CheckedListBox();
            this.aggiungiButton = new Button();
            this.eliminaButton = new Button();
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
            this.message.Text = "Elenco delle sedi della struttura. A destra le ragioni sociali della sede selezionata. Con più sedi i dati si assegnano a una sede e si filtrano per sede.";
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
            this.sediDGView.AllowUserToAddRows = false;
            this.sediDGView.AllowUserToDeleteRows = false;
            this.sediDGView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.sediDGView.Location = new Point(12, 74);
            this.sediDGView.Name = "sediDGView";
            this.sediDGView.RowHeadersWidth = 24;
            this.sediDGView.Size = new Size(300, 200);
            this.sediDGView.MultiSelect = false;
            this.sediDGView.SelectionChanged += new EventHandler(this.sediDGView_SelectionChanged);
            this.sediDGView.CellValueChanged += new DataGridViewCellEventHandler(this.modifica);
            // 
            // ragSocialiCLBox
            // 
            this.ragSocialiCLBox.CheckOnClick = true;
            this.ragSocialiCLBox.Location = new Point(318, 74);
            this.ragSocialiCLBox.Name = "ragSocialiCLBox";
            this.ragSocialiCLBox.Size = new Size(154, 199);
            this.ragSocialiCLBox.ItemCheck += new ItemCheckEventHandler(this.ragSocialiCLBox_ItemCheck);
            // 
            // aggiungiButton
            // 
            this.aggiungiButton.Image = Properties.Resources.Piu_smallp;
            this.aggiungiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.aggiungiButton.Location = new Point(12, 284);
            this.aggiungiButton.Name = "aggiungiButton";
            this.aggiungiButton.Size = new Size(90, 28);
            this.aggiungiButton.Text = "Aggiungi";
            this.aggiungiButton.Click += new EventHandler(this.aggiungiButton_Click);
            // 
            // eliminaButton
            // 
            this.eliminaButton.Image = Properties.Resources.Meno_smallp;
            this.eliminaButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.eliminaButton.Location = new Point(108, 284);
            this.eliminaButton.Name = "eliminaButton";
            this.eliminaButton.Size = new Size(90, 28);
            this.eliminaButton.Text = "Elimina";
            this.eliminaButton.Click += new EventHandler(this.eliminaButton_Click);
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
            this.Controls.Add(this.ragSocialiCLBox);
            this.Controls.Add(this.aggiungiButton);
            this.Controls.Add(this.eliminaButton);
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
