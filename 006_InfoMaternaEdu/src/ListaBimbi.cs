/*
 * Shows the children of the current section and date as a side list, with two toolbar buttons that
 * switch between the shared section card and the individual child cards. aggListaBambiniESchede
 * loads the section card into schedaSezione and each child's card DataSet into the Tag of that
 * row's first cell. Drag and drop, multiple assignment and copying from the section then edit
 * these DataSets in memory, and saveSchedeToDatabase normalizes, sorts and writes them back. The
 * parent's tipoEdit decides which table of every card is read, counted or changed. Static flags
 * and the static sezBimbo, bimboSelID and modify fields are shared by all instances and keep the
 * chosen view across reloads. After each change, notify hands the current card to the parent and
 * updateInfoSchede refreshes the counts, icons and button texts.
 */
namespace InfoMaterna_Edu
{
    public class listaBimbi : System.Windows.Forms.UserControl
    {
        // Used to lock events.
        public static bool modify = true;

        // Used to hide the 'sezioni' related to the type of school.
        public static bool schedaSezioneEnable = true;

        // Used to show a child's photo next to their name
        public static bool fotoBimbiEnable = false;

        // Used to show only the child's name if there is presence
        public static bool viewOnlyPresEnable = false;

        // Used to query present/absent children from INFOPRES when showing the daily card
        public static bool presRealTimeEnable = false;

        // Type of current card: NULL/section/child
        public static TipoScheda sezBimbo = TipoScheda.Nessuna;

        // Last selected child ID (used only if the selected card is the child card)
        public static string bimboSelID = null;

        // Stores the database object passed from the main form
        private InfoNido.InfoNidoDB database;

        // Object for main form control
        private static assTipiUC formPadre;
        /// <summary>
        /// The setter writes a static field, so every instance of the list shares one parent. It
        /// must be set before aggListaBambiniESchede, updateInfoSchede or any drag handler runs,
        /// because they all read formPadre.tipoEdit.
        /// </summary>
        public assTipiUC FormPadre
        {
            set { formPadre = value; }
            get { return formPadre; }
        }

        // Data set of the current section's card
        private System.Data.DataSet schedaSezione;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds one row per child of the section. Cells[0].Tag of each row holds that child's card
        /// DataSet, and the save, notify, copy and drag code all read it from there.
        /// </summary>
        private System.Windows.Forms.DataGridView bambiniDGView;
        private System.Windows.Forms.ToolStrip sezBimboTStrip;
        private System.Windows.Forms.ToolStripButton sezioneTSButton;
        private System.Windows.Forms.ToolStripButton bambinoTSButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        /// <summary>
        /// Holds the child's photo, or the placeholder image when the database has none. It is
        /// shown only when fotoBimbiEnable is set (see setVistaFoto).
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn foto;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomeCognome;
        private System.Windows.Forms.DataGridViewTextBoxColumn nome;
        private System.Windows.Forms.DataGridViewTextBoxColumn cognome;
        private System.Windows.Forms.DataGridViewTextBoxColumn infoAss;
        /// <summary>
        /// Shows an icon for whether the child's card has entries. Its Tag is set to a bool, true
        /// when ctrlScheda returned zero or more for the card.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn infoScheda;
        /// <summary>
        /// The tooltip text "Presente"/"Assente" set here doubles as the presence state:
        /// updateInfoSchede compares it with "Assente" to skip absent children, so both places must
        /// use the same string.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn presenza;
        /// <summary>
        /// This column stays hidden; bambiniDGView_RowPostPaint reads it to draw the subgroup under
        /// the child's name when photos are shown.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn sottoGruppo;

        // Texts showed in the form of the two 'sezioni' (section card and child card)
        string sezioneTitoloTasto = "";
        /// <summary>
        /// The buttons draw these strings themselves in their Paint handlers. After changing them,
        /// the button must be invalidated, as updateInfoSchede does, or the old text stays on
        /// screen.
        /// </summary>
        string sezioneSottotitoloTasto = "";
        string bambinoTitoloTasto = "";
        string bambinoSottotitoloTasto = "";

        /// <summary>
        /// The button Text is cleared because the Paint handlers draw their own title and subtitle
        /// at fixed positions, and the toolbar's own text would overlap them.
        /// </summary>
        public listaBimbi()
        {
            InitializeComponent();

            //Empty text
            sezioneTSButton.Text = "";
            bambinoTSButton.Text = "";
        }

