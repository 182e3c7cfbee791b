using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin.Properties;
using MySql.Data.MySqlClient;

namespace InfoNido_Admin
{
    /// <summary>
    /// Finestra MDI dell'area web dei genitori: licenze web del database e, per ogni bambino, gli
    /// adulti collegati con l'abilitazione a vedere le schede giornaliere su web (parentele.webAccess)
    /// e i codici di accesso (adulti.username/password). Senza una licenza web attiva la finestra
    /// non si apre.
    /// </summary>
    public class Web : Form
    {
        private InfoNidoDB database;
        private InfoNidoResult accessiResult;
        private bool modificato;
        private Label licenzeLabel;
        private DataGridView accessiDGView;
        private ToolStrip toolStrip;
        private ToolStripButton salvaButton;

        public Web()
        {
            toolStrip = new ToolStrip();
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            salvaButton = new ToolStripButton("Salva", Resources.Floppy_small, salvaButton_Click);
            toolStrip.Items.Add(salvaButton);
            licenzeLabel = new Label();
            licenzeLabel.Dock = DockStyle.Top;
            licenzeLabel.Height = 40;
            licenzeLabel.Padding = new Padding(5);
            accessiDGView = new DataGridView();
            accessiDGView.Name = "accessiDGView";
            accessiDGView.Dock = DockStyle.Fill;
            accessiDGView.AllowUserToAddRows = false;
            accessiDGView.AllowUserToDeleteRows = false;
            accessiDGView.RowHeadersVisible = false;
            accessiDGView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            accessiDGView.BackgroundColor = Color.White;
            accessiDGView.CellValueChanged += delegate { modificato = true; };
            accessiDGView.CurrentCellDirtyStateChanged += delegate { if (accessiDGView.IsCurrentCellDirty) accessiDGView.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            Controls.Add(accessiDGView);
            Controls.Add(licenzeLabel);
            Controls.Add(toolStrip);
            ClientSize = new Size(760, 420);
            Name = "Web";
            Text = "Area web genitori";
            Icon = SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? Resources.InfoNidoAdmin : Resources.InfoMaternaAdmin;
            Shown += new EventHandler(Web_Shown);
            FormClosing += new FormClosingEventHandler(Web_FormClosing);
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public bool Edit_State
        {
            get { return modificato; }
        }

        /// <summary>
        /// Licenze web attive del tipo di asilo del programma (null o vuota: nessuna licenza).
        /// </summary>
        public DataTable getLicenzeWeb()
        {
            return CodLicenzeUtils.getDatabaseWebSerialList(database,
                SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? CodLicenzeUtils.WebSerialType.INFONIDOWEB : CodLicenzeUtils.WebSerialType.INFOMATERNAWEB, true);
        }

        public void executeSearch()
        {
            MySqlCommand cmd = new MySqlCommand("SELECT p.bimboID, p.adultoID, CONCAT(b.cognome, ' ', b.nome) AS bambino, " +
                "CONCAT(a.cognome, ' ', a.nome) AS adulto, p.tipo, p.webAccess, a.username, a.password " +
                "FROM parentele AS p JOIN bimbi AS b ON p.bimboID=b.ID JOIN adulti AS a ON p.adultoID=a.ID " +
                "ORDER BY b.cognome, b.nome, a.cognome, a.nome");
            accessiResult = database.getResult(cmd);
            DataTable dt = accessiResult.dataTable;
            dt.Columns.Add("web", typeof(bool));
            foreach (DataRow r in dt.Rows)
                r["web"] = r["webAccess"].ToString() == "1";
            dt.AcceptChanges();
            accessiDGView.DataSource = dt;
            foreach (string c in new string[] { "bimboID", "adultoID", "webAccess" })
                accessiDGView.Columns[c].Visible = false;
            accessiDGView.Columns["bambino"].HeaderText = "Bambino";
            accessiDGView.Columns["adulto"].HeaderText = "Adulto";
            accessiDGView.Columns["tipo"].HeaderText = "Parentela";
            accessiDGView.Columns["username"].HeaderText = "Username";
            accessiDGView.Columns["password"].HeaderText = "Password";
            accessiDGView.Columns["web"].HeaderText = "Accesso web";
            accessiDGView.Columns["bambino"].ReadOnly = accessiDGView.Columns["adulto"].ReadOnly = accessiDGView.Columns["tipo"].ReadOnly = true;
            modificato = false;
        }

        /// <summary>
        /// Salva abilitazioni e codici; gli adulti abilitati devono avere username e password di
        /// almeno 6 caratteri (come verifica la procedura guidata di iscrizione).
        /// </summary>
        public bool saveModify()
        {
            accessiDGView.EndEdit();
            DataTable dt = accessiResult.dataTable;
            foreach (DataRow r in dt.Rows)
            {
                if ((bool)r["web"] && (r["username"].ToString().Length < 6 || r["password"].ToString().Length < 6))
                {
                    MessageBox.Show("I codici di accesso (username e password) di " + r["adulto"] + " devono essere di almeno 6 caratteri", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            foreach (DataRow r in dt.Rows)
            {
                if (r.RowState != DataRowState.Modified)
                    continue;
                MySqlCommand cmd = new MySqlCommand("UPDATE parentele SET webAccess=?web WHERE bimboID=?bimboID AND adultoID=?adultoID");
                cmd.Parameters.AddWithValue("?web", (bool)r["web"] ? "1" : "0");
                cmd.Parameters.AddWithValue("?bimboID", r["bimboID"]);
                cmd.Parameters.AddWithValue("?adultoID", r["adultoID"]);
                MySqlCommand cmdAdulto = new MySqlCommand("UPDATE adulti SET username=?username, password=?password WHERE ID=?adultoID");
                cmdAdulto.Parameters.AddWithValue("?username", r["username"].ToString());
                cmdAdulto.Parameters.AddWithValue("?password", r["password"].ToString());
                cmdAdulto.Parameters.AddWithValue("?adultoID", r["adultoID"]);
                if (!database.update(cmd) || !database.update(cmdAdulto))
                {
                    MessageBox.Show(Resources.databaseUpdateError, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            executeSearch();
            return true;
        }

        private void Web_Shown(object sender, EventArgs e)
        {
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Web))
            {
                Visible = false;
                Refresh();
                MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            DataTable licenze = getLicenzeWeb();
            if (licenze == null || licenze.Rows.Count == 0)
            {
                Visible = false;
                Refresh();
                MessageBox.Show(Resources.webNoLicense, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            string testo = "Licenze web attive:";
            foreach (DataRow r in licenze.Rows)
                testo += " " + r["seriale"] + (r["dominio"].ToString().Length > 0 ? " (" + r["dominio"] + ")" : "");
            licenzeLabel.Text = testo;
            executeSearch();
        }

        private void Web_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Visible && modificato)
            {
                DialogResult scelta = MessageBox.Show(Resources.webSaveModify, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (scelta == DialogResult.Cancel || (scelta == DialogResult.Yes && !saveModify()))
                    e.Cancel = true;
            }
        }

        private void salvaButton_Click(object sender, EventArgs e)
        {
            saveModify();
        }
    }
}
