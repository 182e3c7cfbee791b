/*
 * Shows one grid row per child in a supplied table, with the child's photo, name, subgroup and a
 * present/absent icon for MainForm.date. Each row also shows the times of that day's first entry
 * and last exit. The host must call setDatabase, setBimbiTable and loadOpzioni before
 * updatePresenze, because the refresh reads the table, the database and both option flags. The
 * three toolbar buttons and a double-click on a row all go through gestisciPresenze. It opens
 * GestPresenzeBimboForm modally for the selected child and then rebuilds the grid, restoring the
 * selection by child ID.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoAsiloComponents;
using InfoNido;
using MySql.Data.MySqlClient;

namespace InfoMaterna_Edu
{
    /// <summary>
    /// Pagina Presenze: i bambini della sezione/gruppo nel giorno scelto con la loro presenza;
    /// entrata, uscita e gestione delle presenze del bambino selezionato passano per
    /// GestPresenzeBimboForm.
    /// </summary>
    public class PresenzeUC : UserControl
    {
        /// <summary>
        /// Handed to GestPresenzeBimboForm in gestisciPresenze and used by updatePresenze for the
        /// presence check and the time query of every child.
        /// </summary>
        private InfoNidoDB database;
        private string sezID;
        /// <summary>
        /// Source rows for the grid; updatePresenze reads its columns ID, foto, nome, cognome and
        /// sottoGruppo, and while it is null the grid stays empty.
        /// </summary>
        private DataTable bimbiTable;
        /// <summary>
        /// Forwarded to DBUtils.IsBimboPres for every child; set only by loadOpzioni.
        /// </summary>
        private bool presRealTimeEnable = false;
        /// <summary>
        /// When true the photo column is shown and rows are 48 pixels high instead of 24.
        /// </summary>
        private bool fotoBimbiEnable = false;

        private ToolStrip presenzeToolStrip;
        private ToolStripButton entrataButton;
        private ToolStripButton uscitaButton;
        private ToolStripButton gestioneButton;
        private DataGridView bambiniDGView;

        public PresenzeUC()
        {
            this.presenzeToolStrip = new ToolStrip();
            this.entrataButton = new ToolStripButton();
            this.uscitaButton = new ToolStripButton();
            this.gestioneButton = new ToolStripButton();
            this.bambiniDGView = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.bambiniDGView)).BeginInit();
            this.SuspendLayout();
            this.presenzeToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.presenzeToolStrip.Items.AddRange(new ToolStripItem[] { this.entrataButton, this.uscitaButton, this.gestioneButton });
            this.entrataButton.Image = Properties.Resources.Enter_22x;
            this.entrataButton.Text = "Registra entrata";
            this.entrataButton.Click += new EventHandler(this.entrataButton_Click);
            this.uscitaButton.Image = Properties.Resources.Exit_27x;
            this.uscitaButton.Text = "Registra uscita";
            this.uscitaButton.Click += new EventHandler(this.uscitaButton_Click);
            this.gestioneButton.Image = Properties.Resources.PresenzeBambini_smallp;
            this.gestioneButton.Text = "Gestione presenze";
            this.gestioneButton.Click += new EventHandler(this.gestioneButton_Click);
            // The grid is display only: its rows come from updatePresenze, and changes to
            // presences go through the dialog.
            this.bambiniDGView.AllowUserToAddRows = false;
            this.bambiniDGView.AllowUserToDeleteRows = false;
            this.bambiniDGView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.bambiniDGView.BackgroundColor = SystemColors.Control;
            this.bambiniDGView.Dock = DockStyle.Fill;
            this.bambiniDGView.MultiSelect = false;
            this.bambiniDGView.ReadOnly = true;
            this.bambiniDGView.RowHeadersVisible = false;
            // Full-row, single selection lets getBimboSelID read the ID cell of SelectedRows[0].
            this.bambiniDGView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.bambiniDGView.Columns.Add(new DataGridViewImageColumn { Name = "foto", HeaderText = "Foto", ImageLayout = DataGridViewImageCellLayout.Zoom, FillWeight = 20 });
            // The hidden ID column carries the child's key, read by getBimboSelID and compared
            // when the selection is restored.
            this.bambiniDGView.Columns.Add("ID", "ID");
            this.bambiniDGView.Columns["ID"].Visible = false;
            this.bambiniDGView.Columns.Add("nomeCognome", "Bambino");
            this.bambiniDGView.Columns.Add("sottoGruppo", "Sottogruppo");
            this.bambiniDGView.Columns.Add(new DataGridViewImageColumn { Name = "presenza", HeaderText = "Presenza", FillWeight = 20 });
            this.bambiniDGView.Columns.Add("entrata", "Entrata");
            this.bambiniDGView.Columns.Add("uscita", "Uscita");
            this.bambiniDGView.CellDoubleClick += new DataGridViewCellEventHandler(this.bambiniDGView_CellDoubleClick);
            // The grid is added before the toolstrip so the toolstrip, docked at the top, keeps
            // its strip and the Fill-docked grid takes only the remaining area.
            this.Controls.Add(this.bambiniDGView);
            this.Controls.Add(this.presenzeToolStrip);
            this.Name = "PresenzeUC";
            this.Size = new Size(871, 590);
            ((System.ComponentModel.ISupportInitialize)(this.bambiniDGView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            // The reference is kept even when the connection check fails; the user only gets an
            // error message.
            if (!database.isConnect())
            {
                MessageBox.Show(Properties.Resources.databaseConnectionError, "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void setSezID(string id)
        {
            sezID = id;
        }

        public void setBimbiTable(DataTable dt)
        {
            bimbiTable = dt;
        }

        public void loadOpzioni()
        {
            // A missing option leaves the flag false; a stored value must be text
            // Convert.ToBoolean accepts, such as "True" or "False", otherwise it throws
            // FormatException.
            string tmp = OpzioniUtils.getValue("personalizzazioni", "presRealTime");
            presRealTimeEnable = tmp != null && Convert.ToBoolean(tmp);
            tmp = OpzioniUtils.getValue("personalizzazioni", "fotoBimbi");
            fotoBimbiEnable = tmp != null && Convert.ToBoolean(tmp);
        }

        /// <summary>
        /// Riempie la lista con la presenza del giorno e l'orario della prima entrata e
        /// dell'ultima uscita di ogni bambino.
        /// </summary>
        public void updatePresenze()
        {
            // Read before Rows.Clear drops the selection; each new row is compared with this ID at
            // the end of the loop.
            string selID = getBimboSelID();
            bambiniDGView.Rows.Clear();
            bambiniDGView.Columns["foto"].Visible = fotoBimbiEnable;
            // RowTemplate only affects rows added afterwards, so the height is set before the loop
            // fills the grid.
            bambiniDGView.RowTemplate.Height = fotoBimbiEnable ? 48 : 24;
            if (bimbiTable == null)
                return;
            foreach (DataRow dr in bimbiTable.Rows)
            {
                int i = bambiniDGView.Rows.Add();
                string id = dr["ID"].ToString();
                // A null photo falls back to the placeholder image; the cell is filled even when
                // the column is hidden.
                bambiniDGView["foto", i].Value = dr.IsNull("foto") ? Properties.Resources.imgUserAssente : dr["foto"];
                bambiniDGView["ID", i].Value = id;
                bambiniDGView["nomeCognome", i].Value = dr["nome"].ToString() + " " + dr["cognome"].ToString();
                bambiniDGView["sottoGruppo", i].Value = dr["sottoGruppo"];
                bool presente = DBUtils.IsBimboPres(id, MainForm.date, presRealTimeEnable, database);
                bambiniDGView["presenza", i].Value = presente ? Properties.Resources.p_20x : Properties.Resources.a_20x;
                bambiniDGView["presenza", i].ToolTipText = presente ? "Presente" : "Assente";

                // MIN and MAX always return one row, with NULLs when the child has no record
                // entered that day. Records are chosen by the date of inData, so an exit counts
                // only for a record entered on that day. Example: entries 08:15 and 13:00 with
                // exits 12:00 and 16:30 show 08:15 and 16:30.
                MySqlCommand cmd = new MySqlCommand("SELECT MIN(inData) AS entrata, MAX(outData) AS uscita FROM presenzeBimbi WHERE bimboID=?bimboID AND DATE(inData)=?data");
                cmd.Parameters.AddWithValue("?bimboID", id);
                // .Date drops the time part so the value compares with DATE(inData).
                cmd.Parameters.AddWithValue("?data", MainForm.date.Date);
                DataTable orari = database.getResult(cmd).dataTable;
                if (orari.Rows.Count > 0)
                {
                    if (!orari.Rows[0].IsNull("entrata"))
                        bambiniDGView["entrata", i].Value = Convert.ToDateTime(orari.Rows[0]["entrata"]).ToShortTimeString();
                    if (!orari.Rows[0].IsNull("uscita"))
                        bambiniDGView["uscita", i].Value = Convert.ToDateTime(orari.Rows[0]["uscita"]).ToShortTimeString();
                }
                // Restores the selection saved at the start, so a refresh after the dialog keeps
                // the same child selected.
                if (id == selID)
                    bambiniDGView.Rows[i].Selected = true;
            }
        }

        public string getBimboSelID()
        {
            // Returns the hidden ID of the selected row, or null when nothing is selected, for
            // example on an empty grid.
            if (bambiniDGView.SelectedRows.Count > 0)
                return bambiniDGView.SelectedRows[0].Cells["ID"].Value.ToString();
            return null;
        }

        /// <summary>
        /// Apre la gestione delle presenze del bambino selezionato per il giorno scelto, poi
        /// aggiorna la lista.
        /// </summary>
        private void gestisciPresenze(GestPresenzeBimboForm.SelectionType selType)
        {
            string bimboID = getBimboSelID();
            // Without a selected child the buttons and double-click do nothing.
            if (bimboID == null)
                return;
            GestPresenzeBimboForm form = new GestPresenzeBimboForm();
            form.setDatabase(database);
            form.BimboID = bimboID;
            form.Data = MainForm.date;
            form.SelType = selType;
            // ShowDialog blocks until the form closes; the grid is then rebuilt whatever happened
            // in the dialog, so new entries and exits appear.
            form.ShowDialog();
            updatePresenze();
        }

        /// <summary>
        /// The three toolbar handlers differ only in the SelectionType handed to the dialog.
        /// </summary>
        private void entrataButton_Click(object sender, EventArgs e)
        {
            gestisciPresenze(GestPresenzeBimboForm.SelectionType.NEW_IN);
        }

        private void uscitaButton_Click(object sender, EventArgs e)
        {
            gestisciPresenze(GestPresenzeBimboForm.SelectionType.NEW_OUT);
        }

        private void gestioneButton_Click(object sender, EventArgs e)
        {
            gestisciPresenze(GestPresenzeBimboForm.SelectionType.NO_SEL);
        }

        private void bambiniDGView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on the column header, which is ignored.
            if (e.RowIndex >= 0)
                gestisciPresenze(GestPresenzeBimboForm.SelectionType.NO_SEL);
        }
    }
}