        /*
         * Set database object for querying.
         */
        public void setDatabase(InfoNido.InfoNidoDB db)
        {
            database = db;
            // A failed connection only shows a warning; the object is kept, and every later query
            // in this control goes through it.
            if (!database.isConnect())
            {
                System.Windows.Forms.MessageBox.Show(InfoMaterna_Edu.Properties.Resources.databaseConnectionError, "Database", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }

        /*
         * Show / hide photos along kids names.
         */
        public void setVistaFoto()
        {
            // Sets tall 48-pixel rows with bottom-aligned icons when photos are on, and compact
            // 24-pixel rows with middle-aligned icons otherwise. The 48 and 24 heights match the
            // text rectangles used in bambiniDGView_RowPostPaint.
            if (fotoBimbiEnable)
            {
                foto.Visible = true;
                // The template applies to rows added later, and the loop resizes the rows already
                // present, so both old and new rows end up the same height.
                bambiniDGView.RowTemplate.Height = 48;
                foreach (System.Windows.Forms.DataGridViewRow dgvr in bambiniDGView.Rows)
                {
                    dgvr.Height = 48;
                    // The alignments are set inside the row loop, so they change only when the
                    // grid has at least one row.
                    bambiniDGView.Columns["infoAss"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
                    bambiniDGView.Columns["infoScheda"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
                    bambiniDGView.Columns["presenza"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
                }
            }
            else
            {
                foto.Visible = false;
                bambiniDGView.RowTemplate.Height = 24;
                foreach (System.Windows.Forms.DataGridViewRow dgvr in bambiniDGView.Rows)
                {
                    dgvr.Height = 24;
                    bambiniDGView.Columns["infoAss"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    bambiniDGView.Columns["infoScheda"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    bambiniDGView.Columns["presenza"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole list and reloads every card from the database for MainForm.sezID,
        /// MainForm.date and MainForm.asiloString, then restores the view chosen before. Any
        /// unsaved in-memory edits to the cards are replaced. The parameter only decides whether
        /// the section button stays visible.
        /// </summary>
        public void aggListaBambiniESchede(bool schedaComunicazioni)
        {
            // While modify is true, bambiniDGView_SelectionChanged clears every selection. This
            // keeps the row adds below from selecting a child or firing notify with half-built
            // data.
            modify = true;

            //Clear rows in daily infant list
            bambiniDGView.Rows.Clear();

            // Get section's data set
            schedaSezione = InfoNido.SchedeUtils.GetSchedaSezioneDSetInData(MainForm.sezID, MainForm.date, MainForm.asiloString, database);

            // if 'sezioni' and NOT communications form, hides section card button
            // and move the list of infants
            if (!schedaSezioneEnable && !schedaComunicazioni)
            {
                // With the section button hidden, the grid moves up to y=55 and grows by the freed
                // height. For example, in a 590-pixel-high control it becomes 536 pixels tall
                // instead of 485.
                sezioneTSButton.Visible = false;
                bambiniDGView.Location = new System.Drawing.Point(bambiniDGView.Location.X, 55);
                bambiniDGView.Size = new System.Drawing.Size(bambiniDGView.Size.Width, this.Size.Height - 54);
            }
            else
            {
                sezioneTSButton.Visible = true;
                bambiniDGView.Location = new System.Drawing.Point(bambiniDGView.Location.X, 106);
                bambiniDGView.Size = new System.Drawing.Size(bambiniDGView.Size.Width, this.Size.Height - 105);
            }

            // Get the list of child in the current section and date
            System.Data.DataTable dt = InfoNido.DBUtils.BimbiOfSezGruppo(MainForm.sezID, MainForm.asiloString, MainForm.date, database);

            // The presence column is always visible when editing communications
            if (formPadre.tipoEdit != 
                TipoEdit.Comunicazioni) bambiniDGView.Columns["presenza"].Visible = !viewOnlyPresEnable;
            else bambiniDGView.Columns["presenza"].Visible = true;

            // Holds the index returned by Rows.Add, which is the row each cell assignment below
            // writes to.
            int numRow;

            // Populate the infants list
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Each DataTable row becomes one grid row in the same order, so grid indices and
                // the query order match.
                numRow = bambiniDGView.Rows.Add();

                if (!dr.IsNull("foto"))
                {
                    bambiniDGView["foto", numRow].Value = dr["foto"];
                }
                else
                {
                    // A database null photo gets the stock placeholder image, so the image column
                    // never shows an empty cell.
                    bambiniDGView["foto", numRow].Value = InfoMaterna_Edu.Properties.Resources.imgUserAssente;
                }
         
                bambiniDGView["foto", numRow].ToolTipText = dr["nome"].ToString() + " " + dr["cognome"].ToString();
                bambiniDGView["nomeCognome", numRow].ToolTipText = dr["nome"].ToString() + " " + dr["cognome"].ToString();
               
                bambiniDGView["nome", numRow].Value = dr["nome"].ToString();
                bambiniDGView["cognome", numRow].Value = dr["cognome"].ToString();
                bambiniDGView["ID", numRow].Value = dr["ID"];

                // presRealTimeEnable is passed through so that IsBimboPres decides how presence is
                // looked up for this date.
                if (InfoNido.DBUtils.IsBimboPres(dr["ID"].ToString(), MainForm.date, presRealTimeEnable, database))
                {
                    bambiniDGView["presenza", numRow].Value = InfoMaterna_Edu.Properties.Resources.p_20x;
                    bambiniDGView["presenza", numRow].ToolTipText = "Presente";
                    bambiniDGView.Rows[numRow].Visible = true;
                }
                else
                {
                    // An absent child stays visible when the edit type is Comunicazioni, or when
                    // viewOnlyPresEnable is off.
                    bambiniDGView["presenza", numRow].Value = InfoMaterna_Edu.Properties.Resources.a_20x;
                    bambiniDGView["presenza", numRow].ToolTipText = "Assente";
                    // Hide rows of kids that are NOT present in that date (when it's NOT editing communications)
                    if (formPadre.tipoEdit != TipoEdit.Comunicazioni && viewOnlyPresEnable)
                        bambiniDGView.Rows[numRow].Visible = false;
                    else
                        bambiniDGView.Rows[numRow].Visible = true;
                }

                // Fills the subgroup column
                bambiniDGView["sottoGruppo", numRow].Value = dr["sottoGruppo"];

                // Get child card data set
                System.Data.DataSet bimboScheda = InfoNido.SchedeUtils.GetSchedaBimboDSetInData(dr["ID"].ToString(), MainForm.date, MainForm.asiloString, database);
                // The card DataSet travels with the grid row from here on. Later code casts
                // Cells[0].Tag back to DataSet, so this must be set on every row.
                bambiniDGView.Rows[numRow].Cells[0].Tag = bimboScheda;
            }

            // In the communications view the info card column is hidden
            if (formPadre.tipoEdit == TipoEdit.Comunicazioni)
                bambiniDGView.Columns["infoScheda"].Visible = false;
            else
                bambiniDGView.Columns["infoScheda"].Visible = true;

            // Don't select the child
            bambiniDGView.ClearSelection();

            // Set correct section selection in the left bar
            if (schedaSezioneEnable)
            {
                // sezBimbo is static and survives reloads. A previous child view is kept, while a
                // first load (Nessuna) falls back to the section view.
                if (sezBimbo == TipoScheda.Nessuna || sezBimbo == TipoScheda.Sezione)
                {
                    sezBimbo = TipoScheda.Sezione;
                    sezioneTSButton.Checked = true;
                    bambinoTSButton.Checked = false;
                }
                else if (sezBimbo == TipoScheda.Bambino)
                {
                    sezioneTSButton.Checked = false;
                    bambinoTSButton.Checked = true;
                }
            }
            else
            {
                // Without a section card the list is always in child mode, and neither button
                // shows as checked; the child button then works as an action button (see
                // bambinoTSButton_Click).
                sezBimbo = TipoScheda.Bambino;
                sezioneTSButton.Checked = false;
                bambinoTSButton.Checked = false;
            }

            // Write info sections
            updateInfoSchede();
            
            // Set photo view
            setVistaFoto();

            // modify is cleared before selectBimboID, so the selection it makes runs through
            // bambiniDGView_SelectionChanged and updates bimboSelID.
            modify = false;

            if (sezBimbo == TipoScheda.Bambino)
            {
                // Reselects the last chosen child if it is still listed and visible. If it is not,
                // nothing is selected, and notify below hands the parent an empty card.
                selectBimboID(bimboSelID);
            }

            notify();
        }

        /// <summary>
        /// Saves the section card first and the child cards second, each through a select, change
        /// and saveResult round. A failed section save shows a message and returns before any child
        /// card is written.
        /// </summary>
        public void saveSchedeToDatabase()
        {
            // The waiting window is closed on every exit path below, including both error returns.
            InfoAsiloComponents.Attesa attesaDW = new InfoAsiloComponents.Attesa();
            attesaDW.Show();
            attesaDW.Refresh();

            bool partialSave = false;

            MySql.Data.MySqlClient.MySqlCommand cmd;
            InfoNido.InfoNidoResult res;

            // Save section
            cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM schedeSezioni AS s WHERE s.data=?data AND s.sezioneID=?sezioneID");
            cmd.Parameters.AddWithValue("?data", MainForm.date.Date);
            cmd.Parameters.AddWithValue("?sezioneID", MainForm.sezID);
            res = database.getResult(cmd);

            // Normalizing first removes rows with an empty key and sorts the rest. ctrlScheda then
            // counts only real entries, and the stored XML is ordered.
            deleteAndSortRow(schedaSezione);

            // Exactly one stored row for this section and date is updated in place, or deleted
            // when the card has nothing at all. A card with only communications (ctrlScheda -2) is
            // not -1, so it is still stored.
            if (res.dataTable.Rows.Count == 1)
            {
                if (ctrlScheda(schedaSezione) == -1) // Empty card
                {
                    res.dataTable.Rows[0].Delete();
                }
                else
                {
                    res.dataTable.Rows[0]["datiXML"] = InfoNido.SchedeUtils.DataSetToDatiXML(schedaSezione);
                }
                partialSave = true; // Saved at least some cards
            }
            else if (ctrlScheda(schedaSezione) != -1) // NOT an empty card
            {
                // When no single stored row matches, a new row is added, but only for a non-empty
                // card, so empty cards never create database rows.
                System.Data.DataRow dr = res.dataTable.NewRow();
                dr["sezioneID"] = MainForm.sezID;
                dr["data"] = MainForm.date.Date;
                dr["datiXML"] = InfoNido.SchedeUtils.DataSetToDatiXML(schedaSezione);
                res.dataTable.Rows.Add(dr);

                partialSave = true; // Saved at least some cards
            }

            if (partialSave)
            {
                // saveResult runs only when a row was added, changed or deleted, so an untouched
                // empty section card causes no database write.
                if (database.saveResult(res) != InfoNido.InfoNidoDB.SaveResultStatus.OK)
                {
                    System.Windows.Forms.MessageBox.Show("Errore durante la memorizzazione nel database", "Errore nel database", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    attesaDW.Close();
                    return;
                }
            }

            // Save children

            cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM schedeBimbi AS s WHERE s.data=?data AND asilo=?asilo");
            // This query fetches every child card of the school for the date, not only this
            // section's children; the loop below matches them to grid rows by bimboID.
            cmd.Parameters.AddWithValue("?data", MainForm.date.Date);
            cmd.Parameters.AddWithValue("?asilo", MainForm.asiloString);
            res = database.getResult(cmd);

            partialSave = false;

            // The loop covers every grid row, including rows hidden by the presence filter, so
            // hidden children's cards are saved too.
            for (int i = 0; i < bambiniDGView.Rows.Count; i++)
            {
                System.Data.DataSet bimboScheda = (System.Data.DataSet)bambiniDGView.Rows[i].Cells[0].Tag;

                bool found = false;
                deleteAndSortRow(bimboScheda);
              
                if (res.dataTable.Rows.Count > 0)
                {
                    // Rows already marked Deleted are skipped, so a row removed earlier in this
                    // loop is never matched again.
                    for (int m = 0; m < res.dataTable.Rows.Count && !found; m++)
                    {
                        // Update
                        if (res.dataTable.Rows[m].RowState != System.Data.DataRowState.Deleted && res.dataTable.Rows[m]["bimboID"].ToString().CompareTo(bambiniDGView.Rows[i].Cells["ID"].Value.ToString()) == 0)
                        {
                            if (ctrlScheda(bimboScheda) == -1)
                            {
                                res.dataTable.Rows[m].Delete();
                            }
                            else
                            {
                                res.dataTable.Rows[m]["datiXML"] = InfoNido.SchedeUtils.DataSetToDatiXML(bimboScheda);
                            }
                            partialSave = true;
                            found = true;
                            break;
                        }
                    }
                }
                
                // found stays false when no stored row has this child's ID; only a card that is
                // not totally empty gets a new row.
                if (!found && ctrlScheda(bimboScheda) != -1) // NOT an empty card
                {
                    System.Data.DataRow dr = res.dataTable.NewRow();
                    dr["bimboID"] = bambiniDGView.Rows[i].Cells["ID"].Value.ToString();
                    dr["data"] = MainForm.date.Date;
                    dr["datiXML"] = InfoNido.SchedeUtils.DataSetToDatiXML(bimboScheda);
                    dr["asilo"] = MainForm.asiloString;
                    res.dataTable.Rows.Add(dr);

                    partialSave = true;
                }
            }

            // With an empty grid nothing can have changed, so the save is skipped.
            if (bambiniDGView.Rows.Count > 0)
            {
                if (partialSave)
                {
                    if (database.saveResult(res) != InfoNido.InfoNidoDB.SaveResultStatus.OK)
                    {
                        System.Windows.Forms.MessageBox.Show("Errore durante la memorizzazione nel database", "Errore nel database", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        attesaDW.Close();
                        return;
                    }
                }
            }

            attesaDW.Close();
        }

        /// <summary>
        /// Recomputes the section and child button texts and each row's icons and counts from the
        /// in-memory cards. It must run after any card edit for the list and buttons to stay
        /// current.
        /// </summary>
        public void updateInfoSchede()
        {
            int ris;

            if (schedaSezioneEnable)
            {
                // ctrlScheda returns -1 or -2 for an empty card, 0 in Comunicazioni mode or when
                // the current table is empty, and otherwise the row count of the current table.
                // For example, 3 rows in "p" under Pranzo give "3 elementi".
                ris = ctrlScheda(schedaSezione);
                if ( ris < 0)
                {
                    sezioneTSButton.Image = InfoMaterna_Edu.Properties.Resources.schedaSezioneBianca_43x;
                    if (MainForm.tipoAsilo == TipoAsilo.Nido)
                    {
                        sezioneTitoloTasto = "Scheda gruppo";
                    }
                    else
                    {
                        sezioneTitoloTasto = "Scheda sezione";
                    }
                    sezioneSottotitoloTasto = "La scheda è vuota";
                }
                else if (ris == 0)
                {
                    sezioneTSButton.Image = InfoMaterna_Edu.Properties.Resources.schedaSezione_43x;

                    if (MainForm.tipoAsilo == TipoAsilo.Nido)
                    {
                        sezioneTitoloTasto = "Scheda gruppo";
                    }
                    else
                    {
                        sezioneTitoloTasto = "Scheda sezione";
                    }
                    sezioneSottotitoloTasto = "Nessun elemento";
                }
                else if (ris == 1)
                {
                    sezioneTSButton.Image = InfoMaterna_Edu.Properties.Resources.schedaSezione_43x;

                    if (MainForm.tipoAsilo == TipoAsilo.Nido)
                    {
                        sezioneTitoloTasto = "Scheda gruppo";
                    }
                    else
                    {
                        sezioneTitoloTasto = "Scheda sezione";
                    }
                    sezioneSottotitoloTasto = "1 elemento";
                }
                else
                {
                    sezioneTSButton.Image = InfoMaterna_Edu.Properties.Resources.schedaSezione_43x;

                    if (MainForm.tipoAsilo == TipoAsilo.Nido)
                    {
                        sezioneTitoloTasto = "Scheda gruppo";
                    }
                    else
                    {
                        sezioneTitoloTasto = "Scheda sezione";
                    }
                    sezioneSottotitoloTasto = ris.ToString() + " elementi";
                }
            }
            else
            {
                // Without a section card the second button does not show counts; it invites
                // clicking or dropping entries to assign them to several children at once.
                bambinoTitoloTasto = "Assegna a...";
                bambinoSottotitoloTasto = "Clicca qui o trascina";
            }

            // For Riposi and Comunicazioni the subtitles become a click prompt; Comunicazioni then
            // replaces the section texts again just below.
            if(formPadre.tipoEdit == TipoEdit.Riposi ||
                formPadre.tipoEdit == TipoEdit.Comunicazioni)
            {
                sezioneSottotitoloTasto = "Clicca qui";
                bambinoSottotitoloTasto = "Clicca qui";
            }
            
            // In Comunicazioni mode the section subtitle counts the rows of table "o". For
            // example, 2 rows give "2 comunicazioni".
            if(formPadre.tipoEdit == TipoEdit.Comunicazioni)
            {
                sezioneTitoloTasto = "Comunicaz. per tutti";
                if(schedaSezione.Tables["o"].Rows.Count == 0)
                {
                    sezioneSottotitoloTasto = "Nessuna comunicazione";
                }
                else if(schedaSezione.Tables["o"].Rows.Count == 1)
                {
                    sezioneSottotitoloTasto = "1 comunicazione";
                }
                else
                {
                    sezioneSottotitoloTasto = schedaSezione.Tables["o"].Rows.Count.ToString() + " comunicazioni";
                }
            }

            // Forces a repaint, since the texts appear only through sezioneTSButton_Paint.
            sezioneTSButton.Invalidate();

            int contaScBimbi = 0;
            int contaCo = 0;

            // contaScBimbi counts the cards with at least zero entries, and contaCo adds up
            // communications. Both are then used for the child button subtitle.
            foreach(System.Windows.Forms.DataGridViewRow dgvr in bambiniDGView.Rows)
            {
                // With the presence filter on, rows whose presence tooltip is "Assente" are left
                // untouched and are not counted.
                if (!viewOnlyPresEnable || dgvr.Cells["presenza"].ToolTipText.CompareTo("Assente") != 0)
                {
                    System.Data.DataSet ds = (System.Data.DataSet)dgvr.Cells[0].Tag;
                    ris = ctrlScheda(ds);
                    // Both empty results, -1 and -2, show the empty-card icon. For example, three
                    // children with results -1, 0 and 4 get the empty icon; the card icon with no
                    // number; and the card icon with "4". contaScBimbi ends at 2.
                    if (ris < 0)
                    {
                        dgvr.Cells["infoAss"].Value = "";
                        dgvr.Cells["infoScheda"].Value = InfoMaterna_Edu.Properties.Resources.schedaBambinoVuota_22x;
                        dgvr.Cells["infoScheda"].Tag = false;
                        dgvr.Cells["infoScheda"].ToolTipText = "";
                    }
                    else if (ris == 0)
                    {
                        contaScBimbi++;

                        dgvr.Cells["infoAss"].Value = "";
                        dgvr.Cells["infoScheda"].Value = InfoMaterna_Edu.Properties.Resources.schedaBambino_20x17;
                        dgvr.Cells["infoScheda"].Tag = true;
                        dgvr.Cells["infoScheda"].ToolTipText = "Scheda personalizzata";
                    }
                    else
                    {
                        contaScBimbi++;

                        dgvr.Cells["infoAss"].Value = ris.ToString();
                        dgvr.Cells["infoScheda"].Value = InfoMaterna_Edu.Properties.Resources.schedaBambino_20x17;
                        dgvr.Cells["infoScheda"].Tag = true;
                        dgvr.Cells["infoScheda"].ToolTipText = "Scheda personalizzata";
                    }

                    // In Comunicazioni mode the number beside the child shows its own count of "o"
                    // rows instead of the ctrlScheda result.
                    if (formPadre.tipoEdit == TipoEdit.Comunicazioni)
                    {
                        if (ds.Tables["o"].Rows.Count > 0)
                        {
                            contaCo += ds.Tables["o"].Rows.Count;
                            dgvr.Cells["infoAss"].Value = ds.Tables["o"].Rows.Count.ToString();
                        }
                        else
                        {
                            dgvr.Cells["infoAss"].Value = "";
                        }
                    }
                }
            }

            // For example, contaScBimbi 2 gives "2 schede personalizzate", and contaCo 1 under
            // Comunicazioni gives "1 comunicazione".
            if (schedaSezioneEnable)
            {
                if (formPadre.tipoEdit == TipoEdit.Comunicazioni)
                {
                    bambinoTitoloTasto = "Comunicaz. personali";
                    if (contaCo == 0)
                    {
                        bambinoSottotitoloTasto = "Nessuna comunicazione";
                    }
                    else if (contaCo == 1)
                    {
                        bambinoSottotitoloTasto = "1 comunicazione";
                    }
                    else
                    {
                        bambinoSottotitoloTasto = contaCo.ToString() + " comunicazioni";
                    }
                }
                else
                {
                    bambinoTitoloTasto = "Schede bambini";
                    if (contaScBimbi == 0)
                    {
                        bambinoSottotitoloTasto = "Nessuna scheda";
                        if (schedaSezioneEnable)
                        {
                            bambinoSottotitoloTasto += " personalizzata";
                        }
                    }
                    else if (contaScBimbi == 1)
                    {
                        bambinoSottotitoloTasto = "1 scheda";
                        if (schedaSezioneEnable)
                        {
                            bambinoSottotitoloTasto += " personalizzata";
                        }
                    }
                    else
                    {
                        bambinoSottotitoloTasto = contaScBimbi.ToString() + " schede";
                        if (schedaSezioneEnable)
                        {
                            bambinoSottotitoloTasto += " personalizzate";
                        }
                    }
                }
            }

            bambinoTSButton.Invalidate();
        }

        /*
         * Button to copy the section card to the child card
         */
        public void copyTableSezioneToBimbo()
        {
            // Nothing happens unless a child row is selected. The selected child's current table
            // is emptied and refilled with copies of the section rows.
            if (bambiniDGView.SelectedRows.Count > 0)
            {
                string tableName = getCurrentTableName();

                System.Data.DataTable dt = ((System.Data.DataSet)(bambiniDGView.SelectedRows[0].Cells[0].Tag)).Tables[tableName];

                // Clearing first makes the copy a replacement, not a merge with the child's
                // existing entries.
                dt.Rows.Clear();

                foreach (System.Data.DataRow dr in schedaSezione.Tables[tableName].Rows)
                {
                    dt.Rows.Add(dr.ItemArray);
                }

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Every copied row gets an empty "s" value, so the entries no longer carry the
                    // section's subgroup. The current table must have an "s" column.
                    dr["s"] = "";
                }

                updateInfoSchede();
            }
        }

        public void copyDatiSezione()
        {
            // Needs a selected row; SelectedRows[0] is indexed without a check.
            System.Data.DataSet bimboScheda = (System.Data.DataSet)this.bambiniDGView.Rows[this.bambiniDGView.SelectedRows[0].Index].Cells[0].Tag;
            this.bambiniDGView.Rows[this.bambiniDGView.SelectedRows[0].Index].Cells[0].Tag = this.copyDatiSezione(bimboScheda);
            this.notify();
        }

        /// <summary>
        /// Offers to copy the current table of the section card into a child card. This runs only
        /// when the section card exists, the child has no entries for the current table (ctrlScheda
        /// 0 or below), and the section has at least one. The same DataSet is always returned,
        /// changed or not.
        /// </summary>
        private System.Data.DataSet copyDatiSezione(System.Data.DataSet schedaBimbo)
        {
            string tableName = getCurrentTableName();

            // For example, under Attivita, with no "a" rows for the child and 2 for the section,
            // the question is shown; with one child row already present, nothing happens.
            if (schedaSezioneEnable && ctrlScheda(schedaBimbo) <= 0 && (ctrlScheda(schedaSezione) > 0))
            {
                System.Windows.Forms.DialogResult msgRes;
                // Copy from section card to child card
                if (MainForm.tipoAsilo == TipoAsilo.Nido)
                {
                    msgRes = System.Windows.Forms.MessageBox.Show("Copiare il contenuto della scheda del gruppo nella scheda del bambino?", MainForm.nomeSuite, System.Windows.Forms.MessageBoxButtons.YesNo);
                }
                else
                {
                    msgRes = System.Windows.Forms.MessageBox.Show("Copiare il contenuto della scheda della sezione nella scheda del bambino?", MainForm.nomeSuite, System.Windows.Forms.MessageBoxButtons.YesNo);
                }

                if (msgRes == System.Windows.Forms.DialogResult.Yes)
                {
                    // check compatibilities between version
                    if (schedaBimbo.Tables["info"].Rows[0]["ver"].ToString().CompareTo(schedaSezione.Tables["info"].Rows[0]["ver"].ToString()) == 0)
                    {
                        // The child's table is replaced by a new copied DataTable object, so any
                        // DataTable reference taken from the card before this call no longer
                        // belongs to it.
                        if (schedaBimbo.Tables.Contains(tableName)) schedaBimbo.Tables.Remove(tableName);
                        schedaBimbo.Tables.Add(schedaSezione.Tables[tableName].Copy());

                        // As in copyTableSezioneToBimbo, the subgroup is blanked on the copied
                        // rows, but here only when the table has an "s" column.
                        if (schedaBimbo.Tables[tableName].Columns.Contains("s"))
                        {
                            foreach (System.Data.DataRow dr in schedaBimbo.Tables[tableName].Rows)
                            {
                                dr["s"] = "";
                            }
                        }
                    }
                    else
                    {
                        if (MainForm.tipoAsilo == TipoAsilo.Nido)
                        {
                            System.Windows.Forms.MessageBox.Show("Versioni delle schede non compatibili", MainForm.nomeSuite, System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Versioni delle schede non compatibili", MainForm.nomeSuite, System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                }
            }
            return schedaBimbo;
        }

        /// <summary>
        /// Appends one entry with text val and subgroup sottogruppo to table dt. Columns d, s and m
        /// are filled only when they exist.
        /// </summary>
        public void addVoce(System.Data.DataTable dt, string val, string sottogruppo)
        {
            string iniz = "";
            string fine = "";

            // For meals and snacks, start "i" and end "f" are read from the first existing row
            // before the add, so the new entry shares the times already set. For an empty table
            // both stay "".
            if (formPadre.tipoEdit == TipoEdit.Pranzo || formPadre.tipoEdit == TipoEdit.Cena || formPadre.tipoEdit == TipoEdit.SpunMat || formPadre.tipoEdit == TipoEdit.SpunPom)
            {
                if(dt.Rows.Count > 0)
                {
                    iniz = dt.Rows[0]["i"].ToString();
                    fine = dt.Rows[0]["f"].ToString();
                } 
            }

            // Rows.Add() with no values appends a blank row that the lines below fill in.
            System.Data.DataRow dr = dt.Rows.Add();

            if (dt.Columns.Contains("d")) dr["d"] = val;
            if (dt.Columns.Contains("s")) dr["s"] = sottogruppo;
            // "m" receives the value returned by attivita.getMittenteInsegnanteEducatore();
            // compareRowComunicazioniDT sorts on it.
            if (dt.Columns.Contains("m")) dr["m"] = attivita.getMittenteInsegnanteEducatore();

            if (formPadre.tipoEdit == TipoEdit.Pranzo || formPadre.tipoEdit == TipoEdit.Cena 
                || formPadre.tipoEdit == TipoEdit.SpunMat || formPadre.tipoEdit == TipoEdit.SpunPom)
            {
                dr["i"] = iniz;
                dr["f"] = fine;
            }
        }

        /// <summary>
        /// Returns the ID of the selected child only when the grid shows rows and the selected row
        /// is visible; otherwise it returns null.
        /// </summary>
        public string getBimboSelID()
        {
            if(bambiniDGView.DisplayedRowCount(true) > 0 && bambiniDGView.SelectedRows.Count > 0)
            {
                if(bambiniDGView.SelectedRows[0].Visible)
                {
                    return bambiniDGView.SelectedRows[0].Cells["ID"].Value.ToString();
                }
            }

            return null;
        }

        /// <summary>
        /// Passes the card matching the current view to the parent. Section view sends index -1
        /// with schedaSezione. Child view sends the selected row's index and card, or an empty card
        /// when nothing is selected.
        /// </summary>
        private void notify()
        {
            switch (sezBimbo)
            {
                case TipoScheda.Nessuna:
                    formPadre.emptyScheda();
                    break;
                case TipoScheda.Sezione:
                    // -1 marks the section card, since grid row indices start at 0.
                    formPadre.setScheda(-1, schedaSezione);
                    break;
                case TipoScheda.Bambino:
                    if (bambiniDGView.DisplayedRowCount(true) > 0 && bambiniDGView.SelectedRows.Count > 0)
                    {
                        formPadre.setScheda(bambiniDGView.SelectedRows[0].Index, (System.Data.DataSet)bambiniDGView.SelectedRows[0].Cells[0].Tag);
                    }
                    else
                    {
                        formPadre.emptyScheda();
                    }
                    break;
            }
        }

        /// <summary>
        /// Checks whether the current table already holds an entry with value val, matching on
        /// start "i" for Riposi and on text "d" for every other type. It stops at the first match.
        /// </summary>
        private bool findVoce(System.Data.DataSet schedaDataSet, string val) 
        {
            string tableName = getCurrentTableName();
            System.Data.DataTable dt = schedaDataSet.Tables[tableName];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (formPadre.tipoEdit != TipoEdit.Riposi && dt.Rows[i]["d"].ToString().CompareTo(val) == 0)
                {
                    return true;
                }
                else if (formPadre.tipoEdit == TipoEdit.Riposi && dt.Rows[i]["i"].ToString().CompareTo(val) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes an entry matching val from the child's current table, using the same key as
        /// findVoce. Unless directDelete is set, the SostMessageBox dialog asks first. The return
        /// value is fed back by assegnazioneMultipla as the next directDelete, so it decides
        /// whether later children are asked.
        /// </summary>
        private bool delVoce(System.Data.DataSet schedaDataSet, string val, bool directDelete, string nomeCognome) 
        {
            string tableName = this.getCurrentTableName();
            System.Data.DataTable dataTable = schedaDataSet.Tables[tableName];
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                if ((formPadre.tipoEdit != TipoEdit.Riposi && dataTable.Rows[i]["d"].ToString().CompareTo(val) == 0) || (formPadre.tipoEdit == TipoEdit.Riposi && dataTable.Rows[i]["i"].ToString().CompareTo(val) == 0))
                {
                    // Starting from Cancel means that with directDelete already true the row is
                    // removed without a dialog, through the Cancel branch below.
                    System.Windows.Forms.DialogResult msgRes = System.Windows.Forms.DialogResult.Cancel;

                    if (!directDelete)
                    {
                        SostMessageBox smb = new SostMessageBox();
                        smb.setStringhe(nomeCognome, val, formPadre.tipoEdit);
                        msgRes = smb.ShowDialog();

                        // Cancel removes the row and also switches to direct deletion, so the
                        // remaining children for this entry are handled without asking. Yes
                        // removes only this one; any other answer keeps the existing entry.
                        if (msgRes == System.Windows.Forms.DialogResult.Cancel)
                        {
                            directDelete = true;
                        }
                    }

                    // AcceptChanges right after RemoveAt leaves the card with no pending row
                    // states.
                    if (msgRes == System.Windows.Forms.DialogResult.Yes || msgRes == System.Windows.Forms.DialogResult.Cancel)
                    {
                        schedaDataSet.Tables[tableName].Rows.RemoveAt(i);
                        schedaDataSet.AcceptChanges();
                    }

                    // Only the first matching row is handled; the method returns right after it.
                    if (directDelete)
                    {
                        return true;
                    }

                    return false;
                }
            }

            // When no row matches, the incoming directDelete value is returned unchanged, so one
            // child without the entry does not reset the choice.
            if(directDelete)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds up the rows of every table except "info" and "o". If the sum is zero it returns -1,
        /// or -2 when there are communications. Otherwise it returns the row count of the table for
        /// the current edit type. For example, "a" with 2 rows and "p" with 3 give 3 under Pranzo
        /// and 0 under Comunicazioni.
        /// </summary>
        private int ctrlScheda(System.Data.DataSet scheda) 
        {
            int ris = 0;

            foreach (System.Data.DataTable dt in scheda.Tables)
            {
                if (dt.TableName.CompareTo("info") != 0 && dt.TableName.CompareTo("o") != 0)
                {
                    ris += dt.Rows.Count;
                }
            }

            // An empty card is still told apart by its communications, so a card holding only "o"
            // rows is saved rather than deleted.
            if(ris == 0)
            {
                if(scheda.Tables["o"].Rows.Count == 0)
                {
                    return -1; // Totally empty
                }

                return -2; // Empty but with 'communications' available
            }

            // Reaching here means the card has entries somewhere, but the value reported depends
            // only on the current edit type's table, so it can still be 0.
            switch(formPadre.tipoEdit)
            {
                case TipoEdit.Comunicazioni:
                    return 0;
                case TipoEdit.Attivita:
                    return scheda.Tables["a"].Rows.Count;
                case TipoEdit.Pranzo:
                    return scheda.Tables["p"].Rows.Count;
                case TipoEdit.Cena:
                    return scheda.Tables["c"].Rows.Count;
                case TipoEdit.SpunMat:
                    return scheda.Tables["sm"].Rows.Count;
                case TipoEdit.SpunPom:
                    return scheda.Tables["sp"].Rows.Count;
                case TipoEdit.Riposi:
                    return scheda.Tables["r"].Rows.Count;
                case TipoEdit.Scariche:
                    return scheda.Tables["sc"].Rows.Count;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Maps the current edit type to the table name used inside every card. Any other type
        /// gives "", which no card table uses.
        /// </summary>
        private string getCurrentTableName()
        {
            string tableName = "";

            switch (formPadre.tipoEdit)
            {
                case TipoEdit.Comunicazioni:
                    tableName = "o";
                    break;
                case TipoEdit.Attivita:
                    tableName = "a";
                    break;
                case TipoEdit.Pranzo:
                    tableName = "p";
                    break;
                case TipoEdit.Cena:
                    tableName = "c";
                    break;
                case TipoEdit.SpunMat:
                    tableName = "sm";
                    break;
                case TipoEdit.SpunPom:
                    tableName = "sp";
                    break;
                case TipoEdit.Riposi:
                    tableName = "r";
                    break;
                case TipoEdit.Scariche:
                    tableName = "sc";
                    break;
            }

            return tableName;
        }

        /// <summary>
        /// Orders the rows by repeated selection. Each round scans the remaining copy, moves the
        /// row that compareRowPastiDT puts first to the end of the table, and removes it from the
        /// copy. This takes n rounds of up to n comparisons.
        /// </summary>
        private void orderMenuDT(System.Data.DataTable dataTable)
        {
            System.Data.DataTable tmp = dataTable.Copy();
            dataTable.Rows.Clear();
            while (tmp.Rows.Count > 0)
            {
                // max holds the index of the row that comes first so far; a true comparison result
                // means row i goes before it.
                int max = 0;
                for (int i = 1; i < tmp.Rows.Count; i++)
                {
                    if (compareRowPastiDT(max, i, tmp))
                    {
                        max = i;
                    }
                }
                // ItemArray copies the values into a new row; the copy's rows are never moved into
                // the table itself.
                dataTable.Rows.Add(tmp.Rows[max].ItemArray);
                tmp.Rows.RemoveAt(max);
            }
        }

        /// <summary>
        /// Returns true when row id2 should come before row id1. Subgroup "Tutti" comes first, then
        /// subgroups in ascending order, then meal course, then text "d". On a full tie it returns
        /// false, so equal rows keep their order.
        /// </summary>
        private bool compareRowPastiDT(int id1, int id2, System.Data.DataTable temp)
        {
            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") == 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") != 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") != 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") == 0)
            {
                return true;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) < 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) == 0)
            {
                // Courses rank Colazione 0 through Merenda 6, and any other value ranks 7, so it
                // goes last. For example, within one subgroup, Primo "Pasta", Colazione "Latte"
                // and an unlisted "Frutta" sort as Latte, Pasta, Frutta.
                int t1 = 7;
                int t2 = 7;

                if (temp.Rows[id1]["t"] != null)
                {
                    switch (temp.Rows[id1]["t"].ToString())
                    {
                        case "Colazione":
                            t1 = 0;
                            break;
                        case "Antipasto":
                            t1 = 1;
                            break;
                        case "Primo":
                            t1 = 2;
                            break;
                        case "Secondo":
                            t1 = 3;
                            break;
                        case "Contorno":
                            t1 = 4;
                            break;
                        case "Dolce":
                            t1 = 5;
                            break;
                        case "Merenda":
                            t1 = 6;
                            break;
                    }
                }

                if (temp.Rows[id2]["t"] != null)
                {
                    switch (temp.Rows[id2]["t"].ToString())
                    {
                        case "Colazione":
                            t2 = 0;
                            break;
                        case "Antipasto":
                            t2 = 1;
                            break;
                        case "Primo":
                            t2 = 2;
                            break;
                        case "Secondo":
                            t2 = 3;
                            break;
                        case "Contorno":
                            t2 = 4;
                            break;
                        case "Dolce":
                            t2 = 5;
                            break;
                        case "Merenda":
                            t2 = 6;
                            break;
                    }
                }

                if (t1 < t2)
                {
                    return false;
                }

                // Same course: text decides, and equal texts keep id1 first.
                if (t1 == t2)
                {
                    if (temp.Rows[id1]["d"].ToString().CompareTo(temp.Rows[id2]["d"].ToString()) <= 0)
                    {
                        return false;
                    }
                    return true;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Sorts the activity rows with the same selection loop as orderMenuDT, using
        /// compareRowAttivitaDT.
        /// </summary>
        private void orderAttivitaDT(System.Data.DataTable dataTable)
        {
            System.Data.DataTable tmp = dataTable.Copy();
            dataTable.Rows.Clear();
            while (tmp.Rows.Count > 0)
            {
                int max = 0;
                for (int i = 1; i < tmp.Rows.Count; i++)
                {
                    if (compareRowAttivitaDT(max, i, tmp))
                    {
                        max = i;
                    }
                }
                dataTable.Rows.Add(tmp.Rows[max].ItemArray);
                tmp.Rows.RemoveAt(max);
            }
        }

        /// <summary>
        /// Orders by subgroup ("Tutti" first), then by start "i", then by text "d", all as string
        /// comparisons. For example, "08:30 Canto" comes before "10:00 Gioco" within one subgroup.
        /// </summary>
        private bool compareRowAttivitaDT(int id1, int id2, System.Data.DataTable temp)
        {
            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") == 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") != 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") != 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") == 0)
            {
                return true;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) < 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) == 0)
            {

                if (temp.Rows[id1]["i"].ToString().CompareTo(temp.Rows[id2]["i"].ToString()) < 0)
                {
                    return false;
                }

                if (temp.Rows[id1]["i"].ToString().CompareTo(temp.Rows[id2]["i"].ToString()) == 0)
                {
                    if (temp.Rows[id1]["d"].ToString().CompareTo(temp.Rows[id2]["d"].ToString()) <= 0)
                    {
                        return false;
                    }
                    return true;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Sorts the morning and afternoon snack tables with the same selection loop, using
        /// compareRowSpuntitiDT.
        /// </summary>
        private void orderSpuntiniDT(System.Data.DataTable dataTable)
        {
            System.Data.DataTable tmp = dataTable.Copy();
            dataTable.Rows.Clear();
            while (tmp.Rows.Count > 0)
            {
                int max = 0;
                for (int i = 1; i < tmp.Rows.Count; i++)
                {
                    if (compareRowSpuntitiDT(max, i, tmp))
                    {
                        max = i;
                    }
                }
                dataTable.Rows.Add(tmp.Rows[max].ItemArray);
                tmp.Rows.RemoveAt(max);
            }
        }

        /// <summary>
        /// Orders by subgroup ("Tutti" first), then by text "d"; ties return false, so they keep
        /// their order.
        /// </summary>
        private bool compareRowSpuntitiDT(int id1, int id2, System.Data.DataTable temp)
        {
            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") == 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") != 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") != 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") == 0)
            {
                return true;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) < 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) == 0)
            {
                if (temp.Rows[id1]["d"].ToString().CompareTo(temp.Rows[id2]["d"].ToString()) <= 0)
                {
                    return false;
                }
                return true;
            }

            return true;
        }

        /// <summary>
        /// Sorts the communications table with the same selection loop, using
        /// compareRowComunicazioniDT.
        /// </summary>
        private void orderComunicazioniDT(System.Data.DataTable dataTable)
        {
            System.Data.DataTable tmp = dataTable.Copy();
            dataTable.Rows.Clear();
            while (tmp.Rows.Count > 0)
            {
                int max = 0;
                for (int i = 1; i < tmp.Rows.Count; i++)
                {
                    if (compareRowComunicazioniDT(max, i, tmp))
                    {
                        max = i;
                    }
                }
                dataTable.Rows.Add(tmp.Rows[max].ItemArray);
                tmp.Rows.RemoveAt(max);
            }
        }

        /// <summary>
        /// Orders by subgroup ("Tutti" first), then by the "m" value that addVoce fills, then by
        /// text "d".
        /// </summary>
        private bool compareRowComunicazioniDT(int id1, int id2, System.Data.DataTable temp)
        {
            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") == 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") != 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") != 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") == 0)
            {
                return true;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) < 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) == 0)
            {
                if (temp.Rows[id1]["m"].ToString().CompareTo(temp.Rows[id2]["m"].ToString()) < 0)
                {
                    return false;
                }

                if (temp.Rows[id1]["m"].ToString().CompareTo(temp.Rows[id2]["m"].ToString()) == 0)
                {
                    if (temp.Rows[id1]["d"].ToString().CompareTo(temp.Rows[id2]["d"].ToString()) <= 0)
                    {
                        return false;
                    }

                    return true;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Sorts table "sc" with the same selection loop, using compareRowScaricheDT.
        /// </summary>
        private void orderScaricheDT(System.Data.DataTable dataTable)
        {
            System.Data.DataTable tmp = dataTable.Copy();
            dataTable.Rows.Clear();
            while (tmp.Rows.Count > 0)
            {
                int max = 0;
                for (int i = 1; i < tmp.Rows.Count; i++)
                {
                    if (compareRowScaricheDT(max, i, tmp))
                    {
                        max = i;
                    }
                }
                dataTable.Rows.Add(tmp.Rows[max].ItemArray);
                tmp.Rows.RemoveAt(max);
            }
        }

        /// <summary>
        /// Sorts the rest periods with the same selection loop, using compareRowRiposiDT.
        /// </summary>
        private void orderRiposiDT(System.Data.DataTable dataTable)
        {
            System.Data.DataTable tmp = dataTable.Copy();
            dataTable.Rows.Clear();
            while (tmp.Rows.Count > 0)
            {
                int max = 0;
                for (int i = 1; i < tmp.Rows.Count; i++)
                {
                    if (compareRowRiposiDT(max, i, tmp))
                    {
                        max = i;
                    }
                }
                dataTable.Rows.Add(tmp.Rows[max].ItemArray);
                tmp.Rows.RemoveAt(max);
            }
        }

        /// <summary>
        /// Orders by subgroup ("Tutti" first), then by start "i", then by end "f". For example, two
        /// rest periods both starting "12:30" are ordered by their end strings.
        /// </summary>
        private bool compareRowRiposiDT(int id1, int id2, System.Data.DataTable temp)
        {
            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") == 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") != 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") != 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") == 0)
            {
                return true;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) < 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) == 0)
            {
                if (temp.Rows[id1]["i"].ToString().CompareTo(temp.Rows[id2]["i"].ToString()) < 0)
                {
                    return false;
                }

                if (temp.Rows[id1]["i"].ToString().CompareTo(temp.Rows[id2]["i"].ToString()) == 0)
                {
                    if (temp.Rows[id1]["f"].ToString().CompareTo(temp.Rows[id2]["f"].ToString()) <= 0)
                    {
                        return false;
                    }
                    return true;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Orders by subgroup ("Tutti" first), then by "d", then by "n", with ties kept in their
        /// order.
        /// </summary>
        private bool compareRowScaricheDT(int id1, int id2, System.Data.DataTable temp)
        {

            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") == 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") != 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo("Tutti") != 0 && temp.Rows[id2]["s"].ToString().CompareTo("Tutti") == 0)
            {
                return true;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) < 0)
            {
                return false;
            }

            if (temp.Rows[id1]["s"].ToString().CompareTo(temp.Rows[id2]["s"].ToString()) == 0)
            {
                if (temp.Rows[id1]["d"].ToString().CompareTo(temp.Rows[id2]["d"].ToString()) < 0)
                {
                    return false;
                }

                if (temp.Rows[id1]["d"].ToString().CompareTo(temp.Rows[id2]["d"].ToString()) == 0)
                {
                    if (temp.Rows[id1]["n"].ToString().CompareTo(temp.Rows[id2]["n"].ToString()) <= 0)
                    {
                        return false;
                    }

                    return true;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Prepares a card for saving. In every table but "info", it turns null or empty cells into
        /// "", drops each row whose key is empty ("i" for "r", "d" for the rest), and sorts the
        /// survivors by the table's rule. A row in a table lacking the key column is always
        /// dropped.
        /// </summary>
        private void deleteAndSortRow(System.Data.DataSet dataSet)
        {
            foreach (System.Data.DataTable dataTable in dataSet.Tables)
            {
                if (dataTable.TableName.CompareTo("info") != 0)
                {
                    bool[] ctrl = new bool[dataTable.Rows.Count];

                    // Commits pending row states before the cells are rewritten and rows removed.
                    dataTable.AcceptChanges();
                    for (int m = 0; m < dataTable.Rows.Count; m++)
                    {
                        ctrl[m] = true;
                        System.Data.DataRow dr = dataTable.Rows[m];
                        for (int n = 0; n < dataTable.Columns.Count; n++)
                        {
                            // A database null gives "" from ToString, so null cells become "" too.
                            if (dr[n] == null || dr[n].ToString().CompareTo("") == 0)
                            {
                                dr[n] = "";
                            }

                            // ctrl[m] starts true (drop) and turns false only when the key cell
                            // has text. For example, in "a" a row with d="" and s="Tutti" is
                            // removed, while d="Gioco" stays.
                            if ((dataTable.TableName.CompareTo("r") != 0 && dataTable.Columns[n].ColumnName.CompareTo("d") == 0)
                                || (dataTable.TableName.CompareTo("r") == 0 && dataTable.Columns[n].ColumnName.CompareTo("i") == 0))
                            {
                                if (dr[n].ToString().Length > 0)
                                {
                                    ctrl[m] = false;
                                }
                            }
                        }
                    }

                    // Removing from the last index down keeps the earlier indices in ctrl valid
                    // while rows disappear.
                    for (int c = dataTable.Rows.Count - 1; c >= 0; c--)
                    {
                        if (ctrl[c])
                        {
                            dataTable.Rows.RemoveAt(c);
                        }
                    }

                    // Pranzo and Cena share the meal ordering, and the two snack tables share the
                    // snack ordering.
                    if (dataTable.TableName.CompareTo("o") == 0)
                    {
                        orderComunicazioniDT(dataTable);
                    }

                    if (dataTable.TableName.CompareTo("a") == 0)
                    {
                        orderAttivitaDT(dataTable);
                    }

                    if (dataTable.TableName.CompareTo("p") == 0 || dataTable.TableName.CompareTo("c") == 0)
                    {
                        orderMenuDT(dataTable);
                    }

                    if (dataTable.TableName.CompareTo("sm") == 0 || dataTable.TableName.CompareTo("sp") == 0)
                    {
                        orderSpuntiniDT(dataTable);
                    }

                    if (dataTable.TableName.CompareTo("r") == 0)
                    {
                        orderRiposiDT(dataTable);
                    }

                    if (dataTable.TableName.CompareTo("sc") == 0)
                    {
                        orderScaricheDT(dataTable);
                    }
                }
            }
        }

        /// <summary>
        /// Merges the entries of newScheda's current table into a child card, skipping any entry
        /// findVoce already finds there. For meals and snacks it also keeps the start and end times
        /// equal across the child's rows.
        /// </summary>
        public void addDGVRow(System.Data.DataSet bimboScheda, System.Data.DataSet newScheda)
        {
            string tableName = getCurrentTableName();

            foreach (System.Data.DataRow dr in newScheda.Tables[tableName].Rows)
            {
                // Rest periods are keyed by start "i", so two periods with the same start cannot
                // both be added.
                if (formPadre.tipoEdit == TipoEdit.Riposi)
                {
                    if (!findVoce(bimboScheda, dr["i"].ToString()))
                        bimboScheda.Tables[tableName].Rows.Add(dr.ItemArray);
                }
                else
                {
                    if (!findVoce(bimboScheda, dr["d"].ToString()))
                    {
                        if (formPadre.tipoEdit == TipoEdit.Pranzo || formPadre.tipoEdit == TipoEdit.Cena || formPadre.tipoEdit == TipoEdit.SpunMat || formPadre.tipoEdit == TipoEdit.SpunPom)
                        {
                            // When the incoming entry carries a start or end, it is added and its
                            // times are written to every row of the child's table. For example,
                            // adding "Mela" with i="10:00" sets i="10:00" on the existing "Pane"
                            // row too.
                            if ((dr["i"] != null && dr["i"].ToString().Length > 0) || (dr["f"] != null && dr["f"].ToString().Length > 0))
                            {
                                bimboScheda.Tables[tableName].Rows.Add(dr.ItemArray);

                                // This runs once per added entry; with several incoming entries,
                                // the last one with times sets every row's times.
                                foreach (System.Data.DataRow dr2 in bimboScheda.Tables[tableName].Rows)
                                {
                                    dr2["i"] = dr["i"].ToString();
                                    dr2["f"] = dr["f"].ToString();
                                }
                            }
                            else
                            {
                                // An entry without times takes them from the child's first row, so
                                // it matches the times already present.
                                if (bimboScheda.Tables[tableName].Rows.Count > 0)
                                {
                                    string iniz = bimboScheda.Tables[tableName].Rows[0]["i"].ToString();
                                    string fine = bimboScheda.Tables[tableName].Rows[0]["f"].ToString();

                                    System.Data.DataRow dr2 = bimboScheda.Tables[tableName].Rows.Add(dr.ItemArray);
                                    dr2["i"] = iniz;
                                    dr2["f"] = fine;
                                }
                                else
                                {
                                    bimboScheda.Tables[tableName].Rows.Add(dr.ItemArray);
                                }
                            }
                        }
                        else
                        {
                            bimboScheda.Tables[tableName].Rows.Add(dr.ItemArray);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a single dropped or empty entry into a fresh empty card (SchedaToDataSet with ""),
        /// with no subgroup, then runs the multi-child assignment with it.
        /// </summary>
        private void assegnazioneMultipla(string val)
        {
            // SchedaToDataSet gets an empty string here, and its DataSet is used as a blank card
            // with the normal tables.
            System.Data.DataSet scheda = InfoNido.SchedeUtils.SchedaToDataSet("", MainForm.asiloString);
            addVoce(scheda.Tables[getCurrentTableName()], val, "");
            assegnazioneMultipla(scheda);
        }

        /// <summary>
        /// Opens AssPopupAvanzato to pick children, then applies every entry of newScheda to each
        /// picked child. A first pass removes matching entries, asking about replacement, and a
        /// second pass adds the entries. A child that answered no still has the entry, so addDGVRow
        /// skips it.
        /// </summary>
        private void assegnazioneMultipla(System.Data.DataSet newScheda)
        {
            System.Data.DataTable distribuzioni = new System.Data.DataTable();

            AssPopupAvanzato fmAss = new AssPopupAvanzato();
            fmAss.setSchedaTipo(newScheda, formPadre.tipoEdit, false);

            // The third argument is false when Comunicazioni runs without a section card, and
            // viewOnlyPresEnable otherwise.
            if (!schedaSezioneEnable && formPadre.tipoEdit == TipoEdit.Comunicazioni)
            {
                fmAss.impostazioni(this.bambiniDGView.Rows, distribuzioni, false);
            }
            else
            {
                fmAss.impostazioni(this.bambiniDGView.Rows, distribuzioni, viewOnlyPresEnable);
            }

            // distribuzioni is read below as one row per grid row, in the same order, with
            // "assegna" equal to "true" for picked children.
            System.Windows.Forms.DialogResult result = fmAss.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                bool riaprireSost;

                // riaprireSost starts false for each entry, so the first picked child is always
                // asked. Cancel then applies the replacement to the rest without asking.
                foreach (System.Data.DataRow dr in newScheda.Tables[getCurrentTableName()].Rows)
                {
                    riaprireSost = false;
                    for (int i = 0; i < this.bambiniDGView.Rows.Count; i++)
                    {
                        // Hidden rows are skipped even when marked, so children hidden by the
                        // presence filter are never changed.
                        if (this.bambiniDGView.Rows[i].Visible && distribuzioni.Rows[i]["assegna"].ToString().CompareTo("true") == 0)
                        {
                            System.Data.DataSet bimboScheda = (System.Data.DataSet)this.bambiniDGView.Rows[i].Cells[0].Tag;
                            if (formPadre.tipoEdit == TipoEdit.Riposi)
                            {
                                riaprireSost = delVoce(bimboScheda, dr["i"].ToString(), riaprireSost, this.bambiniDGView["nomeCognome", i].ToolTipText);
                            }
                            else
                            {
                                riaprireSost = delVoce(bimboScheda, dr["d"].ToString(), riaprireSost, this.bambiniDGView["nomeCognome", i].ToolTipText);
                            }
                        }
                    }
                }

                // The add pass runs after all removals, so a replaced entry is re-added from
                // newScheda with its new values.
                for (int i = 0; i < this.bambiniDGView.Rows.Count; i++)
                {
                    if (this.bambiniDGView.Rows[i].Visible && distribuzioni.Rows[i]["assegna"].ToString().CompareTo("true") == 0)
                    {
                        System.Data.DataSet bimboScheda = (System.Data.DataSet)this.bambiniDGView.Rows[i].Cells[0].Tag;
                        this.addDGVRow(bimboScheda, newScheda);
                    }
                }

                this.notify();

                // With exactly one assigned entry that has text, the parent is asked to highlight
                // it.
                if (newScheda.Tables[this.getCurrentTableName()].Rows.Count == 1 && newScheda.Tables[this.getCurrentTableName()].Columns.Contains("d"))
                {
                    formPadre.selVoce(newScheda.Tables[this.getCurrentTableName()].Rows[0]["d"].ToString());
                }
            }
        }

        /// <summary>
        /// Selects the first visible row whose ID equals bimboID. A null or empty ID, or a hidden
        /// match, selects nothing.
        /// </summary>
        private void selectBimboID(string bimboID)
        {
            if (bimboID == null || bimboID.Length == 0) return;

            for (int i = 0; i < bambiniDGView.Rows.Count; i++)
            {
                if (bambiniDGView.Rows[i].Cells["ID"].Value.ToString().CompareTo(bimboID) == 0 && bambiniDGView.Rows[i].Visible)
                {
                    bambiniDGView.Rows[i].Selected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Repeated clicks are ignored. Otherwise it switches to the section card and clears the
        /// child selection; the selection handler and the final notify then show schedaSezione in
        /// the parent.
        /// </summary>
        private void sezioneTSButton_Click(object sender, System.EventArgs e)
        {
            if (sezioneTSButton.Checked)
            {
                return;
            }

            sezioneTSButton.Checked = true;
            bambinoTSButton.Checked = false;

            sezBimbo = TipoScheda.Sezione;

            bambiniDGView.ClearSelection();

            notify();
        }

        /// <summary>
        /// With a section card, it switches to child view and reselects the last child. Without
        /// one, it never stays checked: it opens the multi-child assignment with an empty entry,
        /// provided the grid shows rows.
        /// </summary>
        private void bambinoTSButton_Click(object sender, System.EventArgs e)
        {
            if (bambinoTSButton.Checked)
            {
                return;
            }

            // Checked is forced back to false, so the next click runs the assignment again instead
            // of hitting the early return.
            if (!schedaSezioneEnable)
            {
                bambinoTSButton.Checked = false;
                if (bambiniDGView.DisplayedRowCount(true) > 0)
                {
                    assegnazioneMultipla("");
                    updateInfoSchede();
                }
                return;
            }

            sezioneTSButton.Checked = false;
            bambinoTSButton.Checked = true;

            sezBimbo = TipoScheda.Bambino;

            selectBimboID(bimboSelID);

            notify();
        }

        /// <summary>
        /// While modify is true, every selection is undone. Otherwise, picking a child while in
        /// section view moves to child view, and the chosen ID is remembered for the next reload.
        /// </summary>
        private void bambiniDGView_SelectionChanged(object sender, System.EventArgs e)
        {
            // ClearSelection fires this event again; the second call finds no selected rows.
            if (modify)
            {
                bambiniDGView.ClearSelection();
                return;
            }

            if (bambiniDGView.SelectedRows.Count > 0)
            {
                if (sezioneTSButton.Checked)
                {
                    sezBimbo = TipoScheda.Bambino;

                    sezioneTSButton.Checked = false;
                    // Without a section card, the child button stays unchecked, as
                    // aggListaBambiniESchede also leaves it.
                    bambinoTSButton.Checked = schedaSezioneEnable;
                }
                bimboSelID = getBimboSelID();
            }

            notify();
        }

        /// <summary>
        /// Sets the drag effect over a child row. Copy means the dragged entry, or at least one of
        /// several, is missing from that child's current table; None means all are present; Move
        /// means the pointer is over no row.
        /// </summary>
        private void bambiniDGView_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Drawing.Point coord_mouse = bambiniDGView.PointToClient(new System.Drawing.Point(e.X, e.Y));
            int row = bambiniDGView.HitTest(coord_mouse.X, coord_mouse.Y).RowIndex;

            //Call the Focus() method to transfer focus to a specified control.
            bambiniDGView.Focus();

            // A single DataGridViewRow carries its text in cell "nome"; a whole DataGridView
            // carries one entry per row in cell "d".
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewRow)))
            {
                //Create a DataGridViewRow object and set it equal to the object being dragged.
                System.Windows.Forms.DataGridViewRow myDataGridViewRow = null;
                myDataGridViewRow = (System.Windows.Forms.DataGridViewRow)e.Data.GetData(typeof(System.Windows.Forms.DataGridViewRow));

                string nome = myDataGridViewRow.Cells["nome"].Value.ToString();

                e.Effect = System.Windows.Forms.DragDropEffects.Move;

                if ((row >= 0) && (myDataGridViewRow != null))
                {
                    if (!findVoce((System.Data.DataSet)this.bambiniDGView.Rows[row].Cells[0].Tag, nome))
                    {
                        // Copy is what bambiniDGView_DragDrop requires before it changes anything,
                        // so this test decides whether a drop is accepted.
                        e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = System.Windows.Forms.DragDropEffects.None;
                    }
                }
            }
            // For a whole grid, the effect starts at None over a row and turns to Copy as soon as
            // one entry is missing from the child.
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridView)))
            {
                System.Windows.Forms.DataGridView myDataGridView = e.Data.GetData(typeof(System.Windows.Forms.DataGridView)) as System.Windows.Forms.DataGridView;
                e.Effect = System.Windows.Forms.DragDropEffects.Move;
                if (row >= 0)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                    foreach (System.Windows.Forms.DataGridViewRow dgvr in myDataGridView.Rows)
                    {
                        string nome = dgvr.Cells["d"].Value.ToString();
                        if (!findVoce((System.Data.DataSet)this.bambiniDGView.Rows[row].Cells[0].Tag, nome))
                        {
                            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                            break; // In this case at least one item can be copied, so highlight the destination
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the dragged entries to the child under the pointer, but only when DragOver set
        /// Copy. The section content is offered first through copyDatiSezione, then each missing
        /// entry is appended with no subgroup, and the child is selected and shown.
        /// </summary>
        public void bambiniDGView_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Drawing.Point coord_mouse = bambiniDGView.PointToClient(new System.Drawing.Point(e.X, e.Y));

            int row = bambiniDGView.HitTest(coord_mouse.X, coord_mouse.Y).RowIndex;
            if (row >= 0 && e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewRow)) && e.Effect == System.Windows.Forms.DragDropEffects.Copy)
            {
                System.Windows.Forms.DataGridViewRow myDataGridViewRow = (System.Windows.Forms.DataGridViewRow)e.Data.GetData(typeof(System.Windows.Forms.DataGridViewRow));
                string nome = myDataGridViewRow.Cells["nome"].Value.ToString();

                // Copying the section first means an entry already in the copied section table is
                // found by findVoce and not added twice.
                this.bambiniDGView.Rows[row].Cells[0].Tag = this.copyDatiSezione((System.Data.DataSet)this.bambiniDGView.Rows[row].Cells[0].Tag);

                if (!findVoce((System.Data.DataSet)this.bambiniDGView.Rows[row].Cells[0].Tag, nome))
                {
                    this.addVoce(((System.Data.DataSet)this.bambiniDGView.Rows[row].Cells[0].Tag).Tables[getCurrentTableName()], nome, "");
                }

                this.bambiniDGView.Rows[row].Selected = true;
                this.notify();
                formPadre.selVoce(nome);
                this.updateInfoSchede();
            }

            if (row >= 0 && e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridView)) && e.Effect == System.Windows.Forms.DragDropEffects.Copy)
            {
                System.Windows.Forms.DataGridView myDataGridView = (System.Windows.Forms.DataGridView)e.Data.GetData(typeof(System.Windows.Forms.DataGridView));
                this.bambiniDGView.Rows[row].Cells[0].Tag = this.copyDatiSezione((System.Data.DataSet)this.bambiniDGView.Rows[row].Cells[0].Tag);
                // toSelect ends as the last entry actually added, or "" when all were present.
                string toSelect = "";

                foreach (System.Windows.Forms.DataGridViewRow dgvr in myDataGridView.Rows)
                {
                    string nome = dgvr.Cells["d"].Value.ToString();
                    if (!findVoce((System.Data.DataSet)this.bambiniDGView.Rows[row].Cells[0].Tag, nome))
                    {
                        this.addVoce(((System.Data.DataSet)this.bambiniDGView.Rows[row].Cells[0].Tag).Tables[getCurrentTableName()], nome, "");
                        toSelect = nome;
                    }
                }

                this.bambiniDGView.Rows[row].Selected = true;
                this.notify();
                formPadre.selVoce(toSelect);
                this.updateInfoSchede();
            }
        }

        /// <summary>
        /// Decides whether a drop on a toolbar button is accepted. Any drag reaches the section
        /// button as Copy. The child button accepts only without a section card and when rows are
        /// shown. Outside the buttons the effect is Move, and an empty dragged grid gets None.
        /// </summary>
        private void sezBimboTStrip_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Drawing.Point coord_mouse = sezBimboTStrip.PointToClient(new System.Drawing.Point(e.X, e.Y));
            string name = "";
            if (sezBimboTStrip.GetItemAt(coord_mouse.X, coord_mouse.Y) != null)
            {
                name = sezBimboTStrip.GetItemAt(coord_mouse.X, coord_mouse.Y).Name;
            }
            else
            {
                // With no button under the pointer, the handler stops before looking at the
                // payload.
                e.Effect = System.Windows.Forms.DragDropEffects.Move;
                return;
            }

            sezBimboTStrip.Focus();

            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewRow)))
            {
                System.Windows.Forms.DataGridViewRow myDataGridViewRow = null;
                myDataGridViewRow = (System.Windows.Forms.DataGridViewRow)e.Data.GetData(typeof(System.Windows.Forms.DataGridViewRow));
                string nome = myDataGridViewRow.Cells["nome"].Value.ToString();

                e.Effect = System.Windows.Forms.DragDropEffects.Move;

                if (name.CompareTo("sezioneTSButton") == 0 && (myDataGridViewRow != null))
                {
                    if (!findVoce(schedaSezione, nome))
                    {
                        e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                    }
                }
                else if (name.CompareTo("bambinoTSButton") == 0 && !schedaSezioneEnable
                    && myDataGridViewRow != null && bambiniDGView.DisplayedRowCount(true) > 0)
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
            }

            // An empty dragged grid would add nothing, so it is refused outright.
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridView)))
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Move;
                System.Windows.Forms.DataGridView myDataGridView = e.Data.GetData(typeof(System.Windows.Forms.DataGridView)) as System.Windows.Forms.DataGridView;
                if (myDataGridView.Rows.Count == 0)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                    return;
                }

                if (name.CompareTo("sezioneTSButton") == 0)
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                else if (name.CompareTo("bambinoTSButton") == 0 && !schedaSezioneEnable && bambiniDGView.DisplayedRowCount(true) > 0)
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// A drop on the section button adds the entries to the section card with subgroup "Tutti",
        /// which the sorters place first. A drop on the child button sends them through
        /// assegnazioneMultipla for several children at once. Either way, the button texts are
        /// refreshed.
        /// </summary>
        private void sezBimboTStrip_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Drawing.Point coord_mouse = sezBimboTStrip.PointToClient(new System.Drawing.Point(e.X, e.Y));
            System.Windows.Forms.ToolStripItem item = sezBimboTStrip.GetItemAt(coord_mouse.X, coord_mouse.Y);
            if (item == null) return;
            string name = item.Name;

            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewRow)) && e.Effect == System.Windows.Forms.DragDropEffects.Copy)
            {
                System.Windows.Forms.DataGridViewRow myDataGridViewRow = (System.Windows.Forms.DataGridViewRow)e.Data.GetData(typeof(System.Windows.Forms.DataGridViewRow));
                string nome = myDataGridViewRow.Cells["nome"].Value.ToString();
                if (name.CompareTo("sezioneTSButton") == 0)
                {
                    // PerformClick runs sezioneTSButton_Click, so the view switches to the section
                    // card that was just changed.
                    addVoce(this.schedaSezione.Tables[getCurrentTableName()], nome, "Tutti");
                    sezioneTSButton.PerformClick();
                    formPadre.selVoce(nome);
                }
                else if (name.CompareTo("bambinoTSButton") == 0)
                {
                    // The single name becomes a one-entry card inside
                    // assegnazioneMultipla(string).
                    assegnazioneMultipla(nome);
                }
                this.updateInfoSchede();
            }
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridView)) && (e.Effect == System.Windows.Forms.DragDropEffects.Copy))
            {
                System.Windows.Forms.DataGridView myDataGridView = e.Data.GetData(typeof(System.Windows.Forms.DataGridView)) as System.Windows.Forms.DataGridView;
                System.Data.DataSet newScheda = InfoNido.SchedeUtils.SchedaToDataSet("", MainForm.asiloString);
                string toSelect = "";

                foreach (System.Windows.Forms.DataGridViewRow dgvr in myDataGridView.Rows)
                {
                    string nome = dgvr.Cells["d"].Value.ToString();

                    if (name.CompareTo("sezioneTSButton") == 0)
                    {
                        addVoce(this.schedaSezione.Tables[getCurrentTableName()], nome, "Tutti");
                        toSelect = nome;
                    }
                    else if (name.CompareTo("bambinoTSButton") == 0)
                    {
                        addVoce(newScheda.Tables[getCurrentTableName()], nome, "");
                    }
                }

                if (name.CompareTo("sezioneTSButton") == 0)
                {
                    sezioneTSButton.PerformClick();
                    formPadre.selVoce(toSelect);
                }
                else if (name.CompareTo("bambinoTSButton") == 0)
                {
                    assegnazioneMultipla(newScheda);
                }
                this.updateInfoSchede();
            }
        }

        /// <summary>
        /// Draws the bold title and the gray subtitle at x=50, to the right of the button image, at
        /// the heights used for the 47-pixel-tall button.
        /// </summary>
        private void sezioneTSButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawString(this.sezioneTitoloTasto, new System.Drawing.Font("Tahoma", 10.5f, System.Drawing.FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.Black), 50, 8);
            e.Graphics.DrawString(this.sezioneSottotitoloTasto, new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular), new System.Drawing.SolidBrush(System.Drawing.Color.Gray), 50, 26);
        }

        private void bambinoTSButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawString(this.bambinoTitoloTasto, new System.Drawing.Font("Tahoma", 10.5f, System.Drawing.FontStyle.Bold), new System.Drawing.SolidBrush(System.Drawing.Color.Black), 50, 8);
            e.Graphics.DrawString(this.bambinoSottotitoloTasto, new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular), new System.Drawing.SolidBrush(System.Drawing.Color.Gray), 50, 26);
        }

        /// <summary>
        /// Draws the child's name over the row after the cells are painted, since the nomeCognome
        /// column has no cell value of its own. Fonts and brushes are created on every call.
        /// </summary>
        private void bambiniDGView_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            //Get data from bambiniDGView.
            string nome = this.bambiniDGView["nome", e.RowIndex].Value.ToString();
            string cognome = this.bambiniDGView["cognome", e.RowIndex].Value.ToString();
            string nomeCognome = nome + " " + cognome;
            string gruppo = this.bambiniDGView["sottoGruppo", e.RowIndex].Value.ToString();

            //Setup paint.
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
            stringFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

            System.Drawing.SolidBrush brushBold = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush brushGreyReg = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);

            //Setup for when the row is selected.
            if (this.bambiniDGView.SelectedRows.Count > 0 && this.bambiniDGView.SelectedRows[0].Index == e.RowIndex)
            {
                // The selected row gets white text so it stays readable on the selection color.
                brushBold.Color = System.Drawing.Color.White;
                brushGreyReg.Color = System.Drawing.Color.White;
            }

            //Setup for when the rows display the photo column.
            if (fotoBimbiEnable)
            {
                // Two text lines at y+6 and y+26 fit inside the 48-pixel rows set by setVistaFoto;
                // x=52 starts the text after the photo column.
                System.Drawing.RectangleF rectTop = new System.Drawing.RectangleF(52, e.RowBounds.Y + 6, this.bambiniDGView.Columns["nomeCognome"].Width + 70, 18);
                System.Drawing.RectangleF rectBottom = new System.Drawing.RectangleF(52, e.RowBounds.Y + 26, this.bambiniDGView.Columns["nomeCognome"].Width - 4, 18);

                // With a subgroup, the full name goes on top and the subgroup below; without one,
                // the first name and surname fill the two lines.
                if (this.bambiniDGView["sottoGruppo", e.RowIndex].Value != System.DBNull.Value
                    && this.bambiniDGView["sottoGruppo", e.RowIndex].Value.ToString().Length > 0)
                {
                    e.Graphics.DrawString(nomeCognome, new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Bold), brushBold, rectTop, stringFormat);
                    e.Graphics.DrawString(gruppo, new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular), brushGreyReg, rectBottom, stringFormat);
                }
                else
                {
                    e.Graphics.DrawString(nome, new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Bold), brushBold, rectTop, stringFormat);
                    e.Graphics.DrawString(cognome, new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Bold), brushBold, rectBottom, stringFormat);
                }
            }
            // Display the child's name on a single line when photos are hidden
            else
            {
                // A single line at y+4 fits the 24-pixel rows used when photos are off.
                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(3, e.RowBounds.Y + 4, this.bambiniDGView.Columns["nomeCognome"].Width - 6, 18);
                e.Graphics.DrawString(nomeCognome, new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Bold), brushBold, rect, stringFormat);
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

        /// <summary>
        /// Builds the controls. The grid's column order puts foto first, so Cells[0], whose Tag
        /// stores each child's card, is the photo cell; reordering the columns would move that
        /// store. The grid starts at y=106, the position aggListaBambiniESchede uses when the
        /// section button is visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(listaBimbi));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bambiniDGView = new System.Windows.Forms.DataGridView();
            this.foto = new System.Windows.Forms.DataGridViewImageColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomeCognome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cognome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.infoAss = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.infoScheda = new System.Windows.Forms.DataGridViewImageColumn();
            this.presenza = new System.Windows.Forms.DataGridViewImageColumn();
            this.sottoGruppo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sezBimboTStrip = new System.Windows.Forms.ToolStrip();
            this.sezioneTSButton = new System.Windows.Forms.ToolStripButton();
            this.bambinoTSButton = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bambiniDGView)).BeginInit();
            this.sezBimboTStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // bambiniDGView
            // 
            this.bambiniDGView.AllowDrop = true;
            this.bambiniDGView.AllowUserToAddRows = false;
            this.bambiniDGView.AllowUserToDeleteRows = false;
            this.bambiniDGView.AllowUserToResizeColumns = false;
            this.bambiniDGView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.bambiniDGView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.bambiniDGView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.bambiniDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.bambiniDGView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.bambiniDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bambiniDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.bambiniDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.bambiniDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bambiniDGView.ColumnHeadersVisible = false;
            this.bambiniDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.foto,
            this.ID,
            this.nomeCognome,
            this.nome,
            this.cognome,
            this.infoAss,
            this.infoScheda,
            this.presenza,
            this.sottoGruppo});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.bambiniDGView.DefaultCellStyle = dataGridViewCellStyle6;
            this.bambiniDGView.EnableHeadersVisualStyles = false;
            this.bambiniDGView.Location = new System.Drawing.Point(0, 106);
            this.bambiniDGView.MultiSelect = false;
            this.bambiniDGView.Name = "bambiniDGView";
            this.bambiniDGView.RowHeadersVisible = false;
            this.bambiniDGView.RowTemplate.Height = 24;
            this.bambiniDGView.RowTemplate.ReadOnly = true;
            this.bambiniDGView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.bambiniDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.bambiniDGView.Size = new System.Drawing.Size(217, 485);
            this.bambiniDGView.TabIndex = 23;
            this.bambiniDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.bambiniDGView_RowPostPaint);
            this.bambiniDGView.SelectionChanged += new System.EventHandler(this.bambiniDGView_SelectionChanged);
            this.bambiniDGView.DragDrop += new System.Windows.Forms.DragEventHandler(this.bambiniDGView_DragDrop);
            this.bambiniDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.bambiniDGView_DragOver);
            // 
            // foto
            // 
            this.foto.FillWeight = 48F;
            this.foto.HeaderText = "Foto";
            this.foto.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.foto.MinimumWidth = 48;
            this.foto.Name = "foto";
            this.foto.ReadOnly = true;
            this.foto.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.foto.Visible = false;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ID.Visible = false;
            // 
            // nomeCognome
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nomeCognome.DefaultCellStyle = dataGridViewCellStyle2;
            this.nomeCognome.FillWeight = 259.0597F;
            this.nomeCognome.HeaderText = "Nome Cognome";
            this.nomeCognome.Name = "nomeCognome";
            this.nomeCognome.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nome
            // 
            this.nome.HeaderText = "Nome";
            this.nome.Name = "nome";
            this.nome.Visible = false;
            // 
            // cognome
            // 
            this.cognome.HeaderText = "Cognome";
            this.cognome.Name = "cognome";
            this.cognome.Visible = false;
            // 
            // infoAss
            // 
            this.infoAss.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Green;
            this.infoAss.DefaultCellStyle = dataGridViewCellStyle3;
            this.infoAss.FillWeight = 30F;
            this.infoAss.HeaderText = "infoAss";
            this.infoAss.MinimumWidth = 30;
            this.infoAss.Name = "infoAss";
            this.infoAss.ReadOnly = true;
            this.infoAss.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.infoAss.Width = 30;
            // 
            // infoScheda
            // 
            this.infoScheda.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle4.NullValue = resources.GetObject("dataGridViewCellStyle4.NullValue");
            this.infoScheda.DefaultCellStyle = dataGridViewCellStyle4;
            this.infoScheda.FillWeight = 18F;
            this.infoScheda.HeaderText = "infoScheda";
            this.infoScheda.MinimumWidth = 18;
            this.infoScheda.Name = "infoScheda";
            this.infoScheda.ReadOnly = true;
            this.infoScheda.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.infoScheda.Width = 20;
            // 
            // presenza
            // 
            this.presenza.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle5.NullValue = resources.GetObject("dataGridViewCellStyle5.NullValue");
            this.presenza.DefaultCellStyle = dataGridViewCellStyle5;
            this.presenza.FillWeight = 24F;
            this.presenza.HeaderText = "Presenza";
            this.presenza.MinimumWidth = 24;
            this.presenza.Name = "presenza";
            this.presenza.ReadOnly = true;
            this.presenza.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.presenza.Width = 24;
            // 
            // sottoGruppo
            // 
            this.sottoGruppo.HeaderText = "Sotto Gruppo";
            this.sottoGruppo.Name = "sottoGruppo";
            this.sottoGruppo.Visible = false;
            // 
            // sezBimboTStrip
            // 
            this.sezBimboTStrip.AllowDrop = true;
            this.sezBimboTStrip.AutoSize = false;
            this.sezBimboTStrip.BackgroundImage = InfoMaterna_Edu.Properties.Resources.BarraLaterale_Sfondo;
            this.sezBimboTStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sezBimboTStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.sezBimboTStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.sezBimboTStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sezioneTSButton,
            this.bambinoTSButton});
            this.sezBimboTStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.sezBimboTStrip.Location = new System.Drawing.Point(0, 0);
            this.sezBimboTStrip.Name = "sezBimboTStrip";
            this.sezBimboTStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.sezBimboTStrip.Size = new System.Drawing.Size(216, 122);
            this.sezBimboTStrip.TabIndex = 22;
            this.sezBimboTStrip.DragDrop += new System.Windows.Forms.DragEventHandler(this.sezBimboTStrip_DragDrop);
            this.sezBimboTStrip.DragOver += new System.Windows.Forms.DragEventHandler(this.sezBimboTStrip_DragOver);
            // 
            // sezioneTSButton
            // 
            this.sezioneTSButton.AutoSize = false;
            this.sezioneTSButton.Checked = true;
            this.sezioneTSButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sezioneTSButton.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            this.sezioneTSButton.Image = InfoMaterna_Edu.Properties.Resources.schedaSezione_43x;
            this.sezioneTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sezioneTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sezioneTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sezioneTSButton.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.sezioneTSButton.Name = "sezioneTSButton";
            this.sezioneTSButton.Size = new System.Drawing.Size(207, 47);
            this.sezioneTSButton.Text = " Dati sezione";
            this.sezioneTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sezioneTSButton.Click += new System.EventHandler(this.sezioneTSButton_Click);
            this.sezioneTSButton.Paint += new System.Windows.Forms.PaintEventHandler(this.sezioneTSButton_Paint);
            // 
            // bambinoTSButton
            // 
            this.bambinoTSButton.AutoSize = false;
            this.bambinoTSButton.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            this.bambinoTSButton.Image = InfoMaterna_Edu.Properties.Resources.tutti_43x;
            this.bambinoTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bambinoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bambinoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bambinoTSButton.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            this.bambinoTSButton.Name = "bambinoTSButton";
            this.bambinoTSButton.Size = new System.Drawing.Size(207, 47);
            this.bambinoTSButton.Text = " Dati bambini";
            this.bambinoTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bambinoTSButton.Click += new System.EventHandler(this.bambinoTSButton_Click);
            this.bambinoTSButton.Paint += new System.Windows.Forms.PaintEventHandler(this.bambinoTSButton_Paint);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.FillWeight = 227.8366F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Nome Cognome";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 161;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.FillWeight = 30F;
            this.dataGridViewTextBoxColumn3.HeaderText = "info";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 30;
            // 
            // listaBimbi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bambiniDGView);
            this.Controls.Add(this.sezBimboTStrip);
            this.Name = "listaBimbi";
            this.Size = new System.Drawing.Size(215, 590);
            ((System.ComponentModel.ISupportInitialize)(this.bambiniDGView)).EndInit();
            this.sezBimboTStrip.ResumeLayout(false);
            this.sezBimboTStrip.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
