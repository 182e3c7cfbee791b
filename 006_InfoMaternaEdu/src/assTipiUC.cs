/*
 * Brings together the children list, the type list, the autocomplete menu panel and the activity
 * grid of one editing screen, and lays them out for the current edit mode. The constructor links
 * listaBimbi back to this control and gives attivita the list, and setDatabase then passes one
 * database to all four children. setTipo is the central routine: it switches between a two-column
 * layout for Comunicazioni and Riposi and a three-column layout otherwise, sets titles and child
 * modes, and sizes the autocomplete panel for meal modes. setScheda and emptyScheda turn the edit
 * buttons on or off and hand a data set to attivita, and loadOpzioni reads options and then runs
 * setTipo again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Data;

namespace InfoMaterna_Edu
{
    public partial class assTipiUC : UserControl
    {
        /// <summary>
        /// Current edit mode. setTipo reads the old value before overwriting it to decide whether
        /// the columns must move, so writing it directly skips that relayout.
        /// </summary>
        public TipoEdit tipoEdit;
        private InfoNido.InfoNidoDB database = null;

        public assTipiUC()
        {
            InitializeComponent();

            listaBimbi.FormPadre = this;
            // Attivita matches the three-column layout built by the designer, so the first setTipo
            // to any mode other than Comunicazioni or Riposi leaves the columns where they are.
            tipoEdit = TipoEdit.Attivita;
            attivita.setListaBimbiUC(listaBimbi);
        }
        public void setDatabase(InfoNido.InfoNidoDB db)
        {
            database = db;
            // A failed connection only shows a message; the database is still passed to every
            // child below.
            if (!database.isConnect())
            {
                MessageBox.Show(Properties.Resources.databaseConnectionError, "Database",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            listaBimbi.setDatabase(database);
            tipiUC.setDatabase(database);
            attivita.setDatabase(database);
            autoCompleteUC.setDatabase(database);
        }
        public void setTipo(TipoEdit newTipo)
        {
            // Sistemo le dimensioni di listaBimbi e attivita in base all'edit corrente
            if (newTipo == TipoEdit.Comunicazioni || newTipo == TipoEdit.Riposi)
            {
                // Columns move only when crossing between the two groups. With the designer size
                // 871x640, attivita becomes 634x626 at x=229 here, and 426x626 at x=437 below;
                // both end at x=863.
                if (!(tipoEdit == TipoEdit.Comunicazioni) && !(tipoEdit == TipoEdit.Riposi))
                {
                    titoloTipiLabel.Visible = false;
                    tipiUC.Visible = false;
                    vertSeparator.Visible = false;
                    attivita.Size = new Size(Size.Width - 237, Size.Height - 14);
                    attivita.Location = new Point(229, 7);
                }
            }
            else
            {
                if (tipoEdit == TipoEdit.Comunicazioni || tipoEdit == TipoEdit.Riposi)
                {
                    titoloTipiLabel.Visible = true;
                    tipiUC.Visible = true;
                    vertSeparator.Visible = true;
                    attivita.Location = new Point(437, 7);
                    attivita.Size = new Size(Size.Width - 445, Size.Height - 14);
                }
            }

            // Aggiorno il tipo corrente
            tipoEdit = newTipo;
            // Comunicazioni, Riposi and any other mode leave the title and the tipiUC mode as they
            // were; Attivita and Scariche do not change the autocomplete mode.
            switch (newTipo)
            {
                case TipoEdit.Attivita:
                    titoloTipiLabel.Text = "Lista attività";
                    tipiUC.setTipo(TipiUC.Tipo.Attivita);
                    break;
                case TipoEdit.Pranzo:
                    titoloTipiLabel.Text = "Lista alimenti";
                    tipiUC.setTipo(TipiUC.Tipo.Alimenti);
                    autoCompleteUC.setTipo(AutoCompleteUC.Tipo.Pranzo);
                    break;
                case TipoEdit.Cena:
                    titoloTipiLabel.Text = "Lista alimenti";
                    tipiUC.setTipo(TipiUC.Tipo.Alimenti);
                    autoCompleteUC.setTipo(AutoCompleteUC.Tipo.Cena);
                    break;
                case TipoEdit.SpunMat:
                    titoloTipiLabel.Text = "Lista alimenti";
                    tipiUC.setTipo(TipiUC.Tipo.Spuntini);
                    autoCompleteUC.setTipo(AutoCompleteUC.Tipo.SpunMat);
                    break;
                case TipoEdit.SpunPom:
                    titoloTipiLabel.Text = "Lista alimenti";
                    tipiUC.setTipo(TipiUC.Tipo.Spuntini);
                    autoCompleteUC.setTipo(AutoCompleteUC.Tipo.SpunPom);
                    break;
                case TipoEdit.Scariche:
                    titoloTipiLabel.Text = "Lista scariche";
                    tipiUC.setTipo(TipiUC.Tipo.Scariche);
                    break;
                case TipoEdit.Comunicazioni:
                default:
                    break;
            }

            // Se sono alimenti regolo gli autocomplete
            if (newTipo == TipoEdit.Pranzo || newTipo == TipoEdit.Cena || newTipo == TipoEdit.SpunMat || newTipo == TipoEdit.SpunPom )
            {
                bool enable               = true;
                // A missing option counts as enabled; a present one is parsed with
                // Convert.ToBoolean.
                string enableAutocomplete = InfoNido.OpzioniUtils.getValue("autocomplete", "enable");

                if (enableAutocomplete != null)
                    enable = Convert.ToBoolean(enableAutocomplete);

                if (enable)
                {
                    int AutoCompleteHeight = autoCompleteUC.getHeight();
                    autoCompleteUC.Visible = true;
                    autoCompleteUC.Size = new Size(autoCompleteUC.Size.Width, AutoCompleteHeight);
                    // Worked example: if getHeight returns 55, the title goes to y=60 and tipiUC
                    // to y=84 with height 640-35-55=550, ending at y=634. Without the panel,
                    // tipiUC starts at y=29 with height 605 and ends at the same y=634.
                    titoloTipiLabel.Location = new Point(titoloTipiLabel.Location.X, 5 + AutoCompleteHeight);
                    tipiUC.Size = new Size(tipiUC.Size.Width, Size.Height - 35 - AutoCompleteHeight);
                    tipiUC.Location = new Point(tipiUC.Location.X, 29 + AutoCompleteHeight);
                }
                else
                {
                    autoCompleteUC.Visible = false;
                    titoloTipiLabel.Location = new Point(titoloTipiLabel.Location.X, 5);
                    tipiUC.Size = new Size(tipiUC.Size.Width, Size.Height - 35);
                    tipiUC.Location = new Point(tipiUC.Location.X, 29);
                }
            }
            else
            {
                autoCompleteUC.Visible = false;
                titoloTipiLabel.Location = new Point(titoloTipiLabel.Location.X, 5);
                tipiUC.Size = new Size(tipiUC.Size.Width, Size.Height - 35);
                tipiUC.Location = new Point(tipiUC.Location.X, 29);

            }
        }
        /// <summary>
        /// Sends the current meal mode to the menu panel again, then runs setTipo so the panel
        /// height is read again and the column is resized.
        /// </summary>
        public void autoCompleteUC_update()
        {
            // Se sono alimenti regolo gli autocomplete
            switch (tipoEdit)
            {
                case TipoEdit.Pranzo:
                    autoCompleteUC.setTipo(AutoCompleteUC.Tipo.Pranzo);
                    break;
                case TipoEdit.Cena:
                    autoCompleteUC.setTipo(AutoCompleteUC.Tipo.Cena);
                    break;
                case TipoEdit.SpunMat:
                    autoCompleteUC.setTipo(AutoCompleteUC.Tipo.SpunMat);
                    break;
                case TipoEdit.SpunPom:
                    autoCompleteUC.setTipo(AutoCompleteUC.Tipo.SpunPom);
                    break;
                default:
                    break;
            }
            setTipo(tipoEdit);
        }
        public void deSelTipiEMenu()
        {
            tipiUC.deSelTipi();
            autoCompleteUC.deSelMenu();
        }
        /// <summary>
        /// Convert.ToBoolean(null) returns false, so any missing key makes that option false.
        /// Missing keys are collected in err so that only one message is shown for all of them.
        /// </summary>
        public void loadOpzioni()
        {
            string tmp;
            bool err = false;
            // Scheda sezione
            tmp = InfoNido.OpzioniUtils.getValue("schedaSezione", "enable");
            if (tmp == null)
                err = true;
            bool schedaSezioneOpz = Convert.ToBoolean(tmp);

            // Abilito/Disabilito le nuove personalizzazioni
            tmp = InfoNido.OpzioniUtils.getValue("personalizzazioni", "fotoBimbi");
            if (tmp == null)
                err = true;
            bool fotoBimbiOpz = Convert.ToBoolean(tmp);
            tmp = InfoNido.OpzioniUtils.getValue("personalizzazioni", "viewOnlyPres");
            if (tmp == null)
                err = true;
            bool viewOnlyPres = Convert.ToBoolean(tmp);
            tmp = InfoNido.OpzioniUtils.getValue("personalizzazioni", "presRealTime");
            if (tmp == null)
                err = true;
            bool presRealTime = Convert.ToBoolean(tmp);
            if (err)
            {
                MessageBox.Show(Properties.Resources.opzioniGetValueError, MainForm.nomeSuite, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Each option is assigned only when it differs from the list's current value, and
            // copyButton visibility changes only together with schedaSezione.
            if (listaBimbi.schedaSezioneEnable != schedaSezioneOpz)
            {
                listaBimbi.schedaSezioneEnable = schedaSezioneOpz;
                copyButton.Visible = schedaSezioneOpz;
            }
            if (listaBimbi.fotoBimbiEnable != fotoBimbiOpz)
                listaBimbi.fotoBimbiEnable = fotoBimbiOpz;
            if (listaBimbi.viewOnlyPresEnable != viewOnlyPres)
                listaBimbi.viewOnlyPresEnable = viewOnlyPres;
            if (listaBimbi.presRealTimeEnable != presRealTime)
                listaBimbi.presRealTimeEnable = presRealTime;
            // Run again because the autocomplete option read by setTipo may have changed.
            setTipo(tipoEdit);
        }
        public void aggListaBambiniESchede()
        {
            // Shorthand that passes false for schedaComunicazioni.
            aggListaBambiniESchede(false);
        }
        public void aggListaBambiniESchede(Boolean schedaComunicazioni)
        {
            listaBimbi.aggListaBambiniESchede(schedaComunicazioni);
        }
        public void setScheda(int rowIndex, DataSet schedaOpen)
        {
            // Abilito pulsanti
            addButton.Enabled = true;
            copyButton.Enabled = true;
            clearButton.Enabled = true;
            attivita.vociTableEnable(true);
            // Copy is offered only on a child's sheet, when the section sheet option is on and the
            // mode is not Comunicazioni; emptyScheda applies the same rule.
            if (listaBimbi.sezBimbo == TipoScheda.Bambino)
                copyButton.Visible = listaBimbi.schedaSezioneEnable && (tipoEdit != TipoEdit.Comunicazioni);
            else
                copyButton.Visible = false;

            attivita.setSchedaETipo(schedaOpen, tipoEdit, true);
        }
        public void emptyScheda()
        {
            // Disabilito i pulsanti
            addButton.Enabled = false;
            copyButton.Enabled = false;
            clearButton.Enabled = false;
            attivita.vociTableEnable(false);

            if (listaBimbi.sezBimbo == TipoScheda.Bambino)
                copyButton.Visible = listaBimbi.schedaSezioneEnable && (tipoEdit != TipoEdit.Comunicazioni);
            else
                copyButton.Visible = false;

            // attivita still gets a data set and the current mode, but with false where setScheda
            // passes true.
            attivita.setSchedaETipo(InfoNido.SchedeUtils.SchedaToDataSet("",MainForm.asiloString), tipoEdit, false);
        }
        public void selVoce(String val)
        {
            attivita.selVoce(val);
        }
        public void saveModify()
        {
            // Sheets are saved through the list before attivita updates its quantities.
            listaBimbi.saveSchedeToDatabase();
            attivita.aggiornaQuantita();
        }
        public void updateInfoSchedaBimbi()
        {
            listaBimbi.updateInfoSchede();
        }
        private void clearButton_Click(object sender, EventArgs e)
        {
            attivita.clearRows();
        }
        private void copyButton_Click(object sender, EventArgs e)
        {
            // The overwrite warning appears only when the grid already has rows; an empty grid is
            // copied without asking. The text says group or section depending on the school type,
            // and answering No stops before the copy.
            if (attivita.rowsCount() > 0)
            {
                DialogResult d;
                if(MainForm.tipoAsilo == TipoAsilo.Nido)
                    d = MessageBox.Show("Attenzione: tutte le assegnazioni della scheda del bambino corrente andranno perse.\n\nCopiare comunque il contenuto dalla scheda del gruppo?", 
                        MainForm.nomeSuite, MessageBoxButtons.YesNo);
                else
                    d = MessageBox.Show("Attenzione: tutte le assegnazioni della scheda del bambino corrente andranno perse.\n\nCopiare comunque il contenuto dalla scheda della sezione?", 
                        MainForm.nomeSuite, MessageBoxButtons.YesNo);
                if (d == DialogResult.No)
                    return;
            }
            listaBimbi.copyTableSezioneToBimbo();
        }
        private void addButton_Click(object sender, EventArgs e)
        {
            // Adds a blank row to the grid and selects it.
            attivita.addAndSelWhiteRow();
        }
    }
}
