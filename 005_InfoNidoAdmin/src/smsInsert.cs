/*
 * Provides the screen for writing one SMS: a sender, a text and a grid of recipients. Input is
 * checked as it is typed, using regular expressions and an ErrorProvider. Recipients live in the
 * "lista" table of a DataSet built from the stored XML; the grid is bound to it, and queries
 * picked from addDestCBox add rows to it. The record is kept in the sms table: newInsert adds a
 * row, saveModify rewrites it, and saveEsitoInvio stores which numbers were sent and the outcome.
 * setDatabase must run before delBox, setNew or setModify, because those query the database. Edits
 * set the insert flag, which resetCheckInsert clears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
    public partial class smsInsert : UserControl
    {
        /// <summary>
        /// Connection used by every query and save; null until setDatabase is called.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Pending-change flag behind the Insert property. Text edits, grid edits, deletions and
        /// non-empty recipient additions set it. Only resetCheckInsert clears it, and saveModify
        /// and saveEsitoInvio call that on success.
        /// </summary>
        private bool insert;
        /// <summary>
        /// Caption of every message box this control shows.
        /// </summary>
        public string titoloForm = "SMS";
        /// <summary>
        /// Shows error icons beside the sender box, the text box and the grid; created in code
        /// rather than in the designer.
        /// </summary>
        private ErrorProvider error;
        /// <summary>
        /// ID of the sms row being edited, held as a string. It is null for a new message.
        /// newInsert fills it from LastInsertedId, and saveModify and saveEsitoInvio use it to find
        /// the row.
        /// </summary>
        private string openID;
        /// <summary>
        /// The inviato column as text, "1" or "0". newInsert sets it from its argument and
        /// setModify reads it from the loaded row.
        /// </summary>
        private string statoInvio = "0";
        /// <summary>
        /// "Nido" or "Materna". It is the ?asilo query parameter and also picks the group/section
        /// wording in labels and headers.
        /// </summary>
        private string asiloString;
        /// <summary>
        /// DataSet made from the destinatari XML; DataSetToDatiXML turns it back into XML on save.
        /// </summary>
        private DataSet lista;
        /// <summary>
        /// Same DataTable as lista.Tables["lista"] and the grid's data source. ID is the child's ID
        /// (empty for a hand-added row), b the child, s the group or section, d the recipient, n
        /// the mobile number, and i is "1" once sent.
        /// </summary>
        private DataTable destDT;
        /// <summary>
        /// Full-match pattern for a mobile number: an optional leading + and then digits only, so
        /// "+393331234567" passes and "333-123" fails. Callers remove spaces before testing.
        /// </summary>
        Regex re_NumCell;
        /// <summary>
        /// Negated character class: each match is a run of characters outside the allowed set, so
        /// an empty match list means the text is acceptable.
        /// </summary>
        Regex re_TestoSMS;
        Regex re_Mittente;
        /// <summary>
        /// Disallowed characters found in the text and in the sender, rebuilt on each TextChanged;
        /// controlErrors refuses to save while either is non-empty.
        /// </summary>
        string notMatch_TestoSMS = "";
        string notMatch_Mittente = "";


        public smsInsert()
        {
            InitializeComponent();
            error = new ErrorProvider();
            // Error icons stay still instead of blinking when set.
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            re_NumCell = new Regex(@"^\+?[0-9]+$", RegexOptions.Compiled);
            // Allowed in the text: ASCII letters and digits, space, the accented vowels listed,
            // the apostrophe and the punctuation in the class. Anything else, for example € or #,
            // is reported.
            re_TestoSMS = new Regex(@"[^a-zA-Z0-9 èéòàùì'!?\-=,;.:@+*\\/()]+", RegexOptions.Compiled);
            // Sender may hold only letters, digits, spaces and hyphens; the designer also caps it
            // at 11 characters.
            re_Mittente = new Regex(@"[^a-zA-Z0-9 \-]+");


            // SEDI
            if (!SediUtils.sediEnable)
            {
                // When sedi are disabled, the sede picker and its label are hidden.
                sediBox.Visible = false;
                sedeTitoloLabel.Visible = false;

                // The sender group is given the text group's height (108), filling the space left
                // by the hidden sede row.
                mittenteGBox.Size = new Size(mittenteGBox.Size.Width, testoGBox.Size.Height);
            }

            // Finds the recharge-balance item and relabels it from the "ricaricheSoglia" option.
            // addDestButton_Click matches only its first 27 characters, so either new label still
            // reaches the same branch.
            for (int i = 0; i < addDestCBox.Items.Count; i++)
            {
                if (addDestCBox.Items[i].ToString() == "Bambini con saldo ricariche in esaurimento/negativo")
                {
                    // A missing option counts as 0. The value is parsed and later formatted with
                    // the current culture.
                    Decimal ricaricheSoglia = Decimal.Parse(OpzioniUtils.getValue("notifiche", "ricaricheSoglia") ?? "0");
                    // A threshold of 0 selects balances strictly below zero, hence the "negativo"
                    // wording. Any other value is shown with two decimals, for example 5 gives "<
                    // 5.00 €" in a culture that uses a dot as the decimal separator.
                    if (ricaricheSoglia == 0)
                        addDestCBox.Items[i] = "Bambini con saldo ricariche negativo";
                    else
                        addDestCBox.Items[i] = "Bambini con saldo ricariche < " + ricaricheSoglia.ToString("#,##0.00 €");
                    // Only one item has this label, so the search stops at the first hit.
                    break;
                }
            }
        }

        /// <summary>
        /// True when there are changes not yet written by saveModify or saveEsitoInvio.
        /// </summary>
        public bool Insert
        {
            get { return insert; }
        }

        public string OpenID
        {
            get { return openID; }
        }

        public string StatoInvio
        {
            get { return statoInvio; }
        }

        /// <summary>
        /// Must be called before setNew, setModify or delBox, since they query through this
        /// connection. It also passes the connection to the sede picker.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            
            // SEDI
            sediBox.setDatabase(database);

            // The InfoMaterna admin build works on "Materna" data; every other build uses "Nido".
            asiloString = "Nido";
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN)
                asiloString = "Materna";

            // setAsilo replaces the "---" placeholder, so a later call finds nothing left to
            // replace and the first wording stays.
            setAsilo();
        }

        /// <summary>
        /// Turns "Bambini di ---" into "Bambini di un gruppo" or "Bambini di una sezione". These
        /// are the exact strings addDestButton_Click compares against.
        /// </summary>
        private void setAsilo()
        {
            if (asiloString.CompareTo("Nido")==0)
            {
                for (int i = 0; i < addDestCBox.Items.Count; i++)
                    addDestCBox.Items[i] = addDestCBox.Items[i].ToString().Replace("---", "un gruppo");
            }
            else
            {
                for (int i = 0; i < addDestCBox.Items.Count; i++)
                    addDestCBox.Items[i] = addDestCBox.Items[i].ToString().Replace("---", "una sezione");
            }
        }

        public void resetCheckInsert()
        {
            insert = false;
        }

        /// <summary>
        /// Clears the sender, the text, the counters, the sede state and the errors, and reloads
        /// sender suggestions from the database. It leaves the recipient table alone; setNew and
        /// setModify load a new one afterwards.
        /// </summary>
        public void delBox()
        {
            openID = null;
            statoInvio = "0";

            loadAutoCompleteMittente();
            // If the index actually changes, SelectedIndexChanged fires, and its handler presses
            // addDestButton.
            addDestCBox.SelectedIndex = 0;
            destLabel.Text = "0";

            mittenteCBox.Text = "";
            testoTBox.Text = "";
            caratteriLabel.Text = "0/640";

            sediBox.setParam(SediBoxUtils.TipoTabella.SMS, true);

            error.Clear();
        }

        /// <summary>
        /// delBox already clears openID and statoInvio; this call adds the empty recipient list
        /// built from an empty XML string.
        /// </summary>
        public void setNew()
        {
            delBox();

            openID = null;
            statoInvio = "0";
            setListaDestinatari("");

            error.Clear();
        }

        /// <summary>
        /// Loads the first row of result: ID, inviato, mittente, testo and the destinatari XML.
        /// With no rows it leaves openID null and returns before loading any recipient list.
        /// </summary>
        public void setModify(InfoNidoResult result)
        {
            delBox();
            if (result.dataTable.Rows.Count > 0)
            {
                openID = result.dataTable.Rows[0]["ID"].ToString();
                statoInvio = result.dataTable.Rows[0]["inviato"].ToString();

                DataRow row = result.dataTable.Rows[0];

                // Setting these texts raises their TextChanged handlers, which re-run the
                // character checks and set the insert flag.
                mittenteCBox.Text = row["mittente"].ToString();
                testoTBox.Text = row["testo"].ToString();
                setListaDestinatari(row["destinatari"].ToString());

                // SEDI
                sediBox.setParam(SediBoxUtils.TipoTabella.SMS, openID);

            }
            else
            {
                openID = null;
                return;
            }
            error.Clear();
        }

        /// <summary>
        /// Rebinds the grid to a table parsed from destXML and rebuilds its columns.
        /// </summary>
        private void setListaDestinatari(string destXML)
        {
            lista = SmsUtils.DestinatariToDataSet(destXML);
            destDT = lista.Tables["lista"];

            // Clearing the columns first also removes the unbound "Elimina" column from the
            // previous load, which would otherwise be added a second time below.
            destDGView.Columns.Clear();
            destDGView.DataSource = lista.Tables["lista"];

            destDGView.Columns["ID"].Visible = false;
            destDGView.Columns["b"].Visible = true;
            destDGView.Columns["s"].Visible = true;
            destDGView.Columns["d"].Visible = true;
            destDGView.Columns["n"].Visible = true;
            // The sent flag is kept hidden; its value is shown only through row colour in
            // RowPostPaint.
            destDGView.Columns["i"].Visible = false;

            destDGView.Columns["b"].HeaderText = "Bambino";
            destDGView.Columns["b"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            if (asiloString.CompareTo("Nido") == 0)
                destDGView.Columns["s"].HeaderText = "Gruppo";
            else
                destDGView.Columns["s"].HeaderText = "Sezione";
            destDGView.Columns["s"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            destDGView.Columns["d"].HeaderText = "Destinatario";
            destDGView.Columns["d"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            destDGView.Columns["n"].HeaderText = "Cellulare";
            destDGView.Columns["n"].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            destDGView.Columns["n"].Width = 100;
            destDGView.Columns["n"].MinimumWidth = 100;

            // Unbound image column acting as a per-row delete button; destDGView_CellClick finds
            // it by the name "Elimina".
            DataGridViewImageColumn cDel = new DataGridViewImageColumn();
            cDel.HeaderText = "";
            cDel.Name = "Elimina";
            cDel.Image = InfoNido_Admin.Properties.Resources.X_15x;
            cDel.ImageLayout = DataGridViewImageCellLayout.Normal;
            destDGView.Columns.Add(cDel);
            destDGView.Columns["Elimina"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            destDGView.Columns["Elimina"].Width = 22;

            // RowTemplate makes every row read-only, so only rows with an empty ID, the ones added
            // through "Nuovo destinatario", are opened for editing.
            foreach (DataGridViewRow r in destDGView.Rows)
                if (r.Cells["ID"].Value.ToString().CompareTo("") == 0)
                    r.ReadOnly = false;

            destDGView.ClearSelection();
            updateContatoriDest();
        }

        /// <summary>
        /// The total counts grid rows. The sent count filters destDT on i='1', so both agree while
        /// the grid shows every table row.
        /// </summary>
        private void updateContatoriDest()
        {
            destLabel.Text = destDGView.Rows.Count.ToString();

            DataRow[] ret = destDT.Select("i='1'");
            inviatiLabel.Text = ret.Length.ToString();
        }

        /// <summary>
        /// Returns false, without saving, when validation fails, when openID matches no single row,
        /// or when the save reports a concurrency or general error. It shows a message in each case
        /// except the missing row.
        /// </summary>
        public bool saveModify()
        {
            String errorsConInserimento = controlErrors();
            if (errorsConInserimento != null)
            {
                MessageBox.Show(errorsConInserimento, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The row is read fresh and modified in place, so saveResult can detect a concurrent
            // change (CONCURRENCY).
            MySqlCommand command = new MySqlCommand("SELECT * FROM sms WHERE ID=?ID");
            command.Parameters.AddWithValue("?ID", openID);
            InfoNidoResult result = database.getResult(command);
            if (result.dataTable.Rows.Count != 1)
                return false;

            DataRow row = result.dataTable.Rows[0];
            row["destinatari"] = SmsUtils.DataSetToDatiXML(lista);
            row["mittente"] = mittenteCBox.Text;
            row["testo"] = testoTBox.Text;

            // The database server's clock is preferred for the timestamp; when getCurrentTime
            // returns null, the local clock is used.
            Object oTime = database.getCurrentTime();
            DateTime time = DateTime.Now;
            if (oTime != null)
                time = (DateTime)oTime;
            row["data"] = time;

            InfoNidoDB.SaveResultStatus ret = database.saveResult(result);
            if (ret == InfoNidoDB.SaveResultStatus.CONCURRENCY)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultConcurrency, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (ret == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The sede links are written only after the sms row has saved.
            sediBox.saveToDB();
            
            resetCheckInsert();
            return true;
        }

        /// <summary>
        /// Marks as sent the first recipient whose number equals cellulare exactly; no match leaves
        /// the list as it is.
        /// </summary>
        private void setDestInviato(string cellulare)
        {
            DataRow[] rets = destDT.Select("n='" + cellulare + "'");
            if (rets.Length > 0)
                rets[0]["i"] = "1";
        }
        /// <summary>
        /// Records a send attempt. destinatariInviato is a comma-separated list of numbers that
        /// were sent, each is marked in the list, and then the list, time, inviato and esito are
        /// stored on the row openID. No field validation runs here.
        /// </summary>
        public bool saveEsitoInvio(string destinatariInviato, string inviato, string esito)
        {
            if (destinatariInviato != null && destinatariInviato.Length > 0)
            {
                // Splits on commas. "111,222" marks "111", leaves "222" and exits the loop, and
                // the tail is marked after it. A trailing comma leaves an empty tail, which is
                // skipped.
                int i = destinatariInviato.IndexOf(",");
                while (i != -1)
                {
                    setDestInviato(destinatariInviato.Substring(0, i));
                    destinatariInviato = destinatariInviato.Substring(i + 1);
                    i = destinatariInviato.IndexOf(",");
                }
                if (destinatariInviato.Length > 0)
                    setDestInviato(destinatariInviato);

                // The repaint lets RowPostPaint colour the newly sent rows green.
                destDGView.Invalidate();
                destDGView.ClearSelection();
            }

            MySqlCommand command = new MySqlCommand("SELECT * FROM sms WHERE ID=?ID");
            command.Parameters.AddWithValue("?ID", openID);
            InfoNidoResult result = database.getResult(command);
            if (result.dataTable.Rows.Count != 1)
                return false;

            DataRow row = result.dataTable.Rows[0];
            row["destinatari"] = SmsUtils.DataSetToDatiXML(lista);

            Object oTime = database.getCurrentTime();
            DateTime time = DateTime.Now;
            if (oTime != null)
                time = (DateTime)oTime;
            row["data"] = time;

            row["inviato"] = inviato;
            row["esito"] = esito;            

            InfoNidoDB.SaveResultStatus ret = database.saveResult(result);
            if (ret == InfoNidoDB.SaveResultStatus.CONCURRENCY)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultConcurrency, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (ret == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            
            resetCheckInsert();
            return true;
        }

        /// <summary>
        /// Validates, then inserts a new sms row and stores the new ID in openID. Returns false
        /// after showing a message if validation or the insert fails. It does not clear the insert
        /// flag.
        /// </summary>
        public bool newInsert(bool inviato, string esito)
        {
            String errorsConInserimento = controlErrors();
            if (errorsConInserimento != null)
            {
                MessageBox.Show(errorsConInserimento, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Values are positional: null for the ID and then asilo, data, mittente, destinatari,
            // testo, inviato, esito, so this order must follow the sms table's columns.
            MySqlCommand command = new MySqlCommand("INSERT INTO sms VALUES(null, ?asilo, ?data, ?mittente, ?destinatari, ?testo, ?inviato, ?esito)");
            command.Parameters.AddWithValue("?asilo", asiloString);

            object oTime = database.getCurrentTime();
            DateTime time = DateTime.Now;
            if (oTime != null)
                time = (DateTime)oTime;
            command.Parameters.AddWithValue("?data", time);

            command.Parameters.AddWithValue("?mittente", mittenteCBox.Text);
            command.Parameters.AddWithValue("?destinatari", SmsUtils.DataSetToDatiXML(lista));
            command.Parameters.AddWithValue("?testo", testoTBox.Text);

            command.Parameters.AddWithValue("?inviato", (inviato ? "1" : "0"));
            // statoInvio is set before the insert runs, so it keeps this value even when the
            // insert fails.
            statoInvio = inviato ? "1" : "0";
            command.Parameters.AddWithValue("?esito", esito);

            if (!database.insert(command))
            {
                MessageBox.Show(Properties.Resources.databaseInsertError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //aggiorno openID
            openID = command.LastInsertedId.ToString();

            // SEDI
            sediBox.replaceRifID(openID);
            sediBox.saveToDB();

            return true;
        }

        /// <summary>
        /// Returns the first error message, or null when saving may go on. Order: both required
        /// fields (each flagged), then bad sender characters, then bad text characters, then
        /// recipients with no number. It does not check number format; checkFormatoNumCellDest does
        /// that.
        /// </summary>
        public String controlErrors()
        {
            error.Clear();

            bool campiInsOk = true;
            if (mittenteCBox.Text.Length == 0)
            {
                campiInsOk = false;
                error.SetIconAlignment(mittenteCBox, ErrorIconAlignment.MiddleRight);
                error.SetError(mittenteCBox, "Il campo \"Mittente\" è obbligatorio");
            }
            if (testoTBox.Text.Length == 0)
            {
                campiInsOk = false;
                error.SetIconAlignment(testoTBox, ErrorIconAlignment.BottomRight);
                error.SetError(testoTBox, "Il campo \"Testo\" è obbligatorio");
            }

            // Missing required fields end the check, so the later checks wait until both fields
            // are filled.
            if (!campiInsOk)
                return Properties.Resources.saveNewCampiObbligatori;

            if (notMatch_Mittente.Length > 0)
                return SMS.ResourceSMS.errMittenteNonValido.Replace("###", notMatch_Mittente);

            if (notMatch_TestoSMS.Length > 0)
                return SMS.ResourceSMS.errTestoSmsNonValido.Replace("###", notMatch_TestoSMS);

            // Every recipient without a number is listed by child name, one per line, and replaces
            // "***" in the message.
            String bambiniSenzaNumeroCell = "";
            foreach (DataRow rd in destDT.Rows)
                if (rd.IsNull("n") || rd["n"].ToString().Length == 0)
                    bambiniSenzaNumeroCell += "\n- " + rd["b"].ToString();
            if (bambiniSenzaNumeroCell.Length > 0)
            {
                error.SetIconAlignment(destDGView, ErrorIconAlignment.BottomRight);
                error.SetError(destDGView, "Il campo \"Cellulare\" è obbligatorio");
                return SMS.ResourceSMS.errDestSenzaNumero.Replace("***", bambiniSenzaNumeroCell);
            }

            return null;
        }

        /// <summary>
        /// Fills both the dropdown items and the autocomplete list with at most seven distinct
        /// senders taken from stored SMS rows.
        /// </summary>
        private void loadAutoCompleteMittente()
        {
            MySqlCommand command = new MySqlCommand("SELECT DISTINCT mittente FROM sms ORDER BY data DESC LIMIT 7");
            InfoNidoResult result = database.getResult(command);
            String[] df = new String[result.dataTable.Rows.Count];
            for (int i = 0; i < result.dataTable.Rows.Count; i++)
            {
                df[i] = result.dataTable.Rows[i]["mittente"].ToString();
            }

            mittenteCBox.AutoCompleteCustomSource.Clear();
            mittenteCBox.AutoCompleteCustomSource.AddRange(df);

            mittenteCBox.Items.Clear();
            mittenteCBox.Items.AddRange(df);
        }

        /// <summary>
        /// Numeri di cellulare dei destinatari della lista, nell'ordine della lista.
        /// </summary>
        public string[] getListaDestinatariSMS()
        {
            string[] numeri = new string[destDT.Rows.Count];
            for (int i = 0; i < destDT.Rows.Count; i++)
                numeri[i] = destDT.Rows[i]["n"].ToString();
            return numeri;
        }

        public string getTestoSMS()
        {
            return testoTBox.Text;
        }

        public string getMittenteSMS()
        {
            return mittenteCBox.Text;
        }

        /// <summary>
        /// True when at least one recipient is marked as sent.
        /// </summary>
        public bool destReceived()
        {
            foreach (DataRow rd in destDT.Rows)
                if (rd["i"].ToString().CompareTo("1") == 0)
                    return true;
            return false;
        }

        public void delDestReceived()
        {
            // The loop runs backwards, so removing row i does not shift rows not yet checked.
            for (int i = destDT.Rows.Count - 1; i >= 0; i--)
            {
                if (destDT.Rows[i]["i"].ToString().CompareTo("1") == 0)
                    destDT.Rows.RemoveAt(i);
            }
            destDGView.ClearSelection();
            updateContatoriDest();
        }

        /// <summary>
        /// Clears every sent mark so the whole list counts as unsent again; the repaint updates the
        /// row colours.
        /// </summary>
        public void delDestStateReceived()
        {
            foreach (DataRow rd in destDT.Rows)
                rd["i"] = "0";
            destDGView.Invalidate();
            destDGView.ClearSelection();
            updateContatoriDest();
        }

        private bool checkFormatoNumCell(string numero)
        {
            return re_NumCell.IsMatch(numero);
        }
        
        /// <summary>
        /// Removes spaces from every number in the grid, writing the result back to the bound
        /// table, and returns false if any number then fails re_NumCell. It keeps going after a
        /// failure so every row is normalised. An empty number fails, because the pattern needs at
        /// least one digit.
        /// </summary>
        public bool checkFormatoNumCellDest()
        {
            bool errF = true;
            for (int i = 0; i < destDGView.Rows.Count; i++)
            {
                destDGView.Rows[i].Cells["n"].Value = destDGView.Rows[i].Cells["n"].Value.ToString().Replace(" ", "");
                if (!checkFormatoNumCell(destDGView.Rows[i].Cells["n"].Value.ToString()))
                    errF = false;
            }
            destDGView.ClearSelection();

            return errF;
        }

        /// <summary>
        /// Adds one recipient per result row with a valid, new mobile number, then lists the rows
        /// it skipped. The result must have columns bimboID, bimboNome, bimboCognome, adultoNome,
        /// adultoCognome and adultoCellulare. Rows with a null bimboID are ignored.
        /// </summary>
        private void addDestFromQueryResult(InfoNidoResult result)
        {
            if (result.dataTable.Rows.Count >= 1)
            {
                string bambSenzaCell = "";
                string car15 = "";
                string doppi = "";
                foreach (DataRow r in result.dataTable.Rows)
                {
                    if (!r.IsNull("bimboID"))
                    {
                        if (r["adultoCellulare"] == System.DBNull.Value ||
                            r["adultoCellulare"].ToString().Length == 0)
                        {
                            // Each skip report is capped. An empty string splits into 1 piece and
                            // each entry adds one, so 14 names go in; at 15 pieces " [...]" is
                            // added, which makes 16, and nothing more is appended.
                            if (bambSenzaCell.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15)
                                bambSenzaCell += "\n- " + r["bimboCognome"].ToString() + " " + r["bimboNome"].ToString();
                            else if (bambSenzaCell.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15)
                                bambSenzaCell += "\n [...]";
                        }
                        else
                        {
                            // Spaces are removed before the check, so "333 123 4567" becomes
                            // "3331234567". The cleaned value is also the one stored.
                            r["adultoCellulare"] = r["adultoCellulare"].ToString().Replace(" ", "");
                            if (!checkFormatoNumCell(r["adultoCellulare"].ToString()))
                            {
                                if (car15.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15)
                                    car15 += "\n- " + r["bimboCognome"].ToString() + " " + r["bimboNome"].ToString() +
                                        " (adulto di riferimento: " + r["adultoCognome"].ToString() + " " +
                                        r["adultoNome"].ToString() + ")";
                                else if (car15.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15)
                                    car15 += "\n [...]";
                            }
                            else
                            {
                                // A number already in the list is reported as a duplicate instead
                                // of added. This also catches repeats within the same result, such
                                // as siblings who share a reference adult, because each accepted
                                // row goes into destDT at once.
                                DataRow[] rds = destDT.Select("n='" + r["adultoCellulare"].ToString() + "'");
                                if (rds.Length > 0)
                                {
                                    if (doppi.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15)
                                        doppi += "\n- " + r["bimboCognome"].ToString() + " " + r["bimboNome"].ToString();
                                    else if (doppi.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15)
                                        doppi += "\n [...]";
                                }
                                else
                                {
                                    DataRow rAdd = destDT.NewRow();
                                    rAdd["ID"] = r["bimboID"].ToString();
                                    rAdd["b"] = r["bimboCognome"].ToString() + " " + r["bimboNome"].ToString();
                                    rAdd["d"] = r["adultoCognome"].ToString() + " " + r["adultoNome"].ToString();
                                    rAdd["n"] = r["adultoCellulare"].ToString();
                                    // The group or section shown is the child's current one,
                                    // looked up with a query for each added row.
                                    rAdd["s"] = BambiniUtils.getSezioneNomeCurrent(r["bimboID"].ToString(), database);
                                    rAdd["i"] = 0;
                                    destDT.Rows.Add(rAdd);
                                }
                            }
                        }
                    }
                }


                // Up to three separate message boxes: missing numbers, badly formatted numbers,
                // and duplicates.
                if (bambSenzaCell.Length > 0)
                    MessageBox.Show(SMS.ResourceSMS.errCellSezMancante.Replace("***", bambSenzaCell), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (car15.Length > 0)
                    MessageBox.Show(SMS.ResourceSMS.errFormatoNumCellSez.Replace("***", car15), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (doppi.Length > 0)
                    MessageBox.Show(SMS.ResourceSMS.errCellSezDoppio.Replace("***", doppi), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The pending-change flag is set only when the result had rows, even if every row
                // was then skipped. The counters are refreshed in every case.
                insert = true;
            }
            updateContatoriDest();
        }

        /// <summary>
        /// Handles the section picker's selection. It closes the picker and adds every child in the
        /// chosen section, with their SMS adult if there is one.
        /// </summary>
        void sezione_selezionaId(object sender, EventArgs e)
        {
            InfoAsiloComponents.SelectEventArgs ret = (InfoAsiloComponents.SelectEventArgs)e;

            string sezioneID = ret.id;
            //chiude la finestra
            ret.window.Close();
            
            // The LEFT JOIN keeps children who have no SMS adult; their number comes back null, so
            // they appear in the missing-number report.
            MySqlCommand command = new MySqlCommand("SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.cellulare AS adultoCellulare FROM (bimbi AS b LEFT OUTER JOIN  adulti AS a ON b.adultoSMS=a.ID) JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID WHERE bs.sezioneID=?sezioneID");
            command.Parameters.AddWithValue("?sezioneID", sezioneID);
            InfoNidoResult result = database.getResult(command);
            addDestFromQueryResult(result);
        }

        /// <summary>
        /// Handles a multiple selection from the child picker: each selected ID is looked up, and
        /// the rows found are added together.
        /// </summary>
        private void bambino_selezionaId(object sender, EventArgs e)
        {
            InfoAsiloComponents.SelectEventArgs ret = (InfoAsiloComponents.SelectEventArgs)e;

            string[] bimboIDs = ret.ids;
            //chiude la finestra
            ret.window.Close();

            // This LIMIT 1 query is run only for its schema: Clone copies the columns into an
            // empty table, which then gathers the lookups for each ID below.
            MySqlCommand command = new MySqlCommand("SELECT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.cellulare AS adultoCellulare FROM bimbi AS b LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID LIMIT 1");
            InfoNidoResult result = database.getResult(command);
            InfoNidoResult resultFinal = new InfoNidoResult();
            resultFinal.dataTable = result.dataTable.Clone();
            foreach (string bimboID in bimboIDs)
            {
                command = new MySqlCommand("SELECT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.cellulare AS adultoCellulare FROM bimbi AS b LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID WHERE b.ID=?bimboID");
                command.Parameters.AddWithValue("?bimboID", bimboID);
                result = database.getResult(command);
                // IDs that match no child row are skipped.
                if (result.dataTable.Rows.Count == 1)
                    resultFinal.dataTable.Rows.Add(result.dataTable.Rows[0].ItemArray);
            }
            addDestFromQueryResult(resultFinal);
        }

        /// <summary>
        /// Updates the "n/640" counter, for example "12/640" for 12 characters, and lists the
        /// disallowed characters found. For "Ciao #1 &amp; 2" the matches are "#" and "&amp;",
        /// giving "#&amp;".
        /// </summary>
        private void testoTBox_TextChanged(object sender, EventArgs e)
        {
            insert = true;
            caratteriLabel.Text = testoTBox.Text.Length.ToString() + "/640";

            notMatch_TestoSMS = "";
            foreach (Match m in re_TestoSMS.Matches(testoTBox.Text))
                notMatch_TestoSMS += m.Value;
            // An empty message removes the error icon from the box.
            if (notMatch_TestoSMS.Length > 0)
                error.SetError(testoTBox, "Caratteri non consentiti: " + notMatch_TestoSMS);
            else
                error.SetError(testoTBox, "");
        }

        /// <summary>
        /// Same check for the sender: "Nido_Blu!" gives "_!". The result is read by controlErrors.
        /// </summary>
        private void mittenteCBox_TextChanged(object sender, EventArgs e)
        {
            insert = true;
            notMatch_Mittente = "";
            foreach (Match m in re_Mittente.Matches(mittenteCBox.Text))
                notMatch_Mittente += m.Value;
            if (notMatch_Mittente.Length > 0)
                error.SetError(mittenteCBox, "Caratteri non consentiti: " + notMatch_Mittente);
            else
                error.SetError(mittenteCBox, "");
        }

        /// <summary>
        /// Only clicks on the "Elimina" column of a data row delete anything; the header row has
        /// index -1. Removing the grid row also removes its bound row from destDT, which the
        /// counters read.
        /// </summary>
        private void destDGView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != destDGView.Columns["Elimina"].Index)
                return;
            destDGView.Rows.RemoveAt(e.RowIndex);
            updateContatoriDest();
            insert = true;
        }

        /// <summary>
        /// Row colour: bisque when the number fails the format check, light green when the row is
        /// marked as sent, white otherwise. A bad number takes precedence over the sent mark.
        /// </summary>
        private void destDGView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (!checkFormatoNumCell(destDGView.Rows[e.RowIndex].Cells["n"].Value.ToString()))
                destDGView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Bisque;
            else if (destDGView.Rows[e.RowIndex].Cells["i"].Value.ToString().CompareTo("1") == 0)
                destDGView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
            else
                destDGView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
        }

        /// <summary>
        /// Changing the number of a sent row clears its sent mark, so the new number counts as not
        /// yet sent.
        /// </summary>
        private void destDGView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            insert = true;
            if (e.RowIndex >= 0 && e.ColumnIndex == destDGView.Columns["n"].Index && destDGView["i", e.RowIndex].Value.ToString().CompareTo("1") == 0)
                destDGView["i", e.RowIndex].Value = "0";
        }

        /// <summary>
        /// Asks for confirmation, then empties the recipient table; the bound grid empties with it.
        /// </summary>
        private void delAllButton_Click(object sender, EventArgs e)
        {
            DialogResult r = MessageBox.Show(SMS.ResourceSMS.delDestConfirm, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (r == DialogResult.Yes)
            {
                destDT.Rows.Clear();
                updateContatoriDest();
                insert = true;
            }
        }

        /// <summary>
        /// Acts on the text of the selected item; each option matches at most one branch. Query
        /// branches show an Attesa window and refresh it so it paints before the blocking query,
        /// then close it before results are processed.
        /// </summary>
        private void addDestButton_Click(object sender, EventArgs e)
        {
            if (addDestCBox.SelectedItem == null)
                return;
            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini con contratto attivo") == 0)
            {
                InfoAsiloComponents.Attesa at = new InfoAsiloComponents.Attesa();
                at.Show();
                at.Refresh();
                // Children who have a contract for this asilo whose start and end dates include
                // today, filtered by the sede join and condition.
                MySqlCommand command = new MySqlCommand("SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.cellulare AS adultoCellulare FROM (bimbi AS b LEFT OUTER JOIN  adulti AS a ON b.adultoSMS=a.ID) JOIN contratti AS c ON c.bimboID=b.ID "
                    + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID")
                    + "WHERE " + SediUtils.queryCondition(false, true)
                    + " c.asilo = ?asilo AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine");
                command.Parameters.AddWithValue("?asilo", asiloString);
                InfoNidoResult result = database.getResult(command);
                at.Close();
                addDestFromQueryResult(result);
            }
            // The text depends on setAsilo's replacement. The picker opens modally, and its
            // selezionaId event runs sezione_selezionaId. The wait window is closed first so it
            // does not stay open behind the dialog.
            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini di un gruppo") == 0
                || addDestCBox.SelectedItem.ToString().CompareTo("Bambini di una sezione") == 0)
            {
                InfoAsiloComponents.Attesa at = new InfoAsiloComponents.Attesa();
                at.Show();
                at.Refresh();
                SezioniSelect sezioni = new SezioniSelect();
                sezioni.setDatabase(database);
                sezioni.selezionaId += new EventHandler(sezione_selezionaId);
                at.Close();
                sezioni.ShowDialog();
            }
            // Children linked to fiscal documents with at least one unpaid holder, for this asilo
            // or 'ND', dated on or after the "dataInizio" option (default 01/01/2000, parsed with
            // the current culture). The select prefix must supply the columns
            // addDestFromQueryResult reads.
            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini con fatture/ricevute in sospeso") == 0)
            {
                InfoAsiloComponents.Attesa at = new InfoAsiloComponents.Attesa();
                at.Show();
                at.Refresh();
                DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");
                MySqlCommand command = new MySqlCommand(DocFiscaliUtils.selectDocFiscali_comunicazioni
                    + "WHERE "
                    + DocFiscaliUtils.queryConditionSediERagSociale(false, false, true)
                    + " f.ID IN (SELECT DISTINCT i2.docID FROM intestatari AS i2 WHERE i2.pagato='0') AND (f.asilo=?asilo OR f.asilo='ND') AND f.data>=DATE(?dataInizio)" +
                    "  GROUP BY f.ID " +
                    " ORDER BY f.data DESC, f.numero DESC");
                command.Parameters.AddWithValue("?dataInizio", dataInizio);
                command.Parameters.AddWithValue("?asilo", asiloString);
                InfoNidoResult result = database.getResult(command);
                at.Close();
                addDestFromQueryResult(result);
            }
            // As above, but only overdue documents: past their due date, or with no due date and
            // issued before today.
            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini con fatture/ricevute scadute") == 0)
            {
                InfoAsiloComponents.Attesa at = new InfoAsiloComponents.Attesa();
                at.Show();
                at.Refresh();
                DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");
                MySqlCommand command = new MySqlCommand(DocFiscaliUtils.selectDocFiscali_comunicazioni
                    + "WHERE "
                    + DocFiscaliUtils.queryConditionSediERagSociale(false, false, true)
                    + " f.ID IN (SELECT DISTINCT i2.docID FROM intestatari AS i2 WHERE i2.pagato='0') AND (f.asilo=?asilo OR f.asilo='ND') AND f.data>=DATE(?dataInizio)" +
                    "  AND ((f.dataScadenza IS NOT NULL AND f.dataScadenza < CURRENT_DATE) OR (f.dataScadenza IS NULL AND f.data < CURRENT_DATE))" +
                    "  GROUP BY f.ID " +
                    " ORDER BY f.data DESC, f.numero DESC");
                command.Parameters.AddWithValue("?dataInizio", dataInizio);
                command.Parameters.AddWithValue("?asilo", asiloString);
                InfoNidoResult result = database.getResult(command);
                at.Close();
                addDestFromQueryResult(result);
            }
            // Children with an unpaid payment holder for this asilo. Anticipato payments count
            // when they start within pagAntGiorni days from today; Posticipato ones when they end
            // within pagPostGiorni days. Either must also fall on or after dataInizio. Example:
            // pagAntGiorni 5 on the 10th admits starts up to the 15th.
            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini con pagamenti in sospeso") == 0)
            {
                InfoAsiloComponents.Attesa at = new InfoAsiloComponents.Attesa();
                at.Show();
                at.Refresh();

                DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");
                Decimal pagAntGiorni = Decimal.Parse(OpzioniUtils.getValue("notifiche", "pagAntGiorni") ?? "0");
                Decimal pagPostGiorni = Decimal.Parse(OpzioniUtils.getValue("notifiche", "pagPostGiorni") ?? "0");

                MySqlCommand command = new MySqlCommand("SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.cellulare AS adultoCellulare FROM (bimbi AS b "
                    + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID")
                    + " JOIN pagamenti AS p ON b.ID=p.bimboID) "
                    + "JOIN intestatari AS i ON p.ID=i.pagamentoID LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID"
                    + " WHERE " + SediUtils.queryCondition(false, true)
                    + RagSocialiUtils.queryCondition_inTable(true, "p.ragSocialeID", false, true)
                    + " p.asilo=?asilo AND i.pagato='0' AND ((p.modalita='Anticipato' AND p.dataInizio<=DATE_ADD(CURRENT_DATE, INTERVAL ?pagAntGiorni DAY) AND p.dataInizio>=DATE(?dataInizio)) OR (p.modalita='Posticipato' AND p.dataFine<=DATE_ADD(CURRENT_DATE, INTERVAL ?pagPostGiorni DAY) AND p.dataFine>=DATE(?dataInizio))) ORDER BY b.cognome ASC, b.nome ASC");
                command.Parameters.AddWithValue("?pagAntGiorni", pagAntGiorni);
                command.Parameters.AddWithValue("?pagPostGiorni", pagPostGiorni);
                command.Parameters.AddWithValue("?dataInizio", dataInizio);
                command.Parameters.AddWithValue("?asilo", asiloString);
                InfoNidoResult result = database.getResult(command);
                at.Close();
                addDestFromQueryResult(result);
            }

            // "Bambini con saldo ricariche" is 27 characters long, so both relabelled forms match.
            // The length check stops Substring from throwing on shorter items such as "Bambini".
            if (addDestCBox.SelectedItem.ToString().Length >= 27 && addDestCBox.SelectedItem.ToString().Substring(0, 27).CompareTo("Bambini con saldo ricariche") == 0)
            {
                InfoAsiloComponents.Attesa at = new InfoAsiloComponents.Attesa();
                at.Show();
                at.Refresh();
                DateTime dataOra = database.getCurrentForcedTime();
                DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");
                Decimal ricaricheSoglia = Decimal.Parse(OpzioniUtils.getValue("notifiche", "ricaricheSoglia") ?? "0");

                // Another LIMIT 1 query run only for its schema, giving an empty table with the
                // seven recipient columns.
                MySqlCommand command = new MySqlCommand("SELECT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.cellulare AS adultoCellulare FROM bimbi AS b LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID LIMIT 1");
                InfoNidoResult result = database.getResult(command);
                InfoNidoResult resultFinal = new InfoNidoResult();
                resultFinal.dataTable = result.dataTable.Clone();

                // Contracts for recharge modules (ricarica='1') that end on or after dataInizio; a
                // child is added when the module balance at dataOra is strictly below the
                // threshold.
                string sMerged = "SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.cellulare AS adultoCellulare, m.ID, m.tipo, m.nome AS moduloNome FROM contratti AS c JOIN moduli AS m ON c.moduloID=m.ID JOIN bimbi AS b ON c.bimboID=b.ID LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID "
                        + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID")
                        + "WHERE " + SediUtils.queryCondition(false, true)
                        + " c.asilo=?asilo AND m.ricarica='1' AND c.dataFine>=?dataInizio ORDER BY b.cognome ASC, b.nome ASC";
                command = new MySqlCommand(sMerged);
                command.Parameters.AddWithValue("?asilo", asiloString);
                command.Parameters.AddWithValue("?dataInizio", dataInizio);
                InfoNidoResult result2 = database.getResult(command);

                foreach (DataRow rrr in result2.dataTable.Rows)
                {
                    Decimal saldo = RicaricheUtils.getSaldoModulo(rrr["bimboID"].ToString(), rrr["ID"].ToString(), rrr["tipo"].ToString(), false, dataOra, database);
                    if (saldo < ricaricheSoglia)
                        resultFinal.dataTable.Rows.Add(new object[] { rrr["bimboID"], rrr["bimboNome"], rrr["bimboCognome"], 
                            rrr["adultoID"], rrr["adultoNome"], rrr["adultoCognome"], rrr["adultoCellulare"]});
                }

                // Second pass over services held under contracts with type 'PR', using the same
                // threshold and time.
                command = new MySqlCommand("SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.cellulare AS adultoCellulare, s.ID, s.nome AS servizioNome FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID JOIN servizi AS s ON cs.servizioID=s.ID JOIN bimbi AS b ON c.bimboID=b.ID LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID "
                        + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID")
                        + "WHERE " + SediUtils.queryCondition_SediInUso(false, true)
                        + " c.asilo=?asilo AND cs.tipo='PR' AND c.dataFine>=?dataInizio ORDER BY b.cognome ASC, b.nome ASC");
                command.Parameters.AddWithValue("?asilo", asiloString);
                command.Parameters.AddWithValue("?dataInizio", dataInizio);
                result2 = database.getResult(command);
                foreach (DataRow rrr in result2.dataTable.Rows)
                {
                    Decimal saldo = RicaricheUtils.getSaldoServizio(rrr["bimboID"].ToString(), rrr["ID"].ToString(), false, dataOra, database);
                    if (saldo < ricaricheSoglia)
                        resultFinal.dataTable.Rows.Add(new object[] { rrr["bimboID"], rrr["bimboNome"], rrr["bimboCognome"], 
                            rrr["adultoID"], rrr["adultoNome"], rrr["adultoCognome"], rrr["adultoCellulare"]});
                }

                // Keeps only distinct rows over the seven columns, so a child low on both a module
                // and a service is listed once.
                resultFinal.dataTable = resultFinal.dataTable.DefaultView.ToTable(true,
                    new String[]{ "bimboID", "bimboNome", "bimboCognome",  
                            "adultoID", "adultoNome", "adultoCognome", "adultoCellulare"});

                at.Close();
                addDestFromQueryResult(resultFinal);
            }
            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini") == 0)
            {
                InfoAsiloComponents.Attesa at = new InfoAsiloComponents.Attesa();
                at.Show();
                at.Refresh();
                BambiniSelect bambini = new BambiniSelect();
                bambini.setDatabase(database);
                bambini.setMultipleSelection();
                bambini.selezionaId += new EventHandler(bambino_selezionaId);
                at.Close();
                bambini.ShowDialog();
            }
            // Adds a blank row with an empty ID, unlocks it for typing and selects it. An empty ID
            // also makes setListaDestinatari unlock it after a reload.
            if (addDestCBox.SelectedItem.ToString().CompareTo("Nuovo destinatario") == 0)
            {
                DataRow rAdd = destDT.NewRow();
                rAdd["ID"] = "";
                rAdd["b"] = "";
                rAdd["s"] = "---";
                rAdd["n"] = "";
                rAdd["d"] = "";
                rAdd["i"] = "0";
                destDT.Rows.Add(rAdd);
                destDGView.ClearSelection();
                destDGView.Rows[destDGView.Rows.Count - 1].Selected = true;
                destDGView.Rows[destDGView.Rows.Count - 1].ReadOnly = false;
            }
        }

        /// <summary>
        /// Picking an option runs it at once; the button repeats the current option.
        /// </summary>
        private void addDestCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            addDestButton.PerformClick();
        }

        /// <summary>
        /// Every key press is suppressed, so arrow or letter keys cannot change the selection and
        /// set off an add.
        /// </summary>
        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }
    }
}
