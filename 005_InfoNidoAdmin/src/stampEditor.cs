/*
 * Edits one print template inside a user control. setNew or setModify loads the RTF body, title,
 * sheet options and sede assignments into the controls; user edits set the shared modify flag;
 * saveModify then writes the result either back through the loaded InfoNidoResult row or as a new
 * INSERT into stampe. The toolbar handlers restyle the RtfBox selection one character at a time
 * and set editingState so RtfBox_SelectionChanged does not resync the toolbar partway through.
 * Otherwise SelectionChanged copies the caret's font, alignment and color into the buttons.
 * Dropping a DragElement inserts, at the caret, an RTF fragment read from a file.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using InfoNido;
using InfoAsiloComponents;
using MySql.Data.MySqlClient;
using InfoAsiloStamp;


namespace InfoNido_Admin
{
    public partial class stampEditor : UserControl
    {
        /// <summary>
        /// Caption used by every MessageBox this control shows.
        /// </summary>
        private const string titoloForm = "Template di stampa";
        private InfoNidoDB database = null;
        /// <summary>
        /// Selects which branch saveModify and delStampa take. Because New is 0, a freshly built
        /// control is in New mode until setModify is called.
        /// </summary>
        public enum Form_Mode
        {
            New = 0,
            Modify,
        }
        /// <summary>
        /// Set only by setNew and setModify.
        /// </summary>
        private Form_Mode form_mode;
        /// <summary>
        /// Set by setTipoAsilo. Written into the asilo column when a new template is inserted.
        /// </summary>
        private string asiloString;
        /// <summary>
        /// Result set holding the template being edited. selectedRowIndex picks its row, and
        /// saveModify and delStampa persist changes through database.saveResult on this whole set.
        /// </summary>
        private InfoNidoResult stampListResult;
        private int selectedRowIndex;
        /// <summary>
        /// newCategoria and newTipo hold the category and type passed to setNew. The New branch of
        /// saveModify uses them in place of a loaded row.
        /// </summary>
        private string newCategoria;
        private string newTipo;
        /// <summary>
        /// True once the RTF text, the title or one of the three option combos changes. setNew and
        /// setModify clear it as their last step, and a successful save or delete clears it too.
        /// </summary>
        private bool modify;
        /// <summary>
        /// True while a bold, italic or underline click is rewriting the selection, so
        /// RtfBox_SelectionChanged ignores the selection moves those loops cause.
        /// </summary>
        private bool editingState;

        public stampEditor()
        {
            InitializeComponent();

            // Without sedi support, the sede selector and its label are hidden.
            if (!SediUtils.sediEnable)
            {
                sediBox.Visible = false;
                sedeTitoloLabel.Visible = false;
            }

            // Turning off EnableAutoDragDrop leaves drops entirely to RtfBox_DragOver and
            // RtfBox_DragDrop, which accept only DragElement data.
            RtfBox.AllowDrop = true;
            RtfBox.DragDrop += new DragEventHandler(RtfBox_DragDrop);
            RtfBox.DragOver += new DragEventHandler(RtfBox_DragOver);
            RtfBox.EnableAutoDragDrop = false;
        }


        /// <summary>
        /// Passes the same database to the list options control and the sede selector, which
        /// saveModify and the setters use through their own calls.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            opzElencoBambini.setDatabase(database);
            sediBox.setDatabase(database);
        }

        public void setTipoAsilo(string tipoAsilo)
        {
            this.asiloString = tipoAsilo;
            editorElement.setTipoAsilo(tipoAsilo);
            opzElencoBambini.setTipoAsilo(tipoAsilo);
        }

        /// <summary>
        /// Loads row index of result for editing. Order matters: the text and combo assignments
        /// below fire Box_TextChanged and ComboBox_SelectedIndexChanged, so modify is cleared only
        /// at the end.
        /// </summary>
        public void setModify(InfoNidoResult result, int index)
        {
            form_mode = Form_Mode.Modify;
            stampListResult = result;
            selectedRowIndex = index;
            DataRow stampaRow = stampListResult.dataTable.Rows[selectedRowIndex];


            // Clearing first means nothing from the previously edited template stays behind before
            // the stored RTF is assigned.
            RtfBox.Clear();
            // A Bambini list template shows the list options above the editor, so the editor panel
            // moves down to Y 284. Any non-list template hides the options and puts the panel back
            // at Y 24. stampEditor_SizeChanged compares against exactly these two Y values.
            if (stampaRow["tipo"].ToString().CompareTo("Elenco") == 0)
            {
                switch (stampaRow["categoria"].ToString())
                {
                    case "Bambini":
                        opzElencoBambini.setModify(stampaRow["elencoXML"].ToString());
                        opzElencoBambini.Visible = true;
                        panel.Location = new System.Drawing.Point(9, 284);
                        break;
                }
            }
            else
            {
                opzElencoBambini.Visible = false;
                panel.Location = new System.Drawing.Point(9, 24);
            }
            RtfBox.Rtf = stampaRow["rtf"].ToString();

            // Runs after the RTF is loaded, so the toolbar starts from its defaults until the
            // first selection change resyncs it.
            resetToolStrip();
            RtfBox.Focus();


            titoloTBox.Text = stampaRow["nome"].ToString();

            setElement(stampaRow["categoria"].ToString(), stampaRow["tipo"].ToString());

            // The enum values are cast straight to combo indexes, so the item order in each combo
            // must match its enum. saveModify casts the indexes back the same way.
            orientamentoCBox.SelectedIndex = (int)AttributiStampUtils.getOrientamentoFoglio(stampaRow["attributi"].ToString());
            formatoBoxCBox.SelectedIndex = (int)AttributiStampUtils.getFormatoBox(stampaRow["attributi"].ToString());
            pieDiPaginaCBox.SelectedIndex = (int)AttributiStampUtils.getPieDiPagina(stampaRow["attributi"].ToString());

            // Binds the sede selector to this template's ID in the stampe table.
            sediBox.setParam(SediBoxUtils.TipoTabella.Stampe, stampaRow["ID"].ToString());


            modify = false;
        }
        /// <summary>
        /// Prepares an empty template of the given category and type. Nothing is written to the
        /// database until saveModify runs in New mode.
        /// </summary>
        public void setNew(string categoria, string tipo)
        {
            form_mode = Form_Mode.New;
            newCategoria = categoria;
            newTipo = tipo;

            RtfBox.Clear();
            if (tipo.CompareTo("Elenco") == 0)
            {
                switch (categoria)
                {
                    case "Bambini":
                        opzElencoBambini.setNew();
                        opzElencoBambini.Visible = true;
                        panel.Location = new System.Drawing.Point(9, 284);
                        break;
                }
            }
            else
            {
                opzElencoBambini.Visible = false;
                panel.Location = new System.Drawing.Point(9, 24);
            }
            resetToolStrip();
            RtfBox.Focus();

            titoloTBox.Text = "";
            // Index 0 is the first item of each combo: Verticale, Nessuno and Nessuno.
            orientamentoCBox.SelectedIndex = 0;
            formatoBoxCBox.SelectedIndex = 0;
            pieDiPaginaCBox.SelectedIndex = 0;

            // No template ID exists yet. saveModify gives the sede selector the real ID with
            // replaceRifID after the insert.
            sediBox.setParam(SediBoxUtils.TipoTabella.Stampe, true);

            setElement(categoria, tipo);


            modify = false;
        }

        /// <summary>
        /// Reports unsaved changes. It also counts a modified list options control when that
        /// control is visible, and pending sede inserts from sediBox.Insert.
        /// </summary>
        public bool getModifyState()
        {
            if (opzElencoBambini.Visible && opzElencoBambini.Modify)
                return true;

            return (modify || sediBox.Insert);
        }

        /// <summary>
        /// Persists the template and returns true on success or when there was nothing to save. It
        /// returns false after showing a message when validation, the list options check or the
        /// database write fails.
        /// </summary>
        public bool saveModify()
        {
            /* MODIFY */
            if (form_mode == Form_Mode.Modify)
            {
                /* setto il modificato, ritorno se non modificato */
                if (!getModifyState())
                    return true;

                /* prende il corrente item selezionato */
                DataRow row = stampListResult.dataTable.Rows[selectedRowIndex];

                /* controllo se il campo titoloTbox e` vuoto */
                if (titoloTBox.Text.Length == 0)
                {
                    // Validation messages are shown before the wait window opens, so returning
                    // here leaves nothing to close.
                    MessageBox.Show(Properties.Resources.stampeTitoloEmpty, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                /* controllo se non ci sono titoli doppi */
                foreach (DataRow checkRow in stampListResult.dataTable.Rows)
                {
                    // Checks the title against every other row in the loaded result set using
                    // CompareTo, a culture-sensitive and case-sensitive comparison. The edited row
                    // itself is skipped, so keeping the same title passes.
                    if (!checkRow.Equals(row) && titoloTBox.Text.CompareTo(checkRow["nome"].ToString()) == 0)
                    {
                        MessageBox.Show(Properties.Resources.stampeTitoloDuplicate, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                // Stays null unless the template is a Bambini list, for which ctrlElenco must
                // first approve the options and getElencoXML supplies the XML.
                string elencoXML = null;
                /* controllo dei campi */
                if (row["tipo"].ToString().CompareTo("Elenco") == 0)
                {
                    switch (row["categoria"].ToString())
                    {
                        case "Bambini":
                            if (!opzElencoBambini.ctrlElenco())
                                return false;
                            elencoXML = opzElencoBambini.getElencoXML();
                            break;
                    }

                }

                // The wait window is shown and repainted right away, so it appears before the
                // synchronous save blocks the UI thread.
                Attesa attesa = new Attesa();
                /* setto la visibilita` di attesa */
                attesa.Show();
                attesa.Refresh();

                /* modifichiamo lo stato della riga, prima il nome */
                row["nome"] = titoloTBox.Text;

                /* poi l'rtf */
                row["rtf"] = editorElement.imageAdjust(row["categoria"].ToString(), row["tipo"].ToString(), RtfBox.Rtf);

                /* poi il xml, se disponibile */
                row["elencoXML"] = elencoXML;

                /* poi gli attributi */
                row["attributi"] = AttributiStampUtils.setFormatoBox(row["attributi"].ToString(), (FormatoBox)formatoBoxCBox.SelectedIndex);
                // Each attribute setter takes the string returned by the previous call, so all
                // three settings build up in the one attributi value.
                row["attributi"] = AttributiStampUtils.setOrientamentoFoglio(row["attributi"].ToString(), (OrientamentoFoglio)orientamentoCBox.SelectedIndex);
                row["attributi"] = AttributiStampUtils.setPieDiPagina(row["attributi"].ToString(), (PieDiPagina)pieDiPaginaCBox.SelectedIndex);

                /* modifichiamo il db */
                InfoNidoDB.SaveResultStatus s = database.saveResult(stampListResult);
                // The row has already been changed in memory at this point. On failure the message
                // is shown and the wait window closed before returning false.
                if (s != InfoNidoDB.SaveResultStatus.OK)
                { 
                    MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    attesa.Close();
                    return false;
                }

                // Sede assignments are saved only after the template row itself has been stored
                // successfully.
                sediBox.saveToDB();

                /* resettiamo l'attesa */
                attesa.Close();

                /* tutto e` andato bene */
                modify = false;
                // Clearing modify makes getModifyState return false afterwards, apart from any
                // still-pending sede or list option state.
                return true;
            }
            /* INSERT*/
            else if(form_mode == Form_Mode.New)
            {
                /* controllo se il campo titoloTbox e` vuoto */
                if (titoloTBox.Text.Length == 0)
                {
                    // This branch runs the empty-title check and the list options check but does
                    // no duplicate-title comparison.
                    MessageBox.Show(Properties.Resources.stampeTitoloEmpty, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                string elencoXML = null;
                /* controlli proprietari di gestione dei campi */
                if (newTipo.CompareTo("Elenco") == 0)
                {
                    switch (newCategoria)
                    {
                        case "Bambini":
                            if (!opzElencoBambini.ctrlElenco())
                                return false;
                            elencoXML = opzElencoBambini.getElencoXML();
                            break;
                    }
                }

                // Starts from an empty attribute string and adds the three combo settings in the
                // same order as the Modify branch.
                string attributi = "";
                attributi = AttributiStampUtils.setFormatoBox(attributi, (FormatoBox)formatoBoxCBox.SelectedIndex);
                attributi = AttributiStampUtils.setOrientamentoFoglio(attributi, (OrientamentoFoglio)orientamentoCBox.SelectedIndex);
                attributi = AttributiStampUtils.setPieDiPagina(attributi, (PieDiPagina)pieDiPaginaCBox.SelectedIndex);

                Attesa attesa = new Attesa();
                /* setto la visibilita` di attesa */
                attesa.Show();
                attesa.Refresh();


                /* prepariamo l'inserimento al database */
                MySqlCommand command = new MySqlCommand("INSERT INTO stampe VALUES(null, ?categoria, ?tipo, ?nome, ?asilo, ?rtf, ?attributi, ?elencoXML, ?predefinita, ?autoStampa)");
                command.Parameters.AddWithValue("?categoria", newCategoria);
                command.Parameters.AddWithValue("?tipo", newTipo);
                command.Parameters.AddWithValue("?nome", titoloTBox.Text);
                command.Parameters.AddWithValue("?asilo", asiloString);
                // imageAdjust receives the category, the type and the editor RTF, and its result
                // is stored as the rtf column.
                command.Parameters.AddWithValue("?rtf", editorElement.imageAdjust(newCategoria, newTipo, RtfBox.Rtf));
                command.Parameters.AddWithValue("?attributi", attributi);
                command.Parameters.AddWithValue("?elencoXML", elencoXML);
                command.Parameters.AddWithValue("?predefinita", "0");
                command.Parameters.AddWithValue("?autoStampa", "0");

                /* poi chiediamo al database di effettuare l'inserimento */
                if (!database.insert(command))
                {
                    attesa.Close();
                    MessageBox.Show(Properties.Resources.databaseInsertError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // The sede links were prepared without an ID by setNew. They must receive the
                // inserted row's ID before saveToDB, or they would be saved without a reference to
                // the template.
                sediBox.replaceRifID(command.LastInsertedId.ToString());
                sediBox.saveToDB();

                /* resettiamo l'attesa */
                attesa.Close();

                /* tutto e` andato bene */
                modify = false;
                return true;
            }
            // Reached only if form_mode holds a value other than the two enum members.
            return false;
        }

        /// <summary>
        /// Deletes the loaded template. A template in New mode has never been stored, so false is
        /// returned and nothing is done.
        /// </summary>
        public bool delStampa()
        {
            /* DELETE */
            if (form_mode == Form_Mode.New)
            {
                // Returning false here means nothing was deleted.
                return false;
            }
            else if (form_mode == Form_Mode.Modify)
            {
                /* eliminiamo la riga al dataset */
                stampListResult.dataTable.Rows[selectedRowIndex].Delete();

                /* modifichiamo il db */
                InfoNidoDB.SaveResultStatus s = database.saveResult(stampListResult);
                if (s != InfoNidoDB.SaveResultStatus.OK)
                { 
                    MessageBox.Show(Properties.Resources.stampeDeleteError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                /* tutto e` andato bene */
                modify = false;
                return true;
            }
            return false;
        }
        public string getNomeStampa()
        {
            return titoloTBox.Text;
        }

        /// <summary>
        /// Fills the read-only category and type labels and tells editorElement which dynamic
        /// elements to list. PresDipendenti gets a readable label, and every other category is
        /// shown as given.
        /// </summary>
        private void setElement(string categoria, string tipo)
        {
            if (categoria.CompareTo("PresDipendenti") == 0)
            {
                categoriaLabel.Text = "Presenze dipendenti";
            }
            else
            {
                categoriaLabel.Text = categoria;
            }
            tipoLabel.Text = tipo;
            editorElement.setTreeViewElement(categoria, tipo);
        }

        /// <summary>
        /// Puts the toolbar back to its designer defaults: no style, left alignment, size 11 and
        /// black. Setting SelectionFont to the box's base font, Arial 11 from the designer, makes
        /// newly typed text match those buttons.
        /// </summary>
        private void resetToolStrip()
        {
            boldTSB.Checked = false;
            italicTSB.Checked = false;
            underlineTSB.Checked = false;

            leftTSB.Checked = true;
            centerTSB.Checked = false;
            rightTSB.Checked = false;

            sizeTSCB.Text = "11";
            colorTSDDB.Image = neroMI.Image;

            RtfBox.SelectionFont = RtfBox.Font;
        }

        /// <summary>
        /// Applies the size typed or picked in sizeTSCB. Text that is not a number resets the combo
        /// to 11 and uses 11. The size is read once, before any selection change, so the loop below
        /// applies that one value throughout.
        /// </summary>
        private void setSize()
        {
            int size;
            try
            {
                size = Convert.ToInt32(sizeTSCB.Text);
            }
            catch (Exception)
            {
                sizeTSCB.Text = "11";
                size = 11;
            }

            // With no selection, the new font sets the caret's font, which applies to the text
            // typed next.
            if (RtfBox.SelectedText.Length == 0)
            {
                Font oldFont = RtfBox.SelectionFont;
                RtfBox.SelectionFont = new Font(oldFont.FontFamily, size, oldFont.Style);
            }
            else
            {
                // A selection may mix fonts. Each character is selected on its own and its own
                // family and style are kept while only the size changes. Example: pos 3 and len 4
                // rewrite characters 3, 4, 5 and 6, then the selection 3 to 7 is restored.
                int pos = RtfBox.SelectionStart;
                int len = RtfBox.SelectionLength;
                RtfBox.SelectionLength = 1;
                /* ciclo per ogni carattere selezionato */
                for (int i = pos; i < pos + len; i++)
                {
                    /* impostiamo la selezione sul carattere corrente */
                    RtfBox.SelectionStart = i;
                    
                    /* trasformiamo il carattere */
                    Font oldFont = RtfBox.SelectionFont;
                    RtfBox.SelectionFont = new Font(oldFont.FontFamily, size, oldFont.Style);
                }
                RtfBox.SelectionStart = pos;
                RtfBox.SelectionLength = len;

            }
            RtfBox.Focus();
        }

        /// <summary>
        /// Shared by RtfBox and titoloTBox. It shows the action that Undo would reverse as the undo
        /// button's tooltip, and marks the template as changed.
        /// </summary>
        private void Box_TextChanged(object sender, EventArgs e)
        {
            undoTSB.ToolTipText = String.Format(RtfBox.UndoActionName);
            modify = true;
        }

        /// <summary>
        /// While a DragElement is dragged, the caret follows the character under the mouse.
        /// RtfBox_DragDrop inserts at the caret, so this is where the element lands.
        /// </summary>
        private void RtfBox_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DragElement)))                    // Check if it's the right data  
            {
                // We don't want the base control to move the carret so we set the postion to be the same as the ongoing selection.
                System.Drawing.Point point = RtfBox.PointToClient(new System.Drawing.Point(e.X, e.Y));
                int index = RtfBox.GetCharIndexFromPosition(point);
                // Focusing the control and then the box makes the caret move visible during the
                // drag.
                this.Focus();
                RtfBox.Focus();
                RtfBox.Select(index, 0);
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Inserts the dropped element's RTF fragment at the caret. A unique placeholder is pasted
        /// there first, then swapped for the fragment inside the full RTF string.
        /// </summary>
        private void RtfBox_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(DragElement)))                    // Check if it's the right data
            {
                return;
            }

            int oldIndex = RtfBox.SelectionStart;
            Font myfont = RtfBox.SelectionFont;


            if (e.Data.GetDataPresent(typeof(DragElement)))
            {
                DragElement myObject = (DragElement)e.Data.GetData(typeof(DragElement));

                // The marker gets longer until it no longer appears in the text. Example: if the
                // text already contains (/&), the marker becomes (/&)(/&), and that is checked
                // again.
                string cerca = "(/&)";
                while (RtfBox.Text.IndexOf(cerca) != -1)
                    cerca += "(/&)";

                // This replaces whatever the user had on the clipboard with the placeholder.
                Clipboard.Clear();
                Clipboard.SetText(cerca, TextDataFormat.Rtf);
                RtfBox.Paste();
                string rtf = RtfBox.Rtf;

                /* apriamo il file dell'immagina */
                FileStream stream = new FileStream(Application.StartupPath + myObject.imageFile, FileMode.Open);
                StreamReader reader = new StreamReader(stream);
                string picRtf = reader.ReadToEnd();
                reader.Close();
                stream.Close();

                rtf = rtf.Replace(cerca, picRtf);

                // Assigning the whole RTF string rebuilds the document, so the caret and font
                // saved before the paste are put back afterwards.
                RtfBox.Rtf = rtf;


                // The inserted element counts as one character, so the caret is placed just after
                // it.
                RtfBox.Select(oldIndex + 1, 0);
                RtfBox.SelectionFont = myfont;
            }
        }

        /// <summary>
        /// Mirrors the caret or selection's formatting into the toolbar.
        /// </summary>
        private void RtfBox_SelectionChanged(object sender, EventArgs e)
        {
            if (editingState)
                return;
            // A selected embedded object, such as an inserted element, is collapsed to a
            // zero-length selection.
            if (RtfBox.SelectionType == RichTextBoxSelectionTypes.Object)
                RtfBox.SelectionLength = 0;

            // When SelectionFont is null, the toolbar is left as it was.
            if (RtfBox.SelectionFont == null)
                return;

            FontStyle fontStyle = RtfBox.SelectionFont.Style;
            if ((fontStyle & FontStyle.Bold) == FontStyle.Bold)
            {
                boldTSB.Checked = true;
            }
            else
            {
                boldTSB.Checked = false;
            }

            if ((fontStyle & FontStyle.Italic) == FontStyle.Italic)
            {
                italicTSB.Checked = true;
            }
            else
            {
                italicTSB.Checked = false;
            }

            if ((fontStyle & FontStyle.Underline) == FontStyle.Underline)
            {
                underlineTSB.Checked = true;
            }
            else
            {
                underlineTSB.Checked = false;
            }

            // Only left, center and right exist as alignments, and exactly one button is checked
            // for each.
            switch (RtfBox.SelectionAlignment)
            {
                case HorizontalAlignment.Left:
                    leftTSB.Checked = true;
                    centerTSB.Checked = false;
                    rightTSB.Checked = false;
                    break;
                case HorizontalAlignment.Center:
                    leftTSB.Checked = false;
                    centerTSB.Checked = true;
                    rightTSB.Checked = false;
                    break;
                case HorizontalAlignment.Right:
                    leftTSB.Checked = false;
                    centerTSB.Checked = false;
                    rightTSB.Checked = true;
                    break;
            }

            // Shows the size with its decimal part where there is one, for example 10.5.
            sizeTSCB.Text = RtfBox.SelectionFont.Size.ToString();

            neroMI.Checked = false;
            rossoMI.Checked = false;
            bluMI.Checked = false;
            grigioMI.Checked = false;
            // Matches Color.Name against the four colors the menu offers. Any other name leaves
            // every item unchecked and the button image unchanged.
            switch (RtfBox.SelectionColor.Name)
            {
                case "Black":
                    neroMI.Checked = true;
                    colorTSDDB.Image = neroMI.Image;
                    break;
                case "Red":
                    rossoMI.Checked = true;
                    colorTSDDB.Image = rossoMI.Image;
                    break;
                case "Blue":
                    bluMI.Checked = true;
                    colorTSDDB.Image = bluMI.Image;
                    break;
                case "Gray":
                    grigioMI.Checked = true;
                    colorTSDDB.Image = grigioMI.Image;
                    break;
            }
        }

        /// <summary>
        /// The button has CheckOnClick, so Checked already holds the new state when this runs, and
        /// bold is added or removed to match it. With a selection, each character keeps its own
        /// font and other styles, the same way setSize works.
        /// </summary>
        private void boldTSB_Click(object sender, EventArgs e)
        {
            editingState = true;
            if (RtfBox.SelectedText.Length == 0)
            {
                Font oldFont = RtfBox.SelectionFont;
                if (boldTSB.Checked)
                {
                    RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style | FontStyle.Bold));
                }
                else
                {
                    RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style & ~FontStyle.Bold));
                }
            }
            else
            {
                int pos = RtfBox.SelectionStart;
                int len = RtfBox.SelectionLength;
                RtfBox.SelectionLength = 1;
                /* ciclo per ogni carattere selezionato */
                for (int i = pos; i < pos + len; i++)
                {
                    /* impostiamo la selezione sul carattere corrente */
                    RtfBox.SelectionStart = i;

                    /* trasformiamo il carattere */
                    Font oldFont = RtfBox.SelectionFont;
                    if (boldTSB.Checked)
                    {
                        RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style | FontStyle.Bold));
                    }
                    else
                    {
                        RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style & ~FontStyle.Bold));
                    }
                }
                RtfBox.SelectionStart = pos;
                RtfBox.SelectionLength = len;
                RtfBox.Focus();
            }
            editingState = false;
        }

        /// <summary>
        /// Same pattern as boldTSB_Click, applied to italic.
        /// </summary>
        private void italicTSB_Click(object sender, EventArgs e)
        {
            editingState = true;
            if (RtfBox.SelectedText.Length == 0)
            {
                Font oldFont = RtfBox.SelectionFont;
                if (italicTSB.Checked)
                {
                    RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style | FontStyle.Italic));
                }
                else
                {
                    RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style & ~FontStyle.Italic));
                }
            }
            else
            {
                int pos = RtfBox.SelectionStart;
                int len = RtfBox.SelectionLength;
                RtfBox.SelectionLength = 1;
                /* ciclo per ogni carattere selezionato */
                for (int i = pos; i < pos + len; i++)
                {
                    /* impostiamo la selezione sul carattere corrente */
                    RtfBox.SelectionStart = i;

                    /* trasformiamo il carattere */
                    Font oldFont = RtfBox.SelectionFont;
                    if (italicTSB.Checked)
                    {
                        RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style | FontStyle.Italic));
                    }
                    else
                    {
                        RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style & ~FontStyle.Italic));
                    }
                }
                RtfBox.SelectionStart = pos;
                RtfBox.SelectionLength = len;
                RtfBox.Focus();
            }

            editingState = false;
        }

        /// <summary>
        /// Same pattern as boldTSB_Click, applied to underline.
        /// </summary>
        private void underlineTSB_Click(object sender, EventArgs e)
        {
            editingState = true;

            if (RtfBox.SelectedText.Length == 0)
            {
                Font oldFont = RtfBox.SelectionFont;
                if (underlineTSB.Checked)
                {
                    RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style | FontStyle.Underline));
                }
                else
                {
                    RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style & ~FontStyle.Underline));
                }
            }
            else
            {
                int pos = RtfBox.SelectionStart;
                int len = RtfBox.SelectionLength;
                RtfBox.SelectionLength = 1;
                /* ciclo per ogni carattere selezionato */
                for (int i = pos; i < pos + len; i++)
                {
                    /* impostiamo la selezione sul carattere corrente */
                    RtfBox.SelectionStart = i;

                    /* trasformiamo il carattere */
                    Font oldFont = RtfBox.SelectionFont;
                    if (underlineTSB.Checked)
                    {
                        RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style | FontStyle.Underline));
                    }
                    else
                    {
                        RtfBox.SelectionFont = new Font(oldFont, (oldFont.Style & ~FontStyle.Underline));
                    }
                }
                RtfBox.SelectionStart = pos;
                RtfBox.SelectionLength = len;
                RtfBox.Focus();
            }
            editingState = false;
        }

        /// <summary>
        /// CheckOnClick would uncheck the button when it is already active. The else branch checks
        /// it again so one alignment button always stays checked.
        /// </summary>
        private void leftTSB_Click(object sender, EventArgs e)
        {
            if (RtfBox.SelectionAlignment != HorizontalAlignment.Left)
            {
                centerTSB.Checked = false;
                rightTSB.Checked = false;
                leftTSB.Checked = true;
                RtfBox.SelectionAlignment = HorizontalAlignment.Left;
            }
            else
            {
                leftTSB.Checked = true;

            }
        }

        /// <summary>
        /// Same as leftTSB_Click for center alignment.
        /// </summary>
        private void centerTSB_Click(object sender, EventArgs e)
        {
            if (RtfBox.SelectionAlignment != HorizontalAlignment.Center)
            {
                leftTSB.Checked = false;
                rightTSB.Checked = false;
                centerTSB.Checked = true;
                RtfBox.SelectionAlignment = HorizontalAlignment.Center;
            }
            else
            {
                centerTSB.Checked = true;
            }
        }

        /// <summary>
        /// Same as leftTSB_Click for right alignment.
        /// </summary>
        private void rightTSB_Click(object sender, EventArgs e)
        {
            if (RtfBox.SelectionAlignment != HorizontalAlignment.Right)
            {
                centerTSB.Checked = false;
                leftTSB.Checked = false;
                rightTSB.Checked = true;
                RtfBox.SelectionAlignment = HorizontalAlignment.Right;
            }
            else
            {
                rightTSB.Checked = true;
            }

        }
        private void undoTSB_Click(object sender, EventArgs e)
        {
            RtfBox.Undo();
        }

        private void redoTSB_Click(object sender, EventArgs e)
        {
            RtfBox.Redo();
        }

        /// <summary>
        /// Runs when focus leaves the size box. It raises sizes below 5 to 5 and replaces
        /// non-numeric text with 11, but does not apply the size to the text.
        /// </summary>
        private void sizeTSCB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int newSize = Convert.ToInt32(sizeTSCB.Text);
                if (newSize < 5)
                    sizeTSCB.Text = "5";
            }
            catch (Exception)
            {
                sizeTSCB.Text = "11";
            }
        }

        private void sizeTSCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            setSize();
        }

        /// <summary>
        /// Character 13 is Enter. It applies the same bounds as validation, then restyles the
        /// selection through setSize and returns focus to the editor.
        /// </summary>
        private void sizeTSCB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo(Convert.ToChar(13)) == 0)
            {
                try
                {
                    int newSize = Convert.ToInt32(sizeTSCB.Text);
                    if (newSize < 5)
                        sizeTSCB.Text = "5";
                }
                catch (Exception)
                {
                    sizeTSCB.Text = "11";
                }
                setSize();
                RtfBox.Focus();
            }
        }

        /// <summary>
        /// Shared by all four color items and dispatched on the item's Text, so these cases must
        /// match the designer texts Nero, Rosso, Blu and Grigio. Every item is unchecked first
        /// because CheckOnClick toggles only the clicked one.
        /// </summary>
        private void colorMI_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            neroMI.Checked = false;
            rossoMI.Checked = false;
            bluMI.Checked = false;
            grigioMI.Checked = false;
            switch (mi.Text)
            {
                case "Nero":
                    neroMI.Checked = true;
                    colorTSDDB.Image = neroMI.Image;
                    RtfBox.SelectionColor = Color.Black;
                    break;
                case "Rosso":
                    rossoMI.Checked = true;
                    colorTSDDB.Image = rossoMI.Image;
                    RtfBox.SelectionColor = Color.Red;
                    break;
                case "Blu":
                    bluMI.Checked = true;
                    colorTSDDB.Image = bluMI.Image;
                    RtfBox.SelectionColor = Color.Blue;
                    break;
                case "Grigio":
                    grigioMI.Checked = true;
                    colorTSDDB.Image = grigioMI.Image;
                    RtfBox.SelectionColor = Color.Gray;
                    break;
            }
            RtfBox.Focus();
        }


        /// <summary>
        /// The 255 pixels on the right hold the option controls. The panel height depends on which
        /// of the two positions setModify or setNew gave it. Example: at the designer size of 665
        /// by 559 with the panel at Y 24, this gives 410 by 523.
        /// </summary>
        private void stampEditor_SizeChanged(object sender, EventArgs e)
        {
            panel.Width = Width - 255;
            opzElencoBambini.Width = Width - 255;
            if (panel.Location.Y == 24)
                panel.Height = Height - 36;
            if (panel.Location.Y == 284)
                panel.Height = Height - 296;
        }

        /// <summary>
        /// Before Ctrl+V is handled, the clipboard is replaced with its Unicode plain text, so
        /// pasting into the template drops outside formatting. Empty text leaves the clipboard
        /// cleared, and clipboard errors are ignored.
        /// </summary>
        private void RtfBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                try
                {
                    string myTest = Clipboard.GetText(System.Windows.Forms.TextDataFormat.UnicodeText);
                    Clipboard.Clear();
                    if(myTest.Length != 0)
                        Clipboard.SetText(myTest);
                }
                catch (Exception)
                { 
                }
            }
        }

        /// <summary>
        /// Shared by the orientation, box format and footer combos. Any change marks the template
        /// for saving.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            modify = true;
        }


    }
}
