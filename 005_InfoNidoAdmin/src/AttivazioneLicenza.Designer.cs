namespace InfoNido_Admin
{
    partial class AttivazioneLicenza
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttivazioneLicenza));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.stepPanel = new System.Windows.Forms.SplitContainer();
            this.esci1Button = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.serCheckPicture = new System.Windows.Forms.PictureBox();
            this.label15 = new System.Windows.Forms.Label();
            this.avantiButton = new System.Windows.Forms.Button();
            this.serialeLabel = new System.Windows.Forms.Label();
            this.ser3 = new System.Windows.Forms.TextBox();
            this.ser1 = new System.Windows.Forms.TextBox();
            this.ser2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.esci2Button = new System.Windows.Forms.Button();
            this.indietroButton = new System.Windows.Forms.Button();
            this.telefonoRB = new System.Windows.Forms.RadioButton();
            this.telGB = new System.Windows.Forms.GroupBox();
            this.attCheckPicture = new System.Windows.Forms.PictureBox();
            this.label14 = new System.Windows.Forms.Label();
            this.regTelButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.codMacchinaTel = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.codAtt3 = new System.Windows.Forms.TextBox();
            this.codAtt2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.codAtt1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.internetRB = new System.Windows.Forms.RadioButton();
            this.internetGB = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.regInternetButton = new System.Windows.Forms.Button();
            this.message = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.stepPanel.Panel1.SuspendLayout();
            this.stepPanel.Panel2.SuspendLayout();
            this.stepPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serCheckPicture)).BeginInit();
            this.telGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.attCheckPicture)).BeginInit();
            this.internetGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::InfoNido_Admin.Properties.Resources.RegistrazioneSoftware;
            this.pictureBox1.Location = new System.Drawing.Point(12, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(77, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(95, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(298, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Registrazione della licenza software";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.stepPanel);
            this.panel1.Controls.Add(this.message);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(454, 528);
            this.panel1.TabIndex = 2;
            // 
            // stepPanel
            // 
            this.stepPanel.Location = new System.Drawing.Point(7, 108);
            this.stepPanel.Name = "stepPanel";
            // 
            // stepPanel.Panel1
            // 
            this.stepPanel.Panel1.Controls.Add(this.esci1Button);
            this.stepPanel.Panel1.Controls.Add(this.groupBox1);
            // 
            // stepPanel.Panel2
            // 
            this.stepPanel.Panel2.Controls.Add(this.esci2Button);
            this.stepPanel.Panel2.Controls.Add(this.indietroButton);
            this.stepPanel.Panel2.Controls.Add(this.telefonoRB);
            this.stepPanel.Panel2.Controls.Add(this.telGB);
            this.stepPanel.Panel2.Controls.Add(this.internetRB);
            this.stepPanel.Panel2.Controls.Add(this.internetGB);
            this.stepPanel.Panel2Collapsed = true;
            this.stepPanel.Size = new System.Drawing.Size(440, 412);
            this.stepPanel.SplitterDistance = 146;
            this.stepPanel.TabIndex = 23;
            // 
            // esci1Button
            // 
            this.esci1Button.Image = global::InfoNido_Admin.Properties.Resources.Clear_small;
            this.esci1Button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.esci1Button.Location = new System.Drawing.Point(342, 372);
            this.esci1Button.Name = "esci1Button";
            this.esci1Button.Padding = new System.Windows.Forms.Padding(2);
            this.esci1Button.Size = new System.Drawing.Size(88, 34);
            this.esci1Button.TabIndex = 64;
            this.esci1Button.Text = "Esci";
            this.esci1Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.esci1Button.UseVisualStyleBackColor = true;
            this.esci1Button.Click += new System.EventHandler(this.esciButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.serCheckPicture);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.avantiButton);
            this.groupBox1.Controls.Add(this.serialeLabel);
            this.groupBox1.Controls.Add(this.ser3);
            this.groupBox1.Controls.Add(this.ser1);
            this.groupBox1.Controls.Add(this.ser2);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(417, 185);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            // 
            // serCheckPicture
            // 
            this.serCheckPicture.Image = global::InfoNido_Admin.Properties.Resources.Clear_small;
            this.serCheckPicture.Location = new System.Drawing.Point(295, 82);
            this.serCheckPicture.Name = "serCheckPicture";
            this.serCheckPicture.Size = new System.Drawing.Size(22, 22);
            this.serCheckPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.serCheckPicture.TabIndex = 43;
            this.serCheckPicture.TabStop = false;
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(6, 29);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(405, 23);
            this.label15.TabIndex = 41;
            this.label15.Text = "Inserire qui sotto il proprio Seriale di licenza e premere il pulsante \"Conferma\"" +
                ".";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // avantiButton
            // 
            this.avantiButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.avantiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.avantiButton.Location = new System.Drawing.Point(164, 128);
            this.avantiButton.Name = "avantiButton";
            this.avantiButton.Padding = new System.Windows.Forms.Padding(2);
            this.avantiButton.Size = new System.Drawing.Size(88, 34);
            this.avantiButton.TabIndex = 42;
            this.avantiButton.Text = "Conferma";
            this.avantiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.avantiButton.UseVisualStyleBackColor = true;
            this.avantiButton.Click += new System.EventHandler(this.avantiButton_Click);
            // 
            // serialeLabel
            // 
            this.serialeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialeLabel.Location = new System.Drawing.Point(6, 56);
            this.serialeLabel.Name = "serialeLabel";
            this.serialeLabel.Size = new System.Drawing.Size(405, 17);
            this.serialeLabel.TabIndex = 38;
            this.serialeLabel.Text = "Seriale InfoNido Amin:";
            this.serialeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ser3
            // 
            this.ser3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ser3.Location = new System.Drawing.Point(245, 83);
            this.ser3.MaxLength = 4;
            this.ser3.Name = "ser3";
            this.ser3.Size = new System.Drawing.Size(43, 20);
            this.ser3.TabIndex = 36;
            this.ser3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ser3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ser_KeyUp);
            // 
            // ser1
            // 
            this.ser1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ser1.Location = new System.Drawing.Point(125, 83);
            this.ser1.MaxLength = 4;
            this.ser1.Name = "ser1";
            this.ser1.Size = new System.Drawing.Size(43, 20);
            this.ser1.TabIndex = 34;
            this.ser1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ser1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ser_KeyUp);
            // 
            // ser2
            // 
            this.ser2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ser2.Location = new System.Drawing.Point(185, 83);
            this.ser2.MaxLength = 4;
            this.ser2.Name = "ser2";
            this.ser2.Size = new System.Drawing.Size(43, 20);
            this.ser2.TabIndex = 35;
            this.ser2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ser2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ser_KeyUp);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(170, 81);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(15, 20);
            this.label17.TabIndex = 39;
            this.label17.Text = "-";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(230, 81);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 20);
            this.label16.TabIndex = 40;
            this.label16.Text = "-";
            // 
            // esci2Button
            // 
            this.esci2Button.Image = global::InfoNido_Admin.Properties.Resources.Clear_small;
            this.esci2Button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.esci2Button.Location = new System.Drawing.Point(342, 372);
            this.esci2Button.Name = "esci2Button";
            this.esci2Button.Padding = new System.Windows.Forms.Padding(2);
            this.esci2Button.Size = new System.Drawing.Size(88, 34);
            this.esci2Button.TabIndex = 63;
            this.esci2Button.Text = "Esci";
            this.esci2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.esci2Button.UseVisualStyleBackColor = true;
            this.esci2Button.Click += new System.EventHandler(this.esciButton_Click);
            // 
            // indietroButton
            // 
            this.indietroButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.indietroButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.indietroButton.Location = new System.Drawing.Point(11, 372);
            this.indietroButton.Name = "indietroButton";
            this.indietroButton.Padding = new System.Windows.Forms.Padding(2);
            this.indietroButton.Size = new System.Drawing.Size(121, 34);
            this.indietroButton.TabIndex = 62;
            this.indietroButton.Text = "Inserisci Seriale";
            this.indietroButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.indietroButton.UseVisualStyleBackColor = true;
            this.indietroButton.Click += new System.EventHandler(this.indietroButton_Click);
            // 
            // telefonoRB
            // 
            this.telefonoRB.AutoSize = true;
            this.telefonoRB.Location = new System.Drawing.Point(24, 134);
            this.telefonoRB.Name = "telefonoRB";
            this.telefonoRB.Size = new System.Drawing.Size(138, 17);
            this.telefonoRB.TabIndex = 26;
            this.telefonoRB.TabStop = true;
            this.telefonoRB.Text = "Registrazione telefonica";
            this.telefonoRB.UseVisualStyleBackColor = true;
            this.telefonoRB.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // telGB
            // 
            this.telGB.Controls.Add(this.attCheckPicture);
            this.telGB.Controls.Add(this.label14);
            this.telGB.Controls.Add(this.regTelButton);
            this.telGB.Controls.Add(this.label12);
            this.telGB.Controls.Add(this.codMacchinaTel);
            this.telGB.Controls.Add(this.label13);
            this.telGB.Controls.Add(this.codAtt3);
            this.telGB.Controls.Add(this.codAtt2);
            this.telGB.Controls.Add(this.label10);
            this.telGB.Controls.Add(this.label11);
            this.telGB.Controls.Add(this.codAtt1);
            this.telGB.Controls.Add(this.label7);
            this.telGB.Location = new System.Drawing.Point(10, 136);
            this.telGB.Margin = new System.Windows.Forms.Padding(8);
            this.telGB.Name = "telGB";
            this.telGB.Size = new System.Drawing.Size(420, 225);
            this.telGB.TabIndex = 25;
            this.telGB.TabStop = false;
            this.telGB.Text = "                                                ";
            // 
            // attCheckPicture
            // 
            this.attCheckPicture.Image = global::InfoNido_Admin.Properties.Resources.Clear_small;
            this.attCheckPicture.Location = new System.Drawing.Point(300, 133);
            this.attCheckPicture.Name = "attCheckPicture";
            this.attCheckPicture.Size = new System.Drawing.Size(22, 22);
            this.attCheckPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.attCheckPicture.TabIndex = 63;
            this.attCheckPicture.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(106)))), ((int)(((byte)(147)))));
            this.label14.Location = new System.Drawing.Point(138, 55);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(145, 17);
            this.label14.TabIndex = 62;
            this.label14.Text = "Tel: 0123 4567890";
            // 
            // regTelButton
            // 
            this.regTelButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.regTelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.regTelButton.Location = new System.Drawing.Point(166, 176);
            this.regTelButton.Name = "regTelButton";
            this.regTelButton.Padding = new System.Windows.Forms.Padding(2);
            this.regTelButton.Size = new System.Drawing.Size(88, 34);
            this.regTelButton.TabIndex = 61;
            this.regTelButton.Text = "Registra";
            this.regTelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.regTelButton.UseVisualStyleBackColor = true;
            this.regTelButton.Click += new System.EventHandler(this.regTelButton_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 137);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(108, 13);
            this.label12.TabIndex = 60;
            this.label12.Text = "Codice di attivazione:";
            // 
            // codMacchinaTel
            // 
            this.codMacchinaTel.AutoSize = true;
            this.codMacchinaTel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.codMacchinaTel.Location = new System.Drawing.Point(112, 95);
            this.codMacchinaTel.Name = "codMacchinaTel";
            this.codMacchinaTel.Size = new System.Drawing.Size(0, 15);
            this.codMacchinaTel.TabIndex = 59;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 97);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(92, 13);
            this.label13.TabIndex = 58;
            this.label13.Text = "Codice macchina:";
            // 
            // codAtt3
            // 
            this.codAtt3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codAtt3.Location = new System.Drawing.Point(251, 134);
            this.codAtt3.MaxLength = 4;
            this.codAtt3.Name = "codAtt3";
            this.codAtt3.Size = new System.Drawing.Size(43, 20);
            this.codAtt3.TabIndex = 55;
            this.codAtt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.codAtt3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.att_KeyUp);
            // 
            // codAtt2
            // 
            this.codAtt2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codAtt2.Location = new System.Drawing.Point(191, 134);
            this.codAtt2.MaxLength = 4;
            this.codAtt2.Name = "codAtt2";
            this.codAtt2.Size = new System.Drawing.Size(43, 20);
            this.codAtt2.TabIndex = 54;
            this.codAtt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.codAtt2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.att_KeyUp);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(236, 132);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 20);
            this.label10.TabIndex = 57;
            this.label10.Text = "-";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(176, 132);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 20);
            this.label11.TabIndex = 56;
            this.label11.Text = "-";
            // 
            // codAtt1
            // 
            this.codAtt1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codAtt1.Location = new System.Drawing.Point(131, 134);
            this.codAtt1.MaxLength = 4;
            this.codAtt1.Name = "codAtt1";
            this.codAtt1.Size = new System.Drawing.Size(43, 20);
            this.codAtt1.TabIndex = 53;
            this.codAtt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.codAtt1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.att_KeyUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label7.Location = new System.Drawing.Point(18, 36);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(385, 13);
            this.label7.TabIndex = 52;
            this.label7.Text = "Telefonare al numero seguente per ricevere le istruzioni necessarie a proseguire:" +
                "";
            // 
            // internetRB
            // 
            this.internetRB.AutoSize = true;
            this.internetRB.Location = new System.Drawing.Point(24, 8);
            this.internetRB.Name = "internetRB";
            this.internetRB.Size = new System.Drawing.Size(145, 17);
            this.internetRB.TabIndex = 23;
            this.internetRB.TabStop = true;
            this.internetRB.Text = "Registrazione via Internet";
            this.internetRB.UseVisualStyleBackColor = true;
            this.internetRB.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // internetGB
            // 
            this.internetGB.Controls.Add(this.label9);
            this.internetGB.Controls.Add(this.regInternetButton);
            this.internetGB.Location = new System.Drawing.Point(10, 10);
            this.internetGB.Margin = new System.Windows.Forms.Padding(8);
            this.internetGB.Name = "internetGB";
            this.internetGB.Size = new System.Drawing.Size(420, 105);
            this.internetGB.TabIndex = 24;
            this.internetGB.TabStop = false;
            this.internetGB.Text = "                                                  ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label9.Location = new System.Drawing.Point(15, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(391, 13);
            this.label9.TabIndex = 33;
            this.label9.Text = "Premere il pulsante \"Registra\" per inoltrare la richiesta di registrazione via I" +
                "nternet.";
            // 
            // regInternetButton
            // 
            this.regInternetButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.regInternetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.regInternetButton.Location = new System.Drawing.Point(166, 58);
            this.regInternetButton.Name = "regInternetButton";
            this.regInternetButton.Padding = new System.Windows.Forms.Padding(2);
            this.regInternetButton.Size = new System.Drawing.Size(88, 34);
            this.regInternetButton.TabIndex = 5;
            this.regInternetButton.Text = "Registra";
            this.regInternetButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.regInternetButton.UseVisualStyleBackColor = true;
            this.regInternetButton.Click += new System.EventHandler(this.regInternetButton_Click);
            // 
            // message
            // 
            this.message.AutoSize = true;
            this.message.Location = new System.Drawing.Point(96, 47);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(311, 39);
            this.message.TabIndex = 2;
            this.message.Text = "Questo modulo permette di registrare la propria licenza software.\r\nSe si dispone " +
                "di una connessione ad Internet la procedura risulta\r\ncompletamente automatica.";
            // 
            // AttivazioneLicenza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 528);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttivazioneLicenza";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Registrazione del software";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AttivazioneLicenza_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AttivazioneLicenza_FormClosing);
            this.Load += new System.EventHandler(this.AttivazioneLicenza_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.stepPanel.Panel1.ResumeLayout(false);
            this.stepPanel.Panel2.ResumeLayout(false);
            this.stepPanel.Panel2.PerformLayout();
            this.stepPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serCheckPicture)).EndInit();
            this.telGB.ResumeLayout(false);
            this.telGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.attCheckPicture)).EndInit();
            this.internetGB.ResumeLayout(false);
            this.internetGB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.SplitContainer stepPanel;
        private System.Windows.Forms.TextBox ser3;
        private System.Windows.Forms.TextBox ser2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox ser1;
        private System.Windows.Forms.Label serialeLabel;
        private System.Windows.Forms.RadioButton telefonoRB;
        private System.Windows.Forms.GroupBox telGB;
        private System.Windows.Forms.RadioButton internetRB;
        private System.Windows.Forms.GroupBox internetGB;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button regInternetButton;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button regTelButton;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label codMacchinaTel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox codAtt3;
        private System.Windows.Forms.TextBox codAtt2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox codAtt1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button avantiButton;
        private System.Windows.Forms.Button indietroButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox serCheckPicture;
        private System.Windows.Forms.Button esci2Button;
        private System.Windows.Forms.Button esci1Button;
        private System.Windows.Forms.PictureBox attCheckPicture;
    }
}
