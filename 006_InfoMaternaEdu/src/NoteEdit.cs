/*
 * Shows one child's notes from the note table in a grid, filtered by a chosen period, and lets the
 * user view and edit, add, delete or print them. setDatabase has to be called before setForm,
 * because setForm and every later handler query through the stored connection. listaResult is
 * shared by the grid, the delete handler and the add path: rows are deleted from or added to its
 * table and then written back with saveResult. Edits to an existing note instead change a freshly
 * fetched copy of that row, then reload the list. The insert flag tracks unsaved typing, and the
 * three annulla flags let handlers undo a user's change without prompting twice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;
using InfoAsiloComponents;
using InfoAsiloStamp;

namespace InfoMaterna_Edu
{
    public partial class NoteEdit : Form
    {
        /// <summary>
        /// The four values match the four period radio buttons; period holds the one whose rows are
        /// currently loaded.
        /// </summary>
        enum ViewPeriod { UltimaSettimana, UltimoMese, UltimoAnno, Tutte };
        InfoNidoDB database;
        /// <summary>
        /// Key of the child being shown; every note query filters on it and new rows are stamped
        /// with it.
        /// </summary>
        String bimboID;
        /// <summary>
        /// Marks unsaved changes rather than insert mode: TBox_TextChanged sets it on any change in
        /// the three boxes, and loading, saving or deleting clears it. The confirm prompts in the
        /// handlers read it.
        /// </summary>
        Boolean insert;
        /// <summary>
        /// Index of the last grid row accepted as selected, used to select it again when the user
        /// refuses to leave unsaved edits; -1 when nothing was selected.
        /// </summary>
        int accoRow;
        /// <summary>
        /// Each flag is set just before a handler puts a control back by code, so the handler call
        /// caused by that change sees the flag, clears it and returns without asking again.
        /// </summary>
        Boolean annullaSelectionChange, annullaEditPanelChange, annullaPeriodChange;
        /// <summary>
        /// The result the grid is bound to; deletions and new notes go into its table and are sent
        /// back through database.saveResult.
        /// </summary>
        InfoNidoResult listaResult;
        ViewPeriod period;

        public NoteEdit()
        {  
            InitializeComponent();
            // Mono's grid builds its bound columns again when its handle is made (first display),
            // showing bimboID and the raw headers again: under Mono the handle is made before the
            // list is filled.
            if (Type.GetType("Mono.Runtime") != null) { IntPtr h = noteDGView.Handle; }
            headerUC.setPicture(ResourceNote.note32x);
            headerUC.setTitle("Note");
            headerUC.setInfo("Inserimento e modifica delle note interne relative al bambino");
            infoLabel.Text = "Modifica la nota selezionata";
        }

        /// <summary>
        /// Only warns when the connection is down; the form stays open and later calls still use
        /// this object.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
            if (!database.isConnect())
            {
                MessageBox.Show(Properties.Resources.databaseConnectionError, "Presenze", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Appends the child's name and the closing bracket to the designer title "Note [", giving
        /// for example "Note [Rossi Mario]".
        /// </summary>
        public void setForm(String bimboID)
        {
            this.bimboID = bimboID;
            this.Text = this.Text + getNomeBimbo(bimboID) + "]";
            Object current_time;
            current_time = database.getCurrentTime();
            // Without a server time the list stays empty and the edit panel is not filled.
            if (current_time == null)
                return;
            DateTime attuale = (DateTime)current_time;
            // Starts on the last week, matching weekRButton being checked in the designer, so
            // RButton_CheckedChanged sees no change of period.
            updateNoteList(ViewPeriod.UltimaSettimana);
            // Fills the edit panel from whatever row the grid selected after binding.
            updateModifica();
        }

        /// <summary>
        /// Records the period before querying, so the later period comparisons and the revert
        /// switch in RButton_CheckedChanged see the new choice.
        /// </summary>
        private void updateNoteList(ViewPeriod viewPeriod)
        {
            period = viewPeriod;
            updateNoteList();
        }

        void updateNoteList()
        {
            // Detaching the old table first lets the grid build its rows and columns again from
            // the new table.
            noteDGView.DataSource = null;
            MySqlCommand listaCommand;
            if (period == ViewPeriod.Tutte)
            {
                listaCommand = new MySqlCommand("SELECT bimboID, dataOra, testo FROM note WHERE bimboID=?bimboID ORDER BY dataOra DESC");
                listaCommand.Parameters.AddWithValue("?bimboID", bimboID);
                listaResult = database.getResult(listaCommand);
            }
            else
            {
                // The lower bound comes from the server clock, not the local one; with no server
                // time the grid is left unbound.
                Object time = database.getCurrentTime();
                if (time == null) return;
                DateTime current_time = (DateTime)time;
                DateTime fromData = current_time;
                if (period == ViewPeriod.UltimaSettimana)
                {
                    fromData = fromData.AddDays(-7);
                }
                if (period == ViewPeriod.UltimoMese)
                {
                    fromData = fromData.AddMonths(-1);
                }
                if (period == ViewPeriod.UltimoAnno)
                {
                    fromData = fromData.AddYears(-1);
                }
                DateTime fromOraData = new DateTime(fromData.Year, fromData.Month, fromData.Day);
                listaCommand = new MySqlCommand("SELECT bimboID, dataOra, testo FROM note WHERE bimboID=?bimboID AND dataOra>=?fromData ORDER BY dataOra DESC");
                listaCommand.Parameters.AddWithValue("?bimboID", bimboID);
                listaCommand.Parameters.AddWithValue("?fromData", fromOraData);
                listaResult = database.getResult(listaCommand);
            }
            // The grid binds straight to listaResult.dataTable. Later code reaches the table row
            // through the selected grid row's bound item, so sorting the grid does not matter.
            noteDGView.DataSource = listaResult.dataTable;
            // These column names come from the SELECT lists above, so both queries must keep
            // returning bimboID, dataOra and testo.
            noteDGView.Columns["bimboID"].Visible = false;
            noteDGView.Columns["dataOra"].HeaderText = "Data e ora";
            noteDGView.Columns["testo"].HeaderText = "Nota";
            noteDGView.Columns["dataOra"].Width = 150;
            noteDGView.Columns["testo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Precondition: at least one grid row is selected, otherwise SelectedRows[0] throws.
        /// Callers check the count or run only while a note is selected.
        /// </summary>
        private DataRow selectedNoteRow()
        {
            return ((DataRowView)noteDGView.SelectedRows[0].DataBoundItem).Row;
        }
        /// <summary>
        /// Acts only in view/edit mode. With one row selected it fills the boxes; with several it
        /// clears and disables them but keeps Elimina enabled for a bulk delete; with none
        /// everything is disabled.
        /// </summary>
        void updateModifica()
        {
            if (modificaRButton.Checked)
            {
                if (noteDGView.SelectedRows.Count == 1)
                {
                    try
                    {
                        dataTBox.Enabled = true;
                        oreTBox.Enabled = true;
                        editTBox.Enabled = true;
                        // Setting these texts raises TBox_TextChanged, which sets insert; the
                        // reset at the end of this method undoes that.
                        editTBox.Text = selectedNoteRow()["testo"].ToString();
                        // The date is shown in the current culture and read back by
                        // Convert.ToDateTime in the same culture; seconds are dropped, so a note
                        // stored at 09:05:30 shows "09:05".
                        dataTBox.Text = ((DateTime)selectedNoteRow()["dataOra"]).ToShortDateString();
                        oreTBox.Text = ((DateTime)selectedNoteRow()["dataOra"]).Hour.ToString("00") + ":" +
                            ((DateTime)selectedNoteRow()["dataOra"]).Minute.ToString("00");
                        eliminaButton.Enabled = true;
                    }
                    catch (DeletedRowInaccessibleException)
                    {
                        editTBox.Text = "";
                        editTBox.Enabled = false;
                        dataTBox.Text = "";
                        dataTBox.Enabled = false;
                        oreTBox.Text = "";
                        oreTBox.Enabled = false;
                        eliminaButton.Enabled = false;
                    }
                }
                else
                    if (noteDGView.SelectedRows.Count > 1)
                    {
                        editTBox.Text = "";
                        editTBox.Enabled = false;
                        dataTBox.Text = "";
                        dataTBox.Enabled = false;
                        oreTBox.Text = "";
                        oreTBox.Enabled = false;
                        eliminaButton.Enabled = true;
                    }
                    else
                    {
                        editTBox.Text = "";
                        editTBox.Enabled = false;
                        dataTBox.Text = "";
                        dataTBox.Enabled = false;
                        oreTBox.Text = "";
                        oreTBox.Enabled = false;
                        eliminaButton.Enabled = false;
                    }
                insert = false;
            }
        }
        /// <summary>
        /// Returns "cognome nome", or an empty string when the id is null or the query does not
        /// find exactly one child.
        /// </summary>
        String getNomeBimbo(String bimboID)
        {
            if (bimboID == null)
                return "";
            MySqlCommand bimbieMemberListCommand;
            InfoNidoResult bimbieMemberListResult;
            // prende dati del bimbo
            bimbieMemberListCommand = new MySqlCommand("SELECT cognome, nome FROM bimbi WHERE ID=?bimboID");
            bimbieMemberListCommand.Parameters.AddWithValue("?bimboID", bimboID);
            bimbieMemberListResult = database.getResult(bimbieMemberListCommand);
            if (bimbieMemberListResult.dataTable.Rows.Count == 1)
                return bimbieMemberListResult.dataTable.Rows[0]["cognome"] + " " + bimbieMemberListResult.dataTable.Rows[0]["nome"];
            return "";
        }

        /// <summary>
        /// The two mode buttons share a group, so picking either one toggles modificaRButton and
        /// this single handler runs for both.
        /// </summary>
        private void modificaRButton_CheckedChanged(object sender, EventArgs e)
        {
            DialogResult result;
            if (annullaEditPanelChange)
            {
                annullaEditPanelChange = false;
                return;
            }
            // With unsaved changes, answering No puts the other button back and sets the flag, so
            // the handler call caused by that change returns at once.
            if (insert)
            {
                result = MessageBox.Show(ResourceNote.noteExitUnsaved, "Note", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.No)
                {
                    annullaEditPanelChange = true;
                    // Checked already shows the user's new choice here, so checking the opposite
                    // button brings back the previous mode.
                    if (modificaRButton.Checked)
                        nuovoRButton.Checked = true;
                    else
                        modificaRButton.Checked = true;
                    return;
                }
            }
            if (modificaRButton.Checked)
            {
                updateModifica();
                infoLabel.Text = "Modifica la nota selezionata";
                eliminaButton.Visible = true;
            }
            else
            {
                // New-note mode: empties the text and prefills date and time with the server's
                // current time.
                editTBox.Enabled = true;
                editTBox.Text = "";
                infoLabel.Text = "Inserisci una nuova nota";
                eliminaButton.Visible = false;
                Object current_time;
                DateTime attuale;
                current_time = database.getCurrentTime();
                if (current_time == null)
                    return;
                attuale = (DateTime)current_time;
                dataTBox.Enabled = true;
                dataTBox.Text = attuale.ToShortDateString();
                oreTBox.Enabled = true;
                oreTBox.Text = attuale.Hour.ToString("00") + ":" + attuale.Minute.ToString("00");
                editTBox.Focus();
            }
            // The prefilled texts above raised TBox_TextChanged and set insert; clearing it keeps
            // the prompt from appearing for values the user did not type.
            insert = false;
        }

        private void noteDGView_SelectionChanged(object sender, EventArgs e)
        {
            DialogResult result;
            if (annullaSelectionChange)
            {
                annullaSelectionChange = false;
                return;
            }
            // Only edit mode is checked: in new-note mode updateModifica leaves the boxes alone,
            // so moving the selection does not lose the typed note.
            if (insert && modificaRButton.Checked)
            {
                result = MessageBox.Show(ResourceNote.noteExitUnsaved, "Note", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.No)
                {
                    annullaSelectionChange = true;
                    // Selecting the earlier row raises SelectionChanged again; the flag set just
                    // above makes that call return.
                    noteDGView.Rows[accoRow].Selected = true;
                    return;
                }
            }
            // Remembers the newly selected row, or -1 for none, as the row to go back to next
            // time.
            accoRow = -1;
            if (noteDGView.SelectedRows.Count > 0)
                accoRow = noteDGView.SelectedRows[0].Index;
            updateModifica();
        }

        /// <summary>
        /// Enter in the date or time box saves; editTBox is not wired here because it accepts
        /// Return as a new line.
        /// </summary>
        private void TBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo('\r') == 0)
                salvaButton.PerformClick();
        }

        private void RButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both the unchecked and the checked button raise this event; only the checked one
            // goes on, so each switch runs once.
            if (!((RadioButton)sender).Checked)
                return;
            DialogResult result;
            if (annullaPeriodChange)
            {
                annullaPeriodChange = false;
                return;
            }
            if (insert && modificaRButton.Checked)
            {
                result = MessageBox.Show(ResourceNote.noteExitUnsaved, "Note", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.No)
                {
                    annullaPeriodChange = true;
                    // Checks again the button of the period that is still loaded; the flag stops
                    // that change from reloading or prompting.
                    switch (period)
                    {
                        case ViewPeriod.UltimaSettimana: weekRButton.Checked = true; return;
                        case ViewPeriod.UltimoMese: monthRButton.Checked = true; return;
                        case ViewPeriod.UltimoAnno: yearRButton.Checked = true; return;
                        case ViewPeriod.Tutte: allRButton.Checked = true; return;
                    }
                    return;
                }
                insert = false;
            }
            // Reloads only when the checked button differs from the loaded period, so going back
            // to the same period does not run the query again.
            if ((weekRButton.Checked) && (period != ViewPeriod.UltimaSettimana))
                updateNoteList(ViewPeriod.UltimaSettimana);
            if ((monthRButton.Checked) && (period != ViewPeriod.UltimoMese))
                updateNoteList(ViewPeriod.UltimoMese);
            if ((yearRButton.Checked) && (period != ViewPeriod.UltimoAnno))
                updateNoteList(ViewPeriod.UltimoAnno);
            if ((allRButton.Checked) && (period != ViewPeriod.Tutte))
                updateNoteList(ViewPeriod.Tutte);
        }

        /// <summary>
        /// Deletes every selected note from listaResult's table and writes the deletions back in
        /// one save.
        /// </summary>
        private void eliminaButton_Click(object sender, EventArgs e)
        {
            insert = false;
            if (noteDGView.SelectedRows.Count > 0)
            {
                // Counts down so that, if the grid removes a row from SelectedRows while its row
                // is deleted, the indices still to visit stay valid.
                for (int i = noteDGView.SelectedRows.Count - 1; i >= 0; i--)
                {
                    // The grid row's own DataRow is deleted (Mono's grid does not remove bound rows).
                    ((DataRowView)noteDGView.SelectedRows[i].DataBoundItem).Row.Delete();
                }
            }
            if (database.saveResult(listaResult) != InfoNidoDB.SaveResultStatus.OK)
            {
                MessageBox.Show(ResourceNote.saveResultError, "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Refreshes the edit panel only after a good save, so it shows whatever the grid
                // now selects.
                updateModifica();
            }
        }

        /// <summary>
        /// Enables Salva. In new-note mode the three boxes only need to be non-empty. In edit mode
        /// Salva also stays off when the parsed date and time and the text equal the stored note.
        /// An unreadable date or time still enables Salva, so the click shows the format message.
        /// </summary>
        private void TBox_TextChanged(object sender, EventArgs e)
        {
            insert = true;
            if (!modificaRButton.Checked)
            {
                if ((editTBox.Text.Length > 0) && (dataTBox.Text.Length > 0) && (oreTBox.Text.Length > 0))
                    salvaButton.Enabled = true;
                else
                    salvaButton.Enabled = false;
            }
            else
            {
                if ((editTBox.Text.Length > 0) && (dataTBox.Text.Length > 0) && (oreTBox.Text.Length > 0))
                {
                    if (ControlUtils.controlDateFormat(dataTBox.Text) && ControlUtils.controlTimeFormat(oreTBox.Text))
                    {
                        // Date and time are joined and parsed in the current culture, the same way
                        // salvaButton_Click does.
                        DateTime corrente = Convert.ToDateTime(dataTBox.Text + " " + oreTBox.Text);
                        if ((editTBox.Text.CompareTo(selectedNoteRow()["testo"].ToString()) == 0) &&
                            (corrente.CompareTo((DateTime)selectedNoteRow()["dataOra"]) == 0))
                            salvaButton.Enabled = false;
                        else
                            salvaButton.Enabled = true;
                    }
                    else
                    {
                        salvaButton.Enabled = true;
                    }
                }
                else
                    salvaButton.Enabled = false;
            }
            // Shows Salva as the default button only while a save is possible.
            if (salvaButton.Enabled)
                salvaButton.NotifyDefault(true);
            else
                salvaButton.NotifyDefault(false);
        }

        /// <summary>
        /// Checks the date and time formats first, then either adds a note or rewrites the selected
        /// one.
        /// </summary>
        private void salvaButton_Click(object sender, EventArgs e)
        {
            if (!ControlUtils.controlDateFormat(dataTBox.Text))
            {
                MessageBox.Show(ResourceNote.dateFormatError, "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!ControlUtils.controlTimeFormat(oreTBox.Text))
            {
                MessageBox.Show(Properties.Resources.timeFormatError, "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MySqlCommand listaCommand;
            InfoNidoResult noteResult;
            DateTime corrente = Convert.ToDateTime(dataTBox.Text + " " + oreTBox.Text);
            if (nuovoRButton.Checked)
            {
                // A child cannot have two notes at the same date and time, so saving is refused
                // when a row with that key already exists.
                listaCommand = new MySqlCommand("SELECT * FROM note WHERE dataOra=?dataOra AND bimboID=?bimboID");
                listaCommand.Parameters.AddWithValue("?dataOra", corrente);
                listaCommand.Parameters.AddWithValue("?bimboID", bimboID);
                noteResult = database.getResult(listaCommand);
                if (noteResult.dataTable.Rows.Count > 0)
                {
                    MessageBox.Show(ResourceNote.noteSaveDuplicate, "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Builds "yyyy-MM-dd HH:mm:ss"; the time box holds only hours and minutes, so
                // seconds are always 00, for example 9:05 gives "09:05:00".
                String data = (corrente.Year.ToString("0000") + "-" + corrente.Month.ToString("00") + "-" + corrente.Day.ToString("00") + " " +
                    corrente.Hour.ToString("00") + ":" + corrente.Minute.ToString("00") + ":" + corrente.Second.ToString("00"));
                // The new row goes into the bound table and is saved with it. The reload then
                // queries again, so the note shows only if it falls inside the current period.
                DataRow newRow = listaResult.dataTable.NewRow();
                newRow["bimboID"] = bimboID;
                newRow["dataOra"] = data;
                newRow["testo"] = editTBox.Text;
                listaResult.dataTable.Rows.Add(newRow);
                if (database.saveResult(listaResult) != InfoNidoDB.SaveResultStatus.OK)
                    MessageBox.Show(ResourceNote.saveResultError, "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                {
                    updateNoteList();
                    editTBox.Text = "";
                    editTBox.Focus();
                    insert = false;
                }
            }
            else
            {
                // The duplicate check runs only when date or time changed; otherwise the note's
                // own row would match itself.
                DateTime originale = (DateTime)selectedNoteRow()["dataOra"];
                if (originale.CompareTo(corrente) != 0)
                {
                    listaCommand = new MySqlCommand("SELECT * FROM note WHERE dataOra=?dataOra AND bimboID=?bimboID");
                    listaCommand.Parameters.AddWithValue("?dataOra", corrente);
                    listaCommand.Parameters.AddWithValue("?bimboID", bimboID);
                    noteResult = database.getResult(listaCommand);
                    if (noteResult.dataTable.Rows.Count > 0)
                    {
                        MessageBox.Show(ResourceNote.noteSaveDuplicate, "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                String data = (corrente.Year.ToString("0000") + "-" + corrente.Month.ToString("00") + "-" + corrente.Day.ToString("00") + " " +
                    corrente.Hour.ToString("00") + ":" + corrente.Minute.ToString("00") + ":" + corrente.Second.ToString("00"));
                // Fetches the stored row again by its original key and changes that copy, not the
                // grid's table; the reload that follows shows the result. Rows[0] expects the row
                // to still exist.
                listaCommand = new MySqlCommand("SELECT * FROM note WHERE bimboID=?bimboID AND dataOra=?dataOra");
                listaCommand.Parameters.AddWithValue("?bimboID", bimboID);
                listaCommand.Parameters.AddWithValue("?dataOra", selectedNoteRow()["dataOra"]);
                noteResult = database.getResult(listaCommand);
                noteResult.dataTable.Rows[0]["testo"] = editTBox.Text;
                noteResult.dataTable.Rows[0]["dataOra"] = data;
                if (database.saveResult(noteResult) != InfoNidoDB.SaveResultStatus.OK)
                    MessageBox.Show(ResourceNote.saveResultError, "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                {
                    insert = false;
                    updateNoteList();
                }
            }
        }

        private void NoteEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result;
            // Asks before closing only when there are unsaved changes; No cancels the close.
            if (insert)
            {
                result = MessageBox.Show(ResourceNote.noteExitUnsaved, "Note", MessageBoxButtons.YesNo, MessageBoxIcon.Information); ;
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Prints the selected notes: it collects their times, loads the single-print "Diario"
        /// template for the current asilo, renders a PDF through ParserRtf and opens it in a Stampe
        /// window.
        /// </summary>
        private void stampaButton_Click(object sender, EventArgs e)
        {
            if (noteDGView.SelectedRows.Count <= 0) return;
            // The wait window is closed on each path that follows.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();
            DateTime[] ist = new DateTime[noteDGView.SelectedRows.Count];
            for (int i = 0; i < noteDGView.SelectedRows.Count; i++)
            {
                // The cell value goes to text and back through DateTime.Parse, so both steps use
                // the same culture.
                ist[i] = DateTime.Parse(noteDGView.SelectedRows[i].Cells["dataOra"].Value.ToString());
            }
            MySqlCommand stampaCommand = new MySqlCommand("SELECT rtf, attributi FROM stampe WHERE categoria=?categoria AND tipo=?tipo AND nome=?nome AND asilo=?asilo");
            stampaCommand.Parameters.AddWithValue("?categoria", Stamp.SchedaDiario.ToString());
            stampaCommand.Parameters.AddWithValue("?tipo", "Stampa singola");
            stampaCommand.Parameters.AddWithValue("?nome", "Diario");
            stampaCommand.Parameters.AddWithValue("?asilo", MainForm.asiloString);
            InfoNidoResult stampaResult = database.getResult(stampaCommand);
            // Exactly one matching template is required; otherwise the method stops without a
            // message.
            if (stampaResult.dataTable.Rows.Count != 1)
            {
                attesa.Close();
                return;
            }
            String rtf = stampaResult.dataTable.Rows[0]["rtf"].ToString();
            String attributi = stampaResult.dataTable.Rows[0]["attributi"].ToString();
            ParserRtf parser;
            String nomebimbo = getNomeBimbo(bimboID);
            parser = new ParserRtf(Stamp.SchedaDiario, rtf, attributi, database);
            if (parser.parserCreated)
            {
                // The child's id, DateTime.MinValue and the selected note times are passed to the
                // template parser.
                String pdfFile = parser.getPdf(new SchedaDiarioParam(bimboID, DateTime.MinValue, ist));
                if (pdfFile != null)
                {
                    Boolean exist = false;
                    FormCollection foc = Application.OpenForms;
                    // Every open Stampe window is restored and gets the file; a new window is made
                    // only when none is open.
                    foreach (Form f in foc)
                    {
                        if (f is Stampe)
                        {
                            f.WindowState = FormWindowState.Normal;
                            f.Activate();
                            Stampe stampe = (Stampe)f;
                            stampe.openFile(pdfFile, nomebimbo);
                            exist = true;
                        }
                    }
                    if (!exist)
                    {
                        Stampe stampe = new Stampe();
                        stampe.openFile(pdfFile, nomebimbo);
                        stampe.Show();
                    }                    
                }
                else
                {
                    MessageBox.Show(ResourceNote.stampaNoteError, "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            attesa.Close();
        }

        
    }
}
