/*
 * A WinForms user control that collects a child's personal data, residence, authorized companions
 * and the recipient for communications, then checks and stores them. The host must call
 * setDatabase first, because checkData, saveData and the city lookup all use that connection.
 * checkData marks every empty required field and asks the user to confirm possible duplicates
 * before anything is saved. saveData inserts the child row with a default photo and links the new
 * id to the selected sites. Edits to residence fields raise two flags that the host reads and
 * resets through the DatiChanged properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlTypes;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoNido_Admin
{
	public class WizardIscrizioneBimboBimbo : UserControl
	{
		/// <summary>
		/// Stays null until setDatabase is called.
		/// </summary>
		private InfoNidoDB database;
		/// <summary>
		/// Created in the constructor and cleared at the start of each checkData, so only the
		/// current failures show an icon.
		/// </summary>
		private ErrorProvider error;
        /// <summary>
        /// Both flags start false and are set together by dati_TextChanged; only the host resets
        /// them, through the properties.
        /// </summary>
        private Boolean datiChangedPadre;
        private Boolean datiChangedMadre;

        private IContainer components = null;
        private GroupBox groupBox1;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label16;
        private Label label8;
        private Label label7;
        private Label label6;
        private GroupBox groupBox2;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        public TextBox cittadinanza;
        public ComboBox sesso;
        public TextBox cognome;
        public TextBox nome;
        public TextBox provNascita;
        public TextBox cittaNascita;
        public TextBox prov;
        public TextBox citta;
        public TextBox cap;
        public TextBox indirizzo;
        public DateTimePicker dataNascita;
        private GroupBox groupBox3;
        public CheckBox autPadre;
        public CheckBox autMadre;
        private Label label17;
        public TextBox codFiscale;
        private Label label10;
        private GroupBox groupBox4;
        private Label label1;
        public ComboBox destComunicazioni;

		/// <summary>
		/// InitializeComponent must run first, because destComunicazioni exists only after it.
		/// Index 0 preselects "Padre".
		/// </summary>
		public WizardIscrizioneBimboBimbo(): base()
		{
			InitializeComponent();

			error = new ErrorProvider();
			error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            datiChangedPadre = false;
            datiChangedMadre = false;
            destComunicazioni.SelectedIndex = 0;
		}

		public void setDatabase (InfoNidoDB db)
		{
			database = db;
		}

		/// <summary>
		/// Every field is checked instead of stopping at the first empty one, so all missing fields
		/// get their icons at once. The tax code is optional. Only spaces are trimmed from it, and
		/// the trimmed text is written back to the box, so saveData stores the trimmed value.
		/// </summary>
		public Boolean checkData()
		{
			Boolean ris = true;

			error.Clear ();

            codFiscale.Text = codFiscale.Text.TrimStart(' ').TrimEnd(' ');

			if (nome.Text.Length == 0) {
				ris = false;
				error.SetError(nome, "Il campo \"Nome\" è obbligatorio");
			}
            if (cognome.Text.Length == 0)
            {
                ris = false;
                error.SetError(cognome, "Il campo \"Cognome\" è obbligatorio");
            }
            if (sesso.Text.Length == 0)
            {
                ris = false;
                error.SetError(sesso, "Il campo \"Sesso\" è obbligatorio");
            }
            if (cittadinanza.Text.Length == 0)
            {
                ris = false;
                error.SetError(cittadinanza, "Il campo \"Cittadinanza\" è obbligatorio");
            }
			if (cittaNascita.Text.Length == 0) {
				ris = false;
				error.SetError(cittaNascita, "Il campo \"Città di nascita\" è obbligatorio");
			}
			if (provNascita.Text.Length == 0) {
				ris = false;
				error.SetError(provNascita, "Il campo \"Provincia di nascita\" è obbligatorio");
			}
			if (indirizzo.Text.Length == 0) {
				ris = false;
				error.SetError(indirizzo, "Il campo \"Indirizzo\" è obbligatorio");
			}
            if (cap.Text.Length == 0)
            {
                ris = false;
                error.SetError(cap, "Il campo \"CAP\" è obbligatorio");
            }
            if (citta.Text.Length == 0)
            {
                ris = false;
                error.SetError(citta, "Il campo \"Città\" è obbligatorio");
            }
            if (prov.Text.Length == 0)
            {
                ris = false;
                error.SetError(prov, "Il campo \"Provincia\" è obbligatorio");
            }

			if (!ris) {
				MessageBox.Show(WizardIscrizioneBimboResource.campiObbligatoriAllert, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}

			// verifica se sono stati inseriti bimbi doppioni
			string elenco = DBUtils.getElencoDoppioni_bambini(nome.Text, cognome.Text, codFiscale.Text, database);
			// A null list means no possible duplicates. Otherwise the list replaces "$$$" in the
			// message, and answering No returns false.
			if (elenco != null){
				if (DialogResult.No == MessageBox.Show(Properties.Resources.bambiniDoppioni.Replace("$$$", elenco), this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)){
					return false;  // non proseguire
				}
			}

			return true;
		}

		/// <summary>
		/// The same suggestion collection serves both the residence city and the birth city.
		/// </summary>
		public void setAutoCompleteCollectionCitta (AutoCompleteStringCollection coll)
		{
			citta.AutoCompleteCustomSource = coll;
			cittaNascita.AutoCompleteCustomSource = coll;
		}

        public void setAutoCompleteCollectionNomi(AutoCompleteStringCollection coll)
        {
            nome.AutoCompleteCustomSource = coll;
        }

        public Boolean DatiChangedPadre
        {
            get { return datiChangedPadre; }
            set { datiChangedPadre = value; }
        }

        public Boolean DatiChangedMadre
        {
            get { return datiChangedMadre; }
            set { datiChangedMadre = value; }
        }

        /// <summary>
        /// Maps the combo text to one of the two ids. For example, "Madre" with ("12", "15")
        /// returns "15", while "Nessuno" returns null.
        /// </summary>
        public string getDestComunicazioniID(string padreID, string madreID)
        {
            if (destComunicazioni.Text == "Padre")
            {
                return padreID;
            }
            else if (destComunicazioni.Text == "Madre")
            {
                return madreID;
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// Returns the new child id as a string, or null if the insert fails. Values are bound as
		/// parameters in the column order of the statement, and the fixed literals fill the
		/// remaining columns with empty or default values.
		/// </summary>
		public string saveData ()
		{
			// crea command
			MySqlCommand command = new MySqlCommand ("INSERT INTO bimbi VALUES(NULL, ?cognome, ?nome, ?sesso, ?cittadinanza, ?dataNascita, ?cittaNascita, ?provNascita, ?codFiscale, ?indirizzo, ?cap, ?citta, ?prov, '', '', '', '', '', '', 'Non specificato', NULL, '', '', '', ?foto, '0', null)");
			command.Parameters.AddWithValue ("?nome", nome.Text);
			command.Parameters.AddWithValue ("?cognome", cognome.Text);
			command.Parameters.AddWithValue ("?sesso", sesso.Text);
			command.Parameters.AddWithValue ("?cittadinanza", cittadinanza.Text);
			command.Parameters.AddWithValue ("?dataNascita", dataNascita.Value.Date);
			command.Parameters.AddWithValue ("?cittaNascita", cittaNascita.Text);
			command.Parameters.AddWithValue ("?provNascita", provNascita.Text);
			command.Parameters.AddWithValue ("?codFiscale", codFiscale.Text);
			command.Parameters.AddWithValue ("?indirizzo", indirizzo.Text);
			command.Parameters.AddWithValue ("?cap", cap.Text);
			command.Parameters.AddWithValue ("?citta", citta.Text);
			command.Parameters.AddWithValue ("?prov", prov.Text);

			// immagine
			System.IO.MemoryStream s = new System.IO.MemoryStream ();
			// Only "Maschile" picks the boy picture, and any other value picks the girl picture.
			// The picture is stored as JPEG bytes.
			if (sesso.Text.CompareTo("Maschile") == 0)
				Properties.Resources.photoUserBimbo.Save (s, System.Drawing.Imaging.ImageFormat.Jpeg);
			else
				Properties.Resources.photoUserBimba.Save (s, System.Drawing.Imaging.ImageFormat.Jpeg);
			byte[] byteArray = s.ToArray ();
			command.Parameters.AddWithValue ("?foto", byteArray);
			s.Close ();

			if (!database.insert (command))
				return null;
			// The id is read from the same command right after the insert.
			string newbimboID = command.LastInsertedId.ToString ();

            // associa bimbo nido a sede selezionata
            SediParam tabSediSelezionateBimbo = new SediParam(SediBoxUtils.TipoTabella.Bimbi, null, database);
            tabSediSelezionateBimbo.setNewFromSediSelezionate(database);
            tabSediSelezionateBimbo.replaceRifID(newbimboID);
            tabSediSelezionateBimbo.saveToDB(database);

			return newbimboID;
		}

		// compila automaticamente campo provincia
		private void citta_Leave (object sender, EventArgs e)
		{
			// Fields are filled only when empty, so values the user typed are kept. Index 0 of the
			// lookup result is used as the province and index 1 as the CAP. Leaving the residence
			// city can run the lookup twice.
			if (sender == cittaNascita)
				if (provNascita.Text.Length == 0)
					provNascita.Text = DBUtils.cittaGetProvCap (database, ((TextBox)sender).Text)[0];

			if (sender == citta) {
				if (prov.Text.Length == 0)
					prov.Text = DBUtils.cittaGetProvCap (database, ((TextBox)sender).Text)[0];

				if (cap.Text.Length == 0)
					cap.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[1];
			}
		}

		// compila automaticamente campo sesso
		private void nome_Leave (object sender, EventArgs e)
		{
			// A null result leaves the current sex selection unchanged.
			string ris = DBUtils.nomeGetSesso (nome.Text);

			if (ris != null)
				sesso.SelectedItem = ris;
		}

        // inidica che i dati sono variati a proposito della firma grafica digitale
        private void dati_TextChanged(object sender, EventArgs e)
        {
            // This handler is wired to indirizzo, cap, citta and prov, so both flags are raised.
            // The province and CAP that citta_Leave fills in also raise them.
            datiChangedPadre = true;
            datiChangedMadre = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the defaults "Italiana" for citizenship and both companions checked. The tax code
        /// is limited to 16 characters and the CAP to 5. It wires the Leave handlers on nome, citta
        /// and cittaNascita, and TextChanged on the residence fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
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
            this.groupBox2 = new GroupBox();
            this.prov = new TextBox();
            this.citta = new TextBox();
            this.cap = new TextBox();
            this.indirizzo = new TextBox();
            this.label15 = new Label();
            this.label14 = new Label();
            this.label13 = new Label();
            this.label12 = new Label();
            this.groupBox3 = new GroupBox();
            this.autMadre = new CheckBox();
            this.autPadre = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.destComunicazioni = new ComboBox();
            this.label1 = new Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.codFiscale);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.dataNascita);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.provNascita);
            this.groupBox1.Controls.Add(this.cittaNascita);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cittadinanza);
            this.groupBox1.Controls.Add(this.sesso);
            this.groupBox1.Controls.Add(this.cognome);
            this.groupBox1.Controls.Add(this.nome);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(268, 273);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Dati personali ";
            //
            // label17
            //
            this.label17.BorderStyle = BorderStyle.Fixed3D;
            this.label17.Location = new Point(9, 229);
            this.label17.Margin = new Padding(3, 3, 0, 3);
            this.label17.Name = "label17";
            this.label17.Size = new Size(250, 2);
            this.label17.TabIndex = 26;
            //
            // codFiscale
            //
            this.codFiscale.BackColor = SystemColors.Window;
            this.codFiscale.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.codFiscale.Location = new Point(112, 241);
            this.codFiscale.MaxLength = 16;
            this.codFiscale.Name = "codFiscale";
            this.codFiscale.Size = new Size(131, 20);
            this.codFiscale.TabIndex = 24;
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(6, 244);
            this.label10.Margin = new Padding(3, 3, 0, 3);
            this.label10.Name = "label10";
            this.label10.Size = new Size(76, 13);
            this.label10.TabIndex = 25;
            this.label10.Text = "Codice fiscale:";
            //
            // dataNascita
            //
            this.dataNascita.CustomFormat = "dd/MM/yyyy";
            this.dataNascita.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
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
            this.provNascita.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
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
            this.cittaNascita.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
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
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.cittadinanza.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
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
            this.sesso.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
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
            this.cognome.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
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
            this.nome.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nome.Location = new Point(77, 25);
            this.nome.MaxLength = 50;
            this.nome.Name = "nome";
            this.nome.Size = new Size(131, 20);
            this.nome.TabIndex = 4;
            this.nome.Leave += new EventHandler(this.nome_Leave);
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(6, 28);
            this.label2.Margin = new Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(38, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Nome:";
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.prov);
            this.groupBox2.Controls.Add(this.citta);
            this.groupBox2.Controls.Add(this.cap);
            this.groupBox2.Controls.Add(this.indirizzo);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new Point(277, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(232, 136);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Residenza ";
            //
            // prov
            //
            this.prov.BackColor = SystemColors.Window;
            this.prov.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.prov.Location = new Point(63, 77);
            this.prov.MaxLength = 30;
            this.prov.Name = "prov";
            this.prov.Size = new Size(145, 20);
            this.prov.TabIndex = 19;
            this.prov.TextChanged += new EventHandler(this.dati_TextChanged);
            //
            // citta
            //
            this.citta.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.citta.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.citta.BackColor = SystemColors.Window;
            this.citta.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.citta.Location = new Point(63, 51);
            this.citta.MaxLength = 30;
            this.citta.Name = "citta";
            this.citta.Size = new Size(145, 20);
            this.citta.TabIndex = 18;
            this.citta.TextChanged += new EventHandler(this.dati_TextChanged);
            this.citta.Leave += new EventHandler(this.citta_Leave);
            //
            // cap
            //
            this.cap.BackColor = SystemColors.Window;
            this.cap.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cap.Location = new Point(63, 103);
            this.cap.MaxLength = 5;
            this.cap.Name = "cap";
            this.cap.Size = new Size(145, 20);
            this.cap.TabIndex = 20;
            this.cap.TextChanged += new EventHandler(this.dati_TextChanged);
            //
            // indirizzo
            //
            this.indirizzo.BackColor = SystemColors.Window;
            this.indirizzo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.indirizzo.Location = new Point(63, 25);
            this.indirizzo.MaxLength = 150;
            this.indirizzo.Name = "indirizzo";
            this.indirizzo.Size = new Size(145, 20);
            this.indirizzo.TabIndex = 17;
            this.indirizzo.TextChanged += new EventHandler(this.dati_TextChanged);
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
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
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(6, 28);
            this.label12.Margin = new Padding(3, 3, 0, 3);
            this.label12.Name = "label12";
            this.label12.Size = new Size(48, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Indirizzo:";
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.autMadre);
            this.groupBox3.Controls.Add(this.autPadre);
            this.groupBox3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new Point(277, 145);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(232, 72);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Accompagnatori autorizzati ";
            //
            // autMadre
            //
            this.autMadre.AutoSize = true;
            this.autMadre.Checked = true;
            this.autMadre.CheckState = CheckState.Checked;
            this.autMadre.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.autMadre.Location = new Point(9, 47);
            this.autMadre.Name = "autMadre";
            this.autMadre.Size = new Size(56, 17);
            this.autMadre.TabIndex = 1;
            this.autMadre.Text = "Madre";
            this.autMadre.UseVisualStyleBackColor = true;
            //
            // autPadre
            //
            this.autPadre.AutoSize = true;
            this.autPadre.Checked = true;
            this.autPadre.CheckState = CheckState.Checked;
            this.autPadre.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.autPadre.Location = new Point(9, 24);
            this.autPadre.Name = "autPadre";
            this.autPadre.Size = new Size(54, 17);
            this.autPadre.TabIndex = 0;
            this.autPadre.Text = "Padre";
            this.autPadre.UseVisualStyleBackColor = true;
            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.destComunicazioni);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new Point(278, 223);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(232, 53);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " Comunicazioni SMS e E-mail ";
            //
            // destComunicazioni
            //
            this.destComunicazioni.DisplayMember = "0";
            this.destComunicazioni.DropDownStyle = ComboBoxStyle.DropDownList;
            this.destComunicazioni.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.destComunicazioni.FormattingEnabled = true;
            this.destComunicazioni.Items.AddRange(new object[] {
            "Padre",
            "Madre",
            "Nessuno"});
            this.destComunicazioni.Location = new Point(76, 21);
            this.destComunicazioni.Name = "destComunicazioni";
            this.destComunicazioni.Size = new Size(131, 21);
            this.destComunicazioni.TabIndex = 170;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(5, 24);
            this.label1.Margin = new Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(66, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Destinatario:";
            //
            // WizardIscrizioneBimboBimbo
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "WizardIscrizioneBimboBimbo";
            this.Size = new Size(512, 314);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
