namespace InfoMaterna_Edu
{
    partial class Opzioni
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Opzioni));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.generaleTab = new System.Windows.Forms.TabPage();
            this.presRealTimeCBox = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.popupRegistrazioniCBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.integrazCucinaCBox = new System.Windows.Forms.CheckBox();
            this.autoCompCBox = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.schedaSezioneCBox = new System.Windows.Forms.CheckBox();
            this.schedaSezioneLabel = new System.Windows.Forms.Label();
            this.scaricheCBox = new System.Windows.Forms.CheckBox();
            this.riposiCBox = new System.Windows.Forms.CheckBox();
            this.cenaCBox = new System.Windows.Forms.CheckBox();
            this.spunPomeriggioCBox = new System.Windows.Forms.CheckBox();
            this.pranzoCBox = new System.Windows.Forms.CheckBox();
            this.spunMattinoCBox = new System.Windows.Forms.CheckBox();
            this.attivitaCBox = new System.Windows.Forms.CheckBox();
            this.comunicazioniCBox = new System.Windows.Forms.CheckBox();
            this.viewOnlyPresCBox = new System.Windows.Forms.CheckBox();
            this.fotoBambiniCBox = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.databaseTab = new System.Windows.Forms.TabPage();
            this.pictureScheda = new System.Windows.Forms.PictureBox();
            this.headerLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.infoLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.confAutoDBButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.hostDatabase = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dbDatabase = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.passDatabase = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.userDatabase = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.salvaButton = new System.Windows.Forms.Button();
            this.chiudiButton = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.generaleTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.databaseTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureScheda)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.generaleTab);
            this.tabControl.Controls.Add(this.databaseTab);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(424, 455);
            this.tabControl.TabIndex = 0;
            // 
            // generaleTab
            // 
            this.generaleTab.Controls.Add(this.presRealTimeCBox);
            this.generaleTab.Controls.Add(this.label8);
            this.generaleTab.Controls.Add(this.popupRegistrazioniCBox);
            this.generaleTab.Controls.Add(this.label5);
            this.generaleTab.Controls.Add(this.integrazCucinaCBox);
            this.generaleTab.Controls.Add(this.autoCompCBox);
            this.generaleTab.Controls.Add(this.label17);
            this.generaleTab.Controls.Add(this.label15);
            this.generaleTab.Controls.Add(this.schedaSezioneCBox);
            this.generaleTab.Controls.Add(this.schedaSezioneLabel);
            this.generaleTab.Controls.Add(this.scaricheCBox);
            this.generaleTab.Controls.Add(this.riposiCBox);
            this.generaleTab.Controls.Add(this.cenaCBox);
            this.generaleTab.Controls.Add(this.spunPomeriggioCBox);
            this.generaleTab.Controls.Add(this.pranzoCBox);
            this.generaleTab.Controls.Add(this.spunMattinoCBox);
            this.generaleTab.Controls.Add(this.attivitaCBox);
            this.generaleTab.Controls.Add(this.comunicazioniCBox);
            this.generaleTab.Controls.Add(this.viewOnlyPresCBox);
            this.generaleTab.Controls.Add(this.fotoBambiniCBox);
            this.generaleTab.Controls.Add(this.pictureBox1);
            this.generaleTab.Controls.Add(this.label10);
            this.generaleTab.Controls.Add(this.label11);
            this.generaleTab.Controls.Add(this.label12);
            this.generaleTab.Location = new System.Drawing.Point(4, 22);
            this.generaleTab.Name = "generaleTab";
            this.generaleTab.Padding = new System.Windows.Forms.Padding(3);
            this.generaleTab.Size = new System.Drawing.Size(416, 429);
            this.generaleTab.TabIndex = 1;
            this.generaleTab.Text = "Generale";
            this.generaleTab.UseVisualStyleBackColor = true;
            // 
            // presRealTimeCBox
            // 
            this.presRealTimeCBox.AutoSize = true;
            this.presRealTimeCBox.Checked = true;
            this.presRealTimeCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.presRealTimeCBox.Location = new System.Drawing.Point(25, 165);
            this.presRealTimeCBox.Name = "presRealTimeCBox";
            this.presRealTimeCBox.Size = new System.Drawing.Size(180, 17);
            this.presRealTimeCBox.TabIndex = 79;
            this.presRealTimeCBox.Text = "Gestisci presenze in tempo reale";
            this.presRealTimeCBox.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(0, 111, 185);
            this.label8.Location = new System.Drawing.Point(13, 375);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(218, 13);
            this.label8.TabIndex = 78;
            this.label8.Text = "Avviso registrazioni di entrata/uscita";
            // 
            // popupRegistrazioniCBox
            // 
            this.popupRegistrazioniCBox.AutoSize = true;
            this.popupRegistrazioniCBox.Checked = true;
            this.popupRegistrazioniCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.popupRegistrazioniCBox.Location = new System.Drawing.Point(25, 397);
            this.popupRegistrazioniCBox.Name = "popupRegistrazioniCBox";
            this.popupRegistrazioniCBox.Size = new System.Drawing.Size(88, 17);
            this.popupRegistrazioniCBox.TabIndex = 77;
            this.popupRegistrazioniCBox.Text = "Abilita popup";
            this.popupRegistrazioniCBox.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(0, 111, 185);
            this.label5.Location = new System.Drawing.Point(13, 320);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(218, 13);
            this.label5.TabIndex = 76;
            this.label5.Text = "Auto-completamento pasti e spuntini";
            // 
            // integrazCucinaCBox
            // 
            this.integrazCucinaCBox.AutoSize = true;
            this.integrazCucinaCBox.Location = new System.Drawing.Point(216, 329);
            this.integrazCucinaCBox.Name = "integrazCucinaCBox";
            this.integrazCucinaCBox.Size = new System.Drawing.Size(116, 43);
            this.integrazCucinaCBox.TabIndex = 5;
            this.integrazCucinaCBox.Text = "\r\nIntegrazione menu\r\ncon #";
            this.integrazCucinaCBox.UseVisualStyleBackColor = true;
            // 
            // autoCompCBox
            // 
            this.autoCompCBox.AutoSize = true;
            this.autoCompCBox.Checked = true;
            this.autoCompCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoCompCBox.Location = new System.Drawing.Point(25, 342);
            this.autoCompCBox.Name = "autoCompCBox";
            this.autoCompCBox.Size = new System.Drawing.Size(158, 17);
            this.autoCompCBox.TabIndex = 1;
            this.autoCompCBox.Text = "Abilita Auto-completamento";
            this.autoCompCBox.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(0, 111, 185);
            this.label17.Location = new System.Drawing.Point(13, 198);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(85, 13);
            this.label17.TabIndex = 75;
            this.label17.Text = "Schede attive";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.FromArgb(0, 111, 185);
            this.label15.Location = new System.Drawing.Point(13, 121);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(92, 13);
            this.label15.TabIndex = 73;
            this.label15.Text = "Visualizzazione";
            // 
            // schedaSezioneCBox
            // 
            this.schedaSezioneCBox.AutoSize = true;
            this.schedaSezioneCBox.Checked = true;
            this.schedaSezioneCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.schedaSezioneCBox.Location = new System.Drawing.Point(25, 90);
            this.schedaSezioneCBox.Name = "schedaSezioneCBox";
            this.schedaSezioneCBox.Size = new System.Drawing.Size(169, 17);
            this.schedaSezioneCBox.TabIndex = 1;
            this.schedaSezioneCBox.Text = "Abilita scheda gruppo/sezione";
            this.schedaSezioneCBox.UseVisualStyleBackColor = true;
            // 
            // schedaSezioneLabel
            // 
            this.schedaSezioneLabel.AutoSize = true;
            this.schedaSezioneLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.schedaSezioneLabel.ForeColor = System.Drawing.Color.FromArgb(0, 111, 185);
            this.schedaSezioneLabel.Location = new System.Drawing.Point(13, 68);
            this.schedaSezioneLabel.Name = "schedaSezioneLabel";
            this.schedaSezioneLabel.Size = new System.Drawing.Size(140, 13);
            this.schedaSezioneLabel.TabIndex = 71;
            this.schedaSezioneLabel.Text = "Scheda gruppo/sezione";
            // 
            // scaricheCBox
            // 
            this.scaricheCBox.AutoSize = true;
            this.scaricheCBox.Checked = true;
            this.scaricheCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.scaricheCBox.Location = new System.Drawing.Point(216, 267);
            this.scaricheCBox.Name = "scaricheCBox";
            this.scaricheCBox.Size = new System.Drawing.Size(66, 17);
            this.scaricheCBox.TabIndex = 70;
            this.scaricheCBox.Text = "Scariche";
            this.scaricheCBox.UseVisualStyleBackColor = true;
            // 
            // riposiCBox
            // 
            this.riposiCBox.AutoSize = true;
            this.riposiCBox.Checked = true;
            this.riposiCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.riposiCBox.Location = new System.Drawing.Point(216, 221);
            this.riposiCBox.Name = "riposiCBox";
            this.riposiCBox.Size = new System.Drawing.Size(54, 17);
            this.riposiCBox.TabIndex = 69;
            this.riposiCBox.Text = "Riposi";
            this.riposiCBox.UseVisualStyleBackColor = true;
            // 
            // cenaCBox
            // 
            this.cenaCBox.AutoSize = true;
            this.cenaCBox.Location = new System.Drawing.Point(216, 290);
            this.cenaCBox.Name = "cenaCBox";
            this.cenaCBox.Size = new System.Drawing.Size(51, 17);
            this.cenaCBox.TabIndex = 68;
            this.cenaCBox.Text = "Cena";
            this.cenaCBox.UseVisualStyleBackColor = true;
            // 
            // spunPomeriggioCBox
            // 
            this.spunPomeriggioCBox.AutoSize = true;
            this.spunPomeriggioCBox.Checked = true;
            this.spunPomeriggioCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.spunPomeriggioCBox.Location = new System.Drawing.Point(216, 244);
            this.spunPomeriggioCBox.Name = "spunPomeriggioCBox";
            this.spunPomeriggioCBox.Size = new System.Drawing.Size(123, 17);
            this.spunPomeriggioCBox.TabIndex = 67;
            this.spunPomeriggioCBox.Text = "Spuntino pomeriggio";
            this.spunPomeriggioCBox.UseVisualStyleBackColor = true;
            // 
            // pranzoCBox
            // 
            this.pranzoCBox.AutoSize = true;
            this.pranzoCBox.Checked = true;
            this.pranzoCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pranzoCBox.Location = new System.Drawing.Point(25, 292);
            this.pranzoCBox.Name = "pranzoCBox";
            this.pranzoCBox.Size = new System.Drawing.Size(59, 17);
            this.pranzoCBox.TabIndex = 66;
            this.pranzoCBox.Text = "Pranzo";
            this.pranzoCBox.UseVisualStyleBackColor = true;
            // 
            // spunMattinoCBox
            // 
            this.spunMattinoCBox.AutoSize = true;
            this.spunMattinoCBox.Checked = true;
            this.spunMattinoCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.spunMattinoCBox.Location = new System.Drawing.Point(25, 244);
            this.spunMattinoCBox.Name = "spunMattinoCBox";
            this.spunMattinoCBox.Size = new System.Drawing.Size(107, 17);
            this.spunMattinoCBox.TabIndex = 65;
            this.spunMattinoCBox.Text = "Spuntino mattino";
            this.spunMattinoCBox.UseVisualStyleBackColor = true;
            // 
            // attivitaCBox
            // 
            this.attivitaCBox.AutoSize = true;
            this.attivitaCBox.Checked = true;
            this.attivitaCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.attivitaCBox.Location = new System.Drawing.Point(25, 267);
            this.attivitaCBox.Name = "attivitaCBox";
            this.attivitaCBox.Size = new System.Drawing.Size(61, 17);
            this.attivitaCBox.TabIndex = 64;
            this.attivitaCBox.Text = "Attività";
            this.attivitaCBox.UseVisualStyleBackColor = true;
            // 
            // comunicazioniCBox
            // 
            this.comunicazioniCBox.AutoSize = true;
            this.comunicazioniCBox.Checked = true;
            this.comunicazioniCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.comunicazioniCBox.Location = new System.Drawing.Point(25, 221);
            this.comunicazioniCBox.Name = "comunicazioniCBox";
            this.comunicazioniCBox.Size = new System.Drawing.Size(93, 17);
            this.comunicazioniCBox.TabIndex = 63;
            this.comunicazioniCBox.Text = "Comunicazioni";
            this.comunicazioniCBox.UseVisualStyleBackColor = true;
            // 
            // viewOnlyPresCBox
            // 
            this.viewOnlyPresCBox.AutoSize = true;
            this.viewOnlyPresCBox.Checked = true;
            this.viewOnlyPresCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.viewOnlyPresCBox.Location = new System.Drawing.Point(25, 142);
            this.viewOnlyPresCBox.Name = "viewOnlyPresCBox";
            this.viewOnlyPresCBox.Size = new System.Drawing.Size(150, 17);
            this.viewOnlyPresCBox.TabIndex = 62;
            this.viewOnlyPresCBox.Text = "Nascondi i bambini assenti";
            this.viewOnlyPresCBox.UseVisualStyleBackColor = true;
            // 
            // fotoBambiniCBox
            // 
            this.fotoBambiniCBox.AutoSize = true;
            this.fotoBambiniCBox.Checked = true;
            this.fotoBambiniCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fotoBambiniCBox.Location = new System.Drawing.Point(216, 142);
            this.fotoBambiniCBox.Name = "fotoBambiniCBox";
            this.fotoBambiniCBox.Size = new System.Drawing.Size(133, 17);
            this.fotoBambiniCBox.TabIndex = 2;
            this.fotoBambiniCBox.Text = "Visualizza foto bambini";
            this.fotoBambiniCBox.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::InfoMaterna_Edu.Properties.Resources.opz_generale;
            this.pictureBox1.Location = new System.Drawing.Point(11, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 61;
            this.pictureBox1.TabStop = false;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Location = new System.Drawing.Point(11, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(396, 2);
            this.label10.TabIndex = 58;
            this.label10.Text = "label10";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoEllipsis = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Location = new System.Drawing.Point(49, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(356, 15);
            this.label11.TabIndex = 60;
            this.label11.Text = "Generale";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoEllipsis = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Location = new System.Drawing.Point(49, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(356, 15);
            this.label12.TabIndex = 59;
            this.label12.Text = "Impostazione delle preferenze di programma";
            // 
            // databaseTab
            // 
            this.databaseTab.Controls.Add(this.pictureScheda);
            this.databaseTab.Controls.Add(this.headerLabel);
            this.databaseTab.Controls.Add(this.titleLabel);
            this.databaseTab.Controls.Add(this.infoLabel);
            this.databaseTab.Controls.Add(this.groupBox3);
            this.databaseTab.Controls.Add(this.label6);
            this.databaseTab.Controls.Add(this.groupBox1);
            this.databaseTab.Location = new System.Drawing.Point(4, 22);
            this.databaseTab.Name = "databaseTab";
            this.databaseTab.Padding = new System.Windows.Forms.Padding(8);
            this.databaseTab.Size = new System.Drawing.Size(416, 429);
            this.databaseTab.TabIndex = 0;
            this.databaseTab.Text = "Database";
            this.databaseTab.UseVisualStyleBackColor = true;
            // 
            // pictureScheda
            // 
            this.pictureScheda.Image = global::InfoMaterna_Edu.Properties.Resources.Database_small;
            this.pictureScheda.Location = new System.Drawing.Point(11, 11);
            this.pictureScheda.Name = "pictureScheda";
            this.pictureScheda.Size = new System.Drawing.Size(32, 32);
            this.pictureScheda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureScheda.TabIndex = 56;
            this.pictureScheda.TabStop = false;
            // 
            // headerLabel
            // 
            this.headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.headerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.headerLabel.Location = new System.Drawing.Point(11, 49);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(396, 2);
            this.headerLabel.TabIndex = 53;
            this.headerLabel.Text = "label10";
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.titleLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.titleLabel.Location = new System.Drawing.Point(49, 11);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(356, 15);
            this.titleLabel.TabIndex = 55;
            this.titleLabel.Text = "Database";
            // 
            // infoLabel
            // 
            this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabel.AutoEllipsis = true;
            this.infoLabel.BackColor = System.Drawing.Color.Transparent;
            this.infoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infoLabel.Location = new System.Drawing.Point(49, 28);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(356, 15);
            this.infoLabel.TabIndex = 54;
            this.infoLabel.Text = "Impostazione dei parametri di connessione al database di sistema";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.confAutoDBButton);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(0, 111, 185);
            this.groupBox3.Location = new System.Drawing.Point(11, 227);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(394, 118);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Configurazione automatica database ";
            // 
            // confAutoDBButton
            // 
            this.confAutoDBButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.confAutoDBButton.AutoSize = true;
            this.confAutoDBButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.confAutoDBButton.Image = global::InfoMaterna_Edu.Properties.Resources.Conferma_small;
            this.confAutoDBButton.Location = new System.Drawing.Point(112, 74);
            this.confAutoDBButton.Name = "confAutoDBButton";
            this.confAutoDBButton.Size = new System.Drawing.Size(167, 30);
            this.confAutoDBButton.TabIndex = 12;
            this.confAutoDBButton.Text = "Configurazione automatica";
            this.confAutoDBButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.confAutoDBButton.UseVisualStyleBackColor = true;
            this.confAutoDBButton.Click += new System.EventHandler(this.confAutoDBButton_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(11, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(344, 26);
            this.label7.TabIndex = 11;
            this.label7.Text = "Per fare in modo che il programma recuperi in automatico i parametri di\r\nconnessione al database premere questo pulsante:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(8, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(381, 39);
            this.label6.TabIndex = 10;
            this.label6.Text = "Inserire nei campi seguenti i parametri di connessione al database del sistema.\r\nSe non si conoscono i parametri di connessione premere il pulsante\r\n\"Configurazione automatica\".";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.hostDatabase);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dbDatabase);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.passDatabase);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.userDatabase);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(0, 111, 185);
            this.groupBox1.Location = new System.Drawing.Point(11, 120);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 88);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Dati di accesso ";
            // 
            // hostDatabase
            // 
            this.hostDatabase.ForeColor = System.Drawing.SystemColors.ControlText;
            this.hostDatabase.Location = new System.Drawing.Point(81, 25);
            this.hostDatabase.Name = "hostDatabase";
            this.hostDatabase.Size = new System.Drawing.Size(100, 21);
            this.hostDatabase.TabIndex = 4;
            this.hostDatabase.TextChanged += new System.EventHandler(this.database_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(43, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Host:";
            // 
            // dbDatabase
            // 
            this.dbDatabase.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dbDatabase.Location = new System.Drawing.Point(81, 51);
            this.dbDatabase.Name = "dbDatabase";
            this.dbDatabase.Size = new System.Drawing.Size(100, 21);
            this.dbDatabase.TabIndex = 7;
            this.dbDatabase.TextChanged += new System.EventHandler(this.database_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(206, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Username:";
            // 
            // passDatabase
            // 
            this.passDatabase.ForeColor = System.Drawing.SystemColors.ControlText;
            this.passDatabase.Location = new System.Drawing.Point(270, 51);
            this.passDatabase.Name = "passDatabase";
            this.passDatabase.Size = new System.Drawing.Size(100, 21);
            this.passDatabase.TabIndex = 6;
            this.passDatabase.UseSystemPasswordChar = true;
            this.passDatabase.TextChanged += new System.EventHandler(this.database_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(208, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Password:";
            // 
            // userDatabase
            // 
            this.userDatabase.ForeColor = System.Drawing.SystemColors.ControlText;
            this.userDatabase.Location = new System.Drawing.Point(270, 25);
            this.userDatabase.Name = "userDatabase";
            this.userDatabase.Size = new System.Drawing.Size(100, 21);
            this.userDatabase.TabIndex = 5;
            this.userDatabase.TextChanged += new System.EventHandler(this.database_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(19, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Database:";
            // 
            // salvaButton
            // 
            this.salvaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.salvaButton.AutoSize = true;
            this.salvaButton.Image = ((System.Drawing.Image)(resources.GetObject("salvaButton.Image")));
            this.salvaButton.Location = new System.Drawing.Point(280, 473);
            this.salvaButton.Name = "salvaButton";
            this.salvaButton.Size = new System.Drawing.Size(75, 30);
            this.salvaButton.TabIndex = 1;
            this.salvaButton.Text = "Salva";
            this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.salvaButton.UseVisualStyleBackColor = true;
            this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chiudiButton.AutoSize = true;
            this.chiudiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.chiudiButton.Image = ((System.Drawing.Image)(resources.GetObject("chiudiButton.Image")));
            this.chiudiButton.Location = new System.Drawing.Point(361, 473);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new System.Drawing.Size(75, 30);
            this.chiudiButton.TabIndex = 2;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // Opzioni
            // 
            this.AcceptButton = this.salvaButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.chiudiButton;
            this.ClientSize = new System.Drawing.Size(448, 515);
            this.Controls.Add(this.chiudiButton);
            this.Controls.Add(this.salvaButton);
            this.Controls.Add(this.tabControl);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Opzioni";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opzioni di programma";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Opzioni_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Opzioni_FormClosed);
            this.Load += new System.EventHandler(this.Opzioni_Load);
            this.tabControl.ResumeLayout(false);
            this.generaleTab.ResumeLayout(false);
            this.generaleTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.databaseTab.ResumeLayout(false);
            this.databaseTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureScheda)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage databaseTab;
        private System.Windows.Forms.Button salvaButton;
        private System.Windows.Forms.Button chiudiButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox dbDatabase;
        private System.Windows.Forms.TextBox passDatabase;
        private System.Windows.Forms.TextBox userDatabase;
        private System.Windows.Forms.TextBox hostDatabase;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button confAutoDBButton;
        private System.Windows.Forms.PictureBox pictureScheda;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.TabPage generaleTab;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox integrazCucinaCBox;
        private System.Windows.Forms.CheckBox autoCompCBox;
        private System.Windows.Forms.CheckBox fotoBambiniCBox;
        private System.Windows.Forms.CheckBox viewOnlyPresCBox;
        private System.Windows.Forms.CheckBox scaricheCBox;
        private System.Windows.Forms.CheckBox riposiCBox;
        private System.Windows.Forms.CheckBox cenaCBox;
        private System.Windows.Forms.CheckBox spunPomeriggioCBox;
        private System.Windows.Forms.CheckBox pranzoCBox;
        private System.Windows.Forms.CheckBox spunMattinoCBox;
        private System.Windows.Forms.CheckBox attivitaCBox;
        private System.Windows.Forms.CheckBox comunicazioniCBox;
        private System.Windows.Forms.Label schedaSezioneLabel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox schedaSezioneCBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox popupRegistrazioniCBox;
        private System.Windows.Forms.CheckBox presRealTimeCBox;
    }
}
