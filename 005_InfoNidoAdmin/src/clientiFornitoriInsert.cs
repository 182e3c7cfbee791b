/*
 * Edits one client/supplier record. The host calls setDatabase first, then either delBox to start
 * a new record or boxDataBind to load an existing one. Key-up, selection and city auto-fill
 * handlers set the insert flag, which Insert reports together with the sediBox's own state.
 * newInsert validates the fields, checks for duplicates and runs a parameterized INSERT, then
 * saves the sedi under the new ID. saveModify runs the same validation, copies the unbound fields
 * back into the loaded row and saves it. The IBAN box is checked live, and the result is shown
 * through the icon beside it and two tooltips.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using InfoNido;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public partial class clientiFornitoriInsert : UserControl
    {
        /// <summary>
        /// True while an IBAN is being typed into a box that was empty on entry. It holds back
        /// validation feedback until the text reaches MaxLength or the box loses focus.
        /// </summary>
        private bool firstIbanEntry;
        private const string titoloForm = "Clienti/Fornitori";
        /// <summary>
        /// tip is the plain hover tooltip attached to ibanPBox, and tipIBAN is a balloon that pops
        /// up briefly for each new validation result.
        /// </summary>
        private ToolTip tip = new ToolTip();
        private ToolTip tipIBAN = new ToolTip();
        private InfoNidoDB database;
        /// <summary>
        /// Dirty flag. It is set by user input in any field and by city auto-fill, and is cleared
        /// only by resetCheckInsert.
        /// </summary>
        private bool insert;
        private ErrorProvider error;
        /// <summary>
        /// ID of the loaded record as a string, taken from the "ID" column or from LastInsertedId
        /// after an insert. It is null while no record is open.
        /// </summary>
        private string openID;

        /// <summary>
        /// When true, iban_TextChanged shows no balloon and does not store the new message text.
        /// </summary>
        private bool setEditState;

        public bool SetEditState
        {
            set
            {
                setEditState = value;
            }
        }

        /// <summary>
        /// Last IBAN message shown. iban_TextChanged compares against it so the balloon pops up
        /// only when the validation result changes.
        /// </summary>
        private string testoToolTipIBAN;

        public string OpenID
        {
            get { return openID; }
        }

        public clientiFornitoriInsert()
        {
            InitializeComponent();

            // Without sedi the Sede box is hidden, and the Note box is moved up and made taller to
            // fill the gap. Its bottom stays at 416 (172 + 244), the same as the designer's 229 +
            // 187.
            if (!SediUtils.sediEnable)
            {
                sedeGroupBox.Visible = false;
                noteGroupBox.Location = new Point(345, 172);
                noteGroupBox.Size = new Size(330, 244);
            }

            tip.IsBalloon = false;
            tip.ToolTipIcon = ToolTipIcon.None;
            tipIBAN.IsBalloon = true;
            tip.ToolTipIcon = ToolTipIcon.None;
            // Until an IBAN is typed, the icon's hover text explains the validation option.
            tip.SetToolTip(ibanPBox, Properties.Resources.opzSistemaIbanValidation);

            // Marks each invalid field with an icon instead of blinking, and is cleared at the
            // start of every validation pass.
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        /// <summary>
        /// Must be called before newInsert, saveModify or leaving the city box, all of which use
        /// database. It also hands the same connection to sediBox.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            sediBox.setDatabase(database);
        }

        public void setAutoCompleteCollectionCitta(AutoCompleteStringCollection coll)
        {
            citta.AutoCompleteCustomSource = coll;
        }

        /// <summary>
        /// Reports unsaved changes if either this control's fields or the sedi list were changed.
        /// </summary>
        public bool Insert
        {
            get { return insert || sediBox.Insert; }
        }

        /// <summary>
        /// Clears the dirty flag and re-points sediBox at the ClientiFornitori table. It passes
        /// openID when a record is open, and the new-record form (true) otherwise.
        /// </summary>
        public void resetCheckInsert()
        {
            insert = false;
            if (openID != null)
                sediBox.setParam(SediBoxUtils.TipoTabella.ClientiFornitori, openID);
            else sediBox.setParam(SediBoxUtils.TipoTabella.ClientiFornitori, true);
        }

        /// <summary>
        /// Blanks every field and forgets openID, so the control is ready for a new record. sediBox
        /// gets the same new-record parameters.
        /// </summary>
        public void delBox()
        {
            openID = null;
            ragioneSociale.Text = "";
            nome.Text = "";
            cognome.Text = "";
            indirizzo.Text = "";
            cap.Text = "";
            citta.Text = "";
            prov.Text = "";
            tipo.Text = "";
            // In a DropDownList combo, clearing Text alone does not deselect the item, so
            // SelectedIndex is reset to -1 as well.
            tipo.SelectedIndex = -1;
            codFiscale.Text = "";
            partitaIva.Text = "";
            telefono.Text = "";
            cellulare.Text = "";
            fax.Text = "";
            email.Text = "";
            sitoWeb.Text = "";
            banca.Text = "";
            iban.Text = "";
            note.Text = "";
            sediBox.setParam(SediBoxUtils.TipoTabella.ClientiFornitori, true);
            error.Clear();
        }

        /// <summary>
        /// Most fields are bound with formatting enabled to the result's table, so edits flow back
        /// into the row. The ID, city, province and CAP are instead read from row 0 as plain
        /// values. With an empty table, openID becomes null and those three boxes are blanked.
        /// </summary>
        public void boxDataBind(InfoNidoResult result)
        {
            if (result.dataTable.Rows.Count > 0)
            {
                openID = result.dataTable.Rows[0]["ID"].ToString();
            }
            else
            {
                openID = null;
            }

            ragioneSociale.DataBindings.Clear();
            ragioneSociale.DataBindings.Add("Text", result.dataTable, "ragioneSociale", true);
            nome.DataBindings.Clear();
            nome.DataBindings.Add("Text", result.dataTable, "nome", true);
            cognome.DataBindings.Clear();
            cognome.DataBindings.Add("Text", result.dataTable, "cognome", true);
            indirizzo.DataBindings.Clear();
            indirizzo.DataBindings.Add("Text", result.dataTable, "indirizzo", true);
            // City, province and CAP are copied, not bound, so typed or auto-filled values reach
            // the row only when saveModify writes them back.
            citta.Text = result.dataTable.Rows.Count > 0 ? result.dataTable.Rows[0]["citta"].ToString() : "";
            prov.Text = result.dataTable.Rows.Count > 0 ? result.dataTable.Rows[0]["prov"].ToString() : "";
            cap.Text = result.dataTable.Rows.Count > 0 ? result.dataTable.Rows[0]["cap"].ToString() : "";
            tipo.DataBindings.Clear();
            tipo.DataBindings.Add("Text", result.dataTable, "tipo", true);
            codFiscale.DataBindings.Clear();
            codFiscale.DataBindings.Add("Text", result.dataTable, "codFiscale", true);
            partitaIva.DataBindings.Clear();
            partitaIva.DataBindings.Add("Text", result.dataTable, "partitaIva", true);
            telefono.DataBindings.Clear();
            telefono.DataBindings.Add("Text", result.dataTable, "telDitta", true);
            cellulare.DataBindings.Clear();
            cellulare.DataBindings.Add("Text", result.dataTable, "cellulare", true);
            fax.DataBindings.Clear();
            fax.DataBindings.Add("Text", result.dataTable, "faxDitta", true);
            email.DataBindings.Clear();
            email.DataBindings.Add("Text", result.dataTable, "eMail", true);
            sitoWeb.DataBindings.Clear();
            sitoWeb.DataBindings.Add("Text", result.dataTable, "sitoWeb", true);
            banca.DataBindings.Clear();
            banca.DataBindings.Add("Text", result.dataTable, "banca", true);
            iban.DataBindings.Clear();
            iban.DataBindings.Add("Text", result.dataTable, "IBAN", true);
            note.DataBindings.Clear();
            note.DataBindings.Add("Text", result.dataTable, "note", true);

            // Loads the sedi belonging to this record, or the new-record state when openID is
            // null.
            sediBox.setParam(SediBoxUtils.TipoTabella.ClientiFornitori, openID);
            error.Clear();
        }

        public bool newInsert()
        {
            // Only space characters are stripped, not tabs, before these values are validated,
            // duplicate-checked and saved.
            codFiscale.Text = codFiscale.Text.TrimStart(' ').TrimEnd(' ');
            partitaIva.Text = partitaIva.Text.TrimStart(' ').TrimEnd(' ');

            bool ok = true;
            error.Clear();

            // The rule is a company name or both personal names. If all three are empty, the
            // method returns at once with its own message and checks no other field. Example: an
            // empty ragioneSociale, a filled nome and an empty cognome flag only cognome.
            if (ragioneSociale.Text.Length == 0 && nome.Text.Length == 0 && cognome.Text.Length == 0)
            {
                error.SetError(ragioneSociale, "E' obbligatorio completare il campo Ragione sociale oppure i campi Cognome e Nome");
                MessageBox.Show(Properties.Resources.saveClientiRagSocialeNomeCognomeObbligatori, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (ragioneSociale.Text.Length == 0)
            {
                if (nome.Text.Length == 0)
                {
                    ok = false;
                    error.SetError(nome, "Il campo Nome è obbligatorio");
                }
                if (cognome.Text.Length == 0)
                {
                    ok = false;
                    error.SetError(cognome, "Il campo Cognome è obbligatorio");
                }
            }
            // These five fields are always required. Each failure is flagged separately so the
            // user sees every missing field before the single message box.
            if (indirizzo.Text.Length == 0)
            {
                ok = false;
                error.SetError(indirizzo, "Il campo Indirizzo è obbligatorio");
            }
            if (cap.Text.Length == 0)
            {
                ok = false;
                error.SetError(cap, "Il campo CAP è obbligatorio");
            }
            if (citta.Text.Length == 0)
            {
                ok = false;
                error.SetError(citta, "Il campo Città è obbligatorio");
            }
            if (prov.Text.Length == 0)
            {
                ok = false;
                error.SetError(prov, "Il campo Provincia è obbligatorio");
            }
            if (tipo.Text.Length == 0)
            {
                ok = false;
                error.SetError(tipo, "Il campo Tipologia è obbligatorio");
            }
            if (!ok)
            {
                MessageBox.Show(Properties.Resources.saveNewCampiObbligatori, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // A null result means no duplicates were found. Otherwise the list replaces "$$$" in
            // the warning, "No" aborts the insert, and "Yes" goes ahead.
            string elencoDoppioni = DBUtils.getElencoDoppioni_clientiFornitori(ragioneSociale.Text, nome.Text, cognome.Text, codFiscale.Text, partitaIva.Text, database);
            if (elencoDoppioni != null &&
                DialogResult.No == MessageBox.Show(Properties.Resources.clientiFornitoriDoppioni.Replace("$$$", elencoDoppioni), titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                return false;
            }

            // The VALUES list is positional, so its order must match the table's column order. The
            // leading null lets the database assign the ID.
            MySqlCommand queryCmd = new MySqlCommand("INSERT INTO " +
                                                     "clientiFornitori " +
                                                     "VALUES(" +
                                                     "null, " +
                                                     "?tipo, " +
                                                     "?ragioneSociale, " +
                                                     "?cognome, " +
                                                     "?nome, " +
                                                     "?indirizzo, " +
                                                     "?cap, " +
                                                     "?citta, " +
                                                     "?prov, " +
                                                     "?telDitta, " +
                                                     "?cellulare, " +
                                                     "?faxDitta, " +
                                                     "?email, " +
                                                     "?sitoWeb, " +
                                                     "?codFiscale, " +
                                                     "?partitaIva, " +
                                                     "?banca, " +
                                                     "?IBAN, " +
                                                     "?note)");
            queryCmd.Parameters.AddWithValue("?tipo", tipo.Text);
            queryCmd.Parameters.AddWithValue("?ragioneSociale", ragioneSociale.Text);
            queryCmd.Parameters.AddWithValue("?cognome", cognome.Text);
            queryCmd.Parameters.AddWithValue("?nome", nome.Text);
            queryCmd.Parameters.AddWithValue("?indirizzo", indirizzo.Text);
            queryCmd.Parameters.AddWithValue("?cap", cap.Text);
            queryCmd.Parameters.AddWithValue("?citta", citta.Text);
            queryCmd.Parameters.AddWithValue("?prov", prov.Text);
            queryCmd.Parameters.AddWithValue("?telDitta", telefono.Text);
            queryCmd.Parameters.AddWithValue("?cellulare", cellulare.Text);
            queryCmd.Parameters.AddWithValue("?faxDitta", fax.Text);
            queryCmd.Parameters.AddWithValue("?email", email.Text);
            queryCmd.Parameters.AddWithValue("?sitoWeb", sitoWeb.Text);
            queryCmd.Parameters.AddWithValue("?codFiscale", codFiscale.Text);
            queryCmd.Parameters.AddWithValue("?partitaIva", partitaIva.Text);
            queryCmd.Parameters.AddWithValue("?banca", banca.Text);
            queryCmd.Parameters.AddWithValue("?IBAN", iban.Text);
            queryCmd.Parameters.AddWithValue("?note", note.Text);

            // On failure openID is left unchanged and the sedi are not saved.
            if (!database.insert(queryCmd))
            {
                MessageBox.Show(Properties.Resources.databaseInsertError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The new auto-increment ID has to be handed to sediBox before saveToDB, so that the
            // sedi rows are saved pointing at this record.
            openID = queryCmd.LastInsertedId.ToString();
            sediBox.replaceRifID(openID);
            sediBox.saveToDB();
            return true;
        }

        /// <summary>
        /// Expects the same result that was passed to boxDataBind, with at least one row, because
        /// row 0 is written without a check. Validation matches newInsert, but no duplicate check
        /// is made here.
        /// </summary>
        public bool saveModify(InfoNidoResult result)
        {
            codFiscale.Text = codFiscale.Text.TrimStart(' ').TrimEnd(' ');
            partitaIva.Text = partitaIva.Text.TrimStart(' ').TrimEnd(' ');

            bool ok = true;
            error.Clear();

            if (ragioneSociale.Text.Length == 0 && nome.Text.Length == 0 && cognome.Text.Length == 0)
            {
                error.SetError(ragioneSociale, "E' obbligatorio completare il campo Ragione sociale oppure i campi Cognome e Nome");
                MessageBox.Show(Properties.Resources.saveClientiRagSocialeNomeCognomeObbligatori, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (ragioneSociale.Text.Length == 0)
            {
                if (nome.Text.Length == 0)
                {
                    ok = false;
                    error.SetError(nome, "Il campo Nome è obbligatorio");
                }
                if (cognome.Text.Length == 0)
                {
                    ok = false;
                    error.SetError(cognome, "Il campo Cognome è obbligatorio");
                }
            }
            if (indirizzo.Text.Length == 0)
            {
                ok = false;
                error.SetError(indirizzo, "Il campo Indirizzo è obbligatorio");
            }
            if (cap.Text.Length == 0)
            {
                ok = false;
                error.SetError(cap, "Il campo CAP è obbligatorio");
            }
            if (citta.Text.Length == 0)
            {
                ok = false;
                error.SetError(citta, "Il campo Città è obbligatorio");
            }
            if (prov.Text.Length == 0)
            {
                ok = false;
                error.SetError(prov, "Il campo Provincia è obbligatorio");
            }
            if (tipo.Text.Length == 0)
            {
                ok = false;
                error.SetError(tipo, "Il campo Tipologia è obbligatorio");
            }
            if (!ok)
            {
                MessageBox.Show(Properties.Resources.saveNewCampiObbligatori, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // These three fields are not data-bound, so their current text is written into the row
            // by hand before saving.
            result.dataTable.Rows[0]["citta"] = citta.Text;
            result.dataTable.Rows[0]["prov"] = prov.Text;
            result.dataTable.Rows[0]["cap"] = cap.Text;

            // Commits any pending bound edits on the row, so saveResult sees the changes made
            // through the bindings.
            result.dataTable.Rows[0].EndEdit();
            InfoNidoDB.SaveResultStatus saveStatus = database.saveResult(result);

            // A failed save shows a message and returns false before the sedi are saved.
            if (saveStatus == InfoNidoDB.SaveResultStatus.CONCURRENCY)
                MessageBox.Show(Properties.Resources.databaseSaveResultConcurrency, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (saveStatus == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (saveStatus == InfoNidoDB.SaveResultStatus.CONCURRENCY || saveStatus == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
                return false;

            // Sedi are saved only after the main row has saved without a concurrency or general
            // error.
            sediBox.saveToDB();
            return true;
        }

        /// <summary>
        /// Any key released in a field marks the form dirty, including keys that change nothing,
        /// such as Tab or the arrow keys.
        /// </summary>
        private void boxes_KeyUp(object sender, KeyEventArgs e)
        {
            insert = true;
        }

        private void boxes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            insert = true;
        }

        /// <summary>
        /// First sets MaxLength from the first two characters. A lookup result of 0, or fewer than
        /// two characters, falls back to 30. For example, a lookup of 27 caps the box at 27, and
        /// the 27th character clears firstIbanEntry so validation starts. After that, every change
        /// re-validates and updates the icon and the message.
        /// </summary>
        private void iban_TextChanged(object sender, EventArgs e)
        {
            tip.ToolTipIcon = ToolTipIcon.None;

            if (iban.Text.Length >= 2)
            {
                iban.MaxLength = ControlUtils.getLengthIBAN(iban.Text.Substring(0, 2));
                if (iban.MaxLength == 0) iban.MaxLength = 30;
            }
            else iban.MaxLength = 30;

            if (iban.Text.Length == iban.MaxLength) firstIbanEntry = false;
            if (!firstIbanEntry)
            {
                // Emptying the box restores the neutral icon and the explanatory hover text, and
                // shows no balloon.
                if (iban.Text.Length == 0)
                {
                    ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.GuideInLinea_small;
                    tip.ToolTipIcon = ToolTipIcon.None;
                    tip.IsBalloon = false;
                    testoToolTipIBAN = Properties.Resources.opzSistemaIbanValidation;
                    tip.SetToolTip(ibanPBox, testoToolTipIBAN);
                    return;
                }

                resultIBAN validateResult = ControlUtils.validateIBAN(iban.Text);
                string messageText = "";
                switch (validateResult)
                {
                    case resultIBAN.Corretto:
                        ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
                        messageText = Properties.Resources.opzSistemaIbanCorretto;
                        break;
                    case resultIBAN.CheckDigitErrato:
                        ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_small;
                        messageText = Properties.Resources.opzSistemaIbanCheckDigitError;
                        break;
                    case resultIBAN.LunghezzaNonValida:
                        ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_small;
                        messageText = Properties.Resources.opzSistemaIbanLengthError;
                        break;
                    case resultIBAN.ContieneCaratteriNonAmmessi:
                        ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_small;
                        messageText = Properties.Resources.opzSistemaIbanCharacterError;
                        break;
                    // For a foreign country code, a length different from that country's MaxLength
                    // is reported as a length error. The full length gets only the neutral icon
                    // with a warning.
                    case resultIBAN.CodicePaeseEstero:
                        if (iban.Text.Length != iban.MaxLength)
                        {
                            ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_small;
                            messageText = Properties.Resources.opzSistemaIbanLengthError;
                        }
                        else
                        {
                            ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.GuideInLinea_small;
                            messageText = Properties.Resources.opzSistemaIbanPaeseWarning;
                        }
                        break;
                }

                // Repeated keystrokes that give the same result do not pop the balloon again. It
                // appears just offset from the icon and disappears after 4000 ms.
                if (testoToolTipIBAN == null || testoToolTipIBAN.CompareTo(messageText) != 0)
                {
                    tip.ToolTipIcon = ToolTipIcon.None;
                    tip.IsBalloon = false;
                    tip.ShowAlways = true;
                    tipIBAN.ToolTipIcon = ToolTipIcon.None;
                    tipIBAN.IsBalloon = true;
                    tipIBAN.ShowAlways = true;
                    // With setEditState set, the hover tooltip keeps the previously stored text.
                    if (!setEditState)
                    {
                        testoToolTipIBAN = messageText;
                        tipIBAN.Show(testoToolTipIBAN, bancaGroupBox, ibanPBox.Location.X + 10, ibanPBox.Location.Y + 10, 4000);
                        tipIBAN.Show(testoToolTipIBAN, bancaGroupBox, ibanPBox.Location.X + 10, ibanPBox.Location.Y + 10, 4000);
                    }
                    tip.SetToolTip(ibanPBox, testoToolTipIBAN);
                }
            }
        }

        /// <summary>
        /// If the user leaves a first-time IBAN before reaching full length, the deferred
        /// validation runs now, so a short entry still gets feedback.
        /// </summary>
        private void iban_Leave(object sender, EventArgs e)
        {
            if (firstIbanEntry)
            {
                firstIbanEntry = false;
                iban_TextChanged(sender, e);
            }
        }

        /// <summary>
        /// Validation is deferred only when typing starts in an empty box. Editing an existing IBAN
        /// is validated on every change.
        /// </summary>
        private void iban_Enter(object sender, EventArgs e)
        {
            firstIbanEntry = (iban.Text.Length == 0);
        }

        /// <summary>
        /// Fills province and CAP from the city lookup (element 0 and element 1), but only where
        /// they are empty, so values the user typed are never overwritten. An auto-fill sets the
        /// dirty flag because no key event fires for it.
        /// </summary>
        private void citta_Leave(object sender, EventArgs e)
        {
            if (sender == citta)
            {
                if (prov.Text.Length == 0)
                {
                    prov.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[0];
                    insert = true;
                }
                if (cap.Text.Length == 0)
                {
                    cap.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[1];
                    insert = true;
                }
            }
        }
    }
}
