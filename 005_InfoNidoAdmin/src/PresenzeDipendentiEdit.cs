/*
 * Edits one employee's attendance for one day. That covers the clock-in/clock-out pairs stored in
 * presenzeDipendenti and an XML sheet in fogliPresenzeDipendenti, which holds corrections,
 * justifications and the ordinary and excess hour totals. The caller must call setDatabase and
 * setDateAdulto before the form loads, because PresenzeDipendentiEdit_Load queries both tables for
 * that adult and date to fill the two grids and the total boxes. A correction to a punch is kept
 * in hidden grid columns beside the original time, which is then shown struck through with the new
 * time painted next to it. The insert and insertTimbrature flags track unsaved edits.
 * salvaModifiche validates everything, then deletes and rewrites the day's rows in both tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;
using InfoAsiloComponents;
using MySql.Data.MySqlClient;

namespace InfoNido_Admin
{
	public class PresenzeDipendentiEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.Button indietroButton;
	
		private System.Windows.Forms.Button salvaButton;
	
		private System.Windows.Forms.GroupBox timbratureGroupBox;
		private System.Windows.Forms.GroupBox giustificazioniGroupBox;
		private System.Windows.Forms.GroupBox totaliGroupBox;

		private System.Windows.Forms.DataGridView timbrature;
		private System.Windows.Forms.DataGridView giustificazioni;
		private System.Windows.Forms.Button cancellaGiustificazioneButton;
		private System.Windows.Forms.Button aggiungiGiustificazioneButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Time editor for the correction of the selected Entrata or Uscita cell; corr_ValueChanged
		/// copies its text into the hidden corrEntrata or corrUscita column of that row.
		/// </summary>
		private TimeBox corr;

		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox corrNote;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cancellaTimbraturaButton;
		private System.Windows.Forms.Button aggiungiTimbraturaButton;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// When checked, the selected entry or exit is marked hidden ("1" in delEntrata or
		/// delUscita) and corr is disabled.
		/// </summary>
		private System.Windows.Forms.CheckBox corrDel;
		/// <summary>
		/// Column layout relied on by index elsewhere: 0 keyEntrata holds the stored entry time as
		/// hh:mm:ss and links XML corrections to the punch; 1 Entrata is the visible hh:mm; 2
		/// inManuale is "0" for automatic punches; 3 corrEntrata holds a correction or is empty; 4
		/// holds its note; 5 delEntrata is "1" when hidden. Columns 6 to 11 repeat this layout for
		/// the exit, with Uscita at index 7.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn keyEntrata;
		private System.Windows.Forms.DataGridViewTextBoxColumn Entrata;
		private System.Windows.Forms.DataGridViewTextBoxColumn inManuale;
		private System.Windows.Forms.DataGridViewTextBoxColumn corrEntrata;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteCorrEntrata;
		private System.Windows.Forms.DataGridViewTextBoxColumn delEntrata;
		private System.Windows.Forms.DataGridViewTextBoxColumn keyUscita;
		private System.Windows.Forms.DataGridViewTextBoxColumn Uscita;
		private System.Windows.Forms.DataGridViewTextBoxColumn outManuale;
		private System.Windows.Forms.DataGridViewTextBoxColumn corrUscita;
		private System.Windows.Forms.DataGridViewTextBoxColumn noteCorrUscita;
		private System.Windows.Forms.DataGridViewTextBoxColumn delUscita;
		/// <summary>
		/// Combo column whose items and cell values are GiustificazioneTipo instances rather than
		/// strings; a cell still holds the string "" until a type is picked.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn Tipo;
		private System.Windows.Forms.DataGridViewTextBoxColumn Ore;

		/// <summary>
		/// Set through setDatabase and setDateAdulto before the form loads; every query and save
		/// uses them.
		/// </summary>
		private InfoNidoDB database;
		private DateTime currDate;
		private string currAdultoId;
		/// <summary>
		/// insert means there is something unsaved; insertTimbrature means the punches changed,
		/// which makes salvaButton_Click offer to recompute ordinary hours.
		/// </summary>
		private bool insert, insertTimbrature;
		private System.Windows.Forms.Button gestioneTipiGiustButton;
		private System.Windows.Forms.Button calcOreOrdinarieButton;
		/// <summary>
		/// Carries the grid-level and total-box messages set by salvaModifiche. errorCorr is kept
		/// separate so timbrature_SelectionChanged can clear its own marker without touching these.
		/// </summary>
		private ErrorProvider error;
		private ErrorProvider errorCorr;
		/// <summary>
		/// The Uscita cell that failed the "correction of an empty exit" check;
		/// timbrature_SelectionChanged puts the errorCorr marker back on corr whenever this cell is
		/// selected. Reset at the start of each save.
		/// </summary>
		private DataGridViewCell errorCorrCell;
		/// <summary>
		/// Daily totals as hh:mm text; both are saved in the XML sheet and may be left empty.
		/// </summary>
		private TimeBox totOrdinarie;
		private TimeBox totEccedenti;

		/// <summary>
		/// Justification type made of a name and a code. Lookups elsewhere treat two instances as
		/// the same type only when both nome and codice are equal, comparing the fields rather than
		/// the references.
		/// </summary>
		private class GiustificazioneTipo
		{
			public string nome;
			public string codice;

			public GiustificazioneTipo(string n, string c)
			{
				nome = n;
				codice = c;
			}

			/// <summary>
			/// Expects the name at index 0 and the code at index 1, the order
			/// TipiUtils.giustificazioniToStringArray is read with at every call site.
			/// </summary>
			public GiustificazioneTipo(string[] s)
			{
				nome = s[0];
				codice = s[1];
			}

			/// <summary>
			/// Display text for the combo, e.g. nome "Ferie" and codice "F" give "(F) Ferie".
			/// Because of the parentheses the result is never empty, which salvaModifiche relies on
			/// to tell a chosen type from the "" placeholder.
			/// </summary>
			public override string ToString()
			{
				return "(" + codice + ") " + nome;
			}

			// serve per essere caricati come oggetti nella combo box
			public string CodiceNome
			{
				get
				{
					return ToString();
				}
			}

			/// <summary>
			/// Used as the combo ValueMember so the cell value is the instance itself and can be
			/// cast back to read codice and nome.
			/// </summary>
			public GiustificazioneTipo Self
			{
				get
				{
					return this;
				}
			}
		}

		/// <summary>
		/// OK means everything was written. BLOCK means a validation failed before any database
		/// write and the form stays open. ERROR means a database call failed, after which both
		/// callers close the form.
		/// </summary>
		private enum Save_Result
		{
			OK,
			BLOCK,
			ERROR
		}
	
		public PresenzeDipendentiEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both providers never blink. errorCorrCell starts null so no correction cell is
			// flagged until a save fails on one.
			error = new ErrorProvider();
			error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			errorCorr = new ErrorProvider();
			errorCorr.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			errorCorrCell = null;

			ToolTip toolTip1 = new ToolTip();

			toolTip1.IsBalloon = false;
			toolTip1.ToolTipIcon = ToolTipIcon.None;

			// Set up the ToolTip text for the buttons.
			toolTip1.SetToolTip(this.aggiungiTimbraturaButton, "Aggiungi nuova timbratura manuale");
			toolTip1.SetToolTip(this.cancellaTimbraturaButton, "Cancella timratura selezionata");
			toolTip1.SetToolTip(this.aggiungiGiustificazioneButton, "Aggiungi nuova giustificazione");
			toolTip1.SetToolTip(this.cancellaGiustificazioneButton, "Cancella giustificazione selezionata");
			toolTip1.SetToolTip(this.gestioneTipiGiustButton, "Modifica elenco Giustificazioni");
			toolTip1.SetToolTip(this.salvaButton, "Salva modifiche");
			toolTip1.SetToolTip(this.indietroButton, "Torna indietro");
			toolTip1.SetToolTip(this.corrDel, "Nascondi timbratura selezionata");
			toolTip1.SetToolTip(this.calcOreOrdinarieButton, "Calcola ore ordinarie");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresenzeDipendentiEdit));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.indietroButton = new System.Windows.Forms.Button();
			this.salvaButton = new System.Windows.Forms.Button();
			this.timbratureGroupBox = new System.Windows.Forms.GroupBox();
			this.corr = new InfoAsiloComponents.TimeBox();
			this.label5 = new System.Windows.Forms.Label();
			this.corrDel = new System.Windows.Forms.CheckBox();
			this.cancellaTimbraturaButton = new System.Windows.Forms.Button();
			this.aggiungiTimbraturaButton = new System.Windows.Forms.Button();
			this.corrNote = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.timbrature = new System.Windows.Forms.DataGridView();
			this.keyEntrata = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Entrata = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.inManuale = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.corrEntrata = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.noteCorrEntrata = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.delEntrata = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.keyUscita = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Uscita = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.outManuale = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.corrUscita = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.noteCorrUscita = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.delUscita = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.giustificazioniGroupBox = new System.Windows.Forms.GroupBox();
			this.gestioneTipiGiustButton = new System.Windows.Forms.Button();
			this.cancellaGiustificazioneButton = new System.Windows.Forms.Button();
			this.aggiungiGiustificazioneButton = new System.Windows.Forms.Button();
			this.giustificazioni = new System.Windows.Forms.DataGridView();
			this.Tipo = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Ore = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.totaliGroupBox = new System.Windows.Forms.GroupBox();
			this.totEccedenti = new InfoAsiloComponents.TimeBox();
			this.totOrdinarie = new InfoAsiloComponents.TimeBox();
			this.calcOreOrdinarieButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.timbratureGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timbrature)).BeginInit();
			this.giustificazioniGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.giustificazioni)).BeginInit();
			this.totaliGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// indietroButton
			// 
			this.indietroButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.indietroButton.AutoSize = true;
			this.indietroButton.Image = ((System.Drawing.Image)(resources.GetObject("indietroButton.Image")));
			this.indietroButton.Location = new System.Drawing.Point(457, 315);
			this.indietroButton.Name = "indietroButton";
			this.indietroButton.Size = new System.Drawing.Size(74, 30);
			this.indietroButton.TabIndex = 51;
			this.indietroButton.Text = "Indietro";
			this.indietroButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.indietroButton.UseVisualStyleBackColor = true;
			this.indietroButton.Click += new System.EventHandler(this.indietroButton_Click);
			// 
			// salvaButton
			// 
			this.salvaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.salvaButton.AutoSize = true;
			this.salvaButton.Image = ((System.Drawing.Image)(resources.GetObject("salvaButton.Image")));
			this.salvaButton.Location = new System.Drawing.Point(378, 315);
			this.salvaButton.Name = "salvaButton";
			this.salvaButton.Size = new System.Drawing.Size(73, 30);
			this.salvaButton.TabIndex = 50;
			this.salvaButton.Text = "Salva";
			this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.salvaButton.UseVisualStyleBackColor = true;
			this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
			// 
			// timbratureGroupBox
			// 
			this.timbratureGroupBox.Controls.Add(this.corr);
			this.timbratureGroupBox.Controls.Add(this.label5);
			this.timbratureGroupBox.Controls.Add(this.corrDel);
			this.timbratureGroupBox.Controls.Add(this.cancellaTimbraturaButton);
			this.timbratureGroupBox.Controls.Add(this.aggiungiTimbraturaButton);
			this.timbratureGroupBox.Controls.Add(this.corrNote);
			this.timbratureGroupBox.Controls.Add(this.label4);
			this.timbratureGroupBox.Controls.Add(this.label3);
			this.timbratureGroupBox.Controls.Add(this.label23);
			this.timbratureGroupBox.Controls.Add(this.label27);
			this.timbratureGroupBox.Controls.Add(this.label28);
			this.timbratureGroupBox.Controls.Add(this.timbrature);
			this.timbratureGroupBox.Location = new System.Drawing.Point(12, 12);
			this.timbratureGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.timbratureGroupBox.Name = "timbratureGroupBox";
			this.timbratureGroupBox.Padding = new System.Windows.Forms.Padding(12, 9, 9, 9);
			this.timbratureGroupBox.Size = new System.Drawing.Size(252, 288);
			this.timbratureGroupBox.TabIndex = 52;
			this.timbratureGroupBox.TabStop = false;
			this.timbratureGroupBox.Text = " Modifica timbrature ";
			// 
			// corr
			// 
			this.corr.CustomFormat = "HH:mm";
			this.corr.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.corr.Location = new System.Drawing.Point(87, 208);
			this.corr.Name = "corr";
			this.corr.ReadOnly = false;
			this.corr.ShowUpDown = true;
			this.corr.Size = new System.Drawing.Size(59, 20);
			this.corr.TabIndex = 64;
			this.corr.ValueChanged += new System.EventHandler(this.corr_ValueChanged);
			this.corr.Leave += new System.EventHandler(this.corr_Leave);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 258);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 13);
			this.label5.TabIndex = 70;
			this.label5.Text = "Nascondi:";
			// 
			// corrDel
			// 
			this.corrDel.AutoSize = true;
			this.corrDel.Location = new System.Drawing.Point(87, 260);
			this.corrDel.Name = "corrDel";
			this.corrDel.Size = new System.Drawing.Size(15, 14);
			this.corrDel.TabIndex = 69;
			this.corrDel.UseVisualStyleBackColor = true;
			this.corrDel.CheckedChanged += new System.EventHandler(this.corrDel_CheckedChanged);
			// 
			// cancellaTimbraturaButton
			// 
			this.cancellaTimbraturaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cancellaTimbraturaButton.AutoSize = true;
			this.cancellaTimbraturaButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaTimbraturaButton.Image")));
			this.cancellaTimbraturaButton.Location = new System.Drawing.Point(218, 50);
			this.cancellaTimbraturaButton.Name = "cancellaTimbraturaButton";
			this.cancellaTimbraturaButton.Size = new System.Drawing.Size(22, 22);
			this.cancellaTimbraturaButton.TabIndex = 67;
			this.cancellaTimbraturaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cancellaTimbraturaButton.UseVisualStyleBackColor = true;
			this.cancellaTimbraturaButton.Click += new System.EventHandler(this.cancellaTimbraturaButton_Click);
			// 
			// aggiungiTimbraturaButton
			// 
			this.aggiungiTimbraturaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.aggiungiTimbraturaButton.AutoSize = true;
			this.aggiungiTimbraturaButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiTimbraturaButton.Image")));
			this.aggiungiTimbraturaButton.Location = new System.Drawing.Point(218, 22);
			this.aggiungiTimbraturaButton.Name = "aggiungiTimbraturaButton";
			this.aggiungiTimbraturaButton.Size = new System.Drawing.Size(22, 22);
			this.aggiungiTimbraturaButton.TabIndex = 66;
			this.aggiungiTimbraturaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aggiungiTimbraturaButton.UseVisualStyleBackColor = true;
			this.aggiungiTimbraturaButton.Click += new System.EventHandler(this.aggiungiTimbraturaButton_Click);
			// 
			// corrNote
			// 
			this.corrNote.Location = new System.Drawing.Point(87, 234);
			this.corrNote.MaxLength = 250;
			this.corrNote.Name = "corrNote";
			this.corrNote.Size = new System.Drawing.Size(152, 20);
			this.corrNote.TabIndex = 65;
			this.corrNote.TextChanged += new System.EventHandler(this.corrNote_TextChanged);
			this.corrNote.Leave += new System.EventHandler(this.corrNote_Leave);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 237);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(33, 13);
			this.label4.TabIndex = 64;
			this.label4.Text = "Note:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 211);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(71, 13);
			this.label3.TabIndex = 62;
			this.label3.Text = "Nuovo orario:";
			// 
			// label23
			// 
			this.label23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label23.Location = new System.Drawing.Point(196, 187);
			this.label23.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(43, 2);
			this.label23.TabIndex = 61;
			// 
			// label27
			// 
			this.label27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label27.Location = new System.Drawing.Point(15, 187);
			this.label27.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(43, 2);
			this.label27.TabIndex = 60;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label28.Location = new System.Drawing.Point(56, 181);
			this.label28.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(142, 13);
			this.label28.TabIndex = 59;
			this.label28.Text = "Correzione orario selezionato";
			// 
			// timbrature
			// 
			this.timbrature.AllowUserToAddRows = false;
			this.timbrature.AllowUserToDeleteRows = false;
			this.timbrature.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.timbrature.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.timbrature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.timbrature.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.timbrature.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.timbrature.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.timbrature.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.timbrature.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.timbrature.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.timbrature.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.keyEntrata,
				this.Entrata,
				this.inManuale,
				this.corrEntrata,
				this.noteCorrEntrata,
				this.delEntrata,
				this.keyUscita,
				this.Uscita,
				this.outManuale,
				this.corrUscita,
				this.noteCorrUscita,
				this.delUscita});
			this.timbrature.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.timbrature.Location = new System.Drawing.Point(15, 22);
			this.timbrature.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.timbrature.MultiSelect = false;
			this.timbrature.Name = "timbrature";
			this.timbrature.RowHeadersVisible = false;
			this.timbrature.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.timbrature.Size = new System.Drawing.Size(197, 140);
			this.timbrature.TabIndex = 27;
			this.timbrature.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.timbrature_CellValidated);
			this.timbrature.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.timbrature_CellValueChanged);
			this.timbrature.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.timbrature_RowPostPaint);
			this.timbrature.SelectionChanged += new System.EventHandler(this.timbrature_SelectionChanged);
			// 
			// keyEntrata
			// 
			this.keyEntrata.HeaderText = "keyEntrata";
			this.keyEntrata.Name = "keyEntrata";
			this.keyEntrata.Visible = false;
			// 
			// Entrata
			// 
			this.Entrata.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Entrata.HeaderText = "Entrata";
			this.Entrata.MinimumWidth = 50;
			this.Entrata.Name = "Entrata";
			// 
			// inManuale
			// 
			this.inManuale.HeaderText = "inManuale";
			this.inManuale.Name = "inManuale";
			this.inManuale.Visible = false;
			// 
			// corrEntrata
			// 
			this.corrEntrata.HeaderText = "corrEntrata";
			this.corrEntrata.Name = "corrEntrata";
			this.corrEntrata.Visible = false;
			// 
			// noteCorrEntrata
			// 
			this.noteCorrEntrata.HeaderText = "noteCorrEntrata";
			this.noteCorrEntrata.Name = "noteCorrEntrata";
			this.noteCorrEntrata.Visible = false;
			// 
			// delEntrata
			// 
			this.delEntrata.HeaderText = "delEntrata";
			this.delEntrata.Name = "delEntrata";
			this.delEntrata.Visible = false;
			// 
			// keyUscita
			// 
			this.keyUscita.HeaderText = "keyUscita";
			this.keyUscita.Name = "keyUscita";
			this.keyUscita.Visible = false;
			// 
			// Uscita
			// 
			this.Uscita.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Uscita.HeaderText = "Uscita";
			this.Uscita.MinimumWidth = 50;
			this.Uscita.Name = "Uscita";
			// 
			// outManuale
			// 
			this.outManuale.HeaderText = "outManuale";
			this.outManuale.Name = "outManuale";
			this.outManuale.Visible = false;
			// 
			// corrUscita
			// 
			this.corrUscita.HeaderText = "corrUscita";
			this.corrUscita.Name = "corrUscita";
			this.corrUscita.Visible = false;
			// 
			// noteCorrUscita
			// 
			this.noteCorrUscita.HeaderText = "noteCorrUscita";
			this.noteCorrUscita.Name = "noteCorrUscita";
			this.noteCorrUscita.Visible = false;
			// 
			// delUscita
			// 
			this.delUscita.HeaderText = "delUscita";
			this.delUscita.Name = "delUscita";
			this.delUscita.Visible = false;
			// 
			// giustificazioniGroupBox
			// 
			this.giustificazioniGroupBox.Controls.Add(this.gestioneTipiGiustButton);
			this.giustificazioniGroupBox.Controls.Add(this.cancellaGiustificazioneButton);
			this.giustificazioniGroupBox.Controls.Add(this.aggiungiGiustificazioneButton);
			this.giustificazioniGroupBox.Controls.Add(this.giustificazioni);
			this.giustificazioniGroupBox.Location = new System.Drawing.Point(273, 12);
			this.giustificazioniGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.giustificazioniGroupBox.Name = "giustificazioniGroupBox";
			this.giustificazioniGroupBox.Padding = new System.Windows.Forms.Padding(9);
			this.giustificazioniGroupBox.Size = new System.Drawing.Size(258, 198);
			this.giustificazioniGroupBox.TabIndex = 53;
			this.giustificazioniGroupBox.TabStop = false;
			this.giustificazioniGroupBox.Text = " Inserimento giustificazioni ";
			// 
			// gestioneTipiGiustButton
			// 
			this.gestioneTipiGiustButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gestioneTipiGiustButton.Image = global::InfoNido_Admin.Properties.Resources.Giustificazioni_smallp;
			this.gestioneTipiGiustButton.Location = new System.Drawing.Point(224, 78);
			this.gestioneTipiGiustButton.Name = "gestioneTipiGiustButton";
			this.gestioneTipiGiustButton.Size = new System.Drawing.Size(22, 22);
			this.gestioneTipiGiustButton.TabIndex = 33;
			this.gestioneTipiGiustButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.gestioneTipiGiustButton.UseVisualStyleBackColor = true;
			this.gestioneTipiGiustButton.Click += new System.EventHandler(this.gestioneTipiGiustButton_Click);
			// 
			// cancellaGiustificazioneButton
			// 
			this.cancellaGiustificazioneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cancellaGiustificazioneButton.AutoSize = true;
			this.cancellaGiustificazioneButton.Image = ((System.Drawing.Image)(resources.GetObject("cancellaGiustificazioneButton.Image")));
			this.cancellaGiustificazioneButton.Location = new System.Drawing.Point(224, 50);
			this.cancellaGiustificazioneButton.Name = "cancellaGiustificazioneButton";
			this.cancellaGiustificazioneButton.Size = new System.Drawing.Size(22, 22);
			this.cancellaGiustificazioneButton.TabIndex = 32;
			this.cancellaGiustificazioneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cancellaGiustificazioneButton.UseVisualStyleBackColor = true;
			this.cancellaGiustificazioneButton.Click += new System.EventHandler(this.cancellaGiustificazioneButton_Click);
			// 
			// aggiungiGiustificazioneButton
			// 
			this.aggiungiGiustificazioneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.aggiungiGiustificazioneButton.AutoSize = true;
			this.aggiungiGiustificazioneButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiGiustificazioneButton.Image")));
			this.aggiungiGiustificazioneButton.Location = new System.Drawing.Point(224, 22);
			this.aggiungiGiustificazioneButton.Name = "aggiungiGiustificazioneButton";
			this.aggiungiGiustificazioneButton.Size = new System.Drawing.Size(22, 22);
			this.aggiungiGiustificazioneButton.TabIndex = 31;
			this.aggiungiGiustificazioneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aggiungiGiustificazioneButton.UseVisualStyleBackColor = true;
			this.aggiungiGiustificazioneButton.Click += new System.EventHandler(this.aggiungiGiustificazioneButton_Click);
			// 
			// giustificazioni
			// 
			this.giustificazioni.AllowUserToAddRows = false;
			this.giustificazioni.AllowUserToDeleteRows = false;
			this.giustificazioni.AllowUserToResizeRows = false;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.giustificazioni.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
			this.giustificazioni.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.giustificazioni.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.giustificazioni.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.giustificazioni.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.giustificazioni.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.giustificazioni.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.giustificazioni.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.giustificazioni.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.Tipo,
				this.Ore});
			this.giustificazioni.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.giustificazioni.Location = new System.Drawing.Point(12, 22);
			this.giustificazioni.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.giustificazioni.MultiSelect = false;
			this.giustificazioni.Name = "giustificazioni";
			this.giustificazioni.RowHeadersVisible = false;
			this.giustificazioni.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.giustificazioni.Size = new System.Drawing.Size(206, 161);
			this.giustificazioni.TabIndex = 28;
			this.giustificazioni.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.boxes_EditingControlShowing);
			// 
			// Tipo
			// 
			this.Tipo.AutoComplete = false;
			this.Tipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Tipo.FillWeight = 75F;
			this.Tipo.HeaderText = "Tipo";
			this.Tipo.Name = "Tipo";
			this.Tipo.Width = 153;
			// 
			// Ore
			// 
			this.Ore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Ore.FillWeight = 25F;
			this.Ore.HeaderText = "Ore";
			this.Ore.Name = "Ore";
			// 
			// totaliGroupBox
			// 
			this.totaliGroupBox.Controls.Add(this.totEccedenti);
			this.totaliGroupBox.Controls.Add(this.totOrdinarie);
			this.totaliGroupBox.Controls.Add(this.calcOreOrdinarieButton);
			this.totaliGroupBox.Controls.Add(this.label2);
			this.totaliGroupBox.Controls.Add(this.label1);
			this.totaliGroupBox.Location = new System.Drawing.Point(273, 216);
			this.totaliGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.totaliGroupBox.Name = "totaliGroupBox";
			this.totaliGroupBox.Padding = new System.Windows.Forms.Padding(9, 12, 9, 9);
			this.totaliGroupBox.Size = new System.Drawing.Size(258, 84);
			this.totaliGroupBox.TabIndex = 54;
			this.totaliGroupBox.TabStop = false;
			this.totaliGroupBox.Text = " Modifica totali ";
			// 
			// totEccedenti
			// 
			this.totEccedenti.CustomFormat = " ";
			this.totEccedenti.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.totEccedenti.Location = new System.Drawing.Point(92, 50);
			this.totEccedenti.Name = "totEccedenti";
			this.totEccedenti.ReadOnly = false;
			this.totEccedenti.ShowUpDown = true;
			this.totEccedenti.Size = new System.Drawing.Size(67, 20);
			this.totEccedenti.TabIndex = 35;
			this.totEccedenti.ValueChanged += new System.EventHandler(this.timeBox_ValueChanged);
			// 
			// totOrdinarie
			// 
			this.totOrdinarie.CustomFormat = " ";
			this.totOrdinarie.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.totOrdinarie.Location = new System.Drawing.Point(92, 24);
			this.totOrdinarie.Name = "totOrdinarie";
			this.totOrdinarie.ReadOnly = false;
			this.totOrdinarie.ShowUpDown = true;
			this.totOrdinarie.Size = new System.Drawing.Size(67, 20);
			this.totOrdinarie.TabIndex = 34;
			this.totOrdinarie.ValueChanged += new System.EventHandler(this.timeBox_ValueChanged);
			// 
			// calcOreOrdinarieButton
			// 
			this.calcOreOrdinarieButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.calcOreOrdinarieButton.AutoSize = true;
			this.calcOreOrdinarieButton.Image = global::InfoNido_Admin.Properties.Resources.Edit_normal;
			this.calcOreOrdinarieButton.Location = new System.Drawing.Point(165, 23);
			this.calcOreOrdinarieButton.Name = "calcOreOrdinarieButton";
			this.calcOreOrdinarieButton.Size = new System.Drawing.Size(22, 23);
			this.calcOreOrdinarieButton.TabIndex = 36;
			this.calcOreOrdinarieButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.calcOreOrdinarieButton.UseVisualStyleBackColor = true;
			this.calcOreOrdinarieButton.Click += new System.EventHandler(this.calcOreOrdinarieButton_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Ore eccedenti:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Ore ordinarie:";
			// 
			// PresenzeDipendentiEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(543, 357);
			this.Controls.Add(this.totaliGroupBox);
			this.Controls.Add(this.giustificazioniGroupBox);
			this.Controls.Add(this.timbratureGroupBox);
			this.Controls.Add(this.indietroButton);
			this.Controls.Add(this.salvaButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PresenzeDipendentiEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modifica presenze";
			this.Load += new System.EventHandler(this.PresenzeDipendentiEdit_Load);
			this.timbratureGroupBox.ResumeLayout(false);
			this.timbratureGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timbrature)).EndInit();
			this.giustificazioniGroupBox.ResumeLayout(false);
			this.giustificazioniGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.giustificazioni)).EndInit();
			this.totaliGroupBox.ResumeLayout(false);
			this.totaliGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Must be called before the form is shown, since PresenzeDipendentiEdit_Load queries
		/// through this object.
		/// </summary>
		public void setDatabase(InfoNidoDB db)
		{
			database = db;
		}

		/// <summary>
		/// Only the date part matters: load and save rebuild the 00:00:00 to 23:59:59 bounds from
		/// it. Each call appends the short date to the title, so calling twice shows it twice.
		/// </summary>
		public void setDateAdulto(DateTime date, string adultoId)
		{
			currDate = date;
			currAdultoId = adultoId;
			this.Text += " [" + date.ToShortDateString() + "]";
		}

		// rinfresca le celle della tabella delle timbrature applicando determinati stili a seconda
		// che l'ora sia manuale o meno e se l'ora sia stata corretta e/o cancellata
		private void refreshTimbrature()
		{
			DataGridViewCellStyle style;

			// Each row is reset to the default style first so styles from the previous refresh do
			// not pile up. Then, in order, it applies gray for automatic (read-only) times, yellow
			// for missing times and strikeout for corrected or hidden times. Each step copies the
			// previous style, so one cell can be gray, yellow and struck through at once.
			foreach (DataGridViewRow riga in timbrature.Rows)
			{
				riga.Cells["Entrata"].Style = this.timbrature.DefaultCellStyle;
				riga.Cells["Uscita"].Style = this.timbrature.DefaultCellStyle;
			
				// se l'ora e' automatica non e' modificabile dall'utente
				if (riga.Cells["inManuale"].Value.ToString().CompareTo("0") == 0)
				{
					riga.Cells["Entrata"].ReadOnly = true;
					style = new DataGridViewCellStyle(riga.Cells["Entrata"].Style);
					style.BackColor = Color.LightGray;
					riga.Cells["Entrata"].Style = style;
				}
				else
				{
					riga.Cells["Entrata"].ReadOnly = false;
				}

				if (riga.Cells["outManuale"].Value.ToString().CompareTo("0") == 0)
				{
					riga.Cells["Uscita"].ReadOnly = true;
					style = new DataGridViewCellStyle(riga.Cells["Uscita"].Style);
					style.BackColor = Color.LightGray;
					riga.Cells["Uscita"].Style = style;
				}
				else
				{
					riga.Cells["Uscita"].ReadOnly = false;
				}

				// orari mancanti
				if (riga.Cells["Entrata"].Value == null || riga.Cells["Entrata"].Value.ToString().Length == 0)
				{
					style = new DataGridViewCellStyle(riga.Cells["Entrata"].Style);
					style.BackColor = Color.Yellow;
					riga.Cells["Entrata"].Style = style;
				}

				if (riga.Cells["Uscita"].Value == null || riga.Cells["Uscita"].Value.ToString().Length == 0)
				{
					style = new DataGridViewCellStyle(riga.Cells["Uscita"].Style);
					style.BackColor = Color.Yellow;
					riga.Cells["Uscita"].Style = style;
				}
			
				// se l'ora e' stata corretta
				if (riga.Cells["corrEntrata"].Value.ToString().Length > 0 || riga.Cells["delEntrata"].Value.ToString().CompareTo("1") == 0)
				{
					style = new DataGridViewCellStyle(riga.Cells["Entrata"].Style);
					style.Font = new Font(timbrature.DefaultCellStyle.Font, FontStyle.Strikeout);
					riga.Cells["Entrata"].Style = style;
				}
			
				if (riga.Cells["corrUscita"].Value.ToString().Length > 0 || riga.Cells["delUscita"].Value.ToString().CompareTo("1") == 0)
				{
					style = new DataGridViewCellStyle(riga.Cells["Uscita"].Style);
					style.Font = new Font(timbrature.DefaultCellStyle.Font, FontStyle.Strikeout);
					riga.Cells["Uscita"].Style = style;
				}
			}
		}

		// salva le modifiche ai fogli presenza del dipendente dal form di editing attuale
		private Save_Result salvaModifiche()
		{
			// Markers from an earlier attempt are cleared so only the first failure found in this
			// run is shown.
			error.Clear();
			errorCorr.Clear();
			errorCorrCell = null;

			// clean row timbrature if both entrata and uscita are empty
			string entrata_tmp, uscita_tmp;

			// The loop walks backwards so removing a row does not shift rows still to be visited.
			// A row with both times empty, such as one added by aggiungiTimbraturaButton_Click and
			// never filled, is dropped without asking.
			for (int k = timbrature.Rows.Count-1; k >= 0; k--)
			{
				entrata_tmp = (string)timbrature.Rows[k].Cells["Entrata"].Value;
				uscita_tmp = (string)timbrature.Rows[k].Cells["Uscita"].Value;
				if (entrata_tmp == null || entrata_tmp.Length == 0)
				{
					if (uscita_tmp == null || uscita_tmp.Length == 0)
					{
						timbrature.Rows.Remove(timbrature.Rows[k]);
					}
				}
			}
		
			// clean row tipi if tipo is empty
			string tipo_tmp, ore_tmp;

			// Tipo renders as "" only while it still holds the placeholder from
			// aggiungiGiustificazioneButton_Click. A row is dropped only when both the type and
			// the hours are empty.
			for (int k = giustificazioni.Rows.Count-1; k >= 0; k--)
			{
				tipo_tmp = giustificazioni.Rows[k].Cells["Tipo"].Value.ToString();
				ore_tmp = (string)giustificazioni.Rows[k].Cells["Ore"].Value;
				if (tipo_tmp.Length == 0)
				{
					if (ore_tmp == null || ore_tmp.Length == 0)
					{
						giustificazioni.Rows.Remove(giustificazioni.Rows[k]);
					}
				}
			}

			string sEntrata, sUscita;
			TimeSpan tEntrata, tUscita, corrtEntrata, corrtUscita, origEntrata, origUscita;
			bool skipCurrentTimbratura, skipCompareTimbratura, skipCurrentConfronto, skipCompareConfronto;
			string buffer;
			bool tutto_ok = true;

			// From here each check stops at the first failing row and returns BLOCK with nothing
			// written, in this order: missing entry, incomplete justification, bad punch format,
			// correction on an empty exit, bad justification hours, entry after exit, overlaps,
			// then bad totals.
			foreach (DataGridViewRow riga in timbrature.Rows)
			{
				sEntrata = (string)riga.Cells["Entrata"].Value;

				if (sEntrata == null || sEntrata.Length == 0)
				{
					error.SetIconAlignment(timbrature, ErrorIconAlignment.BottomRight);
					error.SetError(timbrature, "Il campo \"Entrata\" è obbligatorio");

					System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiTimbCampiObbligatori,
						"Presenze dipendenti",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return Save_Result.BLOCK;
				}
			}
		
			foreach (DataGridViewRow riga in giustificazioni.Rows)
			{
				ore_tmp = (string)riga.Cells["Ore"].Value;
				tipo_tmp = riga.Cells["Tipo"].Value.ToString();

				if (tipo_tmp.Length == 0 || ore_tmp == null || ore_tmp.Length == 0)
				{
					error.SetIconAlignment(giustificazioni, ErrorIconAlignment.BottomRight);
					error.SetError(giustificazioni, "I campi \"Tipo\" e \"Ore\" sono obbligatori");

					System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiGiustCampiObbligatori,
						"Presenze dipendenti",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return Save_Result.BLOCK;
				}
			}
			
			// Empty times pass this check; an empty exit marks a still-open punch.
			foreach (DataGridViewRow riga in timbrature.Rows)
			{
				sEntrata = (string)riga.Cells["Entrata"].Value;
				sUscita = (string)riga.Cells["Uscita"].Value;
				if(sEntrata != null && sEntrata.Length > 0 && !ControlUtils.controlTimeFormat(sEntrata)
				  || sUscita != null && sUscita.Length > 0 && !ControlUtils.controlTimeFormat(sUscita))
				{
					error.SetIconAlignment(timbrature, ErrorIconAlignment.BottomRight);
					error.SetError(timbrature, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");

					System.Windows.Forms.MessageBox.Show(Properties.Resources.timeFormatError,
						"Presenze dipendenti",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return Save_Result.BLOCK;
				}
			}

			// Setting CurrentCell moves the selection to the offending cell, and errorCorrCell
			// lets timbrature_SelectionChanged flag corr for it.
			foreach (DataGridViewRow riga in timbrature.Rows)
			{
				sUscita = (string)riga.Cells["Uscita"].Value;
				buffer = (string)riga.Cells["corrUscita"].Value;
				if (sUscita == null || sUscita.Length == 0)
				{
					if (buffer != null && buffer.Length > 0)
					{
						errorCorrCell = riga.Cells["Uscita"];
						timbrature.CurrentCell = riga.Cells["Uscita"];
						error.SetIconAlignment(timbrature, ErrorIconAlignment.BottomRight);
						error.SetError(timbrature, "Non è possibile effettuare la correzione di un orario di uscita vuoto");

						System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiTimbEmptyCorr,
							"Presenze dipendenti",
							MessageBoxButtons.OK,
							MessageBoxIcon.Asterisk);
						return Save_Result.BLOCK;
					}
				}
			}
		
			foreach (DataGridViewRow riga in giustificazioni.Rows)
			{
				ore_tmp = (string)riga.Cells["Ore"].Value;
				// Empty hours were already refused above, so every value checked here is
				// non-empty.
				if (!ControlUtils.controlTimeFormat(ore_tmp))
				{
					error.SetIconAlignment(giustificazioni, ErrorIconAlignment.BottomRight);
					error.SetError(giustificazioni, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");

					System.Windows.Forms.MessageBox.Show(Properties.Resources.timeFormatError,
						"Presenze dipendenti",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return Save_Result.BLOCK;
				}
			}

			// For each row t the effective interval uses the correction in place of the original
			// time when one is present. A hidden entry excludes the row as the reference. A
			// missing or hidden exit does the same, though a non-empty exit correction re-enables
			// it before the hidden flag is read.
			tEntrata = TimeSpan.Zero;
			tUscita = TimeSpan.Zero;
			corrtEntrata = TimeSpan.Zero;
			corrtUscita = TimeSpan.Zero;

			for (int t = 0; t < timbrature.Rows.Count; t++)
			{
				skipCurrentTimbratura = false;

				buffer = (string)timbrature.Rows[t].Cells["Entrata"].Value;
				tEntrata = DBUtils.toTimeSpan(buffer);

				buffer = (string)timbrature.Rows[t].Cells["corrEntrata"].Value;
				if (buffer != null && buffer.Length > 0)
				{
					tEntrata = DBUtils.toTimeSpan(buffer);
				}

				if (timbrature.Rows[t].Cells["delEntrata"].Value.ToString().CompareTo("1") == 0)
				{
					skipCurrentTimbratura = true;
				}

				skipCompareTimbratura = false;

				buffer = (string)timbrature.Rows[t].Cells["Uscita"].Value;
				if (buffer == null || buffer.Length == 0)
				{
					skipCompareTimbratura = true;
				}
				else
				{
					tUscita = DBUtils.toTimeSpan(buffer);
				}
			
				buffer = (string)timbrature.Rows[t].Cells["corrUscita"].Value;
				if (buffer != null && buffer.Length > 0)
				{
					tUscita = DBUtils.toTimeSpan(buffer);
					skipCompareTimbratura = false;
				}

				if (timbrature.Rows[t].Cells["delUscita"].Value.ToString().CompareTo("1") == 0)
				{
					skipCompareTimbratura = true;
				}
			
				if (!skipCurrentTimbratura && !skipCompareTimbratura)
				{
					// check ora entrata < ora uscita
					if (tEntrata > tUscita)
					{
						error.SetIconAlignment(timbrature, ErrorIconAlignment.BottomRight);
						error.SetError(timbrature, "Orario di entrata successivo all'uscita");

						System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiEntSuccUsc,
							"Presenze dipendenti",
							MessageBoxButtons.OK,
							MessageBoxIcon.Asterisk);
						return Save_Result.BLOCK;
					}
				}

				// Every other row c has its effective entry and exit compared with the closed
				// interval [tEntrata, tUscita] of row t, inclusive at both ends. Example: A
				// 08:00–12:00 and B 12:00–14:00 count as overlapping because 12:00 <= 12:00. A row
				// entirely inside another is caught when the outer row is t, e.g. A 08:00–12:00
				// inside B 07:00–13:00: A's entry falls in B.
				for (int c = 0; c < timbrature.Rows.Count; c++)
				{
					skipCurrentConfronto = false;

					buffer = (string)timbrature.Rows[c].Cells["Entrata"].Value;
					corrtEntrata = DBUtils.toTimeSpan(buffer);

					buffer = (string)timbrature.Rows[c].Cells["corrEntrata"].Value;
					if (buffer != null && buffer.Length > 0)
					{
						corrtEntrata = DBUtils.toTimeSpan(buffer);					
					}

					if (timbrature.Rows[c].Cells["delEntrata"].Value.ToString().CompareTo("1") == 0)
					{
						skipCurrentConfronto = true;
					}

					skipCompareConfronto = false;

					buffer = (string)timbrature.Rows[c].Cells["Uscita"].Value;
					if (buffer == null || buffer.Length == 0)
					{
						skipCompareConfronto = true;
					}
					else
					{
						corrtUscita = DBUtils.toTimeSpan(buffer);
					}
					
					buffer = (string)timbrature.Rows[c].Cells["corrUscita"].Value;
					if (buffer != null && buffer.Length > 0)
					{
						corrtUscita = DBUtils.toTimeSpan(buffer);
						skipCompareConfronto = false;
					}

					if (timbrature.Rows[c].Cells["delUscita"].Value.ToString().CompareTo("1") == 0)
					{
						skipCompareConfronto = true;
					}
					
					if (t != c && !skipCurrentTimbratura && !skipCompareTimbratura)
					{
						// check per entrate e uscite compatibili
						if (!skipCurrentConfronto && corrtEntrata.CompareTo(tEntrata) >= 0 && corrtEntrata.CompareTo(tUscita) <= 0)
						{
							// Overlaps are only recorded here, so all pairs are scanned before the
							// single message below.
							tutto_ok = false;
						}

						if (!skipCompareConfronto && corrtUscita.CompareTo(tEntrata) >= 0 && corrtUscita.CompareTo(tUscita) <= 0)
						{
							tutto_ok = false;
						}
					}
				}
			}

			if (!tutto_ok)
			{
				error.SetIconAlignment(timbrature, ErrorIconAlignment.BottomRight);
				error.SetError(timbrature, "Alcuni orari risultano sovrapposti");

				System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiTimbSovrapposte,
					"Presenze dipendenti",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return Save_Result.BLOCK;
			}

			// verify orario ordinarie valid
			if (totOrdinarie.Text.Length > 0 && !ControlUtils.controlTimeFormat(totOrdinarie.Text))
			{
				error.SetError(totOrdinarie, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
				System.Windows.Forms.MessageBox.Show(Properties.Resources.timeFormatError,
					"Presenze dipendenti",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return Save_Result.BLOCK;
			}
			
			// verify orario eccedenti valid
			if (totEccedenti.Text.Length > 0 && !ControlUtils.controlTimeFormat(totEccedenti.Text))
			{
				error.SetError(totEccedenti, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
				System.Windows.Forms.MessageBox.Show(Properties.Resources.timeFormatError,
					"Presenze dipendenti",
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return Save_Result.BLOCK;
			}

			// update dei timbrature

			DateTime dStart = new DateTime(currDate.Year, currDate.Month, currDate.Day, 0, 0, 0);
			// Writing starts here. The day's punches, selected by inData alone, are deleted and
			// reinserted from the grid, then the sheet is deleted and reinserted. Each failure
			// returns ERROR at once, so the rows already written at that point stay as they are.
			DateTime dStop = new DateTime(currDate.Year, currDate.Month, currDate.Day, 23, 59, 59);
			MySqlCommand command;

			// deletes timbrature in data corrente
			command = new MySqlCommand(
				"DELETE FROM presenzeDipendenti " +
				"WHERE adultoID = ?aid " +
				"AND ((inData >= ?dStart) AND (inData <= ?dStop))");

			command.Parameters.AddWithValue("?aid", currAdultoId);
			command.Parameters.AddWithValue("?dStart", dStart);
			command.Parameters.AddWithValue("?dStop", dStop);

			if (!database.delete(command))
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiSaveError,
					"Presenze dipendenti",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				return Save_Result.ERROR;
			}
			
			DateTime inData = DateTime.MinValue;
			DateTime outData = DateTime.MinValue;

			// insert timbrature
			for (int k = 0; k < timbrature.Rows.Count; k++)
			{
				// inserted
				command = new MySqlCommand("INSERT INTO presenzeDipendenti VALUES(?adultoID, ?inData, ?outData, ?inManuale, ?outManuale)");

				command.Parameters.AddWithValue("?adultoID", currAdultoId);

				// gestione in
				sEntrata = (string)timbrature.Rows[k].Cells["keyEntrata"].Value;
				// For a new row (empty key) or a manual punch, the time comes from the visible
				// Entrata with seconds 0, and keyEntrata is rewritten to match what is stored.
				// Example: "08:05" is stored as currDate 08:05:00 with key "08:05:00", so the
				// correction rows built below key on the new value.
				if (sEntrata == null || sEntrata.Length == 0 || timbrature.Rows[k].Cells["inManuale"].Value.ToString().CompareTo("0") != 0)
				{
					sEntrata = (string)timbrature.Rows[k].Cells["Entrata"].Value;
					tEntrata = DBUtils.toTimeSpan(sEntrata);

					inData = new DateTime(currDate.Year, currDate.Month, currDate.Day, tEntrata.Hours, tEntrata.Minutes, 0);

					timbrature.Rows[k].Cells["keyEntrata"].Value = tEntrata.Hours.ToString("00") + ":" + tEntrata.Minutes.ToString("00") + ":00";
				}
				else
				{
					// fallback for setting old "inManuale" entries as automatic
					corrtEntrata = DBUtils.toTimeSpan(sEntrata);
					// For an automatic punch the stored time is rebuilt from keyEntrata including
					// its seconds, so the reinserted row keeps its timestamp and its saved
					// corrections still match.
					inData = new DateTime(currDate.Year, currDate.Month, currDate.Day, corrtEntrata.Hours, corrtEntrata.Minutes, corrtEntrata.Seconds);
				}

				command.Parameters.AddWithValue("?inData", inData);

				// gestione out
				skipCurrentTimbratura = false;

				sUscita = (string)timbrature.Rows[k].Cells["keyUscita"].Value;
				// The exit follows the same rules as the entry, except that an empty exit on a new
				// or manual row is stored as NULL outData.
				if (sUscita == null || sUscita.Length == 0 || timbrature.Rows[k].Cells["outManuale"].Value.ToString().CompareTo("0") != 0)
				{
					sUscita = (string)timbrature.Rows[k].Cells["Uscita"].Value;
					if (sUscita == null || sUscita.Length == 0)
					{
						skipCurrentTimbratura = true;
					}
					else
					{
						tUscita = DBUtils.toTimeSpan(sUscita);
						outData = new DateTime(currDate.Year, currDate.Month, currDate.Day, tUscita.Hours, tUscita.Minutes, 0);
						timbrature.Rows[k].Cells["keyUscita"].Value = tUscita.Hours.ToString("00") + ":" + tUscita.Minutes.ToString("00") + ":00";
					}
				}
				else
				{
					// fallback for setting old "outManuale" entries as automatic
					corrtUscita = DBUtils.toTimeSpan(sUscita);
					outData = new DateTime(currDate.Year, currDate.Month, currDate.Day, corrtUscita.Hours, corrtUscita.Minutes, corrtUscita.Seconds);
				}

				if (skipCurrentTimbratura)
				{
					command.Parameters.AddWithValue("?outData", DBNull.Value);
				}
				else
				{
					command.Parameters.AddWithValue("?outData", outData);
				}

				// inManuale is passed as the cell text, while outManuale is normalised to "1" or
				// "0". For example, the "" that an open punch gets on load is stored as "1".
				command.Parameters.AddWithValue("?inManuale", timbrature.Rows[k].Cells["inManuale"].Value.ToString());
			
				if (timbrature.Rows[k].Cells["outManuale"].Value.ToString().CompareTo("0") != 0)
				{
					command.Parameters.AddWithValue("?outManuale", "1");
				}
				else
				{
					command.Parameters.AddWithValue("?outManuale", "0");
				}

				if (!database.insert(command))
				{
					System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiSaveError,
						"Presenze dipendenti",
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
					return Save_Result.ERROR;
				}
			}

			// delete foglio presenza in the correct data
			command = new MySqlCommand(
				"DELETE FROM fogliPresenzeDipendenti " +
				"WHERE adultoID = ?aid " +
				"AND data = ?data");

			command.Parameters.AddWithValue("?aid", currAdultoId);
			command.Parameters.AddWithValue("?data", currDate.Year + "-" + currDate.Month + "-" + currDate.Day);

			if (!database.delete(command))
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiSaveError,
					"Presenze dipendenti",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				return Save_Result.ERROR;
			}

			// The sheet is built in memory with four tables: correzioni (originale key, manuale
			// time or "" for hidden, note), giustificazioni (code, name, hours), and one-row
			// totOrdinarie and totEccedenti. moduleToFogliPresenze serialises it, and
			// PresenzeDipendentiEdit_Load reads it back through fogliPresenzeToDataSet.
			DataSet dataSet = new DataSet("fogliPresenzeDipendenti");
			dataSet.Tables.Add("correzioni");
			dataSet.Tables["correzioni"].Columns.Add("originale");
			dataSet.Tables["correzioni"].Columns.Add("manuale");
			dataSet.Tables["correzioni"].Columns.Add("note");

			dataSet.Tables.Add("giustificazioni");
			dataSet.Tables["giustificazioni"].Columns.Add("cod");
			dataSet.Tables["giustificazioni"].Columns.Add("desc");
			dataSet.Tables["giustificazioni"].Columns.Add("tot");

			dataSet.Tables.Add("totOrdinarie");
			dataSet.Tables["totOrdinarie"].Columns.Add("tot");
			dataSet.Tables.Add("totEccedenti");
			dataSet.Tables["totEccedenti"].Columns.Add("tot");

			string buffer_entrata = "", buffer_uscita = "";
			foreach (DataGridViewRow riga in this.timbrature.Rows)
			{
				// A correction row is written when the entry has a correction or is hidden. Hidden
				// is checked second, so it wins and leaves manuale empty, which Load turns back
				// into delEntrata "1".
				skipCurrentTimbratura = false;

				corrtEntrata = new TimeSpan();
				if (riga.Cells["corrEntrata"].Value != null && riga.Cells["corrEntrata"].Value.ToString().Length > 0)
				{
					buffer_entrata = riga.Cells["corrEntrata"].Value.ToString();
					corrtEntrata = DBUtils.toTimeSpan(buffer_entrata);
					skipCurrentTimbratura = true;
				}

				if (riga.Cells["delEntrata"].Value != null && riga.Cells["delEntrata"].Value.ToString().CompareTo("1") == 0)
				{
					buffer_entrata = "";
					skipCurrentTimbratura = true;
				}

				if (skipCurrentTimbratura)
				{
					if (riga.Cells["keyEntrata"].Value != null && riga.Cells["keyEntrata"].Value.ToString().Length > 0)
					{
						if (buffer_entrata.Length == 0)
						{
							dataSet.Tables["correzioni"].Rows.Add(new object[] {
								riga.Cells["keyEntrata"].Value.ToString(),
								"",
								riga.Cells["noteCorrEntrata"].Value.ToString()});
						}
						else
						{
							// The correction is written as hh:mm; Load keeps only the first five
							// characters of manuale, so both hh:mm and hh:mm:ss round-trip.
							dataSet.Tables["correzioni"].Rows.Add(new object[] {
								riga.Cells["keyEntrata"].Value.ToString(),
								corrtEntrata.Hours.ToString("00") + ":" + corrtEntrata.Minutes.ToString("00"),
								riga.Cells["noteCorrEntrata"].Value.ToString()});
						}
					}
					else if (riga.Cells["Entrata"].Value.ToString().Length > 0)
					{
						// usa come chiave l'orario di entrata
						origEntrata = DBUtils.toTimeSpan(riga.Cells["Entrata"].Value.ToString());
						dataSet.Tables["correzioni"].Rows.Add(new object[] {
							origEntrata.Hours.ToString("00") + ":" + origEntrata.Minutes.ToString("00") + ":00",
							corrtEntrata.Hours.ToString("00") + ":" + corrtEntrata.Minutes.ToString("00") + ":00",
							riga.Cells["noteCorrEntrata"].Value.ToString()});
					}
				}

				// The exit side repeats the entry logic with its own buffer and its own correction
				// time.
				skipCurrentTimbratura = false;

				corrtUscita = new TimeSpan();
				if (riga.Cells["corrUscita"].Value != null && riga.Cells["corrUscita"].Value.ToString().Length > 0)
				{
					buffer_uscita = riga.Cells["corrUscita"].Value.ToString();
					corrtUscita = DBUtils.toTimeSpan(buffer_uscita);
					skipCurrentTimbratura = true;
				}

				if (riga.Cells["delUscita"].Value != null && riga.Cells["delUscita"].Value.ToString().CompareTo("1") == 0)
				{
					buffer_uscita = "";
					skipCurrentTimbratura = true;
				}

				if (skipCurrentTimbratura)
				{
					if (riga.Cells["keyUscita"].Value != null && riga.Cells["keyUscita"].Value.ToString().Length > 0)
					{
						if (buffer_uscita.Length == 0)
						{
							dataSet.Tables["correzioni"].Rows.Add(new object[] {
								riga.Cells["keyUscita"].Value.ToString(),
								"",
								riga.Cells["noteCorrUscita"].Value.ToString()});
						}
						else
						{
							dataSet.Tables["correzioni"].Rows.Add(new object[] {
								riga.Cells["keyUscita"].Value.ToString(),
								corrtUscita.Hours.ToString("00") + ":" + corrtUscita.Minutes.ToString("00"),
								riga.Cells["noteCorrUscita"].Value.ToString()});
						}
					}
					else if (riga.Cells["Uscita"].Value.ToString().Length > 0)
					{
						// usa come chiave l'orario di uscita
						origUscita = DBUtils.toTimeSpan(riga.Cells["Uscita"].Value.ToString());
						dataSet.Tables["correzioni"].Rows.Add(new object[] {
							origUscita.Hours.ToString("00") + ":" + origUscita.Minutes.ToString("00") + ":00",
							corrtUscita.Hours.ToString("00") + ":" + corrtUscita.Minutes.ToString("00") + ":00",
							riga.Cells["noteCorrUscita"].Value.ToString()});
					}
				}
			}

			// Rows reaching this point passed the empty-Tipo checks above, so each Tipo cell holds
			// a GiustificazioneTipo and the casts hold.
			foreach (DataGridViewRow riga in giustificazioni.Rows)
			{
				dataSet.Tables["giustificazioni"].Rows.Add(new object[] {
					((GiustificazioneTipo)riga.Cells["Tipo"].Value).codice,
					((GiustificazioneTipo)riga.Cells["Tipo"].Value).nome,
					riga.Cells["Ore"].Value.ToString()});
			}

			dataSet.Tables["totOrdinarie"].Rows.Add(new object[] {
				totOrdinarie.Text});

			dataSet.Tables["totEccedenti"].Rows.Add(new object[] {
				totEccedenti.Text});

			command = new MySqlCommand("INSERT INTO fogliPresenzeDipendenti VALUES(?adultoID, ?data, ?contenutoXML)");
			command.Parameters.AddWithValue("?adultoID", currAdultoId);
			command.Parameters.AddWithValue("?data", currDate);

			string xmlString = FogliPresenzeDipendentiUtils.moduleToFogliPresenze(dataSet);

			command.Parameters.AddWithValue("?contenutoXML", xmlString);

			if (!database.insert(command))
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiSaveError,
					"Presenze dipendenti",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				return Save_Result.ERROR;
			}

			// Clearing insert lets a later close skip the unsaved-changes prompt; insertTimbrature
			// is left unchanged.
			insert = false;

			return Save_Result.OK;
		}
	
		private void indietroButton_Click(object sender, System.EventArgs e)
		{
			// The prompt appears only when there are unsaved edits; answering No keeps the form
			// open.
			if (insert)
			{
				DialogResult result = System.Windows.Forms.MessageBox.Show(Properties.Resources.exitUnsaved,
					"Presenze dipendenti",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Asterisk);
				if (result == DialogResult.No)
				{
					return;
				}
			}
		
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
	
		private void salvaButton_Click(object sender, System.EventArgs e)
		{
			// Without edits the button just closes. BLOCK keeps the form open so the user can fix
			// the data, while ERROR closes it.
			if (insert)
			{
				Save_Result resSave = salvaModifiche();
				if (resSave == Save_Result.BLOCK)
				{
					return;
				}
				else if (resSave == Save_Result.ERROR)
				{
					Close();
					return;
				}
				else
				{
					// oreOrdinarieCalc reads from the database, so it is offered only after the
					// first save has stored the new punches. The second salvaModifiche then writes
					// the recalculated total into the sheet, rewriting the whole day again.
					if (insertTimbrature)
					{
						if (System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiAggCalcoloOreOrdinarie,
							"Presenze dipendenti",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question) == DialogResult.Yes)
						{
							TimeSpan result = FogliPresenzeDipendentiUtils.oreOrdinarieCalc(database, currAdultoId, currDate);
							
							totOrdinarie.Text = result.Hours.ToString("00") + ":" + result.Minutes.ToString("00");
						}
					}

					salvaModifiche();
				}
			}

			Close();
		}

		private void aggiungiGiustificazioneButton_Click(object sender, System.EventArgs e)
		{
			this.insert = true;
			// Both cells start as "", the placeholder that salvaModifiche and
			// cancellaGiustificazioneButton_Click treat as unset.
			giustificazioni.Rows.Add(new object[] {"", ""});
			giustificazioni.Rows[giustificazioni.Rows.Count-1].Selected = true;
		}

		private void cancellaGiustificazioneButton_Click(object sender, System.EventArgs e)
		{
			if (giustificazioni.SelectedRows.Count == 0)
			{
				return;
			}

			// A row still blank in both cells is removed without confirmation and without marking
			// the form as changed.
			if (giustificazioni.SelectedRows[0].Cells["Tipo"].Value.ToString().Length == 0
				&& giustificazioni.SelectedRows[0].Cells["Ore"].Value.ToString().Length == 0)
			{
				giustificazioni.Rows.Remove(giustificazioni.SelectedRows[0]);
				return;
			}

			DialogResult result = System.Windows.Forms.MessageBox.Show(
				Properties.Resources.presenzeDipendentiCancellaSelezione,
				"Presenze dipendenti",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				giustificazioni.Rows.Remove(giustificazioni.SelectedRows[0]);
				insert = true;
			}
		}

		private void PresenzeDipendentiEdit_Load(object sender, System.EventArgs e)
		{
			// start e stop ora data
			DateTime dStart = new DateTime(currDate.Year, currDate.Month, currDate.Day, 0, 0, 0);
			DateTime dStop = new DateTime(currDate.Year, currDate.Month, currDate.Day, 23, 59, 59);

			// riempie la griglia con le timbrature del giorno
			MySqlCommand command = new MySqlCommand(
				"SELECT * FROM presenzeDipendenti " +
				"WHERE adultoID = ?aid " +
				"AND ((inData >= ?dStart) AND (inData <= ?dStop)) " +
				"ORDER BY inData ASC");
			command.Parameters.AddWithValue("?aid", currAdultoId);
			command.Parameters.AddWithValue("?dStart", dStart);
			command.Parameters.AddWithValue("?dStop", dStop);
			InfoNidoResult result = database.getResult(command);

			this.timbrature.DataSource = null;
			this.timbrature.Rows.Clear();

			// add rows
			string[] row = new string[12];
			foreach (DataRow dRow in result.dataTable.Rows)
			{
				row[3] = "";
				row[4] = "";
				row[5] = "0";
				row[9] = "";
				row[10] = "";
				row[11] = "0";
			
				// The key keeps the seconds so it matches the stored value exactly, while the
				// visible cell shows hh:mm.
				row[0] = ((DateTime)dRow["inData"]).Hour.ToString("00")
					+ ":" + ((DateTime)dRow["inData"]).Minute.ToString("00")
					+ ":" + ((DateTime)dRow["inData"]).Second.ToString("00");
				row[1] = ((DateTime)dRow["inData"]).Hour.ToString("00")
					+ ":" + ((DateTime)dRow["inData"]).Minute.ToString("00");

				row[2] = dRow["inManuale"].ToString();

				// An open punch gets "" in all three exit slots, so its outManuale is "" and
				// refreshTimbrature treats it as editable.
				if (dRow["outData"] is DBNull)
				{
					row[6] = "";
					row[7] = "";
					row[8] = "";
				}
				else
				{
					row[6] = ((DateTime)dRow["outData"]).Hour.ToString("00")
						+ ":" + ((DateTime)dRow["outData"]).Minute.ToString("00")
						+ ":" + ((DateTime)dRow["outData"]).Second.ToString("00");

					row[7] = ((DateTime)dRow["outData"]).Hour.ToString("00")
						+ ":" + ((DateTime)dRow["outData"]).Minute.ToString("00");
						
					row[8] = dRow["outManuale"].ToString();
				}

				timbrature.Rows.Add(row);
			}

			// carica i tipi di giustificazioni
			command = new MySqlCommand(
				"SELECT nome FROM tipi " +
				"WHERE tipo = 'Giustificazione'");
			// Each nome in tipi is split by TipiUtils into name and code for a
			// GiustificazioneTipo.
			result = database.getResult(command);

			DataGridViewComboBoxColumn comboBox =
				(DataGridViewComboBoxColumn)this.giustificazioni.Columns["Tipo"];
			comboBox.Items.Clear();
			// DisplayMember shows "(code) name" and ValueMember makes each cell value the
			// GiustificazioneTipo itself.
			comboBox.DisplayMember = "CodiceNome";
			comboBox.ValueMember = "Self";
			foreach (DataRow dRow in result.dataTable.Rows)
			{
				comboBox.Items.Add(new GiustificazioneTipo(
					InfoNido.TipiUtils.giustificazioniToStringArray(
						dRow["nome"].ToString()
						)));
			}

			// carica i dati del foglio presenze delle giustificazioni e correzioni
			command = new MySqlCommand(
				"SELECT * FROM fogliPresenzeDipendenti " +
				"WHERE adultoID = ?aid " +
				"AND data = ?data");
			command.Parameters.AddWithValue("?aid", currAdultoId);
			command.Parameters.AddWithValue("?data", currDate.Year.ToString("0000") + "-" + currDate.Month.ToString("00") + "-" + currDate.Day.ToString("00"));
			result = database.getResult(command);

			// Without a sheet row only the punches are shown; justifications stay empty and the
			// totals keep their current text.
			if (result.dataTable.Rows.Count > 0)
			{
				DataSet ds;
		
				if (result.dataTable.Rows[0]["contenutoXML"] is DBNull)
				{
					ds = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet("");
				}
				else
				{
					ds = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet(
						result.dataTable.Rows[0]["contenutoXML"].ToString());
				}

				// carica le correzioni nelle timbrature
				foreach (DataGridViewRow riga in timbrature.Rows)
				{
					// Each saved correction is matched to a row by comparing originale with
					// keyEntrata first, then keyUscita. A non-empty manuale is cut to its first
					// five characters (hh:mm). An empty manuale marks the time as hidden.
					foreach (DataRow dRow in ds.Tables["correzioni"].Rows)
					{
						if (riga.Cells["keyEntrata"].Value.ToString().CompareTo(dRow["originale"].ToString()) == 0)
						{
							if (dRow["manuale"].ToString().Length > 0)
							{
								riga.Cells["corrEntrata"].Value = dRow["manuale"].ToString().Substring(0, 5);
							}
							else
							{
								riga.Cells["delEntrata"].Value = "1";
							}

							riga.Cells["noteCorrEntrata"].Value = dRow["note"].ToString();
						}
						else if (riga.Cells["keyUscita"].Value.ToString().CompareTo(dRow["originale"].ToString()) == 0)
						{
							if (dRow["manuale"].ToString().Length > 0)
							{
								riga.Cells["corrUscita"].Value = dRow["manuale"].ToString().Substring(0, 5);
							}
							else
							{
								riga.Cells["delUscita"].Value = "1";
							}

							riga.Cells["noteCorrUscita"].Value = dRow["note"].ToString();
						}
					}
				}

				// carica le giustificazioni nella tabella
				GiustificazioneTipo tempGiustificazione = null;
				bool found;
				// The saved type is matched on both name and code. The inner loop does not stop at
				// the first match, so each matching combo item adds a row.
				foreach (DataRow dRow in ds.Tables["giustificazioni"].Rows)
				{
					found = false;
					foreach (GiustificazioneTipo tipo in ((DataGridViewComboBoxColumn)this.giustificazioni.Columns["Tipo"]).Items)
					{
						if (tipo.nome.CompareTo(dRow["desc"].ToString()) == 0 &&
							tipo.codice.CompareTo(dRow["cod"].ToString()) == 0)
						{
							giustificazioni.Rows.Add(new object[] {
								tipo,
								dRow["tot"].ToString()});
							found = true;
						}
					}

					// there is no code and name matching an existing one: we need to add an entry
					if (!found)
					{
						// A saved type no longer present in tipi is added to the combo so the
						// restored cell still has a valid item to display.
						tempGiustificazione = new GiustificazioneTipo(
							dRow["desc"].ToString(),
							dRow["cod"].ToString());
						((DataGridViewComboBoxColumn)giustificazioni.Columns["Tipo"]).Items.Add(
							tempGiustificazione);
						giustificazioni.Rows.Add(new object[] {
							tempGiustificazione,
							dRow["tot"].ToString()});
					}
				}

				if (ds.Tables["totOrdinarie"].Rows.Count > 0)
				{
					totOrdinarie.Text = ds.Tables["totOrdinarie"].Rows[0]["tot"].ToString();
				}
				if (ds.Tables["totEccedenti"].Rows.Count > 0)
				{
					totEccedenti.Text = ds.Tables["totEccedenti"].Rows[0]["tot"].ToString();
				}
			
			} // result.dataTable.Rows.Count > 0

			// The flags are reset last because filling the grid and text boxes above can raise the
			// change handlers, such as CellValueChanged, corr_ValueChanged, corrNote_TextChanged
			// and timeBox_ValueChanged, which set them.
			timbrature_SelectionChanged(null, null);
			refreshTimbrature();

			insert = false;
			insertTimbrature = false;
		}

		private void aggiungiTimbraturaButton_Click(object sender, System.EventArgs e)
		{
			this.insert = true;
			this.insertTimbrature = true;
			// A new punch is manual on both sides ("1" at indices 2 and 8), not hidden ("0" at 5
			// and 11), and empty elsewhere, so both times are editable.
			timbrature.Rows.Add(new string[] {"", "", "1", "", "", "0", "", "", "1", "", "", "0"});
			timbrature.Rows[timbrature.Rows.Count-1].Selected = true;
			refreshTimbrature();
		}

		private void cancellaTimbraturaButton_Click(object sender, System.EventArgs e)
		{
			if (timbrature.SelectedCells.Count == 0)
			{
				return;
			}

			// Punches with an automatic side cannot be removed; corrDel only hides them through
			// the sheet.
			if (timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["inManuale"].Value.ToString().CompareTo("0") == 0
				|| timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["outManuale"].Value.ToString().CompareTo("0") == 0)
			{
				System.Windows.Forms.MessageBox.Show(
					Properties.Resources.presenzeDipendentiDelTimbAuto,
					"Presenze dipendenti",
					MessageBoxButtons.OK,
					MessageBoxIcon.Question);
				return;
			}

			string entrata = (string)timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["Entrata"].Value;
			string uscita = (string)timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["Uscita"].Value;
			// A punch that is still blank on both sides is removed without confirmation.
			if (entrata == null || entrata.Length == 0)
			{
				if (uscita == null || uscita.Length == 0)
				{
					timbrature.Rows.Remove(timbrature.Rows[timbrature.SelectedCells[0].RowIndex]);
					return;
				}
			}
		
			DialogResult result = System.Windows.Forms.MessageBox.Show(
				Properties.Resources.presenzeDipendentiCancellaSelezione,
				"Presenze dipendenti",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				this.timbrature.Rows.Remove(timbrature.Rows[timbrature.SelectedCells[0].RowIndex]);
				this.insert = true;
				this.insertTimbrature = true;
			}
		}

		/// <summary>
		/// This runs even when timbrature_SelectionChanged fills the box, so selecting a cell also
		/// marks the form as changed.
		/// </summary>
		private void corrNote_TextChanged(object sender, System.EventArgs e)
		{
			insert = true;
			insertTimbrature = true;

			// The note goes to the hidden column only when exactly one cell is selected and it is
			// Entrata (index 1) or Uscita (index 7).
			if (timbrature.SelectedCells.Count != 1)
			{
				return;
			}

			if (timbrature.SelectedCells[0].ColumnIndex == 1)
			{
				timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["noteCorrEntrata"].Value = corrNote.Text;
			}
			if (timbrature.SelectedCells[0].ColumnIndex == 7)
			{
				timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["noteCorrUscita"].Value = corrNote.Text;
			}
		}

		private void corr_Leave(object sender, System.EventArgs e)
		{
			// Refreshing on leave updates the strikeout once the correction has been entered.
			refreshTimbrature();
		}

		private void corrNote_Leave(object sender, System.EventArgs e)
		{
			refreshTimbrature();
		}
	
		private void corrDel_CheckedChanged(object sender, System.EventArgs e)
		{
			insert = true;
			insertTimbrature = true;

			// A hidden time takes no correction value, so the editor is disabled and emptied while
			// the box is checked.
			this.corr.Enabled = !corrDel.Checked;
			if (corrDel.Checked)
			{
				corr.Text = "";
			}

			if (timbrature.SelectedCells.Count != 1)
			{
				return;
			}

			// "1" or "0" goes into the delete column of the selected side, then the styles are
			// redrawn to show or remove the strikeout.
			if (timbrature.SelectedCells[0].ColumnIndex == 1)
			{
				if (corrDel.Checked)
				{
					timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["delEntrata"].Value = "1";
				}
				else
				{
					timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["delEntrata"].Value = "0";
				}
			}
			if (timbrature.SelectedCells[0].ColumnIndex == 7)
			{
				if (corrDel.Checked)
				{
					timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["delUscita"].Value = "1";
				}
				else
				{
					timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["delUscita"].Value = "0";
				}
			}

			refreshTimbrature();
		}

		private void corr_ValueChanged(object sender, System.EventArgs e)
		{
			insert = true;
			insertTimbrature = true;

			// As with the note, the correction is stored only for a single selected Entrata or
			// Uscita cell.
			if (timbrature.SelectedCells.Count != 1)
			{
				return;
			}

			if (timbrature.SelectedCells[0].ColumnIndex == 1)
			{
				timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["corrEntrata"].Value = corr.Text;
			}
			if (timbrature.SelectedCells[0].ColumnIndex == 7)
			{
				timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["corrUscita"].Value = corr.Text;
			}
		}

		private void timeBox_ValueChanged(object sender, System.EventArgs e)
		{
			insert = true;
			// Editing a total resets insertTimbrature, so salvaButton_Click then skips the
			// recompute offer even if punches were changed earlier.
			insertTimbrature = false;
		}

		private void timbrature_SelectionChanged(object sender, System.EventArgs e)
		{
			if (timbrature.SelectedCells.Count == 0)
			{
				return;
			}
		
			// Mono raises this while a row added by aggiungiTimbraturaButton_Click has no values
			// yet, hence Convert.ToString. Only the entry and exit columns drive the correction
			// panel; other selections leave it showing its previous contents.
			if (timbrature.SelectedCells[0].ColumnIndex == 1)
			{
				// correzioni
				corr.Text = Convert.ToString(timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["corrEntrata"].Value);
				corrNote.Text = Convert.ToString(timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["noteCorrEntrata"].Value);
				if (Convert.ToString(timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["delEntrata"].Value).CompareTo("1") == 0)
				{
					this.corrDel.Checked = true;
				}
				else
				{
					this.corrDel.Checked = false;
				}

				// Only the errorCorr marker is cleared here. It is shown again when the selected
				// cell is the one a previous save rejected.
				errorCorr.Clear();
				if (errorCorrCell == timbrature.SelectedCells[0])
				{
					errorCorr.SetError(corr, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
				}
			}
			if (timbrature.SelectedCells[0].ColumnIndex == 7)
			{
				// correzioni
				corr.Text = Convert.ToString(timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["corrUscita"].Value);
				corrNote.Text = Convert.ToString(timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["noteCorrUscita"].Value);
				if (Convert.ToString(timbrature.Rows[timbrature.SelectedCells[0].RowIndex].Cells["delUscita"].Value).CompareTo("1") == 0)
				{
					this.corrDel.Checked = true;
				}
				else
				{
					this.corrDel.Checked = false;
				}

				errorCorr.Clear();
				if (errorCorrCell == timbrature.SelectedCells[0])
				{
					errorCorr.SetError(corr, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
				}
			}
		}

		private void timbrature_CellValidated(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Styles are recomputed after each grid edit so an edited time loses its yellow mark.
			refreshTimbrature();
		}

		private void timbrature_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
		{
			// The red outline around the text area is drawn only when debug is set to true.
			bool debug = false;
			StringFormat format = new StringFormat();
			format.Trimming = StringTrimming.EllipsisCharacter;
			SolidBrush brush = new SolidBrush(Color.Gray);

			// entrata correzione
			if (timbrature["corrEntrata", e.RowIndex].Value.ToString().Length > 0)
			{
				// The correction text is placed 40 pixels into the Entrata cell. The hidden
				// columns take no width, so Entrata starts at the left edge.
				RectangleF rect = new RectangleF(
					40, e.RowBounds.Y + 5,
					50, 15);

				if (debug)
				{
					e.Graphics.DrawRectangle(
						new Pen(Color.Red),
						rect.X, rect.Y, rect.Width, rect.Height);
				}

				// White on the selected cell keeps the text readable on the selection background;
				// gray elsewhere.
				brush.Color = timbrature.SelectedCells.Count > 0 && timbrature.SelectedCells[0] == timbrature["Entrata", e.RowIndex] ? Color.White : Color.Gray;
				e.Graphics.DrawString(
					"(" + timbrature["corrEntrata", e.RowIndex].Value.ToString() + ")",
					timbrature.DefaultCellStyle.Font,
					brush,
					rect,
					format);
			}

			// uscita correzione
			if (timbrature["corrUscita", e.RowIndex].Value.ToString().Length > 0)
			{
				// The Uscita text is offset by the width of column 1. For example, with Entrata 95
				// pixels wide the text starts at x 135.
				RectangleF rect = new RectangleF(
					timbrature.Columns[1].Width + 40, e.RowBounds.Y + 5,
					50, 15);

				if (debug)
				{
					e.Graphics.DrawRectangle(
						new Pen(Color.Red),
						rect.X, rect.Y, rect.Width, rect.Height);
				}

				brush.Color = timbrature.SelectedCells.Count > 0 && timbrature.SelectedCells[0] == timbrature["Uscita", e.RowIndex] ? Color.White : Color.Gray;
				e.Graphics.DrawString(
					"(" + timbrature["corrUscita", e.RowIndex].Value.ToString() + ")",
					timbrature.DefaultCellStyle.Font,
					brush,
					rect,
					format);
			}
		}

		private void boxes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// Opening any editor in the justification grid counts as a change. A combo editor also
			// gets a SelectionChangeCommitted handler so picking a type marks the form as changed.
			insert = true;

			if (e.Control is DataGridViewComboBoxEditingControl)
			{
				((DataGridViewComboBoxEditingControl)e.Control).SelectionChangeCommitted += new System.EventHandler(boxes_SelectionChangeCommitted);
			}
		}

		private void boxes_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			insert = true;
		}

		private void gestioneTipiGiustButton_Click(object sender, System.EventArgs e)
		{
			ElenchiEdit form = new ElenchiEdit();
			form.setDatabase(database);
			form.setFormType(ElenchiEdit.Type.GIUSTIFICAZIONI);
			// After the type-list dialog closes, the combo items are brought in line with tipi
			// without rebuilding the list, so existing cell values keep their instances.
			form.ShowDialog();

			// riempie la griglia con i tipi di giustificazioni
			MySqlCommand command = new MySqlCommand(
				"SELECT nome FROM tipi " +
				"WHERE tipo = 'Giustificazione'");
			InfoNidoResult result = database.getResult(command);

			DataGridViewComboBoxColumn comboBox =
				(DataGridViewComboBoxColumn)this.giustificazioni.Columns["Tipo"];

			bool found = false;
			string[] current = null;
			GiustificazioneTipo sel;
			// This first pass adds every type from tipi that has no item with the same name and
			// code.
			foreach (DataRow dRow in result.dataTable.Rows)
			{
				found = false;
				current = InfoNido.TipiUtils.giustificazioniToStringArray(dRow["nome"].ToString());

				foreach (GiustificazioneTipo tipo in comboBox.Items)
				{
					if (tipo.nome.CompareTo(current[0]) == 0 &&
						tipo.codice.CompareTo(current[1]) == 0)
					{
						found = true;
					}
				}

				if (!found)
				{	
					comboBox.Items.Add(new GiustificazioneTipo(
						InfoNido.TipiUtils.giustificazioniToStringArray(
						dRow["nome"].ToString()
						)));
				}
			}

			// remove if there is no match
			for (int k = 0; k < comboBox.Items.Count; )
			{
				sel = (GiustificazioneTipo)comboBox.Items[k];

				found = false;
				foreach (DataRow dRow in result.dataTable.Rows)
				{
					current = InfoNido.TipiUtils.giustificazioniToStringArray(dRow["nome"].ToString());

					if (sel.nome.CompareTo(current[0]) == 0 &&
						sel.codice.CompareTo(current[1]) == 0)
					{
						found = true;
					}
				}

				foreach (DataGridViewRow riga in giustificazioni.Rows)
				{
					// The Length check skips rows still holding the "" placeholder before the cast
					// to GiustificazioneTipo.
					if (riga.Cells["Tipo"].Value.ToString().Length > 0
						&& sel.nome.CompareTo(((GiustificazioneTipo)riga.Cells["Tipo"].Value).nome) == 0
						&& sel.codice.CompareTo(((GiustificazioneTipo)riga.Cells["Tipo"].Value).codice) == 0)
					{
						found = true;
					}
				}

				if (!found)
				{
					comboBox.Items.Remove(sel);
				}
				else
				{
					k++;
				}
			}

		}

		private void calcOreOrdinarieButton_Click(object sender, System.EventArgs e)
		{
			// oreOrdinarieCalc reads saved data, so unsaved edits are offered for saving first.
			// Answering No computes from what is already stored. BLOCK keeps the form open and
			// ERROR closes it.
			if (insert)
			{
				DialogResult response = System.Windows.Forms.MessageBox.Show(Properties.Resources.presenzeDipendentiCalcOrdinarieUnsaved,
					"Presenze dipendenti",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Asterisk);
				if (response == DialogResult.Yes)
				{
					Save_Result resSave = salvaModifiche();
					if (resSave == Save_Result.BLOCK)
					{
						return;
					}
					else if (resSave == Save_Result.ERROR)
					{
						Close();
						return;
					}
				}
			}
		
			TimeSpan result = FogliPresenzeDipendentiUtils.oreOrdinarieCalc(database, currAdultoId, currDate);
							
			totOrdinarie.Text = result.Hours.ToString("00") + ":" + result.Minutes.ToString("00");

			// The computed total is only shown, not stored, so the form is marked unsaved.
			// insertTimbrature is cleared so saving does not offer the recompute again.
			insert = true;
			insertTimbrature = false;
		}

		private void timbrature_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Any edit to a grid cell counts as a change to the punches.
			insert = true;
			insertTimbrature = true;
		}
	}
}
