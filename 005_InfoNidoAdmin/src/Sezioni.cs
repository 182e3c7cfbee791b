using System;
using System.Drawing;
using System.Windows.Forms;
using InfoAsiloStamp;
using InfoNido;
using InfoNido_Admin.Properties;
using MySql.Data.MySqlClient;

namespace InfoNido_Admin
{
    /// <summary>
    /// Finestra MDI delle sezioni (Materna) o dei gruppi (Nido): contiene sezioniSearchInsert
    /// (bambini, insegnanti/educatori e sottogruppi) con i pulsanti nuovo, salva, elimina e stampa.
    /// </summary>
    public class Sezioni : Form
    {
        public enum tipoScheda { Sezioni, Gruppi }

        private InfoNidoDB database;
        private tipoScheda tipo;
        private sezioniSearchInsert sezioniSearchInsert;
        private ToolStrip toolStrip;
        private ToolStripButton nuovoButton;
        private ToolStripButton salvaButton;
        private ToolStripButton eliminaButton;
        private ToolStripButton stampaButton;

        public Sezioni()
        {
            tipo = SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? tipoScheda.Gruppi : tipoScheda.Sezioni;

            sezioniSearchInsert = new sezioniSearchInsert();
            toolStrip = new ToolStrip();
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            nuovoButton = new ToolStripButton("Nuovo", Resources.Piu_small, nuovoButton_Click);
            salvaButton = new ToolStripButton("Salva", Resources.Floppy_small, salvaButton_Click);
            eliminaButton = new ToolStripButton("Elimina", Resources.Cestino_small, eliminaButton_Click);
            stampaButton = new ToolStripButton("Stampa", Resources.Stampa_smallp, stampaButton_Click);
            toolStrip.Items.AddRange(new ToolStripItem[] { nuovoButton, salvaButton, eliminaButton, new ToolStripSeparator(), stampaButton });
            Controls.Add(sezioniSearchInsert);
            Controls.Add(toolStrip);
            ClientSize = new Size(sezioniSearchInsert.Width, sezioniSearchInsert.Height + toolStrip.Height);
            sezioniSearchInsert.Dock = DockStyle.Fill;
            Name = "Sezioni";
            Text = tipo == tipoScheda.Gruppi ? "Gruppi" : "Sezioni";
            Icon = SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? Resources.InfoNidoAdmin : Resources.InfoMaternaAdmin;
            Load += new EventHandler(Sezioni_Load);
            Shown += new EventHandler(Sezioni_Shown);
            FormClosing += new FormClosingEventHandler(Sezioni_FormClosing);
        }

        /// <summary>
        /// Vero se la sezione selezionata ha modifiche non salvate
        /// </summary>
        public bool Edit_State
        {
            get { return sezioniSearchInsert.Insert; }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public void executeSearch()
        {
            sezioniSearchInsert.executeSearch();
        }

        /// <summary>
        /// Stampa della sezione selezionata; con save vero le modifiche in sospeso vengono prima
        /// proposte per il salvataggio.
        /// </summary>
        public StampOption getStampOption(bool save)
        {
            StampOption option = new StampOption(null, null, Stamp.Sezione, "Sezioni");
            if (save && Edit_State)
            {
                if (MessageBox.Show(Resources.sezioniStampaUnsaved, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                    && !sezioniSearchInsert.saveModify())
                    return option;
            }
            string[] ids = sezioniSearchInsert.getSelectedIDs();
            if (ids.Length == 1)
                option.singleParam = new SezioneParam(ids[0]);
            else if (ids.Length > 1)
            {
                option.multipleParam = new object[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                    option.multipleParam[i] = new SezioneParam(ids[i]);
            }
            return option;
        }

        private void Sezioni_Load(object sender, EventArgs e)
        {
            sezioniSearchInsert.setTipoAsilo(tipo);
            sezioniSearchInsert.setDatabase(database);
        }

        private void Sezioni_Shown(object sender, EventArgs e)
        {
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Sezioni))
            {
                Visible = false;
                Refresh();
                MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.SezioniS))
            {
                sezioniSearchInsert.setReadOnly();
                nuovoButton.Enabled = salvaButton.Enabled = eliminaButton.Enabled = false;
            }
            stampaButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa);
            sezioniSearchInsert.executeSearch();
        }

        private void Sezioni_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Visible && Edit_State)
            {
                DialogResult scelta = MessageBox.Show(tipo == tipoScheda.Gruppi ? Resources.gruppiExitUnsaved : Resources.sezioniExitUnsaved,
                    Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (scelta == DialogResult.Cancel || (scelta == DialogResult.Yes && !sezioniSearchInsert.saveModify()))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Crea una nuova sezione (o gruppo) attiva da oggi a un anno e la seleziona per la modifica.
        /// </summary>
        public string nuovaSezione()
        {
            if (Edit_State && !sezioniSearchInsert.saveModify())
                return null;
            DateTime oggi = database.getCurrentForcedTime().Date;
            MySqlCommand cmd = new MySqlCommand("INSERT INTO sezioni (asilo, nome, dataInizio, dataFine, gruppiXML) VALUES (?asilo, ?nome, ?dataInizio, ?dataFine, '')");
            cmd.Parameters.AddWithValue("?asilo", tipo == tipoScheda.Gruppi ? "Nido" : "Materna");
            cmd.Parameters.AddWithValue("?nome", tipo == tipoScheda.Gruppi ? "Nuovo gruppo" : "Nuova sezione");
            cmd.Parameters.AddWithValue("?dataInizio", oggi);
            cmd.Parameters.AddWithValue("?dataFine", oggi.AddYears(1));
            if (!database.insert(cmd))
            {
                MessageBox.Show(Resources.databaseUpdateError, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            string id = cmd.LastInsertedId.ToString();
            sezioniSearchInsert.executeSearch();
            sezioniSearchInsert.selectID(id);
            return id;
        }

        private void nuovoButton_Click(object sender, EventArgs e)
        {
            nuovaSezione();
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            sezioniSearchInsert.saveModify();
        }

        private void eliminaButton_Click(object sender, EventArgs e)
        {
            string[] ids = sezioniSearchInsert.getSelectedIDs();
            if (ids.Length == 0)
            {
                MessageBox.Show(tipo == tipoScheda.Gruppi ? Resources.gruppiSelectionError : Resources.sezioniSelectionError, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show(tipo == tipoScheda.Gruppi ? Resources.gruppiDelConfirm : Resources.sezioniDelConfirm, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            foreach (string id in ids)
            {
                bool ok = true;
                foreach (string sql in new string[] { "DELETE FROM bimbiSezioni WHERE sezioneID=?id", "DELETE FROM eduSez WHERE sezID=?id", "DELETE FROM sediSezioni WHERE rifID=?id", "DELETE FROM sezioni WHERE ID=?id" })
                {
                    MySqlCommand cmd = new MySqlCommand(sql);
                    cmd.Parameters.AddWithValue("?id", id);
                    ok &= database.delete(cmd);
                }
                if (!ok)
                    MessageBox.Show(tipo == tipoScheda.Gruppi ? Resources.gruppiDatabaseDeleteError : Resources.sezioniDatabaseDeleteError, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            sezioniSearchInsert.resetCheckInsert();
            sezioniSearchInsert.executeSearch();
        }

        private void stampaButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).avviaSelezioneStampa(getStampOption(true));
        }
    }
}
