namespace InfoNido_Admin
{
    partial class clientiFornitoriInsert
    {
        private System.ComponentModel.IContainer components = null;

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
            this.datiIdentificativiGroupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tipo = new System.Windows.Forms.ComboBox();
            this.partitaIva = new System.Windows.Forms.TextBox();
            this.codFiscale = new System.Windows.Forms.TextBox();
            this.prov = new System.Windows.Forms.TextBox();
            this.citta = new System.Windows.Forms.TextBox();
            this.cap = new System.Windows.Forms.TextBox();
            this.indirizzo = new System.Windows.Forms.TextBox();
            this.cognome = new System.Windows.Forms.TextBox();
            this.nome = new System.Windows.Forms.TextBox();
            this.ragioneSociale = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.recapitiGroupBox = new System.Windows.Forms.GroupBox();
            this.sitoWeb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.email = new System.Windows.Forms.TextBox();
            this.fax = new System.Windows.Forms.TextBox();
            this.cellulare = new System.Windows.Forms.TextBox();
            this.telefono = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bancaGroupBox = new System.Windows.Forms.GroupBox();
            this.ibanPBox = new System.Windows.Forms.PictureBox();
            this.iban = new System.Windows.Forms.TextBox();
            this.banca = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.noteGroupBox = new System.Windows.Forms.GroupBox();
            this.note = new System.Windows.Forms.TextBox();
            this.sedeGroupBox = new System.Windows.Forms.GroupBox();
            this.sediBox = new InfoAsiloComponents.SediBox();
            this.datiIdentificativiGroupBox.SuspendLayout();
            this.recapitiGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.bancaGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ibanPBox)).BeginInit();
            this.noteGroupBox.SuspendLayout();
            this.sedeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // datiIdentificativiGroupBox
            // 
            this.datiIdentificativiGroupBox.Controls.Add(this.label1);
            this.datiIdentificativiGroupBox.Controls.Add(this.tipo);
            this.datiIdentificativiGroupBox.Controls.Add(this.partitaIva);
            this.datiIdentificativiGroupBox.Controls.Add(this.codFiscale);
            this.datiIdentificativiGroupBox.Controls.Add(this.prov);
            this.datiIdentificativiGroupBox.Controls.Add(this.citta);
            this.datiIdentificativiGroupBox.Controls.Add(this.cap);
            this.datiIdentificativiGroupBox.Controls.Add(this.indirizzo);
            this.datiIdentificativiGroupBox.Controls.Add(this.cognome);
            this.datiIdentificativiGroupBox.Controls.Add(this.nome);
            this.datiIdentificativiGroupBox.Controls.Add(this.ragioneSociale);
            this.datiIdentificativiGroupBox.Controls.Add(this.label4);
            this.datiIdentificativiGroupBox.Controls.Add(this.label5);
            this.datiIdentificativiGroupBox.Controls.Add(this.label6);
            this.datiIdentificativiGroupBox.Controls.Add(this.label28);
            this.datiIdentificativiGroupBox.Controls.Add(this.label31);
            this.datiIdentificativiGroupBox.Controls.Add(this.label32);
            this.datiIdentificativiGroupBox.Controls.Add(this.label33);
            this.datiIdentificativiGroupBox.Controls.Add(this.label34);
            this.datiIdentificativiGroupBox.Controls.Add(this.label42);
            this.datiIdentificativiGroupBox.Controls.Add(this.label43);
            this.datiIdentificativiGroupBox.Controls.Add(this.label44);
            this.datiIdentificativiGroupBox.Location = new System.Drawing.Point(3, 3);
            this.datiIdentificativiGroupBox.Name = "datiIdentificativiGroupBox";
            this.datiIdentificativiGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.datiIdentificativiGroupBox.Size = new System.Drawing.Size(330, 318);
            this.datiIdentificativiGroupBox.TabIndex = 1;
            this.datiIdentificativiGroupBox.TabStop = false;
            this.datiIdentificativiGroupBox.Text = " Dati identificativi ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 235);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 46;
            this.label1.Text = "Tipologia:";
            // 
            // tipo
            // 
            this.tipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipo.FormattingEnabled = true;
            this.tipo.Items.AddRange(new object[] {
            "Cliente",
            "Fornitore",
            "Cliente e Fornitore"});
            this.tipo.Location = new System.Drawing.Point(114, 232);
            this.tipo.Name = "tipo";
            this.tipo.Size = new System.Drawing.Size(197, 21);
            this.tipo.TabIndex = 8;
            this.tipo.SelectionChangeCommitted += new System.EventHandler(this.boxes_SelectionChangeCommitted);
            this.tipo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // partitaIva
            // 
            this.partitaIva.BackColor = System.Drawing.SystemColors.Window;
            this.partitaIva.Location = new System.Drawing.Point(114, 285);
            this.partitaIva.MaxLength = 11;
            this.partitaIva.Name = "partitaIva";
            this.partitaIva.Size = new System.Drawing.Size(197, 20);
            this.partitaIva.TabIndex = 10;
            this.partitaIva.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // codFiscale
            // 
            this.codFiscale.BackColor = System.Drawing.SystemColors.Window;
            this.codFiscale.Location = new System.Drawing.Point(114, 259);
            this.codFiscale.MaxLength = 25;
            this.codFiscale.Name = "codFiscale";
            this.codFiscale.Size = new System.Drawing.Size(197, 20);
            this.codFiscale.TabIndex = 9;
            this.codFiscale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // prov
            // 
            this.prov.BackColor = System.Drawing.SystemColors.Window;
            this.prov.Location = new System.Drawing.Point(114, 169);
            this.prov.MaxLength = 30;
            this.prov.Name = "prov";
            this.prov.Size = new System.Drawing.Size(197, 20);
            this.prov.TabIndex = 6;
            this.prov.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // citta
            // 
            this.citta.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.citta.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.citta.BackColor = System.Drawing.SystemColors.Window;
            this.citta.Location = new System.Drawing.Point(114, 143);
            this.citta.MaxLength = 30;
            this.citta.Name = "citta";
            this.citta.Size = new System.Drawing.Size(197, 20);
            this.citta.TabIndex = 5;
            this.citta.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            this.citta.Leave += new System.EventHandler(this.citta_Leave);
            // 
            // cap
            // 
            this.cap.BackColor = System.Drawing.SystemColors.Window;
            this.cap.Location = new System.Drawing.Point(114, 195);
            this.cap.MaxLength = 5;
            this.cap.Name = "cap";
            this.cap.Size = new System.Drawing.Size(197, 20);
            this.cap.TabIndex = 7;
            this.cap.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // indirizzo
            // 
            this.indirizzo.BackColor = System.Drawing.SystemColors.Window;
            this.indirizzo.Location = new System.Drawing.Point(114, 117);
            this.indirizzo.MaxLength = 150;
            this.indirizzo.Name = "indirizzo";
            this.indirizzo.Size = new System.Drawing.Size(197, 20);
            this.indirizzo.TabIndex = 4;
            this.indirizzo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // cognome
            // 
            this.cognome.BackColor = System.Drawing.SystemColors.Window;
            this.cognome.Location = new System.Drawing.Point(114, 54);
            this.cognome.MaxLength = 50;
            this.cognome.Name = "cognome";
            this.cognome.Size = new System.Drawing.Size(197, 20);
            this.cognome.TabIndex = 2;
            this.cognome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // nome
            // 
            this.nome.BackColor = System.Drawing.SystemColors.Window;
            this.nome.Location = new System.Drawing.Point(114, 80);
            this.nome.MaxLength = 50;
            this.nome.Name = "nome";
            this.nome.Size = new System.Drawing.Size(197, 20);
            this.nome.TabIndex = 3;
            this.nome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // ragioneSociale
            // 
            this.ragioneSociale.BackColor = System.Drawing.SystemColors.Window;
            this.ragioneSociale.Location = new System.Drawing.Point(114, 28);
            this.ragioneSociale.MaxLength = 150;
            this.ragioneSociale.Name = "ragioneSociale";
            this.ragioneSociale.Size = new System.Drawing.Size(197, 20);
            this.ragioneSociale.TabIndex = 1;
            this.ragioneSociale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(7, 223);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(316, 2);
            this.label4.TabIndex = 33;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 288);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 32;
            this.label5.Text = "Partita Iva:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 262);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 31;
            this.label6.Text = "Codice fiscale:";
            // 
            // label28
            // 
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label28.Location = new System.Drawing.Point(9, 108);
            this.label28.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(314, 2);
            this.label28.TabIndex = 16;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(9, 172);
            this.label31.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(54, 13);
            this.label31.TabIndex = 13;
            this.label31.Text = "Provincia:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(9, 146);
            this.label32.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(31, 13);
            this.label32.TabIndex = 12;
            this.label32.Text = "Città:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(9, 200);
            this.label33.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(31, 13);
            this.label33.TabIndex = 11;
            this.label33.Text = "CAP:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(9, 120);
            this.label34.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(48, 13);
            this.label34.TabIndex = 10;
            this.label34.Text = "Indirizzo:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(9, 31);
            this.label42.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(86, 13);
            this.label42.TabIndex = 2;
            this.label42.Text = "Ragione sociale:";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(9, 57);
            this.label43.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(55, 13);
            this.label43.TabIndex = 1;
            this.label43.Text = "Cognome:";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(9, 83);
            this.label44.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(38, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "Nome:";
            // 
            // recapitiGroupBox
            // 
            this.recapitiGroupBox.Controls.Add(this.sitoWeb);
            this.recapitiGroupBox.Controls.Add(this.label2);
            this.recapitiGroupBox.Controls.Add(this.email);
            this.recapitiGroupBox.Controls.Add(this.fax);
            this.recapitiGroupBox.Controls.Add(this.cellulare);
            this.recapitiGroupBox.Controls.Add(this.telefono);
            this.recapitiGroupBox.Controls.Add(this.label45);
            this.recapitiGroupBox.Controls.Add(this.label46);
            this.recapitiGroupBox.Controls.Add(this.label49);
            this.recapitiGroupBox.Controls.Add(this.label50);
            this.recapitiGroupBox.Location = new System.Drawing.Point(345, 6);
            this.recapitiGroupBox.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.recapitiGroupBox.Name = "recapitiGroupBox";
            this.recapitiGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.recapitiGroupBox.Size = new System.Drawing.Size(330, 158);
            this.recapitiGroupBox.TabIndex = 3;
            this.recapitiGroupBox.TabStop = false;
            this.recapitiGroupBox.Text = " Recapiti ";
            // 
            // sitoWeb
            // 
            this.sitoWeb.BackColor = System.Drawing.SystemColors.Window;
            this.sitoWeb.Location = new System.Drawing.Point(117, 129);
            this.sitoWeb.MaxLength = 200;
            this.sitoWeb.Name = "sitoWeb";
            this.sitoWeb.Size = new System.Drawing.Size(197, 20);
            this.sitoWeb.TabIndex = 17;
            this.sitoWeb.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 132);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 28;
            this.label2.Text = "Sito web:";
            // 
            // email
            // 
            this.email.BackColor = System.Drawing.SystemColors.Window;
            this.email.Location = new System.Drawing.Point(117, 103);
            this.email.MaxLength = 200;
            this.email.Name = "email";
            this.email.Size = new System.Drawing.Size(197, 20);
            this.email.TabIndex = 16;
            this.email.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // fax
            // 
            this.fax.BackColor = System.Drawing.SystemColors.Window;
            this.fax.Location = new System.Drawing.Point(117, 77);
            this.fax.MaxLength = 15;
            this.fax.Name = "fax";
            this.fax.Size = new System.Drawing.Size(197, 20);
            this.fax.TabIndex = 15;
            this.fax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // cellulare
            // 
            this.cellulare.BackColor = System.Drawing.SystemColors.Window;
            this.cellulare.Location = new System.Drawing.Point(117, 51);
            this.cellulare.MaxLength = 15;
            this.cellulare.Name = "cellulare";
            this.cellulare.Size = new System.Drawing.Size(197, 20);
            this.cellulare.TabIndex = 14;
            this.cellulare.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // telefono
            // 
            this.telefono.BackColor = System.Drawing.SystemColors.Window;
            this.telefono.Location = new System.Drawing.Point(117, 25);
            this.telefono.MaxLength = 15;
            this.telefono.Name = "telefono";
            this.telefono.Size = new System.Drawing.Size(197, 20);
            this.telefono.TabIndex = 13;
            this.telefono.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(9, 106);
            this.label45.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(38, 13);
            this.label45.TabIndex = 26;
            this.label45.Text = "E-mail:";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(9, 28);
            this.label46.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(52, 13);
            this.label46.TabIndex = 20;
            this.label46.Text = "Telefono:";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(9, 80);
            this.label49.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(27, 13);
            this.label49.TabIndex = 22;
            this.label49.Text = "Fax:";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(9, 54);
            this.label50.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(50, 13);
            this.label50.TabIndex = 24;
            this.label50.Text = "Cellulare:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.sedeGroupBox);
            this.panel1.Controls.Add(this.bancaGroupBox);
            this.panel1.Controls.Add(this.noteGroupBox);
            this.panel1.Controls.Add(this.datiIdentificativiGroupBox);
            this.panel1.Controls.Add(this.recapitiGroupBox);
            this.panel1.Location = new System.Drawing.Point(11, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(686, 426);
            this.panel1.TabIndex = 5;
            // 
            // bancaGroupBox
            // 
            this.bancaGroupBox.Controls.Add(this.ibanPBox);
            this.bancaGroupBox.Controls.Add(this.iban);
            this.bancaGroupBox.Controls.Add(this.banca);
            this.bancaGroupBox.Controls.Add(this.label57);
            this.bancaGroupBox.Controls.Add(this.label63);
            this.bancaGroupBox.Location = new System.Drawing.Point(3, 330);
            this.bancaGroupBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.bancaGroupBox.Name = "bancaGroupBox";
            this.bancaGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.bancaGroupBox.Size = new System.Drawing.Size(330, 86);
            this.bancaGroupBox.TabIndex = 2;
            this.bancaGroupBox.TabStop = false;
            this.bancaGroupBox.Text = " Banca ";
            // 
            // ibanPBox
            // 
            this.ibanPBox.BackColor = System.Drawing.Color.Transparent;
            this.ibanPBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ibanPBox.Image = global::InfoNido_Admin.Properties.Resources.GuideInLinea_small;
            this.ibanPBox.Location = new System.Drawing.Point(291, 53);
            this.ibanPBox.Name = "ibanPBox";
            this.ibanPBox.Size = new System.Drawing.Size(20, 20);
            this.ibanPBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ibanPBox.TabIndex = 82;
            this.ibanPBox.TabStop = false;
            // 
            // iban
            // 
            this.iban.BackColor = System.Drawing.SystemColors.Window;
            this.iban.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.iban.Location = new System.Drawing.Point(114, 53);
            this.iban.MaxLength = 30;
            this.iban.Name = "iban";
            this.iban.Size = new System.Drawing.Size(171, 20);
            this.iban.TabIndex = 12;
            this.iban.TextChanged += new System.EventHandler(this.iban_TextChanged);
            this.iban.Enter += new System.EventHandler(this.iban_Enter);
            this.iban.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            this.iban.Leave += new System.EventHandler(this.iban_Leave);
            // 
            // banca
            // 
            this.banca.BackColor = System.Drawing.SystemColors.Window;
            this.banca.Location = new System.Drawing.Point(114, 27);
            this.banca.MaxLength = 100;
            this.banca.Name = "banca";
            this.banca.Size = new System.Drawing.Size(197, 20);
            this.banca.TabIndex = 11;
            this.banca.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(9, 56);
            this.label57.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(35, 13);
            this.label57.TabIndex = 81;
            this.label57.Text = "IBAN:";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(9, 30);
            this.label63.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(38, 13);
            this.label63.TabIndex = 40;
            this.label63.Text = "Nome:";
            // 
            // noteGroupBox
            // 
            this.noteGroupBox.Controls.Add(this.note);
            this.noteGroupBox.Location = new System.Drawing.Point(345, 229);
            this.noteGroupBox.Margin = new System.Windows.Forms.Padding(9, 6, 3, 3);
            this.noteGroupBox.Name = "noteGroupBox";
            this.noteGroupBox.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.noteGroupBox.Size = new System.Drawing.Size(330, 187);
            this.noteGroupBox.TabIndex = 4;
            this.noteGroupBox.TabStop = false;
            this.noteGroupBox.Text = " Note ";
            // 
            // note
            // 
            this.note.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.note.Location = new System.Drawing.Point(9, 28);
            this.note.Multiline = true;
            this.note.Name = "note";
            this.note.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.note.Size = new System.Drawing.Size(312, 150);
            this.note.TabIndex = 18;
            this.note.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // 
            // sedeGroupBox
            // 
            this.sedeGroupBox.Controls.Add(this.sediBox);
            this.sedeGroupBox.Location = new System.Drawing.Point(345, 170);
            this.sedeGroupBox.Name = "sedeGroupBox";
            this.sedeGroupBox.Size = new System.Drawing.Size(330, 50);
            this.sedeGroupBox.TabIndex = 29;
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
            this.sediBox.Size = new System.Drawing.Size(308, 21);
            this.sediBox.TabIndex = 0;
            // 
            // clientiFornitoriInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "clientiFornitoriInsert";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(708, 448);
            this.datiIdentificativiGroupBox.ResumeLayout(false);
            this.datiIdentificativiGroupBox.PerformLayout();
            this.recapitiGroupBox.ResumeLayout(false);
            this.recapitiGroupBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.bancaGroupBox.ResumeLayout(false);
            this.bancaGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ibanPBox)).EndInit();
            this.noteGroupBox.ResumeLayout(false);
            this.noteGroupBox.PerformLayout();
            this.sedeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox datiIdentificativiGroupBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.GroupBox recapitiGroupBox;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox bancaGroupBox;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.GroupBox noteGroupBox;
        private System.Windows.Forms.TextBox note;
        private System.Windows.Forms.TextBox ragioneSociale;
        private System.Windows.Forms.TextBox cognome;
        private System.Windows.Forms.TextBox nome;
        private System.Windows.Forms.TextBox citta;
        private System.Windows.Forms.TextBox cap;
        private System.Windows.Forms.TextBox indirizzo;
        private System.Windows.Forms.TextBox partitaIva;
        private System.Windows.Forms.TextBox codFiscale;
        private System.Windows.Forms.TextBox prov;
        private System.Windows.Forms.TextBox email;
        private System.Windows.Forms.TextBox fax;
        private System.Windows.Forms.TextBox cellulare;
        private System.Windows.Forms.TextBox telefono;
        private System.Windows.Forms.TextBox iban;
        private System.Windows.Forms.TextBox banca;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox tipo;
        private System.Windows.Forms.TextBox sitoWeb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox ibanPBox;
        private System.Windows.Forms.GroupBox sedeGroupBox;
        private InfoAsiloComponents.SediBox sediBox;
    }
}
