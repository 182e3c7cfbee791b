using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Scheda di dettaglio di un adulto (tabella adulti): dati anagrafici, documento, recapiti,
    /// professione, dati del personale e accesso web. Stessa forma di pediatriInsert.
    /// </summary>
    public class adultiInsert : UserControl
    {
        private InfoNidoDB database;
        private bool insert;
        private ErrorProvider error;
        private Panel panel;
        // Posizione del prossimo campo: due colonne di etichetta e controllo
        private int campoIndex = 0;
        // Colonna della tabella adulti -> controllo che la mostra
        private Dictionary<string, Control> campi = new Dictionary<string, Control>();
        private SediBox sediBox;

        /// <summary>
        /// The first entry is the default for new records. adultiSearch filters on these exact
        /// strings.
        /// </summary>
        private static readonly string[] tipi = { "Accompagnatore", "Educatore", "Insegnante", "Personale" };

        public adultiInsert()
        {
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.AutoScroll = true;
            // The call order sets each field's slot: even slots go in the left column, odd slots
            // in the right. Each key must be a column name of adulti, because the keys are used
            // directly in SQL and in row lookups.
            addCombo("tipo", "Tipo", tipi);
            addCombo("dipAsilo", "Dipendente asilo", new string[] { "ND", "Nido", "Materna", "NidoMaterna" });
            addText("cognome", "Cognome *");
            addText("nome", "Nome *");
            addCombo("sesso", "Sesso", new string[] { "Maschile", "Femminile" });
            addText("cittadinanza", "Cittadinanza");
            addDate("dataNascita", "Data di nascita");
            addText("cittaNascita", "Città di nascita");
            addText("provNascita", "Prov. di nascita");
            addText("codFiscale", "Codice fiscale");
            addCombo("tipoDoc", "Documento", new string[] { "Nessuno", "Carta d'identità", "Patente", "Passaporto" });
            addText("numeroDoc", "Numero documento");
            addText("indirizzo", "Indirizzo");
            addText("cap", "CAP");
            addText("citta", "Città");
            addText("prov", "Provincia");
            addText("telCasa", "Tel. casa");
            addText("telLavoro", "Tel. lavoro");
            addText("cellulare", "Cellulare");
            addText("email", "Email");
            addText("banca", "Banca");
            addText("IBAN", "IBAN");
            ((TextBox)campi["IBAN"]).CharacterCasing = CharacterCasing.Upper;
            addCombo("condizione", "Condizione", new string[] { "Altro", "Occupato", "Disoccupato", "Studente" });
            addText("professione", "Professione");
            addText("professioneNote", "Note professione");
            addDate("dataAssunzione", "Data assunzione");
            addText("matricola", "Matricola");
            addText("username", "Nome utente web");
            addText("password", "Password web");
            // Added by hand rather than through an add method, so it is a checkbox. It is stored
            // as "1" or "0".
            CheckBox bannato = new CheckBox();
            bannato.Text = "Non autorizzato (bannato)";
            bannato.AutoSize = true;
            bannato.CheckedChanged += new EventHandler(campo_Changed);
            campi["bannato"] = bannato;
            // addLabel does not advance campoIndex, only place does, so a label and its control
            // share one slot.
            addLabel("");
            place(bannato);
            sediBox = new SediBox();
            // sediBox is placed in the grid but is not in campi, so it gets no adulti column and
            // saves its own data.
            addLabel("Sedi");
            place(sediBox);
            Controls.Add(panel);
            Size = new Size(870, 540);
        }

        private void addLabel(string testo)
        {
            Label l = new Label();
            l.Text = testo;
            l.AutoSize = true;
            // Example: campoIndex 5 puts the label at (432, 71) and place puts its control at
            // (560, 68). The label is set 3 px lower so its text lines up with the control.
            l.Location = new Point(12 + (campoIndex % 2) * 420, 15 + (campoIndex / 2) * 28);
            panel.Controls.Add(l);
        }

        private void place(Control c)
        {
            c.Location = new Point(140 + (campoIndex % 2) * 420, 12 + (campoIndex / 2) * 28);
            panel.Controls.Add(c);
            campoIndex++;
        }

        private void addText(string colonna, string testo)
        {
            addLabel(testo);
            TextBox t = new TextBox();
            t.Width = 250;
            t.TextChanged += new EventHandler(campo_Changed);
            campi[colonna] = t;
            place(t);
        }

        private void addCombo(string colonna, string testo, string[] voci)
        {
            addLabel(testo);
            ComboBox c = new ComboBox();
            c.Width = 250;
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Items.AddRange(voci);
            // The default is selected before the handler is attached, so it does not count as a
            // change.
            c.SelectedIndex = 0;
            c.SelectedIndexChanged += new EventHandler(campo_Changed);
            campi[colonna] = c;
            place(c);
        }

        private void addDate(string colonna, string testo)
        {
            addLabel(testo);
            DateTimePicker d = new DateTimePicker();
            d.Format = DateTimePickerFormat.Short;
            // An unchecked box means no date, saved as NULL.
            d.ShowCheckBox = true;
            d.Width = 120;
            d.ValueChanged += new EventHandler(campo_Changed);
            campi[colonna] = d;
            place(d);
        }

        private void campo_Changed(object sender, EventArgs e)
        {
            // Despite its name, the flag means there are unsaved changes. It does not mean insert
            // mode.
            insert = true;
        }

        /// <summary>
        /// Vero se la scheda ha modifiche non salvate
        /// </summary>
        public bool Insert
        {
            get { return insert || sediBox.Insert; }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            sediBox.setDatabase(db);
        }

        public void setAutoCompleteCollectionCitta(AutoCompleteStringCollection coll)
        {
            foreach (string c in new string[] { "citta", "cittaNascita" })
            {
                TextBox t = (TextBox)campi[c];
                t.AutoCompleteCustomSource = coll;
                t.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                t.AutoCompleteSource = AutoCompleteSource.CustomSource;
            }
        }

        public void resetCheckInsert()
        {
            insert = false;
            error.Clear();
        }

        public void delBox()
        {
            foreach (Control c in campi.Values)
            {
                // These resets fire the change handlers, which is why insert is cleared at the
                // end.
                if (c is TextBox) c.Text = "";
                else if (c is ComboBox) ((ComboBox)c).SelectedIndex = 0;
                else if (c is DateTimePicker) { ((DateTimePicker)c).Value = DateTime.Today; ((DateTimePicker)c).Checked = false; }
                else if (c is CheckBox) ((CheckBox)c).Checked = false;
            }
            sediBox.setParam(SediBoxUtils.TipoTabella.Adulti, true);
            insert = false;
        }

        public void boxDataBind(InfoNidoResult result)
        {
            DataRow row = result.dataTable.Rows[0];
            foreach (KeyValuePair<string, Control> k in campi)
            {
                // The indexer throws if the result row has no column for a key in campi.
                object v = row[k.Key];
                if (k.Value is TextBox) k.Value.Text = v.ToString();
                else if (k.Value is ComboBox)
                {
                    ComboBox c = (ComboBox)k.Value;
                    // A stored value missing from the list is added, so it is shown and saved back
                    // unchanged instead of being lost.
                    if (!c.Items.Contains(v.ToString())) c.Items.Add(v.ToString());
                    c.SelectedItem = v.ToString();
                }
                else if (k.Value is DateTimePicker)
                {
                    DateTimePicker d = (DateTimePicker)k.Value;
                    // A NULL date leaves the picker unchecked, and its previous value is kept.
                    d.Checked = v != DBNull.Value;
                    if (v != DBNull.Value) d.Value = (DateTime)v;
                }
                else if (k.Value is CheckBox) ((CheckBox)k.Value).Checked = v.ToString() == "1";
            }
            sediBox.setParam(SediBoxUtils.TipoTabella.Adulti, row["ID"].ToString());
            // Binding fired the change handlers, so the flag is cleared after it.
            insert = false;
        }

        private object valore(string colonna)
        {
            Control c = campi[colonna];
            // Only the date part is saved. An unchecked picker gives NULL.
            if (c is DateTimePicker) return ((DateTimePicker)c).Checked ? (object)((DateTimePicker)c).Value.Date : DBNull.Value;
            if (c is CheckBox) return ((CheckBox)c).Checked ? "1" : "0";
            // Text and combo values are trimmed. An empty field is saved as an empty string, not
            // NULL.
            return c.Text.Trim();
        }

        /// <summary>
        /// Nome e cognome sono obbligatori; un IBAN errato è rifiutato con il suo messaggio
        /// </summary>
        private bool checkCampi()
        {
            bool ok = true;
            error.Clear();
            foreach (string c in new string[] { "cognome", "nome" })
            {
                if (campi[c].Text.Trim().Length == 0)
                {
                    ok = false;
                    error.SetError(campi[c], "Il campo " + (c == "nome" ? "Nome" : "Cognome") + " è obbligatorio");
                }
            }
            // The IBAN is checked only once the required fields pass, so at most one message box
            // appears. A null result from erroreIban means the IBAN is accepted.
            if (!ok)
                MessageBox.Show(Properties.Resources.saveNewCampiObbligatori, "Adulti", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            string erroreIban = Opzioni.erroreIban(campi["IBAN"].Text.Trim());
            if (ok && erroreIban != null)
            {
                ok = false;
                error.SetError(campi["IBAN"], erroreIban);
                MessageBox.Show(erroreIban, "Adulti", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return ok;
        }

        public bool newInsert()
        {
            if (!checkCampi()) return false;
            // Null means no likely duplicates. Answering Yes inserts anyway.
            string doppioni = DBUtils.getElencoDoppioni_adulti(campi["nome"].Text, campi["cognome"].Text, campi["codFiscale"].Text, database);
            if (doppioni != null && MessageBox.Show(Properties.Resources.adultiDoppioni.Replace("$$$", doppioni), "Adulti",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                return false;

            List<string> colonne = new List<string>(campi.Keys);
            // Column names come from the keys of campi, and every value is a parameter. Example:
            // keys tipo and nome give "INSERT INTO adulti (tipo, nome) VALUES (?tipo, ?nome)".
            MySqlCommand cmd = new MySqlCommand("INSERT INTO adulti (" + string.Join(", ", colonne) + ") VALUES (?" + string.Join(", ?", colonne) + ")");
            foreach (string c in colonne)
                cmd.Parameters.AddWithValue("?" + c, valore(c));
            if (database.insert(cmd) == false)
            {
                MessageBox.Show(Properties.Resources.databaseInsertError, "Adulti", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // Sedi are written only after the adult row exists, with its new ID, so they are
            // linked to it.
            sediBox.replaceRifID(cmd.LastInsertedId.ToString());
            sediBox.saveToDB();
            return true;
        }

        public bool saveModify(InfoNidoResult result)
        {
            if (!checkCampi()) return false;
            // The values are written into the loaded row, and saveResult sends that row to the
            // database.
            DataRow row = result.dataTable.Rows[0];
            foreach (string c in campi.Keys)
                row[c] = valore(c);
            if (database.saveResult(result) != InfoNidoDB.SaveResultStatus.OK)
            {
                MessageBox.Show(Properties.Resources.databaseUpdateError, "Adulti", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // As in newInsert, sedi are saved only after the adult row is saved.
            sediBox.saveToDB();
            return true;
        }
    }
}
