namespace InfoNido_Admin
{
    partial class bambiniInsert
    {
        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bambiniInsert));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.anagraficaGroupBox = new System.Windows.Forms.GroupBox();
            this.dataNascita = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.domProv = new System.Windows.Forms.TextBox();
            this.domCitta = new System.Windows.Forms.TextBox();
            this.domCap = new System.Windows.Forms.TextBox();
            this.domIndirizzo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.prov = new System.Windows.Forms.TextBox();
            this.citta = new System.Windows.Forms.TextBox();
            this.cap = new System.Windows.Forms.TextBox();
            this.indirizzo = new System.Windows.Forms.TextBox();
            this.codFiscale = new System.Windows.Forms.TextBox();
            this.provNascita = new System.Windows.Forms.TextBox();
            this.cittaNascita = new System.Windows.Forms.TextBox();
            this.cittadinanza = new System.Windows.Forms.TextBox();
            this.sesso = new System.Windows.Forms.ComboBox();
            this.cognome = new System.Windows.Forms.TextBox();
            this.nome = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.recapitiGroupBox = new System.Windows.Forms.GroupBox();
            this.recapitiDownButton = new System.Windows.Forms.Button();
            this.recapitiUpButton = new System.Windows.Forms.Button();
            this.cancellaRecapitoButton = new System.Windows.Forms.Button();
            this.aggiungiRecapitoButton = new System.Windows.Forms.Button();
            this.recapiti = new System.Windows.Forms.DataGridView();
            this.genitoriGroupBox = new System.Windows.Forms.GroupBox();
            this.nomeCognomeMadre = new System.Windows.Forms.Button();
            this.nomeCognomePadre = new System.Windows.Forms.Button();
            this.conviventeMadre = new System.Windows.Forms.CheckBox();
            this.conviventePadre = new System.Windows.Forms.CheckBox();
            this.aggiungiMadreButton = new System.Windows.Forms.Button();
            this.gestionePadreButton = new System.Windows.Forms.Button();
            this.cancellaMadreButton = new System.Windows.Forms.Button();
            this.gestioneMadreButton = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.cancellaPadreButton = new System.Windows.Forms.Button();
            this.aggiungiPadreButton = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.nucleoFamGroupBox = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cancellaNucleoFamButton = new System.Windows.Forms.Button();
            this.aggiungiNucleoFamButton = new System.Windows.Forms.Button();
            this.madreNucleoFam = new System.Windows.Forms.CheckBox();
            this.padreNucleoFam = new System.Windows.Forms.CheckBox();
            this.nucleoFam = new System.Windows.Forms.DataGridView();
            this.infoSanitarieAlimentariGroupBox = new System.Windows.Forms.GroupBox();
            this.intollDownButton = new System.Windows.Forms.Button();
            this.intollUpButton = new System.Windows.Forms.Button();
            this.label50 = new System.Windows.Forms.Label();
            this.nomeCognomePediatra = new System.Windows.Forms.Button();
            this.cancellaIntolleranzaButton = new System.Windows.Forms.Button();
            this.aggiungiIntolleranzaButton = new System.Windows.Forms.Button();
            this.cancellaVaccinazioneButton = new System.Windows.Forms.Button();
            this.aggiungiVaccinazioneButton = new System.Windows.Forms.Button();
            this.gestioneTipiVaccinazioniButton = new System.Windows.Forms.Button();
            this.aggiungiPediatraButton = new System.Windows.Forms.Button();
            this.intolleranze = new System.Windows.Forms.DataGridView();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.vaccinazioni = new System.Windows.Forms.DataGridView();
            this.Eseguita = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Vaccinazione = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.gruppoSang = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.cancellaPediatraButton = new System.Windows.Forms.Button();
            this.gestionePediatraButton = new System.Windows.Forms.Button();
            this.ulterioriInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.consensoFoto = new System.Windows.Forms.CheckBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.noteLibere = new System.Windows.Forms.TextBox();
            this.autorizzatiGroupBox = new System.Windows.Forms.GroupBox();
            this.label52 = new System.Windows.Forms.Label();
            this.cancellaAutorizzatoButton = new System.Windows.Forms.Button();
            this.aggiungiAutorizzatoButton = new System.Windows.Forms.Button();
            this.gestioneAutorizzatoButton = new System.Windows.Forms.Button();
            this.autorizzati = new System.Windows.Forms.DataGridView();
            this.adultoID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomeCognome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.parentela = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.parentelaDescrizione = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.friendly = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.autorizzato = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.webAccess = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.fotoGroupBox = new System.Windows.Forms.GroupBox();
            this.apriImageButton = new System.Windows.Forms.Button();
            this.catturaImageButton = new System.Windows.Forms.Button();
            this.cancellaImageButton = new System.Windows.Forms.Button();
            this.foto = new System.Windows.Forms.PictureBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.famigliaInfoTab = new System.Windows.Forms.TabPage();
            this.sanitarieAlimentariTab = new System.Windows.Forms.TabPage();
            this.recapitiAutorizzatiTab = new System.Windows.Forms.TabPage();
            this.destSmsGroupBox = new System.Windows.Forms.GroupBox();
            this.emailLabel = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.cellulareLabel = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.nomeCognomeAdultoSms = new System.Windows.Forms.Button();
            this.gestioneAdultoSmsButton = new System.Windows.Forms.Button();
            this.cancellaAdultoSmsButton = new System.Windows.Forms.Button();
            this.aggiungiAdultoSmsButton = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.sedeGroupBox = new System.Windows.Forms.GroupBox();
            this.sediBox = new InfoAsiloComponents.SediBox();
            this.anagraficaGroupBox.SuspendLayout();
            this.recapitiGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recapiti)).BeginInit();
            this.genitoriGroupBox.SuspendLayout();
            this.nucleoFamGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nucleoFam)).BeginInit();
            this.infoSanitarieAlimentariGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intolleranze)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vaccinazioni)).BeginInit();
            this.ulterioriInfoGroupBox.SuspendLayout();
            this.autorizzatiGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autorizzati)).BeginInit();
            this.fotoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.foto)).BeginInit();
            this.tabControl.SuspendLayout();
            this.famigliaInfoTab.SuspendLayout();
            this.sanitarieAlimentariTab.SuspendLayout();
            this.recapitiAutorizzatiTab.SuspendLayout();
            this.destSmsGroupBox.SuspendLayout();
            this.sedeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // anagraficaGroupBox
            // 
            this.anagraficaGroupBox.Controls.Add(this.dataNascita);
            this.anagraficaGroupBox.Controls.Add(this.label10);
            this.anagraficaGroupBox.Controls.Add(this.domProv);
            this.anagraficaGroupBox.Controls.Add(this.domCitta);
            this.anagraficaGroupBox.Controls.Add(this.domCap);
            this.anagraficaGroupBox.Controls.Add(this.domIndirizzo);
            this.anagraficaGroupBox.Controls.Add(this.label11);
            this.anagraficaGroupBox.Controls.Add(this.label18);
            this.anagraficaGroupBox.Controls.Add(this.label19);
            this.anagraficaGroupBox.Controls.Add(this.label20);
            this.anagraficaGroupBox.Controls.Add(this.label17);
            this.anagraficaGroupBox.Controls.Add(this.label1);
            this.anagraficaGroupBox.Controls.Add(this.prov);
            this.anagraficaGroupBox.Controls.Add(this.citta);
            this.anagraficaGroupBox.Controls.Add(this.cap);
            this.anagraficaGroupBox.Controls.Add(this.indirizzo);
            this.anagraficaGroupBox.Controls.Add(this.codFiscale);
            this.anagraficaGroupBox.Controls.Add(this.provNascita);
            this.anagraficaGroupBox.Controls.Add(this.cittaNascita);
            this.anagraficaGroupBox.Controls.Add(this.cittadinanza);
            this.anagraficaGroupBox.Controls.Add(this.sesso);
            this.anagraficaGroupBox.Controls.Add(this.cognome);
            this.anagraficaGroupBox.Controls.Add(this.nome);
            this.anagraficaGroupBox.Controls.Add(this.label16);
            this.anagraficaGroupBox.Controls.Add(this.label15);
            this.anagraficaGroupBox.Controls.Add(this.label14);
            this.anagraficaGroupBox.Controls.Add(this.label13);
            this.anagraficaGroupBox.Controls.Add(this.label12);
            this.anagraficaGroupBox.Controls.Add(this.label9);
            this.anagraficaGroupBox.Controls.Add(this.label8);
            this.anagraficaGroupBox.Controls.Add(this.label7);
            this.anagraficaGroupBox.Controls.Add(this.label6);
            this.anagraficaGroupBox.Controls.Add(this.label5);
            this.anagraficaGroupBox.Controls.Add(this.label4);
            this.anagraficaGroupBox.Controls.Add(this.label3);
            this.anagraficaGroupBox.Controls.Add(this.label2);
            this.anagraficaGroupBox.Location = new System.Drawing.Point(3, 0);
            this.anagraficaGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.anagraficaGroupBox.Name = "anagraficaGroupBox";
            this.anagraficaGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.anagraficaGroupBox.Size = new System.Drawing.Size(265, 477);
            this.anagraficaGroupBox.TabIndex = 1;
            this.anagraficaGroupBox.TabStop = false;
            this.anagraficaGroupBox.Text = " Anagrafica ";
            // 
            // dataNascita
            // 
            this.dataNascita.CustomFormat = "dd/MM/yyyy";
            this.dataNascita.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dataNascita.Location = new System.Drawing.Point(115, 135);
            this.dataNascita.Name = "dataNascita";
            this.dataNascita.Size = new System.Drawing.Size(131, 20);
            this.dataNascita.TabIndex = 4;
            this.dataNascita.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dataNascita.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            this.dataNascita.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataNascita_MouseUp);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Location = new System.Drawing.Point(9, 359);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(250, 2);
            this.label10.TabIndex = 44;
            // 
            // domProv
            // 
            this.domProv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.domProv.BackColor = System.Drawing.SystemColors.Window;
            this.domProv.Location = new System.Drawing.Point(109, 445);
            this.domProv.MaxLength = 30;
            this.domProv.Name = "domProv";
            this.domProv.Size = new System.Drawing.Size(137, 20);
            this.domProv.TabIndex = 42;
            this.domProv.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // domCitta
            // 
            this.domCitta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.domCitta.BackColor = System.Drawing.SystemColors.Window;
            this.domCitta.Location = new System.Drawing.Point(109, 419);
            this.domCitta.MaxLength = 30;
            this.domCitta.Name = "domCitta";
            this.domCitta.Size = new System.Drawing.Size(137, 20);
            this.domCitta.TabIndex = 41;
            this.domCitta.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // domCap
            // 
            this.domCap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.domCap.BackColor = System.Drawing.SystemColors.Window;
            this.domCap.Location = new System.Drawing.Point(109, 393);
            this.domCap.MaxLength = 5;
            this.domCap.Name = "domCap";
            this.domCap.Size = new System.Drawing.Size(137, 20);
            this.domCap.TabIndex = 39;
            this.domCap.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // domIndirizzo
            // 
            this.domIndirizzo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.domIndirizzo.BackColor = System.Drawing.SystemColors.Window;
            this.domIndirizzo.Location = new System.Drawing.Point(109, 367);
            this.domIndirizzo.MaxLength = 150;
            this.domIndirizzo.Name = "domIndirizzo";
            this.domIndirizzo.Size = new System.Drawing.Size(137, 20);
            this.domIndirizzo.TabIndex = 37;
            this.domIndirizzo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(9, 448);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 13);
            this.label11.TabIndex = 43;
            this.label11.Text = "Provincia domicilio:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(9, 422);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(74, 13);
            this.label18.TabIndex = 40;
            this.label18.Text = "Città domicilio:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(9, 396);
            this.label19.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(74, 13);
            this.label19.TabIndex = 38;
            this.label19.Text = "CAP domicilio:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(9, 370);
            this.label20.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(91, 13);
            this.label20.TabIndex = 36;
            this.label20.Text = "Indirizzo domicilio:";
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.Location = new System.Drawing.Point(9, 247);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(250, 2);
            this.label17.TabIndex = 35;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(9, 213);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(250, 2);
            this.label1.TabIndex = 34;
            // 
            // prov
            // 
            this.prov.BackColor = System.Drawing.SystemColors.Window;
            this.prov.Location = new System.Drawing.Point(66, 307);
            this.prov.MaxLength = 30;
            this.prov.Name = "prov";
            this.prov.Size = new System.Drawing.Size(145, 20);
            this.prov.TabIndex = 12;
            this.prov.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // citta
            // 
            this.citta.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.citta.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.citta.BackColor = System.Drawing.SystemColors.Window;
            this.citta.Location = new System.Drawing.Point(66, 281);
            this.citta.MaxLength = 30;
            this.citta.Name = "citta";
            this.citta.Size = new System.Drawing.Size(145, 20);
            this.citta.TabIndex = 11;
            this.citta.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            this.citta.Leave += new System.EventHandler(this.citta_Leave);
            // 
            // cap
            // 
            this.cap.BackColor = System.Drawing.SystemColors.Window;
            this.cap.Location = new System.Drawing.Point(66, 333);
            this.cap.MaxLength = 5;
            this.cap.Name = "cap";
            this.cap.Size = new System.Drawing.Size(145, 20);
            this.cap.TabIndex = 13;
            this.cap.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // indirizzo
            // 
            this.indirizzo.BackColor = System.Drawing.SystemColors.Window;
            this.indirizzo.Location = new System.Drawing.Point(66, 255);
            this.indirizzo.MaxLength = 150;
            this.indirizzo.Name = "indirizzo";
            this.indirizzo.Size = new System.Drawing.Size(145, 20);
            this.indirizzo.TabIndex = 10;
            this.indirizzo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // codFiscale
            // 
            this.codFiscale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.codFiscale.BackColor = System.Drawing.SystemColors.Window;
            this.codFiscale.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codFiscale.Location = new System.Drawing.Point(115, 221);
            this.codFiscale.MaxLength = 16;
            this.codFiscale.Name = "codFiscale";
            this.codFiscale.Size = new System.Drawing.Size(131, 20);
            this.codFiscale.TabIndex = 7;
            this.codFiscale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // provNascita
            // 
            this.provNascita.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.provNascita.BackColor = System.Drawing.SystemColors.Window;
            this.provNascita.Location = new System.Drawing.Point(115, 187);
            this.provNascita.MaxLength = 30;
            this.provNascita.Name = "provNascita";
            this.provNascita.Size = new System.Drawing.Size(131, 20);
            this.provNascita.TabIndex = 6;
            this.provNascita.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // cittaNascita
            // 
            this.cittaNascita.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cittaNascita.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cittaNascita.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cittaNascita.BackColor = System.Drawing.SystemColors.Window;
            this.cittaNascita.Location = new System.Drawing.Point(115, 161);
            this.cittaNascita.MaxLength = 30;
            this.cittaNascita.Name = "cittaNascita";
            this.cittaNascita.Size = new System.Drawing.Size(131, 20);
            this.cittaNascita.TabIndex = 5;
            this.cittaNascita.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            this.cittaNascita.Leave += new System.EventHandler(this.citta_Leave);
            // 
            // cittadinanza
            // 
            this.cittadinanza.BackColor = System.Drawing.SystemColors.Window;
            this.cittadinanza.Location = new System.Drawing.Point(80, 101);
            this.cittadinanza.MaxLength = 30;
            this.cittadinanza.Name = "cittadinanza";
            this.cittadinanza.Size = new System.Drawing.Size(131, 20);
            this.cittadinanza.TabIndex = 3;
            this.cittadinanza.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // sesso
            // 
            this.sesso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sesso.FormattingEnabled = true;
            this.sesso.Items.AddRange(new object[] {
            "Maschile",
            "Femminile"});
            this.sesso.Location = new System.Drawing.Point(80, 74);
            this.sesso.Name = "sesso";
            this.sesso.Size = new System.Drawing.Size(131, 21);
            this.sesso.TabIndex = 2;
            this.sesso.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            // 
            // cognome
            // 
            this.cognome.BackColor = System.Drawing.SystemColors.Window;
            this.cognome.Location = new System.Drawing.Point(80, 48);
            this.cognome.MaxLength = 50;
            this.cognome.Name = "cognome";
            this.cognome.Size = new System.Drawing.Size(131, 20);
            this.cognome.TabIndex = 1;
            this.cognome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // nome
            // 
            this.nome.BackColor = System.Drawing.SystemColors.Window;
            this.nome.Location = new System.Drawing.Point(80, 22);
            this.nome.MaxLength = 50;
            this.nome.Name = "nome";
            this.nome.Size = new System.Drawing.Size(131, 20);
            this.nome.TabIndex = 0;
            this.nome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label16.Location = new System.Drawing.Point(9, 127);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(250, 2);
            this.label16.TabIndex = 14;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(9, 310);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(54, 13);
            this.label15.TabIndex = 13;
            this.label15.Text = "Provincia:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(9, 284);
            this.label14.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(31, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Città:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(9, 336);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(31, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = "CAP:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(9, 258);
            this.label12.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "Indirizzo:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 224);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Codice fiscale:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(9, 190);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(102, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Provincia di nascita:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(9, 164);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Città di nascita:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(9, 139);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Data di nascita:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(9, 104);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Cittadinanza:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 77);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Sesso:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 51);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Cognome:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 25);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Nome:";
            // 
            // recapitiGroupBox
            // 
            this.recapitiGroupBox.Controls.Add(this.recapitiDownButton);
            this.recapitiGroupBox.Controls.Add(this.recapitiUpButton);
            this.recapitiGroupBox.Controls.Add(this.cancellaRecapitoButton);
            this.recapitiGroupBox.Controls.Add(this.aggiungiRecapitoButton);
            this.recapitiGroupBox.Controls.Add(this.recapiti);
            this.recapitiGroupBox.Location = new System.Drawing.Point(12, 12);
            this.recapitiGroupBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.recapitiGroupBox.Name = "recapitiGroupBox";
            this.recapitiGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.recapitiGroupBox.Size = new System.Drawing.Size(366, 199);
            this.recapitiGroupBox.TabIndex = 9;
            this.recapitiGroupBox.TabStop = false;
            this.recapitiGroupBox.Text = " Recapiti telefonici/contatti vari";
            // 
            // recapitiDownButton
            // 
            this.recapitiDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.recapitiDownButton.AutoSize = true;
            this.recapitiDownButton.Image = global::InfoNido_Admin.Properties.Resources._1downarrow_smallp;
            this.recapitiDownButton.Location = new System.Drawing.Point(335, 104);
            this.recapitiDownButton.Name = "recapitiDownButton";
            this.recapitiDownButton.Size = new System.Drawing.Size(22, 22);
            this.recapitiDownButton.TabIndex = 77;
            this.recapitiDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.recapitiDownButton.UseVisualStyleBackColor = true;
            this.recapitiDownButton.Click += new System.EventHandler(this.recapitiDownButton_Click);
            // 
            // recapitiUpButton
            // 
            this.recapitiUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.recapitiUpButton.AutoSize = true;
            this.recapitiUpButton.Image = global::InfoNido_Admin.Properties.Resources._1uparrow_smallp;
            this.recapitiUpButton.Location = new System.Drawing.Point(335, 77);
            this.recapitiUpButton.Name = "recapitiUpButton";
            this.recapitiUpButton.Size = new System.Drawing.Size(22, 22);
            this.recapitiUpButton.TabIndex = 76;
            this.recapitiUpButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.recapitiUpButton.UseVisualStyleBackColor = true;
            this.recapitiUpButton.Click += new System.EventHandler(this.recapitiUpButton_Click);
            // 
            // cancellaRecapitoButton
            // 
            this.cancellaRecapitoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancellaRecapitoButton.AutoSize = true;
            this.cancellaRecapitoButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaRecapitoButton.Image")));
            this.cancellaRecapitoButton.Location = new System.Drawing.Point(335, 50);
            this.cancellaRecapitoButton.Name = "cancellaRecapitoButton";
            this.cancellaRecapitoButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaRecapitoButton.TabIndex = 73;
            this.cancellaRecapitoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaRecapitoButton.UseVisualStyleBackColor = true;
            this.cancellaRecapitoButton.Click += new System.EventHandler(this.cancellaRecapitoButton_Click);
            // 
            // aggiungiRecapitoButton
            // 
            this.aggiungiRecapitoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aggiungiRecapitoButton.AutoSize = true;
            this.aggiungiRecapitoButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiRecapitoButton.Image")));
            this.aggiungiRecapitoButton.Location = new System.Drawing.Point(335, 23);
            this.aggiungiRecapitoButton.Name = "aggiungiRecapitoButton";
            this.aggiungiRecapitoButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiRecapitoButton.TabIndex = 72;
            this.aggiungiRecapitoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiRecapitoButton.UseVisualStyleBackColor = true;
            this.aggiungiRecapitoButton.Click += new System.EventHandler(this.aggiungiRecapitoButton_Click);
            // 
            // recapiti
            // 
            this.recapiti.AllowUserToAddRows = false;
            this.recapiti.AllowUserToDeleteRows = false;
            this.recapiti.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.recapiti.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.recapiti.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.recapiti.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.recapiti.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.recapiti.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.recapiti.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.recapiti.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.recapiti.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.recapiti.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.recapiti.Location = new System.Drawing.Point(11, 23);
            this.recapiti.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.recapiti.MultiSelect = false;
            this.recapiti.Name = "recapiti";
            this.recapiti.RowHeadersVisible = false;
            this.recapiti.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.recapiti.Size = new System.Drawing.Size(318, 165);
            this.recapiti.TabIndex = 24;
            this.recapiti.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.boxes_EditingControlShowing);
            this.recapiti.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.recapiti_RowPostPaint);
            this.recapiti.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recapiti_MouseClick);
            // 
            // genitoriGroupBox
            // 
            this.genitoriGroupBox.Controls.Add(this.nomeCognomeMadre);
            this.genitoriGroupBox.Controls.Add(this.nomeCognomePadre);
            this.genitoriGroupBox.Controls.Add(this.conviventeMadre);
            this.genitoriGroupBox.Controls.Add(this.conviventePadre);
            this.genitoriGroupBox.Controls.Add(this.aggiungiMadreButton);
            this.genitoriGroupBox.Controls.Add(this.gestionePadreButton);
            this.genitoriGroupBox.Controls.Add(this.cancellaMadreButton);
            this.genitoriGroupBox.Controls.Add(this.gestioneMadreButton);
            this.genitoriGroupBox.Controls.Add(this.label21);
            this.genitoriGroupBox.Controls.Add(this.label27);
            this.genitoriGroupBox.Controls.Add(this.label29);
            this.genitoriGroupBox.Controls.Add(this.cancellaPadreButton);
            this.genitoriGroupBox.Controls.Add(this.aggiungiPadreButton);
            this.genitoriGroupBox.Controls.Add(this.label26);
            this.genitoriGroupBox.Controls.Add(this.label24);
            this.genitoriGroupBox.Controls.Add(this.label25);
            this.genitoriGroupBox.Location = new System.Drawing.Point(12, 12);
            this.genitoriGroupBox.Margin = new System.Windows.Forms.Padding(0, 0, 9, 9);
            this.genitoriGroupBox.Name = "genitoriGroupBox";
            this.genitoriGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.genitoriGroupBox.Size = new System.Drawing.Size(268, 174);
            this.genitoriGroupBox.TabIndex = 10;
            this.genitoriGroupBox.TabStop = false;
            this.genitoriGroupBox.Text = " Genitori ";
            // 
            // nomeCognomeMadre
            // 
            this.nomeCognomeMadre.AutoEllipsis = true;
            this.nomeCognomeMadre.Enabled = false;
            this.nomeCognomeMadre.Location = new System.Drawing.Point(12, 119);
            this.nomeCognomeMadre.Name = "nomeCognomeMadre";
            this.nomeCognomeMadre.Size = new System.Drawing.Size(152, 22);
            this.nomeCognomeMadre.TabIndex = 93;
            this.nomeCognomeMadre.Text = "(dato)";
            this.nomeCognomeMadre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeCognomeMadre.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nomeCognomeMadre.UseVisualStyleBackColor = true;
            this.nomeCognomeMadre.Click += new System.EventHandler(this.nomeCognomeMadre_Click);
            // 
            // nomeCognomePadre
            // 
            this.nomeCognomePadre.AutoEllipsis = true;
            this.nomeCognomePadre.Enabled = false;
            this.nomeCognomePadre.Location = new System.Drawing.Point(12, 40);
            this.nomeCognomePadre.Name = "nomeCognomePadre";
            this.nomeCognomePadre.Size = new System.Drawing.Size(152, 22);
            this.nomeCognomePadre.TabIndex = 92;
            this.nomeCognomePadre.Text = "(dato)";
            this.nomeCognomePadre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeCognomePadre.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nomeCognomePadre.UseVisualStyleBackColor = true;
            this.nomeCognomePadre.Click += new System.EventHandler(this.nomeCognomePadre_Click);
            // 
            // conviventeMadre
            // 
            this.conviventeMadre.AutoSize = true;
            this.conviventeMadre.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.conviventeMadre.Checked = true;
            this.conviventeMadre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.conviventeMadre.Location = new System.Drawing.Point(12, 149);
            this.conviventeMadre.Name = "conviventeMadre";
            this.conviventeMadre.Size = new System.Drawing.Size(80, 17);
            this.conviventeMadre.TabIndex = 90;
            this.conviventeMadre.Text = "Convivente";
            this.conviventeMadre.UseVisualStyleBackColor = true;
            this.conviventeMadre.Click += new System.EventHandler(this.boxes_Click);
            // 
            // conviventePadre
            // 
            this.conviventePadre.AutoSize = true;
            this.conviventePadre.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.conviventePadre.Checked = true;
            this.conviventePadre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.conviventePadre.Location = new System.Drawing.Point(12, 70);
            this.conviventePadre.Name = "conviventePadre";
            this.conviventePadre.Size = new System.Drawing.Size(80, 17);
            this.conviventePadre.TabIndex = 88;
            this.conviventePadre.Text = "Convivente";
            this.conviventePadre.UseVisualStyleBackColor = true;
            this.conviventePadre.Click += new System.EventHandler(this.boxes_Click);
            // 
            // aggiungiMadreButton
            // 
            this.aggiungiMadreButton.AutoSize = true;
            this.aggiungiMadreButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiMadreButton.Image")));
            this.aggiungiMadreButton.Location = new System.Drawing.Point(181, 119);
            this.aggiungiMadreButton.Name = "aggiungiMadreButton";
            this.aggiungiMadreButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiMadreButton.TabIndex = 58;
            this.aggiungiMadreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiMadreButton.UseVisualStyleBackColor = true;
            this.aggiungiMadreButton.Click += new System.EventHandler(this.aggiungiMadreButton_Click);
            // 
            // gestionePadreButton
            // 
            this.gestionePadreButton.Image = global::InfoNido_Admin.Properties.Resources.Adulti_smallp;
            this.gestionePadreButton.Location = new System.Drawing.Point(237, 40);
            this.gestionePadreButton.Name = "gestionePadreButton";
            this.gestionePadreButton.Size = new System.Drawing.Size(22, 22);
            this.gestionePadreButton.TabIndex = 57;
            this.gestionePadreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.gestionePadreButton.UseVisualStyleBackColor = true;
            this.gestionePadreButton.Click += new System.EventHandler(this.gestioneAdultiButton_Click);
            // 
            // cancellaMadreButton
            // 
            this.cancellaMadreButton.AutoSize = true;
            this.cancellaMadreButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaMadreButton.Image")));
            this.cancellaMadreButton.Location = new System.Drawing.Point(209, 119);
            this.cancellaMadreButton.Name = "cancellaMadreButton";
            this.cancellaMadreButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaMadreButton.TabIndex = 56;
            this.cancellaMadreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaMadreButton.UseVisualStyleBackColor = true;
            this.cancellaMadreButton.Click += new System.EventHandler(this.cancellaMadreButton_Click);
            // 
            // gestioneMadreButton
            // 
            this.gestioneMadreButton.Image = global::InfoNido_Admin.Properties.Resources.Adulti_smallp;
            this.gestioneMadreButton.Location = new System.Drawing.Point(237, 119);
            this.gestioneMadreButton.Name = "gestioneMadreButton";
            this.gestioneMadreButton.Size = new System.Drawing.Size(22, 22);
            this.gestioneMadreButton.TabIndex = 55;
            this.gestioneMadreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.gestioneMadreButton.UseVisualStyleBackColor = true;
            this.gestioneMadreButton.Click += new System.EventHandler(this.gestioneAdultiButton_Click);
            // 
            // label21
            // 
            this.label21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label21.Location = new System.Drawing.Point(159, 107);
            this.label21.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 2);
            this.label21.TabIndex = 54;
            // 
            // label27
            // 
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label27.Location = new System.Drawing.Point(12, 107);
            this.label27.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(100, 2);
            this.label27.TabIndex = 53;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label29.Location = new System.Drawing.Point(117, 101);
            this.label29.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(37, 13);
            this.label29.TabIndex = 52;
            this.label29.Text = "Madre";
            // 
            // cancellaPadreButton
            // 
            this.cancellaPadreButton.AutoSize = true;
            this.cancellaPadreButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaPadreButton.Image")));
            this.cancellaPadreButton.Location = new System.Drawing.Point(209, 40);
            this.cancellaPadreButton.Name = "cancellaPadreButton";
            this.cancellaPadreButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaPadreButton.TabIndex = 49;
            this.cancellaPadreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaPadreButton.UseVisualStyleBackColor = true;
            this.cancellaPadreButton.Click += new System.EventHandler(this.cancellaPadreButton_Click);
            // 
            // aggiungiPadreButton
            // 
            this.aggiungiPadreButton.AutoSize = true;
            this.aggiungiPadreButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiPadreButton.Image")));
            this.aggiungiPadreButton.Location = new System.Drawing.Point(181, 40);
            this.aggiungiPadreButton.Name = "aggiungiPadreButton";
            this.aggiungiPadreButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiPadreButton.TabIndex = 48;
            this.aggiungiPadreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiPadreButton.UseVisualStyleBackColor = true;
            this.aggiungiPadreButton.Click += new System.EventHandler(this.aggiungiPadreButton_Click);
            // 
            // label26
            // 
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Location = new System.Drawing.Point(159, 28);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(100, 2);
            this.label26.TabIndex = 47;
            // 
            // label24
            // 
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label24.Location = new System.Drawing.Point(12, 28);
            this.label24.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(100, 2);
            this.label24.TabIndex = 46;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(118, 22);
            this.label25.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 13);
            this.label25.TabIndex = 45;
            this.label25.Text = "Padre";
            // 
            // nucleoFamGroupBox
            // 
            this.nucleoFamGroupBox.Controls.Add(this.label30);
            this.nucleoFamGroupBox.Controls.Add(this.cancellaNucleoFamButton);
            this.nucleoFamGroupBox.Controls.Add(this.aggiungiNucleoFamButton);
            this.nucleoFamGroupBox.Controls.Add(this.madreNucleoFam);
            this.nucleoFamGroupBox.Controls.Add(this.padreNucleoFam);
            this.nucleoFamGroupBox.Controls.Add(this.nucleoFam);
            this.nucleoFamGroupBox.Location = new System.Drawing.Point(12, 309);
            this.nucleoFamGroupBox.Margin = new System.Windows.Forms.Padding(3, 9, 0, 0);
            this.nucleoFamGroupBox.Name = "nucleoFamGroupBox";
            this.nucleoFamGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.nucleoFamGroupBox.Size = new System.Drawing.Size(554, 133);
            this.nucleoFamGroupBox.TabIndex = 11;
            this.nucleoFamGroupBox.TabStop = false;
            this.nucleoFamGroupBox.Text = " Nucleo familiare ";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label30.Location = new System.Drawing.Point(73, 23);
            this.label30.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(291, 13);
            this.label30.TabIndex = 96;
            this.label30.Text = "Spuntare la casella se il genitore fa parte del nucleo familiare";
            // 
            // cancellaNucleoFamButton
            // 
            this.cancellaNucleoFamButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancellaNucleoFamButton.AutoSize = true;
            this.cancellaNucleoFamButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaNucleoFamButton.Image")));
            this.cancellaNucleoFamButton.Location = new System.Drawing.Point(523, 71);
            this.cancellaNucleoFamButton.Name = "cancellaNucleoFamButton";
            this.cancellaNucleoFamButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaNucleoFamButton.TabIndex = 71;
            this.cancellaNucleoFamButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaNucleoFamButton.UseVisualStyleBackColor = true;
            this.cancellaNucleoFamButton.Click += new System.EventHandler(this.cancellaNucleoFamButton_Click);
            // 
            // aggiungiNucleoFamButton
            // 
            this.aggiungiNucleoFamButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aggiungiNucleoFamButton.AutoSize = true;
            this.aggiungiNucleoFamButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiNucleoFamButton.Image")));
            this.aggiungiNucleoFamButton.Location = new System.Drawing.Point(523, 43);
            this.aggiungiNucleoFamButton.Name = "aggiungiNucleoFamButton";
            this.aggiungiNucleoFamButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiNucleoFamButton.TabIndex = 70;
            this.aggiungiNucleoFamButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiNucleoFamButton.UseVisualStyleBackColor = true;
            this.aggiungiNucleoFamButton.Click += new System.EventHandler(this.aggiungiNucleoFamButton_Click);
            // 
            // madreNucleoFam
            // 
            this.madreNucleoFam.AutoSize = true;
            this.madreNucleoFam.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.madreNucleoFam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.madreNucleoFam.Location = new System.Drawing.Point(461, 22);
            this.madreNucleoFam.Name = "madreNucleoFam";
            this.madreNucleoFam.Size = new System.Drawing.Size(56, 17);
            this.madreNucleoFam.TabIndex = 29;
            this.madreNucleoFam.Text = "Madre";
            this.madreNucleoFam.UseVisualStyleBackColor = true;
            this.madreNucleoFam.Click += new System.EventHandler(this.boxes_Click);
            // 
            // padreNucleoFam
            // 
            this.padreNucleoFam.AutoSize = true;
            this.padreNucleoFam.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.padreNucleoFam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.padreNucleoFam.Location = new System.Drawing.Point(399, 22);
            this.padreNucleoFam.Name = "padreNucleoFam";
            this.padreNucleoFam.Size = new System.Drawing.Size(54, 17);
            this.padreNucleoFam.TabIndex = 27;
            this.padreNucleoFam.Text = "Padre";
            this.padreNucleoFam.UseVisualStyleBackColor = true;
            this.padreNucleoFam.Click += new System.EventHandler(this.boxes_Click);
            // 
            // nucleoFam
            // 
            this.nucleoFam.AllowUserToAddRows = false;
            this.nucleoFam.AllowUserToDeleteRows = false;
            this.nucleoFam.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.nucleoFam.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.nucleoFam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nucleoFam.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.nucleoFam.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.nucleoFam.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nucleoFam.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.nucleoFam.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.nucleoFam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.nucleoFam.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.nucleoFam.Location = new System.Drawing.Point(12, 43);
            this.nucleoFam.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.nucleoFam.MultiSelect = false;
            this.nucleoFam.Name = "nucleoFam";
            this.nucleoFam.RowHeadersVisible = false;
            this.nucleoFam.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.nucleoFam.Size = new System.Drawing.Size(505, 78);
            this.nucleoFam.TabIndex = 25;
            this.nucleoFam.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.boxes_EditingControlShowing);
            // 
            // infoSanitarieAlimentariGroupBox
            // 
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.intollDownButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.intollUpButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label50);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.nomeCognomePediatra);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.cancellaIntolleranzaButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.aggiungiIntolleranzaButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.cancellaVaccinazioneButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.aggiungiVaccinazioneButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.gestioneTipiVaccinazioniButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.aggiungiPediatraButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.intolleranze);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label43);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label44);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label45);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label40);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label41);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label42);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.vaccinazioni);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label37);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label38);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label39);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label34);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label35);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label36);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.gruppoSang);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.label33);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.cancellaPediatraButton);
            this.infoSanitarieAlimentariGroupBox.Controls.Add(this.gestionePediatraButton);
            this.infoSanitarieAlimentariGroupBox.Location = new System.Drawing.Point(12, 12);
            this.infoSanitarieAlimentariGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.infoSanitarieAlimentariGroupBox.Name = "infoSanitarieAlimentariGroupBox";
            this.infoSanitarieAlimentariGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.infoSanitarieAlimentariGroupBox.Size = new System.Drawing.Size(554, 430);
            this.infoSanitarieAlimentariGroupBox.TabIndex = 12;
            this.infoSanitarieAlimentariGroupBox.TabStop = false;
            this.infoSanitarieAlimentariGroupBox.Text = " Informazioni sanitarie e alimentari ";
            // 
            // intollDownButton
            // 
            this.intollDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.intollDownButton.AutoSize = true;
            this.intollDownButton.Image = global::InfoNido_Admin.Properties.Resources._1downarrow_smallp;
            this.intollDownButton.Location = new System.Drawing.Point(523, 359);
            this.intollDownButton.Name = "intollDownButton";
            this.intollDownButton.Size = new System.Drawing.Size(22, 22);
            this.intollDownButton.TabIndex = 98;
            this.intollDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.intollDownButton.UseVisualStyleBackColor = true;
            this.intollDownButton.Click += new System.EventHandler(this.intollDownButton_Click);
            // 
            // intollUpButton
            // 
            this.intollUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.intollUpButton.AutoSize = true;
            this.intollUpButton.Image = global::InfoNido_Admin.Properties.Resources._1uparrow_smallp;
            this.intollUpButton.Location = new System.Drawing.Point(523, 331);
            this.intollUpButton.Name = "intollUpButton";
            this.intollUpButton.Size = new System.Drawing.Size(22, 22);
            this.intollUpButton.TabIndex = 97;
            this.intollUpButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.intollUpButton.UseVisualStyleBackColor = true;
            this.intollUpButton.Click += new System.EventHandler(this.intollUpButton_Click);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label50.Location = new System.Drawing.Point(9, 116);
            this.label50.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(267, 13);
            this.label50.TabIndex = 96;
            this.label50.Text = "Inserire nella tabella solamente le vaccinazioni eseguite\r\n";
            // 
            // nomeCognomePediatra
            // 
            this.nomeCognomePediatra.AutoEllipsis = true;
            this.nomeCognomePediatra.Enabled = false;
            this.nomeCognomePediatra.Location = new System.Drawing.Point(11, 49);
            this.nomeCognomePediatra.Name = "nomeCognomePediatra";
            this.nomeCognomePediatra.Size = new System.Drawing.Size(152, 22);
            this.nomeCognomePediatra.TabIndex = 94;
            this.nomeCognomePediatra.Text = "(dato)";
            this.nomeCognomePediatra.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeCognomePediatra.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nomeCognomePediatra.UseVisualStyleBackColor = true;
            this.nomeCognomePediatra.Click += new System.EventHandler(this.nomeCognomePediatra_Click);
            // 
            // cancellaIntolleranzaButton
            // 
            this.cancellaIntolleranzaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancellaIntolleranzaButton.AutoSize = true;
            this.cancellaIntolleranzaButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaIntolleranzaButton.Image")));
            this.cancellaIntolleranzaButton.Location = new System.Drawing.Point(523, 303);
            this.cancellaIntolleranzaButton.Name = "cancellaIntolleranzaButton";
            this.cancellaIntolleranzaButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaIntolleranzaButton.TabIndex = 77;
            this.cancellaIntolleranzaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaIntolleranzaButton.UseVisualStyleBackColor = true;
            this.cancellaIntolleranzaButton.Click += new System.EventHandler(this.cancellaIntolleranzaButton_Click);
            // 
            // aggiungiIntolleranzaButton
            // 
            this.aggiungiIntolleranzaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aggiungiIntolleranzaButton.AutoSize = true;
            this.aggiungiIntolleranzaButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiIntolleranzaButton.Image")));
            this.aggiungiIntolleranzaButton.Location = new System.Drawing.Point(523, 275);
            this.aggiungiIntolleranzaButton.Name = "aggiungiIntolleranzaButton";
            this.aggiungiIntolleranzaButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiIntolleranzaButton.TabIndex = 76;
            this.aggiungiIntolleranzaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiIntolleranzaButton.UseVisualStyleBackColor = true;
            this.aggiungiIntolleranzaButton.Click += new System.EventHandler(this.aggiungiIntolleranzaButton_Click);
            // 
            // cancellaVaccinazioneButton
            // 
            this.cancellaVaccinazioneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancellaVaccinazioneButton.AutoSize = true;
            this.cancellaVaccinazioneButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaVaccinazioneButton.Image")));
            this.cancellaVaccinazioneButton.Location = new System.Drawing.Point(523, 163);
            this.cancellaVaccinazioneButton.Name = "cancellaVaccinazioneButton";
            this.cancellaVaccinazioneButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaVaccinazioneButton.TabIndex = 75;
            this.cancellaVaccinazioneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaVaccinazioneButton.UseVisualStyleBackColor = true;
            this.cancellaVaccinazioneButton.Click += new System.EventHandler(this.cancellaVaccinazioneButton_Click);
            // 
            // aggiungiVaccinazioneButton
            // 
            this.aggiungiVaccinazioneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aggiungiVaccinazioneButton.AutoSize = true;
            this.aggiungiVaccinazioneButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiVaccinazioneButton.Image")));
            this.aggiungiVaccinazioneButton.Location = new System.Drawing.Point(523, 135);
            this.aggiungiVaccinazioneButton.Name = "aggiungiVaccinazioneButton";
            this.aggiungiVaccinazioneButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiVaccinazioneButton.TabIndex = 74;
            this.aggiungiVaccinazioneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiVaccinazioneButton.UseVisualStyleBackColor = true;
            this.aggiungiVaccinazioneButton.Click += new System.EventHandler(this.aggiungiVaccinazioneButton_Click);
            // 
            // gestioneTipiVaccinazioniButton
            // 
            this.gestioneTipiVaccinazioniButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gestioneTipiVaccinazioniButton.Image = global::InfoNido_Admin.Properties.Resources.Vaccinazioni_smallp;
            this.gestioneTipiVaccinazioniButton.Location = new System.Drawing.Point(523, 191);
            this.gestioneTipiVaccinazioniButton.Name = "gestioneTipiVaccinazioniButton";
            this.gestioneTipiVaccinazioniButton.Size = new System.Drawing.Size(22, 22);
            this.gestioneTipiVaccinazioniButton.TabIndex = 70;
            this.gestioneTipiVaccinazioniButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.gestioneTipiVaccinazioniButton.UseVisualStyleBackColor = true;
            this.gestioneTipiVaccinazioniButton.Click += new System.EventHandler(this.gestioneTipiVaccinazioniButton_Click);
            // 
            // aggiungiPediatraButton
            // 
            this.aggiungiPediatraButton.AutoSize = true;
            this.aggiungiPediatraButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiPediatraButton.Image")));
            this.aggiungiPediatraButton.Location = new System.Drawing.Point(180, 49);
            this.aggiungiPediatraButton.Name = "aggiungiPediatraButton";
            this.aggiungiPediatraButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiPediatraButton.TabIndex = 69;
            this.aggiungiPediatraButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiPediatraButton.UseVisualStyleBackColor = true;
            this.aggiungiPediatraButton.Click += new System.EventHandler(this.aggiungiPediatraButton_Click);
            // 
            // intolleranze
            // 
            this.intolleranze.AllowUserToAddRows = false;
            this.intolleranze.AllowUserToDeleteRows = false;
            this.intolleranze.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.intolleranze.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.intolleranze.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.intolleranze.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.intolleranze.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.intolleranze.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.intolleranze.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.intolleranze.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.intolleranze.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.intolleranze.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.intolleranze.Location = new System.Drawing.Point(12, 275);
            this.intolleranze.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.intolleranze.MultiSelect = false;
            this.intolleranze.Name = "intolleranze";
            this.intolleranze.RowHeadersVisible = false;
            this.intolleranze.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.intolleranze.Size = new System.Drawing.Size(505, 143);
            this.intolleranze.TabIndex = 68;
            this.intolleranze.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.boxes_EditingControlShowing);
            // 
            // label43
            // 
            this.label43.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label43.Location = new System.Drawing.Point(335, 261);
            this.label43.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(210, 2);
            this.label43.TabIndex = 67;
            // 
            // label44
            // 
            this.label44.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label44.Location = new System.Drawing.Point(11, 261);
            this.label44.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(210, 2);
            this.label44.TabIndex = 66;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label45.Location = new System.Drawing.Point(223, 254);
            this.label45.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(108, 13);
            this.label45.TabIndex = 65;
            this.label45.Text = "Intolleranze alimentari";
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label40.Location = new System.Drawing.Point(475, 34);
            this.label40.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(70, 2);
            this.label40.TabIndex = 64;
            // 
            // label41
            // 
            this.label41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label41.Location = new System.Drawing.Point(298, 34);
            this.label41.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(70, 2);
            this.label41.TabIndex = 63;
            // 
            // label42
            // 
            this.label42.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label42.AutoSize = true;
            this.label42.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label42.Location = new System.Drawing.Point(375, 27);
            this.label42.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(94, 13);
            this.label42.TabIndex = 62;
            this.label42.Text = "Gruppo sanguigno";
            // 
            // vaccinazioni
            // 
            this.vaccinazioni.AllowUserToAddRows = false;
            this.vaccinazioni.AllowUserToDeleteRows = false;
            this.vaccinazioni.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.vaccinazioni.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.vaccinazioni.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vaccinazioni.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.vaccinazioni.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.vaccinazioni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.vaccinazioni.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.vaccinazioni.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.vaccinazioni.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.vaccinazioni.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Eseguita,
            this.Vaccinazione,
            this.Data});
            this.vaccinazioni.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.vaccinazioni.Location = new System.Drawing.Point(11, 135);
            this.vaccinazioni.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.vaccinazioni.MultiSelect = false;
            this.vaccinazioni.Name = "vaccinazioni";
            this.vaccinazioni.RowHeadersVisible = false;
            this.vaccinazioni.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.vaccinazioni.Size = new System.Drawing.Size(506, 110);
            this.vaccinazioni.TabIndex = 61;
            this.vaccinazioni.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.vaccinazioni_CellValidating);
            this.vaccinazioni.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.vaccinazioni_EditingControlShowing);
            // 
            // Eseguita
            // 
            this.Eseguita.FillWeight = 3.21747F;
            this.Eseguita.HeaderText = "Eseguita";
            this.Eseguita.MinimumWidth = 80;
            this.Eseguita.Name = "Eseguita";
            // 
            // Vaccinazione
            // 
            this.Vaccinazione.FillWeight = 174.9551F;
            this.Vaccinazione.HeaderText = "Vaccinazione";
            this.Vaccinazione.Name = "Vaccinazione";
            // 
            // Data
            // 
            this.Data.FillWeight = 121.8274F;
            this.Data.HeaderText = "Data";
            this.Data.MaxInputLength = 10;
            this.Data.MinimumWidth = 80;
            this.Data.Name = "Data";
            // 
            // label37
            // 
            this.label37.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label37.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label37.Location = new System.Drawing.Point(315, 104);
            this.label37.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(230, 2);
            this.label37.TabIndex = 60;
            // 
            // label38
            // 
            this.label38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label38.Location = new System.Drawing.Point(12, 104);
            this.label38.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(230, 2);
            this.label38.TabIndex = 59;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label39.Location = new System.Drawing.Point(245, 97);
            this.label39.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(67, 13);
            this.label39.TabIndex = 58;
            this.label39.Text = "Vaccinazioni";
            // 
            // label34
            // 
            this.label34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label34.Location = new System.Drawing.Point(163, 34);
            this.label34.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(95, 2);
            this.label34.TabIndex = 57;
            // 
            // label35
            // 
            this.label35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label35.Location = new System.Drawing.Point(11, 34);
            this.label35.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(95, 2);
            this.label35.TabIndex = 56;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label36.Location = new System.Drawing.Point(111, 28);
            this.label36.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(46, 13);
            this.label36.TabIndex = 55;
            this.label36.Text = "Pediatra";
            // 
            // gruppoSang
            // 
            this.gruppoSang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gruppoSang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gruppoSang.FormattingEnabled = true;
            this.gruppoSang.Items.AddRange(new object[] {
            "Non specificato",
            "A positivo",
            "A negativo",
            "B positivo",
            "B negativo",
            "AB positivo",
            "AB negativo",
            "0 positivo",
            "0 negativo"});
            this.gruppoSang.Location = new System.Drawing.Point(395, 53);
            this.gruppoSang.Name = "gruppoSang";
            this.gruppoSang.Size = new System.Drawing.Size(122, 21);
            this.gruppoSang.TabIndex = 49;
            this.gruppoSang.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            // 
            // label33
            // 
            this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(295, 56);
            this.label33.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(97, 13);
            this.label33.TabIndex = 48;
            this.label33.Text = "Gruppo sanguigno:";
            // 
            // cancellaPediatraButton
            // 
            this.cancellaPediatraButton.AutoSize = true;
            this.cancellaPediatraButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaPediatraButton.Image")));
            this.cancellaPediatraButton.Location = new System.Drawing.Point(208, 49);
            this.cancellaPediatraButton.Name = "cancellaPediatraButton";
            this.cancellaPediatraButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaPediatraButton.TabIndex = 47;
            this.cancellaPediatraButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaPediatraButton.UseVisualStyleBackColor = true;
            this.cancellaPediatraButton.Click += new System.EventHandler(this.cancellaPediatraButton_Click);
            // 
            // gestionePediatraButton
            // 
            this.gestionePediatraButton.Image = global::InfoNido_Admin.Properties.Resources.Pediatri_smallp;
            this.gestionePediatraButton.Location = new System.Drawing.Point(236, 49);
            this.gestionePediatraButton.Name = "gestionePediatraButton";
            this.gestionePediatraButton.Size = new System.Drawing.Size(22, 22);
            this.gestionePediatraButton.TabIndex = 46;
            this.gestionePediatraButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.gestionePediatraButton.UseVisualStyleBackColor = true;
            this.gestionePediatraButton.Click += new System.EventHandler(this.gestionePediatraButton_Click);
            // 
            // ulterioriInfoGroupBox
            // 
            this.ulterioriInfoGroupBox.Controls.Add(this.consensoFoto);
            this.ulterioriInfoGroupBox.Controls.Add(this.label46);
            this.ulterioriInfoGroupBox.Controls.Add(this.label47);
            this.ulterioriInfoGroupBox.Controls.Add(this.label48);
            this.ulterioriInfoGroupBox.Controls.Add(this.noteLibere);
            this.ulterioriInfoGroupBox.Location = new System.Drawing.Point(289, 66);
            this.ulterioriInfoGroupBox.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.ulterioriInfoGroupBox.Name = "ulterioriInfoGroupBox";
            this.ulterioriInfoGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.ulterioriInfoGroupBox.Size = new System.Drawing.Size(277, 234);
            this.ulterioriInfoGroupBox.TabIndex = 15;
            this.ulterioriInfoGroupBox.TabStop = false;
            this.ulterioriInfoGroupBox.Text = " Ulteriori informazioni ";
            // 
            // consensoFoto
            // 
            this.consensoFoto.AutoSize = true;
            this.consensoFoto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.consensoFoto.Location = new System.Drawing.Point(11, 28);
            this.consensoFoto.Name = "consensoFoto";
            this.consensoFoto.Size = new System.Drawing.Size(212, 17);
            this.consensoFoto.TabIndex = 86;
            this.consensoFoto.Text = "Consenso ad essere fotografato/ripreso";
            this.consensoFoto.UseVisualStyleBackColor = true;
            this.consensoFoto.Click += new System.EventHandler(this.boxes_Click);
            // 
            // label46
            // 
            this.label46.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label46.Location = new System.Drawing.Point(173, 57);
            this.label46.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(95, 2);
            this.label46.TabIndex = dataNascitaWidth;
            // 
            // label47
            // 
            this.label47.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label47.Location = new System.Drawing.Point(11, 57);
            this.label47.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(95, 2);
            this.label47.TabIndex = 84;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label48.Location = new System.Drawing.Point(110, 51);
            this.label48.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(58, 13);
            this.label48.TabIndex = 83;
            this.label48.Text = "Note libere";
            // 
            // noteLibere
            // 
            this.noteLibere.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.noteLibere.Location = new System.Drawing.Point(9, 70);
            this.noteLibere.Multiline = true;
            this.noteLibere.Name = "noteLibere";
            this.noteLibere.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.noteLibere.Size = new System.Drawing.Size(259, 155);
            this.noteLibere.TabIndex = 82;
            this.noteLibere.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // autorizzatiGroupBox
            // 
            this.autorizzatiGroupBox.Controls.Add(this.label52);
            this.autorizzatiGroupBox.Controls.Add(this.cancellaAutorizzatoButton);
            this.autorizzatiGroupBox.Controls.Add(this.aggiungiAutorizzatoButton);
            this.autorizzatiGroupBox.Controls.Add(this.gestioneAutorizzatoButton);
            this.autorizzatiGroupBox.Controls.Add(this.autorizzati);
            this.autorizzatiGroupBox.Location = new System.Drawing.Point(12, 216);
            this.autorizzatiGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.autorizzatiGroupBox.Name = "autorizzatiGroupBox";
            this.autorizzatiGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.autorizzatiGroupBox.Size = new System.Drawing.Size(554, 226);
            this.autorizzatiGroupBox.TabIndex = 14;
            this.autorizzatiGroupBox.TabStop = false;
            this.autorizzatiGroupBox.Text = " Autorizzati ";
            // 
            // label52
            // 
            this.label52.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label52.Location = new System.Drawing.Point(9, 23);
            this.label52.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(536, 56);
            this.label52.TabIndex = 75;
            this.label52.Text = resources.GetString("label52.Text");
            // 
            // cancellaAutorizzatoButton
            // 
            this.cancellaAutorizzatoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancellaAutorizzatoButton.AutoSize = true;
            this.cancellaAutorizzatoButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaAutorizzatoButton.Image")));
            this.cancellaAutorizzatoButton.Location = new System.Drawing.Point(523, 111);
            this.cancellaAutorizzatoButton.Name = "cancellaAutorizzatoButton";
            this.cancellaAutorizzatoButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaAutorizzatoButton.TabIndex = 71;
            this.cancellaAutorizzatoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaAutorizzatoButton.UseVisualStyleBackColor = true;
            this.cancellaAutorizzatoButton.Click += new System.EventHandler(this.cancellaAutorizzatoButton_Click);
            // 
            // aggiungiAutorizzatoButton
            // 
            this.aggiungiAutorizzatoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aggiungiAutorizzatoButton.AutoSize = true;
            this.aggiungiAutorizzatoButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiAutorizzatoButton.Image")));
            this.aggiungiAutorizzatoButton.Location = new System.Drawing.Point(523, 83);
            this.aggiungiAutorizzatoButton.Name = "aggiungiAutorizzatoButton";
            this.aggiungiAutorizzatoButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiAutorizzatoButton.TabIndex = 70;
            this.aggiungiAutorizzatoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiAutorizzatoButton.UseVisualStyleBackColor = true;
            this.aggiungiAutorizzatoButton.Click += new System.EventHandler(this.aggiungiAutorizzatoButton_Click);
            // 
            // gestioneAutorizzatoButton
            // 
            this.gestioneAutorizzatoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gestioneAutorizzatoButton.Image = global::InfoNido_Admin.Properties.Resources.Adulti_smallp;
            this.gestioneAutorizzatoButton.Location = new System.Drawing.Point(523, 139);
            this.gestioneAutorizzatoButton.Name = "gestioneAutorizzatoButton";
            this.gestioneAutorizzatoButton.Size = new System.Drawing.Size(22, 22);
            this.gestioneAutorizzatoButton.TabIndex = 47;
            this.gestioneAutorizzatoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.gestioneAutorizzatoButton.UseVisualStyleBackColor = true;
            this.gestioneAutorizzatoButton.Click += new System.EventHandler(this.gestioneAdultiButton_Click);
            // 
            // autorizzati
            // 
            this.autorizzati.AllowUserToAddRows = false;
            this.autorizzati.AllowUserToDeleteRows = false;
            this.autorizzati.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.autorizzati.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.autorizzati.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.autorizzati.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.autorizzati.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.autorizzati.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.autorizzati.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.autorizzati.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.autorizzati.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.autorizzati.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.adultoID,
            this.nomeCognome,
            this.parentela,
            this.parentelaDescrizione,
            this.friendly,
            this.autorizzato,
            this.webAccess});
            this.autorizzati.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.autorizzati.Location = new System.Drawing.Point(11, dataNascitaWidth);
            this.autorizzati.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.autorizzati.MultiSelect = false;
            this.autorizzati.Name = "autorizzati";
            this.autorizzati.RowHeadersVisible = false;
            this.autorizzati.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.autorizzati.Size = new System.Drawing.Size(506, 131);
            this.autorizzati.TabIndex = 24;
            this.autorizzati.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.boxes_EditingControlShowing);
            // 
            // adultoID
            // 
            this.adultoID.HeaderText = "adultoID";
            this.adultoID.Name = "adultoID";
            this.adultoID.Visible = false;
            // 
            // nomeCognome
            // 
            this.nomeCognome.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nomeCognome.FillWeight = 25F;
            this.nomeCognome.HeaderText = "Nome e cognome";
            this.nomeCognome.Name = "nomeCognome";
            this.nomeCognome.ReadOnly = true;
            // 
            // parentela
            // 
            this.parentela.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.parentela.FillWeight = 14F;
            this.parentela.HeaderText = "Parentela";
            this.parentela.Items.AddRange(new object[] {
            "Padre",
            "Madre",
            "Nonno",
            "Nonna",
            "Zio",
            "Zia",
            "Altro"});
            this.parentela.Name = "parentela";
            // 
            // parentelaDescrizione
            // 
            this.parentelaDescrizione.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.parentelaDescrizione.FillWeight = 18F;
            this.parentelaDescrizione.HeaderText = "Descrizione parentela";
            this.parentelaDescrizione.MaxInputLength = 50;
            this.parentelaDescrizione.Name = "parentelaDescrizione";
            // 
            // friendly
            // 
            this.friendly.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.friendly.FillWeight = 19F;
            this.friendly.HeaderText = "Nome friendly";
            this.friendly.MaxInputLength = 50;
            this.friendly.Name = "friendly";
            // 
            // autorizzato
            // 
            this.autorizzato.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.autorizzato.FillWeight = 12F;
            this.autorizzato.HeaderText = "Accomp. autorizzato";
            this.autorizzato.Name = "autorizzato";
            // 
            // webAccess
            // 
            this.webAccess.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.webAccess.FillWeight = 12F;
            this.webAccess.HeaderText = "Accesso Web";
            this.webAccess.Name = "webAccess";
            // 
            // fotoGroupBox
            // 
            this.fotoGroupBox.Controls.Add(this.apriImageButton);
            this.fotoGroupBox.Controls.Add(this.catturaImageButton);
            this.fotoGroupBox.Controls.Add(this.cancellaImageButton);
            this.fotoGroupBox.Controls.Add(this.foto);
            this.fotoGroupBox.Location = new System.Drawing.Point(12, 191);
            this.fotoGroupBox.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.fotoGroupBox.Name = "fotoGroupBox";
            this.fotoGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.fotoGroupBox.Size = new System.Drawing.Size(268, 109);
            this.fotoGroupBox.TabIndex = 13;
            this.fotoGroupBox.TabStop = false;
            this.fotoGroupBox.Text = " Foto ";
            // 
            // apriImageButton
            // 
            this.apriImageButton.AutoSize = true;
            this.apriImageButton.Image = global::InfoNido_Admin.Properties.Resources.Lente_Documento_small;
            this.apriImageButton.Location = new System.Drawing.Point(174, 25);
            this.apriImageButton.Name = "apriImageButton";
            this.apriImageButton.Size = new System.Drawing.Size(75, 28);
            this.apriImageButton.TabIndex = 64;
            this.apriImageButton.Text = "Apri...";
            this.apriImageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.apriImageButton.UseVisualStyleBackColor = true;
            this.apriImageButton.Click += new System.EventHandler(this.apriImageButton_Click);
            // 
            // catturaImageButton
            // 
            this.catturaImageButton.AutoSize = true;
            this.catturaImageButton.Image = global::InfoNido_Admin.Properties.Resources.Webcam_small;
            this.catturaImageButton.Location = new System.Drawing.Point(93, 25);
            this.catturaImageButton.Name = "catturaImageButton";
            this.catturaImageButton.Size = new System.Drawing.Size(75, 28);
            this.catturaImageButton.TabIndex = 48;
            this.catturaImageButton.Text = "Cattura";
            this.catturaImageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.catturaImageButton.UseVisualStyleBackColor = true;
            this.catturaImageButton.Click += new System.EventHandler(this.catturaImageButton_Click);
            // 
            // cancellaImageButton
            // 
            this.cancellaImageButton.AutoSize = true;
            this.cancellaImageButton.Image = global::InfoNido_Admin.Properties.Resources.Cestino_small;
            this.cancellaImageButton.Location = new System.Drawing.Point(93, 59);
            this.cancellaImageButton.Name = "cancellaImageButton";
            this.cancellaImageButton.Size = new System.Drawing.Size(75, 28);
            this.cancellaImageButton.TabIndex = 47;
            this.cancellaImageButton.Text = "Cancella";
            this.cancellaImageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaImageButton.UseVisualStyleBackColor = true;
            this.cancellaImageButton.Click += new System.EventHandler(this.cancellaImageButton_Click);
            // 
            // foto
            // 
            this.foto.BackColor = System.Drawing.SystemColors.ControlLight;
            this.foto.Location = new System.Drawing.Point(10, 25);
            this.foto.Name = "foto";
            this.foto.Size = new System.Drawing.Size(75, 75);
            this.foto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.foto.TabIndex = 46;
            this.foto.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.famigliaInfoTab);
            this.tabControl.Controls.Add(this.sanitarieAlimentariTab);
            this.tabControl.Controls.Add(this.recapitiAutorizzatiTab);
            this.tabControl.Location = new System.Drawing.Point(277, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(586, 480);
            this.tabControl.TabIndex = 14;
            // 
            // famigliaInfoTab
            // 
            this.famigliaInfoTab.Controls.Add(this.sedeGroupBox);
            this.famigliaInfoTab.Controls.Add(this.ulterioriInfoGroupBox);
            this.famigliaInfoTab.Controls.Add(this.genitoriGroupBox);
            this.famigliaInfoTab.Controls.Add(this.nucleoFamGroupBox);
            this.famigliaInfoTab.Controls.Add(this.fotoGroupBox);
            this.famigliaInfoTab.Location = new System.Drawing.Point(4, 22);
            this.famigliaInfoTab.Name = "famigliaInfoTab";
            this.famigliaInfoTab.Padding = new System.Windows.Forms.Padding(12);
            this.famigliaInfoTab.Size = new System.Drawing.Size(578, 454);
            this.famigliaInfoTab.TabIndex = 0;
            this.famigliaInfoTab.Text = "Famiglia/Info";
            this.famigliaInfoTab.UseVisualStyleBackColor = true;
            // 
            // sanitarieAlimentariTab
            // 
            this.sanitarieAlimentariTab.Controls.Add(this.infoSanitarieAlimentariGroupBox);
            this.sanitarieAlimentariTab.Location = new System.Drawing.Point(4, 22);
            this.sanitarieAlimentariTab.Name = "sanitarieAlimentariTab";
            this.sanitarieAlimentariTab.Padding = new System.Windows.Forms.Padding(12);
            this.sanitarieAlimentariTab.Size = new System.Drawing.Size(578, 454);
            this.sanitarieAlimentariTab.TabIndex = 1;
            this.sanitarieAlimentariTab.Text = "Sanitarie/Alimentari";
            this.sanitarieAlimentariTab.UseVisualStyleBackColor = true;
            // 
            // recapitiAutorizzatiTab
            // 
            this.recapitiAutorizzatiTab.Controls.Add(this.destSmsGroupBox);
            this.recapitiAutorizzatiTab.Controls.Add(this.autorizzatiGroupBox);
            this.recapitiAutorizzatiTab.Controls.Add(this.recapitiGroupBox);
            this.recapitiAutorizzatiTab.Location = new System.Drawing.Point(4, 22);
            this.recapitiAutorizzatiTab.Name = "recapitiAutorizzatiTab";
            this.recapitiAutorizzatiTab.Padding = new System.Windows.Forms.Padding(12);
            this.recapitiAutorizzatiTab.Size = new System.Drawing.Size(578, 454);
            this.recapitiAutorizzatiTab.TabIndex = 2;
            this.recapitiAutorizzatiTab.Text = "Recapiti/Autorizzati";
            this.recapitiAutorizzatiTab.UseVisualStyleBackColor = true;
            // 
            // destSmsGroupBox
            // 
            this.destSmsGroupBox.Controls.Add(this.emailLabel);
            this.destSmsGroupBox.Controls.Add(this.label49);
            this.destSmsGroupBox.Controls.Add(this.cellulareLabel);
            this.destSmsGroupBox.Controls.Add(this.label31);
            this.destSmsGroupBox.Controls.Add(this.nomeCognomeAdultoSms);
            this.destSmsGroupBox.Controls.Add(this.gestioneAdultoSmsButton);
            this.destSmsGroupBox.Controls.Add(this.cancellaAdultoSmsButton);
            this.destSmsGroupBox.Controls.Add(this.aggiungiAdultoSmsButton);
            this.destSmsGroupBox.Controls.Add(this.label23);
            this.destSmsGroupBox.Location = new System.Drawing.Point(385, 12);
            this.destSmsGroupBox.Name = "destSmsGroupBox";
            this.destSmsGroupBox.Size = new System.Drawing.Size(181, 199);
            this.destSmsGroupBox.TabIndex = 15;
            this.destSmsGroupBox.TabStop = false;
            this.destSmsGroupBox.Text = " Destinatario comunicazioni ";
            // 
            // emailLabel
            // 
            this.emailLabel.AutoEllipsis = true;
            this.emailLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.emailLabel.Location = new System.Drawing.Point(40, 147);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(133, 13);
            this.emailLabel.TabIndex = 100;
            this.emailLabel.Text = "---";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label49.Location = new System.Drawing.Point(4, 147);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(35, 13);
            this.label49.TabIndex = 99;
            this.label49.Text = "Email:";
            // 
            // cellulareLabel
            // 
            this.cellulareLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.cellulareLabel.Location = new System.Drawing.Point(40, 127);
            this.cellulareLabel.Name = "cellulareLabel";
            this.cellulareLabel.Size = new System.Drawing.Size(133, 13);
            this.cellulareLabel.TabIndex = 98;
            this.cellulareLabel.Text = "---";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label31.Location = new System.Drawing.Point(12, 127);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(27, 13);
            this.label31.TabIndex = 97;
            this.label31.Text = "Cell:";
            // 
            // nomeCognomeAdultoSms
            // 
            this.nomeCognomeAdultoSms.AutoEllipsis = true;
            this.nomeCognomeAdultoSms.Enabled = false;
            this.nomeCognomeAdultoSms.Location = new System.Drawing.Point(14, 98);
            this.nomeCognomeAdultoSms.Name = "nomeCognomeAdultoSms";
            this.nomeCognomeAdultoSms.Size = new System.Drawing.Size(152, 22);
            this.nomeCognomeAdultoSms.TabIndex = 96;
            this.nomeCognomeAdultoSms.Text = "(dato)";
            this.nomeCognomeAdultoSms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nomeCognomeAdultoSms.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nomeCognomeAdultoSms.UseVisualStyleBackColor = true;
            this.nomeCognomeAdultoSms.Click += new System.EventHandler(this.nomeCognomeAdultoSms_Click);
            // 
            // gestioneAdultoSmsButton
            // 
            this.gestioneAdultoSmsButton.Image = global::InfoNido_Admin.Properties.Resources.Adulti_smallp;
            this.gestioneAdultoSmsButton.Location = new System.Drawing.Point(144, 70);
            this.gestioneAdultoSmsButton.Name = "gestioneAdultoSmsButton";
            this.gestioneAdultoSmsButton.Size = new System.Drawing.Size(22, 22);
            this.gestioneAdultoSmsButton.TabIndex = 95;
            this.gestioneAdultoSmsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.gestioneAdultoSmsButton.UseVisualStyleBackColor = true;
            this.gestioneAdultoSmsButton.Click += new System.EventHandler(this.gestioneAdultiButton_Click);
            // 
            // cancellaAdultoSmsButton
            // 
            this.cancellaAdultoSmsButton.AutoSize = true;
            this.cancellaAdultoSmsButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaAdultoSmsButton.Image")));
            this.cancellaAdultoSmsButton.Location = new System.Drawing.Point(116, 70);
            this.cancellaAdultoSmsButton.Name = "cancellaAdultoSmsButton";
            this.cancellaAdultoSmsButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaAdultoSmsButton.TabIndex = 94;
            this.cancellaAdultoSmsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaAdultoSmsButton.UseVisualStyleBackColor = true;
            this.cancellaAdultoSmsButton.Click += new System.EventHandler(this.cancellaAdultoSmsButton_Click);
            // 
            // aggiungiAdultoSmsButton
            // 
            this.aggiungiAdultoSmsButton.AutoSize = true;
            this.aggiungiAdultoSmsButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiAdultoSmsButton.Image")));
            this.aggiungiAdultoSmsButton.Location = new System.Drawing.Point(88, 70);
            this.aggiungiAdultoSmsButton.Name = "aggiungiAdultoSmsButton";
            this.aggiungiAdultoSmsButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiAdultoSmsButton.TabIndex = 93;
            this.aggiungiAdultoSmsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiAdultoSmsButton.UseVisualStyleBackColor = true;
            this.aggiungiAdultoSmsButton.Click += new System.EventHandler(this.aggiungiAdultoSmsButton_Click);
            // 
            // label23
            // 
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label23.Location = new System.Drawing.Point(9, 20);
            this.label23.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(163, 41);
            this.label23.TabIndex = 75;
            this.label23.Text = "Seleziona un destinatario delle comunicazioni tramite SMS ed Email.";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = resources.GetString("openFileDialog.Filter");
            // 
            // sedeGroupBox
            // 
            this.sedeGroupBox.Controls.Add(this.sediBox);
            this.sedeGroupBox.Location = new System.Drawing.Point(289, 12);
            this.sedeGroupBox.Name = "sedeGroupBox";
            this.sedeGroupBox.Size = new System.Drawing.Size(277, 50);
            this.sedeGroupBox.TabIndex = 16;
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
            this.sediBox.Size = new System.Drawing.Size(255, 21);
            this.sediBox.TabIndex = 0;
            // 
            // bambiniInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.anagraficaGroupBox);
            this.Controls.Add(this.tabControl);
            this.Name = "bambiniInsert";
            this.Size = new System.Drawing.Size(866, 485);
            this.anagraficaGroupBox.ResumeLayout(false);
            this.anagraficaGroupBox.PerformLayout();
            this.recapitiGroupBox.ResumeLayout(false);
            this.recapitiGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recapiti)).EndInit();
            this.genitoriGroupBox.ResumeLayout(false);
            this.genitoriGroupBox.PerformLayout();
            this.nucleoFamGroupBox.ResumeLayout(false);
            this.nucleoFamGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nucleoFam)).EndInit();
            this.infoSanitarieAlimentariGroupBox.ResumeLayout(false);
            this.infoSanitarieAlimentariGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intolleranze)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vaccinazioni)).EndInit();
            this.ulterioriInfoGroupBox.ResumeLayout(false);
            this.ulterioriInfoGroupBox.PerformLayout();
            this.autorizzatiGroupBox.ResumeLayout(false);
            this.autorizzatiGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autorizzati)).EndInit();
            this.fotoGroupBox.ResumeLayout(false);
            this.fotoGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.foto)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.famigliaInfoTab.ResumeLayout(false);
            this.sanitarieAlimentariTab.ResumeLayout(false);
            this.recapitiAutorizzatiTab.ResumeLayout(false);
            this.destSmsGroupBox.ResumeLayout(false);
            this.destSmsGroupBox.PerformLayout();
            this.sedeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Controlli

        private System.Windows.Forms.GroupBox anagraficaGroupBox;
        private System.Windows.Forms.ComboBox sesso;
        private System.Windows.Forms.TextBox cognome;
        private System.Windows.Forms.TextBox nome;
        private System.Windows.Forms.GroupBox recapitiGroupBox;
        private System.Windows.Forms.DataGridView recapiti;
        private System.Windows.Forms.Button aggiungiRecapitoButton;
        private System.Windows.Forms.Button cancellaRecapitoButton;
        private System.Windows.Forms.GroupBox genitoriGroupBox;
        private System.Windows.Forms.GroupBox nucleoFamGroupBox;
        private System.Windows.Forms.DataGridView nucleoFam;
        private System.Windows.Forms.GroupBox infoSanitarieAlimentariGroupBox;
        private System.Windows.Forms.ComboBox gruppoSang;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button cancellaPediatraButton;
        private System.Windows.Forms.Button gestionePediatraButton;
        private System.Windows.Forms.Button aggiungiVaccinazioneButton;
        private System.Windows.Forms.Button gestioneTipiVaccinazioniButton;
        private System.Windows.Forms.Button aggiungiPediatraButton;
        private System.Windows.Forms.DataGridView intolleranze;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.DataGridView vaccinazioni;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Eseguita;
        private System.Windows.Forms.DataGridViewComboBoxColumn Vaccinazione;
        private System.Windows.Forms.DataGridViewTextBoxColumn Data;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.GroupBox ulterioriInfoGroupBox;
        private System.Windows.Forms.GroupBox autorizzatiGroupBox;
        private System.Windows.Forms.DataGridView autorizzati;
        private System.Windows.Forms.Button aggiungiAutorizzatoButton;
        private System.Windows.Forms.Button gestioneAutorizzatoButton;
        private System.Windows.Forms.GroupBox fotoGroupBox;
        private System.Windows.Forms.PictureBox foto;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage famigliaInfoTab;
        private System.Windows.Forms.TabPage sanitarieAlimentariTab;
        private System.Windows.Forms.TabPage recapitiAutorizzatiTab;
        private System.Windows.Forms.TextBox citta;
        private System.Windows.Forms.TextBox indirizzo;
        private System.Windows.Forms.TextBox prov;
        private System.Windows.Forms.Button apriImageButton;
        private System.Windows.Forms.Button catturaImageButton;
        private System.Windows.Forms.Button cancellaImageButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox noteLibere;
        private System.Windows.Forms.Button aggiungiMadreButton;
        private System.Windows.Forms.Button gestionePadreButton;
        private System.Windows.Forms.Button cancellaMadreButton;
        private System.Windows.Forms.Button gestioneMadreButton;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button cancellaPadreButton;
        private System.Windows.Forms.Button aggiungiPadreButton;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox provNascita;
        private System.Windows.Forms.TextBox cittaNascita;
        private System.Windows.Forms.TextBox cittadinanza;
        private System.Windows.Forms.TextBox codFiscale;
        private System.Windows.Forms.Button cancellaNucleoFamButton;
        private System.Windows.Forms.Button aggiungiNucleoFamButton;
        private System.Windows.Forms.CheckBox conviventeMadre;
        private System.Windows.Forms.CheckBox madreNucleoFam;
        private System.Windows.Forms.CheckBox conviventePadre;
        private System.Windows.Forms.CheckBox padreNucleoFam;
        private System.Windows.Forms.Button cancellaVaccinazioneButton;
        private System.Windows.Forms.Button cancellaIntolleranzaButton;
        private System.Windows.Forms.Button aggiungiIntolleranzaButton;
        private System.Windows.Forms.DataGridView autorizzati1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button cancellaAutorizzatoButton;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DataGridViewTextBoxColumn adultoID;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomeCognome;
        private System.Windows.Forms.DataGridViewComboBoxColumn parentela;
        private System.Windows.Forms.DataGridViewTextBoxColumn parentelaDescrizione;
        private System.Windows.Forms.DataGridViewTextBoxColumn friendly;
        private System.Windows.Forms.DataGridViewCheckBoxColumn autorizzato;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Button intollDownButton;
        private System.Windows.Forms.Button intollUpButton;
        private System.Windows.Forms.DataGridViewCheckBoxColumn webAccess;
        private System.Windows.Forms.TextBox domProv;
        private System.Windows.Forms.TextBox domCitta;
        private System.Windows.Forms.TextBox domCap;
        private System.Windows.Forms.TextBox domIndirizzo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button recapitiDownButton;
        private System.Windows.Forms.Button recapitiUpButton;
        private System.Windows.Forms.TextBox cap;
        private System.Windows.Forms.DateTimePicker dataNascita;
        private System.Windows.Forms.CheckBox consensoFoto;
        private System.Windows.Forms.GroupBox sedeGroupBox;
        private InfoAsiloComponents.SediBox sediBox;
        private System.Windows.Forms.GroupBox destSmsGroupBox;
        private System.Windows.Forms.Button nomeCognomeMadre;
        private System.Windows.Forms.Button nomeCognomePadre;
        private System.Windows.Forms.Button nomeCognomePediatra;
        private System.Windows.Forms.Button nomeCognomeAdultoSms;
        private System.Windows.Forms.Button gestioneAdultoSmsButton;

        private System.Windows.Forms.Button cancellaAdultoSmsButton;
        private System.Windows.Forms.Button aggiungiAdultoSmsButton;
        private System.Windows.Forms.Label cellulareLabel;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.Label label49;

        #endregion
    }
}
