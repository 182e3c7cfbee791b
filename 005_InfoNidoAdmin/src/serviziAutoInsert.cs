/*
 * Lists the children whose contract covers a chosen service on a chosen date, and then raises,
 * lowers or sets each listed child's quantity of that service for that day, saving the result to
 * the database. The caller must call setDatabase before the form loads. That call stores the
 * connection and fills the service combo, and Load and every handler rely on both. The selected
 * service, the date picker and the section id kept in nomeSezione.Tag drive the query in
 * searchBimbi. executeButton_Click edits the fetched bimbiServizi rows and saves them, then runs
 * follow-up checks on later payments, balances or payment totals before reloading the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using InfoNido;

using MySql.Data.MySqlClient;

using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public class serviziAutoInsert : Form
    {
        /// <summary>
        /// Combo item for one service. It carries the id, name, unit-of-measure code and the
        /// service's own unit price. Its id is empty only for the placeholder entry at index 0.
        /// </summary>
        private class ServiziComboBox
        {
            public string id, nome, um;
            public decimal prezzoSingolo;

            public ServiziComboBox(string i, string n, string u, decimal ps)
            {
                this.id = i;
                this.nome = n;
                this.um = u;
                this.prezzoSingolo = ps;
            }

            /// <summary>
            /// Array form of the constructor: it needs at least four elements, in the order id,
            /// name, unit, price, and the fourth must parse as a decimal or the constructor throws.
            /// </summary>
            public ServiziComboBox(string[] i)
            {
                this.id = i[0];
                this.nome = i[1];
                this.um = i[2];
                this.prezzoSingolo = decimal.Parse(i[3]);
            }

            /// <summary>
            /// The combo shows this text, so each entry appears by its service name.
            /// </summary>
            public override string ToString()
            {
                return nome;
            }

            public string Nome
            {
                get { return this.ToString(); }
            }

            /// <summary>
            /// Returns the item itself, so property-based binding can read the whole object as a
            /// value.
            /// </summary>
            public ServiziComboBox Self
            {
                get { return this; }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label titoloLabel;
        private System.Windows.Forms.GroupBox dataGBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button executeButton;
        private System.Windows.Forms.Button annullaButton;
        private System.Windows.Forms.Button updateListaButton;
        private System.Windows.Forms.GroupBox bimbiGBox;
        private System.Windows.Forms.Label countBimbiLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridView bimbiDGView;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton impostaNumRButton;
        private System.Windows.Forms.RadioButton incrementaRButton;
        private System.Windows.Forms.RadioButton decrementaRButton;
        private System.Windows.Forms.NumericUpDown impInt;
        private System.Windows.Forms.Button dataOggiButton;
        private System.Windows.Forms.ComboBox servizio;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown decInt;
        private System.Windows.Forms.NumericUpDown incInt;
        private System.Windows.Forms.NumericUpDown impDec;
        private System.Windows.Forms.NumericUpDown decDec;
        private System.Windows.Forms.NumericUpDown incDec;
        private System.Windows.Forms.TextBox impText;
        private System.Windows.Forms.TextBox decText;
        private System.Windows.Forms.TextBox incText;
        private System.Windows.Forms.Label sezioneLabel;
        private System.Windows.Forms.TextBox nomeSezione;
        private System.Windows.Forms.Button aggiungiSezioneButton;
        private System.Windows.Forms.Button cancellaSezioneButton;
        public System.Windows.Forms.DateTimePicker dataTBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn bimboID;
        private System.Windows.Forms.DataGridViewTextBoxColumn bimboNome;
        private System.Windows.Forms.DataGridViewTextBoxColumn qta;
        private System.Windows.Forms.DataGridViewTextBoxColumn prezzoSingolo;
        private System.Windows.Forms.DataGridViewButtonColumn Elimina;

        /// <summary>
        /// Null until setDatabase runs; every query and save in the form goes through it.
        /// </summary>
        InfoNidoDB database = null;
        /// <summary>
        /// Either "Nido" or "Materna", chosen in the constructor; searchBimbi binds it as ?asilo to
        /// keep contracts from the other school type out of the list.
        /// </summary>
        public string asiloString = null;

        /// <summary>
        /// Marks the control that failed validation; each validation pass clears it first, so only
        /// the latest errors stay flagged.
        /// </summary>
        ErrorProvider error;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(serviziAutoInsert));
            this.message = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titoloLabel = new System.Windows.Forms.Label();
            this.dataGBox = new System.Windows.Forms.GroupBox();
            this.dataTBox = new System.Windows.Forms.DateTimePicker();
            this.sezioneLabel = new System.Windows.Forms.Label();
            this.nomeSezione = new System.Windows.Forms.TextBox();
            this.aggiungiSezioneButton = new System.Windows.Forms.Button();
            this.cancellaSezioneButton = new System.Windows.Forms.Button();
            this.servizio = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataOggiButton = new System.Windows.Forms.Button();
            this.updateListaButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.executeButton = new System.Windows.Forms.Button();
            this.annullaButton = new System.Windows.Forms.Button();
            this.bimbiGBox = new System.Windows.Forms.GroupBox();
            this.impText = new System.Windows.Forms.TextBox();
            this.decText = new System.Windows.Forms.TextBox();
            this.impDec = new System.Windows.Forms.NumericUpDown();
            this.decDec = new System.Windows.Forms.NumericUpDown();
            this.decInt = new System.Windows.Forms.NumericUpDown();
            this.impInt = new System.Windows.Forms.NumericUpDown();
            this.decrementaRButton = new System.Windows.Forms.RadioButton();
            this.impostaNumRButton = new System.Windows.Forms.RadioButton();
            this.incrementaRButton = new System.Windows.Forms.RadioButton();
            this.countBimbiLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.bimbiDGView = new System.Windows.Forms.DataGridView();
            this.bimboID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bimboNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prezzoSingolo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Elimina = new System.Windows.Forms.DataGridViewButtonColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.incText = new System.Windows.Forms.TextBox();
            this.incDec = new System.Windows.Forms.NumericUpDown();
            this.incInt = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.dataGBox.SuspendLayout();
            this.bimbiGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.impDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.decDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.decInt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.impInt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bimbiDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.incDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.incInt)).BeginInit();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.message.Location = new System.Drawing.Point(96, 43);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(462, 69);
            this.message.TabIndex = 72;
            this.message.Text = resources.GetString("message.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::InfoNido_Admin.Properties.Resources.Gestione_pasti;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(77, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 70;
            this.pictureBox1.TabStop = false;
            // 
            // titoloLabel
            // 
            this.titoloLabel.AutoSize = true;
            this.titoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titoloLabel.Location = new System.Drawing.Point(95, 12);
            this.titoloLabel.Name = "titoloLabel";
            this.titoloLabel.Size = new System.Drawing.Size(225, 20);
            this.titoloLabel.TabIndex = 71;
            this.titoloLabel.Text = "Gestione erogazioni servizi";
            // 
            // dataGBox
            // 
            this.dataGBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGBox.Controls.Add(this.dataTBox);
            this.dataGBox.Controls.Add(this.sezioneLabel);
            this.dataGBox.Controls.Add(this.nomeSezione);
            this.dataGBox.Controls.Add(this.aggiungiSezioneButton);
            this.dataGBox.Controls.Add(this.cancellaSezioneButton);
            this.dataGBox.Controls.Add(this.servizio);
            this.dataGBox.Controls.Add(this.label3);
            this.dataGBox.Controls.Add(this.dataOggiButton);
            this.dataGBox.Controls.Add(this.updateListaButton);
            this.dataGBox.Controls.Add(this.label6);
            this.dataGBox.Location = new System.Drawing.Point(12, 128);
            this.dataGBox.Name = "dataGBox";
            this.dataGBox.Padding = new System.Windows.Forms.Padding(9);
            this.dataGBox.Size = new System.Drawing.Size(546, 118);
            this.dataGBox.TabIndex = 73;
            this.dataGBox.TabStop = false;
            this.dataGBox.Text = " Selezione della data ";
            // 
            // dataTBox
            // 
            this.dataTBox.CustomFormat = "dd/MM/yyyy";
            this.dataTBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dataTBox.Location = new System.Drawing.Point(65, 28);
            this.dataTBox.Name = "dataTBox";
            this.dataTBox.Size = new System.Drawing.Size(88, 20);
            this.dataTBox.TabIndex = 150;
            this.dataTBox.Value = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.dataTBox.ValueChanged += new System.EventHandler(this.dataTBox_ValueChanged);
            // 
            // sezioneLabel
            // 
            this.sezioneLabel.AutoSize = true;
            this.sezioneLabel.Location = new System.Drawing.Point(11, 85);
            this.sezioneLabel.Name = "sezioneLabel";
            this.sezioneLabel.Size = new System.Drawing.Size(48, 13);
            this.sezioneLabel.TabIndex = 149;
            this.sezioneLabel.Text = "Sezione:";
            // 
            // nomeSezione
            // 
            this.nomeSezione.Location = new System.Drawing.Point(65, 82);
            this.nomeSezione.Name = "nomeSezione";
            this.nomeSezione.ReadOnly = true;
            this.nomeSezione.Size = new System.Drawing.Size(152, 20);
            this.nomeSezione.TabIndex = 148;
            // 
            // aggiungiSezioneButton
            // 
            this.aggiungiSezioneButton.AutoSize = true;
            this.aggiungiSezioneButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiSezioneButton.Image")));
            this.aggiungiSezioneButton.Location = new System.Drawing.Point(223, 80);
            this.aggiungiSezioneButton.Name = "aggiungiSezioneButton";
            this.aggiungiSezioneButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiSezioneButton.TabIndex = 147;
            this.aggiungiSezioneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiSezioneButton.UseVisualStyleBackColor = true;
            this.aggiungiSezioneButton.Click += new System.EventHandler(this.aggiungiSezioneButton_Click);
            // 
            // cancellaSezioneButton
            // 
            this.cancellaSezioneButton.AutoSize = true;
            this.cancellaSezioneButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaSezioneButton.Image")));
            this.cancellaSezioneButton.Location = new System.Drawing.Point(251, 80);
            this.cancellaSezioneButton.Name = "cancellaSezioneButton";
            this.cancellaSezioneButton.Size = new System.Drawing.Size(22, 22);
            this.cancellaSezioneButton.TabIndex = 146;
            this.cancellaSezioneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancellaSezioneButton.UseVisualStyleBackColor = true;
            this.cancellaSezioneButton.Click += new System.EventHandler(this.cancellaSezioneButton_Click);
            // 
            // servizio
            // 
            this.servizio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.servizio.FormattingEnabled = true;
            this.servizio.Location = new System.Drawing.Point(65, 55);
            this.servizio.Name = "servizio";
            this.servizio.Size = new System.Drawing.Size(208, 21);
            this.servizio.TabIndex = 145;
            this.servizio.SelectionChangeCommitted += new System.EventHandler(this.servizio_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 144;
            this.label3.Text = "Servizio:";
            // 
            // dataOggiButton
            // 
            this.dataOggiButton.AutoSize = true;
            this.dataOggiButton.Image = global::InfoNido_Admin.Properties.Resources.Giustificazioni_smallp;
            this.dataOggiButton.Location = new System.Drawing.Point(159, 27);
            this.dataOggiButton.Name = "dataOggiButton";
            this.dataOggiButton.Size = new System.Drawing.Size(22, 22);
            this.dataOggiButton.TabIndex = 143;
            this.dataOggiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.dataOggiButton.UseVisualStyleBackColor = true;
            this.dataOggiButton.Click += new System.EventHandler(this.dataOggiButton_Click);
            // 
            // updateListaButton
            // 
            this.updateListaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.updateListaButton.Image = global::InfoNido_Admin.Properties.Resources.RotateRight_small;
            this.updateListaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.updateListaButton.Location = new System.Drawing.Point(387, 68);
            this.updateListaButton.Name = "updateListaButton";
            this.updateListaButton.Padding = new System.Windows.Forms.Padding(2);
            this.updateListaButton.Size = new System.Drawing.Size(147, 34);
            this.updateListaButton.TabIndex = 77;
            this.updateListaButton.Text = "Aggiorna lista bambini";
            this.updateListaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.updateListaButton.UseVisualStyleBackColor = true;
            this.updateListaButton.Click += new System.EventHandler(this.updateListaButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Data:";
            // 
            // executeButton
            // 
            this.executeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.executeButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.executeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.executeButton.Location = new System.Drawing.Point(388, 302);
            this.executeButton.Name = "executeButton";
            this.executeButton.Padding = new System.Windows.Forms.Padding(2);
            this.executeButton.Size = new System.Drawing.Size(147, 34);
            this.executeButton.TabIndex = 75;
            this.executeButton.Text = "Esegui operazione";
            this.executeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.executeButton.UseVisualStyleBackColor = true;
            this.executeButton.Click += new System.EventHandler(this.executeButton_Click);
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.annullaButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.annullaButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annullaButton.Location = new System.Drawing.Point(471, 612);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new System.Windows.Forms.Padding(2);
            this.annullaButton.Size = new System.Drawing.Size(88, 34);
            this.annullaButton.TabIndex = 76;
            this.annullaButton.Text = "Chiudi";
            this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            this.annullaButton.Click += new System.EventHandler(this.annullaButton_Click);
            // 
            // bimbiGBox
            // 
            this.bimbiGBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bimbiGBox.Controls.Add(this.impText);
            this.bimbiGBox.Controls.Add(this.decText);
            this.bimbiGBox.Controls.Add(this.impDec);
            this.bimbiGBox.Controls.Add(this.decDec);
            this.bimbiGBox.Controls.Add(this.decInt);
            this.bimbiGBox.Controls.Add(this.impInt);
            this.bimbiGBox.Controls.Add(this.executeButton);
            this.bimbiGBox.Controls.Add(this.decrementaRButton);
            this.bimbiGBox.Controls.Add(this.impostaNumRButton);
            this.bimbiGBox.Controls.Add(this.incrementaRButton);
            this.bimbiGBox.Controls.Add(this.countBimbiLabel);
            this.bimbiGBox.Controls.Add(this.label9);
            this.bimbiGBox.Controls.Add(this.bimbiDGView);
            this.bimbiGBox.Controls.Add(this.label5);
            this.bimbiGBox.Controls.Add(this.incText);
            this.bimbiGBox.Controls.Add(this.incDec);
            this.bimbiGBox.Controls.Add(this.incInt);
            this.bimbiGBox.Location = new System.Drawing.Point(12, 255);
            this.bimbiGBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.bimbiGBox.Name = "bimbiGBox";
            this.bimbiGBox.Padding = new System.Windows.Forms.Padding(8);
            this.bimbiGBox.Size = new System.Drawing.Size(546, 347);
            this.bimbiGBox.TabIndex = 77;
            this.bimbiGBox.TabStop = false;
            this.bimbiGBox.Text = " Lista bambini ";
            // 
            // impText
            // 
            this.impText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.impText.Location = new System.Drawing.Point(139, 316);
            this.impText.MaxLength = 10;
            this.impText.Name = "impText";
            this.impText.Size = new System.Drawing.Size(59, 20);
            this.impText.TabIndex = 148;
            // 
            // decText
            // 
            this.decText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.decText.Location = new System.Drawing.Point(139, 294);
            this.decText.MaxLength = 10;
            this.decText.Name = "decText";
            this.decText.Size = new System.Drawing.Size(59, 20);
            this.decText.TabIndex = 147;
            // 
            // impDec
            // 
            this.impDec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.impDec.DecimalPlaces = 2;
            this.impDec.Location = new System.Drawing.Point(139, 316);
            this.impDec.Name = "impDec";
            this.impDec.Size = new System.Drawing.Size(59, 20);
            this.impDec.TabIndex = 81;
            // 
            // decDec
            // 
            this.decDec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.decDec.DecimalPlaces = 2;
            this.decDec.Location = new System.Drawing.Point(139, 294);
            this.decDec.Name = "decDec";
            this.decDec.Size = new System.Drawing.Size(59, 20);
            this.decDec.TabIndex = 80;
            // 
            // decInt
            // 
            this.decInt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.decInt.Location = new System.Drawing.Point(139, 294);
            this.decInt.Name = "decInt";
            this.decInt.Size = new System.Drawing.Size(59, 20);
            this.decInt.TabIndex = 78;
            // 
            // impInt
            // 
            this.impInt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.impInt.Location = new System.Drawing.Point(139, 316);
            this.impInt.Name = "impInt";
            this.impInt.Size = new System.Drawing.Size(59, 20);
            this.impInt.TabIndex = 76;
            // 
            // decrementaRButton
            // 
            this.decrementaRButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.decrementaRButton.AutoSize = true;
            this.decrementaRButton.Location = new System.Drawing.Point(15, 294);
            this.decrementaRButton.Name = "decrementaRButton";
            this.decrementaRButton.Size = new System.Drawing.Size(118, 17);
            this.decrementaRButton.TabIndex = 10;
            this.decrementaRButton.Text = "Decrementa q.tà di:";
            this.decrementaRButton.UseVisualStyleBackColor = true;
            this.decrementaRButton.CheckedChanged += new System.EventHandler(this.incDecImp_CheckedChanged);
            // 
            // impostaNumRButton
            // 
            this.impostaNumRButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.impostaNumRButton.AutoSize = true;
            this.impostaNumRButton.Location = new System.Drawing.Point(15, 316);
            this.impostaNumRButton.Name = "impostaNumRButton";
            this.impostaNumRButton.Size = new System.Drawing.Size(86, 17);
            this.impostaNumRButton.TabIndex = 9;
            this.impostaNumRButton.Text = "Imposta q.tà:";
            this.impostaNumRButton.UseVisualStyleBackColor = true;
            this.impostaNumRButton.CheckedChanged += new System.EventHandler(this.incDecImp_CheckedChanged);
            // 
            // incrementaRButton
            // 
            this.incrementaRButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.incrementaRButton.AutoSize = true;
            this.incrementaRButton.Checked = true;
            this.incrementaRButton.Location = new System.Drawing.Point(15, 271);
            this.incrementaRButton.Name = "incrementaRButton";
            this.incrementaRButton.Size = new System.Drawing.Size(113, 17);
            this.incrementaRButton.TabIndex = 8;
            this.incrementaRButton.TabStop = true;
            this.incrementaRButton.Text = "Incrementa q.tà di:";
            this.incrementaRButton.UseVisualStyleBackColor = true;
            this.incrementaRButton.CheckedChanged += new System.EventHandler(this.incDecImp_CheckedChanged);
            // 
            // countBimbiLabel
            // 
            this.countBimbiLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.countBimbiLabel.AutoEllipsis = true;
            this.countBimbiLabel.ForeColor = System.Drawing.Color.DimGray;
            this.countBimbiLabel.Location = new System.Drawing.Point(496, 21);
            this.countBimbiLabel.Name = "countBimbiLabel";
            this.countBimbiLabel.Size = new System.Drawing.Size(33, 13);
            this.countBimbiLabel.TabIndex = 7;
            this.countBimbiLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.DimGray;
            this.label9.Location = new System.Drawing.Point(411, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Numero bambini:";
            // 
            // bimbiDGView
            // 
            this.bimbiDGView.AllowUserToAddRows = false;
            this.bimbiDGView.AllowUserToDeleteRows = false;
            this.bimbiDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bimbiDGView.BackgroundColor = System.Drawing.Color.White;
            this.bimbiDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bimbiDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bimbiDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.bimboID,
            this.bimboNome,
            this.qta,
            this.prezzoSingolo,
            this.Elimina});
            this.bimbiDGView.Location = new System.Drawing.Point(15, 40);
            this.bimbiDGView.Name = "bimbiDGView";
            this.bimbiDGView.ReadOnly = true;
            this.bimbiDGView.RowHeadersVisible = false;
            this.bimbiDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.bimbiDGView.Size = new System.Drawing.Size(516, 221);
            this.bimbiDGView.TabIndex = 5;
            this.bimbiDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.bimbiDGView_CellClick);
            this.bimbiDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.bimbiDGView_CellPainting);
            // 
            // bimboID
            // 
            this.bimboID.HeaderText = "bimboID";
            this.bimboID.Name = "bimboID";
            this.bimboID.ReadOnly = true;
            this.bimboID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.bimboID.Visible = false;
            // 
            // bimboNome
            // 
            this.bimboNome.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.bimboNome.HeaderText = "Bambino";
            this.bimboNome.Name = "bimboNome";
            this.bimboNome.ReadOnly = true;
            this.bimboNome.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // qta
            // 
            this.qta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.qta.HeaderText = "Q.tà";
            this.qta.MinimumWidth = 150;
            this.qta.Name = "qta";
            this.qta.ReadOnly = true;
            this.qta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.qta.Width = 150;
            // 
            // prezzoSingolo
            // 
            this.prezzoSingolo.HeaderText = "prezzoSingolo";
            this.prezzoSingolo.Name = "prezzoSingolo";
            this.prezzoSingolo.ReadOnly = true;
            this.prezzoSingolo.Visible = false;
            // 
            // Elimina
            // 
            this.Elimina.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Elimina.HeaderText = "";
            this.Elimina.MinimumWidth = 22;
            this.Elimina.Name = "Elimina";
            this.Elimina.ReadOnly = true;
            this.Elimina.Width = 22;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(12, 21);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(296, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Elenco dei bambini con contratto attivo nel giorno selezionato";
            // 
            // incText
            // 
            this.incText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.incText.Location = new System.Drawing.Point(139, 271);
            this.incText.MaxLength = 10;
            this.incText.Name = "incText";
            this.incText.Size = new System.Drawing.Size(59, 20);
            this.incText.TabIndex = 146;
            // 
            // incDec
            // 
            this.incDec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.incDec.DecimalPlaces = 2;
            this.incDec.Location = new System.Drawing.Point(139, 271);
            this.incDec.Name = "incDec";
            this.incDec.Size = new System.Drawing.Size(59, 20);
            this.incDec.TabIndex = 79;
            // 
            // incInt
            // 
            this.incInt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.incInt.Location = new System.Drawing.Point(139, 271);
            this.incInt.Name = "incInt";
            this.incInt.Size = new System.Drawing.Size(59, 20);
            this.incInt.TabIndex = 77;
            // 
            // serviziAutoInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(571, 658);
            this.Controls.Add(this.bimbiGBox);
            this.Controls.Add(this.annullaButton);
            this.Controls.Add(this.message);
            this.Controls.Add(this.dataGBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.titoloLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "serviziAutoInsert";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gestione erogazioni servizi";
            this.Load += new System.EventHandler(this.serviziAutoInsert_Load);
            this.Shown += new System.EventHandler(this.serviziAutoInsert_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.dataGBox.ResumeLayout(false);
            this.dataGBox.PerformLayout();
            this.bimbiGBox.ResumeLayout(false);
            this.bimbiGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.impDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.decDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.decInt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.impInt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bimbiDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.incDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.incInt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public serviziAutoInsert()
        {
            InitializeComponent();
            ToolTip aiutiText = new ToolTip();
            aiutiText.IsBalloon = false;
            aiutiText.ToolTipIcon = ToolTipIcon.None;
            aiutiText.SetToolTip(this.dataOggiButton, "Inserisci la data di oggi");
            aiutiText.SetToolTip(this.updateListaButton, "Aggiorna lista bambini");
            aiutiText.SetToolTip(this.executeButton, "Esegui aggiornamento dati del servizio");
            aiutiText.SetToolTip(this.annullaButton, "Chiudi finestra");

            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // The software version decides which school type the form works on; setDatabase
            // repeats the same test when it builds its own query.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                asiloString = "Nido";
            else asiloString = "Materna";
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;

            // Only services of this school type with a non-zero unit price and obsoleto '0' are
            // offered, sorted by name; SediUtils adds its own join and condition to the SQL text.
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT id, nome, um, prezzoSingolo FROM servizi " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "ID") + "WHERE " + SediUtils.queryCondition(false, true) + " asilo=?asilo AND prezzoSingolo!=0 AND obsoleto='0' ORDER BY nome ASC");
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            else cmd.Parameters.AddWithValue("?asilo", "Materna");
            // Results come back as a DataTable; the parse of prezzoSingolo below throws if a row's
            // price text is not a valid decimal in the current culture.
            InfoNidoResult result = database.getResult(cmd);

            servizio.Items.Clear();
            
            // Index 0 always holds a placeholder with an empty id, which updateLista and
            // executeButton_Click treat as "no service chosen"; only its caption tells whether any
            // services exist.
            if (result.dataTable.Rows.Count == 0)
                servizio.Items.Add(new ServiziComboBox("", "Nessun servizio", "", 0));
            else servizio.Items.Add(new ServiziComboBox("", "Selezionare un servizio", "", 0));

            foreach (DataRow row in result.dataTable.Rows)
                servizio.Items.Add(new ServiziComboBox(row["id"].ToString(), row["nome"].ToString(), row["um"].ToString(),
                    decimal.Parse(row["prezzoSingolo"].ToString())));

            // A selection set in code does not raise SelectionChangeCommitted, so the quantity
            // header and box visibility stay as the designer set them until the user picks a
            // service.
            servizio.SelectedIndex = 0;
        }

        private void searchBimbi()
        {
            // The grid is emptied before querying, so a failed or empty search leaves no rows from
            // the previous date or service.
            bimbiDGView.Rows.Clear();
            countBimbiLabel.Text = "";

            DateTime wantedDate = dataTBox.Value;

            // The inner joins keep only children with a contract that includes this service. The
            // LEFT OUTER join on bimbiServizi keeps children who have no record yet for that date,
            // with a null qta. The contract must cover the date (start <= date <= end), and its
            // service line must be of type PS or PR.
            string querystring = "SELECT DISTINCT b.ID, b.cognome, b.nome, bs.qta, cs.prezzo AS prezzoSingolo FROM " +
                "(bimbi AS b JOIN contratti AS c ON b.ID=c.bimboID JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID AND cs.servizioID=?servID) " +
                "LEFT OUTER JOIN bimbiSezioni AS bsez ON b.ID=bsez.bimboID " +
                "LEFT OUTER JOIN bimbiServizi AS bs ON (b.ID=bs.bimboID AND bs.data=?data AND bs.servizioID=?servID) " + 
                SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + 
                "WHERE (cs.tipo='PS' OR cs.tipo='PR') AND c.asilo=?asilo AND c.dataInizio<=?data AND c.dataFine>=?data " + 
                SediUtils.queryCondition(true, false);

            // The section filter is added only when the Tag holds a non-empty id. Null and "" (set
            // by cancellaSezioneButton_Click) both mean "all sections".
            if (this.nomeSezione.Tag != null && ((string)(this.nomeSezione.Tag)).Length > 0)
                querystring += "AND bsez.sezioneID=?sezID ";

            querystring += "ORDER BY b.cognome ASC, b.nome ASC";
 
            MySqlCommand cmd3 = new MySqlCommand(querystring);

            cmd3.Parameters.AddWithValue("?asilo", asiloString);
            cmd3.Parameters.AddWithValue("?data", wantedDate);
            // Callers reach this only after checking that a real service is selected, so the cast
            // and the id are both non-empty here.
            cmd3.Parameters.AddWithValue("?servID", ((ServiziComboBox)servizio.SelectedItem).id);

            // The same test as the one that added the SQL condition, so ?sezID is bound exactly
            // when the query names it.
            if (this.nomeSezione.Tag != null && ((string)(this.nomeSezione.Tag)).Length > 0)
                cmd3.Parameters.AddWithValue("?sezID", (string)(this.nomeSezione.Tag));

            InfoNidoResult result3 = database.getResult(cmd3);
            
            foreach (DataRow row in result3.dataTable.Rows)
            {
                //división en Add y asignaciones es para evitar bug de la serie 2005
                int index = bimbiDGView.Rows.Add();
                bimbiDGView["bimboID", index].Value = row["ID"];
                bimbiDGView["bimboNome", index].Value = row["cognome"].ToString() + " " + row["nome"].ToString();
                // The contract's own unit price goes into the hidden column; executeButton_Click
                // prefers it to the service's list price.
                bimbiDGView["prezzoSingolo", index].Value = row["prezzoSingolo"];
                
                // A child with no record for the day gets a zero shown in the unit's own format:
                // "0" for integer units, "0,00" for decimal, "00:00" for time. Any other box type
                // leaves the cell empty.
                if (!row.IsNull("qta") && row["qta"].ToString().Length > 0)
                    bimbiDGView["qta", index].Value = row["qta"].ToString();
                else
                    switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
                    {
                        case ServiziUMUtils.BoxType.INT: bimbiDGView["qta", index].Value = "0"; break;
                        case ServiziUMUtils.BoxType.DECIMAL: bimbiDGView["qta", index].Value = "0,00"; break;
                        case ServiziUMUtils.BoxType.TEXT: bimbiDGView["qta", index].Value = "00:00"; break;
                    }
            }

            bimbiDGView.ClearSelection();
            countBimbiLabel.Text = bimbiDGView.Rows.Count.ToString();
        }

        /// <summary>
        /// Common refresh path. It clears the grid and the error marks, then searches only if a
        /// real service is selected; allert is true only for the explicit refresh button, so date
        /// and section changes fail silently.
        /// </summary>
        private void updateLista(bool allert)
        {
            bimbiDGView.Rows.Clear();
            countBimbiLabel.Text = "";

            error.Clear();

            if (((ServiziComboBox)servizio.SelectedItem).id.Length == 0)
            {
                if (allert)
                {
                    error.SetError(servizio, "E' necessario selezionare un servizio");
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.presenzeBambiniSelServizioError, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                
                return;
            }

            searchBimbi();
        }

        private void serviziAutoInsert_Load(object sender, EventArgs e)
        {
            DateTime tmptime = DateTime.Now;

            // Database time is preferred over the local clock, so the default date follows the
            // server; if getCurrentTime yields nothing usable as a DateTime, the local time stays.
            DateTime? tmpdate = database.getCurrentTime() as DateTime?;
            if (tmpdate != null)
                tmptime = (DateTime)tmpdate;

            // If this changes the picker's value, ValueChanged fires and runs updateLista(false),
            // which needs the combo that setDatabase filled.
            this.dataTBox.Value = tmptime.Date;

            // Called with null arguments just to align the boxes' enabled state with the increment
            // option that the designer checks by default.
            incDecImp_CheckedChanged(null, null);

            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
            {
                this.sezioneLabel.Text = "Gruppo:";
            }
            else
            {
                this.sezioneLabel.Text = "Sezione:";
 
            }
        }

        /// <summary>
        /// Only clicks on a data row's Elimina cell count; header clicks (row -1) and other columns
        /// are ignored.
        /// </summary>
        private void bimbiDGView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != bimbiDGView.Columns["Elimina"].Index) return;

            // Removes the child from the grid only. Nothing is deleted in the database, but
            // executeButton_Click loops over grid rows, so the removed child is left out of the
            // next operation.
            bimbiDGView.Rows.RemoveAt(e.RowIndex);
            bimbiDGView.ClearSelection();

            countBimbiLabel.Text = bimbiDGView.Rows.Count.ToString();
        }

        /// <summary>
        /// Custom paint for the Elimina column: the cell background is painted normally, then the
        /// clear icon is drawn inset by 5 pixels on each side (a 22x22 cell gets a 12x12 icon).
        /// </summary>
        private void bimbiDGView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (this.bimbiDGView.Columns[e.ColumnIndex].Name.CompareTo("Elimina") == 0 && e.RowIndex >= 0)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                DataGridViewCell cell = bimbiDGView[e.ColumnIndex, e.RowIndex];

                e.Graphics.DrawImage(InfoNido_Admin.Properties.Resources.Clear_small, e.CellBounds.Left + 5, e.CellBounds.Top + 5,
                    e.CellBounds.Width - 10, e.CellBounds.Height - 10);

                // Marks the cell as painted so the grid does not draw the default button text over
                // the icon.
                e.Handled = true;
            }
        }

        private void updateListaButton_Click(object sender, EventArgs e)
        {
            updateLista(true);
        }

        private void dataOggiButton_Click(object sender, EventArgs e)
        {
            // Same date source and fallback as Load; setting Value refreshes the list through
            // ValueChanged when the date actually changes.
            DateTime? tmpdate = database.getCurrentTime() as DateTime?;
            if (tmpdate != null)
                this.dataTBox.Value = ((DateTime)tmpdate).Date;
            else
                this.dataTBox.Value = DateTime.Now.Date;
        }

        /// <summary>
        /// Every date change reloads the list without alerts, so a missing service just leaves the
        /// grid empty.
        /// </summary>
        private void dataTBox_ValueChanged(object sender, EventArgs e)
        {
            updateLista(false);
        }

        private void executeButton_Click(object sender, EventArgs e)
        {
            // With no listed children there is nothing to update, so the handler does nothing, not
            // even validation.
            if (bimbiDGView.Rows.Count <= 0) return;

            // A number typed in a box is taken as Windows' Value takes it: Mono keeps it out of
            // Value when it replaces the text the program set last (the spin arrows are not hit).
            foreach (NumericUpDown box in new NumericUpDown[] { incInt, decInt, impInt, incDec, decDec, impDec })
            {
                decimal typed;
                // Out-of-range text is clamped rather than rejected: with the default 0 to 100
                // range, "250" becomes 100 and "-3" becomes 0; text that does not parse leaves
                // Value untouched.
                if (decimal.TryParse(box.Text, out typed)) box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, typed));
            }

            // + controlli
            error.Clear(); bool error_controlli;

            // controllo il servizio
            if (((ServiziComboBox)servizio.SelectedItem).id.Length == 0)
            {
                error.SetError(servizio, "E' necessario selezionare un servizio");
                MessageBox.Show(InfoNido_Admin.Properties.Resources.presenzeBambiniSelServizioError, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The grid is cleared as well, so a later click cannot act on children listed for
                // a service that is no longer selected.
                this.bimbiDGView.Rows.Clear();
                this.countBimbiLabel.Text = "";
                return;
            }
            
            // controllo il tipo di servizio
            if (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um) == ServiziUMUtils.BoxType.TEXT)
            {
                // Only time-based units need text validation, since the numeric boxes already hold
                // valid decimals; only the box of the checked option is tested, and each failing
                // box gets its own error mark.
                error_controlli = true;
                if (incrementaRButton.Checked && !ControlUtils.controlTimeFormat(incText.Text))
                {
                    error_controlli = false;
                    error.SetError(incText, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
                }
                if (decrementaRButton.Checked && !ControlUtils.controlTimeFormat(decText.Text))
                {
                    error_controlli = false;
                    error.SetError(decText, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
                }
                if (impostaNumRButton.Checked && !ControlUtils.controlTimeFormat(impText.Text))
                {
                    error_controlli = false;
                    error.SetError(impText, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
                }
                if (!error_controlli)
                {
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.timeFormatError, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // - controlli


            Attesa attesaDialog = new Attesa();
            // Refresh forces the wait dialog to paint before the blocking database work starts.
            attesaDialog.Show(); attesaDialog.Refresh();


            DateTime wantedDate = dataTBox.Value;

            // Loads every record for this date and service, not just those of the listed children;
            // this table is both where existing rows are edited and where new rows are added
            // before the single save.
            MySqlCommand cmd3 = new MySqlCommand("SELECT * FROM bimbiServizi WHERE data=?data AND servizioID=?servID");
            
            cmd3.Parameters.AddWithValue("?data", wantedDate);
            cmd3.Parameters.AddWithValue("?servID", ((ServiziComboBox)servizio.SelectedItem).id);
            

            InfoNidoResult result3 = database.getResult(cmd3);

            foreach (DataGridViewRow row in bimbiDGView.Rows)
            {
                // The contract price from the hidden column is used when present; otherwise the
                // service's list price from the combo item applies.
                decimal prezzoSingolo = (row.Cells["prezzoSingolo"].Value != null && 
                    row.Cells["prezzoSingolo"].Value.ToString().Length > 0 ?
                    decimal.Parse(row.Cells["prezzoSingolo"].Value.ToString()) :
                    ((ServiziComboBox)servizio.SelectedItem).prezzoSingolo);

                // Looks up the child's existing record for the day. The first match is the one
                // edited.
                DataRow[] foundrows =
                    result3.dataTable.Select("bimboID = " + row.Cells["bimboID"].Value.ToString());

                // Existing record: apply the chosen operation to its current quantity, then
                // recompute its price from the result.
                if (foundrows.Length > 0)
                {
                    if (this.incrementaRButton.Checked)
                        switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
                        {
                            case ServiziUMUtils.BoxType.INT:
                                // Integer example: stored "2" plus 3 in the box gives "5".
                                foundrows[0]["qta"] = (int.Parse(foundrows[0]["qta"].ToString()) +
                                    (int)this.incInt.Value).ToString();
                                break;
                            case ServiziUMUtils.BoxType.DECIMAL:
                                // Decimal example: stored 1.50 plus 0.75 gives "2.25", written
                                // with the current culture's decimal separator.
                                foundrows[0]["qta"] = (decimal.Parse(foundrows[0]["qta"].ToString()) +
                                    this.incDec.Value).ToString("0.00");
                                break;
                            case ServiziUMUtils.BoxType.TEXT:
                                // Time example: 01:30 plus 00:45 gives "02:15"; only the Hours and
                                // Minutes parts are written, so a total of 24 hours or more loses
                                // the day part (23:30 plus 01:00 gives "00:30").
                                TimeSpan tmpt = TimeSpan.Parse(foundrows[0]["qta"].ToString());
                                TimeSpan tmpt2 = tmpt.Add(TimeSpan.Parse(this.incText.Text));
                                foundrows[0]["qta"] = tmpt2.Hours.ToString("00") + ":" +
                                    tmpt2.Minutes.ToString("00");
                                break;
                        }

                    if (this.decrementaRButton.Checked)
                        switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
                        {
                            case ServiziUMUtils.BoxType.INT:
                                // A decrease never goes below zero: stored 3 minus 5 gives "0",
                                // and equal values also give "0".
                                if (int.Parse(foundrows[0]["qta"].ToString()) > (int)this.decInt.Value)
                                    foundrows[0]["qta"] = (int.Parse(foundrows[0]["qta"].ToString()) -
                                        (int)this.decInt.Value).ToString();
                                else foundrows[0]["qta"] = "0";
                                break;
                            case ServiziUMUtils.BoxType.DECIMAL:
                                if (decimal.Parse(foundrows[0]["qta"].ToString()) > this.decDec.Value)
                                    foundrows[0]["qta"] = (decimal.Parse(foundrows[0]["qta"].ToString()) -
                                        this.decDec.Value).ToString("0.00");
                                else foundrows[0]["qta"] = "0,00";
                                break;
                            case ServiziUMUtils.BoxType.TEXT:
                                TimeSpan tmpt = TimeSpan.Parse(foundrows[0]["qta"].ToString());
                                // Same floor for times: 00:30 minus 01:00 gives "00:00"; otherwise
                                // 02:15 minus 00:45 gives "01:30".
                                if (tmpt.CompareTo(TimeSpan.Parse(this.decText.Text)) > 0)
                                {
                                    TimeSpan tmpt2 = TimeSpan.Parse(foundrows[0]["qta"].ToString()).
                                        Subtract(TimeSpan.Parse(this.decText.Text));
                                    foundrows[0]["qta"] = tmpt2.Hours.ToString("00") + ":" +
                                        tmpt2.Minutes.ToString("00");
                                }
                                else foundrows[0]["qta"] = "00:00";
                                break;
                        }

                    // The set option replaces the stored quantity outright, whatever it was.
                    if (this.impostaNumRButton.Checked)
                        switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
                        {
                            case ServiziUMUtils.BoxType.INT:
                                foundrows[0]["qta"] = ((int)impInt.Value).ToString();
                                break;
                            case ServiziUMUtils.BoxType.DECIMAL:
                                foundrows[0]["qta"] = impDec.Value.ToString("0.00");
                                break;
                            case ServiziUMUtils.BoxType.TEXT:
                                foundrows[0]["qta"] = impText.Text;
                                break;
                        }

                    // The price is always rebuilt from the final quantity, for every operation.
                    // For example, qta 4 at unit price 2.50 gives 10.00; time units go through
                    // DocFiscaliUtils.timeToDec before multiplying.
                    switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
                    {
                        case ServiziUMUtils.BoxType.INT:
                            int tmp1 = int.Parse(foundrows[0]["qta"].ToString());
                            foundrows[0]["prezzo"] = prezzoSingolo * tmp1;
                            break;
                        case ServiziUMUtils.BoxType.DECIMAL:
                            decimal tmp2 = decimal.Parse(foundrows[0]["qta"].ToString());
                            foundrows[0]["prezzo"] = prezzoSingolo * tmp2;
                            break;
                        case ServiziUMUtils.BoxType.TEXT:
                            TimeSpan tmp3 = TimeSpan.Parse(foundrows[0]["qta"].ToString());
                            foundrows[0]["prezzo"] = prezzoSingolo * DocFiscaliUtils.timeToDec(tmp3);
                            break;
                    }
                    
                    // The child is done; the code below only creates records for children that had
                    // none.
                    continue;
                }

                // A child without a record has nothing to decrease, so the decrement option adds
                // no row.
                if (!this.incrementaRButton.Checked && !this.impostaNumRButton.Checked) continue;

                // New record for this child, date and service; the service id is stored as an
                // integer parsed from the combo item.
                DataRow newRow = result3.dataTable.NewRow();
                newRow["bimboID"] = row.Cells["bimboID"].Value.ToString();
                newRow["servizioID"] = int.Parse(((ServiziComboBox)servizio.SelectedItem).id);
                newRow["data"] = wantedDate;
               
                // Quantity comes from the increment box if that option is checked, otherwise from
                // the set box; for example set 2 at unit price 3.00 stores qta "2" and prezzo
                // 6.00.
                if (this.incrementaRButton.Checked || this.impostaNumRButton.Checked)
                    switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
                    {
                        case ServiziUMUtils.BoxType.INT:
                            decimal tmp1 = this.incrementaRButton.Checked ? this.incInt.Value : this.impInt.Value;
                            newRow["qta"] = ((int)tmp1).ToString();
                            newRow["prezzo"] = prezzoSingolo * tmp1;
                            break;
                        case ServiziUMUtils.BoxType.DECIMAL:
                            decimal tmp2 = this.incrementaRButton.Checked ? this.incDec.Value : this.impDec.Value;
                            newRow["qta"] = tmp2.ToString("0.00");
                            newRow["prezzo"] = prezzoSingolo * tmp2;
                            break;
                        case ServiziUMUtils.BoxType.TEXT:
                            string tmp3 = this.incrementaRButton.Checked ? this.incText.Text : this.impText.Text;
                            newRow["qta"] = tmp3;
                            newRow["prezzo"] = prezzoSingolo * DocFiscaliUtils.timeToDec(TimeSpan.Parse(tmp3));
                            break;
                    }
                
                result3.dataTable.Rows.Add(newRow);
            }


            // One save writes back every edited and added row; on a concurrency conflict or a
            // general error the handler stops after the message, skipping cleanup, warnings,
            // payment updates and the reload.
            InfoNidoDB.SaveResultStatus saveResult = database.saveResult(result3);

            // The wait dialog is closed before any message box and shown again afterwards, so it
            // never covers the message.
            attesaDialog.Close();

            if (saveResult == InfoNidoDB.SaveResultStatus.CONCURRENCY)
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.databaseSaveResultConcurrency, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (saveResult == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.databaseSaveResultError, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            attesaDialog.Show(); attesaDialog.Refresh();


            // elimina eventuali servizi con qta = 0
            cmd3 = new MySqlCommand("DELETE FROM bimbiServizi WHERE qta=0");
            
            // A failed delete is reported but does not stop the payment and balance steps that
            // follow.
            if (!database.delete(cmd3))
            {
                attesaDialog.Close();
                MessageBox.Show(InfoNido_Admin.Properties.Resources.databaseSaveResultError, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                attesaDialog.Show();
                attesaDialog.Refresh();
            }
            

            // Finds children with a PR payment for this service that starts after the chosen date;
            // only listed children are reported.
            cmd3 = new MySqlCommand("SELECT bimboID FROM pagamenti WHERE servizioID=?servizioID AND tipo='PR' AND dataInizio>?data");
            cmd3.Parameters.AddWithValue("?servizioID", ((ServiziComboBox)servizio.SelectedItem).id);
            cmd3.Parameters.AddWithValue("?data", wantedDate);
            result3 = database.getResult(cmd3);

            string lista1 = "";
            int count1 = 0;
            foreach (DataGridViewRow row in bimbiDGView.Rows)
            {
                if (result3.dataTable.Select("bimboID = " + row.Cells["bimboID"].Value.ToString()).Length >= 1)
                {
                    // The warning names at most 15 children, then one "..." line: with 20 matches
                    // it shows 15 names and "- ...".
                    if (count1 < 15)
                        lista1 += "\n- " + row.Cells["bimboNome"].Value.ToString();
                    else if (count1 == 15)
                        lista1 += "\n- ...";
                    count1++;
                }
            }

            if (lista1.Length > 0)
            {
                attesaDialog.Close();
                MessageBox.Show(InfoNido_Admin.Properties.Resources.serviziAutoInsertDataPrecRicWarning + lista1, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                attesaDialog.Show(); attesaDialog.Refresh();
            }

            cmd3 = new MySqlCommand("SELECT ricarica FROM servizi WHERE ID=?servizioID");
            cmd3.Parameters.AddWithValue("?servizioID", ((ServiziComboBox)servizio.SelectedItem).id);
            result3 = database.getResult(cmd3);

            // A service with ricarica "1" is prepaid: instead of touching payments, each listed
            // child's balance at the forced current time is checked, and negative balances are
            // reported with the same 15-name limit.
            if (result3.dataTable.Rows.Count == 1 && result3.dataTable.Rows[0]["ricarica"].ToString() == "1")
            {   // e' richiesta ricarica

                string lista2 = "";
                int count2 = 0;
                DateTime tmpdt = database.getCurrentForcedTime();
                foreach (DataGridViewRow row in bimbiDGView.Rows)
                {
                    if (RicaricheUtils.getSaldoServizio(row.Cells["bimboID"].Value.ToString(),
                        ((ServiziComboBox)servizio.SelectedItem).id, false, tmpdt, database) < 0)
                    {
                        if (count2 < 15)
                            lista2 += "\n- " + row.Cells["bimboNome"].Value.ToString();
                        else if (count2 == 15)
                            lista2 += "\n- ...";
                        count2++;
                    }
                }

                if (lista2.Length > 0)
                {
                    attesaDialog.Close();
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.serviziAutoInsertSaldoNegativoWarning + lista2, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    attesaDialog.Show(); attesaDialog.Refresh();
                }
            }
            else
            {   // gestisco i pagamenti
                // Otherwise the payment of every listed child is updated or created for this date;
                // |= keeps calling for all children and records whether any call returned false.
                bool flag = false;
                foreach (DataGridViewRow row in bimbiDGView.Rows)
                    flag |= !PagamentiUtils.aggiornaInserisciPagamento(row.Cells["bimboID"].Value.ToString(),
                        ((ServiziComboBox)servizio.SelectedItem).id, null, wantedDate, database);

                if (flag)
                {
                    attesaDialog.Close();
                    MessageBox.Show("Attenzione: il totale relativo ad alcuni pagamenti non può essere aggiornato.\n" +
                        "I pagamenti potrebbero essere già pagati o inclusi in un Documento fiscale.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    attesaDialog.Show(); attesaDialog.Refresh();
                }
            }


            // Reloads the list so the grid shows the quantities just saved.
            searchBimbi();
            attesaDialog.Close();
        }

        private void annullaButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only the boxes of the checked option are enabled. Visibility is set by unit type in
        /// servizio_SelectionChangeCommitted, so the one usable box is both enabled here and
        /// visible there.
        /// </summary>
        private void incDecImp_CheckedChanged(object sender, EventArgs e)
        {
            bool inc = false, dec = false, imp = false;
            if (incrementaRButton.Checked == true) inc = true;
            if (decrementaRButton.Checked == true) dec = true;
            if (impostaNumRButton.Checked == true) imp = true;

            incInt.Enabled = inc; decInt.Enabled = dec; impInt.Enabled = imp;
            incDec.Enabled = inc; decDec.Enabled = dec; impDec.Enabled = imp;
            incText.Enabled = inc; decText.Enabled = dec; impText.Enabled = imp;
        }

        /// <summary>
        /// Runs only on a user's pick. It puts the unit name in the quantity header, shows only the
        /// box kind that matches the unit (integer, decimal or time text), then reloads the list
        /// silently.
        /// </summary>
        private void servizio_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (((ServiziComboBox)servizio.SelectedItem).um.Length == 0)
                this.bimbiDGView.Columns["qta"].HeaderText = "Q.tà";
            else this.bimbiDGView.Columns["qta"].HeaderText = "Q.tà - " +
                ServiziUMUtils.DBValueToString(((ServiziComboBox)servizio.SelectedItem).um);

            // aggiornamento visibili
            bool int1 = false, dec1 = false, text1 = false;
            switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
            {
                case ServiziUMUtils.BoxType.INT: int1 = true; break;
                case ServiziUMUtils.BoxType.DECIMAL: dec1 = true; break;
                case ServiziUMUtils.BoxType.TEXT: text1 = true; break;
            }

            incInt.Visible = int1; decInt.Visible = int1; impInt.Visible = int1;
            incDec.Visible = dec1; decDec.Visible = dec1; impDec.Visible = dec1;
            incText.Visible = text1; decText.Visible = text1; impText.Visible = text1;

            updateLista(false);
        }

        /// <summary>
        /// Opens the section picker as a modal dialog; the choice comes back through the
        /// selezionaId event, not through the dialog result.
        /// </summary>
        private void aggiungiSezioneButton_Click(object sender, EventArgs e)
        {
            Attesa attesaDialog = new Attesa();
            attesaDialog.Show(); attesaDialog.Refresh();

            SezioniSelect sezioni = new SezioniSelect();
            sezioni.setDatabase(database);

            sezioni.selezionaId += new EventHandler(sezione_selezionaId);

            attesaDialog.Close();
            sezioni.ShowDialog();
        }

        private void sezione_selezionaId(object sender, EventArgs e)
        {
            SelectEventArgs se = (SelectEventArgs)e;
            // The section id is stored in the Tag before the reload, so searchBimbi filters on it;
            // the picker window is closed from here.
            this.nomeSezione.Tag = se.id;
            se.window.Close();
            
            this.nomeSezione.Enabled = true;
            this.nomeSezione.Text = se.name;
            this.updateLista(false);
        }

        private void cancellaSezioneButton_Click(object sender, EventArgs e)
        {
            // An empty Tag turns the section filter off in searchBimbi.
            this.nomeSezione.Tag = "";
            this.nomeSezione.Text = "";
            this.nomeSezione.Enabled = false;
            this.updateLista(false);
        }

        private void serviziAutoInsert_Shown(object sender, EventArgs e)
        {
            // The form opens only when the contrattualistica module is active. Otherwise it hides
            // itself, shows the access message with the window title in place of "$$$", and
            // closes.
            if (!MainForm.moduliAttivi.contrattualistica)
            {
                this.Visible = false;
                this.Refresh();
                MessageBox.Show(InfoNido_Admin.Properties.Resources.attModuliAccessDenied.Replace("$$$", this.Text),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
 
         }
    }
}
