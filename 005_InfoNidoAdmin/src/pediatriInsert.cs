/*
 * A WinForms user control for creating and editing one row of the pediatri table: first name,
 * surname, address, postal data, three phone numbers and, through sediBox, the linked sede
 * entries. setDatabase must run before any call that touches the database. boxDataBind then loads
 * an existing row, and delBox clears the form for a new entry. newInsert or saveModify validates
 * the fields and writes them, and only after a successful write does it ask sediBox to save. The
 * insert flag records user edits; together with sediBox.Insert it tells the host whether there are
 * unsaved changes.
 */
using System;
using System.Windows.Forms;
using InfoNido;
using MySql.Data;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public class pediatriInsert : UserControl
    {
        /// <summary>
        /// Null until setDatabase runs; newInsert, saveModify and citta_Leave all use it.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Edit flag: set by any KeyUp in the text boxes and by the city autofill, and cleared only
        /// by resetCheckInsert.
        /// </summary>
        private bool insert;
        /// <summary>
        /// A single ErrorProvider marks every required field; each validation pass, delBox and
        /// boxDataBind clear it first.
        /// </summary>
        private ErrorProvider error;
        /// <summary>
        /// ID of the record on screen as a string, or null when none. boxDataBind sets it,
        /// newInsert sets it from the new row, and delBox clears it.
        /// </summary>
        private string openID;

        private System.ComponentModel.IContainer components;
        private GroupBox recapitiGroupBox;
        private Label label9;
        private Label label10;
        private Label label11;
        private GroupBox anagraficaGroupBox;
        private Label label8;
        private Label label7;
        private Label label5;
        private Label label2;
        private Label label6;
        private Label label4;
        private TextBox cognome;
        private TextBox nome;
        private TextBox prov;
        private TextBox citta;
        private TextBox cap;
        private TextBox indirizzo;
        private TextBox telCasa;
        private TextBox cellulare;
        private TextBox telStudio;
        private GroupBox sedeGroupBox;
        private SediBox sediBox;

        public pediatriInsert()
        {
            InitializeComponent();

            // Only the sede group is hidden; sediBox is still set up and saved by the other
            // methods.
            if (SediUtils.sediEnable == false)
            {
                this.sedeGroupBox.Visible = false;
            }

            this.error = new ErrorProvider();
            this.error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        // inizializza popupbox
        public void setDatabase(InfoNidoDB db)
        {
            // The same connection is passed to sediBox so that its lookups and saves use this
            // database.
            database = db;
            sediBox.setDatabase(database);
        }

        public void setAutoCompleteCollectionCitta(AutoCompleteStringCollection coll)
        {
            // The designer sets AutoCompleteSource to CustomSource, so city suggestions come only
            // from this collection.
            this.citta.AutoCompleteCustomSource = coll;
        }

        public void resetCheckInsert()
        {
            // Clears the local flag and reloads sediBox: with openID for an existing record, or in
            // its new-record mode when there is none.
            insert = false;

            if (openID != null)
            {
                sediBox.setParam(SediBoxUtils.TipoTabella.Pediatri, openID);
            }
            else
            {
                sediBox.setParam(SediBoxUtils.TipoTabella.Pediatri, true);
            }
        }

        public void delBox()
        {
            // With openID null, a later resetCheckInsert or save treats the form as a new entry.
            openID = null;

            // textboxes
            this.nome.Text = "";
            this.cognome.Text = "";
            this.indirizzo.Text = "";
            this.cap.Text = "";
            this.citta.Text = "";
            this.prov.Text = "";
            this.telCasa.Text = "";
            this.telStudio.Text = "";
            this.cellulare.Text = "";

            sediBox.setParam(SediBoxUtils.TipoTabella.Pediatri, true);
            this.error.Clear();
        }

        public bool Insert
        {
            get
            {
                // True if either the text boxes or the sede selection report a change.
                return (insert || sediBox.Insert);
            }
        }

        public string OpenID
        {
            get
            {
                return openID;
            }
        }

        public void boxDataBind(InfoNidoResult result)
        {
            // se aperto un record esistente, deve modificarlo, altrimenti no
            if (result.dataTable.Rows.Count > 0)
            {
                // Only the first row counts; its ID becomes the record being edited.
                openID = result.dataTable.Rows[0]["ID"].ToString();
            }
            else
            {
                openID = null;
            }

            // Existing bindings are cleared first, because binding Text a second time on the same
            // control throws an ArgumentException.
            this.nome.DataBindings.Clear();
            this.nome.DataBindings.Add("Text", result.dataTable, "nome", true);
            this.cognome.DataBindings.Clear();
            this.cognome.DataBindings.Add("Text", result.dataTable, "cognome", true);
            this.indirizzo.DataBindings.Clear();
            this.indirizzo.DataBindings.Add("Text", result.dataTable, "indirizzo", true);
            // NOTA: non binda col result.datatable il campo cap,citta,prov perchè non devono
            // venir salvate modifiche. Le lascia comunque editabili perchè in caso di 
            // modifiche di città al di fuori delle proposte del database vengono cambiate anche 
            // le altre ( vedi citta_Leave() )
            if (result.dataTable.Rows.Count > 0)
            {
                // Copied as plain text from row 0, so edits here reach the row only when
                // saveModify writes them back.
                this.citta.Text = result.dataTable.Rows[0]["citta"].ToString();
                this.prov.Text = result.dataTable.Rows[0]["prov"].ToString();
                this.cap.Text = result.dataTable.Rows[0]["cap"].ToString();
            }
            else
            {
                this.citta.Text = "";
                this.prov.Text = "";
                this.cap.Text = "";
            }
            this.telCasa.DataBindings.Clear();
            this.telCasa.DataBindings.Add("Text", result.dataTable, "telCasa", true);
            this.telStudio.DataBindings.Clear();
            this.telStudio.DataBindings.Add("Text", result.dataTable, "telStudio", true);
            this.cellulare.DataBindings.Clear();
            this.cellulare.DataBindings.Add("Text", result.dataTable, "cellulare", true);

            // openID is null for an empty result, so sediBox gets the same state as for a new
            // record.
            sediBox.setParam(SediBoxUtils.TipoTabella.Pediatri, openID);


            this.error.Clear();
        }

        public bool newInsert()
        {
            bool error_ok = true;

            this.error.Clear();
            // Every required field is checked before returning, so all empty ones get marked at
            // once. The three phone fields are optional.
            if (this.nome.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.nome, "Il campo Nome è obbligatorio");
            }
            if (this.cognome.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.cognome, "Il campo Cognome è obbligatorio");
            }
            if (this.indirizzo.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.indirizzo, "Il campo Indirizzo è obbligatorio");
            }
            if (this.cap.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.cap, "Il campo CAP è obbligatorio");
            }
            if (this.citta.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.citta, "Il campo Città è obbligatorio");
            }
            if (this.prov.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.prov, "Il campo Provincia è obbligatorio");
            }

            // On a validation failure nothing is written and openID is left as it was.
            if (error_ok == false)
            {
                MessageBox.Show(Properties.Resources.saveNewCampiObbligatori, "Pediatri",
                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }


            // verifica doppioni
            string doppioni = DBUtils.getElencoDoppioni_pediatri(this.nome.Text, this.cognome.Text, database);
            // A null list means no duplicate was found. Otherwise the list replaces "$$$" in the
            // warning, and answering No cancels the save.
            if ((doppioni != null) && (DialogResult.No == MessageBox.Show(Properties.Resources.pediatriDoppioni.Replace("$$$", doppioni),
                    "Pediatri", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)))
            {
                return false;
            }


            // The first value is a literal null for the ID column. Parameters match by name, so
            // the order of the AddWithValue calls does not matter, but the VALUES list must follow
            // the table's column order, which puts cognome before nome.
            MySqlCommand cmd = new MySqlCommand("INSERT INTO pediatri VALUES(null, ?cognome, ?nome, " +
                            "?indirizzo, ?cap, ?citta, ?prov, ?telCasa, ?telStudio, ?cellulare)");

            cmd.Parameters.AddWithValue("?nome", this.nome.Text);
            cmd.Parameters.AddWithValue("?cognome", this.cognome.Text);
            cmd.Parameters.AddWithValue("?indirizzo", this.indirizzo.Text);
            cmd.Parameters.AddWithValue("?cap", this.cap.Text);
            cmd.Parameters.AddWithValue("?citta", this.citta.Text);
            cmd.Parameters.AddWithValue("?prov", this.prov.Text);
            cmd.Parameters.AddWithValue("?telCasa", this.telCasa.Text);
            cmd.Parameters.AddWithValue("?telStudio", this.telStudio.Text);
            cmd.Parameters.AddWithValue("?cellulare", this.cellulare.Text);

            // On failure sediBox is not saved and openID keeps its previous value.
            if (database.insert(cmd) == false)
            {
                MessageBox.Show(Properties.Resources.databaseInsertError, "Pediatri",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The sede rows must be given the new ID through replaceRifID before saveToDB, so that
            // they are stored against this record.
            openID = cmd.LastInsertedId.ToString();
            sediBox.replaceRifID(openID);
            sediBox.saveToDB();

            return true;
        }

        public bool saveModify(InfoNidoResult result)
        {
            bool error_ok = true;

            this.error.Clear();
            if (this.nome.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.nome, "Il campo Nome è obbligatorio");
            }
            if (this.cognome.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.cognome, "Il campo Cognome è obbligatorio");
            }
            if (this.indirizzo.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.indirizzo, "Il campo Indirizzo è obbligatorio");
            }
            if (this.cap.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.cap, "Il campo CAP è obbligatorio");
            }
            if (this.citta.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.citta, "Il campo Città è obbligatorio");
            }
            if (this.prov.Text.Length == 0)
            {
                error_ok = false;
                this.error.SetError(this.prov, "Il campo Provincia è obbligatorio");
            }

            if (error_ok == false)
            {
                MessageBox.Show(Properties.Resources.saveNewCampiObbligatori, "Pediatri",
                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // saveModify needs at least one row, since it writes to Rows[0]. These three fields
            // are unbound, so they are copied back by hand.
            result.dataTable.Rows[0]["citta"] = this.citta.Text;
            result.dataTable.Rows[0]["prov"] = this.prov.Text;
            result.dataTable.Rows[0]["cap"] = this.cap.Text;

            // Commits the pending edits, both bound and manual, on the row before saveResult reads
            // it.
            result.dataTable.Rows[0].EndEdit();


            // Only CONCURRENCY and GENERAL_ERROR are handled as failures; any other status counts
            // as success and goes on to save sediBox.
            InfoNidoDB.SaveResultStatus status = database.saveResult(result);
            if (status == InfoNidoDB.SaveResultStatus.CONCURRENCY)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultConcurrency, "Pediatri",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (status == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
            {
                MessageBox.Show(Properties.Resources.databaseSaveResultError, "Pediatri",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            sediBox.saveToDB();
            return true;
        }

        private void boxes_KeyUp(object sender, KeyEventArgs e)
        {
            // Fires on any key release, including Tab or the arrow keys, so just moving through
            // the fields marks the form as changed.
            insert = true;
        }

        private void citta_Leave(object sender, EventArgs e)
        {
            // The Leave handler is wired only to citta; this check keeps the cast below valid.
            if (sender == citta)
            {
                // se la provincia non è compilata, la compila in base alla città
                if (prov.Text.Length == 0)
                {
                    prov.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[0];
                    insert = true;
                }

                // se il CAP non è compilato, lo compila in base alla città
                if (cap.Text.Length == 0)
                {
                    cap.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[1];
                    insert = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call; the base class then
            // releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.recapitiGroupBox = new System.Windows.Forms.GroupBox();
            this.cellulare = new System.Windows.Forms.TextBox();
            this.telStudio = new System.Windows.Forms.TextBox();
            this.telCasa = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.anagraficaGroupBox = new System.Windows.Forms.GroupBox();
            this.prov = new System.Windows.Forms.TextBox();
            this.citta = new System.Windows.Forms.TextBox();
            this.cap = new System.Windows.Forms.TextBox();
            this.indirizzo = new System.Windows.Forms.TextBox();
            this.cognome = new System.Windows.Forms.TextBox();
            this.nome = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.sedeGroupBox = new System.Windows.Forms.GroupBox();
            this.sediBox = new InfoAsiloComponents.SediBox();
            this.recapitiGroupBox.SuspendLayout();
            this.anagraficaGroupBox.SuspendLayout();
            this.sedeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // recapitiGroupBox
            // 
            this.recapitiGroupBox.Controls.Add(this.cellulare);
            this.recapitiGroupBox.Controls.Add(this.telStudio);
            this.recapitiGroupBox.Controls.Add(this.telCasa);
            this.recapitiGroupBox.Controls.Add(this.label9);
            this.recapitiGroupBox.Controls.Add(this.label10);
            this.recapitiGroupBox.Controls.Add(this.label11);
            this.recapitiGroupBox.Location = new System.Drawing.Point(8 + 218 + 8, 8 + 3);
            this.recapitiGroupBox.Name = "recapitiGroupBox";
            this.recapitiGroupBox.Size = new System.Drawing.Size(218, 15 + 73 + 21);
            this.recapitiGroupBox.TabIndex = 22;
            this.recapitiGroupBox.TabStop = false;
            this.recapitiGroupBox.Text = " Recapiti telefonici ";
            // 
            // cellulare
            // 
            this.cellulare.Location = new System.Drawing.Point(112, 51 + 26);
            this.cellulare.MaxLength = 15;
            this.cellulare.Name = "cellulare";
            this.cellulare.Size = new System.Drawing.Size(88, 20);
            this.cellulare.TabIndex = 22;
            this.cellulare.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // telStudio
            // 
            this.telStudio.Location = new System.Drawing.Point(112, 38 + 13);
            this.telStudio.MaxLength = 15;
            this.telStudio.Name = "telStudio";
            this.telStudio.Size = new System.Drawing.Size(88, 20);
            this.telStudio.TabIndex = 21;
            this.telStudio.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // telCasa
            // 
            this.telCasa.Location = new System.Drawing.Point(112, 24 + 1);
            this.telCasa.MaxLength = 15;
            this.telCasa.Name = "telCasa";
            this.telCasa.Size = new System.Drawing.Size(88, 20);
            this.telCasa.TabIndex = 20;
            this.telCasa.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 28);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Telefono abitazione:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 54);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Telefono studio:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 80);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 13);
            this.label11.TabIndex = 18;
            this.label11.Text = "Cellulare:";
            // 
            // anagraficaGroupBox
            // 
            this.anagraficaGroupBox.Controls.Add(this.prov);
            this.anagraficaGroupBox.Controls.Add(this.citta);
            this.anagraficaGroupBox.Controls.Add(this.cap);
            this.anagraficaGroupBox.Controls.Add(this.indirizzo);
            this.anagraficaGroupBox.Controls.Add(this.cognome);
            this.anagraficaGroupBox.Controls.Add(this.nome);
            this.anagraficaGroupBox.Controls.Add(this.label8);
            this.anagraficaGroupBox.Controls.Add(this.label7);
            this.anagraficaGroupBox.Controls.Add(this.label5);
            this.anagraficaGroupBox.Controls.Add(this.label2);
            this.anagraficaGroupBox.Controls.Add(this.label6);
            this.anagraficaGroupBox.Controls.Add(this.label4);
            this.anagraficaGroupBox.Location = new System.Drawing.Point(8 + 3, 8 + 3);
            this.anagraficaGroupBox.Name = "anagraficaGroupBox";
            this.anagraficaGroupBox.Padding = new System.Windows.Forms.Padding(6);
            this.anagraficaGroupBox.Size = new System.Drawing.Size(217, 191);
            this.anagraficaGroupBox.TabIndex = 21;
            this.anagraficaGroupBox.TabStop = false;
            this.anagraficaGroupBox.Text = " Anagrafica ";
            // 
            // prov
            // 
            this.prov.BackColor = System.Drawing.SystemColors.Window;
            this.prov.Location = new System.Drawing.Point(56 + 11, 129);
            this.prov.MaxLength = 30;
            this.prov.Name = "prov";
            this.prov.Size = new System.Drawing.Size(131, 20);
            this.prov.TabIndex = 23;
            this.prov.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // citta
            // 
            this.citta.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.citta.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.citta.BackColor = System.Drawing.SystemColors.Window;
            this.citta.Location = new System.Drawing.Point(56 + 11, 103);
            this.citta.MaxLength = 30;
            this.citta.Name = "citta";
            this.citta.Size = new System.Drawing.Size(131, 20);
            this.citta.TabIndex = 22;
            this.citta.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            this.citta.Leave += new System.EventHandler(this.citta_Leave);
            // 
            // cap
            // 
            this.cap.BackColor = System.Drawing.SystemColors.Window;
            this.cap.Location = new System.Drawing.Point(56 + 11, 155);
            this.cap.MaxLength = 5;
            this.cap.Name = "cap";
            this.cap.Size = new System.Drawing.Size(131, 20);
            this.cap.TabIndex = 24;
            this.cap.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // indirizzo
            // 
            this.indirizzo.BackColor = System.Drawing.SystemColors.Window;
            this.indirizzo.Location = new System.Drawing.Point(56 + 11, 77);
            this.indirizzo.MaxLength = 150;
            this.indirizzo.Name = "indirizzo";
            this.indirizzo.Size = new System.Drawing.Size(131, 20);
            this.indirizzo.TabIndex = 21;
            this.indirizzo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // cognome
            // 
            this.cognome.BackColor = System.Drawing.SystemColors.Window;
            this.cognome.Location = new System.Drawing.Point(56 + 11, 36 + 15);
            this.cognome.MaxLength = 50;
            this.cognome.Name = "cognome";
            this.cognome.Size = new System.Drawing.Size(131, 20);
            this.cognome.TabIndex = 20;
            this.cognome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // nome
            // 
            this.nome.BackColor = System.Drawing.SystemColors.Window;
            this.nome.Location = new System.Drawing.Point(56 + 11, 24 + 1);
            this.nome.MaxLength = 50;
            this.nome.Name = "nome";
            this.nome.Size = new System.Drawing.Size(131, 20);
            this.nome.TabIndex = 19;
            this.nome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(9, 132);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Provincia:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(9, 158);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "CAP:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(9, 80);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Indirizzo:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 28);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Nome:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(9, 106);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Città:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 54);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Cognome:";
            // 
            // sedeGroupBox
            // 
            this.sedeGroupBox.Controls.Add(this.sediBox);
            this.sedeGroupBox.Location = new System.Drawing.Point(8 + 218 + 8, 122 + 4);
            this.sedeGroupBox.Name = "sedeGroupBox";
            this.sedeGroupBox.Size = new System.Drawing.Size(218, 50);
            this.sedeGroupBox.TabIndex = 23;
            this.sedeGroupBox.TabStop = false;
            this.sedeGroupBox.Text = " Sede ";
            // 
            // sediBox
            // 
            this.sediBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sediBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sediBox.FormattingEnabled = true;
            this.sediBox.Location = new System.Drawing.Point(11, 18);
            this.sediBox.Name = "sediBox";
            this.sediBox.Size = new System.Drawing.Size(196, 21);
            this.sediBox.TabIndex = 0;
            // 
            // pediatriInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.sedeGroupBox);
            this.Controls.Add(this.recapitiGroupBox);
            this.Controls.Add(this.anagraficaGroupBox);
            this.Name = "pediatriInsert";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(463, 464);
            this.recapitiGroupBox.ResumeLayout(false);
            this.recapitiGroupBox.PerformLayout();
            this.anagraficaGroupBox.ResumeLayout(false);
            this.anagraficaGroupBox.PerformLayout();
            this.sedeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
