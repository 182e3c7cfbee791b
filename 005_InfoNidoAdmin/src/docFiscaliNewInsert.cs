/*
 * A three-step Windows Forms wizard that collects the settings for creating fiscal documents into
 * a NewDocFiscaleParam supplied by the caller. The constructor restores the last choices from
 * OpzioniUtils, and the caller must then call setDatabase and setForm before the user confirms the
 * first step. selezionaButton moves from SelezioneTipoIns to SelezionePeriodo, and to
 * SelezioneOpzioni only for automatic generation, while annullaButton steps back or closes.
 * form_state records the current step, and formControl shows one group box at a time. On
 * completion the choices are copied into tipoSelezionato, saved back to OpzioniUtils, cancel is
 * set to false and the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;
using InfoAsiloComponents;
using InfoNido_Admin.Documenti_Fiscali;

namespace InfoNido_Admin
{
	public class docFiscaliNewInsert : System.Windows.Forms.Form
	{
		#region Private

		/// <summary>
		/// Caption used for every message box the wizard shows.
		/// </summary>
		private const string titoloForm = "Documenti fiscali";
        /// <summary>
        /// The wizard steps, in order. formControl shows one group box per step: tipologiaGBox,
        /// periodoGBox or opzioniGBox.
        /// </summary>
        private enum Form_State { SelezioneTipoIns, SelezionePeriodo, SelezioneOpzioni }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button annullaButton;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label titoloLabel;
		private System.Windows.Forms.Button selezionaButton;
		private System.Windows.Forms.GroupBox periodoGBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
		private System.Windows.Forms.GroupBox opzioniGBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DateTimePicker dataFineDTPicker;
		private System.Windows.Forms.DateTimePicker dataInizioDTPicker;
		private System.Windows.Forms.RadioButton periodoRButton;
		private System.Windows.Forms.RadioButton meseRButton;
		private System.Windows.Forms.DateTimePicker meseDTPicker;
		private System.Windows.Forms.DateTimePicker dataDTPicker;
		private System.Windows.Forms.DateTimePicker dataScadenzaDTPicker;
		private System.Windows.Forms.CheckBox dataScadCheckBox;
		private System.Windows.Forms.Label dataScadNascondiLabel;
		private System.Windows.Forms.Label meseNascondiLabel;
		private System.Windows.Forms.RadioButton finoOggiRButton;
		private System.Windows.Forms.CheckBox sezioneCeBox;
		private System.Windows.Forms.CheckBox metodoPagCeBox;
		private System.Windows.Forms.ComboBox metodoPagCoBox;
		private System.Windows.Forms.GroupBox tipologiaGBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton autoRButton;
		private System.Windows.Forms.RadioButton ricevutaRButton;
		private System.Windows.Forms.RadioButton fatturaRButton;
		private System.Windows.Forms.RadioButton clienteRButton;
		private System.Windows.Forms.RadioButton bambinoRButton;
		private System.Windows.Forms.RadioButton adultoRButton;
		private System.Windows.Forms.RadioButton vuotoRButton;
		private System.Windows.Forms.Panel tipologiaPanel;
		private System.Windows.Forms.Button sezioneAddButton;
		private System.Windows.Forms.Button sezioneButton;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox arretratiCBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label ragSocialeTitoloLabel;
		private RagSocialiBox_Single ragSocialiBox;
		private Label numeroTitoloLabel;
		private NumericUpDown numeroUDown;
		
		/// <summary>
		/// Set through setDatabase and needed from the first confirmation onward: it is used to
		/// build the ragione sociale data, the starting number, the section picker and the "fino a
		/// oggi" time.
		/// </summary>
		private InfoNidoDB database;
		
		/// <summary>
		/// The caller's parameter object, which the wizard fills in. It stays null until setForm
		/// runs, so only the handlers that dereference it after that point may run safely.
		/// </summary>
		private NewDocFiscaleParam tipoSelezionato;
		
		/// <summary>
		/// The current wizard step. Both buttons switch on it, and dataDTPicker_ValueChanged checks
		/// it so the starting number is recomputed only on the options step.
		/// </summary>
		private Form_State form_state = Form_State.SelezioneTipoIns;
		
		/// <summary>
		/// Marks dataFineDTPicker when the period is inverted. It is cleared at the start of every
		/// selezionaButton click.
		/// </summary>
		private ErrorProvider error;
		
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Builds the layout. The three group boxes are stacked inside flowLayoutPanel, and only
		/// one is visible at a time, so the visible one takes the top slot. vuotoRButton and
		/// finoOggiRButton start hidden and are shown per document type.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(docFiscaliNewInsert));
			this.annullaButton = new System.Windows.Forms.Button();
			this.message = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.titoloLabel = new System.Windows.Forms.Label();
			this.selezionaButton = new System.Windows.Forms.Button();
			this.periodoGBox = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.arretratiCBox = new System.Windows.Forms.CheckBox();
			this.vuotoRButton = new System.Windows.Forms.RadioButton();
			this.finoOggiRButton = new System.Windows.Forms.RadioButton();
			this.meseNascondiLabel = new System.Windows.Forms.Label();
			this.meseDTPicker = new System.Windows.Forms.DateTimePicker();
			this.dataFineDTPicker = new System.Windows.Forms.DateTimePicker();
			this.dataInizioDTPicker = new System.Windows.Forms.DateTimePicker();
			this.periodoRButton = new System.Windows.Forms.RadioButton();
			this.meseRButton = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.tipologiaGBox = new System.Windows.Forms.GroupBox();
			this.tipologiaPanel = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.fatturaRButton = new System.Windows.Forms.RadioButton();
			this.ricevutaRButton = new System.Windows.Forms.RadioButton();
			this.ragSocialiBox = new InfoAsiloComponents.RagSocialiBox_Single();
			this.ragSocialeTitoloLabel = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.autoRButton = new System.Windows.Forms.RadioButton();
			this.clienteRButton = new System.Windows.Forms.RadioButton();
			this.bambinoRButton = new System.Windows.Forms.RadioButton();
			this.adultoRButton = new System.Windows.Forms.RadioButton();
			this.opzioniGBox = new System.Windows.Forms.GroupBox();
			this.numeroTitoloLabel = new System.Windows.Forms.Label();
			this.numeroUDown = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.sezioneButton = new System.Windows.Forms.Button();
			this.sezioneAddButton = new System.Windows.Forms.Button();
			this.metodoPagCoBox = new System.Windows.Forms.ComboBox();
			this.sezioneCeBox = new System.Windows.Forms.CheckBox();
			this.metodoPagCeBox = new System.Windows.Forms.CheckBox();
			this.dataScadNascondiLabel = new System.Windows.Forms.Label();
			this.dataScadCheckBox = new System.Windows.Forms.CheckBox();
			this.dataScadenzaDTPicker = new System.Windows.Forms.DateTimePicker();
			this.dataDTPicker = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.periodoGBox.SuspendLayout();
			this.flowLayoutPanel.SuspendLayout();
			this.tipologiaGBox.SuspendLayout();
			this.tipologiaPanel.SuspendLayout();
			this.opzioniGBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numeroUDown)).BeginInit();
			this.SuspendLayout();
			// 
			// annullaButton
			// 
			this.annullaButton.Image = Properties.Resources.Back_small;
			this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.annullaButton.Location = new System.Drawing.Point(237, 293);
			this.annullaButton.Name = "annullaButton";
			this.annullaButton.Padding = new System.Windows.Forms.Padding(2);
			this.annullaButton.Size = new System.Drawing.Size(88, 34);
			this.annullaButton.TabIndex = 72;
			this.annullaButton.Text = "Indietro";
			this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.annullaButton.UseVisualStyleBackColor = true;
			this.annullaButton.Click += new System.EventHandler(this.annullaButton_Click);
			// 
			// message
			// 
			this.message.Location = new System.Drawing.Point(96, 45);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(320, 39);
			this.message.TabIndex = 69;
			this.message.Text = "Questa procedura consente di personalizzare il documento fiscale che si sta per c" +
			"reare.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Properties.Resources.Documents_Piu;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(77, 72);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 67;
			this.pictureBox1.TabStop = false;
			// 
			// titoloLabel
			// 
			this.titoloLabel.AutoSize = true;
			this.titoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titoloLabel.Location = new System.Drawing.Point(95, 12);
			this.titoloLabel.Name = "titoloLabel";
			this.titoloLabel.Size = new System.Drawing.Size(276, 20);
			this.titoloLabel.TabIndex = 68;
			this.titoloLabel.Text = "Creazione nuovi documenti fiscali";
			// 
			// selezionaButton
			// 
			this.selezionaButton.Image = Properties.Resources.Conferma_small;
			this.selezionaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.selezionaButton.Location = new System.Drawing.Point(331, 293);
			this.selezionaButton.Name = "selezionaButton";
			this.selezionaButton.Padding = new System.Windows.Forms.Padding(2);
			this.selezionaButton.Size = new System.Drawing.Size(88, 34);
			this.selezionaButton.TabIndex = 70;
			this.selezionaButton.Text = "Seleziona";
			this.selezionaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.selezionaButton.UseVisualStyleBackColor = true;
			this.selezionaButton.Click += new System.EventHandler(this.selezionaButton_Click);
			// 
			// periodoGBox
			// 
			this.periodoGBox.Controls.Add(this.label7);
			this.periodoGBox.Controls.Add(this.label5);
			this.periodoGBox.Controls.Add(this.arretratiCBox);
			this.periodoGBox.Controls.Add(this.vuotoRButton);
			this.periodoGBox.Controls.Add(this.finoOggiRButton);
			this.periodoGBox.Controls.Add(this.meseNascondiLabel);
			this.periodoGBox.Controls.Add(this.meseDTPicker);
			this.periodoGBox.Controls.Add(this.dataFineDTPicker);
			this.periodoGBox.Controls.Add(this.dataInizioDTPicker);
			this.periodoGBox.Controls.Add(this.periodoRButton);
			this.periodoGBox.Controls.Add(this.meseRButton);
			this.periodoGBox.Controls.Add(this.label2);
			this.periodoGBox.Location = new System.Drawing.Point(3, 171);
			this.periodoGBox.Name = "periodoGBox";
			this.periodoGBox.Padding = new System.Windows.Forms.Padding(9);
			this.periodoGBox.Size = new System.Drawing.Size(404, 162);
			this.periodoGBox.TabIndex = 72;
			this.periodoGBox.TabStop = false;
			this.periodoGBox.Text = " Selezione del periodo ";
			// 
			// label7
			// 
			this.label7.AutoEllipsis = true;
			this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label7.Location = new System.Drawing.Point(12, 126);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(380, 1);
			this.label7.TabIndex = 203;
			this.label7.Text = "label7";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label5.Location = new System.Drawing.Point(45, 134);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(45, 13);
			this.label5.TabIndex = 196;
			this.label5.Text = "Opzioni:";
			// 
			// arretratiCBox
			// 
			this.arretratiCBox.AutoSize = true;
			this.arretratiCBox.Location = new System.Drawing.Point(96, 133);
			this.arretratiCBox.Name = "arretratiCBox";
			this.arretratiCBox.Size = new System.Drawing.Size(108, 17);
			this.arretratiCBox.TabIndex = 195;
			this.arretratiCBox.Text = "Includi gli arretrati";
			this.arretratiCBox.UseVisualStyleBackColor = true;
			// 
			// vuotoRButton
			// 
			this.vuotoRButton.AutoSize = true;
			this.vuotoRButton.Location = new System.Drawing.Point(46, 28);
			this.vuotoRButton.Name = "vuotoRButton";
			this.vuotoRButton.Size = new System.Drawing.Size(110, 17);
			this.vuotoRButton.TabIndex = 194;
			this.vuotoRButton.Text = "Documento vuoto";
			this.vuotoRButton.UseVisualStyleBackColor = true;
			this.vuotoRButton.Visible = false;
			this.vuotoRButton.CheckedChanged += new System.EventHandler(this.vuotoRButton_CheckedChanged);
			// 
			// finoOggiRButton
			// 
			this.finoOggiRButton.AutoSize = true;
			this.finoOggiRButton.Location = new System.Drawing.Point(46, 52);
			this.finoOggiRButton.Name = "finoOggiRButton";
			this.finoOggiRButton.Size = new System.Drawing.Size(77, 17);
			this.finoOggiRButton.TabIndex = 193;
			this.finoOggiRButton.Text = "Fino a oggi";
			this.finoOggiRButton.UseVisualStyleBackColor = true;
			this.finoOggiRButton.Visible = false;
			this.finoOggiRButton.CheckedChanged += new System.EventHandler(this.finoOggiRButton_CheckedChanged);
			// 
			// meseNascondiLabel
			// 
			this.meseNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
			this.meseNascondiLabel.Location = new System.Drawing.Point(132, 76);
			this.meseNascondiLabel.Name = "meseNascondiLabel";
			this.meseNascondiLabel.Size = new System.Drawing.Size(106, 16);
			this.meseNascondiLabel.TabIndex = 192;
			// 
			// meseDTPicker
			// 
			this.meseDTPicker.CustomFormat = "MMMM yyyy";
			this.meseDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.meseDTPicker.Location = new System.Drawing.Point(130, 74);
			this.meseDTPicker.Name = "meseDTPicker";
			this.meseDTPicker.ShowUpDown = true;
			this.meseDTPicker.Size = new System.Drawing.Size(110, 20);
			this.meseDTPicker.TabIndex = 76;
			this.meseDTPicker.ValueChanged += new System.EventHandler(this.meseDTPicker_ValueChanged);
			this.meseDTPicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.meseDTPicker_KeyDown);
			this.meseDTPicker.KeyUp += new System.Windows.Forms.KeyEventHandler(this.meseDTPicker_KeyUp);
			// 
			// dataFineDTPicker
			// 
			this.dataFineDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dataFineDTPicker.Location = new System.Drawing.Point(266, 99);
			this.dataFineDTPicker.Name = "dataFineDTPicker";
			this.dataFineDTPicker.Size = new System.Drawing.Size(110, 20);
			this.dataFineDTPicker.TabIndex = 75;
			this.dataFineDTPicker.ValueChanged += new System.EventHandler(this.dataFineDTPicker_ValueChanged);
			// 
			// dataInizioDTPicker
			// 
			this.dataInizioDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dataInizioDTPicker.Location = new System.Drawing.Point(130, 99);
			this.dataInizioDTPicker.Name = "dataInizioDTPicker";
			this.dataInizioDTPicker.Size = new System.Drawing.Size(110, 20);
			this.dataInizioDTPicker.TabIndex = 74;
			this.dataInizioDTPicker.ValueChanged += new System.EventHandler(this.dataInizioDTPicker_ValueChanged);
			// 
			// periodoRButton
			// 
			this.periodoRButton.AutoSize = true;
			this.periodoRButton.Checked = true;
			this.periodoRButton.Location = new System.Drawing.Point(46, 100);
			this.periodoRButton.Name = "periodoRButton";
			this.periodoRButton.Size = new System.Drawing.Size(78, 17);
			this.periodoRButton.TabIndex = 73;
			this.periodoRButton.TabStop = true;
			this.periodoRButton.Text = "Periodo dal";
			this.periodoRButton.UseVisualStyleBackColor = true;
			this.periodoRButton.CheckedChanged += new System.EventHandler(this.periodoRButton_CheckedChanged);
			// 
			// meseRButton
			// 
			this.meseRButton.AutoSize = true;
			this.meseRButton.Location = new System.Drawing.Point(46, 76);
			this.meseRButton.Name = "meseRButton";
			this.meseRButton.Size = new System.Drawing.Size(51, 17);
			this.meseRButton.TabIndex = 72;
			this.meseRButton.Text = "Mese";
			this.meseRButton.UseVisualStyleBackColor = true;
			this.meseRButton.CheckedChanged += new System.EventHandler(this.meseRButton_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(245, 102);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(15, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "al";
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel.AutoScroll = true;
			this.flowLayoutPanel.Controls.Add(this.tipologiaGBox);
			this.flowLayoutPanel.Controls.Add(this.periodoGBox);
			this.flowLayoutPanel.Controls.Add(this.opzioniGBox);
			this.flowLayoutPanel.Location = new System.Drawing.Point(9, 100);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new System.Drawing.Size(414, 168);
			this.flowLayoutPanel.TabIndex = 73;
			// 
			// tipologiaGBox
			// 
			this.tipologiaGBox.Controls.Add(this.tipologiaPanel);
			this.tipologiaGBox.Controls.Add(this.ragSocialiBox);
			this.tipologiaGBox.Controls.Add(this.ragSocialeTitoloLabel);
			this.tipologiaGBox.Controls.Add(this.label11);
			this.tipologiaGBox.Controls.Add(this.label9);
			this.tipologiaGBox.Controls.Add(this.label4);
			this.tipologiaGBox.Controls.Add(this.label3);
			this.tipologiaGBox.Controls.Add(this.autoRButton);
			this.tipologiaGBox.Controls.Add(this.clienteRButton);
			this.tipologiaGBox.Controls.Add(this.bambinoRButton);
			this.tipologiaGBox.Controls.Add(this.adultoRButton);
			this.tipologiaGBox.Location = new System.Drawing.Point(3, 3);
			this.tipologiaGBox.Name = "tipologiaGBox";
			this.tipologiaGBox.Padding = new System.Windows.Forms.Padding(9);
			this.tipologiaGBox.Size = new System.Drawing.Size(404, 162);
			this.tipologiaGBox.TabIndex = 73;
			this.tipologiaGBox.TabStop = false;
			this.tipologiaGBox.Text = " Selezione tipo documento fiscale ";
			// 
			// tipologiaPanel
			// 
			this.tipologiaPanel.Controls.Add(this.label8);
			this.tipologiaPanel.Controls.Add(this.label12);
			this.tipologiaPanel.Controls.Add(this.fatturaRButton);
			this.tipologiaPanel.Controls.Add(this.ricevutaRButton);
			this.tipologiaPanel.Location = new System.Drawing.Point(225, 81);
			this.tipologiaPanel.Name = "tipologiaPanel";
			this.tipologiaPanel.Size = new System.Drawing.Size(154, 59);
			this.tipologiaPanel.TabIndex = 203;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.DarkGray;
			this.label8.Location = new System.Drawing.Point(1, 5);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 16);
			this.label8.TabIndex = 199;
			this.label8.Text = "Tipologia:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.AutoEllipsis = true;
			this.label12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label12.Location = new System.Drawing.Point(66, 5);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(1, 42);
			this.label12.TabIndex = 202;
			this.label12.Text = "label12";
			// 
			// fatturaRButton
			// 
			this.fatturaRButton.AutoSize = true;
			this.fatturaRButton.Checked = true;
			this.fatturaRButton.Location = new System.Drawing.Point(73, 5);
			this.fatturaRButton.Name = "fatturaRButton";
			this.fatturaRButton.Size = new System.Drawing.Size(58, 17);
			this.fatturaRButton.TabIndex = 4;
			this.fatturaRButton.TabStop = true;
			this.fatturaRButton.Text = "Fattura";
			this.fatturaRButton.UseVisualStyleBackColor = true;
			// 
			// ricevutaRButton
			// 
			this.ricevutaRButton.AutoSize = true;
			this.ricevutaRButton.Location = new System.Drawing.Point(73, 28);
			this.ricevutaRButton.Name = "ricevutaRButton";
			this.ricevutaRButton.Size = new System.Drawing.Size(68, 17);
			this.ricevutaRButton.TabIndex = 5;
			this.ricevutaRButton.Text = "Ricevuta";
			this.ricevutaRButton.UseVisualStyleBackColor = true;
			// 
			// ragSocialiBox
			// 
			this.ragSocialiBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ragSocialiBox.FormattingEnabled = true;
			this.ragSocialiBox.Location = new System.Drawing.Point(227, 43);
			this.ragSocialiBox.Name = "ragSocialiBox";
			this.ragSocialiBox.Size = new System.Drawing.Size(150, 21);
			this.ragSocialiBox.TabIndex = 233;
			this.ragSocialiBox.EnabledChanged += new System.EventHandler(this.ragSocialiBox_EnabledChanged);
			// 
			// ragSocialeTitoloLabel
			// 
			this.ragSocialeTitoloLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.ragSocialeTitoloLabel.Location = new System.Drawing.Point(226, 25);
			this.ragSocialeTitoloLabel.Name = "ragSocialeTitoloLabel";
			this.ragSocialeTitoloLabel.Size = new System.Drawing.Size(86, 14);
			this.ragSocialeTitoloLabel.TabIndex = 203;
			this.ragSocialeTitoloLabel.Text = "Ragione sociale:";
			this.ragSocialeTitoloLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.AutoEllipsis = true;
			this.label11.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label11.Location = new System.Drawing.Point(64, 121);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(1, 19);
			this.label11.TabIndex = 201;
			this.label11.Text = "label11";
			// 
			// label9
			// 
			this.label9.AutoEllipsis = true;
			this.label9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label9.Location = new System.Drawing.Point(64, 37);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(1, 61);
			this.label9.TabIndex = 200;
			this.label9.Text = "label9";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.DarkGray;
			this.label4.Location = new System.Drawing.Point(9, 121);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(49, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Multipla:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.DarkGray;
			this.label3.Location = new System.Drawing.Point(9, 37);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Singola:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// autoRButton
			// 
			this.autoRButton.Location = new System.Drawing.Point(72, 114);
			this.autoRButton.Name = "autoRButton";
			this.autoRButton.Size = new System.Drawing.Size(91, 30);
			this.autoRButton.TabIndex = 6;
			this.autoRButton.Text = "Generazione automatica";
			this.autoRButton.UseVisualStyleBackColor = true;
			// 
			// clienteRButton
			// 
			this.clienteRButton.AutoSize = true;
			this.clienteRButton.Location = new System.Drawing.Point(72, 58);
			this.clienteRButton.Name = "clienteRButton";
			this.clienteRButton.Size = new System.Drawing.Size(111, 17);
			this.clienteRButton.TabIndex = 3;
			this.clienteRButton.Text = "Cliente intestatario";
			this.clienteRButton.UseVisualStyleBackColor = true;
			// 
			// bambinoRButton
			// 
			this.bambinoRButton.AutoSize = true;
			this.bambinoRButton.Checked = true;
			this.bambinoRButton.Location = new System.Drawing.Point(72, 79);
			this.bambinoRButton.Name = "bambinoRButton";
			this.bambinoRButton.Size = new System.Drawing.Size(66, 17);
			this.bambinoRButton.TabIndex = 1;
			this.bambinoRButton.TabStop = true;
			this.bambinoRButton.Text = "Bambino";
			this.bambinoRButton.UseVisualStyleBackColor = true;
			// 
			// adultoRButton
			// 
			this.adultoRButton.AutoSize = true;
			this.adultoRButton.Location = new System.Drawing.Point(72, 37);
			this.adultoRButton.Name = "adultoRButton";
			this.adultoRButton.Size = new System.Drawing.Size(109, 17);
			this.adultoRButton.TabIndex = 0;
			this.adultoRButton.Text = "Adulto intestatario";
			this.adultoRButton.UseVisualStyleBackColor = true;
			// 
			// opzioniGBox
			// 
			this.opzioniGBox.Controls.Add(this.numeroTitoloLabel);
			this.opzioniGBox.Controls.Add(this.numeroUDown);
			this.opzioniGBox.Controls.Add(this.label10);
			this.opzioniGBox.Controls.Add(this.sezioneButton);
			this.opzioniGBox.Controls.Add(this.sezioneAddButton);
			this.opzioniGBox.Controls.Add(this.metodoPagCoBox);
			this.opzioniGBox.Controls.Add(this.sezioneCeBox);
			this.opzioniGBox.Controls.Add(this.metodoPagCeBox);
			this.opzioniGBox.Controls.Add(this.dataScadNascondiLabel);
			this.opzioniGBox.Controls.Add(this.dataScadCheckBox);
			this.opzioniGBox.Controls.Add(this.dataScadenzaDTPicker);
			this.opzioniGBox.Controls.Add(this.dataDTPicker);
			this.opzioniGBox.Controls.Add(this.label6);
			this.opzioniGBox.Location = new System.Drawing.Point(3, 339);
			this.opzioniGBox.Name = "opzioniGBox";
			this.opzioniGBox.Padding = new System.Windows.Forms.Padding(9);
			this.opzioniGBox.Size = new System.Drawing.Size(404, 162);
			this.opzioniGBox.TabIndex = 73;
			this.opzioniGBox.TabStop = false;
			this.opzioniGBox.Text = " Date, filtri e opzioni ";
			// 
			// numeroTitoloLabel
			// 
			this.numeroTitoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numeroTitoloLabel.Location = new System.Drawing.Point(230, 25);
			this.numeroTitoloLabel.Name = "numeroTitoloLabel";
			this.numeroTitoloLabel.Size = new System.Drawing.Size(62, 31);
			this.numeroTitoloLabel.TabIndex = 207;
			this.numeroTitoloLabel.Text = "Numero di partenza:";
			// 
			// numeroUDown
			// 
			this.numeroUDown.Location = new System.Drawing.Point(297, 29);
			this.numeroUDown.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.numeroUDown.Name = "numeroUDown";
			this.numeroUDown.Size = new System.Drawing.Size(78, 20);
			this.numeroUDown.TabIndex = 206;
			// 
			// label10
			// 
			this.label10.AutoEllipsis = true;
			this.label10.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label10.Location = new System.Drawing.Point(12, 88);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(380, 1);
			this.label10.TabIndex = 204;
			this.label10.Text = "label10";
			// 
			// sezioneButton
			// 
			this.sezioneButton.Location = new System.Drawing.Point(116, 127);
			this.sezioneButton.Name = "sezioneButton";
			this.sezioneButton.Size = new System.Drawing.Size(172, 22);
			this.sezioneButton.TabIndex = 199;
			this.sezioneButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.sezioneButton.UseVisualStyleBackColor = true;
			// 
			// sezioneAddButton
			// 
			this.sezioneAddButton.AutoSize = true;
			this.sezioneAddButton.Enabled = false;
			this.sezioneAddButton.Image = ((System.Drawing.Image)(resources.GetObject("sezioneAddButton.Image")));
			this.sezioneAddButton.Location = new System.Drawing.Point(292, 127);
			this.sezioneAddButton.Name = "sezioneAddButton";
			this.sezioneAddButton.Size = new System.Drawing.Size(22, 22);
			this.sezioneAddButton.TabIndex = 198;
			this.sezioneAddButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.sezioneAddButton.UseVisualStyleBackColor = true;
			this.sezioneAddButton.Click += new System.EventHandler(this.sezioneAddButton_Click);
			// 
			// metodoPagCoBox
			// 
			this.metodoPagCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.metodoPagCoBox.Enabled = false;
			this.metodoPagCoBox.IntegralHeight = false;
			this.metodoPagCoBox.Location = new System.Drawing.Point(117, 101);
			this.metodoPagCoBox.Name = "metodoPagCoBox";
			this.metodoPagCoBox.Size = new System.Drawing.Size(170, 21);
			this.metodoPagCoBox.TabIndex = 195;
			// 
			// sezioneCeBox
			// 
			this.sezioneCeBox.AutoSize = true;
			this.sezioneCeBox.Location = new System.Drawing.Point(12, 132);
			this.sezioneCeBox.Name = "sezioneCeBox";
			this.sezioneCeBox.Size = new System.Drawing.Size(67, 17);
			this.sezioneCeBox.TabIndex = 193;
			this.sezioneCeBox.Text = "Sezione:";
			this.sezioneCeBox.UseVisualStyleBackColor = true;
			this.sezioneCeBox.CheckedChanged += new System.EventHandler(this.sezioneCeBox_CheckedChanged);
			// 
			// metodoPagCeBox
			// 
			this.metodoPagCeBox.AutoSize = true;
			this.metodoPagCeBox.Location = new System.Drawing.Point(12, 105);
			this.metodoPagCeBox.Name = "metodoPagCeBox";
			this.metodoPagCeBox.Size = new System.Drawing.Size(89, 17);
			this.metodoPagCeBox.TabIndex = 192;
			this.metodoPagCeBox.Text = "Metodo pag.:";
			this.metodoPagCeBox.UseVisualStyleBackColor = true;
			this.metodoPagCeBox.CheckedChanged += new System.EventHandler(this.metodoPagCeBox_CheckedChanged);
			// 
			// dataScadNascondiLabel
			// 
			this.dataScadNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
			this.dataScadNascondiLabel.Location = new System.Drawing.Point(118, 58);
			this.dataScadNascondiLabel.Name = "dataScadNascondiLabel";
			this.dataScadNascondiLabel.Size = new System.Drawing.Size(96, 16);
			this.dataScadNascondiLabel.TabIndex = 191;
			// 
			// dataScadCheckBox
			// 
			this.dataScadCheckBox.AutoSize = true;
			this.dataScadCheckBox.Location = new System.Drawing.Point(12, 58);
			this.dataScadCheckBox.Name = "dataScadCheckBox";
			this.dataScadCheckBox.Size = new System.Drawing.Size(101, 17);
			this.dataScadCheckBox.TabIndex = 78;
			this.dataScadCheckBox.Text = "Data scadenza:";
			this.dataScadCheckBox.UseVisualStyleBackColor = true;
			this.dataScadCheckBox.CheckedChanged += new System.EventHandler(this.dataScadCheckBox_CheckedChanged);
			// 
			// dataScadenzaDTPicker
			// 
			this.dataScadenzaDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dataScadenzaDTPicker.Location = new System.Drawing.Point(116, 56);
			this.dataScadenzaDTPicker.Name = "dataScadenzaDTPicker";
			this.dataScadenzaDTPicker.Size = new System.Drawing.Size(100, 20);
			this.dataScadenzaDTPicker.TabIndex = 77;
			this.dataScadenzaDTPicker.ValueChanged += new System.EventHandler(this.dataScadenzaDTPicker_ValueChanged);
			// 
			// dataDTPicker
			// 
			this.dataDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dataDTPicker.Location = new System.Drawing.Point(116, 29);
			this.dataDTPicker.Name = "dataDTPicker";
			this.dataDTPicker.Size = new System.Drawing.Size(100, 20);
			this.dataDTPicker.TabIndex = 76;
			this.dataDTPicker.ValueChanged += new System.EventHandler(this.dataDTPicker_ValueChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(27, 31);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(82, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Data emissione:";
			// 
			// docFiscaliNewInsert
			// 
			this.AcceptButton = this.selezionaButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(428, 335);
			this.Controls.Add(this.flowLayoutPanel);
			this.Controls.Add(this.selezionaButton);
			this.Controls.Add(this.annullaButton);
			this.Controls.Add(this.message);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.titoloLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "docFiscaliNewInsert";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Inserisci documenti fiscali";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.periodoGBox.ResumeLayout(false);
			this.periodoGBox.PerformLayout();
			this.flowLayoutPanel.ResumeLayout(false);
			this.tipologiaGBox.ResumeLayout(false);
			this.tipologiaGBox.PerformLayout();
			this.tipologiaPanel.ResumeLayout(false);
			this.tipologiaPanel.PerformLayout();
			this.opzioniGBox.ResumeLayout(false);
			this.opzioniGBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numeroUDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		//--------------------------------------------
		// costruttore
		//--------------------------------------------
		#region Costruttore
		
		public docFiscaliNewInsert()
		{
			// Must run first, because every following statement touches the controls it creates.
			this.InitializeComponent();
			
			//colleghiamo le iconcine esplicative!
			ToolTip tt = new ToolTip();
			tt.IsBalloon = false;
			tt.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;
			tt.SetToolTip(this.selezionaButton,"Seleziona");
			tt.SetToolTip(this.annullaButton,"Torna indietro");
			//------------------------------------------
			
			flowLayoutPanel.AutoScroll = false;
			// NeverBlink keeps the error icon static next to the end date picker.
			this.error = new ErrorProvider();
			this.error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			
			// The month and period pickers start on the current month at midnight, from day 1 to
			// DaysInMonth. For example, a 30-day month gives a range from 1 to 30.
			meseDTPicker.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
			dataInizioDTPicker.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
			dataFineDTPicker.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,
				DateTime.DaysInMonth(DateTime.Now.Year,DateTime.Now.Month));
			
			// Checking this fires meseRButton_CheckedChanged. arretratiCBox is still enabled at
			// this point, so that handler skips the branch that reads tipoSelezionato, which is
			// still null.
			meseRButton.Checked = true;
			
			// This fires dataDTPicker_ValueChanged, but form_state is still SelezioneTipoIns, so
			// the number lookup there is skipped.
			dataDTPicker.Value = DateTime.Now;
			dataScadCheckBox.Checked = false;
			
			ragSocialiBox.aggiornaLista();
			
			metodoPagCoBox.DataSource = MetodiPagUtils.getListaArray();
			metodoPagCoBox.Text = MetodiPagUtils.defaultStringValue();
			
			TipoInsDocFiscale tipo = TipoInsDocFiscale.Bambino;
			// The last insertion type is stored as the enum's integer in text form, as written by
			// selezionaButton. A missing or empty value keeps Bambino. A value matching no case
			// leaves the designer default, bambinoRButton.
			String tipoStr = OpzioniUtils.getValue("documentiFiscali","lastTipoIns");
			if(tipoStr!=null && tipoStr.Length>0)
				tipo = (TipoInsDocFiscale)Int32.Parse(tipoStr);
			
			switch(tipo)
			{
				case TipoInsDocFiscale.Adulto:
					adultoRButton.Checked = true;
					break;
				case TipoInsDocFiscale.Cliente:
					clienteRButton.Checked = true;
					break;
				case TipoInsDocFiscale.Bambino:
					bambinoRButton.Checked = true;
					break;
				case TipoInsDocFiscale.Automatico:
					autoRButton.Checked = true;
					break;
			}
			
			DocFiscale docFiscale = DocFiscale.Fattura;
			// The stored value is 0 for Fattura and 1 for Ricevuta. Any value other than Fattura
			// selects ricevutaRButton.
			tipoStr = OpzioniUtils.getValue("documentiFiscali","lastTipoDocIns");
			if(tipoStr!=null && tipoStr.Length>0)
				docFiscale = (DocFiscale)Int32.Parse(tipoStr);
			
			if(docFiscale==DocFiscale.Fattura)
				fatturaRButton.Checked = true;
			else
				ricevutaRButton.Checked = true;
		}
		
		
		/// <summary>
		/// Must be called before the user confirms the first step, which builds DatiRagSociale from
		/// this database.
		/// </summary>
		public void setDatabase(InfoNidoDB db)
		{
			this.database = db;
		}
		#endregion
		
		#region Funzioni publiche
		/// <summary>
		/// Returns the wizard to its first step and keeps the caller's object. All results are
		/// written into it before the form closes.
		/// </summary>
		public void setForm(NewDocFiscaleParam param)
		{
			this.formControl(Form_State.SelezioneTipoIns);
			
			this.tipoSelezionato = param;
		}
		#endregion
		
		#region Funzioni gestione controlli

        /// <summary>
        /// Disables all four date pickers first, then re-enables only those that belong to the
        /// target step. SelezioneOpzioni leaves annullaButton's text as "Indietro", which it
        /// inherits from the period step.
        /// </summary>
        private void formControl(Form_State state)
        {
			
			this.dataInizioDTPicker.Enabled = false;
			this.dataFineDTPicker.Enabled = false;
			this.dataDTPicker.Enabled = false;
			this.dataScadenzaDTPicker.Enabled = false;
			
			switch(state)
			{
				case Form_State.SelezioneTipoIns:
					
					this.form_state = Form_State.SelezioneTipoIns;
					
					this.tipologiaGBox.Visible = true;
					this.periodoGBox.Visible = false;
					this.opzioniGBox.Visible = false;
					
					this.annullaButton.Text = "Annulla";
					
					break;
				
				case Form_State.SelezionePeriodo:
					
					this.form_state = Form_State.SelezionePeriodo;

					this.tipologiaGBox.Visible = false;
					this.periodoGBox.Visible = true;
					this.opzioniGBox.Visible = false;

					this.annullaButton.Text = "Indietro";
					
					// The start and end pickers are editable only in "Periodo" mode. In month mode
					// they are derived from meseDTPicker.
					this.dataInizioDTPicker.Enabled = periodoRButton.Checked;
					this.dataFineDTPicker.Enabled = periodoRButton.Checked;
			
					this.ActiveControl = this.selezionaButton;
					
					break;
				
				case Form_State.SelezioneOpzioni:
					
					this.form_state = Form_State.SelezioneOpzioni;

					this.tipologiaGBox.Visible = false;
					this.periodoGBox.Visible = false;
					this.opzioniGBox.Visible = true;
			
					this.dataDTPicker.Enabled = true;
					this.dataScadenzaDTPicker.Enabled=true;
			
					this.ActiveControl = this.selezionaButton;
					
					break;
			}
        }
        #endregion

		#region Gestione eventi
        /// <summary>
        /// Steps back one page. On the first page it closes without touching
        /// tipoSelezionato.cancel.
        /// </summary>
        private void annullaButton_Click(object sender, System.EventArgs e)
        {
            switch(this.form_state)
			{
				case Form_State.SelezioneTipoIns:

					this.Close();
					
				break;

				case Form_State.SelezionePeriodo:

					// Resets the period to the current month. meseDTPicker is set first, because
					// its ValueChanged may rewrite the range, and the next two lines then override
					// it. For example, on day 17 of a 30-day month, AddDays(1-17) lands on day 1
					// and AddDays(30-17) lands on day 30. Both keep the current time of day.
					meseDTPicker.Value = DateTime.Now;
					dataInizioDTPicker.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day);
					dataFineDTPicker.Value = DateTime.Now.AddDays(DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month) - DateTime.Now.Day);

					formControl(Form_State.SelezioneTipoIns);

				break;

				case Form_State.SelezioneOpzioni:

					formControl(Form_State.SelezionePeriodo);

				break;
			}
        }

        /// <summary>
        /// The type is read from the radio buttons on every click. autoRButton is the fallback when
        /// none of the other three is checked.
        /// </summary>
        private void selezionaButton_Click(object sender, System.EventArgs e)
        {
            TipoInsDocFiscale tipo;

			if(adultoRButton.Checked)
				tipo = TipoInsDocFiscale.Adulto;
			else if(clienteRButton.Checked)
				tipo = TipoInsDocFiscale.Cliente;
			else if(bambinoRButton.Checked)
				tipo = TipoInsDocFiscale.Bambino;
			else
				tipo = TipoInsDocFiscale.Automatico;
			
			error.Clear();
			switch(this.form_state)
			{
				case Form_State.SelezioneTipoIns:
					
					// A ragione sociale must be chosen before leaving the first step.
					if(this.ragSocialiBox.getSelectedID()==null || this.ragSocialiBox.getSelectedID().Length==0)
					{
						MessageBox.Show(ResourceDocFiscali.saveRagSocialeObbligatoria,
						                titoloForm,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;
					}
					// Needs database to be set already.
					this.tipoSelezionato.ragSociale = new RagSocialiUtils.DatiRagSociale(this.ragSocialiBox.getSelectedID(),RagSocialiUtils.TipoDati.GenerazioneDF,this.database);
					
					tipoSelezionato.tipologia = tipo;
					tipoSelezionato.docFiscale = fatturaRButton.Checked?DocFiscale.Fattura:DocFiscale.Ricevuta;
					
					// This first call shows the period box before the values are restored. The
					// call at the end of the case re-applies the picker enabling after the radio
					// buttons have been changed below.
					formControl(Form_State.SelezionePeriodo);

					// "Documento vuoto" is offered only for Adulto and Cliente, and "Fino a oggi"
					// for every type except automatic generation.
					vuotoRButton.Visible = tipoSelezionato.tipologia==TipoInsDocFiscale.Adulto || tipoSelezionato.tipologia==TipoInsDocFiscale.Cliente;
					finoOggiRButton.Visible = !(tipoSelezionato.tipologia==TipoInsDocFiscale.Automatico);
					
					if (tipoSelezionato.tipologia == TipoInsDocFiscale.Automatico)
					{
						// carico solo il periodoRButton altrimenti quello di sotto mi cambierebbe l'opzione
						// e mi salverebbe un valore sbagliato
						periodoRButton.Checked = true;

						// Automatic generation keeps its own set of saved keys, with the Auto
						// suffix. A stored string is converted only if
						// ControlUtils.controlDateFormat accepts it.
						String x = OpzioniUtils.getValue("documentiFiscali","lastDataInizioAuto");
						if(x!=null && ControlUtils.controlDateFormat(x))
							dataInizioDTPicker.Value = Convert.ToDateTime(x);
						
						x = OpzioniUtils.getValue("documentiFiscali","lastDataFineAuto");
						if(x!=null && ControlUtils.controlDateFormat(x))
							dataFineDTPicker.Value = Convert.ToDateTime(x);
							

						// Switches to month mode when the range is exactly one calendar month.
						// This test matches only when the end is the last day of its month and the
						// start is day 1 of that month. For example, an end of 30 in a 30-day
						// month gives AddDays(-29), which is day 1. An end of 15 lands in the
						// previous month, so the test fails.
						if(dataInizioDTPicker.Value.CompareTo(dataFineDTPicker.Value.AddDays(1 - DateTime.DaysInMonth(dataFineDTPicker.Value.Year, dataFineDTPicker.Value.Month))) == 0)
						{
							// meseRButton is still unchecked here, so this only records meseFatt.
							// Checking meseRButton next recomputes the same range from this month.
							meseDTPicker.Value = dataInizioDTPicker.Value;
							meseRButton.Checked = true;
						}

						// "1" means checked, and a missing key counts as unchecked.
						arretratiCBox.Checked = (OpzioniUtils.getValue("documentiFiscali","lastArretratiAuto") ?? "") == "1";

						x = OpzioniUtils.getValue("documentiFiscali","lastDataAuto");
						if(x!=null && ControlUtils.controlDateFormat(x))
							dataDTPicker.Value = Convert.ToDateTime(x);
						
						x = OpzioniUtils.getValue("documentiFiscali","lastDataScadenzaAuto");
						// DateTime.MinValue stands for "no expiry date". Without a saved date, the
						// expiry defaults to the emission date plus 15 days, and the checkbox is
						// cleared.
						DateTime dataS = DateTime.MinValue;
						if(x!=null && ControlUtils.controlDateFormat(x))
							dataS = Convert.ToDateTime(x);
						dataScadCheckBox.Checked = dataS.CompareTo(DateTime.MinValue)!=0;
						dataScadenzaDTPicker.Value = dataS.CompareTo(DateTime.MinValue)!=0?dataS:dataDTPicker.Value.AddDays(15);

						
						// The starting number depends on the document type, the emission date and
						// the ragione sociale. For receipts, the number field is shown only when
						// dfNumRicevuteAbilitato is true.
						numeroUDown.Value = DocFiscaliUtils.getNumNuovoDocFiscale(this.tipoSelezionato.docFiscale,dataDTPicker.Value,tipoSelezionato.ragSociale.ragSocialeID,null,database);
						if(tipoSelezionato.docFiscale==DocFiscale.Ricevuta)
						{
							this.numeroTitoloLabel.Visible = this.numeroUDown.Visible = tipoSelezionato.ragSociale.dfNumRicevuteAbilitato;
						}
						else
						{
							this.numeroTitoloLabel.Visible = this.numeroUDown.Visible = true;
						}
					}
					else
					{
						// periodoRButton is checked before the saved dates are restored, so the
						// month test below can switch modes cleanly.
						periodoRButton.Checked = true;
						
						String x = OpzioniUtils.getValue("documentiFiscali","lastDataInizio");
						if(x!=null && ControlUtils.controlDateFormat(x))
							dataInizioDTPicker.Value = Convert.ToDateTime(x);

						x = OpzioniUtils.getValue("documentiFiscali","lastDataFine");
						if(x!=null && ControlUtils.controlDateFormat(x))
							dataFineDTPicker.Value = Convert.ToDateTime(x);

						if(dataInizioDTPicker.Value.CompareTo(dataFineDTPicker.Value.AddDays(1 - DateTime.DaysInMonth(dataFineDTPicker.Value.Year, dataFineDTPicker.Value.Month))) == 0)
						{
							meseDTPicker.Value = dataInizioDTPicker.Value;
							meseRButton.Checked = true;
						}

						arretratiCBox.Checked = (OpzioniUtils.getValue("documentiFiscali","lastArretrati") ?? "") == "1";
						// This pre-selects the empty document. Through
						// vuotoRButton_CheckedChanged, it also clears and disables arretratiCBox.
						if (tipoSelezionato.tipologia == TipoInsDocFiscale.Adulto || tipoSelezionato.tipologia == TipoInsDocFiscale.Cliente)
							vuotoRButton.Checked = true;
					}

					formControl(Form_State.SelezionePeriodo);
					
				break;
				
				
				case Form_State.SelezionePeriodo:
					
					// Rejects an inverted range, flagging the end picker and showing a message
					// box.
					if(this.dataInizioDTPicker.Value.CompareTo(this.dataFineDTPicker.Value)>0)
					{
						error.SetIconAlignment(this.dataFineDTPicker,ErrorIconAlignment.MiddleRight);
						error.SetError(this.dataFineDTPicker,"La data di fine non può precedere la data di inizio");

						MessageBox.Show(ResourceDocFiscali.docFiscaliDateControl,
						                titoloForm,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;
					}
					
					this.tipoSelezionato.docVuoto = vuotoRButton.Checked;
					// "Fino a oggi" replaces both ends of the range with the database's current
					// time, ignoring the pickers.
					this.tipoSelezionato.dataInizio = finoOggiRButton.Checked?this.database.getCurrentForcedTime():this.dataInizioDTPicker.Value;
					this.tipoSelezionato.dataFine = finoOggiRButton.Checked?this.database.getCurrentForcedTime():this.dataFineDTPicker.Value;
					this.tipoSelezionato.arretrati = arretratiCBox.Checked;

					// Only automatic generation needs the options step. The other types finish
					// here.
					if(tipoSelezionato.tipologia==TipoInsDocFiscale.Automatico)
					{
						formControl(Form_State.SelezioneOpzioni);
					}
					else
					{
						// Dates are saved as short date strings, which are read back through
						// controlDateFormat and Convert.ToDateTime.
						OpzioniUtils.setValue("documentiFiscali","lastDataInizio",this.dataInizioDTPicker.Value.ToShortDateString());
						OpzioniUtils.setValue("documentiFiscali","lastDataFine",this.dataFineDTPicker.Value.ToShortDateString());
						// non consideriamo le scelte fatte per i documenti vuoti e per quelli fino a oggi
						if (meseRButton.Checked || periodoRButton.Checked) 
							OpzioniUtils.setValue("documentiFiscali","lastArretrati",arretratiCBox.Checked ? "1" : "0");
						// This is the integer form that the constructor parses back into
						// TipoInsDocFiscale.
						OpzioniUtils.setValue("documentiFiscali","lastTipoIns",((Int32)tipo).ToString());
						
						// 0 for Fattura and 1 for Ricevuta, matching the constructor's check.
						OpzioniUtils.setValue("documentiFiscali","lastTipoDocIns",(fatturaRButton.Checked?0:1).ToString());
						
						// The flag is cleared only on successful completion, here and in the
						// options step.
						this.tipoSelezionato.cancel = false;
						this.Close();
					}
				break;
				
				case Form_State.SelezioneOpzioni:
					
					// An unchecked option maps to MinValue for the expiry date and to null for the
					// payment method and section.
					this.tipoSelezionato.data = dataDTPicker.Value;
					this.tipoSelezionato.dataScadenza = dataScadCheckBox.Checked?this.dataScadenzaDTPicker.Value:DateTime.MinValue;
					// numeroUDown's maximum of 1000000000 fits in an Int32, so the conversion
					// cannot overflow.
					this.tipoSelezionato.numero = Convert.ToInt32(this.numeroUDown.Value);
					this.tipoSelezionato.metodoPagDBValue = this.metodoPagCeBox.Checked?MetodiPagUtils.stringToDBValue(this.metodoPagCoBox.Text):null;
					// sezioneButton.Tag is reliable here, because sezioneAddButton_Click unchecks
					// sezioneCeBox whenever no section is chosen.
					this.tipoSelezionato.sezioneID = this.sezioneCeBox.Checked?this.sezioneButton.Tag.ToString():null;
					
					OpzioniUtils.setValue("documentiFiscali","lastDataInizioAuto",this.dataInizioDTPicker.Value.ToShortDateString());
					OpzioniUtils.setValue("documentiFiscali","lastDataFineAuto",this.dataFineDTPicker.Value.ToShortDateString());
					// non consideriamo le scelte fatte per i documenti vuoti e per quelli fino a oggi
					if (meseRButton.Checked || periodoRButton.Checked) 
						OpzioniUtils.setValue("documentiFiscali","lastArretratiAuto",arretratiCBox.Checked ? "1" : "0");
					OpzioniUtils.setValue("documentiFiscali","lastDataAuto",dataDTPicker.Value.ToShortDateString());
					// When there is no expiry date, MinValue is saved as a short date string.
					OpzioniUtils.setValue("documentiFiscali","lastDataScadenzaAuto",(dataScadCheckBox.Checked?dataScadenzaDTPicker.Value:DateTime.MinValue).ToShortDateString());

					OpzioniUtils.setValue("documentiFiscali","lastTipoIns",((Int32)tipo).ToString());
					
					OpzioniUtils.setValue("documentiFiscali","lastTipoDocIns",(fatturaRButton.Checked?0:1).ToString());
						
					this.tipoSelezionato.cancel = false;
					this.Close();
				break;
			}
        }
		
		void dataScadCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// dataScadNascondiLabel sits over the expiry picker and covers it while the box is
			// unchecked.
			this.dataScadNascondiLabel.Visible = !this.dataScadCheckBox.Checked;
		}
		
		/// <summary>
		/// The previous value of meseDTPicker. It lets the month handler detect a jump from month
		/// 12 to month 1, or from 1 to 12, that keeps the same year.
		/// </summary>
		private DateTime meseFatt = DateTime.MinValue;
		
		void meseDTPicker_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.meseRButton.Checked == false)
			{
				meseFatt = this.meseDTPicker.Value;
				return;
			}

			// If the month goes from 12 to 1 in the same year, the year is advanced by one. The
			// reverse jump moves it back by one. Any other change simply records the new value.
			if(meseFatt.Month == 12 & meseDTPicker.Value.Month == 1)
			{
				if(meseFatt.Year == meseDTPicker.Value.Year)
				{
					meseFatt = new DateTime(meseDTPicker.Value.Year+1, meseDTPicker.Value.Month, meseDTPicker.Value.Day);
					// Setting the value re-enters this handler. Because meseFatt was already
					// updated, the nested call takes the final else branch and recomputes the
					// range.
					meseDTPicker.Value = new DateTime(meseDTPicker.Value.Year+1, meseDTPicker.Value.Month, meseDTPicker.Value.Day);
					
				}
				else
				{
					meseFatt = meseDTPicker.Value;
				}
			}
			else if(meseFatt.Month == 1 & meseDTPicker.Value.Month == 12)
			{
				if(meseFatt.Year == meseDTPicker.Value.Year)
				{
					meseFatt = new DateTime(meseDTPicker.Value.Year-1, meseDTPicker.Value.Month, meseDTPicker.Value.Day);
					meseDTPicker.Value = new DateTime(meseDTPicker.Value.Year-1, meseDTPicker.Value.Month, meseDTPicker.Value.Day);
					
				}
				else
				{
					meseFatt = meseDTPicker.Value;
				}
				
			}
			
			else
			{
				meseFatt = meseDTPicker.Value;
			}
			
			// The range is always the whole selected month, from day 1 to DaysInMonth.
			this.dataInizioDTPicker.Value = new DateTime(meseDTPicker.Value.Year, meseDTPicker.Value.Month, 1);
			this.dataFineDTPicker.Value = new DateTime(meseDTPicker.Value.Year, meseDTPicker.Value.Month, DateTime.DaysInMonth(meseDTPicker.Value.Year, meseDTPicker.Value.Month));
		}

		/// <summary>
		/// This does not inspect Checked, so it also runs when the button is cleared. The month and
		/// period handlers treat a disabled arretratiCBox as the cue to restore the saved choice.
		/// </summary>
		void finoOggiRButton_CheckedChanged(object sender, EventArgs e)
		{
			arretratiCBox.Checked = true;
			arretratiCBox.Enabled = false;
		}
		
		void vuotoRButton_CheckedChanged(object sender, EventArgs e)
		{
			// Empty documents never include arrears, so the box is forced off and locked.
			arretratiCBox.Checked = false;
			arretratiCBox.Enabled = false;
		}
		
        void meseRButton_CheckedChanged(object sender, System.EventArgs e)
        {
			meseNascondiLabel.Visible = !this.meseRButton.Checked;
			meseDTPicker.Enabled = meseRButton.Checked;	

			// A disabled box means the user is coming from "vuoto" or "fino a oggi". The saved
			// choice is restored from the key for the current type, which requires tipoSelezionato
			// to be set.
			if (meseRButton.Checked && !arretratiCBox.Enabled)
			{
				arretratiCBox.Enabled = true;
				arretratiCBox.Checked = tipoSelezionato.tipologia == TipoInsDocFiscale.Automatico ?
					(OpzioniUtils.getValue("documentiFiscali","lastArretratiAuto") ?? "") == "1" :
					(OpzioniUtils.getValue("documentiFiscali","lastArretrati") ?? "") == "1";
			}

			if (meseRButton.Checked)
			{
				this.dataInizioDTPicker.Value = new DateTime(meseDTPicker.Value.Year, meseDTPicker.Value.Month, 1);
				this.dataFineDTPicker.Value = new DateTime(meseDTPicker.Value.Year, meseDTPicker.Value.Month, DateTime.DaysInMonth(meseDTPicker.Value.Year, meseDTPicker.Value.Month));
			}
        }

        private void periodoRButton_CheckedChanged(object sender, System.EventArgs e)
        {
			this.dataInizioDTPicker.Enabled = this.periodoRButton.Checked;
			this.dataFineDTPicker.Enabled = this.periodoRButton.Checked;	

			// This is the same restore rule as in month mode.
			if (periodoRButton.Checked && !arretratiCBox.Enabled)
			{
				arretratiCBox.Enabled = true;
				arretratiCBox.Checked = tipoSelezionato.tipologia == TipoInsDocFiscale.Automatico ?
					(OpzioniUtils.getValue("documentiFiscali","lastArretratiAuto") ?? "") == "1" :
					(OpzioniUtils.getValue("documentiFiscali","lastArretrati") ?? "") == "1";
			}
        }
		
		private void metodoPagCeBox_CheckedChanged(object sender, EventArgs e)
		{
			metodoPagCoBox.Enabled = metodoPagCeBox.Checked;
		}
		
		private void sezioneCeBox_CheckedChanged(object sender, EventArgs e)
		{
			// Checking the box without a chosen section opens the section picker. The return skips
			// enabling here, because sezioneAddButton_Click either unchecks the box, which
			// re-enters this handler and disables the buttons, or sezione_selezionaId enables
			// them.
			if(sezioneCeBox.Checked)
			{
				if(sezioneButton.Tag==null || sezioneButton.Tag.ToString().Length==0)
				{
					// richiamo l'evento del click sul tasto "aggiungi" per far comparire la lista delle sezioni
					this.sezioneAddButton_Click(null,null);
					// se non e' stato selezionato nulla interrompe l'evento dopo aver fatto uscire la lista delle sezioni
					// in caso contrario esegue l'event normalmente partendo da questa posizione
					// evitando di riselezionare
					return;
				}
			}
			
			sezioneButton.Enabled = sezioneCeBox.Checked;
			sezioneAddButton.Enabled = sezioneCeBox.Checked;
		}
		
		private void sezioneAddButton_Click(object sender, EventArgs e)
		{
			// A modal section picker. The choice arrives through the selezionaId event before
			// ShowDialog returns.
			SezioniSelect sez = new SezioniSelect();
			sez.setDatabase(database);
			
			sez.selezionaId += new EventHandler(this.sezione_selezionaId);
			sez.ShowDialog();
			
			// An empty Tag means nothing was picked, so the choice is undone. A Tag left from an
			// earlier pick survives a cancelled dialog.
			if(sezioneButton.Tag==null || sezioneButton.Tag.ToString().Length==0)
			{
				// se non e' stata selezionata una sezina annullo anche la scelta
				sezioneButton.Text = "";
				sezioneCeBox.Checked = false;
			}
		}

		private void sezione_selezionaId(object sender, EventArgs e)
		{
			// The picker's handler stores the id in Tag and the name in Text, then closes the
			// picker window passed in the arguments.
			SelectEventArgs args = (SelectEventArgs)e;
			
			this.sezioneButton.Tag = args.id;
			this.sezioneButton.Text = args.name;
			
			this.sezioneButton.Enabled = sezioneCeBox.Checked;
			this.sezioneAddButton.Enabled = sezioneCeBox.Checked;
			
			args.window.Close();
		}
		
		void dataDTPicker_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps the expiry date on or after the emission date. The starting number is reloaded
			// only on the options step, because it depends on the emission date and ragSociale.
			if(this.dataScadenzaDTPicker.Value<this.dataDTPicker.Value)
				this.dataScadenzaDTPicker.Value = this.dataDTPicker.Value;
			if(form_state==Form_State.SelezioneOpzioni)
				numeroUDown.Value = DocFiscaliUtils.getNumNuovoDocFiscale(this.tipoSelezionato.docFiscale,dataDTPicker.Value,tipoSelezionato.ragSociale.ragSocialeID,null,database);
		}
		
		void dataScadenzaDTPicker_ValueChanged(object sender, System.EventArgs e)
		{
			// The mirror rule: an expiry date earlier than the emission date pulls the emission
			// date back.
			if(this.dataDTPicker.Value>this.dataScadenzaDTPicker.Value)
				this.dataDTPicker.Value = this.dataScadenzaDTPicker.Value;
		}
		
		void dataInizioDTPicker_ValueChanged(object sender, System.EventArgs e)
		{
			// These paired handlers keep start on or before end. Each adjustment fires the other
			// handler, but by then its condition is false, so they do not loop.
			if(this.dataFineDTPicker.Value<this.dataInizioDTPicker.Value)
				this.dataFineDTPicker.Value = this.dataInizioDTPicker.Value;
		}
		
		void dataFineDTPicker_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.dataInizioDTPicker.Value>this.dataFineDTPicker.Value)
				this.dataInizioDTPicker.Value = this.dataFineDTPicker.Value;
		}
		
		void ragSocialiBox_EnabledChanged(object sender, EventArgs e)
		{
			// When the ragione sociale box is disabled, its label and box are hidden and
			// tipologiaPanel moves up from y 81 to y 32 to fill the gap.
			this.ragSocialeTitoloLabel.Visible = this.ragSocialiBox.Enabled;
			this.ragSocialiBox.Visible = this.ragSocialiBox.Enabled;
			if(this.ragSocialiBox.Enabled)
			{
				this.tipologiaPanel.Location = new Point(225,81);
			}
			else
			{
				this.tipologiaPanel.Location = new Point(225,32);
			}
		}
		#endregion
		
        private void meseDTPicker_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void meseDTPicker_KeyUp(object sender, KeyEventArgs e)
        {
        }
	}
}
