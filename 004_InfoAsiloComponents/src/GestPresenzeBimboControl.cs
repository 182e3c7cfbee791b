/*
 * Shows and edits one child's attendance stays for one day in a grid, then writes them back to the
 * database. Set the database with setDatabase and set BimboID and Data before calling
 * loadPresenze. loadPresenze fills both adult combo columns, loads the day's stays into the shared
 * table elencoPresenze and adds one grid row per stay, with the row's DataRow kept in the hidden
 * originalRow column. Edits change only the cells until savePresenze checks the times, copies the
 * cells into each DataRow, checks overlaps, prices each closed stay and saves the whole table. The
 * insert flag tracks user changes since the last load or save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using InfoNido;
using System.Drawing;
using MySql.Data.MySqlClient;
using InfoAsiloComponents.Presenze;
using InfoAsiloStamp;

namespace InfoAsiloComponents
{
    public class GestPresenzeBimboControl : UserControl
    {
        /// <summary>
        /// One entry of the adult combo columns. It is an authorised adult when id is set, a
        /// free-text companion when id is null, the "[Non specificato]" placeholder when empty is
        /// true, or the item that opens the new-companion dialog when nuovo is true.
        /// </summary>
        private class AdultiComboBoxSelection : IComparable
        {
            public string nomeCognome;
            public string id;
            /// <summary>
            /// empty marks the placeholder, which savePresenze saves as no companion at all; nuovo
            /// marks the accoOccasionale item.
            /// </summary>
            public bool empty;
            public bool nuovo;

            public AdultiComboBoxSelection(string nomeCognome, string id, bool empty, bool nuovo)
            {
                this.nomeCognome = nomeCognome;
                this.id = id;
                this.empty = empty;
                this.nuovo = nuovo;
            }

            public override string ToString()
            {
                return nomeCognome;
            }

            public string NomeCognome
            {
                get { return ToString(); }
            }

            /// <summary>
            /// Target of ValueMember, so a grid cell stores the instance itself and savePresenze
            /// can read its id and flags back.
            /// </summary>
            public AdultiComboBoxSelection Self
            {
                get { return this; }
            }

            /// <summary>
            /// The lookups below use CompareTo as equality. Two entries match when their ids are
            /// equal, or when both ids are null and the names are equal. An entry without an id
            /// never matches one that has an id, so a free-text companion named like an adult stays
            /// apart from that adult. Example: ids "5" and "5" give 0; null ids with names "X" and
            /// "X" give 0; null and "5" give -1.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (!(obj is AdultiComboBoxSelection))
                    return -1;

                if (((AdultiComboBoxSelection)obj).id == null && this.id == null)
                    return ((AdultiComboBoxSelection)obj).nomeCognome.CompareTo(this.nomeCognome);
                else if (((AdultiComboBoxSelection)obj).id == null || this.id == null)
                    return -1;

                return ((AdultiComboBoxSelection)obj).id.CompareTo(this.id);
            }
        }

        /// <summary>
        /// Text of the item that opens the new-companion dialog. presenze_SelectionChangeCommitted
        /// recognises the item by this exact text, not by its nuovo flag.
        /// </summary>
        private const string accoOccasionale = "Non autorizzato...";

        private InfoNidoDB database;
        private DateTime data;
        private string bimboID;
        /// <summary>
        /// The day's stays as loaded by loadPresenze. Grid rows point into its DataRows,
        /// aggiungiButton_Click adds to it, cancellaButton_Click marks rows Deleted in it, and
        /// savePresenze passes it whole to saveResult.
        /// </summary>
        private InfoNidoResult elencoPresenze;
        /// <summary>
        /// Set by key presses in editors, by committed combo choices and by deletions; cleared by
        /// loadPresenze and by a successful savePresenze.
        /// </summary>
        private bool insert;
        /// <summary>
        /// The editing combo that opened the new-companion dialog. newAccoNonAutor_Inserisci adds
        /// to it while the dialog is open, so it must be assigned before ShowDialog.
        /// </summary>
        ComboBox newAccoNonAutorComboBox;

        #region Metodi pubblici

        public GestPresenzeBimboControl()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        public DateTime Data
        {
            get { return data; }
            set { data = value; }
        }

        public string BimboID
        {
            get { return bimboID; }
            set { bimboID = value; }
        }

        public bool Insert
        {
            get { return insert; }
        }

        /// <summary>
        /// With NEW_OUT, the exit cell of each stay still open is selected. With NEW_IN, an empty
        /// manual stay is added through aggiungiButton_Click and its entry cell is selected.
        /// </summary>
        public void loadPresenze(GestPresenzeBimboForm.SelectionType selType)
        {
            // Everything is rebuilt on each call, so item 0 of each column is the placeholder
            // added just below; aggiungiButton_Click and the row loop rely on that index.
            presenze.Rows.Clear();
            this.inAdulto.Items.Clear();
            this.outAdulto.Items.Clear();

            this.inAdulto.DisplayMember = "NomeCognome";
            this.outAdulto.DisplayMember = "NomeCognome";

            // Cells then hold the AdultiComboBoxSelection instance rather than its text.
            this.inAdulto.ValueMember = "Self";
            this.outAdulto.ValueMember = "Self";

            this.inAdulto.Items.Add(new AdultiComboBoxSelection("[Non specificato]", null, true, false));
            this.outAdulto.Items.Add(new AdultiComboBoxSelection("[Non specificato]", null, true, false));

            // Only adults marked authorised for this child are listed. Each adult is looked up
            // first, so a repeated adultoID is added only once per column.
            MySqlCommand queryBambAdulti = new MySqlCommand("SELECT adultoID FROM parentele WHERE autorizzato='1' AND bimboID=?bimboID");
            queryBambAdulti.Parameters.AddWithValue("?bimboID", bimboID);
            InfoNidoResult elencoBambAdulti = database.getResult(queryBambAdulti);
            foreach (DataRow rowBambAdulti in elencoBambAdulti.dataTable.Rows)
            {
                string inNomeCognome = AdultiComboBoxSelectionString(rowBambAdulti["adultoID"].ToString(), bimboID);

                // An empty name is enough for the lookup, because entries with an id match on the
                // id alone.
                AdultiComboBoxSelection inNuovo = new AdultiComboBoxSelection("", rowBambAdulti["adultoID"].ToString(), false, false);
                inNuovo = adultiComboBoxSelectionExist(inAdulto.Items, inNuovo);
                AdultiComboBoxSelection outNuovo = new AdultiComboBoxSelection("", rowBambAdulti["adultoID"].ToString(), false, false);
                outNuovo = adultiComboBoxSelectionExist(outAdulto.Items, outNuovo);

                if (inNuovo == null) {
                    inNuovo = new AdultiComboBoxSelection(inNomeCognome, rowBambAdulti["adultoID"].ToString(), false, false);
                    inAdulto.Items.Add(inNuovo);
                }

                if (outNuovo == null) {
                    outNuovo = new AdultiComboBoxSelection(inNomeCognome, rowBambAdulti["adultoID"].ToString(), false, false);
                    outAdulto.Items.Add(outNuovo);
                }
            }

            // Rows whose entry time equals their exit time are left out. savePresenze moves a
            // manual entry past any such row at the same instant. The day is matched as a text
            // prefix: year, zero-padded month and day, then %, in the form 'YYYY-MM-DD%'.
            MySqlCommand queryPresenze = new MySqlCommand("SELECT * FROM presenzeBimbi WHERE bimboID=?bimboID AND (inData!=outData OR outData IS NULL) AND inData LIKE ?inData ORDER BY inData ASC");
            queryPresenze.Parameters.AddWithValue("?bimboID", bimboID);
            queryPresenze.Parameters.AddWithValue("?inData", data.Year.ToString("0000") + "-" + data.Month.ToString("00") + "-" + data.Day.ToString("00") + "%");
            elencoPresenze = database.getResult(queryPresenze);
            
            foreach (DataRow row in elencoPresenze.dataTable.Rows)
            {

                // Times are shown as HH:mm and seconds are dropped, so a stored 08:15:42 shows as
                // 08:15. A manual entry is rebuilt from this text on save.
                string inDataText = (((DateTime)row["inData"]).Hour.ToString("00") + ":" + ((DateTime)row["inData"]).Minute.ToString("00"));
                string outDataText = "";
                if (!(row["outData"] is DBNull))
                {
                    outDataText = (((DateTime)row["outData"]).Hour.ToString("00") + ":" + ((DateTime)row["outData"]).Minute.ToString("00"));
                }
                else
                {
                    //Aggiungo a mano questo campo, perché necessario per salvataggio. (campo è nel proprio nella tabella, ma non viene fatta una SELECT di quel campo, quindi è necessario
                    //aggiungerlo a manina in questo modo specifico...)
                    row["outManuale"] = "1";
                }

                // The entry companion is chosen in three ways. With neither inAdultoID nor
                // inAccompagnatore set, it is the placeholder. With an adult stored, it is a probe
                // carrying only the id. Otherwise it is a free-text entry named after the stored
                // companion.
                AdultiComboBoxSelection ain = (AdultiComboBoxSelection)inAdulto.Items[0];
                if (row["inAdultoID"] is DBNull)
                {
                    if (!(row["inAccompagnatore"] is DBNull))
                        ain = new AdultiComboBoxSelection(row["inAccompagnatore"].ToString(), null, false, false);
                }
                else
                {
                    ain = new AdultiComboBoxSelection("", row["inAdultoID"].ToString(), false, false);
                }

                // The probe is swapped for the column's own matching instance, so the cell value
                // is one of the column's items. A stored adult not listed as authorised, or a
                // free-text companion, is added to the list with its full text.
                if (!(row["inAdultoID"] is DBNull) || !(row["inAccompagnatore"] is DBNull))
                {
                    ain = adultiComboBoxSelectionExist(inAdulto.Items, ain);
                    if (ain == null)
                    {
                        if (row["inAdultoID"] is DBNull)
                            ain = new AdultiComboBoxSelection(row["inAccompagnatore"].ToString(), null, false, false);
                        else
                            ain = new AdultiComboBoxSelection(AdultiComboBoxSelectionString(row["inAdultoID"].ToString(), bimboID), row["inAdultoID"].ToString(), false, false);
                        this.inAdulto.Items.Add(ain);
                    }
                }

                // Same three-way choice for the exit side, using outAdultoID and outDelegato.
                AdultiComboBoxSelection aout = (AdultiComboBoxSelection)outAdulto.Items[0];
                if (row["outAdultoID"] is DBNull)
                {
                    if (!(row["outDelegato"] is DBNull))
                        aout = new AdultiComboBoxSelection(row["outDelegato"].ToString(), null, false, false);
                }
                else
                {
                    aout = new AdultiComboBoxSelection("", row["outAdultoID"].ToString(), false, false);
                }

                if (!(row["outAdultoID"] is DBNull) || !(row["outDelegato"] is DBNull))
                {
                    aout = adultiComboBoxSelectionExist(outAdulto.Items, aout);
                    if (aout == null)
                    {
                        if (row["outAdultoID"] is DBNull)
                            aout = new AdultiComboBoxSelection(row["outDelegato"].ToString(), null, false, false);
                        else
                            aout = new AdultiComboBoxSelection(AdultiComboBoxSelectionString(row["outAdultoID"].ToString(), bimboID), row["outAdultoID"].ToString(), false, false);
                        this.outAdulto.Items.Add(aout);
                    }
                }

                // The fifth value is the DataRow itself. It goes into the hidden originalRow
                // column, where savePresenze and refreshPresenze read it.
                presenze.Rows.Add(new object[] { inDataText, ain, outDataText, aout, row });

                //Seleziona casella di testo data uscita se si sta aggiungendo una uscita manuale.
                if (selType == GestPresenzeBimboForm.SelectionType.NEW_OUT && outDataText.Length == 0)
                {
                    // Only rows with no exit time get their exit cell selected.
                    presenze.Rows[presenze.Rows.Count - 1].Cells["outData"].Selected = true;
                }

            }
            // Mono begins the edit of the first cell when the first row is added, before its values
            // are set: the editor is reloaded with the entry time, or ending the edit blanks it.
            presenze.RefreshEdit();

            //Seleziona casella di testo data ingresso se si sta aggiungendo un'ingresso manuale.
            if (selType == GestPresenzeBimboForm.SelectionType.NEW_IN)
            {
                // aggiungiButton_Click can show a message and add nothing when the child has no
                // section that day, hence the row count check before selecting.
                int righePrima = presenze.Rows.Count;
                this.aggiungiButton_Click(null, null);
                if (presenze.Rows.Count > righePrima)
                    presenze.Rows[presenze.Rows.Count - 1].Cells["inData"].Selected = true;
            }

            // Appended after every adult and companion found while loading. Companions created
            // later through the dialog are appended after it.
            this.inAdulto.Items.Add(new AdultiComboBoxSelection(accoOccasionale, null, false, true));
            this.outAdulto.Items.Add(new AdultiComboBoxSelection(accoOccasionale, null, false, true));

            // Loading, including the NEW_IN row, does not count as a user change.
            insert = false;
            // -1, -1 restyles every side of every row.
            refreshPresenze(-1, -1);
        }

        /// <summary>
        /// Shows a message and returns false at the first failed check or on a failed save. Returns
        /// true once the table is saved and the payment and service updates have run. Checks run in
        /// this order: time text, future times against the server clock, exit before entry, then
        /// overlaps. DataRow times are written between the third and fourth checks, because the
        /// overlap check reads the DataRows.
        /// </summary>
        public bool savePresenze()
        {
            foreach (DataGridViewRow row in presenze.Rows)
            {
                // An empty entry time stops the save. An empty exit time is allowed and leaves the
                // stay open.
                if (row.Cells["inData"].Value == null || row.Cells["inData"].Value.ToString().Length <= 0)
                {
                    MessageBox.Show(GestPresenzeBimboResource.timeFormatEmpty, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (!(ControlUtils.controlTimeFormat(row.Cells["inData"].Value.ToString()) && (row.Cells["outData"].Value == null || row.Cells["outData"].Value.ToString().Length <= 0 || ControlUtils.controlTimeFormat(row.Cells["outData"].Value.ToString()))))
                {
                    MessageBox.Show(GestPresenzeBimboResource.timeFormatError, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // Future times are judged against the database server's clock, not the local one.
            object currentTime = database.getCurrentTime();
            if (currentTime == null)
            {
                MessageBox.Show(GestPresenzeBimboResource.databaseCurrentTimeError, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            DateTime serverDateTime = (DateTime)currentTime;
            
            foreach (DataGridViewRow row in presenze.Rows)
            {
                // Cell text is joined to the day's short date and parsed with the current culture.
                // A time counts as future only when the stored row had no such time. Example:
                // server at 10:00 and a new row entering at 10:30 is refused, while an already
                // stored 10:30 entry passes.
                DateTime insert = Convert.ToDateTime(data.ToShortDateString() + " " + row.Cells["inData"].Value.ToString());
                if (insert.CompareTo(serverDateTime) > 0 && ((DataRow)row.Cells["originalRow"].Value)["inData"] is DBNull)
                {
                    MessageBox.Show(GestPresenzeBimboResource.regOrarioFuturo, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (row.Cells["outData"].Value != null && row.Cells["outData"].Value.ToString().Length > 0)
                {
                    insert = Convert.ToDateTime(data.ToShortDateString() + " " + row.Cells["outData"].Value.ToString());
                    if (insert.CompareTo(serverDateTime) > 0 && ((DataRow)row.Cells["originalRow"].Value)["outData"] is DBNull)
                    {
                        MessageBox.Show(GestPresenzeBimboResource.regOrarioFuturo, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                if (row.Cells["outData"].Value != null && row.Cells["outData"].Value.ToString().Length > 0)
                {
                    DateTime nIn = Convert.ToDateTime(data.ToShortDateString() + " " + row.Cells["inData"].Value.ToString());
                    DateTime nOut = Convert.ToDateTime(data.ToShortDateString() + " " + row.Cells["outData"].Value.ToString());
                    // Equal entry and exit pass here. The next loop moves a manual exit equal to
                    // its entry one second later.
                    if (nIn.CompareTo(nOut) > 0)
                    {
                        MessageBox.Show(GestPresenzeBimboResource.regUscitaPrecedenteEntrata, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

            }

            foreach (DataGridViewRow row in presenze.Rows)
            {
                DataRow dr = (DataRow)row.Cells["originalRow"].Value;
                DateTime nIn = Convert.ToDateTime(data.ToShortDateString() + " " + row.Cells["inData"].Value.ToString());
                
                //se nel DB esiste già una presenza con entrata e uscita identiche a quest'orario, aggiungo un secondo
                if (dr["inManuale"].ToString().CompareTo("1") == 0)
                {
                    // Repeats until no entry-equals-exit row exists at nIn. Example: such rows at
                    // 09:00:00 and 09:00:01 move a manual 09:00 entry to 09:00:02.
                    bool controllare = false;
                    bool prossimoGiro = false;
                    while (!controllare)
                    {
                        prossimoGiro = false;

                        MySqlCommand query = new MySqlCommand("SELECT * FROM presenzeBimbi WHERE inData=outData AND inData=?inData AND bimboID=?bimboID");
                        query.Parameters.AddWithValue("?inData", nIn);
                        query.Parameters.AddWithValue("?bimboID", bimboID);
                        InfoNidoResult result = database.getResult(query);
                        if (result.dataTable.Rows.Count > 0)
                        {
                            nIn = nIn.AddSeconds(1);
                            prossimoGiro = true;
                        }
                            
                        controllare = !prossimoGiro;
                    }

                    dr["inData"] = nIn;
                }
                else
                {
                    // Automatic entries keep their stored time, seconds included, whatever the
                    // cell shows.
                    nIn = (DateTime)dr["inData"];
                }
                
                if (row.Cells["outData"].Value != null && row.Cells["outData"].Value.ToString().Length > 0)
                {
                    DateTime nOut = Convert.ToDateTime(data.ToShortDateString() + " " + row.Cells["outData"].Value.ToString());
                    // Only manual exits are written back; an automatic exit keeps its stored
                    // value.
                    if (dr["outManuale"].ToString().CompareTo("1") == 0)
                    {
                        // Keeps a manual exit strictly after its entry. Example: entry 09:00:02
                        // and exit text 09:00 give 09:00:03.
                        if (nOut.CompareTo(nIn) <= 0)
                            nOut = nIn.AddSeconds(1);

                        dr["outData"] = nOut;
                    }
                }
                else
                {
                    // An empty exit cell clears the stored exit, leaving the stay open.
                    dr["outData"] = DBNull.Value;
                }
            }

            //Analizzo orari di entrata e uscita per vedere se ci sono sovrapposizioni, se si la presenza non viene aggiunta e appare un messaggio all'utente.
            bool okControlloSovrapposizioniOrari = true;

            // Compares every ordered pair of live rows. Only rows with an exit serve as the
            // reference interval, so an open stay is checked by its entry alone. Example:
            // 08:00-12:00 against an open stay entering at 10:00 fails.
            foreach (DataRow row in elencoPresenze.dataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    foreach (DataRow controlRow in elencoPresenze.dataTable.Rows)
                    {
                        if (controlRow.RowState != DataRowState.Deleted && row != controlRow && !(controlRow["outData"] is DBNull))
                        {
                            DateTime cIn = (DateTime)controlRow["inData"];
                            DateTime cOut = (DateTime)controlRow["outData"];

                            DateTime sIn = (DateTime)row["inData"];
                            // Touching stays such as 08:00-12:00 and 12:00-15:00 pass. An entry
                            // at 11:00 inside 08:00-12:00, or at the same start, fails.
                            if (sIn.CompareTo(cIn) >= 0 && sIn.CompareTo(cOut) < 0)
                                okControlloSovrapposizioniOrari = false;

                            if (!(row["outData"] is DBNull))
                            {
                                DateTime sOut = (DateTime)row["outData"];
                                // The exit must fall strictly inside the other interval to fail.
                                // An exit equal to the other stay's entry passes, so 08:00-12:00
                                // next to 12:00-15:00 is accepted from both sides.
                                if (sOut.CompareTo(cIn) > 0 && sOut.CompareTo(cOut) < 0)
                                    okControlloSovrapposizioniOrari = false;
                            }
                        }

                    }
                }
            }

            if (!okControlloSovrapposizioniOrari)
            {
                MessageBox.Show(GestPresenzeBimboResource.regOrariSovrapposti, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            foreach (DataGridViewRow row in presenze.Rows)
            {
                DataRow dr = (DataRow)row.Cells["originalRow"].Value;
                AdultiComboBoxSelection ain = adultiComboBoxSelectionCell(row.Cells["inAdulto"]);
                AdultiComboBoxSelection aout = adultiComboBoxSelectionCell(row.Cells["outAdulto"]);

                // A placeholder clears both fields. An entry without an id stores its name as free
                // text. An adult stores only its parsed id. Example: a companion typed in the
                // dialog gives inAdultoID NULL and inAccompagnatore set to the typed name.
                if (ain.empty || ain.id == null)
                {
                    dr["inAdultoID"] = DBNull.Value;
                    if (!ain.empty && ain.nomeCognome != null)
                        dr["inAccompagnatore"] = ain.nomeCognome;
                    else
                        dr["inAccompagnatore"] = DBNull.Value;
                }
                else
                {
                    dr["inAdultoID"] = Int32.Parse(ain.id);
                    dr["inAccompagnatore"] = DBNull.Value;
                }

                if (aout.empty || aout.id == null)
                {
                    dr["outAdultoID"] = DBNull.Value;
                    if (!aout.empty && aout.nomeCognome != null)
                        dr["outDelegato"] = aout.nomeCognome;
                    else
                        dr["outDelegato"] = DBNull.Value;
                }
                else
                {
                    dr["outAdultoID"] = Int32.Parse(aout.id);
                    dr["outDelegato"] = DBNull.Value;
                }
            }

            // Open stays get price 0 and no report. Closed stays are priced from the child's
            // contracts for their stored entry and exit times. Every live row is flagged webSync
            // "1", whether it changed or not.
            foreach (DataRow row in elencoPresenze.dataTable.Rows)
            {

                if (row.RowState != DataRowState.Deleted)
                {
                    if (row.IsNull("outData"))
                    {
                        row["prezzo"] = 0;
                        row["report"] = DBNull.Value;
                    }
                    else
                    {
                        DocFiscaliUtils.TotPresenze tot = DocFiscaliUtils.calcoloPrezzoPresenzaFromContratti(database, row["bimboID"].ToString(), DateTime.Parse(row["inData"].ToString()), DateTime.Parse(row["outData"].ToString()));

                        row["prezzo"] = tot.prezzoTotale;
                        row["report"] = tot.reportString == null ? DBNull.Value : (object)tot.reportString;
                    }
                    row["webSync"] = "1";
                }
            }

            // Deleted rows go to saveResult together with the changed ones, as the grid no longer
            // holds them.
            if (database.saveResult(elencoPresenze) != InfoNidoDB.SaveResultStatus.OK)
            {
                MessageBox.Show(GestPresenzeBimboResource.regSaveError, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Runs only after a successful save. A failure here only shows a warning, and the
            // method still returns true.
            bool errAggPag = !PagamentiUtils.aggiornaInserisciPagamento(bimboID, null, "ND", data, database);
            if (errAggPag)
                MessageBox.Show("Attenzione: il totale relativo ad alcuni pagamenti non può essere aggiornato.\nI pagamenti potrebbero essere già pagati o inclusi in un Documento fiscale, o non è stato possibile calcolarne il totale (per la mancanza di un contratto).", "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Services are refreshed for this child and for the date part of Data only.
            DataTable ser = BambiniUtils.GetServiziAutoErog(database, new String[] { bimboID });
            BambiniUtils.RefreshServiziAutoErogPres(database, ser, bimboID, data.Date, null, -1, -1); 
               
            insert = false;
            return true;
        }

        #endregion

        #region Metodi privati
        
        /// <summary>
        /// Restyles cells from the row's DataRow flags. A side whose manual flag is "0" is grey and
        /// read-only, and any other side is editable. An empty time makes its side yellow and
        /// editable whatever the flag. rowId below 0 means all rows, and colId below 0 means both
        /// sides; otherwise only the side owning that column is touched. Example: an edit ending in
        /// outAdulto leaves the entry cells alone.
        /// </summary>
        void refreshPresenze(int rowId, int colId)
        {
            foreach (DataGridViewRow row in presenze.Rows)
            {
                if (rowId < 0 || row.Index == rowId)
                {

                    bool textAduleti = true;
                    if (colId >= 0 && colId != row.Cells["inData"].ColumnIndex && colId != row.Cells["inAdulto"].ColumnIndex)
                        textAduleti = false;

                    bool outTextAdulti = true;
                    if (colId >= 0 && colId != row.Cells["outData"].ColumnIndex && colId != row.Cells["outAdulto"].ColumnIndex)
                        outTextAdulti = false;

                    DataRow dr = (DataRow)row.Cells["originalRow"].Value;

                    bool automatico = false;
                    if (dr["inManuale"].ToString().CompareTo("0") == 0)
                        automatico = true;
                    bool outAutomatico = false;
                    if (dr["outManuale"].ToString().CompareTo("0") == 0)
                        outAutomatico = true;

                    // Styles are reset first, so a side that is no longer automatic or empty loses
                    // its old colour.
                    if (textAduleti)
                    {
                        row.Cells["inData"].Style = presenze.DefaultCellStyle;
                        row.Cells["inAdulto"].Style = presenze.DefaultCellStyle;
                    }

                    if (outTextAdulti)
                    {
                        row.Cells["outData"].Style = presenze.DefaultCellStyle;
                        row.Cells["outAdulto"].Style = presenze.DefaultCellStyle;
                    }

                    if (textAduleti)
                    {
                        if (automatico)
                        {
                            row.Cells["inData"].ReadOnly = true;
                            // Each cell gets its own style copied from the default, so the grey
                            // never reaches the grid-wide DefaultCellStyle.
                            DataGridViewCellStyle dgrcs = new DataGridViewCellStyle(presenze.DefaultCellStyle);
                            dgrcs.BackColor = Color.LightGray;
                            row.Cells["inData"].Style = dgrcs;

                            row.Cells["inAdulto"].ReadOnly = true;
                            dgrcs = new DataGridViewCellStyle(presenze.DefaultCellStyle);
                            dgrcs.BackColor = Color.LightGray;
                            row.Cells["inAdulto"].Style = dgrcs;
                        }
                        else
                        {
                            row.Cells["inData"].ReadOnly = false;
                            row.Cells["inAdulto"].ReadOnly = false;
                        }
                    }

                    if (outTextAdulti)
                    {
                        if (outAutomatico)
                        {
                            row.Cells["outData"].ReadOnly = true;
                            DataGridViewCellStyle dgrcs = new DataGridViewCellStyle(presenze.DefaultCellStyle);
                            dgrcs.BackColor = Color.LightGray;
                            row.Cells["outData"].Style = dgrcs;

                            row.Cells["outAdulto"].ReadOnly = true;
                            dgrcs = new DataGridViewCellStyle(presenze.DefaultCellStyle);
                            dgrcs.BackColor = Color.LightGray;
                            row.Cells["outAdulto"].Style = dgrcs;
                        }
                        else
                        {
                            row.Cells["outData"].ReadOnly = false;
                            row.Cells["outAdulto"].ReadOnly = false;
                        }
                    }

                    if (textAduleti)
                    {
                        // Checked after the automatic case, so yellow and editable win over grey
                        // and read-only for a side without a time.
                        if (row.Cells["inData"].Value == null || row.Cells["inData"].Value.ToString().Length == 0)
                        {
                            DataGridViewCellStyle dgrcs = new DataGridViewCellStyle(presenze.DefaultCellStyle);
                            dgrcs.BackColor = Color.Yellow;
                            row.Cells["inData"].Style = dgrcs;

                            dgrcs = new DataGridViewCellStyle(presenze.DefaultCellStyle);
                            dgrcs.BackColor = Color.Yellow;
                            row.Cells["inAdulto"].Style = dgrcs;

                            row.Cells["inData"].ReadOnly = false;
                            row.Cells["inAdulto"].ReadOnly = false;
                        }
                    }

                    if (outTextAdulti)
                    {
                        if (row.Cells["outData"].Value == null || row.Cells["outData"].Value.ToString().Length == 0)
                        {
                            DataGridViewCellStyle dgrcs = new DataGridViewCellStyle(presenze.DefaultCellStyle);
                            dgrcs.BackColor = Color.Yellow;
                            row.Cells["outData"].Style = dgrcs;

                            dgrcs = new DataGridViewCellStyle(presenze.DefaultCellStyle);
                            dgrcs.BackColor = Color.Yellow;
                            row.Cells["outAdulto"].Style = dgrcs;

                            row.Cells["outData"].ReadOnly = false;
                            row.Cells["outAdulto"].ReadOnly = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds "nome cognome (tipo)", adding " - tipoDescrizione" when tipo is "Altro" and a
        /// description is stored. The adult must exist in adulti, since the first result row is
        /// read without a count check. The bracket part is left out when no parentele row links
        /// this child and adult.
        /// </summary>
        private string AdultiComboBoxSelectionString(string aID, string bID)
        {
            MySqlCommand queryInAdulto = new MySqlCommand("SELECT a.nome, a.cognome FROM adulti AS a WHERE a.ID=?adultoID");
            queryInAdulto.Parameters.AddWithValue("?adultoID", aID);
            InfoNidoResult res = database.getResult(queryInAdulto);
            string nomeCognome = res.dataTable.Rows[0]["nome"].ToString() + " " + res.dataTable.Rows[0]["cognome"].ToString();

            MySqlCommand queryTipoParentela = new MySqlCommand("SELECT p.tipo, p.tipoDescrizione FROM parentele AS p WHERE p.bimboID=?bimboID AND p.adultoID=?adultoID");
            queryTipoParentela.Parameters.AddWithValue("?bimboID", bID);
            queryTipoParentela.Parameters.AddWithValue("?adultoID", aID);
            InfoNidoResult resTipoParentela = database.getResult(queryTipoParentela);
            string parentela = "";
            if (resTipoParentela.dataTable.Rows.Count > 0)
            {
                parentela = " (" + resTipoParentela.dataTable.Rows[0]["tipo"].ToString();
                if (resTipoParentela.dataTable.Rows[0]["tipo"].ToString().CompareTo("Altro") == 0 && !(resTipoParentela.dataTable.Rows[0]["tipoDescrizione"] is DBNull))
                    parentela = parentela + " - " + resTipoParentela.dataTable.Rows[0]["tipoDescrizione"].ToString();
                parentela += ")";
            }

            return nomeCognome + parentela;
        }

        /// <summary>
        /// Returns the collection's own instance that equals nuovo under CompareTo, or null.
        /// Callers use it to reuse items instead of adding duplicates.
        /// </summary>
        AdultiComboBoxSelection adultiComboBoxSelectionExist(DataGridViewComboBoxCell.ObjectCollection coll, AdultiComboBoxSelection nuovo)
        {
            foreach (object o in coll)
                if (o is AdultiComboBoxSelection && ((AdultiComboBoxSelection)o).CompareTo(nuovo) == 0)
                    return (AdultiComboBoxSelection)o;

            return null;
        }

        /// <summary>
        /// The cell's item. Under Mono a cell whose adult was picked from the list holds the shown
        /// text instead: it is mapped back to the column's item of that name.
        /// </summary>
        AdultiComboBoxSelection adultiComboBoxSelectionCell(DataGridViewCell cell)
        {
            if (cell.Value is AdultiComboBoxSelection)
                return (AdultiComboBoxSelection)cell.Value;
            // Matching is by display text, so the first item with that text wins; null is returned
            // when none has it.
            foreach (object o in ((DataGridViewComboBoxColumn)cell.OwningColumn).Items)
                if (o.ToString() == cell.Value.ToString())
                    return (AdultiComboBoxSelection)o;
            return null;
        }

        /// <summary>
        /// Index in the editing combo of the entry equal to obj, or -1, which clears the combo's
        /// selection when assigned to SelectedIndex.
        /// </summary>
        int adultiComboBoxSelectionPosition(ComboBox.ObjectCollection coll, AdultiComboBoxSelection obj)
        {
            for(int k=0;k<coll.Count;k++)
                if (coll[k] is AdultiComboBoxSelection && ((AdultiComboBoxSelection)coll[k]).CompareTo(obj) == 0)
                    return k;

            return -1;
        }
        #endregion

        #region Gestione interfaccia

        /// <summary>
        /// Runs each time an editor is shown. Any key in an editor marks a change, and combo
        /// editors also get handlers that remember the previous choice and react to a committed
        /// one.
        /// </summary>
        private void presenze_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control for each edit: a handler is removed before it is
            // added, so each is attached once.
            e.Control.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.presenze_KeyUp);
            e.Control.KeyUp += new System.Windows.Forms.KeyEventHandler(this.presenze_KeyUp);
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                // Mono's editor looks the cell's shown text up among the items and so selects
                // none: it is drawn empty and ending the edit stores the empty text in the cell.
                if (Type.GetType("Mono.Runtime") != null)
                    ((ComboBox)e.Control).SelectedItem = adultiComboBoxSelectionCell(presenze.CurrentCell);
                ((DataGridViewComboBoxEditingControl)e.Control).SelectionChangeCommitted -= new System.EventHandler(presenze_SelectionChangeCommitted);
                ((DataGridViewComboBoxEditingControl)e.Control).SelectionChangeCommitted += new System.EventHandler(presenze_SelectionChangeCommitted);
                ((DataGridViewComboBoxEditingControl)e.Control).DropDown -= new System.EventHandler(presenze_DropDown);
                ((DataGridViewComboBoxEditingControl)e.Control).DropDown += new System.EventHandler(presenze_DropDown);
            }
        }

        /// <summary>
        /// Any key released inside an editor counts as a change, navigation keys included.
        /// </summary>
        private void presenze_KeyUp(object sender, KeyEventArgs e)
        {
            insert = true;
        }

        /// <summary>
        /// Remembers the choice made before the list opened, so picking the new-companion item can
        /// fall back to it.
        /// </summary>
        private void presenze_DropDown(object sender, System.EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            cb.Tag = cb.SelectedItem;
        }

        /// <summary>
        /// Choosing the new-companion item opens a modal dialog. Afterwards the combo selects
        /// whatever Tag holds: the new companion if the dialog raised Inserisci, otherwise the
        /// choice from before the list opened. If that choice is not found, pos is -1 and the
        /// selection is cleared.
        /// </summary>
        private void presenze_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            insert = true;

            newAccoNonAutorComboBox = (ComboBox)sender;
            
            if (newAccoNonAutorComboBox.SelectedItem.ToString().CompareTo(accoOccasionale) == 0)
            {
                GestPresenzeBimboNewAccoNonAutorForm frm = new GestPresenzeBimboNewAccoNonAutorForm();
                frm.Inserisci += new EventHandler(newAccoNonAutor_Inserisci);
                frm.ShowDialog();

                int pos = adultiComboBoxSelectionPosition(newAccoNonAutorComboBox.Items, (AdultiComboBoxSelection)newAccoNonAutorComboBox.Tag);
                newAccoNonAutorComboBox.SelectedIndex = pos;
            }
        }

        /// <summary>
        /// The sender's text becomes the companion's name. The entry is added to both columns so
        /// either side can pick it, and to the open editor, then stored in Tag so the caller
        /// selects it.
        /// </summary>
        private void newAccoNonAutor_Inserisci(object sender, EventArgs e)
        {
            AdultiComboBoxSelection newSel = new AdultiComboBoxSelection(sender.ToString(), null, false, false);
            inAdulto.Items.Add(newSel);
            outAdulto.Items.Add(newSel);

            newAccoNonAutorComboBox.Items.Add(newSel);
            newAccoNonAutorComboBox.Tag = newSel;
        }

        /// <summary>
        /// Restyles only the edited row and side. Example: clearing an exit time turns the exit
        /// side yellow at once.
        /// </summary>
        private void presenze_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            refreshPresenze(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Deletes the row of the first selected cell. Deletion is refused when either side is
        /// read-only, that is automatic, with "$$$" in the message replaced by "entrata" or
        /// "uscita". A side without a time is editable, so it does not block deletion.
        /// </summary>
        private void cancellaButton_Click(object sender, EventArgs e)
        {
            if (presenze.SelectedCells.Count == 0)
            {
                MessageBox.Show(GestPresenzeBimboResource.delPresenzaNonSel, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (presenze[inData.Index, presenze.SelectedCells[0].RowIndex].ReadOnly || presenze[inAdulto.Index, presenze.SelectedCells[0].RowIndex].ReadOnly)
            {
                MessageBox.Show(GestPresenzeBimboResource.delPresenzaAutoError.Replace("$$$", "entrata"), "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (presenze[outData.Index, presenze.SelectedCells[0].RowIndex].ReadOnly || presenze[outAdulto.Index, presenze.SelectedCells[0].RowIndex].ReadOnly)
            {
                MessageBox.Show(GestPresenzeBimboResource.delPresenzaAutoError.Replace("$$$", "uscita"), "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            ((DataRow)presenze[originalRow.Index, presenze.SelectedCells[0].RowIndex].Value).Delete();
            // The DataRow was marked Deleted first. The save loops then skip it and saveResult
            // receives it as deleted.
            presenze.Rows.RemoveAt(presenze.SelectedCells[0].RowIndex);
            insert = true;
        }

        /// <summary>
        /// Adds an empty manual stay for the child. The child must be placed in a section for this
        /// day; otherwise a message is shown and nothing is added.
        /// </summary>
        private void aggiungiButton_Click(object sender, EventArgs e)
        {
            string[] sezioneSottogruppo = BambiniUtils.getSezioneSottogruppoData(bimboID, data, database);
            if (sezioneSottogruppo == null)
            {
                MessageBox.Show(GestPresenzeBimboResource.regNoSezione, "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            DataRow newRow;

            // The array is positional and must match the column order of the table loaded by
            // SELECT *. A null subgroup is stored as DBNull.
            if (sezioneSottogruppo[1] == null)
                newRow = elencoPresenze.dataTable.Rows.Add(new object[] { Int32.Parse(bimboID), DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "1", "1", sezioneSottogruppo[0], DBNull.Value, "1"});
            else
                newRow = elencoPresenze.dataTable.Rows.Add(new object[] { Int32.Parse(bimboID), DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "1", "1", sezioneSottogruppo[0], sezioneSottogruppo[1], "1" });

            // The new row starts with empty times and placeholders, so refreshPresenze paints both
            // sides yellow. Adding alone does not set insert.
            presenze.Rows.Add(new object[] { "", inAdulto.Items[0], "", outAdulto.Items[0], newRow });

            refreshPresenze(-1, -1);
        }

        #endregion

        #region Codice generato dalla finestra di progettazione

        private System.ComponentModel.IContainer components = null;
        private DataGridView presenze;
        private Button cancellaButton;
        private Button aggiungiButton;
        private DataGridViewTextBoxColumn inData;
        private DataGridViewComboBoxColumn inAdulto;
        private DataGridViewTextBoxColumn outData;
        private DataGridViewComboBoxColumn outAdulto;
        /// <summary>
        /// Hidden column whose cells hold each row's DataRow instead of text.
        /// </summary>
        private DataGridViewTextBoxColumn originalRow;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. EditOnEnter starts an edit, and so raises EditingControlShowing, as soon
        /// as a cell is entered. Users cannot add or delete rows through the grid itself, only
        /// through the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestPresenzeBimboControl));
            this.presenze = new System.Windows.Forms.DataGridView();
            this.inData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inAdulto = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.outData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.outAdulto = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.originalRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cancellaButton = new System.Windows.Forms.Button();
            this.aggiungiButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.presenze)).BeginInit();
            this.SuspendLayout();
            // 
            // presenze
            // 
            this.presenze.AllowUserToAddRows = false;
            this.presenze.AllowUserToDeleteRows = false;
            this.presenze.AllowUserToResizeRows = false;
            this.presenze.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.presenze.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.presenze.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.presenze.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.presenze.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.presenze.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.presenze.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.presenze.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.inData,
            this.inAdulto,
            this.outData,
            this.outAdulto,
            this.originalRow});
            this.presenze.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.presenze.Location = new System.Drawing.Point(3, 3);
            this.presenze.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.presenze.MultiSelect = false;
            this.presenze.Name = "presenze";
            this.presenze.RowHeadersVisible = false;
            this.presenze.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.presenze.Size = new System.Drawing.Size(501, 327);
            this.presenze.TabIndex = 62;
            this.presenze.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.presenze_CellEndEdit);
            this.presenze.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.presenze_EditingControlShowing);
            // 
            // inData
            // 
            this.inData.FillWeight = 20F;
            this.inData.HeaderText = "Ora ingresso";
            this.inData.Name = "inData";
            // 
            // inAdulto
            // 
            this.inAdulto.FillWeight = 30F;
            this.inAdulto.HeaderText = "Accompagnatore ingresso";
            this.inAdulto.Name = "inAdulto";
            // 
            // outData
            // 
            this.outData.FillWeight = 20F;
            this.outData.HeaderText = "Ora uscita";
            this.outData.Name = "outData";
            // 
            // outAdulto
            // 
            this.outAdulto.FillWeight = 30F;
            this.outAdulto.HeaderText = "Accompagnatore uscita";
            this.outAdulto.Name = "outAdulto";
            // 
            // originalRow
            // 
            this.originalRow.HeaderText = "originalRow";
            this.originalRow.Name = "originalRow";
            this.originalRow.Visible = false;
            // 
            // cancellaButton
            // 
            this.cancellaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancellaButton.AutoSize = true;
            this.cancellaButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaButton.Image")));
            this.cancellaButton.Location = new System.Drawing.Point(510, 31);
            this.cancellaButton.Name = "cancellaButton";
            this.cancellaButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaButton.TabIndex = 77;
            this.cancellaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaButton.UseVisualStyleBackColor = true;
            this.cancellaButton.Click += new System.EventHandler(this.cancellaButton_Click);
            // 
            // aggiungiButton
            // 
            this.aggiungiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aggiungiButton.AutoSize = true;
            this.aggiungiButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiButton.Image")));
            this.aggiungiButton.Location = new System.Drawing.Point(510, 3);
            this.aggiungiButton.Name = "aggiungiButton";
            this.aggiungiButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiButton.TabIndex = 76;
            this.aggiungiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiButton.UseVisualStyleBackColor = true;
            this.aggiungiButton.Click += new System.EventHandler(this.aggiungiButton_Click);
            // 
            // GestPresenzeBimboControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancellaButton);
            this.Controls.Add(this.aggiungiButton);
            this.Controls.Add(this.presenze);
            this.Name = "GestPresenzeBimboControl";
            this.Size = new System.Drawing.Size(535, 336);
            ((System.ComponentModel.ISupportInitialize)(this.presenze)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
