using InfoAsiloComponents;
using InfoAsiloStamp;
using InfoNido;
using InfoNido_Admin.Properties;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace InfoNido_Admin
{
    /// <summary>
    /// Form per la gestione delle liste di alimenti
    /// </summary>
    public partial class Cucina : System.Windows.Forms.Form
    {
        InfoNidoDB database;
        const string titoloForm = "Menu cucina";
        public String asiloString;
        MenuUtils._menu menu;
        int menuSelectedIndex;

        /// <summary>
        /// true while the grids or notes hold changes that are not yet saved.
        /// </summary>
        bool modify;
        DateTime viewTime;

        DateTime lastRecuperaDay;
        string lastMenuIDRecuperaDay;
        DateTime lastRecuperaWeek;
        string lastMenuIDRecuperaWeek;

        /// <summary>
        /// Seven-slot arrays indexed 0 = Monday to 6 = Sunday; the constructor fills them in that
        /// order.
        /// </summary>
        DateTime[] dayDateTime = new DateTime[7];
        Label[] dataLabel = new Label[7];
        DataGridView[] dayDGView = new DataGridView[7];
        DataSet[] dayDataSet = new DataSet[7];
        RichTextBox[] dayNoteRTBox = new RichTextBox[7];
        PictureBox[] dayClearPBox = new PictureBox[7];
        PictureBox[] dayRecuperaPBox = new PictureBox[7];
        #region CONSTRUCTORS E CLEANUP E SET

        /// <summary>
        /// Costruttore di classe
        /// </summary>
        public Cucina()
        {
            InitializeComponent();

            //tooltip
            ToolTip tp = new ToolTip();
            tp.IsBalloon = false;
            tp.ToolTipIcon = ToolTipIcon.None;
            tp.SetToolTip(saveButton, "Salva modifiche");
            tp.SetToolTip(annullaButton, "Annulla modifiche non salvate");
            tp.SetToolTip(recuperaWeekButton, "Recupera i menu da un'altra settimana");
            
            // valori base
            modify = false;
            // The default DateTime means "no earlier copy yet"; recuperaPBox_Click and
            // recuperaWeekButton_Click compare against it.
            lastRecuperaDay = new DateTime();
            lastRecuperaWeek = new DateTime();
           
            // ini array delle gridView e date
            dataLabel[0] = dataLun;
            dataLabel[1] = dataMar;
            dataLabel[2] = dataMer;
            dataLabel[3] = dataGio;
            dataLabel[4] = dataVen;
            dataLabel[5] = dataSab;
            dataLabel[6] = dataDom;

            dayNoteRTBox[0] = lunNoteRTBox;
            dayNoteRTBox[1] = marNoteRTBox;
            dayNoteRTBox[2] = merNoteRTBox;
            dayNoteRTBox[3] = gioNoteRTBox;
            dayNoteRTBox[4] = venNoteRTBox;
            dayNoteRTBox[5] = sabNoteRTBox;
            dayNoteRTBox[6] = domNoteRTBox;
            // Under Mono a click on a note while a day grid's cell editor holds the focus enters
            // the note without focusing it, and typed keys went nowhere: the click focuses it.
            foreach (RichTextBox nota in dayNoteRTBox)
                nota.MouseDown += delegate { if (!nota.Focused) nota.Focus(); };

            dayClearPBox[0] = lunClearPBox;
            dayClearPBox[1] = marClearPBox;
            dayClearPBox[2] = merClearPBox;
            dayClearPBox[3] = gioClearPBox;
            dayClearPBox[4] = venClearPBox;
            dayClearPBox[5] = sabClearPBox;
            dayClearPBox[6] = domClearPBox;
            foreach (PictureBox p in dayClearPBox)
            {
                tp.SetToolTip(p, "Cancella tutti gli alimenti del menu");
            }

            dayRecuperaPBox[0] = lunRecuperaPBox;
            dayRecuperaPBox[1] = marRecuperaPBox;
            dayRecuperaPBox[2] = merRecuperaPBox;
            dayRecuperaPBox[3] = gioRecuperaPBox;
            dayRecuperaPBox[4] = venRecuperaPBox;
            dayRecuperaPBox[5] = sabRecuperaPBox;
            dayRecuperaPBox[6] = domRecuperaPBox;
            foreach (PictureBox p in dayRecuperaPBox)
            {
                tp.SetToolTip(p, "Recupera menu da un altro giorno");
            }

            dayDGView[0] = lunDGView;
            dayDGView[1] = marDGView;
            dayDGView[2] = merDGView;
            dayDGView[3] = gioDGView;
            dayDGView[4] = venDGView;
            dayDGView[5] = sabDGView;
            dayDGView[6] = domDGView;
            foreach (DataGridView dgv in dayDGView)
            {
                DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn();
                textColumn.Name = "Alimento";
                textColumn.HeaderText = "Alimento";

                DataGridViewComboBoxColumn comboBoxColumn = new DataGridViewComboBoxColumn();
                comboBoxColumn.Name = "Pasto";
                comboBoxColumn.HeaderText = "Pasto";
                // The empty item lets a row have no meal. The other names must match those ranked
                // in compareRowDGV and coloured in DGView_RowPostPaint.
                comboBoxColumn.Items.Add("");
                comboBoxColumn.Items.Add("Colazione");
                comboBoxColumn.Items.Add("Pranzo");
                comboBoxColumn.Items.Add("Merenda");
                comboBoxColumn.Items.Add("Cena");

                DataGridViewButtonColumn delButton = new DataGridViewButtonColumn();
                delButton.HeaderText = "";
                delButton.Name = "Elimina";
                delButton.Text = "";
                delButton.UseColumnTextForButtonValue = true;


                // Cells are always read by column name, so this order only sets the display: meal,
                // food, then the delete button.
                dgv.Columns.Add(comboBoxColumn);
                dgv.Columns.Add(textColumn);
                dgv.Columns.Add(delButton);

                // 22 pixels fits the icon that DGView_CellPainting draws with its 5-pixel inset.
                dgv.Columns["Elimina"].Width = 22;
                dgv.Columns["Elimina"].MinimumWidth = 22;
            }
        }

        /// <summary>
        /// Ritorna true se le modifiche non sono state salvate
        /// </summary>
        public bool Edit_State
        {
            get { return modify; }
        }

        /// <summary>
        /// Imposta il database
        /// </summary>
        /// <param name="db">Database</param>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
            {
                asiloString = "Nido";
            }
            else
            {
                asiloString = "Materna";
            }

            // setListaMenu loads the menus for asiloString, so asiloString must be set before it
            // is called.
            setListaMenu();

            // imposta le date
            Object obj = database.getCurrentTime();
            // Without a database time the method stops here: no week is loaded and tipiUC is never
            // initialised.
            if (obj == null)
            {
                return;
            }
            viewTime = (DateTime)obj;
            setDate(viewTime);

            iniTipiUC();
        }

        /// <summary>
        /// Controlla se è necessario salvare modifiche e lo fa
        /// </summary>
        /// <returns>False se bisogna annullare l'operazione precedente</returns>
        public bool checkInsertState()
        {
            // Users without edit permission are never asked, so their unsaved changes are dropped
            // on close. Answering No keeps the form open through Cucina_FormClosing.
            if (modify &&
                LoginUtils.checkPermessoCurr(database,
                LoginUtils.PermessiAdminSec.CucinaS))
            {
                DialogResult r1 = MessageBox.Show(Resources.exitUnsaved, titoloForm,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Asterisk);
                if (r1 == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }


        public StampOption getStampOption(bool save)
        {
            ActiveControl = saveButton; // Forza un focus altrimenti la datagridview non modifica il valore

            StampOption sp = new StampOption(null, null,
                                             Stamp.Menu, "Cucina");

            if (menuSelectedIndex < 0 || menuSelectedIndex >= menu.listaID.Length)
            {
                sp.singleParam = null;
                sp.multipleParam = null;
                return sp;
            }

            sp.singleParam = new MenuParam(menu.listaID[menuSelectedIndex], viewTime);

            if (sp.singleParam != null || sp.multipleParam != null)
            {
                // Cancel, or a save that fails, clears both parameters. No keeps them and leaves
                // the edits unsaved.
                if (save && modify)
                {
                    DialogResult r1 = MessageBox.Show(Resources.cucinaStampaUnsaved, titoloForm,
                                                      MessageBoxButtons.YesNoCancel,
                                                      MessageBoxIcon.Asterisk);
                    if (r1 == DialogResult.Cancel)
                    {
                        sp.singleParam = null;
                        sp.multipleParam = null;
                    }
                    if (r1 == DialogResult.Yes)
                    {
                        if (!saveModify())
                        {
                            sp.singleParam = null;
                            sp.multipleParam = null;
                        }
                    }
                }
            }

            return sp;
        }

        /// <summary>
        /// Aggiorna il controllo in base ai cambiamenti apportati da un'altra finestra
        /// </summary>
        public void executeSearch()
        {
            // The week is reloaded without asking about unsaved edits, and setListaMenu returns to
            // the first menu.
            setListaMenu();
            setDateWithoutSave(viewTime);
        }

        #endregion
        #region SET DATE

        /// <summary>
        /// Imposta la data
        /// </summary>
        /// <param name="dateTime">Data da impostare</param>
        void setDate(DateTime dateTime)
        {
            if (!ctrlModify())
            {
                return;
            }
            setDateWithoutSave(dateTime);
        }

        /// <summary>
        /// Controlla se non sono state apportate modifiche.
        /// Se non lo erano ritorna true, se lo erano chiede all'utente dove vuole continuare
        /// senza salvare o salvando, non ritorna true se posso annullare l'operazione precedente
        /// </summary>
        /// <returns></returns>
        bool ctrlModify()
        {
            // With no valid menu selected there is nothing to save, so the caller may go on.
            if (menuSelectedIndex < 0 || menuSelectedIndex >= menu.listaID.Length)
            {
                return true;
            }

            if (modify)
            {
                // The answer is kept in the form's DialogResult property. Cancel puts the combo
                // back on the current menu, because this check also runs when the user picks
                // another menu. menuSelectedIndex is unchanged, so the change event this raises
                // returns early. No returns true and leaves the pending edits to the caller.
                DialogResult =
                MessageBox.Show(Resources.cucinaCtrlModifiche, titoloForm, MessageBoxButtons.YesNoCancel,
                                                  MessageBoxIcon.Asterisk);
                if (DialogResult == DialogResult.Cancel)
                {
                    menuTSCBox.SelectedItem = menu.listaNomi[menuSelectedIndex];
                    return false;
                }
                if (DialogResult == DialogResult.Yes)
                {
                    if (saveModify())
                    {
                        return true;
                    }
                    else
                    {
                        menuTSCBox.SelectedItem = menu.listaNomi[menuSelectedIndex];
                        return false;
                    }
                }
            }
            return true;
        }



        /// <summary>
        /// Imposta la data senza salvare
        /// </summary>
        /// <param name="dateTime">Data da cui ricavare la settimana</param>
        void setDateWithoutSave(DateTime dateTime)
        {
            // delta moves the date back to the Monday of its week, so a Thursday gives -3 and a
            // Sunday gives -6. dayDateTime[0] and index 0 of every day array are therefore always
            // Monday.
            int delta = 0;
            switch (dateTime.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    delta = 0;
                    break;
                case DayOfWeek.Tuesday:
                    delta = -1;
                    break;
                case DayOfWeek.Wednesday:
                    delta = -2;
                    break;
                case DayOfWeek.Thursday:
                    delta = -3;
                    break;
                case DayOfWeek.Friday:
                    delta = -4;
                    break;
                case DayOfWeek.Saturday:
                    delta = -5;
                    break;
                case DayOfWeek.Sunday:
                    delta = -6;
                    break;
                default:
                    break;
            }

            dateTime = dateTime.AddDays(delta);

            viewTime = dateTime;

            // The handler is detached while the picker is set, so dateTimePicker_ValueChanged does
            // not call setDate again with this Monday.
            dateTimePicker.ValueChanged -= dateTimePicker_ValueChanged;
            dateTimePicker.Value = dateTime;
            dateTimePicker.ValueChanged += dateTimePicker_ValueChanged;

            // k walks the seven labels in order, so dayDateTime[k] holds Monday plus k days. All
            // day arrays share this 0 = Monday to 6 = Sunday index.
            int k = 0;
            foreach (Label lb in dataLabel)
            {
                lb.Text = InfoNido.CalMenuUtils.getDayOfWeek(dateTime);
                lb.Text += " ";
                lb.Text += dateTime.Day.ToString();

                dayDateTime[k] = dateTime;
                k++;
                dateTime = dateTime.AddDays(1);
            }

            // carica i dati dal db
            for (int i = 0; i < 7; i++)
            {
                if (menuSelectedIndex >= 0 && menuSelectedIndex < menu.listaID.Length)
                {
                    MySqlCommand command =
                        new MySqlCommand("SELECT * FROM calMenu WHERE data=?data AND menuID=?menuID");
                    command.Parameters.AddWithValue("?data", dayDateTime[i].Date);
                    command.Parameters.AddWithValue("?menuID", menu.listaID[menuSelectedIndex]);
                    InfoNidoResult infoResult = database.getResult(command);
                    // Exactly one stored row is required. Zero rows, or more than one, load as an
                    // empty day with no foods and no note.
                    if (infoResult.dataTable.Rows.Count == 1)
                    {
                        dayDataSet[i] =
                            InfoNido.CalMenuUtils.AlimentiToDataSet(infoResult.dataTable.Rows[0]["alimentiXML"].ToString());

                        // The box may still hold the grey "Note..." placeholder. Enter clears it
                        // and turns the text black first; otherwise the loaded note would stay
                        // grey and saveModify would store it as an empty note. Leave then restores
                        // the placeholder when the loaded note is empty.
                        noteRTBox_Enter(dayNoteRTBox[i], new EventArgs());
                        dayNoteRTBox[i].Text = infoResult.dataTable.Rows[0]["note"].ToString();
                        noteRTBox_Leave(dayNoteRTBox[i], new EventArgs());
                    }
                    else
                    {// non ci sono dati x quel giorno

                        dayDataSet[i] =
                            InfoNido.CalMenuUtils.AlimentiToDataSet("");

                        dayNoteRTBox[i].Text = "";
                        noteRTBox_Leave(dayNoteRTBox[i], new EventArgs());

                    }
                }
                else
                {// se non ci sono dati nel db metto valori di default
                    dayDataSet[i] =
                        InfoNido.CalMenuUtils.AlimentiToDataSet("");

                    dayNoteRTBox[i].Text = "";
                    noteRTBox_Leave(dayNoteRTBox[i], new EventArgs());

                }

                // carica i dati nelle gridView
                dayDGView[i].Rows.Clear();
                // Each day's data set keeps its foods in table "m", with column "p" for the meal
                // and "d" for the food. saveModify writes the same columns back.
                foreach (DataRow dr in dayDataSet[i].Tables["m"].Rows)
                {
                    int row = dayDGView[i].Rows.Add();
                    DataGridViewRow row1 = dayDGView[i].Rows[row];
                    row1.Cells["Pasto"].Value = dr["p"];
                    row1.Cells["Alimento"].Value = dr["d"];
                }
                // Mono begins the edit of the first row's meal as the row is added, before its value
                // is set: the editor is reloaded, or the next save's EndEdit writes the meal empty.
                dayDGView[i].RefreshEdit();
                dayDGView[i].ClearSelection();
            }

            // Reloading replaces every grid and note with stored data, so any unsaved edit is
            // discarded. Callers that must keep edits go through ctrlModify first.
            modify = false;
        }

        /// <summary>
        /// Salva le modifiche
        /// </summary>
        /// <returns>True se il salvataggio è avvenuto correttamente</returns>
        bool saveModify()
        {
            // Without a valid menu there is nothing to save. Returning true lets callers continue
            // as if the save succeeded.
            if (menuSelectedIndex < 0 || menuSelectedIndex >= menu.listaID.Length)
            {
                return true;
            }

            // The Attesa window is shown and repainted before the blocking loop, and it is closed
            // after all seven days.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            int k = 0; // num errori database
            // Each day is read and saved on its own. A failure on one day is counted in k and does
            // not stop the other days, so some days can be stored while others are not.
            for (int i = 0; i < 7; i++)
            {
                // azzera il dataset per scriverci
                dayDataSet[i].Tables["m"].Rows.Clear();

                // pulisce la griglia
                dayDGView[i].EndEdit();
                // EndEdit has already committed any cell still being edited. Rows without a food
                // are dropped, walking backwards so a removal does not shift indexes still to be
                // visited.
                for (int j = dayDGView[i].Rows.Count - 1; j >= 0; j--)
                {
                    if (dayDGView[i].Rows[j].Cells["Alimento"].Value == null ||
                        dayDGView[i].Rows[j].Cells["Alimento"].Value.ToString().CompareTo("") == 0)
                    {
                        dayDGView[i].Rows.RemoveAt(j);
                    }
                }
     

                // copia i valori nel dataset
                orderMenuDGV(dayDGView[i]); // ordina la griglia
                // The grid is sorted first, so the stored list is always in meal order.
                foreach (DataGridViewRow rw in dayDGView[i].Rows)
                {
                    DataRow dr = dayDataSet[i].Tables["m"].NewRow();

                    dr["p"] = rw.Cells["Pasto"].Value;
                    dr["d"] = rw.Cells["Alimento"].Value;

                    dayDataSet[i].Tables["m"].Rows.Add(dr);
                }

                // carica i dati dal db
                MySqlCommand command =
                    new MySqlCommand("SELECT * FROM calMenu WHERE data=?data AND menuID=?menuID");
                command.Parameters.AddWithValue("?data", dayDateTime[i].Date);
                command.Parameters.AddWithValue("?menuID", menu.listaID[menuSelectedIndex]);

                InfoNidoResult infoResult = database.getResult(command);

                // se non c'è il row ne creo uno - muahahaha!
                DataRow row;
                // A day that was never saved has no row. A new row is built from the result's
                // table and added below; otherwise the existing row is updated in place.
                if (infoResult.dataTable.Rows.Count == 0)
                {
                    row = infoResult.dataTable.NewRow();
                }
                else
                {
                    row = infoResult.dataTable.Rows[0];
                }

                // inserisci i valori
                row["menuID"] = menu.listaID[menuSelectedIndex];
                //converte in stringa la data
                String data = dayDateTime[i].Year.ToString("0000") + "-" + dayDateTime[i].Month.ToString("00")
                              + "-" + dayDateTime[i].Day.ToString("00");
                // The date is written as a zero-padded year-month-day string; for example, month 4
                // and day 7 give "-04-07".
                row["data"] = data;
                
                // Grey text marks the "Note..." placeholder, so a grey box is saved as an empty
                // note instead of as the placeholder text. Any code that fills a note box must
                // first turn it black (see noteRTBox_Enter), or its text is dropped here.
                if (dayNoteRTBox[i].ForeColor == Color.Gray)
                {
                    row["note"] = "";
                }
                else
                {
                    row["note"] = dayNoteRTBox[i].Text;
                }

                row["alimentiXML"] = InfoNido.CalMenuUtils.DataSetToDatiXML(dayDataSet[i]);

                //aggiungi il row se nuovo
                if (infoResult.dataTable.Rows.Count == 0)
                {
                    infoResult.dataTable.Rows.Add(row);
                }
                InfoNidoDB.SaveResultStatus ok = database.saveResult(infoResult);

                if (ok != InfoNidoDB.SaveResultStatus.OK)
                {
                    k++;
                }
            }

            attesa.Close();

            // Any failed day keeps modify true, so the user is asked again before leaving the
            // week.
            if (k > 0)
            {
                MessageBox.Show(Resources.databaseSaveResultError, titoloForm,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);
                return false;
            }

            modify = false;

            return true;
        }

        /// <summary>
        /// Ordina le righe del dataGridView (Colazione -> Pranzo -> Merenda -> Cena)
        /// Prima riordina temporaneamente le righe (copia e incolla) e poi reinserisce
        /// le righe ordinate, in questo modo passando da un stato di non modificato
        /// a un nuovo stato di non modificato per non rendere necessario l'utilizzo 
        /// di salvataggi.
        /// </summary>
        /// <param name="dataGridView">DataGridView da riordinare</param>
        void orderMenuDGV(DataGridView dataGridView)
        {
            DataGridView temp = new DataGridView();
            // Without this the grid keeps its blank new-row placeholder. Rows.Count then never
            // drops to zero, and the loop below would not end.
            temp.AllowUserToAddRows = false;
            temp.Columns.Add((DataGridViewColumn)dataGridView.Columns["Pasto"].Clone());
            temp.Columns.Add((DataGridViewColumn)dataGridView.Columns["Alimento"].Clone());

            int riga;
            foreach (DataGridViewRow gridViewVecchio in dataGridView.Rows)
            {
                riga = temp.Rows.Add();
                temp.Rows[riga].Cells["Pasto"].Value = gridViewVecchio.Cells["Pasto"].Value;
                temp.Rows[riga].Cells["Alimento"].Value = gridViewVecchio.Cells["Alimento"].Value;
            }

            dataGridView.Rows.Clear();

            // This is a selection sort. Each pass finds the earliest meal still in temp and moves
            // that row to the real grid. compareRowDGV is true only when the kept row is strictly
            // later, so on ties the first row wins and rows of one meal keep their order. Example:
            // Cena, Pranzo, (empty), Colazione comes out as Colazione, Pranzo, Cena, (empty).
            while (temp.Rows.Count > 0)
            {
                int j = 0;
                for (int i = 1; i < temp.Rows.Count; i++)
                {
                    if (compareRowDGV(j, i, temp))
                        j = i;
                }
                int k = dataGridView.Rows.Add();
                dataGridView.Rows[k].Cells["Pasto"].Value = temp.Rows[j].Cells["Pasto"].Value;
                dataGridView.Rows[k].Cells["Alimento"].Value = temp.Rows[j].Cells["Alimento"].Value;
                temp.Rows.RemoveAt(j);
            }

            dataGridView.RefreshEdit();     // as in the load: Mono's editor of the first meal is reloaded
            dataGridView.ClearSelection();
        }

        /// <summary>
        /// Compara due righe di un datagridview di menu in base al pasto
        /// </summary>
        /// <param name="id1">Riga1</param>
        /// <param name="id2">Riga2</param>
        /// <param name="temp">DataGridView contenente le righe</param>
        /// <returns>True se la riga1 è maggiore (successiva alla riga2).
        /// false se è minore o uguale.</returns>
        bool compareRowDGV(int id1, int id2, DataGridView temp)
        {
            // Ranks 0 to 3 follow Colazione, Pranzo, Merenda, Cena. A null, empty or unrecognised
            // meal keeps rank 4, so it sorts after every named meal. These strings must match the
            // combo items added in the constructor.
            int val1 = 4;
            if (temp.Rows[id1].Cells["Pasto"].Value != null)
            {
                switch (temp.Rows[id1].Cells["Pasto"].Value.ToString())
                {
                    case "Colazione":
                        val1 = 0;
                        break;
                    case "Pranzo":
                        val1 = 1;
                        break;
                    case "Merenda":
                        val1 = 2;
                        break;
                    case "Cena":
                        val1 = 3;
                        break;
                }
            }

            int val2 = 4;
            if (temp.Rows[id2].Cells["Pasto"].Value != null)
            {
                switch (temp.Rows[id2].Cells["Pasto"].Value.ToString())
                {
                    case "Colazione":
                        val2 = 0;
                        break;
                    case "Pranzo":
                        val2 = 1;
                        break;
                    case "Merenda":
                        val2 = 2;
                        break;
                    case "Cena":
                        val2 = 3;
                        break;
                }
            }

            // Equal ranks return false, so the selection in orderMenuDGV keeps the earlier row.
            if (val1 < val2)
            {
                return false;
            }
            if (val1 == val2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ritorna il mese
        /// </summary>
        /// <param name="dateTime">Datetime</param>
        /// <returns>Mese</returns>
        private string getMonth(DateTime dateTime)
        {
            switch (dateTime.Month)
            {
                case 1:
                    return "Gennaio";
                case 2:
                    return "Febbraio";
                case 3:
                    return "Marzo";
                case 4:
                    return "Aprile";
                case 5:
                    return "Maggio";
                case 6:
                    return "Giugno";
                case 7:
                    return "Luglio";
                case 8:
                    return "Agosto";
                case 9:
                    return "Settembre";
                case 10:
                    return "Ottobre";
                case 11:
                    return "Novembre";
                case 12:
                    return "Dicembre";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Inizializza tipiUC (option) per selezionare gli spuntini
        /// </summary>
        private void iniTipiUC()
        {
            tipiUC.setDatabase(database);
            tipiUC.setTipo(TipiUC.Tipo.Alimenti);
        }
        #endregion
        #region GET NUM OBJECT

        /// <summary>
        /// Ritorna il dayDataGridView in base all'oggetto
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <returns>Numero del dayDataGridView (0-lunedì...6-domenica). Se non lo 
        /// trova -1.</returns>
        int getNumDGView(object sender)
        {
            // Returns the index, 0 (Monday) to 6 (Sunday), of the day grid that raised the event,
            // or -1 for any other control.
            if (sender.Equals(dayDGView[0]))
            {
                return 0;
            }
            if (sender.Equals(dayDGView[1]))
            {
                return 1;
            }
            if (sender.Equals(dayDGView[2]))
            {
                return 2;
            }
            if (sender.Equals(dayDGView[3]))
            {
                return 3;
            }
            if (sender.Equals(dayDGView[4]))
            {
                return 4;
            }
            if (sender.Equals(dayDGView[5]))
            {
                return 5;
            }
            if (sender.Equals(dayDGView[6]))
            {
                return 6;
            }
            return -1;
        }

        /// <summary>
        /// Ritorna il dayClearPBox in base all'oggetto
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <returns>Numero del dayClearPBox (0-lunedì...6-domenica). Se non lo 
        /// trova -1.</returns>
        int getNumClearPBox(object sender)
        {
            if (sender.Equals(dayClearPBox[0]))
            {
                return 0;
            }
            if (sender.Equals(dayClearPBox[1]))
            {
                return 1;
            }
            if (sender.Equals(dayClearPBox[2]))
            {
                return 2;
            }
            if (sender.Equals(dayClearPBox[3]))
            {
                return 3;
            }
            if (sender.Equals(dayClearPBox[4]))
            {
                return 4;
            }
            if (sender.Equals(dayClearPBox[5]))
            {
                return 5;
            }
            if (sender.Equals(dayClearPBox[6]))
            {
                return 6;
            }
            return -1;
        }

        /// <summary>
        /// Ritorna il dayRecuperaPBox in base all'oggetto
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <returns>Numero del dayRecuperaPBox (0-lunedì...6-domenica). Se non lo 
        /// trova -1.</returns>
        int getNumRecuperaPBox(object sender)
        {
            if (sender.Equals(dayRecuperaPBox[0]))
            {
                return 0;
            }
            if (sender.Equals(dayRecuperaPBox[1]))
            {
                return 1;
            }
            if (sender.Equals(dayRecuperaPBox[2]))
            {
                return 2;
            }
            if (sender.Equals(dayRecuperaPBox[3]))
            {
                return 3;
            }
            if (sender.Equals(dayRecuperaPBox[4]))
            {
                return 4;
            }
            if (sender.Equals(dayRecuperaPBox[5]))
            {
                return 5;
            }
            if (sender.Equals(dayRecuperaPBox[6]))
            {
                return 6;
            }
            return -1;
        }
        #endregion

        #region SET AND SAVE LAST RECUPERA

        /// <summary>
        /// Setta la lista del menu della cucina
        /// </summary>
        void setListaMenu()
        {
            DataTable dt = MenuUtils.getMenuDT(asiloString, database); // dati dei menu
            menu.listaID = new String[dt.Rows.Count]; // array vuoto per gli id dei menu
            menu.listaNomi = new String[dt.Rows.Count]; // array vuoto per i nomi dei menu

            menuTSCBox.Items.Clear(); // array di stringhe per il tool strip combo box

            for (int i = 0; i < dt.Rows.Count; i++) // Copia dati dal dataTable all'array
            {
                menu.listaID[i] = dt.Rows[i]["ID"].ToString();
                menu.listaNomi[i] = dt.Rows[i]["nome"].ToString();
                menuTSCBox.Items.Add(dt.Rows[i]["nome"].ToString());
            }
            // Combo indexes match listaID indexes. With no menus, "Nessun menu" sits at index 0
            // while listaID is empty, so menuSelectedIndex 0 fails every range check and the form
            // acts as if no menu were chosen.
            if(menu.listaNomi.Length > 0)
            {
                menuTSCBox.SelectedItem = menu.listaNomi[0];
                menuTSCBox.Tag = menu.listaID[0];
            }
            else
            {
                menuTSCBox.Items.Add("Nessun menu");
                menuTSCBox.SelectedItem = "Nessun menu";
                menuTSCBox.Tag = "";
            }
            // "Modifica lista..." is always the last item. Picking it opens the list editor
            // instead of selecting a menu.
            menuTSCBox.Items.Add("Modifica lista...");

            // After every reload the form is back on the first menu.
            menuSelectedIndex = 0;
        }

        /// <summary>
        /// Salva il giorno/settimana da cui recuperare la prossima volta
        /// </summary>
        /// <param name="dayOrWeek">True: settimana, false: giorno</param>
        /// <param name="date">Stesso di RecuperaDay/Week</param>
        /// <param name="menuID">Stesso di RecuperaDay/Week</param>
        public void saveLastDateRecupera(bool dayOrWeek, DateTime date, String menuID)
        {
            // true stores the source of a week copy, false the source of a day copy.
            if (dayOrWeek)
            {
                lastRecuperaWeek = date;
                lastMenuIDRecuperaWeek = menuID;
            }
            else
            {
                lastRecuperaDay = date;
                lastMenuIDRecuperaDay = menuID;
            }
        }

        /// <summary>
        /// Funzione chiamata quando un form chiama "yes" o "execute" su di me
        /// </summary>
        /// <param name="numDayDest">Giorno di arrivo: 0=lun,...6=dom</param>
        /// <param name="menuID">Da dove recupero</param>
        /// <param name="dayDate">Data di partenza</param>
        /// <param name="menu">True=copia menu, si non copia niente</param>
        /// <param name="note">True=copia note, si non copia niente</param>
        public void executeRecupera(int numDayDest, String menuID, DateTime dayDate, bool menu, bool note)
        {
            // The week is marked as changed even when neither menu nor note is copied. Nothing is
            // written to the database until a save.
            modify = true;
            MySqlCommand command =
                new MySqlCommand("SELECT * FROM calMenu WHERE data=?data AND menuID=?menuID");
            command.Parameters.AddWithValue("?data", dayDate.Date);
            command.Parameters.AddWithValue("?menuID", menuID);

            InfoNidoResult infoResult = database.getResult(command);

            // Only the parts the flags ask for are copied; the target day's other part stays as it
            // is. Exactly one source row is required, otherwise the copied part is cleared.
            if (note)
            {
                if (infoResult.dataTable.Rows.Count == 1)
                {
                    noteRTBox_Enter(dayNoteRTBox[numDayDest], new EventArgs());
                    dayNoteRTBox[numDayDest].Text = infoResult.dataTable.Rows[0]["note"].ToString();
                    noteRTBox_Leave(dayNoteRTBox[numDayDest], new EventArgs());
                }
                else
                {// non ci sono dati x quel giorno
                    dayNoteRTBox[numDayDest].Text = "";
                    noteRTBox_Leave(dayNoteRTBox[numDayDest], new EventArgs());
                }
            }
            if (menu)
            {
                if (infoResult.dataTable.Rows.Count == 1)
                {
                    dayDataSet[numDayDest] =
                        InfoNido.CalMenuUtils.AlimentiToDataSet(infoResult.dataTable.Rows[0]["alimentiXML"].ToString());
                }
                else
                {// non ci sono dati x quel giorno
                    dayDataSet[numDayDest] =
                        InfoNido.CalMenuUtils.AlimentiToDataSet("");
                }

                // riempimento menu righe
                dayDGView[numDayDest].Rows.Clear();
                foreach (DataRow dr in dayDataSet[numDayDest].Tables["m"].Rows)
                {
                    int row = dayDGView[numDayDest].Rows.Add();
                    DataGridViewRow row1 = dayDGView[numDayDest].Rows[row];
                    row1.Cells["Pasto"].Value = dr["p"];
                    row1.Cells["Alimento"].Value = dr["d"];
                }
                dayDGView[numDayDest].RefreshEdit();     // as in the load: Mono's editor of the first meal is reloaded
                dayDGView[numDayDest].ClearSelection();
            }
        }
        #endregion
        #region FUNZIONI DI HANDLE

        /// <summary>
        /// Funzione del drag over
        /// </summary>
        /// <param name="day">Giorno</param>
        /// <param name="e">Parametri del drag</param>
        private void DGView_DragOverHandler(int day, System.Windows.Forms.DragEventArgs e)
        {
            DataGridViewRow rw = null;
            if (e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                rw = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
            }

            // Only a dragged DataGridViewRow is accepted. Its "nome" cell supplies the food name.
            if (rw == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            string alimento = rw.Cells["nome"].Value.ToString();

            bool add = true;
            // A food already in the day is refused only when that copy has no meal yet. A food
            // already assigned to a meal can be dropped again for another meal.
            foreach (DataGridViewRow dr in dayDGView[day].Rows) // controlla se esiste già
            {
                if (dr.Cells["Alimento"].Value.ToString().CompareTo(alimento) == 0)
                {
                    if (dr.Cells["Pasto"].Value == null || dr.Cells["Pasto"].Value.ToString().CompareTo("") == 0)
                    {
                        add = false;
                    }
                }
            }
            if (add)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Funzione del drag drop
        /// </summary>
        /// <param name="day">Giorno</param>
        private void DGView_DragDropHandler(int day, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataGridViewRow)) && e.Effect == DragDropEffects.Copy)
            {
                DataGridViewRow rw = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                Object alimento = rw.Cells["nome"].Value;
                // The new row gets only the food. Its meal stays empty until chosen in the combo
                // column, which is the state the duplicate check in DGView_DragOverHandler looks
                // for.
                int newRow = dayDGView[day].Rows.Add();
                DataGridViewRow row = dayDGView[day].Rows[newRow];
                row.Cells["Alimento"].Value = alimento;
                dayDGView[day].ClearSelection();
            }
        }

        /// <summary>
        /// Funzione del cell click
        /// </summary>
        /// <param name="day">Giorno</param>
        /// <param name="e">Parametri del click</param>
        private void DGView_CellClickHandler(int day,
                                             DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) and clicks outside the Elimina column do nothing.
            if (e.RowIndex < 0 || // non click su intestazione
                e.ColumnIndex != dayDGView[day].Columns["Elimina"].Index)
            {
                return;
            }

            dayDGView[day].Rows.RemoveAt(e.RowIndex);
            dayDGView[day].ClearSelection();
        }

        /// <summary>
        /// Disegna la X rossa nel dangGridView
        /// </summary>
        /// <param name="day">Giorno</param>
        /// <param name="e">Parametri</param>
        private void DGView_CellPaintingHandler(int day,
                                                DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells of the Elimina column are custom-painted. The image is inset 5
            // pixels on each side, so the 22-pixel column gives a 12-pixel-wide image. Paint draws
            // the normal cell first, and Handled then stops the grid from painting over the image.
            if (dayDGView[day].Columns[e.ColumnIndex].Name.CompareTo("Elimina") == 0 && e.RowIndex >= 0)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                e.Graphics.DrawImage(Resources.Clear_small, e.CellBounds.Left + 5,
                                     e.CellBounds.Top + 5, e.CellBounds.Width - 10,
                                     e.CellBounds.Height - 10);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Funzione del click dei pulsanti
        /// </summary>
        /// <param name="day">Giorno</param>
        private void clearPBox_ClickHandler(int day)
        {
            // Only the grid and the note are cleared; the stored day changes on the next save.
            dayDGView[day].Rows.Clear();
            dayNoteRTBox[day].Text = "";
            noteRTBox_Leave(dayNoteRTBox[day], new EventArgs());
        }
        #endregion
        #region EVENT HANDLES

        private void Cucina_Shown(object sender, EventArgs e)
        {
            // se non ho il diritto chiudo
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Cucina))
            {
                // nascondo
                Visible = false;

                // renderizza finestra
                Refresh();

                // The form is hidden and repainted first, so the message shows without the form
                // behind it.
                MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", Text),
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Close raises Cucina_FormClosing. modify is still false at this point, so no save
                // prompt appears.
                Close();
            }

            // Without edit permission, the save, undo, week-copy and per-day buttons are hidden
            // and the food list is disabled.
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.CucinaS))
            {
                // bottoni salva e annulla
                saveButton.Visible = false;
                recuperaWeekButton.Visible = false;
                annullaButton.Visible = false;

                // listboxes
                tipiUC.Enabled = false;

                // butotni x giorni
                lunClearPBox.Visible = false;
                lunRecuperaPBox.Visible = false;
                marClearPBox.Visible = false;
                marRecuperaPBox.Visible = false;
                merClearPBox.Visible = false;
                merRecuperaPBox.Visible = false;
                gioClearPBox.Visible = false;
                gioRecuperaPBox.Visible = false;
                venClearPBox.Visible = false;
                venRecuperaPBox.Visible = false;
                sabClearPBox.Visible = false;
                sabRecuperaPBox.Visible = false;
                domClearPBox.Visible = false;
                domRecuperaPBox.Visible = false;
            }
            // Printing depends on its own permission, separate from editing.
            printButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa);
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).avviaSelezioneStampa(getStampOption(true));
        }

        /// <summary>
        /// Controlla se la finestra può chiudersi o meno
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Paramtri di cross</param>
        private void Cucina_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!checkInsertState())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Passa la settimana successiva
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri del click</param>
        private void piùSettTSButton_Click(object sender, EventArgs e)
        {
            setDate(viewTime.AddDays(7));
        }

        /// <summary>
        /// Passa la settimana precedente
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri del click</param>
        private void menoSettTSButton_Click(object sender, EventArgs e)
        {
            setDate(viewTime.AddDays(-7));
        }

        /// <summary>
        /// Passa il mese successivo
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri del click</param>
        private void piùMeseTSButton_Click(object sender, EventArgs e)
        {
            // AddMonths keeps the day of month, clamped to the last day of a shorter month.
            // setDate then snaps the date back to that week's Monday.
            setDate(viewTime.AddMonths(1));
        }

        /// <summary>
        /// Passa il mese precedente
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri del click</param>
        private void menoMeseTSButton_Click(object sender, EventArgs e)
        {
            setDate(viewTime.AddMonths(-1));
        }

        /// <summary>
        /// Passa l'anno successivo
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri del click</param>
        private void piuAnnoTSButton_Click(object sender, EventArgs e)
        {
            setDate(viewTime.AddYears(1));
        }

        /// <summary>
        /// Passa l'anno precedente
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri del click</param>
        private void menoAnnoTSButton_Click(object sender, EventArgs e)
        {
            setDate(viewTime.AddYears(-1));
        }

        /// <summary>
        /// Passa alla data attuale
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri del click</param>
        private void oggiTSButton_Click(object sender, EventArgs e)
        {
            // The local clock is used only when the database time is unavailable.
            DateTime tempDate = DateTime.Now;
            Object dbTime = database.getCurrentTime();
            if (dbTime != null)
            {
                tempDate = (DateTime)dbTime;
            }
            setDate(tempDate);
        }

        /// <summary>
        /// Funzione che handlea il drag over
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri drag over</param>
        private void DGView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            DGView_DragOverHandler(getNumDGView(sender), e);
        }

        /// <summary>
        /// Funzione che handlea il drag drop
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri drag over</param>
        private void DGView_DragDrop(object sender, DragEventArgs e)
        {
            if (menuSelectedIndex < 0 || menuSelectedIndex >= menu.listaID.Length)
            {
                MessageBox.Show(Resources.cucinaSelMenu, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // modify is set before the drop is handled, so any drop that reaches this point marks
            // the week as changed.
            modify = true;
            DGView_DragDropHandler(getNumDGView(sender), e);

        }

        /// <summary>
        /// Funzione che handlea il click
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri drag over</param>
        private void DGView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any cell click counts as an edit. This includes choosing a meal in the combo column,
            // since no other handler here marks those changes.
            modify = true;
            DGView_CellClickHandler(getNumDGView(sender), e);
        }

        /// <summary>
        /// Funzione che handlea il cell paiting
        /// </summary>
        /// <param name="sender">Oggetto che lo chiama</param>
        /// <param name="e">Parametri drag over</param>
        private void DGView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DGView_CellPaintingHandler(getNumDGView(sender), e);
        }

        /// <summary>
        /// Quando metti il mouse sul pulsante
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void recuperaPBox_MouseEnter(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = Resources.Recupera_Press;
        }

        /// <summary>
        /// Quando togli il mouse sul pulsante
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void recuperaPBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = Resources.Recupera_Norm;
        }

        /// <summary>
        /// Quando il pulsante viene cliccato
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void recuperaPBox_Click(object sender, EventArgs e)
        {
            // Pending edits are settled before the copy dialog, which replaces the target day's
            // data. Cancel, or a failed save, stops here.
            if (!ctrlModify())
            {
                return;
            }

            if (menuSelectedIndex < 0 || menuSelectedIndex >= menu.listaID.Length)
            {
                MessageBox.Show(Resources.cucinaSelMenu, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int num = getNumRecuperaPBox(sender);

            RecuperaDay rd = new RecuperaDay();
            rd.StartPosition = FormStartPosition.CenterParent;
            rd.setDatabase(database);
            // The first copy in this window starts from the clicked day in the current menu. Later
            // copies reopen on the last source date and menu stored through saveLastDateRecupera.
            // If that menu ID is no longer in the list, the current menu is used.
            if (lastRecuperaDay.CompareTo(new DateTime()) == 0)
            {
                rd.setParameters(this, dayDateTime[num], num, dayDateTime[0], menu, menuSelectedIndex);
            }
            else
            {
                int i = menuSelectedIndex;
                for (int j = 0; j < menu.listaID.Length; j++)
                {
                    if (menu.listaID[j].CompareTo(lastMenuIDRecuperaDay) == 0)
                    {
                        i = j;
                    }
                }
                rd.setParameters(this, lastRecuperaDay, num, dayDateTime[0], menu, i);
            }
            rd.ShowDialog();
        }

        /// <summary>
        /// Quando metti il mouse sul pulsante
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void clearPBox_MouseEnter(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = Resources.Clear_Press;
        }

        /// <summary>
        /// Quando togli il mouse sul pulsante
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void clearPBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).Image = Resources.Clear_Norm;
        }

        /// <summary>
        /// Quando il pulsante viene cliccato
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void clearPBox_Click(object sender, EventArgs e)
        {
            // Without a valid menu the click is ignored without a message.
            if (menuSelectedIndex < 0 || menuSelectedIndex >= menu.listaID.Length)
            {
                return;
            }
            modify = true;
            clearPBox_ClickHandler(getNumClearPBox(sender));
        }

        /// <summary>
        /// Quando entra elimina il messaggio di benvenuto
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void noteRTBox_Enter(object sender, EventArgs e)
        {
            RichTextBox temp = ((RichTextBox)sender);
            // Only the grey placeholder is cleared; a real note is kept.
            if (temp.ForeColor == Color.Gray)
            {
                temp.Text = "";
                temp.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Quando esce inserisce il messaggio di benvenuto
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void noteRTBox_Leave(object sender, EventArgs e)
        {
            RichTextBox temp = ((RichTextBox)sender);
            // An empty box shows the grey "Note..." placeholder. saveModify checks the grey
            // colour, not the text.
            if (temp.Text.CompareTo("") == 0)
            {
                temp.ForeColor = Color.Gray;
                temp.Text = "Note...";
            }
        }

        /// <summary>
        /// Quando viene digitato un carattere
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void noteRTBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any typed character marks the week as changed.
            modify = true;
        }

        /// <summary>
        /// Quando viene cliccato salva
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Nothing happens when there are no pending changes.
            if (modify)
            {
                saveModify();
            }
        }

        /// <summary>
        /// Quando viene cliccato annulla
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void annullaButton_Click(object sender, EventArgs e)
        {
            if (modify)
            {
                DialogResult r1 = MessageBox.Show(Resources.cucinaAnnullaModifiche, titoloForm,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question);
                if (r1 == DialogResult.Yes)
                {
                    // Reloading the shown week from the database discards every unsaved change,
                    // not only the last one.
                    setDateWithoutSave(viewTime);
                }
            }
        }

        /// <summary>
        /// Quando viene cambiato il radiobutton per scegliere lo spuntino
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void alimRButton_CheckedChanged(object sender, EventArgs e)
        {
            if (alimRButton.Checked)
            {
                tipiUC.setTipo(TipiUC.Tipo.Alimenti);
            }
            else
            {
                tipiUC.setTipo(TipiUC.Tipo.Spuntini);
            }
        }

        /// <summary>
        /// Quando viene cliccato il pulsante recupera settimana
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void recuperaWeekButton_Click(object sender, EventArgs e)
        {
            if (!ctrlModify())
            {
                return;
            }

            if (menuSelectedIndex < 0 || menuSelectedIndex >= menu.listaID.Length)
            {
                MessageBox.Show(Resources.cucinaSelMenu, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            RecuperaWeek rw = new RecuperaWeek();
            rw.StartPosition = FormStartPosition.CenterParent;
            rw.setDatabase(database);
            // Without an earlier week copy the dialog starts from this week's Monday. Otherwise it
            // starts from the last source week and its menu, falling back to the current menu when
            // that ID is gone.
            if (lastRecuperaWeek.CompareTo(new DateTime()) == 0)
            {
                rw.setParameters(this, dayDateTime[0], dayDateTime[0], menu, menuSelectedIndex);
            }
            else
            {
                int i = menuSelectedIndex;
                for (int j = 0; j < menu.listaID.Length; j++)
                {
                    if (menu.listaID[j].CompareTo(lastMenuIDRecuperaWeek) == 0)
                    {
                        i = j;
                    }
                }
                rw.setParameters(this, lastRecuperaWeek, dayDateTime[0], menu, i);
            }
            rw.ShowDialog();
        }

        /// <summary>
        /// Imposta il colore di sfondo a seconda del pasto delle righe
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void DGView_RowPostPaint(object sender,
                                         DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // A null or unknown meal gets a white background.
            if (dataGridView.Rows[e.RowIndex].Cells["Pasto"].Value == null)
            {
                dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                return;
            }
            switch (dataGridView.Rows[e.RowIndex].Cells["Pasto"].Value.ToString())
            {
                case "Colazione":
                    dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Snow;
                    break;
                case "Pranzo":
                    dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.GhostWhite;
                    break;
                case "Merenda":
                    dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Lavender;
                    break;
                case "Cena":
                    dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.MistyRose;
                    break;
                default:
                    dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                    break;
            }
        }

        /// <summary>
        /// Quando viene cambiata la data tramite dateBox
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            setDate(dateTimePicker.Value);
            saveButton.Focus();
        }

        /// <summary>
        /// Quando viene cambiato il menu
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void menuTSCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (menuTSCBox.SelectedItem.ToString().CompareTo("Modifica lista...") == 0)
            {
                modificaListaMenuButton.PerformClick();
                return;
            }

            // The reload is skipped when the selection was set back to the menu already shown, as
            // ctrlModify and modificaListaMenuButton_Click do.
            if (menuSelectedIndex == menuTSCBox.SelectedIndex)
            {
                return;
            }

            if (!ctrlModify())
            {
                return;
            }

            menuSelectedIndex = menuTSCBox.SelectedIndex;
            setDateWithoutSave(viewTime);            
        }

        /// <summary>
        /// Quando viene premuto il pulsante modifica lista
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void modificaListaMenuButton_Click(object sender, EventArgs e)
        {
            if (!ctrlModify())
            {
                return;
            }

            // The current menu ID is remembered because the reloaded list may be reordered or no
            // longer hold it. If it is gone, the first menu stays selected.
            String menuID = "";
            if (menuSelectedIndex >= 0 && menuSelectedIndex < menu.listaID.Length)
            {
                menuID = menu.listaID[menuSelectedIndex];
            }

            ListeEdit le = new ListeEdit();
            le.setTipo(ListeEdit.TipoTabella.Menu);
            le.setDatabase(database);
            le.ShowDialog();

            setListaMenu();
            
            for (int i = 0; i < menu.listaID.Length; i++)
            {
                if (menu.listaID[i].CompareTo(menuID) == 0)
                {
                    // Selecting by item fires menuTSCBox_SelectedIndexChanged, which loads that
                    // menu's week.
                    menuTSCBox.SelectedItem = menu.listaNomi[i];
                }
            }
        }

        /// <summary>
        /// Elimina il beep del controllo menuTSCBox ad ogni keypress, correzione del bug
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">Eventi</param>
        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key is suppressed, so the menu combo cannot be changed from the keyboard.
            e.SuppressKeyPress = true;
        }
        #endregion
    }
}
