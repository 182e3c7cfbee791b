/*
 * Edits one of two lists kept in the tipi table, vaccinations or justifications, as rows of a
 * grid. The caller sets the database and the list type before the form loads. Load then builds the
 * columns for that type and reads the rows, keeping each database ID in a hidden column; an empty
 * ID marks a row not yet stored. Deleting a row writes to the database at once. Saving drops blank
 * rows, checks required fields and duplicates, then updates or inserts every remaining row. The
 * insert flag tracks unsaved edits and drives the prompt shown on closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using InfoNido;
using MySql.Data.MySqlClient;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public partial class ElenchiEdit : Form
    {
        /// <summary>
        /// Chooses which tipo value the rows carry in tipi and whether the grid has a Codice
        /// column. VACCINAZIONI is the enum's zero value, so it is the type used if setFormType is
        /// never called.
        /// </summary>
        public enum Type
        {
            VACCINAZIONI,
            GIUSTIFICAZIONI
        };

        InfoNidoDB database;
        /// <summary>
        /// True while the grid holds changes that are not saved. Typing in a cell or confirming a
        /// deletion sets it; only a successful save clears it. FormClosing asks for confirmation
        /// while it is true.
        /// </summary>
        Boolean insert;
        Type formType;

        /// <summary>
        /// Created once and reused; save clears it first so markers from an earlier failed attempt
        /// disappear.
        /// </summary>
        ErrorProvider error;

        public ElenchiEdit()
        {
            InitializeComponent();

            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            ToolTip t = new ToolTip();
            t.IsBalloon = false;
            t.ToolTipIcon = ToolTipIcon.None;
            t.SetToolTip(this.aggiungiRigaButton, "Aggiungi una nuova riga");
            t.SetToolTip(this.cancellaRigaButton, "Cancella la riga selezionata");

            insert = false;
        }

        public void setDatabase(InfoNidoDB db) {
            database = db;
        }

        /// <summary>
        /// Must run before the form loads, because Load builds its columns from formType.
        /// </summary>
        public void setFormType(Type tipo) {
            formType = tipo;

            if (tipo == Type.GIUSTIFICAZIONI) {
                this.Text = "Elenco Giustificazioni";
            }

            if (tipo == Type.VACCINAZIONI) {
                this.Text = "Elenco Vaccinazioni";
            }
        }

        private void ElenchiEdit_Load(object sender, EventArgs e) {
            // Columns are cleared as well as rows, so loading again does not add a second set of
            // columns.
            righeDataGrid.Rows.Clear();
            righeDataGrid.Columns.Clear();

            if (formType == Type.VACCINAZIONI) {
                // The hidden id holds the tipi ID as a string. Rows the user adds get an empty
                // string here, which the delete and save code read as not stored yet.
                righeDataGrid.Columns.Add("id", "id");
                righeDataGrid.Columns["id"].Visible = false;
                righeDataGrid.Columns.Add("nome", "Nome");

                MySqlCommand command = new MySqlCommand("SELECT ID, nome FROM tipi WHERE tipo='Vaccinazione'");
                InfoNidoResult result = database.getResult(command);
                foreach (DataRow row in result.dataTable.Rows) {
                    // The query returns a column named ID that is read here as "id". DataTable
                    // column lookup falls back to a case-insensitive match, so both names refer to
                    // the same column.
                    righeDataGrid.Rows.Add(row["id"].ToString(), row["nome"].ToString());
                }

            }

            if (formType == Type.GIUSTIFICAZIONI) {
                righeDataGrid.Columns.Add("id", "id");
                righeDataGrid.Columns["id"].Visible = false;
                righeDataGrid.Columns.Add("nome", "Nome");
                righeDataGrid.Columns.Add("codice", "Codice");

                MySqlCommand command = new MySqlCommand("SELECT ID, nome FROM tipi WHERE tipo='Giustificazione'");
                InfoNidoResult result = database.getResult(command);
                foreach (DataRow row in result.dataTable.Rows) {
                    // A justification's stored nome is a small markup string. The helper splits
                    // it, and its first two entries fill Nome and Codice, the same layout that
                    // save writes back.
                    String[] giust = TipiUtils.giustificazioniToStringArray(row["nome"].ToString());
                    righeDataGrid.Rows.Add(row["id"].ToString(), giust[0], giust[1]);
                }

            }
            
        }

        private void chiudiButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void aggiungiRigaButton_Click(object sender, EventArgs e) {
            // New rows start with an empty id, so save inserts them instead of updating them.
            if (formType == Type.VACCINAZIONI)
                righeDataGrid.Rows.Add("", "");

            if (formType == Type.GIUSTIFICAZIONI)
                righeDataGrid.Rows.Add("", "", "");

        }

        private void cancellaRigaButton_Click(object sender, EventArgs e) {
            if (righeDataGrid.SelectedRows.Count == 0)
                return;

            // A row with an empty name (for justifications, an empty name and an empty code) is
            // removed without asking. If it already has an ID, it is also deleted from tipi at
            // once.
            if (formType == Type.VACCINAZIONI)
                if ((righeDataGrid.SelectedRows[0].Cells["nome"].Value == null || righeDataGrid.SelectedRows[0].Cells["nome"].Value.ToString().Length == 0)) {
                    if (righeDataGrid.SelectedRows[0].Cells["id"].Value.ToString().Length != 0) {
                        MySqlCommand command2 = new MySqlCommand("DELETE FROM tipi WHERE ID=?id");
                        command2.Parameters.AddWithValue("?id", righeDataGrid.SelectedRows[0].Cells["id"].Value.ToString());
                        database.delete(command2);
                    }

                    righeDataGrid.Rows.Remove(righeDataGrid.SelectedRows[0]);

                    return;
                }

            if (formType == Type.GIUSTIFICAZIONI)
                if ((righeDataGrid.SelectedRows[0].Cells["nome"].Value == null || righeDataGrid.SelectedRows[0].Cells["nome"].Value.ToString().Length == 0) &&
                        (righeDataGrid.SelectedRows[0].Cells["codice"].Value == null || righeDataGrid.SelectedRows[0].Cells["codice"].Value.ToString().Length == 0)) {

                    if (righeDataGrid.SelectedRows[0].Cells["id"].Value.ToString().Length != 0) {
                        MySqlCommand command2 = new MySqlCommand("DELETE FROM tipi WHERE ID=?id");
                        command2.Parameters.AddWithValue("?id", righeDataGrid.SelectedRows[0].Cells["id"].Value.ToString());
                        database.delete(command2);
                    }

                    righeDataGrid.Rows.Remove(righeDataGrid.SelectedRows[0]);

                    return;
            }

            // A row that holds data needs confirmation. The database delete happens now, not on
            // save, and insert is set so that closing still prompts.
            DialogResult z = MessageBox.Show(Resources.elenchiEditCancellaSelezione, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (z == DialogResult.Yes) {
                if (righeDataGrid.SelectedRows[0].Cells["id"].Value.ToString().Length != 0) {
                    MySqlCommand command2 = new MySqlCommand("DELETE FROM tipi WHERE ID=?id");
                    command2.Parameters.AddWithValue("?id", righeDataGrid.SelectedRows[0].Cells["id"].Value.ToString());
                    database.delete(command2);
                }

                righeDataGrid.Rows.Remove(righeDataGrid.SelectedRows[0]);
                insert = true;
            }
        }

        /// <summary>
        /// Chiudi, Esc through CancelButton and the title bar all reach this handler; answering No
        /// keeps the form open.
        /// </summary>
        private void ElenchiEdit_FormClosing(object sender, FormClosingEventArgs e) {
            if (insert) {
                DialogResult result = MessageBox.Show(Resources.exitUnsaved, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (result == DialogResult.No)
                    e.Cancel = true;
            }
        }

        private void salvaButton_Click(object sender, EventArgs e) {
            error.Clear();

            // Walks backwards because removing a row shifts the rows after it. Example: rows 0 to
            // 3 with row 1 blank. Backwards visits 3, 2, 1 (removed), 0. Forwards would remove 1
            // and then skip the old row 2, which has moved into index 1.
            for (int i = righeDataGrid.Rows.Count - 1; i >= 0; i--) {
                if (formType == Type.VACCINAZIONI)
                    if ((righeDataGrid.Rows[i].Cells["nome"].Value == null || righeDataGrid.Rows[i].Cells["nome"].Value.ToString().Length == 0)) {
                        if (righeDataGrid.Rows[i].Cells["id"].Value.ToString().Length != 0) {
                            MySqlCommand command2 = new MySqlCommand("DELETE FROM tipi WHERE ID=?id");
                            command2.Parameters.AddWithValue("?id", righeDataGrid.Rows[i].Cells["id"].Value.ToString());
                            database.delete(command2);
                        }

                        righeDataGrid.Rows.Remove(righeDataGrid.Rows[i]);
                    }

                if (formType == Type.GIUSTIFICAZIONI)
                    if ((righeDataGrid.Rows[i].Cells["nome"].Value == null || righeDataGrid.Rows[i].Cells["nome"].Value.ToString().Length == 0) &&
                            (righeDataGrid.Rows[i].Cells["codice"].Value == null || righeDataGrid.Rows[i].Cells["codice"].Value.ToString().Length == 0)) {

                        if (righeDataGrid.Rows[i].Cells["id"].Value.ToString().Length != 0) {
                            MySqlCommand command2 = new MySqlCommand("DELETE FROM tipi WHERE ID=?id");
                            command2.Parameters.AddWithValue("?id", righeDataGrid.Rows[i].Cells["id"].Value.ToString());
                            database.delete(command2);
                        }

                        righeDataGrid.Rows.Remove(righeDataGrid.Rows[i]);
                }
            }

            // The blank rows are gone at this point. A justification row with only one of Nome and
            // Codice filled makes h false. For vaccinations h stays true, because every empty-name
            // row was removed above.
            Boolean h = true;

            if (formType == Type.GIUSTIFICAZIONI)
                foreach (DataGridViewRow row in righeDataGrid.Rows) {
                    if (row.Cells["nome"].Value == null || row.Cells["nome"].Value.ToString().Length == 0
                            || row.Cells["codice"].Value == null || row.Cells["codice"].Value.ToString().Length == 0) {
                        h = false;
                    }
                }

            if (h == false) {
                error.SetIconAlignment(righeDataGrid, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(righeDataGrid, 7);
                error.SetError(righeDataGrid, "I campi \"Nome\" e \"Codice\" sono obbligatori");

                MessageBox.Show(Resources.elenchiEditGiustCampiObbligatori, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Boolean ok = true;

            // Compares every pair of rows and skips a row paired with itself; two vaccinations
            // with the same name set ok to false. Justifications need both name and code to match,
            // so ("Malattia", "M") and ("Malattia", "MA") pass.
            if (formType == Type.VACCINAZIONI) {
                foreach (DataGridViewRow row in righeDataGrid.Rows) {
                    foreach (DataGridViewRow row2 in righeDataGrid.Rows) {
                        if (row.Cells["nome"].Value.ToString().CompareTo(row2.Cells["nome"].Value.ToString()) == 0 && (row != row2)) {
                            ok = false;
                        }
                    }
                }
            }

            if (formType == Type.GIUSTIFICAZIONI) {
                foreach (DataGridViewRow row in righeDataGrid.Rows) {
                    foreach (DataGridViewRow row2 in righeDataGrid.Rows) {
                        if (row.Cells["nome"].Value.ToString().CompareTo(row2.Cells["nome"].Value.ToString()) == 0
                                && row.Cells["codice"].Value.ToString().CompareTo(row2.Cells["codice"].Value.ToString()) == 0 && (row != row2)) {
                            ok = false;
                        }
                    }
                }
            }

           
            if (ok == false) {
                error.SetIconAlignment(righeDataGrid, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(righeDataGrid, 7);
                error.SetError(righeDataGrid, "Una o più righe dell'elenco sono uguali");

                MessageBox.Show(Resources.elenchiEditRigheMultipleError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A row with an ID updates its existing tipi entry. A row with an empty id is inserted
            // with a null first column and the tipo string for the list type, so the next Load's
            // query finds it.
            foreach (DataGridViewRow row in righeDataGrid.Rows) {
                if (row.Cells["id"].Value.ToString().Length != 0) {
                    MySqlCommand command = new MySqlCommand("UPDATE tipi SET nome=?nome WHERE ID=?id");
                    command.Parameters.AddWithValue("?id", row.Cells["id"].Value.ToString());

                    if (formType == Type.VACCINAZIONI)
                        command.Parameters.AddWithValue("?nome", row.Cells["nome"].Value.ToString());

                    // Builds the same g/e/n/c string that Load splits back into name and code.
                    if (formType == Type.GIUSTIFICAZIONI)
                        command.Parameters.AddWithValue("?nome", "<g>" +
                            "<e>" +
                                "<n>" + row.Cells["nome"].Value.ToString() + "</n>" +
                                "<c>" + row.Cells["codice"].Value.ToString() + "</c>" +
                            "</e>" +
                            "</g>");

                    database.update(command);
                    
                } else {

                    MySqlCommand command = new MySqlCommand("INSERT INTO tipi VALUE(null, ?tipo, ?nome)");

                    if (formType == Type.VACCINAZIONI) {
                        command.Parameters.AddWithValue("?tipo", "Vaccinazione");
                        command.Parameters.AddWithValue("?nome", row.Cells["nome"].Value.ToString());
                    }

                    if (formType == Type.GIUSTIFICAZIONI) {
                        command.Parameters.AddWithValue("?tipo", "Giustificazione");
                        command.Parameters.AddWithValue("?nome", "<g>" +
                            "<e>" +
                                "<n>" + row.Cells["nome"].Value.ToString() + "</n>" +
                                "<c>" + row.Cells["codice"].Value.ToString() + "</c>" +
                            "</e>" + 
                        "</g>");
                    }

                    database.insert(command);
                }
                
            }

            // Cleared before Close so that FormClosing does not prompt about changes that were
            // just written.
            insert = false;
            this.Close();
            
        }

        /// <summary>
        /// Attaches a KeyUp handler to the cell's editing control each time editing starts, so
        /// releasing any key while editing a cell marks the form as changed.
        /// </summary>
        private void righeDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            e.Control.KeyUp += new KeyEventHandler(righeDataGridView_KeyUp);
        }

        private void righeDataGridView_KeyUp(object sender, KeyEventArgs e) {
            insert = true;
        }
        
    }
}
