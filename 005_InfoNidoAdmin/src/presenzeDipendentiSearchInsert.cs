/*
 * Lets the user search employees in a grid and shows, for the single selected one, a month of
 * attendance rows built by hand on a panel. setDatabase must come first, because every query, the
 * stored filter preference and the permission check read the database handle. executeSearch
 * rebinds the grid and calls dayBlockRefresh, which creates the 31 day blocks on its first call,
 * hides the blocks past the month's end and hands off to dayBlockContRefresh. dayBlockContRefresh
 * loads clock records and attendance sheets for the whole month or for one day and writes them
 * into the blocks. The navigation buttons and the day-click dialog share currDate and the dayBlock
 * array, and the print helpers turn the grid selection plus currDate's month into print
 * parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using InfoNido;
using InfoAsiloComponents;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
    public partial class presenzeDipendentiSearchInsert : UserControl
    {
        /// <summary>
        /// Set only by setDatabase and read by every query, preference read and write and
        /// permission check, so it must be assigned before executeSearch, setInitDate or the first
        /// dayBlockRefresh.
        /// </summary>
        private InfoNidoDB database;

        /// <summary>
        /// The month on screen. Only Year and Month are read; the day part just rides along through
        /// AddMonths and AddYears. Until setInitDate runs it holds default(DateTime).
        /// </summary>
        private DateTime currDate;

        /// <summary>
        /// Groups the controls of one day row. It is a struct whose fields are control references,
        /// so a copy such as temp still points at the same controls, and setting Visible or Text
        /// through the copy changes what is on screen.
        /// </summary>
        private struct _dayBlock
        {
            public PictureBox back;

            public Label day;
            public Label dayWeek;
            public RichTextBox timb;
            public RichTextBox giust;
            public Label totOrd;
            public Label totEcc;
        }
        /// <summary>
        /// Stays null until the first dayBlockRefresh, then holds 31 entries where index i stands
        /// for day i+1 of the month.
        /// </summary>
        private _dayBlock[] dayBlock;

        public presenzeDipendentiSearchInsert()
        {
            InitializeComponent();
            // A null array makes the first dayBlockRefresh build the controls, which cannot happen
            // here because the database, needed for the permission check, is not set yet.
            dayBlock = null;

            // This tooltip is a local object that is never disposed by this control; it only
            // describes searchBox.
            ToolTip infoTooltip = new ToolTip();
            infoTooltip.IsBalloon = false; // If true attiva lo stile fumetto
            infoTooltip.ToolTipIcon = ToolTipIcon.None;
            infoTooltip.SetToolTip(this.searchBox, "Cerca nei campi Nome, Cognome e Mansione");
        }

        /// <summary>
        /// Stores the handle and restores the radio filter from the preference
        /// "presDipendenti_lastSearch": "0" checks Tutti, "1" checks Escludi bloccati, other
        /// numbers are ignored, and a non-numeric value makes Int32.Parse throw FormatException.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            String stringValue;

            this.database = db;

            stringValue = PreferenzeUtils.getValoreText("presDipendenti_lastSearch", this.database);
            if ((stringValue != null) && (stringValue.Length > 0))
            {
                // Setting Checked from code does not raise Click, so restoring the filter neither
                // rewrites the preference nor starts a search.
                switch (Int32.Parse(stringValue))
                {
                    default:
                        break;
                    case 0:
                        this.tuttiFilter.Checked = true;
                        break;
                    case 1:
                        this.escludiBloccatiFilter.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the employee search and rebinds the grid while keeping the previously selected
        /// employee selected when they are still in the result.
        /// </summary>
        public void executeSearch()
        {
            // Salvo l'adulto attualmente selezionato
            String selectedID;
            MySqlCommand cmd = null;
            MySqlDataReader reader = null;
            String escludiBloccatiFilterString = "";

            // Comes back as the string "null" when zero or several rows are selected.
            // selectDipendenteID only stops early on a real null, so in that case it scans and
            // matches nothing.
            selectedID = getSelectedId();

            // Detached so that rebinding and reselecting do not reload the day blocks once for
            // each intermediate selection change; the single reload is dayBlockRefresh below. A
            // new delegate with the same target and method removes the one that was added.
            dipendentiDataGrid.SelectionChanged -= new EventHandler(this.dipendentiDataGrid_SelectionChanged);

            if (this.escludiBloccatiFilter.Checked)
            {
                // With "Escludi bloccati" checked, only rows with bannato='0' are kept.
                escludiBloccatiFilterString = "AND bannato='0' ";
            }

            // The search text goes into three parameters wrapped in %, so an empty box becomes
            // "%%" and matches every non-null value. The fragment from queryCondition is placed
            // directly before the parenthesised search, so it has to be empty or end with a
            // connector for the SQL to parse.
            cmd = new MySqlCommand(
                "SELECT DISTINCT ID, cognome, nome, professione FROM adulti " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "ID")
                    + "WHERE " + SediUtils.queryCondition(false, true) + " (nome LIKE ?nome OR cognome LIKE ?cognome OR professione LIKE ?mansione) AND tipo != 'Accompagnatore' " + escludiBloccatiFilterString +
                        "AND dipAsilo != ?asiloContr ORDER BY cognome ASC, nome ASC");
            cmd.Parameters.AddWithValue("?nome", "%" + searchBox.Text + "%");
            cmd.Parameters.AddWithValue("?cognome", "%" + searchBox.Text + "%");
            cmd.Parameters.AddWithValue("?mansione", "%" + searchBox.Text + "%");
            // The dipAsilo != ?asiloContr clause drops employees whose dipAsilo equals the bound
            // value: "Materna" when checkVersion returns VER_INFONIDO_ADMIN, "Nido" in every other
            // case.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
            {
                cmd.Parameters.AddWithValue("?asiloContr", "Materna");
            }
            else
            {
                cmd.Parameters.AddWithValue("?asiloContr", "Nido");
            }

            InfoNidoResult result = this.database.getResult(cmd);

            // Binding builds the columns from the SELECT list, so the names ID, nome, cognome and
            // professione below must match the query. ID is hidden but kept, because getSelectedId
            // and the print helpers read it.
            this.dipendentiDataGrid.DataSource = result.dataTable;

            this.dipendentiDataGrid.Columns["ID"].Visible = false;
            this.dipendentiDataGrid.Columns["nome"].HeaderText = "Nome";
            this.dipendentiDataGrid.Columns["cognome"].HeaderText = "Cognome";
            this.dipendentiDataGrid.Columns["professione"].HeaderText = "Mansione";

            // Mi risposiziono sulla riga
            selectDipendenteID(selectedID);

            // Called explicitly because SelectionChanged is still detached at this point.
            this.dayBlockRefresh();

            this.dipendentiDataGrid.SelectionChanged += new EventHandler(this.dipendentiDataGrid_SelectionChanged);

            // The count is exact because AllowUserToAddRows is false in the designer, so the grid
            // has no placeholder row.
            this.totLabel.Text = this.dipendentiDataGrid.Rows.Count.ToString();
        }

        /// <summary>
        /// Does a linear scan comparing each row's ID text with dipendenteID. On a match it clears
        /// the selection and selects that row, so if an ID appears twice the last match wins. With
        /// no match the current selection is left as it is.
        /// </summary>
        public void selectDipendenteID(String dipendenteID)
        {
            if (dipendenteID == null)
            {
                return;
            }

            foreach (DataGridViewRow dgRow in this.dipendentiDataGrid.Rows)
            {
                if (dgRow.Cells["ID"].Value.ToString().CompareTo(dipendenteID) == 0)
                {
                    this.dipendentiDataGrid.ClearSelection();
                    this.dipendentiDataGrid.Rows[dgRow.Index].Selected = true;
                }
            }

            // Displayed is false for a row scrolled out of view; making it the first displayed row
            // brings it to the top of the grid.
            if ((this.dipendentiDataGrid.SelectedRows.Count > 0) && (!this.dipendentiDataGrid.SelectedRows[0].Displayed))
            {
                this.dipendentiDataGrid.FirstDisplayedScrollingRowIndex = this.dipendentiDataGrid.SelectedRows[0].Index;
            }
        }

        /// <summary>
        /// Takes the time from the database and falls back to the local clock when getCurrentTime
        /// returns null; a non-null value must be a DateTime or the cast throws. Only the month
        /// label is updated here, so the day blocks show the new month only after a later
        /// dayBlockRefresh or executeSearch.
        /// </summary>
        public void setInitDate()
        {
            object currDateTemp = this.database.getCurrentTime();
            if (currDateTemp == null)
            {
                currDate = DateTime.Now;
            }
            else
            {
                currDate = (DateTime)currDateTemp;
            }
            this.dateRefresh();
        }

        /// <summary>
        /// Writes the Italian month name and the year, so Month 3 gives "Marzo " followed by the
        /// year. The default branch cannot be reached, because DateTime.Month is always 1 to 12.
        /// </summary>
        private void dateRefresh()
        {
            switch (currDate.Month)
            {
                case 1:
                    dataTSTBox.Text = "Gennaio " + currDate.Year.ToString();
                    break;
                case 2:
                    dataTSTBox.Text = "Febbraio " + currDate.Year.ToString();
                    break;
                case 3:
                    dataTSTBox.Text = "Marzo " + currDate.Year.ToString();
                    break;
                case 4:
                    dataTSTBox.Text = "Aprile " + currDate.Year.ToString();
                    break;
                case 5:
                    dataTSTBox.Text = "Maggio " + currDate.Year.ToString();
                    break;
                case 6:
                    dataTSTBox.Text = "Giugno " + currDate.Year.ToString();
                    break;
                case 7:
                    dataTSTBox.Text = "Luglio " + currDate.Year.ToString();
                    break;
                case 8:
                    dataTSTBox.Text = "Agosto " + currDate.Year.ToString();
                    break;
                case 9:
                    dataTSTBox.Text = "Settembre " + currDate.Year.ToString();
                    break;
                case 10:
                    dataTSTBox.Text = "Ottobre " + currDate.Year.ToString();
                    break;
                case 11:
                    dataTSTBox.Text = "Novembre " + currDate.Year.ToString();
                    break;
                case 12:
                    dataTSTBox.Text = "Dicembre " + currDate.Year.ToString();
                    break;
                default:
                    dataTSTBox.Text = "";
                    break;
            }
        }

        /// <summary>
        /// On the first call it builds 31 day blocks stacked 42 pixels apart. Every call then sets
        /// which blocks are visible for currDate's month and reloads the content for the whole
        /// month.
        /// </summary>
        public void dayBlockRefresh()
        {
            _dayBlock temp = new _dayBlock();
            Boolean visible;
            int topShift;

            // Permission is checked once per label, when the blocks are created. A later change of
            // permission does not add or remove the click handlers, and the database must already
            // be set at this point.
            if (this.dayBlock == null)
            {
                this.dayBlock = new _dayBlock[31];
                topShift = 6;
                for (int i = 0; i < this.dayBlock.Length; i++)
                {
                    // Label nome del giorno
                    temp.dayWeek = new Label();
                    // Each control is added to the panel before its properties are set. The order
                    // of Add calls sets the z-order: controls added earlier sit in front of those
                    // added later.
                    presenzePanel.Controls.Add(temp.dayWeek);
                    temp.dayWeek.BackColor = Color.FromArgb(226, 228, 228);
                    temp.dayWeek.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
                    temp.dayWeek.ForeColor = Color.Gray;
                    temp.dayWeek.Location = new Point(14, 3 + topShift);
                    temp.dayWeek.Size = new Size(32, 14);
                    temp.dayWeek.TextAlign = ContentAlignment.TopCenter;
                    temp.dayWeek.MouseEnter += new EventHandler(this.dayBlock_MouseEnter);
                    temp.dayWeek.MouseLeave += new EventHandler(this.dayBlock_MouseLeave);
                    // Only with the PresDipS permission do the weekday and day-number labels get a
                    // hand cursor and the MouseUp handler that opens the edit dialog; the other
                    // controls never get a click handler.
                    if (LoginUtils.checkPermessoCurr(this.database, LoginUtils.PermessiAdminSec.PresDipS))
                    {
                        temp.dayWeek.Cursor = Cursors.Hand;
                        temp.dayWeek.MouseUp += new MouseEventHandler(this.dayBlock_MouseUp);
                    }

                    // Label numero del giorno
                    temp.day = new Label();
                    presenzePanel.Controls.Add(temp.day);
                    temp.day.BackColor = Color.FromArgb(226, 228, 228);
                    temp.day.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
                    temp.day.ForeColor = Color.DimGray;
                    temp.day.Location = new Point(14, 16 + topShift);
                    temp.day.Size = new Size(32, 17);
                    temp.day.TextAlign = ContentAlignment.BottomCenter;
                    // The day number is written once here and never changes, since index i always
                    // stands for day i+1.
                    temp.day.Text = (i + 1).ToString();
                    temp.day.MouseEnter += new EventHandler(this.dayBlock_MouseEnter);
                    temp.day.MouseLeave += new EventHandler(this.dayBlock_MouseLeave);
                    if (LoginUtils.checkPermessoCurr(this.database, LoginUtils.PermessiAdminSec.PresDipS))
                    {
                        temp.day.Cursor = Cursors.Hand;
                        temp.day.MouseUp += new MouseEventHandler(this.dayBlock_MouseUp);
                    }

                    // Timbrature
                    temp.timb = new RichTextBox();
                    presenzePanel.Controls.Add(temp.timb);
                    temp.timb.BackColor = Color.White;
                    temp.timb.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    // The columns are placed by fixed x positions: clock records at 67,
                    // justifications at 286, and totals at 501, with ordinary hours on top and
                    // excess hours below.
                    temp.timb.Location = new Point(67, 5 + topShift);
                    temp.timb.Size = new Size(197, 29);
                    temp.timb.ReadOnly = true;
                    temp.timb.Cursor = Cursors.Default;
                    temp.timb.MouseEnter += new EventHandler(this.dayBlock_MouseEnter);
                    temp.timb.MouseLeave += new EventHandler(this.dayBlock_MouseLeave);

                    // Giustificazioni
                    temp.giust = new RichTextBox();
                    presenzePanel.Controls.Add(temp.giust);
                    temp.giust.BackColor = Color.White;
                    temp.giust.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    temp.giust.Location = new Point(286, 5 + topShift);
                    temp.giust.Size = new Size(197, 29);
                    temp.giust.ReadOnly = true;
                    temp.giust.Cursor = Cursors.Default;
                    temp.giust.MouseEnter += new EventHandler(this.dayBlock_MouseEnter);
                    temp.giust.MouseLeave += new EventHandler(this.dayBlock_MouseLeave);


                    // Totali ordinarie
                    temp.totOrd = new Label();
                    presenzePanel.Controls.Add(temp.totOrd);
                    temp.totOrd.Location = new Point(501, 4 + topShift);
                    temp.totOrd.Size = new Size(45, 13);
                    temp.totOrd.TextAlign = ContentAlignment.MiddleCenter;
                    temp.totOrd.MouseEnter += new EventHandler(this.dayBlock_MouseEnter);
                    temp.totOrd.MouseLeave += new EventHandler(this.dayBlock_MouseLeave);

                    // Totali straordinarie
                    temp.totEcc = new Label();
                    presenzePanel.Controls.Add(temp.totEcc);
                    temp.totEcc.Location = new Point(501, 21 + topShift);
                    temp.totEcc.Size = new Size(45, 13);
                    temp.totEcc.TextAlign = ContentAlignment.MiddleCenter;
                    temp.totEcc.MouseEnter += new EventHandler(this.dayBlock_MouseEnter);
                    temp.totEcc.MouseLeave += new EventHandler(this.dayBlock_MouseLeave);

                    // PictureBox sfondo
                    temp.back = new PictureBox();
                    // The background image is added last, so it sits behind the labels and text
                    // boxes of its own block, which were added before it.
                    presenzePanel.Controls.Add(temp.back);
                    temp.back.BackColor = Color.Transparent;
                    temp.back.Image = global::InfoNido_Admin.Properties.Resources.backGiornoPresenzeDipendenti;
                    temp.back.Location = new Point(6, 0 + topShift);
                    temp.back.Size = new Size(545, 40);
                    temp.back.TabStop = false;
                    temp.back.MouseEnter += new EventHandler(this.dayBlock_MouseEnter);
                    temp.back.MouseLeave += new EventHandler(this.dayBlock_MouseLeave);

                    this.dayBlock[i] = temp;

                    // Each block is 40 pixels high and the step is 42, leaving a 2-pixel gap;
                    // block 30 starts at 6 + 30*42 = 1266, and the panel's AutoScroll makes it
                    // reachable.
                    topShift += 42;
                }
            }

            // Settaggio della visualizzazione o meno dei blocchi dei giorni
            for (int i = 27; i < dayBlock.Length; i++)
            {
                // Days 1 to 28 exist in every month, so only indices 27 to 30 need a check; index
                // 27 (day 28) always passes. In a 28-day February, i = 28, 29 and 30 fail 'i < 28'
                // and are hidden; in a leap year index 28 stays visible.
                temp = this.dayBlock[i];
                visible = false;
                if (i < DateTime.DaysInMonth(currDate.Year, currDate.Month))
                {
                    visible = true;
                }

                temp.dayWeek.Visible = visible;
                temp.day.Visible = visible;
                temp.timb.Visible = visible;
                temp.giust.Visible = visible;
                temp.totOrd.Visible = visible;
                temp.totEcc.Visible = visible;
                temp.back.Visible = visible;
            }

            // 31 is the marker that dayBlockContRefresh reads as "whole month".
            this.dayBlockContRefresh(31);
        }


        /// <summary>
        /// id 31 reloads the whole month; any other value is a 0-based day index, and id+1 must be
        /// a valid day of currDate's month or the DateTime constructor throws. For id = 4 the range
        /// is day 5 from 00:00:00 to 23:59:59 and only block 4 is rewritten.
        /// </summary>
        public void dayBlockContRefresh(int id)
        {
            Int32 topDayIter = 0;
            Int32 bottomDayIter = 31;
            DateTime startDate = new DateTime(currDate.Year, currDate.Month, 1, 0, 0, 0);
            DateTime endDate = new DateTime(currDate.Year, currDate.Month, DateTime.DaysInMonth(currDate.Year, currDate.Month), 23, 59, 59);

            if (id != 31)
            {
                // Refresh singolo giorno
                topDayIter = id;
                bottomDayIter = id + 1;
                startDate = new DateTime(currDate.Year, currDate.Month, id + 1, 0, 0, 0);
                endDate = new DateTime(currDate.Year, currDate.Month, id + 1, 23, 59, 59);
            }

            // Assegnazione delle lettere dei giorni
            for (int i = topDayIter; i < bottomDayIter && i < DateTime.DaysInMonth(currDate.Year, currDate.Month); i++)
            {
                switch (new DateTime(currDate.Year, currDate.Month, i + 1).DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        dayBlock[i].dayWeek.Text = "LUN";
                        break;
                    case DayOfWeek.Tuesday:
                        dayBlock[i].dayWeek.Text = "MAR";
                        break;
                    case DayOfWeek.Wednesday:
                        dayBlock[i].dayWeek.Text = "MER";
                        break;
                    case DayOfWeek.Thursday:
                        dayBlock[i].dayWeek.Text = "GIO";
                        break;
                    case DayOfWeek.Friday:
                        dayBlock[i].dayWeek.Text = "VEN";
                        break;
                    case DayOfWeek.Saturday:
                        dayBlock[i].dayWeek.Text = "SAB";
                        break;
                    case DayOfWeek.Sunday:
                        dayBlock[i].dayWeek.Text = "DOM";
                        break;
                }
            }
            
            // Controllo se inserire dati vuoti
            String adultoID = this.getSelectedId();
            // With no single employee selected, all 31 blocks, hidden ones included, are emptied
            // and no query runs. The weekday labels written above are kept.
            if (adultoID.CompareTo("null") == 0)
            {
                for (int i = 0; i < 31; i++)
                {
                    dayBlock[i].timb.Text = "";
                    dayBlock[i].giust.Text = "";
                    dayBlock[i].totOrd.Text = "";
                    dayBlock[i].totEcc.Text = "";
                }
                return;
            }


            MySqlCommand errExt = null;
            MySqlCommand fogliExt = null;

            // Si prendono le timbrature da inserire nell'intevallo di date preso in esame
            errExt = new MySqlCommand("SELECT * FROM presenzeDipendenti WHERE adultoID = ?aid AND ((inData >= ?dStart) AND (inData <= ?dStop)) ORDER BY inData ASC");
            errExt.Parameters.AddWithValue("?aid", adultoID);
            errExt.Parameters.AddWithValue("?dStart", startDate);
            errExt.Parameters.AddWithValue("?dStop", endDate);

            InfoNidoResult errExtResult = this.database.getResult(errExt);

            // Si prendono i fogli presenze da inserire nell'intevallo di date preso in esame
            fogliExt = new MySqlCommand("SELECT * FROM fogliPresenzeDipendenti WHERE adultoID = ?aid AND ((data >= ?dStart) AND (data <= ?dStop)) ORDER BY data ASC");
            fogliExt.Parameters.AddWithValue("?aid", adultoID);
            fogliExt.Parameters.AddWithValue("?dStart", startDate);
            fogliExt.Parameters.AddWithValue("?dStop", endDate);

            InfoNidoResult fogliExtResult = this.database.getResult(fogliExt);


            // Riempimento del riquadro
            for (int i = topDayIter; i < bottomDayIter && i < DateTime.DaysInMonth(currDate.Year, currDate.Month); i++)
            {
                String startStringDate;
                String stopStringDate;

                // Both strings are the same "yyyy-MM-dd" day. The full day comes from the 00:00:00
                // and 23:59:59 suffixes added in the filter, so for i = 4 in month 3 the filter
                // covers day "...-03-05" from midnight to 23:59:59.
                startStringDate = "" + currDate.Year.ToString("0000") + "-" + currDate.Month.ToString("00") + "-" + (i + 1).ToString("00");
                stopStringDate = "" + currDate.Year.ToString("0000") + "-" + currDate.Month.ToString("00") + "-" + (i + 1).ToString("00");

                // Prendo le timbrature del giorno
                DataRow[] errs = errExtResult.dataTable.Select("(inData >= '" + startStringDate + " 00:00:00') AND (inData <= '" + stopStringDate + " 23:59:59')");

                // Prendo i dati del foglio presenze
                DataRow[] fogliPresenze = fogliExtResult.dataTable.Select("(data >= '" + startStringDate + "') AND (data <= '" + stopStringDate + "')");
                DataSet foglioPresenzeDS;
                // Only the first sheet found for the day is read. fogliPresenzeToDataSet must
                // return the tables correzioni, giustificazioni, totOrdinarie and totEccedenti
                // even for an empty string, because all four are read below without checks.
                if (fogliPresenze.Length > 0)
                {
                    foglioPresenzeDS = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet(fogliPresenze[0]["contenutoXML"].ToString());
                }
                else
                {
                    foglioPresenzeDS = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet("");
                }                


                // Timbrature
                String str;
                Boolean correzionePresente;
                dayBlock[i].timb.Text = "";
                DataTable correzioniTABLE = foglioPresenzeDS.Tables["correzioni"];
                // For each clock record the entry time is formatted HH:mm:ss and looked up by
                // exact text match in the "originale" column of the corrections. A match is shown
                // struck through and followed by the corrected time; otherwise the time is shown
                // plain. An asterisk after E or U marks a manual record.
                foreach (DataRow row in errs)
                {
                    // Entrata
                    str = ((DateTime)row["inData"]).Hour.ToString("00") + ":" +
                        ((DateTime)row["inData"]).Minute.ToString("00") + ":" +
                        ((DateTime)row["inData"]).Second.ToString("00");

                    correzionePresente = false;
                    foreach (DataRow correzRow in correzioniTABLE.Rows)
                    {
                        if (str.CompareTo(correzRow["originale"].ToString()) == 0)
                        {
                            correzionePresente = true;
                            this.dayBlock[i].timb.AppendText("E");
                            if (row["inManuale"].ToString().CompareTo("1") == 0)
                            {
                                this.dayBlock[i].timb.AppendText("*");
                            }
                            this.dayBlock[i].timb.AppendText(" " + str.Substring(0, 5) + " ");
                            
                            // Quello su cui sto lavorando
                            if (row["inManuale"].ToString().CompareTo("1") == 0)
                            {
                                // Selects the token just written, leaving out its trailing space:
                                // "E* 08:30 " is 9 characters, so the selection starts at Length-9
                                // and is 8 long. Without the asterisk, "E 08:30 " gives Length-8
                                // and 7.
                                this.dayBlock[i].timb.Select(this.dayBlock[i].timb.Text.Length - 9, 8);
                            }
                            else
                            {
                                this.dayBlock[i].timb.Select(this.dayBlock[i].timb.Text.Length - 8, 7);
                            }
                            // Imposto la timbratura parziale barrata
                            this.dayBlock[i].timb.SelectionFont = new Font(this.dayBlock[i].timb.SelectionFont, FontStyle.Strikeout);

                            // Correzione
                            str = correzRow["manuale"].ToString();
                            // The correction text is cut to its first 5 characters, so a non-empty
                            // "manuale" value must have at least 5 characters, as an HH:mm:ss time
                            // does.
                            if (str.Length > 0)
                            {
                                this.dayBlock[i].timb.AppendText("E* " + str.Substring(0, 5) + " ");
                            }

                            break;
                        }
                    }
                    if (!correzionePresente)
                    {
                        this.dayBlock[i].timb.AppendText("E");
                        if (row["inManuale"].ToString().CompareTo("1") == 0)
                        {
                            this.dayBlock[i].timb.AppendText("*");
                        }
                        this.dayBlock[i].timb.AppendText(" " + str.Substring(0, 5) + " ");
                    }


                    // A record with no exit time in outData shows "U --:-- ", and its 7 visible
                    // characters get a yellow background.
                    if (!(row["outData"] is System.DBNull))
                    {
                        // Uscita regolare
                        str = ((DateTime)row["outData"]).Hour.ToString("00") + ":" +
                            ((DateTime)row["outData"]).Minute.ToString("00") + ":" +
                            ((DateTime)row["outData"]).Second.ToString("00");

                        correzionePresente = false;
                        foreach (DataRow correzRow in correzioniTABLE.Rows)
                        {
                            if (str.CompareTo(correzRow["originale"].ToString()) == 0)
                            {
                                correzionePresente = true;
                                this.dayBlock[i].timb.AppendText("U");
                                if (row["outManuale"].ToString().CompareTo("1") == 0)
                                {
                                    this.dayBlock[i].timb.AppendText("*");
                                }
                                this.dayBlock[i].timb.AppendText(" " + str.Substring(0, 5) + " ");

                                // Quello su cui sto lavorando
                                if (row["outManuale"].ToString().CompareTo("1") == 0)
                                {
                                    this.dayBlock[i].timb.Select(this.dayBlock[i].timb.Text.Length - 9, 8);
                                }
                                else
                                {
                                    this.dayBlock[i].timb.Select(this.dayBlock[i].timb.Text.Length - 8, 7);
                                }
                                // Imposto la timbratura parziale barrata
                                this.dayBlock[i].timb.SelectionFont = new Font(this.dayBlock[i].timb.SelectionFont, FontStyle.Strikeout);

                                // Correzione
                                str = correzRow["manuale"].ToString();
                                if (str.Length > 0)
                                {
                                    this.dayBlock[i].timb.AppendText("U* " + str.Substring(0, 5) + " ");
                                }

                                break;
                            }
                        }
                        if (!correzionePresente)
                        {
                            this.dayBlock[i].timb.AppendText("U");
                            if (row["outManuale"].ToString().CompareTo("1") == 0)
                            {
                                this.dayBlock[i].timb.AppendText("*");
                            }
                            this.dayBlock[i].timb.AppendText(" " + str.Substring(0, 5) + " ");
                        }                        
                    }
                    else
                    {
                        // Uscita mancante
                        this.dayBlock[i].timb.AppendText("U --:-- ");
                        // "U --:-- " is 8 characters, so Length-8 with a length of 7 covers
                        // exactly "U --:--".
                        this.dayBlock[i].timb.Select(this.dayBlock[i].timb.Text.Length - 8, 7);
                        this.dayBlock[i].timb.SelectionBackColor = Color.Yellow;
                    }
                }

                // Giustificazioni
                this.dayBlock[i].giust.Text = "";
                DataTable giustificazioniTABLE = foglioPresenzeDS.Tables["giustificazioni"];
                // Each justification row is written as "desc (cod) tot " one after another in the
                // same box.
                foreach (DataRow row in giustificazioniTABLE.Rows)
                {
                    this.dayBlock[i].giust.AppendText(row["desc"].ToString() + " (" + row["cod"].ToString() + ") " + row["tot"].ToString() + " ");
                }

                // Totali ordinarie
                this.dayBlock[i].totOrd.Text = "";
                // Only the first row of each totals table is shown; an empty table leaves the
                // label blank.
                if (foglioPresenzeDS.Tables["totOrdinarie"].Rows.Count > 0)
                {
                    this.dayBlock[i].totOrd.Text = foglioPresenzeDS.Tables["totOrdinarie"].Rows[0]["tot"].ToString();
                }
                // Totali eccedenti
                this.dayBlock[i].totEcc.Text = "";
                if (foglioPresenzeDS.Tables["totEccedenti"].Rows.Count > 0)
                {
                    this.dayBlock[i].totEcc.Text = foglioPresenzeDS.Tables["totEccedenti"].Rows[0]["tot"].ToString();
                }
            }
        }

        /// <summary>
        /// Gives the hidden ID of the selected row, or the text "null" unless exactly one row is
        /// selected, so selecting several employees empties the day blocks.
        /// </summary>
        public String getSelectedId()
        {
            int index;

            if (this.dipendentiDataGrid.SelectedRows.Count != 1)
            {
                return "null";
            }
            index = this.dipendentiDataGrid.SelectedRows[0].Index;
            return this.dipendentiDataGrid.Rows[index].Cells["ID"].Value.ToString();
        }

        /***********************
         * StampOption
         ***********************/
        public StampOption getStampOption(StampOption option)
        {
            object[] multipleParams;

            multipleParams = this.getFoglioPresDipParam();
            if ((multipleParams != null) && (multipleParams.Length == 1))
            {
                option.singleParam = multipleParams[0];
            }
            else if ((multipleParams != null) && (multipleParams.Length > 1))
            {
                option.multipleParam = multipleParams;
            }
            return option;
        }
        /// <summary>
        /// Builds one FoglioPresDipParam per selected row, each with the employee ID, a null table
        /// and the first and last day of currDate's month; stop is that last day at 00:00, with no
        /// time part. It returns null when nothing is selected.
        /// </summary>
        public object[] getFoglioPresDipParam()
        {
            DateTime date;
            DateTime start;
            DateTime stop;
            int j;
            int selectedRows;
            object[] paramArray;

            date = this.getCurrDate();
            start = new DateTime(date.Year, date.Month, 1);
            stop = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));

            paramArray = null;
            selectedRows = this.dipendentiDataGrid.SelectedRows.Count;
            if (selectedRows > 0)
            {
                paramArray = new object[selectedRows];
                for (j = 0; j < selectedRows; j++)
                {
                    paramArray[j] = new FoglioPresDipParam(this.dipendentiDataGrid.SelectedRows[j].Cells["ID"].Value.ToString(), null, start, stop);
                }
            }
            return paramArray;
        }

        /// <summary>
        /// Copies grid rows into a table named "listaDipendenti" that has one column per grid
        /// column, the hidden ID included. With zero or one row selected every grid row is copied;
        /// with several, only the selected ones. So 1 selected out of 10 gives 10 rows, and 3
        /// selected gives 3.
        /// </summary>
        public StampOption getStampOption_StampaRiepilogativa(StampOption option)
        {
            DateTime date;
            DateTime start;
            DateTime stop;
            int selectedRows;
            DataTable table = new DataTable("listaDipendenti");

            date = this.getCurrDate();
            start = new DateTime(date.Year, date.Month, 1);
            stop = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));

            selectedRows = this.dipendentiDataGrid.SelectedRows.Count;
            if (selectedRows > 0)
            {
                foreach (DataGridViewColumn column in this.dipendentiDataGrid.Columns)
                {
                    // Columns added by name alone take DataColumn's default string type, so each
                    // copied cell value is stored as text.
                    table.Columns.Add(column.Name);
                }
                DataRow row;
                int rowIndex, colIndex;
                foreach (DataGridViewRow dataRow in this.dipendentiDataGrid.Rows)
                {
                    // When nothing is selected this branch is skipped entirely, and the table
                    // passed on has no columns and no rows.
                    if ((selectedRows <= 1) || (dataRow.Selected))
                    {
                        row = table.NewRow();
                        colIndex = 0;
                        for (rowIndex = 0; rowIndex < dataRow.Cells.Count; rowIndex++)
                        {
                            // Cells are copied by position, so they line up with the columns added
                            // above in the same order.
                            row[colIndex++] = dataRow.Cells[rowIndex].Value;
                        }
                        table.Rows.Add(row);
                    }
                }
            }

            option.singleParam = new FoglioPresDipParam(null, table, start, stop);

            return option;
        }

        /*******************************************************
         * Metodo: getCurrDate()
         * Funzione: ritorna la data corrente
         *******************************************************/
        public DateTime getCurrDate()
        {
            return this.currDate;
        }

        /***********************************************
         * EVENTI
         ***********************************************/
        public void presenzeDipendentiSearchInsert_Load(object sender, EventArgs e)
        {
            // Puts the search box in focus when the control first loads.
            this.ActiveControl = searchBox;
        }
        private void searchBox_TextChangedDelay(object sender, EventArgs e)
        {
            // Raised by SearchTextBox once its delay timer, set to 900 in the designer, runs out
            // after typing, so a search does not run on every keystroke.
            this.executeSearch();
        }
        private void addMeseTSButton_Click(object sender, EventArgs e)
        {
            // AddMonths clamps the day to the length of the target month; only year and month are
            // read afterwards, so the clamping has no visible effect.
            currDate = currDate.AddMonths(1);
            this.dateRefresh();
            this.dayBlockRefresh();
        }
        private void addAnnoTSButton_Click(object sender, EventArgs e)
        {
            // AddYears also clamps the day, turning the 29th of February into the 28th in a
            // non-leap year; only year and month matter here.
            currDate = currDate.AddYears(1);
            this.dateRefresh();
            this.dayBlockRefresh();
        }
        private void menoMeseTSButton_Click(object sender, EventArgs e)
        {
            currDate = currDate.AddMonths(-1);
            this.dateRefresh();
            this.dayBlockRefresh();
        }
        private void menoAnnoTSButton_Click(object sender, EventArgs e)
        {
            currDate = currDate.AddYears(-1);
            this.dateRefresh();
            this.dayBlockRefresh();
        }

        /// <summary>
        /// Scans all 31 blocks to find the one that owns the sender, then shows the highlighted
        /// background image and tints the two day labels. When the pointer moves between controls
        /// of the same block, Leave and then Enter fire, so the highlight returns.
        /// </summary>
        private void dayBlock_MouseEnter(object sender, EventArgs e)
        {
            foreach (_dayBlock localDayBlock in dayBlock)
            {
                if ((sender == localDayBlock.back) || (sender == localDayBlock.dayWeek) || (sender == localDayBlock.day) || (sender == localDayBlock.giust) || (sender == localDayBlock.timb) || (sender == localDayBlock.totEcc) || (sender == localDayBlock.totOrd))
                {
                    localDayBlock.back.Image = global::InfoNido_Admin.Properties.Resources.backSelGiornoPresenzeDipendenti;
                    localDayBlock.day.BackColor = Color.FromArgb(202, 234, 255);
                    localDayBlock.dayWeek.BackColor = Color.FromArgb(202, 234, 255);
                }
            }
        }
        /// <summary>
        /// Undoes the highlight with the same colour and image that dayBlockRefresh sets when it
        /// creates the blocks.
        /// </summary>
        private void dayBlock_MouseLeave(object sender, EventArgs e)
        {
            foreach (_dayBlock localDayBlock in dayBlock)
            {
                if ((sender == localDayBlock.back) || (sender == localDayBlock.dayWeek) || (sender == localDayBlock.day) || (sender == localDayBlock.giust) || (sender == localDayBlock.timb) || (sender == localDayBlock.totEcc) || (sender == localDayBlock.totOrd))
                {
                    localDayBlock.back.Image = global::InfoNido_Admin.Properties.Resources.backGiornoPresenzeDipendenti;
                    localDayBlock.day.BackColor = Color.FromArgb(226, 228, 228);
                    localDayBlock.dayWeek.BackColor = Color.FromArgb(226, 228, 228);
                }
            }
        }

        /// <summary>
        /// Only the day-number and weekday labels carry this handler, so the scan matches just
        /// those two to find the clicked day's index.
        /// </summary>
        private void dayBlock_MouseUp(object sender, EventArgs e)
        {
            int dayForm = -1;
            Boolean find = false;

            // Riconoscimento giorno
            for (int i = 0; i < dayBlock.Length; i++)
            {
                if ((sender == this.dayBlock[i].day) || ((sender == this.dayBlock[i].dayWeek)))
                {
                    dayForm = i;
                    find = true;
                    break;
                }
            }

            if (find)
            {
                PresenzeDipendentiEdit presenzeForm = new PresenzeDipendentiEdit();

                presenzeForm.setDatabase(this.database);

                String adultoID;
                adultoID = this.getSelectedId();
                // Stops without opening the dialog when zero or several employees are selected.
                if (adultoID.CompareTo("null") == 0)
                {
                    return;
                }

                presenzeForm.setDateAdulto(new DateTime(currDate.Year, currDate.Month, dayForm + 1), adultoID);
                // The dialog is modal, so the single-day reload below runs only after it closes.
                // Any changes the dialog makes to other days appear only at the next full refresh.
                presenzeForm.ShowDialog();

                this.dayBlockContRefresh(dayForm);
            }
        }

        private void dipendentiDataGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Each selection change reloads the whole month for the newly selected employee, or
            // empties the blocks when there is no single selection.
            this.dayBlockRefresh();
        }

        /// <summary>
        /// Click also fires when the user clicks the radio button that is already checked, so the
        /// preference is saved again and the search runs again.
        /// </summary>
        private void filters_Click(object sender, EventArgs e)
        {
            if (sender.Equals(this.tuttiFilter))
            {
                PreferenzeUtils.setValoreText("0", "presDipendenti_lastSearch", this.database);
            }
            else if (sender.Equals(this.escludiBloccatiFilter))
            {
                PreferenzeUtils.setValoreText("1", "presDipendenti_lastSearch", this.database);
            }
            this.executeSearch();
        }
    }
}
