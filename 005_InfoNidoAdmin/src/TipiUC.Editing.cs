/*
 * Lists the tipi rows of one category in a grid and lets the user filter, add, rename and delete
 * them. setDatabase must run before setTipo, which maps the chosen Tipo to a tipo column value,
 * loads the rows through database.getResult and binds listaResult to the grid. Later reloads go
 * through updateTipo or searchTipo, depending on whether the search box shows its gray
 * placeholder. Changes are written back with database.saveResult, and the ricerca flag stops
 * SelectionChanged from refreshing the edit panel while rows are reloaded or deleted. The edit
 * panel is shown or hidden by resizing the grid, unless setFixed pins it open and turns off row
 * dragging.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace InfoNido_Admin {
    public partial class TipiUC : UserControl {
        InfoNido.InfoNidoDB database;
        /// <summary>
        /// Result bound to the grid; new rows and deletions are made in its dataTable and written
        /// back through it.
        /// </summary>
        InfoNido.InfoNidoResult listaResult;
        /// <summary>
        /// A 1x1 pixel box around the mouse-down point; a drag starts once the pointer leaves it,
        /// and Rectangle.Empty means there is no drag source.
        /// </summary>
        System.Drawing.Rectangle dragBoxSrc;
        /// <summary>
        /// Grid row under the last mouse-down, or -1 when the click hit no row.
        /// </summary>
        int rowIndexSrc;
        /// <summary>
        /// Set after a drag starts so that only one DoDragDrop runs per press of the left button;
        /// it is cleared when a mouse move arrives without that button held.
        /// </summary>
        bool lastLeftMouseButtonState;
        Tipo tipo;
        /// <summary>
        /// Value stored in the tipo column for the current category; it is used in the queries and
        /// written into new rows.
        /// </summary>
        String tipoString;
        /// <summary>
        /// True while rows are reloaded or deleted, so tipiDGView_SelectionChanged skips
        /// updateModifica.
        /// </summary>
        private bool ricerca;
        /// <summary>
        /// Cleared by setFixed; while it is false, the mouse and drag handlers start no drag.
        /// </summary>
        private bool enableDragDrop = true;

        public TipiUC() {
            InitializeComponent();
            // Mono's grid builds its bound columns again when its handle is made (first display),
            // showing ID and tipo again: under Mono the handle is made before the list is filled.
            if (Type.GetType("Mono.Runtime") != null) { IntPtr h = tipiDGView.Handle; }
            System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
            toolTip1.IsBalloon = false;
            toolTip1.ToolTipIcon = ToolTipIcon.None;
            // Set up the ToolTip text for the control.
            toolTip1.SetToolTip(this.editButton, "Visualizza/nascondi pannello di modifica");
            // Starts with the edit panel collapsed: at the designer height of 500 the grid gets
            // 447 pixels, and the toggle button sits at y 482 on the bottom edge and shows the up
            // arrow.
            this.tipiDGView.Size = new System.Drawing.Size(tipiDGView.Size.Width, this.Size.Height - 53);
            this.editButton.Location = new Point(this.editButton.Location.X, this.Size.Height - 18);
            this.editButton.Image = InfoNido_Admin.Properties.Resources.su_h10;
            this.infoLabel.Text = "Modifica la voce selezionata";
        }

        /// <summary>
        /// Keeps the reference even when isConnect fails; only an error box is shown, so later
        /// queries still go to this object.
        /// </summary>
        public void setDatabase(InfoNido.InfoNidoDB db) {
            database = db;
            if (!database.isConnect()) {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.databaseConnectionError, "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }

        /// <summary>
        /// Pins the edit panel open: the grid shrinks to the control height minus 160 (340 at 500,
        /// so it ends at y 369, just above the panel at y 375), the toggle button is hidden and row
        /// dragging is turned off.
        /// </summary>
        public void setFixed() {
            this.tipiDGView.Size = new System.Drawing.Size(tipiDGView.Size.Width, this.Size.Height - 160);
            this.editButton.Enabled = false;
            this.editButton.Visible = false;
            this.editPanel.Visible = true;
            this.enableDragDrop = false;
        }
        
        /// <summary>
        /// Needs setDatabase first, since it queries database at once. Each Tipo maps to a singular
        /// value, e.g. Tipo.Spuntini to "Spuntino", and the rows come back ordered by nome.
        /// </summary>
        public void setTipo(Tipo selectTipo) {
            tipo = selectTipo;
            // trasforma il Tipo nella relativa tabella 
            switch (tipo) {
                case Tipo.Alimenti: { tipoString = "Alimento"; break; }
                case Tipo.Attivita: { tipoString = "Attivita"; break; }
                case Tipo.Spuntini: { tipoString = "Spuntino"; break; }
                case Tipo.Scariche: { tipoString = "Scarica"; break; }
            }
            MySql.Data.MySqlClient.MySqlCommand c = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM tipi WHERE tipo=?tipo ORDER BY nome");
            c.Parameters.AddWithValue("?tipo", tipoString);
            listaResult = database.getResult(c);
            tipiDGView.DataSource = listaResult.dataTable;
            //faccio scomparire le colonne che non mi interessano
            tipiDGView.Columns["ID"].Visible = false;
            tipiDGView.Columns["tipo"].Visible = false;
            // Clearing the selection before updateModifica leaves the edit field empty and
            // disabled until the user picks a row.
            deSelTipi();
            updateModifica();
        }

        /// <summary>
        /// Reloads all rows of the current category and rebinds the grid to a new listaResult; both
        /// columns are hidden again because the new table brings new grid columns.
        /// </summary>
        private void updateTipo() {
            MySql.Data.MySqlClient.MySqlCommand c = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM tipi WHERE tipo=?tipo ORDER BY nome");
            c.Parameters.AddWithValue("?tipo", tipoString);
            listaResult = database.getResult(c);
            tipiDGView.DataSource = listaResult.dataTable;
            tipiDGView.Columns["ID"].Visible = tipiDGView.Columns["tipo"].Visible = false;
        }

        /// <summary>
        /// Same reload but filtered: the search text is wrapped in % so LIKE matches it anywhere in
        /// nome, e.g. "pa" finds both "pane" and "zuppa".
        /// </summary>
        private void searchTipo() {
            MySql.Data.MySqlClient.MySqlCommand c = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM tipi WHERE tipo=?tipo AND nome LIKE ?nome ORDER BY nome");
            c.Parameters.AddWithValue("?tipo", tipoString);
            c.Parameters.AddWithValue("?nome", "%" + searchTBox.Text + "%");
            listaResult = database.getResult(c);
            tipiDGView.DataSource = listaResult.dataTable;
            tipiDGView.Columns["ID"].Visible = tipiDGView.Columns["tipo"].Visible = false;
        }

        /// <summary>
        /// Acts only in rename mode; in new mode the edit field is left alone. One selected row
        /// fills the field with its nome, several rows leave only delete active, and none disables
        /// both.
        /// </summary>
        private void updateModifica() {
            if (modificaRButton.Checked) {
                //se è selezionato un tipo allora abilito il campo di inserimento e riempo il campo con il tipo selezionato
                if (tipiDGView.SelectedRows.Count == 1) {
                    try {
                        editTBox.Enabled = true;
                        editTBox.Text = (String)((DataRowView)tipiDGView.SelectedRows[0].DataBoundItem)["nome"];
                        eliminaButton.Enabled = true;
                    } catch (System.Data.DeletedRowInaccessibleException) {
                        editTBox.Text = "";
                        editTBox.Enabled = false;
                        eliminaButton.Enabled = false;
                    }
                } else if (tipiDGView.SelectedRows.Count > 1) {
                    editTBox.Text = "";
                    editTBox.Enabled = false;
                    eliminaButton.Enabled = true;
                } else {
                    editTBox.Text = "";
                    editTBox.Enabled = false;
                    eliminaButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Both branches focus the grid; when rows exist but none is selected, the selection is
        /// also cleared after focusing.
        /// </summary>
        private void focusTipiDGView() {
            //se la griglia non ha il focus e non ci sono righe selezionate allora seleziona la prima
            if (tipiDGView.Rows.Count > 0 && tipiDGView.SelectedRows.Count == 0) {
                tipiDGView.Focus();
                deSelTipi();
            } else {
                tipiDGView.Focus();
            }
        }

        public void deSelTipi() {
            tipiDGView.ClearSelection();
        }

        private void salvaButton_Click(object sender, EventArgs e) {
            // fa prendere il focus a tipiDGView così che il controllo SelectedRows[0] quando non funzione la ricerca
            focusTipiDGView();

            // New mode rejects the name when a row with the same nome and tipo already exists;
            // otherwise it appends a row to listaResult and saves it.
            if (nuovoRButton.Checked) {
                // controlla che non ci siano tipi che hanno lo stesso nome di quello inserito
                MySql.Data.MySqlClient.MySqlCommand cm = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM tipi WHERE nome=?nome AND tipo=?tipo");
                cm.Parameters.AddWithValue("?nome", editTBox.Text);
                cm.Parameters.AddWithValue("?tipo", tipoString);
                InfoNido.InfoNidoResult tmpResult = database.getResult(cm);
                if (tmpResult.dataTable.Rows.Count > 0) {
                    MessageBox.Show("In archivio è già presente una voce con lo stesso nome.", "Errore nell'inserimento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    // aggiunge un tipo vuoto
                    object[] newT = new object[3];

                    // Rows.Add fills columns by position, so slot 0 (ID) stays null and this
                    // relies on tipo and nome being the second and third columns of the tipi
                    // result.
                    newT[1] = tipoString;
                    newT[2] = editTBox.Text;

                    listaResult.dataTable.Rows.Add(newT);

                    if (database.saveResult(listaResult) != InfoNido.InfoNidoDB.SaveResultStatus.OK) {
                        MessageBox.Show("Errore durante la memorizzazione nel database", "Errore nel database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        // svuota edit text
                        editTBox.Text = "";
                        // ricarica tipi
                        if (searchTBox.ForeColor.Equals(SystemColors.GrayText)) {
                            updateTipo();
                        } else {
                            searchTipo();
                        }
                        // deseleziona tutti i tipi
                        deSelTipi();
                        // mette il focus nell'editBox così da continuare ad inserire tipi
                        editTBox.Focus();
                    }
                }
            } else {
                // controlla che non ci siano tipi che hanno lo stesso nome di quello inserito
                MySql.Data.MySqlClient.MySqlCommand cm = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM tipi WHERE nome=?nome");
                cm.Parameters.AddWithValue("?nome", editTBox.Text);
                InfoNido.InfoNidoResult tmpResult = database.getResult(cm);
                if (tmpResult.dataTable.Rows.Count > 0) {
                    MessageBox.Show("In archivio è già presente una voce con lo stesso nome.", "Errore nella modifica", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    // prende l'ID della riga da modificare
                    UInt32 id = (UInt32)((DataRowView)tipiDGView.SelectedRows[0].DataBoundItem)["ID"];

                    // ricarca solo la row con l'ID presente
                    cm = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM tipi WHERE ID=?ID");
                    cm.Parameters.AddWithValue("?ID", id);
                    tmpResult = database.getResult(cm);

                    // Only the freshly loaded single row is changed and saved, not the row in
                    // listaResult, which the reload below replaces.
                    tmpResult.dataTable.Rows[0]["nome"] = editTBox.Text;

                    if (database.saveResult(tmpResult) != InfoNido.InfoNidoDB.SaveResultStatus.OK) {
                        MessageBox.Show("Errore durante la memorizzazione nel database", "Errore nel database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        // ricarica tipi
                        if (searchTBox.ForeColor.Equals(SystemColors.GrayText)) {
                            updateTipo();
                        } else {
                            searchTipo();
                        }
                        // deseleziona tutti i tipi
                        deSelTipi();
                        // seleziona la riga modificata. è corretto chè non ci sono bind tra listaResult.dataTable e tipiDGView.sourcedata
                        int testIndex;
                        // Walks the listaResult rows by grid index, which assumes the grid rows
                        // follow the table's order; when the search filter hides the renamed row,
                        // nothing is selected and focus falls back to the grid.
                        for (testIndex = 0; testIndex < tipiDGView.Rows.Count; testIndex++)
                            if (id.CompareTo(((UInt32)listaResult.dataTable.Rows[testIndex]["ID"])) == 0) {
                                tipiDGView.Rows[testIndex].Selected = true;
                                editTBox.Focus();
                            }
                        if (!editTBox.Enabled || !editTBox.Focused) {
                            focusTipiDGView();                    
                        }
                    }
                }
            }
        }

        private void eliminaButton_Click(object sender, EventArgs e) {
            // Raised so that SelectionChanged does not run updateModifica while the deleted rows
            // leave the grid.
            ricerca = true;
            if (tipiDGView.SelectedRows.Count > 0) {
                // Goes from the last selected row back to the first; Delete marks each DataRow,
                // and saveResult below writes the deletions to the database.
                for (int i = tipiDGView.SelectedRows.Count - 1; i >= 0; i--) {
                    // The grid row's own DataRow is deleted (Mono's grid does not remove bound rows).
                    ((System.Data.DataRowView)tipiDGView.SelectedRows[i].DataBoundItem).Row.Delete();
                }
            }
            focusTipiDGView();
            ricerca = false;
            if (database.saveResult(listaResult) != InfoNido.InfoNidoDB.SaveResultStatus.OK) {
                MessageBox.Show("Errore durante l'eliminazione nel database", "Errore nel database", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                // After a successful save, an empty selection disables the edit field and the
                // delete button.
                if (tipiDGView.SelectedRows.Count == 0) {
                    eliminaButton.Enabled = false;
                    editTBox.Text = "";
                    editTBox.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Toggles the panel. Opening gives the grid the height minus 184 and puts the button at
        /// the height minus 149 (316 and 351 at 500, as in the designer); closing restores 447 and
        /// 482, as in the constructor.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e) {
            if (!editPanel.Visible) {
                this.tipiDGView.Size = new System.Drawing.Size(tipiDGView.Size.Width, this.Size.Height - 184);
                this.editButton.Location = new Point(this.editButton.Location.X, this.Size.Height - 149);
                this.editButton.Image = InfoNido_Admin.Properties.Resources.giu_h10;
                this.editPanel.Visible = true;
                // Focus goes to the edit field only when updateModifica left it enabled.
                if (editTBox.Enabled) {
                    editTBox.Focus();
                } else {
                    focusTipiDGView();
                }
            } else {
                this.tipiDGView.Size = new System.Drawing.Size(tipiDGView.Size.Width, this.Size.Height - 53);
                this.editButton.Location = new Point(this.editButton.Location.X, this.Size.Height - 18);
                this.editButton.Image = InfoNido_Admin.Properties.Resources.su_h10;
                this.editPanel.Visible = false;
                focusTipiDGView();
            }
        }

        /// <summary>
        /// The two radio buttons share the group box, so this runs on every mode switch. Rename
        /// mode refills the field from the selection; new mode enables an empty field, whose
        /// TextChanged then turns save off, and hides delete.
        /// </summary>
        private void modificaRButton_CheckedChanged(object sender, EventArgs e) {
            if (modificaRButton.Checked) {
                updateModifica();
                infoLabel.Text = "Modifica la voce selezionata";
                eliminaButton.Visible = true;
                if (editTBox.Enabled) {
                    editTBox.Focus();
                }
            } else {
                editTBox.Enabled = true;
                editTBox.Text = "";
                infoLabel.Text = "Inserisci una nuova voce";
                eliminaButton.Visible = false;
                editTBox.Focus();
            }
        }

        /// <summary>
        /// Save is enabled only for non-empty text; in rename mode the text must also differ from
        /// the selected row's nome, e.g. editing "pane" and typing it back as "pane" turns save off
        /// again.
        /// </summary>
        private void editTBox_TextChanged(object sender, EventArgs e) {
            if (!modificaRButton.Checked) {
                // se inserisco testo allora abilito salva
                if (editTBox.Text.Length > 0) {
                    salvaButton.Enabled = true;
                } else {
                    salvaButton.Enabled = false;
                }
            } else {
                // se inserisco testo allora abilito salva solo se il testo è diverso da quello già in archivio per modifica
                if (editTBox.Text.Length > 0) {
                    // Reading SelectedRows[0] needs a selected row; updateModifica empties the
                    // text whenever none is selected, and that path takes the empty-text branch.
                    if (editTBox.Text.CompareTo(((DataRowView)tipiDGView.SelectedRows[0].DataBoundItem)["nome"]) == 0) {
                        salvaButton.Enabled = false;
                    } else {
                        salvaButton.Enabled = true;
                    }
                } else {
                    salvaButton.Enabled = false;
                }
            }
            // NotifyDefault only changes how the button is drawn, marking it as the default; Enter
            // itself is handled in editTBox_KeyPress.
            if (salvaButton.Enabled) {
                salvaButton.NotifyDefault(true);
            } else {
                salvaButton.NotifyDefault(false);
            }
        }

        private void editTBox_KeyPress(object sender, KeyPressEventArgs e) {
            // (char)13 is the carriage return sent by the Enter key; PerformClick does nothing
            // while save is disabled.
            if (e.KeyChar.CompareTo((char)13) == 0) {
                salvaButton.PerformClick();
            }
        }

        private void searchTBox_TextChanged(object sender, EventArgs e) {
            // The gray color marks the placeholder, so text set together with it, as in
            // searchTBox_Validated, runs no query.
            if (searchTBox.ForeColor.Equals(SystemColors.GrayText)) {
                return;
            }
            deSelTipi();
            // Empty text reloads the full list and any other text runs the LIKE filter; ricerca
            // keeps each rebind from refreshing the edit panel, and the selection is cleared after
            // it.
            ricerca = true;
            if (searchTBox.Text.Length == 0) {
                updateTipo();
                deSelTipi();
            } else {
                searchTipo();
                deSelTipi();
            }
            ricerca = false;
        }

        private void searchTBox_Validated(object sender, EventArgs e) {
            //se il testo della ricerca è vuoto allora lo rimetto a GrayText
            if (searchTBox.Text.Length == 0) {
                // ForeColor is set before Text, so the TextChanged that follows sees gray and
                // returns early.
                searchTBox.ForeColor = SystemColors.GrayText;
                searchTBox.Text = "Ricerca...";
            }
        }

        private void searchTBox_Enter(object sender, EventArgs e) {
            //se il testo della ricerca ha il colore del Gray cancella tutto il testo e setta il colore del testo a black   
            if (searchTBox.ForeColor.Equals(SystemColors.GrayText)) {
                // ForeColor is switched first, so clearing the text fires TextChanged with empty
                // text and reloads the full list.
                searchTBox.ForeColor = SystemColors.WindowText;
                searchTBox.Text = "";
            }
        }

        private void tipiDGView_SelectionChanged(object sender, EventArgs e) {
            if (!ricerca) {
                updateModifica();
            }
        }

        private void tipiDGView_MouseDown(object sender, MouseEventArgs e) {
            // HitTest gives -1 when the click lands on no row, e.g. the empty area under the last
            // row, and that clears the selection.
            rowIndexSrc = (this.tipiDGView.HitTest(e.X, e.Y).RowIndex);

            if (rowIndexSrc == -1) {
                deSelTipi();
            }

            if (enableDragDrop) {
                if (rowIndexSrc != -1) {
                    // Remember the point where the mouse down occurred. 
                    // The DragSize indicates the size that the mouse can move 
                    // before a drag event should be started.                
                    dragBoxSrc = new Rectangle(new Point(e.X, e.Y), new Size(1, 1));
                } else {
                    // Reset the rectangle if the mouse is not over an item in the ListBox.
                    dragBoxSrc = Rectangle.Empty;
                }
            }
        }

        private void tipiDGView_MouseMove(object sender, MouseEventArgs e) {
            if (enableDragDrop) {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
                    // The flag keeps a button that is still held from starting a second drag after
                    // the first DoDragDrop returns.
                    if (!lastLeftMouseButtonState && dragBoxSrc != Rectangle.Empty &&
                        !dragBoxSrc.Contains(e.X, e.Y)) {
                        // Proceed with the drag-and-drop, passing in the list item. ////effetto DRAG
                        tipiDGView.DoDragDrop(tipiDGView.Rows[rowIndexSrc], DragDropEffects.All);
                        lastLeftMouseButtonState = true;
                    }
                } else {
                    lastLeftMouseButtonState = false;
                }
            }
        }

        private void tipiDGView_DragOver(object sender, DragEventArgs e) {
            if (enableDragDrop) {
                // Marks the drag as a move so the cursor shows it; AllowDrop is set on the grid in
                // the designer.
                e.Effect = DragDropEffects.Move;
            }
        }

    }
}
