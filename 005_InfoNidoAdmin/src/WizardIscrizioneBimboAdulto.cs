/*
 * Collects one adult for an enrolment wizard, in one of three modes picked in the nuovo combo:
 * type a new person, pick an existing adult from the archive, or record nobody. The host calls
 * setDatabase and sets Tipo, may supply autocomplete lists, then calls checkData to validate and
 * confirm, and calls saveData to get the adult's ID. The archive choice is held only in
 * nomeCognomeBox.Tag, which the select, clear, refresh, view and save paths all read or write. A
 * new adult is inserted into the adulti table with generated eight-digit credentials and a default
 * photo chosen by sex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using InfoNido;
using MySql.Data.MySqlClient;
using InfoNido_Admin.Properties;
using InfoAsiloStamp;
using InfoAsiloComponents;
using System.Drawing;

namespace InfoNido_Admin
{
    /// <summary>
    /// The nuovo index drives every branch: 0 means new identity, 1 means identity already in the
    /// archive, and 2 means none; the enable states, checks and save results all follow that
    /// mapping.
    /// </summary>
    public class WizardIscrizioneBimboAdulto : UserControl
    {
        /// <summary>
        /// PADRE and MADRE pick the default sex in Tipo and the wording of the "nothing selected"
        /// warning in checkData.
        /// </summary>
        public enum TipoAdulto { PADRE, MADRE }
     
        /// <summary>
        /// Must be set through setDatabase before checkData, saveData, a selection or a city lookup
        /// runs, because each of them queries it.
        /// </summary>
        InfoNidoDB database;
        TipoAdulto tipo;
        /// <summary>
        /// Marks invalid fields with an icon that never blinks; checkData clears it at the start of
        /// each run so old marks don't linger.
        /// </summary>
        ErrorProvider error;

        public WizardIscrizioneBimboAdulto()
        {
            InitializeComponent();

            ToolTip toolTip;
            toolTip = new ToolTip();
            toolTip.IsBalloon = false;
            toolTip.ToolTipIcon = ToolTipIcon.None;

            toolTip.SetToolTip(selezionaButton, "Seleziona un adulto");
            toolTip.SetToolTip(cancellaButton, "Cancella selezione");


            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            nuovo.SelectedIndex = 0;
            // The handler is called directly so the group boxes and selection buttons match mode 0
            // right after construction, whatever the event did.
            nuovo_SelectedIndexChanged(null, null);
        }

        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }

        /// <summary>
        /// Setting the type also presets sesso: PADRE gives index 0 ("Maschile") and MADRE gives
        /// index 1 ("Femminile"), and saveData later picks the default photo from that text.
        /// </summary>
        public TipoAdulto Tipo
        {
            get { return tipo; }
            set {
                tipo = value;
                if (tipo == TipoAdulto.PADRE) {
                    sesso.SelectedIndex = 0;
                } else {
                    sesso.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Rebuilds the button caption from the ID in Tag as "nome cognome"; an empty Tag or an
        /// unknown ID leaves the caption blank.
        /// </summary>
        private void selezioneRefresh() {
            nomeCognomeBox.Text = "";
            if (nomeCognomeBox.Tag.ToString().Length > 0) {
                MySqlCommand com = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?id");
                com.Parameters.AddWithValue("?id", nomeCognomeBox.Tag.ToString());
                InfoNidoResult r = database.getResult(com);

                if (r.dataTable.Rows.Count > 0)
                {
                    nomeCognomeBox.Text =
                        r.dataTable.Rows[0]["nome"].ToString() + " " + r.dataTable.Rows[0]["cognome"].ToString();
                }
            }
        }

        /// <summary>
        /// Returns false when the host should stay on this step. In mode 0 every required field
        /// must be non-empty, and a possible duplicate needs a Yes; in mode 1 an empty selection
        /// also needs a Yes; mode 2 always passes.
        /// </summary>
        public bool checkData() {
            error.Clear();

            // Only leading and trailing spaces are stripped, and the trimmed value is written
            // back, so both the duplicate check and the insert see the same text.
            this.codFiscale.Text = this.codFiscale.Text.TrimStart(' ').TrimEnd(' ');
            if (nuovo.SelectedIndex == 0) {
                bool correct = true;
                
                if (this.nome.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.nome, "Il campo \"Nome\" è obbligatorio");
                }
                if (this.cognome.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.cognome, "Il campo \"Cognome\" è obbligatorio");
                }
                if (this.sesso.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.sesso, "Il campo \"Sesso\" è obbligatorio");
                }
                if (this.cittadinanza.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.cittadinanza, "Il campo \"Cittadinanza\" è obbligatorio");
                }
                if (this.cittaNascita.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.cittaNascita, "Il campo \"Città di nascita\" è obbligatorio");
                }
                if (this.provNascita.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.provNascita, "Il campo \"Provincia di nascita\" è obbligatorio");
                }
                if (this.indirizzo.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.indirizzo, "Il campo \"Indirizzo\" è obbligatorio");
                }
                if (this.cap.Text.Length == 0)
                {
                    correct = false;
                    error.SetError(this.cap, "Il campo \"CAP\" è obbligatorio");
                }
                if (this.citta.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.citta, "Il campo \"Città\" è obbligatorio");
                }
                if (this.prov.Text.Length == 0) {
                    correct = false;
                    error.SetError(this.prov, "Il campo \"Provincia\" è obbligatorio");
                }

                // Every missing field is marked before the single message is shown, so the user
                // sees all errors at once.
                if (!correct) {
                    MessageBox.Show(WizardIscrizioneBimboResource.campiObbligatoriAllert, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (nuovo.SelectedIndex == 0) {
                // A non-null result is a list of possible matches, which replaces the $$$
                // placeholder in the question; answering No keeps the user on this step.
                string elenco = DBUtils.getElencoDoppioni_adulti(nome.Text, cognome.Text, codFiscale.Text, database);
                if (elenco != null) {
                    if (MessageBox.Show(Properties.Resources.adultiDoppioni.Replace("$$$", elenco), ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                        return false;
                    }
                }
            }

            if (nuovo.SelectedIndex == 1) {
                // Tag can be null before any selection or "" after the clear button, so both count
                // as "nothing selected"; answering Yes lets the wizard go on with no adult.
                if (nomeCognomeBox.Tag == null || nomeCognomeBox.Tag.ToString().Length <= 0)
                {
                    if (tipo == TipoAdulto.PADRE) {
                        error.SetError(this.nomeCognomeBox, "Non è stato selezionato alcun padre");
                        if (MessageBox.Show(WizardIscrizioneBimboResource.padreNoSelectionAllert, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                        {
                            return false;
                        }
                    } else {
                        error.SetError(this.nomeCognomeBox, "Non è stata selezionata alcuna madre");
                        if (MessageBox.Show(WizardIscrizioneBimboResource.madreNoSelectionAllert, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }
            }
            
            return true;
        }

        public void setAutoCompleteCollectionCitta(AutoCompleteStringCollection coll)
        {
            citta.AutoCompleteCustomSource = coll;
            cittaNascita.AutoCompleteCustomSource = coll;
        }

        public void setAutoCompleteCollectionNomi(AutoCompleteStringCollection coll)
        {
            nome.AutoCompleteCustomSource = coll;
        }


        /// <summary>
        /// Returns the archive ID in mode 1, "" when no adult is given (mode 1 with nothing
        /// selected, or mode 2), null if the insert fails, and otherwise the new row's ID as a
        /// string.
        /// </summary>
        public string saveData()
        {
            //controllo se è stato selezionato un genitore
            if (nuovo.SelectedIndex == 1)
            {
                if (nomeCognomeBox.Tag == null || nomeCognomeBox.Tag.ToString().Length <= 0)
                {
                    return "";
                }
                else
                {
                    return nomeCognomeBox.Tag.ToString();
                }
            }//in caso di non inserimento di nessun dato:
            else if (nuovo.SelectedIndex == 2)
            {
                return "";
            }

            // The VALUES list fills every column by position, with fixed literals for the columns
            // this form doesn't edit, so it must follow the column order of the adulti table
            // exactly.
            MySqlCommand com = new MySqlCommand("INSERT INTO adulti VALUES("
                                                + "NULL, 'Accompagnatore', 'ND',"
                                                + " ?cognome, ?nome, ?sesso, ?cittadinanza, ?dataNascita, ?cittaNascita, ?provNascita, ?codFiscale,"
                                                + " 'Nessuno', '', ?indirizzo, ?cap, ?citta, ?prov, ?telCasa, ?telLavoro, ?cellulare, ?email,"
                                                + " '', '', 'Altro', '', '', '', NULL, '', ?foto, '0', ?username, ?password)");

            com.Parameters.AddWithValue("?nome", nome.Text);
            com.Parameters.AddWithValue("?cognome", cognome.Text);
            com.Parameters.AddWithValue("?sesso", sesso.Text);
            com.Parameters.AddWithValue("?cittadinanza", cittadinanza.Text);
            com.Parameters.AddWithValue("?dataNascita", dataNascita.Value.Date);
            com.Parameters.AddWithValue("?cittaNascita", cittaNascita.Text);
            com.Parameters.AddWithValue("?provNascita", provNascita.Text);
            com.Parameters.AddWithValue("?codFiscale", codFiscale.Text);

            com.Parameters.AddWithValue("?indirizzo", indirizzo.Text);
            com.Parameters.AddWithValue("?cap", cap.Text);
            com.Parameters.AddWithValue("?citta", citta.Text);
            com.Parameters.AddWithValue("?prov", prov.Text);
            com.Parameters.AddWithValue("?telCasa", telCasa.Text);
            com.Parameters.AddWithValue("?telLavoro", telLavoro.Text);
            com.Parameters.AddWithValue("?cellulare", cellulare.Text);
            com.Parameters.AddWithValue("?email", email.Text);

            // A null result means no free username was found, and the row is then stored with NULL
            // username and password.
            string[] userPass = genUserPass();

            if (userPass == null) {
                com.Parameters.AddWithValue("?username", DBNull.Value);
                com.Parameters.AddWithValue("?password", DBNull.Value);
            } else {
                com.Parameters.AddWithValue("?username", userPass[0]);
                com.Parameters.AddWithValue("?password", userPass[1]);
            }

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The sex is matched by its exact text: "Maschile" gets the father image and any other
            // value gets the mother image, stored as JPEG bytes.
            if (sesso.Text.CompareTo("Maschile") == 0) {
                Resources.photoUserPadre.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            } else {
                Resources.photoUserMadre.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg); ;
            }

            byte[] img = ms.ToArray(); //convert
            com.Parameters.AddWithValue("?foto", img);
            ms.Close();

            if (!database.insert(com))
            {
                return null;
            }

            // LastInsertedId is read from the same command just after the insert, so the ID
            // belongs to this row.
            string id = com.LastInsertedId.ToString();

            // The sede links are saved only after a successful insert, because replaceRifID needs
            // the new adult's ID to point the rows built from the current selection at it.
            SediParam sediAdulto = new SediParam(SediBoxUtils.TipoTabella.Adulti, null, database);
            sediAdulto.setNewFromSediSelezionate(database);
            sediAdulto.replaceRifID(id);
            sediAdulto.saveToDB(database);

            return id;
        }

        /// <summary>
        /// Draws random eight-digit usernames and checks each against adulti, giving up after 50
        /// taken values. For example, drawn value 1234 gives "00001234"; the modulo keeps results
        /// from 0 to 99999998, and the padding keeps them eight characters long.
        /// </summary>
        private string[] genUserPass() {
            int i = 0;
            string userStr;

            MySqlCommand com;

            InfoNidoResult r;

            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider()) {
                byte[] bytes = new byte[4];

                do {
                    rng.GetBytes(bytes);
                    userStr = (BitConverter.ToUInt32(bytes, 0) % 99999999).ToString("00000000");

                    com = new MySqlCommand("SELECT id FROM adulti WHERE username=?user");
                    com.Parameters.AddWithValue("?user", userStr);

                    r = database.getResult(com);
                } while (++i < 50 && r.dataTable.Rows.Count > 0);
            }

            if (r.dataTable.Rows.Count > 0) {
                return null;
            }

            return new string[]{userStr, genPassword()};
        }

        /// <summary>
        /// Builds the password the same way as the username, from four random bytes reduced modulo
        /// 99999999 and padded to eight digits, but with no uniqueness check.
        /// </summary>
        private static string genPassword() {
            byte[] bytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider()) {
                rng.GetBytes(bytes);
            }
            return (BitConverter.ToUInt32(bytes, 0) % 99999999).ToString("00000000");
        }

        /// <summary>
        /// The wait window covers the setup of the selection form and closes before the modal
        /// dialog opens, so it never stays under it.
        /// </summary>
        private void selezionaButton_Click(object sender, EventArgs e)
        {
             Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            AdultiSelect adu = new AdultiSelect();
            adu.setDatabase(database);
            // The selection form reports the chosen adult through this event, so the result
            // arrives in selezionaId and not from ShowDialog.
            adu.selezionaId += new EventHandler(selezionaId);

            attesa.Close();
            adu.ShowDialog();
        }

        /// <summary>
        /// The event args must be SelectEventArgs; the handler stores the ID, closes the selection
        /// window itself, and then refreshes the caption.
        /// </summary>
        void selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs arg = (SelectEventArgs)e;
            
            nomeCognomeBox.Tag = arg.id;
            arg.window.Close();
            selezioneRefresh();
        }

        private void cancellaButton_Click(object sender, EventArgs e)
        {
            // The Tag is set to "" instead of null so that the Tag.ToString() calls elsewhere
            // still work.
            nomeCognomeBox.Tag = "";
            nomeCognomeBox.Text = "";
        }

        /// <summary>
        /// Only the controls of the current mode stay enabled: the three data groups for mode 0,
        /// the selection row for mode 1, and nothing for mode 2.
        /// </summary>
        private void nuovo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (nuovo.SelectedIndex == 0) {
                datiPersonaliGB.Enabled = true;
                residenzaGB.Enabled = true;
                recapitiGB.Enabled = true;

                nomeCognomeBox.Enabled = false;
                selezionaButton.Enabled = false;
                cancellaButton.Enabled = false;
                selezionaLabel.Enabled = false;
            } else if (nuovo.SelectedIndex == 1) {
                datiPersonaliGB.Enabled = false;
                residenzaGB.Enabled = false;
                recapitiGB.Enabled = false;

                nomeCognomeBox.Enabled = true;
                selezionaButton.Enabled = true;
                cancellaButton.Enabled = true;
                selezionaLabel.Enabled = true;

                // The button is enabled just above because PerformClick has no effect on a
                // disabled button; choosing mode 1 therefore opens the archive picker at once.
                selezionaButton.PerformClick();
                
            }else{
                datiPersonaliGB.Enabled = false;
                residenzaGB.Enabled = false;
                recapitiGB.Enabled = false;

                nomeCognomeBox.Enabled = false;
                selezionaButton.Enabled = false;
                cancellaButton.Enabled = false;
                selezionaLabel.Enabled = false;
            }
        }

        /// <summary>
        /// Opens a view of the selected archive adult; with no selection the click does nothing.
        /// </summary>
        private void nomeCognomeBox_Click(object sender, EventArgs e)
        {
            if (nomeCognomeBox.Tag == null || nomeCognomeBox.Tag.ToString().Length <= 0) {
                return;
            }

            AdultiVisi adu = new AdultiVisi();
            adu.setDatabase(database);
            adu.setId(nomeCognomeBox.Tag.ToString());
            adu.ShowDialog();
        }

        /// <summary>
        /// One handler serves both city boxes. Leaving the birth city fills only an empty birth
        /// province, while leaving the residence city fills an empty province from element 0 and an
        /// empty CAP from element 1 of the lookup result; values the user typed are never
        /// overwritten.
        /// </summary>
        private void citta_Leave(object sender, EventArgs e)
        {
            if (sender == cittaNascita && provNascita.Text.Length == 0) {
                provNascita.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[0];
            }
            if (sender == citta) {
                if (prov.Text.Length == 0)
                {
                    prov.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[0];
                }
                if (cap.Text.Length == 0)
                {
                    cap.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[1];
                }
            }
        }

        #region Component Designer generated code

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardIscrizioneBimboAdulto));
            this.residenzaGB = new GroupBox();
            this.prov = new TextBox();
            this.citta = new TextBox();
            this.cap = new TextBox();
            this.indirizzo = new TextBox();
            this.label15 = new Label();
            this.label14 = new Label();
            this.label13 = new Label();
            this.label12 = new Label();
            this.datiPersonaliGB = new GroupBox();
            this.label17 = new Label();
            this.codFiscale = new TextBox();
            this.label10 = new Label();
            this.dataNascita = new DateTimePicker();
            this.label16 = new Label();
            this.provNascita = new TextBox();
            this.cittaNascita = new TextBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.cittadinanza = new TextBox();
            this.sesso = new ComboBox();
            this.cognome = new TextBox();
            this.nome = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.recapitiGB = new GroupBox();
            this.email = new TextBox();
            this.label11 = new Label();
            this.cellulare = new TextBox();
            this.telLavoro = new TextBox();
            this.telCasa = new TextBox();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label21 = new Label();
            this.nomeCognomeBox = new Button();
            this.selezionaButton = new Button();
            this.cancellaButton = new Button();
            this.nuovo = new ComboBox();
            this.selezionaLabel = new Label();
            this.label1 = new Label();
            this.residenzaGB.SuspendLayout();
            this.datiPersonaliGB.SuspendLayout();
            this.recapitiGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // residenzaGB
            // 
            this.residenzaGB.Controls.Add(this.prov);
            this.residenzaGB.Controls.Add(this.citta);
            this.residenzaGB.Controls.Add(this.cap);
            this.residenzaGB.Controls.Add(this.indirizzo);
            this.residenzaGB.Controls.Add(this.label15);
            this.residenzaGB.Controls.Add(this.label14);
            this.residenzaGB.Controls.Add(this.label13);
            this.residenzaGB.Controls.Add(this.label12);
            this.residenzaGB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.residenzaGB.Location = new Point(277, 39);
            this.residenzaGB.Name = "residenzaGB";
            this.residenzaGB.Size = new Size(232, 138);
            this.residenzaGB.TabIndex = 3;
            this.residenzaGB.TabStop = false;
            this.residenzaGB.Text = " Residenza ";
            // 
            // prov
            // 
            this.prov.BackColor = SystemColors.Window;
            this.prov.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.prov.Location = new Point(63, 77);
            this.prov.MaxLength = 30;
            this.prov.Name = "prov";
            this.prov.Size = new Size(145, 20);
            this.prov.TabIndex = 19;
            // 
            // citta
            // 
            this.citta.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.citta.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.citta.BackColor = SystemColors.Window;
            this.citta.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.citta.Location = new Point(63, 51);
            this.citta.MaxLength = 30;
            this.citta.Name = "citta";
            this.citta.Size = new Size(145, 20);
            this.citta.TabIndex = 18;
            this.citta.Leave += new EventHandler(this.citta_Leave);
            // 
            // cap
            // 
            this.cap.BackColor = SystemColors.Window;
            this.cap.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cap.Location = new Point(63, 103);
            this.cap.MaxLength = 5;
            this.cap.Name = "cap";
            this.cap.Size = new Size(145, 20);
            this.cap.TabIndex = 20;
            // 
            // indirizzo
            // 
            this.indirizzo.BackColor = SystemColors.Window;
            this.indirizzo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.indirizzo.Location = new Point(63, 25);
            this.indirizzo.MaxLength = 150;
            this.indirizzo.Name = "indirizzo";
            this.indirizzo.Size = new Size(145, 20);
            this.indirizzo.TabIndex = 17;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label15.Location = new Point(6, 80);
            this.label15.Margin = new Padding(3, 3, 0, 3);
            this.label15.Name = "label15";
            this.label15.Size = new Size(54, 13);
            this.label15.TabIndex = 21;
            this.label15.Text = "Provincia:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label14.Location = new Point(6, 54);
            this.label14.Margin = new Padding(3, 3, 0, 3);
            this.label14.Name = "label14";
            this.label14.Size = new Size(31, 13);
            this.label14.TabIndex = 19;
            this.label14.Text = "Città:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label13.Location = new Point(6, 106);
            this.label13.Margin = new Padding(3, 3, 0, 3);
            this.label13.Name = "label13";
            this.label13.Size = new Size(31, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "CAP:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label12.Location = new Point(6, 28);
            this.label12.Margin = new Padding(3, 3, 0, 3);
            this.label12.Name = "label12";
            this.label12.Size = new Size(48, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Indirizzo:";
            // 
            // datiPersonaliGB
            // 
            this.datiPersonaliGB.Controls.Add(this.label17);
            this.datiPersonaliGB.Controls.Add(this.codFiscale);
            this.datiPersonaliGB.Controls.Add(this.label10);
            this.datiPersonaliGB.Controls.Add(this.dataNascita);
            this.datiPersonaliGB.Controls.Add(this.label16);
            this.datiPersonaliGB.Controls.Add(this.provNascita);
            this.datiPersonaliGB.Controls.Add(this.cittaNascita);
            this.datiPersonaliGB.Controls.Add(this.label8);
            this.datiPersonaliGB.Controls.Add(this.label7);
            this.datiPersonaliGB.Controls.Add(this.label6);
            this.datiPersonaliGB.Controls.Add(this.cittadinanza);
            this.datiPersonaliGB.Controls.Add(this.sesso);
            this.datiPersonaliGB.Controls.Add(this.cognome);
            this.datiPersonaliGB.Controls.Add(this.nome);
            this.datiPersonaliGB.Controls.Add(this.label5);
            this.datiPersonaliGB.Controls.Add(this.label4);
            this.datiPersonaliGB.Controls.Add(this.label3);
            this.datiPersonaliGB.Controls.Add(this.label2);
            this.datiPersonaliGB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.datiPersonaliGB.Location = new Point(3, 39);
            this.datiPersonaliGB.Name = "datiPersonaliGB";
            this.datiPersonaliGB.Size = new Size(268, 273);
            this.datiPersonaliGB.TabIndex = 2;
            this.datiPersonaliGB.TabStop = false;
            this.datiPersonaliGB.Text = " Dati personali ";
            // 
            // label17
            // 
            this.label17.BorderStyle = BorderStyle.Fixed3D;
            this.label17.Location = new Point(9, 229);
            this.label17.Margin = new Padding(3, 3, 0, 3);
            this.label17.Name = "label17";
            this.label17.Size = new Size(250, 2);
            this.label17.TabIndex = 23;
            // 
            // codFiscale
            // 
            this.codFiscale.BackColor = SystemColors.Window;
            this.codFiscale.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.codFiscale.Location = new Point(112, 241);
            this.codFiscale.MaxLength = 16;
            this.codFiscale.Name = "codFiscale";
            this.codFiscale.Size = new Size(131, 20);
            this.codFiscale.TabIndex = 21;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label10.Location = new Point(6, 244);
            this.label10.Margin = new Padding(3, 3, 0, 3);
            this.label10.Name = "label10";
            this.label10.Size = new Size(76, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "Codice fiscale:";
            // 
            // dataNascita
            // 
            this.dataNascita.CustomFormat = "dd/MM/yyyy";
            this.dataNascita.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dataNascita.Format = DateTimePickerFormat.Custom;
            this.dataNascita.Location = new Point(112, 147);
            this.dataNascita.Name = "dataNascita";
            this.dataNascita.Size = new Size(131, 20);
            this.dataNascita.TabIndex = 11;
            this.dataNascita.Value = new DateTime(2010, 1, 1, 0, 0, 0, 0);
            // 
            // label16
            // 
            this.label16.BorderStyle = BorderStyle.Fixed3D;
            this.label16.Location = new Point(9, 134);
            this.label16.Margin = new Padding(3, 3, 0, 3);
            this.label16.Name = "label16";
            this.label16.Size = new Size(250, 2);
            this.label16.TabIndex = 18;
            // 
            // provNascita
            // 
            this.provNascita.BackColor = SystemColors.Window;
            this.provNascita.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.provNascita.Location = new Point(112, 199);
            this.provNascita.MaxLength = 30;
            this.provNascita.Name = "provNascita";
            this.provNascita.Size = new Size(131, 20);
            this.provNascita.TabIndex = 16;
            // 
            // cittaNascita
            // 
            this.cittaNascita.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cittaNascita.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.cittaNascita.BackColor = SystemColors.Window;
            this.cittaNascita.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cittaNascita.Location = new Point(112, 173);
            this.cittaNascita.MaxLength = 30;
            this.cittaNascita.Name = "cittaNascita";
            this.cittaNascita.Size = new Size(131, 20);
            this.cittaNascita.TabIndex = 15;
            this.cittaNascita.Leave += new EventHandler(this.citta_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label8.Location = new Point(6, 202);
            this.label8.Margin = new Padding(3, 3, 0, 3);
            this.label8.Name = "label8";
            this.label8.Size = new Size(102, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Provincia di nascita:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label7.Location = new Point(6, 176);
            this.label7.Margin = new Padding(3, 3, 0, 3);
            this.label7.Name = "label7";
            this.label7.Size = new Size(79, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Città di nascita:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label6.Location = new Point(6, 151);
            this.label6.Margin = new Padding(3, 3, 0, 3);
            this.label6.Name = "label6";
            this.label6.Size = new Size(81, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Data di nascita:";
            // 
            // cittadinanza
            // 
            this.cittadinanza.BackColor = SystemColors.Window;
            this.cittadinanza.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cittadinanza.Location = new Point(77, 104);
            this.cittadinanza.MaxLength = 30;
            this.cittadinanza.Name = "cittadinanza";
            this.cittadinanza.Size = new Size(131, 20);
            this.cittadinanza.TabIndex = 10;
            this.cittadinanza.Text = "Italiana";
            // 
            // sesso
            // 
            this.sesso.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sesso.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.sesso.FormattingEnabled = true;
            this.sesso.Items.AddRange(new object[] {
            "Maschile",
            "Femminile"});
            this.sesso.Location = new Point(77, 77);
            this.sesso.Name = "sesso";
            this.sesso.Size = new Size(131, 21);
            this.sesso.TabIndex = 8;
            // 
            // cognome
            // 
            this.cognome.BackColor = SystemColors.Window;
            this.cognome.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cognome.Location = new Point(77, 51);
            this.cognome.MaxLength = 50;
            this.cognome.Name = "cognome";
            this.cognome.Size = new Size(131, 20);
            this.cognome.TabIndex = 7;
            // 
            // nome
            // 
            this.nome.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.nome.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.nome.BackColor = SystemColors.Window;
            this.nome.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nome.Location = new Point(77, 25);
            this.nome.MaxLength = 50;
            this.nome.Name = "nome";
            this.nome.Size = new Size(131, 20);
            this.nome.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label5.Location = new Point(6, 107);
            this.label5.Margin = new Padding(3, 3, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new Size(68, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Cittadinanza:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label4.Location = new Point(6, 80);
            this.label4.Margin = new Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new Size(39, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Sesso:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(6, 54);
            this.label3.Margin = new Padding(3, 3, 0, 3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(55, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Cognome:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(6, 28);
            this.label2.Margin = new Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(38, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Nome:";
            // 
            // recapitiGB
            // 
            this.recapitiGB.Controls.Add(this.email);
            this.recapitiGB.Controls.Add(this.label11);
            this.recapitiGB.Controls.Add(this.cellulare);
            this.recapitiGB.Controls.Add(this.telLavoro);
            this.recapitiGB.Controls.Add(this.telCasa);
            this.recapitiGB.Controls.Add(this.label19);
            this.recapitiGB.Controls.Add(this.label20);
            this.recapitiGB.Controls.Add(this.label21);
            this.recapitiGB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.recapitiGB.Location = new Point(277, 183);
            this.recapitiGB.Margin = new Padding(9, 3, 3, 3);
            this.recapitiGB.Name = "recapitiGB";
            this.recapitiGB.Padding = new Padding(6, 12, 6, 6);
            this.recapitiGB.Size = new Size(232, 129);
            this.recapitiGB.TabIndex = 4;
            this.recapitiGB.TabStop = false;
            this.recapitiGB.Text = " Recapiti ";
            // 
            // email
            // 
            this.email.BackColor = SystemColors.Window;
            this.email.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.email.Location = new Point(75, 97);
            this.email.MaxLength = 200;
            this.email.Name = "email";
            this.email.Size = new Size(132, 20);
            this.email.TabIndex = 25;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label11.Location = new Point(9, 100);
            this.label11.Margin = new Padding(3, 3, 0, 3);
            this.label11.Name = "label11";
            this.label11.Size = new Size(38, 13);
            this.label11.TabIndex = 26;
            this.label11.Text = "E-mail:";
            // 
            // cellulare
            // 
            this.cellulare.BackColor = SystemColors.Window;
            this.cellulare.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cellulare.Location = new Point(75, 71);
            this.cellulare.MaxLength = 15;
            this.cellulare.Name = "cellulare";
            this.cellulare.Size = new Size(132, 20);
            this.cellulare.TabIndex = 16;
            // 
            // telLavoro
            // 
            this.telLavoro.BackColor = SystemColors.Window;
            this.telLavoro.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.telLavoro.Location = new Point(75, 45);
            this.telLavoro.MaxLength = 15;
            this.telLavoro.Name = "telLavoro";
            this.telLavoro.Size = new Size(132, 20);
            this.telLavoro.TabIndex = 15;
            // 
            // telCasa
            // 
            this.telCasa.BackColor = SystemColors.Window;
            this.telCasa.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.telCasa.Location = new Point(75, 19);
            this.telCasa.MaxLength = 15;
            this.telCasa.Name = "telCasa";
            this.telCasa.Size = new Size(132, 20);
            this.telCasa.TabIndex = 14;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label19.Location = new Point(9, 22);
            this.label19.Margin = new Padding(3, 3, 0, 3);
            this.label19.Name = "label19";
            this.label19.Size = new Size(62, 13);
            this.label19.TabIndex = 20;
            this.label19.Text = "Tel. abitaz.:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label20.Location = new Point(9, 48);
            this.label20.Margin = new Padding(3, 3, 0, 3);
            this.label20.Name = "label20";
            this.label20.Size = new Size(60, 13);
            this.label20.TabIndex = 22;
            this.label20.Text = "Tel. lavoro:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label21.Location = new Point(9, 74);
            this.label21.Margin = new Padding(3, 3, 0, 3);
            this.label21.Name = "label21";
            this.label21.Size = new Size(50, 13);
            this.label21.TabIndex = 24;
            this.label21.Text = "Cellulare:";
            // 
            // nomeCognomeBox
            // 
            this.nomeCognomeBox.AutoEllipsis = true;
            this.nomeCognomeBox.Enabled = false;
            this.nomeCognomeBox.Location = new Point(286, 4);
            this.nomeCognomeBox.Name = "nomeCognomeBox";
            this.nomeCognomeBox.Size = new Size(157, 22);
            this.nomeCognomeBox.TabIndex = 94;
            this.nomeCognomeBox.TextAlign = ContentAlignment.MiddleLeft;
            this.nomeCognomeBox.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.nomeCognomeBox.UseVisualStyleBackColor = true;
            this.nomeCognomeBox.Click += new EventHandler(this.nomeCognomeBox_Click);
            // 
            // selezionaButton
            // 
            this.selezionaButton.AutoSize = true;
            this.selezionaButton.Enabled = false;
            this.selezionaButton.Image = ((Image)(resources.GetObject("selezionaButton.Image")));
            this.selezionaButton.Location = new Point(462, 4);
            this.selezionaButton.Name = "selezionaButton";
            this.selezionaButton.Size = new Size(22, 22);
            this.selezionaButton.TabIndex = 93;
            this.selezionaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.selezionaButton.UseVisualStyleBackColor = true;
            this.selezionaButton.Click += new EventHandler(this.selezionaButton_Click);
            // 
            // cancellaButton
            // 
            this.cancellaButton.AutoSize = true;
            this.cancellaButton.Enabled = false;
            this.cancellaButton.Image = ((Image)(resources.GetObject("cancellaButton.Image")));
            this.cancellaButton.Location = new Point(487, 4);
            this.cancellaButton.Name = "cancellaButton";
            this.cancellaButton.Size = new Size(22, 22);
            this.cancellaButton.TabIndex = 95;
            this.cancellaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cancellaButton.UseVisualStyleBackColor = true;
            this.cancellaButton.Click += new EventHandler(this.cancellaButton_Click);
            // 
            // nuovo
            // 
            this.nuovo.DisplayMember = "0";
            this.nuovo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.nuovo.FormattingEnabled = true;
            this.nuovo.Items.AddRange(new object[] {
            "Nuova identità",
            "Identità esistente in archivio",
            "Nessuno"});
            this.nuovo.Location = new Point(54, 4);
            this.nuovo.Name = "nuovo";
            this.nuovo.Size = new Size(157, 21);
            this.nuovo.TabIndex = 96;
            this.nuovo.SelectedIndexChanged += new EventHandler(this.nuovo_SelectedIndexChanged);
            // 
            // selezionaLabel
            // 
            this.selezionaLabel.AutoSize = true;
            this.selezionaLabel.Location = new Point(224, 9);
            this.selezionaLabel.Name = "selezionaLabel";
            this.selezionaLabel.Size = new Size(56, 13);
            this.selezionaLabel.TabIndex = 97;
            this.selezionaLabel.Text = "Seleziona:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 13);
            this.label1.TabIndex = 98;
            this.label1.Text = "Identità:";
            // 
            // WizardIscrizioneBimboAdulto
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.selezionaLabel);
            this.Controls.Add(this.nuovo);
            this.Controls.Add(this.cancellaButton);
            this.Controls.Add(this.nomeCognomeBox);
            this.Controls.Add(this.selezionaButton);
            this.Controls.Add(this.recapitiGB);
            this.Controls.Add(this.residenzaGB);
            this.Controls.Add(this.datiPersonaliGB);
            this.Name = "WizardIscrizioneBimboAdulto";
            this.Size = new Size(512, 314);
            this.residenzaGB.ResumeLayout(false);
            this.residenzaGB.PerformLayout();
            this.datiPersonaliGB.ResumeLayout(false);
            this.datiPersonaliGB.PerformLayout();
            this.recapitiGB.ResumeLayout(false);
            this.recapitiGB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private GroupBox residenzaGB;
        public TextBox prov;
        public TextBox citta;
        public TextBox cap;
        public TextBox indirizzo;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        private GroupBox datiPersonaliGB;
        public DateTimePicker dataNascita;
        private Label label16;
        public TextBox provNascita;
        public TextBox cittaNascita;
        private Label label8;
        private Label label7;
        private Label label6;
        public TextBox cittadinanza;
        public ComboBox sesso;
        public TextBox cognome;
        public TextBox nome;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private GroupBox recapitiGB;
        private TextBox cellulare;
        private TextBox telLavoro;
        private TextBox telCasa;
        private Label label19;
        private Label label20;
        private Label label21;
        private Button selezionaButton;
        private Button cancellaButton;
        private Label selezionaLabel;
        /// <summary>
        /// Its index is the mode read by every method; public, so the host can read or preset it.
        /// </summary>
        public ComboBox nuovo;
        private Label label1;
        /// <summary>
        /// The button's Tag holds the selected archive adult's ID and its Text shows the name;
        /// clicking it opens that adult's details.
        /// </summary>
        public Button nomeCognomeBox;
        private Label label17;
        public TextBox codFiscale;
        private Label label10;
        private TextBox email;
        private Label label11;
    }
}
