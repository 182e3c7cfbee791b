/*
 * Lets a user search children, pick one, step month by month and enter a daily quantity of one
 * chosen service for each day, then save those quantities and update the related payments.
 * setDatabase and executeSearch fill the grid. A grid selection runs changeBimbo, which loads the
 * month's bimbiServizi rows into serviziMese, rebuilds the service list and, through
 * servizio_SelectionChangeCommitted, calls dayBlockRefresh and dayBlockContRefresh to draw up to
 * 31 day rows. Edits in a day row go straight into serviziMese and set insert. The search box,
 * filters, grid, service list and month buttons first offer saveModify when insert is set and the
 * user may save; a failed save stops the action, and the search, filter, grid and service handlers
 * put the previous value back from saveControl.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using InfoNido;
using InfoNido_Admin.Properties;
using InfoAsiloStamp;
using InfoAsiloComponents;


namespace InfoNido_Admin
{
	/// <summary>
	/// Summary description for myUserControl.
	/// </summary>
	public class presenzeBambiniSearchInsert : System.Windows.Forms.UserControl
	{
		#region Attributi di classe
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel searchPanel;
		private System.Windows.Forms.Label label1;
		private InfoAsiloComponents.SearchTextBox searchBox;
		private System.Windows.Forms.DataGridView bimbiDataGrid;
		private System.Windows.Forms.Panel mesePanel;
		private System.Windows.Forms.ToolStrip naviToolStrip;
		private System.Windows.Forms.ToolStripButton menoAnnoTSButton;
		private System.Windows.Forms.ToolStripButton menoMeseTSButton;
		private System.Windows.Forms.ToolStripTextBox dataTSTBox;
		private System.Windows.Forms.ToolStripButton addMeseTSButton;
		private System.Windows.Forms.ToolStripButton addAnnoTSButton;

		/// <summary>
		/// Set once by setDatabase and used by every query, save and permission check here, so
		/// setDatabase has to run before any search or refresh.
		/// </summary>
		private InfoNidoDB database;
		private System.Windows.Forms.Panel presenzePanel;
		/// <summary>
		/// The 31 day rows, one per possible day of a month; null until dayBlockRefresh first
		/// builds them, after which they are reused and only shown, hidden and refilled.
		/// </summary>
		private _dayBlock[] dayBlock;
		/// <summary>
		/// The month being shown; only its year and month are read, and the day part matters only
		/// for how AddMonths and AddYears clamp it.
		/// </summary>
		private DateTime currDate;
		/// <summary>
		/// Set when a day quantity or a custom price has changed and not been saved; the navigation
		/// handlers read it to decide whether to offer saveModify.
		/// </summary>
		private bool insert;
		/// <summary>
		/// Set when the last edit was on a recharge service for a day before that service's last
		/// recharge date; saveModify shows a warning for it but saves anyway.
		/// </summary>
		private bool insertServizioSuRicarica;

		/// <summary>
		/// Previous search text, filter choice, service and grid row, used to put the control back
		/// when an offered save fails.
		/// </summary>
		private _saveControl saveControl;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label aggraviMex;
		private System.Windows.Forms.RadioButton contrattoAttFilter;
		private System.Windows.Forms.RadioButton tuttiFilter;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.Label umServizio;
		private System.Windows.Forms.ComboBox servizio;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox aggraviView;

		/// <summary>
		/// VAT rate of the module on the child's latest contract overlapping the month, found in
		/// refreshAggravi and passed to the detail form in aggraviView_MouseUp; 0 when no contract
		/// matches.
		/// </summary>
		private decimal ivaModulo;
		private System.Windows.Forms.Label totTitoloLabel;
		private System.Windows.Forms.Label totLabel;
		private RadioButton avanzateFilter;
		private Panel avanzatePanel;
		private Label sepLabel;

		/// <summary>
		/// The selected child's bimbiServizi rows for the shown month, for every service. Day edits
		/// change or add rows here, saveModify writes it back, and dayBlockContRefresh reads the
		/// quantities from it.
		/// </summary>
		private InfoNidoResult serviziMese;
		private SelectBox periodoFilterCoBox;
		private SelectBox sezioneFilterCoBox;
		private SelectBox moduloFilterCoBox;
		private SelectBox servizioFilterCoBox;
		private Label label72;
		private Label label71;
		private Label sezioneFilterLabel;
		private Label label68;
		private SelectBox convenzioneFilterCoBox;
		private Label label73;
		/// <summary>
		/// Marks time boxes holding an invalid hh:mm value during saveModify; cleared whenever
		/// edits are saved or dropped.
		/// </summary>
		private ErrorProvider error;
		#endregion

		/// <summary>
		/// Builds the designer layout, then sets defaults: the service list is locked without the
		/// contract module, the day rows are left for dayBlockRefresh to build, and saveControl
		/// starts with an empty search, the all-children filter, no service and row 0.
		/// </summary>
		public presenzeBambiniSearchInsert()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			//Se il modulo contrattualistica non è attivo, allora non posso selezionare nessun servizio
			if (!MainForm.moduliAttivi.contrattualistica)
			{
				servizio.Enabled = false;
			}
			
			dayBlock = null;

			// Never blinking, so the marks set by saveModify stay steady until error.Clear runs.
			error = new ErrorProvider();
			error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			ToolTip searchToolTip = new ToolTip();
			searchToolTip.IsBalloon = false;
			searchToolTip.ToolTipIcon = ToolTipIcon.None;
			
			searchToolTip.SetToolTip(searchBox, "Cerca nei campi Nome, Cognome e Città");

			saveControl = new _saveControl();
			saveControl.searchText = "";
			saveControl.contrattoAttivo = false;
			saveControl.servizio = null;
			saveControl.bimbiIndex = 0;
			saveControl.bimboID = "";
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

		#region Component Designer generated code
		/// <summary>
		/// Designer layout. Besides sizes and positions it wires the handlers: the search box
		/// raises TextChangedDelay with TextChangedDelayTimer set to 900, the three radio buttons
		/// share filters_Click, and all five advanced filter boxes share
		/// avanzateFilterCoBox_SelectionChangeCommitted.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.searchPanel = new System.Windows.Forms.Panel();
			this.avanzateFilter = new System.Windows.Forms.RadioButton();
			this.contrattoAttFilter = new System.Windows.Forms.RadioButton();
			this.tuttiFilter = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.searchBox = new InfoAsiloComponents.SearchTextBox();
			this.bimbiDataGrid = new System.Windows.Forms.DataGridView();
			this.mesePanel = new System.Windows.Forms.Panel();
			this.umServizio = new System.Windows.Forms.Label();
			this.servizio = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.presenzePanel = new System.Windows.Forms.Panel();
			this.naviToolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.menoAnnoTSButton = new System.Windows.Forms.ToolStripButton();
			this.menoMeseTSButton = new System.Windows.Forms.ToolStripButton();
			this.dataTSTBox = new System.Windows.Forms.ToolStripTextBox();
			this.addMeseTSButton = new System.Windows.Forms.ToolStripButton();
			this.addAnnoTSButton = new System.Windows.Forms.ToolStripButton();
			this.aggraviMex = new System.Windows.Forms.Label();
			this.aggraviView = new System.Windows.Forms.PictureBox();
			this.totTitoloLabel = new System.Windows.Forms.Label();
			this.totLabel = new System.Windows.Forms.Label();
			this.avanzatePanel = new System.Windows.Forms.Panel();
			this.sepLabel = new System.Windows.Forms.Label();
			this.periodoFilterCoBox = new InfoAsiloComponents.SelectBox();
			this.sezioneFilterCoBox = new InfoAsiloComponents.SelectBox();
			this.moduloFilterCoBox = new InfoAsiloComponents.SelectBox();
			this.servizioFilterCoBox = new InfoAsiloComponents.SelectBox();
			this.label72 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.sezioneFilterLabel = new System.Windows.Forms.Label();
			this.label68 = new System.Windows.Forms.Label();
			this.convenzioneFilterCoBox = new InfoAsiloComponents.SelectBox();
			this.label73 = new System.Windows.Forms.Label();
			this.searchPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bimbiDataGrid)).BeginInit();
			this.mesePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.naviToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.aggraviView)).BeginInit();
			this.avanzatePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// searchPanel
			// 
			this.searchPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.searchPanel.Controls.Add(this.avanzateFilter);
			this.searchPanel.Controls.Add(this.contrattoAttFilter);
			this.searchPanel.Controls.Add(this.tuttiFilter);
			this.searchPanel.Controls.Add(this.label1);
			this.searchPanel.Controls.Add(this.searchBox);
			this.searchPanel.Location = new System.Drawing.Point(11, 11);
			this.searchPanel.Name = "searchPanel";
			this.searchPanel.Size = new System.Drawing.Size(294, 45);
			this.searchPanel.TabIndex = 34;
			// 
			// avanzateFilter
			// 
			this.avanzateFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.avanzateFilter.AutoSize = true;
			this.avanzateFilter.Location = new System.Drawing.Point(27, 25);
			this.avanzateFilter.Name = "avanzateFilter";
			this.avanzateFilter.Size = new System.Drawing.Size(109, 17);
			this.avanzateFilter.TabIndex = 11;
			this.avanzateFilter.Text = "Ricerca avanzata";
			this.avanzateFilter.UseVisualStyleBackColor = true;
			this.avanzateFilter.CheckedChanged += new System.EventHandler(this.avanzateFilter_CheckedChanged);
			this.avanzateFilter.Click += new System.EventHandler(this.filters_Click);
			// 
			// contrattoAttFilter
			// 
			this.contrattoAttFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.contrattoAttFilter.AutoSize = true;
			this.contrattoAttFilter.Location = new System.Drawing.Point(142, 25);
			this.contrattoAttFilter.Name = "contrattoAttFilter";
			this.contrattoAttFilter.Size = new System.Drawing.Size(97, 17);
			this.contrattoAttFilter.TabIndex = 10;
			this.contrattoAttFilter.Text = "Contratto attivo";
			this.contrattoAttFilter.UseVisualStyleBackColor = true;
			this.contrattoAttFilter.Click += new System.EventHandler(this.filters_Click);
			// 
			// tuttiFilter
			// 
			this.tuttiFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.tuttiFilter.AutoSize = true;
			this.tuttiFilter.Checked = true;
			this.tuttiFilter.Location = new System.Drawing.Point(245, 25);
			this.tuttiFilter.Name = "tuttiFilter";
			this.tuttiFilter.Size = new System.Drawing.Size(46, 17);
			this.tuttiFilter.TabIndex = 9;
			this.tuttiFilter.TabStop = true;
			this.tuttiFilter.Text = "Tutti";
			this.tuttiFilter.UseVisualStyleBackColor = true;
			this.tuttiFilter.Click += new System.EventHandler(this.filters_Click);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label1.AutoSize = true;
			this.label1.Cursor = System.Windows.Forms.Cursors.Default;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label1.Location = new System.Drawing.Point(50, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Cerca:";
			// 
			// searchBox
			// 
			this.searchBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.searchBox.Location = new System.Drawing.Point(94, 0);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new System.Drawing.Size(200, 20);
			this.searchBox.TabIndex = 0;
			this.searchBox.TextChangedDelayTimer = 900;
			this.searchBox.TextChangedDelay += new System.EventHandler(this.searchBox_TextChangedDelay);
			// 
			// bimbiDataGrid
			// 
			this.bimbiDataGrid.AllowUserToAddRows = false;
			this.bimbiDataGrid.AllowUserToDeleteRows = false;
			this.bimbiDataGrid.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.bimbiDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.bimbiDataGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.bimbiDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.bimbiDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.bimbiDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.bimbiDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.bimbiDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.bimbiDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.bimbiDataGrid.Location = new System.Drawing.Point(11, 63);
			this.bimbiDataGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.bimbiDataGrid.Name = "bimbiDataGrid";
			this.bimbiDataGrid.ReadOnly = true;
			this.bimbiDataGrid.RowHeadersVisible = false;
			this.bimbiDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.bimbiDataGrid.Size = new System.Drawing.Size(294, 407);
			this.bimbiDataGrid.TabIndex = 33;
			this.bimbiDataGrid.SelectionChanged += new System.EventHandler(this.bambiniDataGrid_SelectionChanged);
			// 
			// mesePanel
			// 
			this.mesePanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.mesePanel.BackColor = System.Drawing.Color.White;
			this.mesePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mesePanel.Controls.Add(this.umServizio);
			this.mesePanel.Controls.Add(this.servizio);
			this.mesePanel.Controls.Add(this.label3);
			this.mesePanel.Controls.Add(this.pictureBox2);
			this.mesePanel.Controls.Add(this.presenzePanel);
			this.mesePanel.Controls.Add(this.naviToolStrip);
			this.mesePanel.Location = new System.Drawing.Point(317, 11);
			this.mesePanel.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
			this.mesePanel.Name = "mesePanel";
			this.mesePanel.Size = new System.Drawing.Size(423, 445);
			this.mesePanel.TabIndex = 35;
			// 
			// umServizio
			// 
			this.umServizio.AutoEllipsis = true;
			this.umServizio.ForeColor = System.Drawing.Color.DimGray;
			this.umServizio.Location = new System.Drawing.Point(326, 82);
			this.umServizio.Name = "umServizio";
			this.umServizio.Size = new System.Drawing.Size(60, 18);
			this.umServizio.TabIndex = 24;
			this.umServizio.Text = "Sel. serv.";
			this.umServizio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// servizio
			// 
			this.servizio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.servizio.FormattingEnabled = true;
			this.servizio.Location = new System.Drawing.Point(152, 49);
			this.servizio.Name = "servizio";
			this.servizio.Size = new System.Drawing.Size(240, 21);
			this.servizio.TabIndex = 23;
			this.servizio.SelectionChangeCommitted += new System.EventHandler(this.servizio_SelectionChangeCommitted);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(52, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(94, 13);
			this.label3.TabIndex = 22;
			this.label3.Text = "Selezione servizio:";
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = InfoNido_Admin.Properties.Resources.titGiornoPresenzeBambini;
			this.pictureBox2.Location = new System.Drawing.Point(54, 77);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(338, 31);
			this.pictureBox2.TabIndex = 21;
			this.pictureBox2.TabStop = false;
			// 
			// presenzePanel
			// 
			this.presenzePanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.presenzePanel.AutoScroll = true;
			this.presenzePanel.Location = new System.Drawing.Point(-1, 111);
			this.presenzePanel.Name = "presenzePanel";
			this.presenzePanel.Size = new System.Drawing.Size(419, 327);
			this.presenzePanel.TabIndex = 13;
			// 
			// naviToolStrip
			// 
			this.naviToolStrip.AutoSize = false;
			this.naviToolStrip.BackColor = System.Drawing.SystemColors.Control;
			this.naviToolStrip.BackgroundImage = InfoNido_Admin.Properties.Resources.sfondo_pixel;
			this.naviToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.naviToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.naviToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripLabel1,
				this.menoAnnoTSButton,
				this.menoMeseTSButton,
				this.dataTSTBox,
				this.addMeseTSButton,
				this.addAnnoTSButton});
			this.naviToolStrip.Location = new System.Drawing.Point(0, 0);
			this.naviToolStrip.Name = "naviToolStrip";
			this.naviToolStrip.Size = new System.Drawing.Size(419, 40);
			this.naviToolStrip.TabIndex = 12;
			this.naviToolStrip.Text = "toolStrip1";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.AutoSize = false;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(35, 37);
			// 
			// menoAnnoTSButton
			// 
			this.menoAnnoTSButton.AutoToolTip = false;
			this.menoAnnoTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
			this.menoAnnoTSButton.Image = InfoNido_Admin.Properties.Resources._3leftarrow;
			this.menoAnnoTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.menoAnnoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.menoAnnoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menoAnnoTSButton.Name = "menoAnnoTSButton";
			this.menoAnnoTSButton.Size = new System.Drawing.Size(36, 37);
			this.menoAnnoTSButton.Text = "Anno";
			this.menoAnnoTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.menoAnnoTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.menoAnnoTSButton.ToolTipText = "Anno precedente";
			this.menoAnnoTSButton.Click += new System.EventHandler(this.menoAnnoTSButton_Click);
			// 
			// menoMeseTSButton
			// 
			this.menoMeseTSButton.AutoToolTip = false;
			this.menoMeseTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
			this.menoMeseTSButton.Image = InfoNido_Admin.Properties.Resources._2leftarrow;
			this.menoMeseTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.menoMeseTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.menoMeseTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menoMeseTSButton.Name = "menoMeseTSButton";
			this.menoMeseTSButton.Size = new System.Drawing.Size(36, 37);
			this.menoMeseTSButton.Text = "Mese";
			this.menoMeseTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.menoMeseTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.menoMeseTSButton.ToolTipText = "Mese precedente";
			this.menoMeseTSButton.Click += new System.EventHandler(this.menoMeseTSButton_Click);
			// 
			// dataTSTBox
			// 
			this.dataTSTBox.AutoSize = false;
			this.dataTSTBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dataTSTBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.dataTSTBox.Name = "dataTSTBox";
			this.dataTSTBox.ReadOnly = true;
			this.dataTSTBox.Size = new System.Drawing.Size(200, 27);
			this.dataTSTBox.Text = "Aprile 2008";
			this.dataTSTBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// addMeseTSButton
			// 
			this.addMeseTSButton.AutoToolTip = false;
			this.addMeseTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
			this.addMeseTSButton.Image = InfoNido_Admin.Properties.Resources._2rightarrow;
			this.addMeseTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.addMeseTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.addMeseTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addMeseTSButton.Name = "addMeseTSButton";
			this.addMeseTSButton.Size = new System.Drawing.Size(36, 37);
			this.addMeseTSButton.Text = "Mese";
			this.addMeseTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.addMeseTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.addMeseTSButton.ToolTipText = "Mese successivo";
			this.addMeseTSButton.Click += new System.EventHandler(this.addMeseTSButton_Click);
			// 
			// addAnnoTSButton
			// 
			this.addAnnoTSButton.AutoToolTip = false;
			this.addAnnoTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
			this.addAnnoTSButton.Image = InfoNido_Admin.Properties.Resources._3rightarrow;
			this.addAnnoTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.addAnnoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.addAnnoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addAnnoTSButton.Name = "addAnnoTSButton";
			this.addAnnoTSButton.Size = new System.Drawing.Size(36, 37);
			this.addAnnoTSButton.Text = "Anno";
			this.addAnnoTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.addAnnoTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.addAnnoTSButton.ToolTipText = "Anno successivo";
			this.addAnnoTSButton.Click += new System.EventHandler(this.addAnnoTSButton_Click);
			// 
			// aggraviMex
			// 
			this.aggraviMex.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.aggraviMex.AutoSize = true;
			this.aggraviMex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aggraviMex.ForeColor = System.Drawing.Color.DimGray;
			this.aggraviMex.Location = new System.Drawing.Point(335, 461);
			this.aggraviMex.Name = "aggraviMex";
			this.aggraviMex.Size = new System.Drawing.Size(332, 13);
			this.aggraviMex.TabIndex = 36;
			this.aggraviMex.Text = "Visualizza il dettaglio di anticipi/ritardi nell'arco del mese pari a: € 0,00";
			// 
			// aggraviView
			// 
			this.aggraviView.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.aggraviView.BackColor = System.Drawing.Color.Transparent;
			this.aggraviView.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aggraviView.Image = InfoNido_Admin.Properties.Resources.RedCircle_small;
			this.aggraviView.Location = new System.Drawing.Point(317, 461);
			this.aggraviView.Name = "aggraviView";
			this.aggraviView.Size = new System.Drawing.Size(15, 15);
			this.aggraviView.TabIndex = 25;
			this.aggraviView.TabStop = false;
			this.aggraviView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.aggraviView_MouseUp);
			// 
			// totTitoloLabel
			// 
			this.totTitoloLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.totTitoloLabel.AutoSize = true;
			this.totTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.totTitoloLabel.Location = new System.Drawing.Point(8, 472);
			this.totTitoloLabel.Name = "totTitoloLabel";
			this.totTitoloLabel.Size = new System.Drawing.Size(26, 13);
			this.totTitoloLabel.TabIndex = 37;
			this.totTitoloLabel.Text = "Tot:";
			// 
			// totLabel
			// 
			this.totLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.totLabel.AutoSize = true;
			this.totLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.totLabel.Location = new System.Drawing.Point(31, 472);
			this.totLabel.Name = "totLabel";
			this.totLabel.Size = new System.Drawing.Size(25, 13);
			this.totLabel.TabIndex = 38;
			this.totLabel.Text = "000";
			// 
			// avanzatePanel
			// 
			this.avanzatePanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.avanzatePanel.Controls.Add(this.convenzioneFilterCoBox);
			this.avanzatePanel.Controls.Add(this.label73);
			this.avanzatePanel.Controls.Add(this.sepLabel);
			this.avanzatePanel.Controls.Add(this.periodoFilterCoBox);
			this.avanzatePanel.Controls.Add(this.sezioneFilterCoBox);
			this.avanzatePanel.Controls.Add(this.moduloFilterCoBox);
			this.avanzatePanel.Controls.Add(this.servizioFilterCoBox);
			this.avanzatePanel.Controls.Add(this.label72);
			this.avanzatePanel.Controls.Add(this.label71);
			this.avanzatePanel.Controls.Add(this.sezioneFilterLabel);
			this.avanzatePanel.Controls.Add(this.label68);
			this.avanzatePanel.Location = new System.Drawing.Point(11, 63);
			this.avanzatePanel.Name = "avanzatePanel";
			this.avanzatePanel.Size = new System.Drawing.Size(294, 147);
			this.avanzatePanel.TabIndex = 39;
			this.avanzatePanel.Visible = false;
			// 
			// sepLabel
			// 
			this.sepLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.sepLabel.BackColor = System.Drawing.Color.LightGray;
			this.sepLabel.Location = new System.Drawing.Point(2, 0);
			this.sepLabel.Name = "sepLabel";
			this.sepLabel.Size = new System.Drawing.Size(290, 1);
			this.sepLabel.TabIndex = 102;
			this.sepLabel.Text = "label31";
			// 
			// periodoFilterCoBox
			// 
			this.periodoFilterCoBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.periodoFilterCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.periodoFilterCoBox.FormattingEnabled = true;
			this.periodoFilterCoBox.ListaIniziale = true;
			this.periodoFilterCoBox.ListaIniziale_LunghezzaPeriodi = 5;
			this.periodoFilterCoBox.Location = new System.Drawing.Point(137, 10);
			this.periodoFilterCoBox.Name = "periodoFilterCoBox";
			this.periodoFilterCoBox.SelezioneMultipla = false;
			this.periodoFilterCoBox.Size = new System.Drawing.Size(145, 21);
			this.periodoFilterCoBox.TabIndex = 31;
			this.periodoFilterCoBox.TipoSelezione = InfoAsiloComponents.SelectBox.TipoSelect.AnnoSolare;
			this.periodoFilterCoBox.SelectionChangeCommitted += new System.EventHandler(this.avanzateFilterCoBox_SelectionChangeCommitted);
			// 
			// sezioneFilterCoBox
			// 
			this.sezioneFilterCoBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.sezioneFilterCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sezioneFilterCoBox.FormattingEnabled = true;
			this.sezioneFilterCoBox.ListaIniziale = true;
			this.sezioneFilterCoBox.ListaIniziale_LunghezzaPeriodi = 6;
			this.sezioneFilterCoBox.Location = new System.Drawing.Point(137, 91);
			this.sezioneFilterCoBox.Name = "sezioneFilterCoBox";
			this.sezioneFilterCoBox.SelezioneMultipla = true;
			this.sezioneFilterCoBox.Size = new System.Drawing.Size(145, 21);
			this.sezioneFilterCoBox.TabIndex = 30;
			this.sezioneFilterCoBox.TipoSelezione = InfoAsiloComponents.SelectBox.TipoSelect.Sezione;
			this.sezioneFilterCoBox.SelectionChangeCommitted += new System.EventHandler(this.avanzateFilterCoBox_SelectionChangeCommitted);
			// 
			// moduloFilterCoBox
			// 
			this.moduloFilterCoBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.moduloFilterCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.moduloFilterCoBox.FormattingEnabled = true;
			this.moduloFilterCoBox.ListaIniziale = true;
			this.moduloFilterCoBox.ListaIniziale_LunghezzaPeriodi = 6;
			this.moduloFilterCoBox.Location = new System.Drawing.Point(137, 64);
			this.moduloFilterCoBox.Name = "moduloFilterCoBox";
			this.moduloFilterCoBox.SelezioneMultipla = true;
			this.moduloFilterCoBox.Size = new System.Drawing.Size(145, 21);
			this.moduloFilterCoBox.TabIndex = 29;
			this.moduloFilterCoBox.TipoSelezione = InfoAsiloComponents.SelectBox.TipoSelect.Modulo;
			this.moduloFilterCoBox.SelectionChangeCommitted += new System.EventHandler(this.avanzateFilterCoBox_SelectionChangeCommitted);
			// 
			// servizioFilterCoBox
			// 
			this.servizioFilterCoBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.servizioFilterCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.servizioFilterCoBox.FormattingEnabled = true;
			this.servizioFilterCoBox.ListaIniziale = true;
			this.servizioFilterCoBox.ListaIniziale_LunghezzaPeriodi = 6;
			this.servizioFilterCoBox.Location = new System.Drawing.Point(137, 37);
			this.servizioFilterCoBox.Name = "servizioFilterCoBox";
			this.servizioFilterCoBox.SelezioneMultipla = true;
			this.servizioFilterCoBox.Size = new System.Drawing.Size(145, 21);
			this.servizioFilterCoBox.TabIndex = 10;
			this.servizioFilterCoBox.TipoSelezione = InfoAsiloComponents.SelectBox.TipoSelect.Servizio;
			this.servizioFilterCoBox.SelectionChangeCommitted += new System.EventHandler(this.avanzateFilterCoBox_SelectionChangeCommitted);
			// 
			// label72
			// 
			this.label72.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label72.Location = new System.Drawing.Point(84, 40);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(47, 13);
			this.label72.TabIndex = 8;
			this.label72.Text = "Servizio:";
			this.label72.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label71
			// 
			this.label71.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label71.Location = new System.Drawing.Point(86, 67);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(45, 13);
			this.label71.TabIndex = 6;
			this.label71.Text = "Modulo:";
			this.label71.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// sezioneFilterLabel
			// 
			this.sezioneFilterLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.sezioneFilterLabel.Location = new System.Drawing.Point(83, 94);
			this.sezioneFilterLabel.Name = "sezioneFilterLabel";
			this.sezioneFilterLabel.Size = new System.Drawing.Size(48, 13);
			this.sezioneFilterLabel.TabIndex = 4;
			this.sezioneFilterLabel.Text = "Sezione:";
			this.sezioneFilterLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label68
			// 
			this.label68.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label68.Location = new System.Drawing.Point(27, 13);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(104, 13);
			this.label68.TabIndex = 0;
			this.label68.Text = "Inscritti nel periodo:";
			this.label68.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// convenzioneFilterCoBox
			// 
			this.convenzioneFilterCoBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.convenzioneFilterCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.convenzioneFilterCoBox.FormattingEnabled = true;
			this.convenzioneFilterCoBox.ListaIniziale = true;
			this.convenzioneFilterCoBox.ListaIniziale_LunghezzaPeriodi = 6;
			this.convenzioneFilterCoBox.Location = new System.Drawing.Point(137, 118);
			this.convenzioneFilterCoBox.Name = "convenzioneFilterCoBox";
			this.convenzioneFilterCoBox.SelezioneMultipla = true;
			this.convenzioneFilterCoBox.Size = new System.Drawing.Size(145, 21);
			this.convenzioneFilterCoBox.TabIndex = 104;
			this.convenzioneFilterCoBox.TipoSelezione = InfoAsiloComponents.SelectBox.TipoSelect.Cliente;
			this.convenzioneFilterCoBox.SelectionChangeCommitted += new System.EventHandler(this.avanzateFilterCoBox_SelectionChangeCommitted);
			// 
			// label73
			// 
			this.label73.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label73.Location = new System.Drawing.Point(23, 121);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(108, 13);
			this.label73.TabIndex = 103;
			this.label73.Text = "Convenzione con:";
			this.label73.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// presenzeBambiniSearchInsert
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.avanzatePanel);
			this.Controls.Add(this.totTitoloLabel);
			this.Controls.Add(this.totLabel);
			this.Controls.Add(this.aggraviView);
			this.Controls.Add(this.aggraviMex);
			this.Controls.Add(this.mesePanel);
			this.Controls.Add(this.searchPanel);
			this.Controls.Add(this.bimbiDataGrid);
			this.Name = "presenzeBambiniSearchInsert";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(751, 489);
			this.Load += new System.EventHandler(this.presenzeBambiniSearchInsert_Load);
			this.searchPanel.ResumeLayout(false);
			this.searchPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bimbiDataGrid)).EndInit();
			this.mesePanel.ResumeLayout(false);
			this.mesePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.naviToolStrip.ResumeLayout(false);
			this.naviToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.aggraviView)).EndInit();
			this.avanzatePanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Metodi di inizializzazione
		/// <summary>
		/// Setta il database da cui prendere le informazioni
		/// </summary>
		/// <param name="db"></param>
		public void setDatabase(InfoNidoDB db)
		{
			// Every SelectBox in the advanced panel gets the same database so it can load its own
			// choices.
			database = db;
			periodoFilterCoBox.setDatabase(db);
			servizioFilterCoBox.setDatabase(db);
			moduloFilterCoBox.setDatabase(db);
			sezioneFilterCoBox.setDatabase(db);
			convenzioneFilterCoBox.setDatabase(db);

			// Restores the last filter stored by filters_Click: 0 checks Tutti, 1 checks Contratto
			// attivo, any other number changes nothing, and text that is not a whole number makes
			// int.Parse throw. The advanced search is never restored, because filters_Click stores
			// nothing for it.
			string lastFilterOption = PreferenzeUtils.getValoreText("presBimbi_lastSearch", db);
			if (lastFilterOption != null && lastFilterOption.Length > 0)
			{
				switch(int.Parse(lastFilterOption))
				{
					case 0: tuttiFilter.Checked = true; break;
					case 1: contrattoAttFilter.Checked = true; break;
				}
			}
		}

		/// <summary>
		/// Exposes the unsaved-edit flag; setting it false from outside drops the save prompt for
		/// current edits without touching serviziMese.
		/// </summary>
		public bool Insert
		{
			set{insert = value;}
			get{return insert;}
		}
		#endregion
		
		#region Metodi di esecuzione query e refresh delle liste
		/// <summary>
		/// Esegue la ricerca sulla base del filtro corrente
		/// </summary>
		public void executeSearch()
		{
			// Builds one of three queries from the checked radio button, binds the search text to
			// name, surname and city, fills the grid, then selects again the child that was
			// selected before, if the new result still holds it.
			InfoNidoResult searchRes;

			//Prendo subito l'id selezionato prima di fare la query così le feature implicite del dataGrid mi selezionano il record giusto
			string selectedId = getSelectedId();

			// Detached while the grid is rebound and reselected, so those changes do not each
			// prompt for saving and reload the month; it is reattached at the end and run once by
			// hand.
			bimbiDataGrid.SelectionChanged -= new EventHandler(bambiniDataGrid_SelectionChanged);
			MySqlCommand queryLoadNoSave = null;
			string queryLoad = "";
			// Contratto attivo: the inner join keeps only children with a contract of this school
			// type whose dates include today; DISTINCT folds a child with several such contracts
			// into one row.
			if (contrattoAttFilter.Checked)
			{
				queryLoad = "SELECT DISTINCT b.ID, b.cognome, b.nome, b.citta "+
					"FROM bimbi AS b JOIN contratti AS c ON (c.bimboID = b.ID AND c.asilo=?asilo) " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
					"WHERE "+SediUtils.queryCondition(false, true)+" (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta) AND "+
					"CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine "+
					"ORDER BY b.cognome ASC, b.nome ASC";
				queryLoadNoSave = new MySqlCommand(queryLoad);
			}
			else if (avanzateFilter.Checked)
			{
				// Maps each generated placeholder to its value. Names are numbered by the
				// dictionary size, so they stay unique across all filter lists: a service list of
				// two and a module list of one give ?filtroID0, ?filtroID1 and ?filtroID2.
				Dictionary<string, string> filtroParams = new Dictionary<string, string>();
				string paramName;
				// Outer joins keep children lacking contracts, parents, services, modules or
				// sections, so a filter left unused does not drop them; DISTINCT folds the many
				// joined rows back to one per child.
				queryLoad = "SELECT DISTINCT b.ID, b.cognome, b.nome, b.citta "+
					"FROM bimbi AS b LEFT OUTER JOIN contratti AS c ON (c.bimboID = b.ID AND c.asilo=?asilo) " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
					" LEFT OUTER JOIN parentele AS p ON b.ID=p.bimboID " +
					" LEFT OUTER JOIN contrattiServizi AS cs ON cs.contrattoID=c.ID " +
					" LEFT OUTER JOIN contrattiModuli AS cm ON cm.contrattoID=c.ID " +
					" LEFT OUTER JOIN bimbiSezioni AS bs ON bs.bimboID=b.ID " +
					"WHERE "+SediUtils.queryCondition(false, false)+" AND (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta) ";
					
				//Periodo di iscrizione
				if ((((SelectBoxItem)periodoFilterCoBox.SelectedItem).dataInizio != DateTime.MinValue && ((SelectBoxItem)periodoFilterCoBox.SelectedItem).dataInizio != DateTime.MaxValue) 
					|| (((SelectBoxItem)periodoFilterCoBox.SelectedItem).dataFine != DateTime.MinValue && ((SelectBoxItem)periodoFilterCoBox.SelectedItem).dataFine != DateTime.MaxValue))
				{
					// Added when either bound of the chosen period is a real date rather than
					// MinValue or MaxValue. It is the usual overlap test: a 2020 calendar period
					// matches a contract from September 2019 to June 2020 because 1 Jan 2020 <= 30
					// Jun 2020 and 31 Dec 2020 >= 1 Sep 2019.
					queryLoad += " AND (?dataInizio <= c.dataFine AND ?dataFine >= c.dataInizio) ";
				}
				
				//Servizio
				if (((SelectBoxItem)servizioFilterCoBox.SelectedItem).ID != null && ((SelectBoxItem)servizioFilterCoBox.SelectedItem).ID.Length > 0)
				{
					// A list condition is added only when the box holds at least one id.
					queryLoad += " AND cs.servizioID IN (";
					foreach (String id in ((SelectBoxItem)servizioFilterCoBox.SelectedItem).ID)
					{
						paramName = "?filtroID" + filtroParams.Count;
						filtroParams.Add(paramName, id);
						queryLoad += paramName+", ";
					}
					// Cuts the trailing comma and space and closes the list, so ids 3 and 7 give
					// AND cs.servizioID IN (?filtroID0, ?filtroID1).
					queryLoad = queryLoad.Substring(0,queryLoad.Length-2)+") ";
				}
				//Modulo
				if (((SelectBoxItem)moduloFilterCoBox.SelectedItem).ID != null && ((SelectBoxItem)moduloFilterCoBox.SelectedItem).ID.Length > 0)
				{
					queryLoad += " AND c.moduloID IN (";
					foreach (String id in ((SelectBoxItem)moduloFilterCoBox.SelectedItem).ID)
					{
						paramName = "?filtroID" + filtroParams.Count;
						filtroParams.Add(paramName, id);
						queryLoad += paramName+", ";
					}
					queryLoad = queryLoad.Substring(0,queryLoad.Length-2)+") ";
				}
				//Sezioni bambini
				if (((SelectBoxItem)sezioneFilterCoBox.SelectedItem).ID != null && ((SelectBoxItem)sezioneFilterCoBox.SelectedItem).ID.Length > 0)
				{
					queryLoad += " AND bs.sezioneID IN (";
					foreach (String id in ((SelectBoxItem)sezioneFilterCoBox.SelectedItem).ID)
					{
						paramName = "?filtroID" + filtroParams.Count;
						filtroParams.Add(paramName, id);
						queryLoad += paramName+", ";
					}
					queryLoad = queryLoad.Substring(0,queryLoad.Length-2)+") ";
				}
				//Convenzione
				if (((SelectBoxItem)convenzioneFilterCoBox.SelectedItem).ID != null && ((SelectBoxItem)convenzioneFilterCoBox.SelectedItem).ID.Length > 0)
				{
					// A child matches a convention when either a contract service or the contract
					// module is tied to one of the chosen clients. The same ids are bound twice
					// under new names, and the outer parentheses keep the OR inside the AND chain.
					queryLoad += " AND (cs.clienteID IN (";
					foreach (String id in ((SelectBoxItem)convenzioneFilterCoBox.SelectedItem).ID)
					{
						paramName = "?filtroID" + filtroParams.Count;
						filtroParams.Add(paramName, id);
						queryLoad += paramName+", ";
					}
					queryLoad = queryLoad.Substring(0,queryLoad.Length-2)+") ";
					queryLoad += " OR cm.clienteID IN (";
					foreach (String id in ((SelectBoxItem)convenzioneFilterCoBox.SelectedItem).ID)
					{
						paramName = "?filtroID" + filtroParams.Count;
						filtroParams.Add(paramName, id);
						queryLoad += paramName+", ";
					}
					queryLoad = queryLoad.Substring(0,queryLoad.Length-2)+")) ";
				}
				
				queryLoad += " ORDER BY b.cognome ASC, b.nome ASC";
				queryLoadNoSave = new MySqlCommand(queryLoad);
				// Placeholders are bound only now because the command is created from the finished
				// SQL string.
				foreach (KeyValuePair<string, string> filtroParam in filtroParams)
				{
					queryLoadNoSave.Parameters.AddWithValue(filtroParam.Key, filtroParam.Value);
				}
				                                      
				// Both period dates are bound even when the period condition was left out of the
				// SQL.
				queryLoadNoSave.Parameters.AddWithValue("?dataInizio", ((SelectBoxItem)periodoFilterCoBox.SelectedItem).dataInizio);
				queryLoadNoSave.Parameters.AddWithValue("?dataFine",  ((SelectBoxItem)periodoFilterCoBox.SelectedItem).dataFine);
			}
			else
			{
				queryLoad = "SELECT DISTINCT b.ID, b.cognome, b.nome, b.citta "+
					"FROM bimbi  AS b "  + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
					"WHERE "+SediUtils.queryCondition(false, true)+" (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta) ORDER BY cognome ASC, nome ASC";
				queryLoadNoSave = new MySqlCommand(queryLoad);
			}
			
			// ?asilo picks the school type by program version; the all-children query does not
			// reference it.
			if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
			{
				queryLoadNoSave.Parameters.AddWithValue("?asilo", "Nido");
			} else {
				queryLoadNoSave.Parameters.AddWithValue("?asilo", "Materna");
			}
			// Wrapping the text in % makes each LIKE a substring match; an empty search box gives
			// %%, which matches every non-null value.
			queryLoadNoSave.Parameters.AddWithValue("?nome", "%" + searchBox.Text + "%");
			queryLoadNoSave.Parameters.AddWithValue("?cognome", "%" + searchBox.Text + "%");
			queryLoadNoSave.Parameters.AddWithValue("?citta", "%" + searchBox.Text + "%");
			

			// The wait window is painted before the query blocks the UI thread, and closed only
			// after the grid and the month view are refreshed.
			Attesa attWin = new Attesa();
			attWin.Show();
			attWin.Refresh();

			searchRes = database.getResult(queryLoadNoSave);
			bimbiDataGrid.DataSource = searchRes.dataTable;

			// Column names come from the SELECT; ID stays in the grid, hidden, because
			// getSelectedId and selectBimboID read it.
			bimbiDataGrid.Columns["ID"].Visible = false;
			bimbiDataGrid.Columns["nome"].HeaderText = "Nome";
			bimbiDataGrid.Columns["cognome"].HeaderText = "Cognome";
			bimbiDataGrid.Columns["citta"].HeaderText = "Città";

			// Reselecting by id rather than row index keeps the same child when the new result is
			// filtered or ordered differently; when the child is gone, whatever the grid selected
			// on binding stays.
			selectBimboID(selectedId);
			bimbiDataGrid.SelectionChanged += new EventHandler(bambiniDataGrid_SelectionChanged);
			// Run by hand once so the month view follows the final selection, whether or not it
			// changed.
			bambiniDataGrid_SelectionChanged(null, null);

            // AllowUserToAddRows is off, so the count holds only result rows.
            totLabel.Text = bimbiDataGrid.Rows.Count.ToString();
			attWin.Close();
		}

		/// <summary>
		/// Imposta come selezionato il bimbo presente in bimbiDataGrid con codice bimboID
		/// </summary>
		/// <param name="bimboID"></param>
		public void selectBimboID(string bimboID)
		{
			// Rows are compared by their ID text. A null id does nothing, and the text "null" from
			// getSelectedId matches no row; if several rows shared an id, the last would end up
			// selected.
			if (bimboID == null)
			{
				return;
			}
			foreach (DataGridViewRow row in bimbiDataGrid.Rows)
			{
				if (row.Cells["ID"].Value.ToString().CompareTo(bimboID) == 0)
				{
					bimbiDataGrid.ClearSelection();
					bimbiDataGrid.Rows[row.Index].Selected = true;
				}
			}
			// Scrolls only when the chosen row is off screen.
			if (bimbiDataGrid.SelectedRows.Count > 0 && !bimbiDataGrid.SelectedRows[0].Displayed)
			{
				bimbiDataGrid.FirstDisplayedScrollingRowIndex = bimbiDataGrid.SelectedRows[0].Index;
			}
		}

		/// <summary>
		/// Acquisisce la data dal database e la seta come currDate
		/// </summary>
		public void setInitDate()
		{
			// Takes the current date from the database, or from the local clock when none comes
			// back, and updates only the month label; this method does not redraw the day rows or
			// the services.
			object date = database.getCurrentTime();
			if (date == null)
			{
				currDate = DateTime.Now;
			} else {
				currDate = (DateTime)date;
			}
			dateRefresh();
		}

		/// <summary>
		/// Setta il campo data alla data corrente
		/// </summary>
		private void dateRefresh()
		{
			// Writes the Italian month name and year into the toolbar box, for example "Marzo
			// 2024" for any date in March 2024. The default branch cannot run since DateTime.Month
			// is always 1 to 12.
			switch(currDate.Month)
			{
				case 1: 	dataTSTBox.Text = "Gennaio "	+ currDate.Year.ToString();
					break;
				case 2: 	dataTSTBox.Text = "Febbraio "	+ currDate.Year.ToString();
					break;
				case 3: 	dataTSTBox.Text = "Marzo "		+ currDate.Year.ToString();
					break;
				case 4: 	dataTSTBox.Text = "Aprile "		+ currDate.Year.ToString();
					break;
				case 5: 	dataTSTBox.Text = "Maggio "		+ currDate.Year.ToString();
					break;
				case 6: 	dataTSTBox.Text = "Giugno "		+ currDate.Year.ToString();
					break;
				case 7: 	dataTSTBox.Text = "Luglio "		+ currDate.Year.ToString();
					break;
				case 8: 	dataTSTBox.Text = "Agosto "		+ currDate.Year.ToString();
					break;
				case 9: 	dataTSTBox.Text = "Settembre "	+ currDate.Year.ToString();
					break;
				case 10: 	dataTSTBox.Text = "Ottobre "	+ currDate.Year.ToString();
					break;
				case 11: 	dataTSTBox.Text = "Novembre "	+ currDate.Year.ToString();
					break;
				case 12: 	dataTSTBox.Text = "Dicembre "	+ currDate.Year.ToString();
					break;
				default:	dataTSTBox.Text = "";
							break;
			}
		}
        
		/// <summary>
		/// Aggiorna il campo cntg per i vari giorni del mese
		/// </summary>
		public void dayBlockRefresh()
		{
			// Builds the 31 day rows on first use, shows the quantity box that fits the selected
			// service's unit, hides rows past the month's last day and then refills every day
			// through dayBlockContRefresh.
			_dayBlock _tempDayBlock;
			bool draw;

			Attesa att = new Attesa();
			att.Show();
			att.Refresh();


			// Controls are created once and kept; later calls change only visibility and text, so
			// each control gets its handlers exactly once.
			if (dayBlock == null)
			{
				dayBlock = new _dayBlock[31];
				// y is the top of the current row; rows are 42 pixels apart, so day 31 starts at 6
				// + 30 * 42 = 1266 and the AutoScroll panel scrolls to reach it.
				int y = 6;
				for(int i=0; i<dayBlock.Length; i++)
				{
					_tempDayBlock = new _dayBlock();
					//Label GiornoSett
					_tempDayBlock.dayWeek = new Label();
					presenzePanel.Controls.Add(_tempDayBlock.dayWeek);
					_tempDayBlock.dayWeek.BackColor = Color.FromArgb(226, 228, 228);
					_tempDayBlock.dayWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	                _tempDayBlock.dayWeek.ForeColor = System.Drawing.Color.Gray;
					_tempDayBlock.dayWeek.Location = new System.Drawing.Point(14, 3+y);
					_tempDayBlock.dayWeek.Size = new System.Drawing.Size(32, 14);
		            _tempDayBlock.dayWeek.TextAlign = System.Drawing.ContentAlignment.TopCenter;
					_tempDayBlock.dayWeek.MouseEnter += new System.EventHandler(dayBlock_MouseEnter);
					_tempDayBlock.dayWeek.MouseLeave += new System.EventHandler(dayBlock_MouseLeave);
					_tempDayBlock.dayWeek.Cursor = Cursors.Hand;
					_tempDayBlock.dayWeek.MouseUp += new MouseEventHandler(dayBlock_MouseUp);
					
					//Label Giorno(numero)
					_tempDayBlock.day = new Label();
					presenzePanel.Controls.Add(_tempDayBlock.day);
					_tempDayBlock.day.BackColor = Color.FromArgb(226, 228, 228);
					_tempDayBlock.day.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	                _tempDayBlock.day.ForeColor = System.Drawing.Color.DimGray;
					_tempDayBlock.day.Location = new System.Drawing.Point(14, 16+y);
	                _tempDayBlock.day.Size = new System.Drawing.Size(32, 17);
		            _tempDayBlock.day.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		            _tempDayBlock.day.Text = (i+1).ToString();
					_tempDayBlock.day.MouseEnter += new System.EventHandler(dayBlock_MouseEnter);
					_tempDayBlock.day.MouseLeave += new System.EventHandler(dayBlock_MouseLeave);
					_tempDayBlock.day.Cursor = Cursors.Hand;
					_tempDayBlock.day.MouseUp += new MouseEventHandler(dayBlock_MouseUp);
					
					//Label Entrate e uscite per incastri vari
					_tempDayBlock.elenco = new RichTextBox();
					presenzePanel.Controls.Add(_tempDayBlock.elenco);
					_tempDayBlock.elenco.BackColor = Color.White;
	                _tempDayBlock.elenco.BorderStyle = System.Windows.Forms.BorderStyle.None;
	                _tempDayBlock.elenco.Location = new System.Drawing.Point(67, 5+y);
					_tempDayBlock.elenco.Size = new System.Drawing.Size(243, 29);
		            _tempDayBlock.elenco.ReadOnly = true;
		            _tempDayBlock.elenco.Cursor = Cursors.Default;
		            _tempDayBlock.elenco.MouseEnter += new EventHandler(dayBlock_MouseEnter);
					_tempDayBlock.elenco.MouseLeave += new EventHandler(dayBlock_MouseLeave);

					//TextBox Servizio giornaliero
					_tempDayBlock.servizioInt = new NumericUpDown();
					presenzePanel.Controls.Add(_tempDayBlock.servizioInt);
					// The integer, decimal and time boxes share one position; dayBlockRefresh
					// shows at most one of them at a time.
					_tempDayBlock.servizioInt.Location = new System.Drawing.Point(326, 8+y);
					_tempDayBlock.servizioInt.Size = new System.Drawing.Size(46, 25);

					_tempDayBlock.servizioInt.Minimum = 0;
					_tempDayBlock.servizioInt.Maximum = 9999;
					_tempDayBlock.servizioInt.DecimalPlaces = 0;
					// The zero-based day index as text; servizioBox_ValueChanged adds 1 to get the
					// day of month, so Tag 0 is the 1st.
					_tempDayBlock.servizioInt.Tag = i.ToString();
					_tempDayBlock.servizioInt.MouseEnter += new EventHandler(dayBlock_MouseEnter);
					_tempDayBlock.servizioInt.MouseLeave += new EventHandler(dayBlock_MouseLeave);
					_tempDayBlock.servizioInt.ValueChanged += new EventHandler(servizioBox_ValueChanged);
					// Leave copies typed text into Value, which raises ValueChanged when the
					// number differs.
					_tempDayBlock.servizioInt.Leave += new EventHandler(servizioBox_Leave);
					
					//TextBox Servizio giornaliero
					_tempDayBlock.servizioDecimal = new NumericUpDown();
					presenzePanel.Controls.Add(_tempDayBlock.servizioDecimal);
					_tempDayBlock.servizioDecimal.Location = new System.Drawing.Point(326, 8+y);
					_tempDayBlock.servizioDecimal.Size = new System.Drawing.Size(49, 25);

					_tempDayBlock.servizioDecimal.Minimum = 0;
					_tempDayBlock.servizioDecimal.Maximum = 9999;
					_tempDayBlock.servizioDecimal.DecimalPlaces = 2;
					_tempDayBlock.servizioDecimal.Tag = i.ToString();
					_tempDayBlock.servizioDecimal.MouseEnter += new EventHandler(dayBlock_MouseEnter);
					_tempDayBlock.servizioDecimal.MouseLeave += new EventHandler(dayBlock_MouseLeave);
					_tempDayBlock.servizioDecimal.ValueChanged += new EventHandler(servizioBox_ValueChanged);
					_tempDayBlock.servizioDecimal.Leave += new EventHandler(servizioBox_Leave);
					
					//TextBox Servizio giornaliero
					_tempDayBlock.servizioText = new TextBox();
					presenzePanel.Controls.Add(_tempDayBlock.servizioText);
					_tempDayBlock.servizioText.BackColor = SystemColors.Window;
					_tempDayBlock.servizioText.Location = new System.Drawing.Point(326, 8+y);
					_tempDayBlock.servizioText.Size = new System.Drawing.Size(40, 25);

					_tempDayBlock.servizioText.MaxLength = 10;
					_tempDayBlock.servizioText.Tag = i.ToString();
					_tempDayBlock.servizioText.MouseEnter += new EventHandler(dayBlock_MouseEnter);
					_tempDayBlock.servizioText.MouseLeave += new EventHandler(dayBlock_MouseLeave);
					// The time box uses TextChanged, so each keystroke writes the current text
					// into serviziMese, partial times included.
					_tempDayBlock.servizioText.TextChanged += new EventHandler(servizioBox_ValueChanged);
					
					//Immagine prezzo personalizzato
					_tempDayBlock.prezzo = new PictureBox();
					presenzePanel.Controls.Add(_tempDayBlock.prezzo);
					_tempDayBlock.prezzo.BackColor = Color.Transparent;
					_tempDayBlock.prezzo.Image = Resources.Money_gray_smallp;
					_tempDayBlock.prezzo.Location = new System.Drawing.Point(375, 11+y);
					_tempDayBlock.prezzo.Size = new System.Drawing.Size(13, 16);
					ToolTip prezzoToolTip = new ToolTip();
					prezzoToolTip.SetToolTip(_tempDayBlock.prezzo, "Modifica prezzo");
					_tempDayBlock.prezzo.TabStop = false;
					_tempDayBlock.prezzo.MouseEnter += new EventHandler(dayBlock_MouseEnter);
					_tempDayBlock.prezzo.MouseLeave += new EventHandler(dayBlock_MouseLeave);
					// The price icon gets both the row highlight handlers and its own icon swap
					// handlers.
					_tempDayBlock.prezzo.MouseEnter += new EventHandler(prezzo_MouseEnter);
					_tempDayBlock.prezzo.MouseLeave += new EventHandler(prezzo_MouseLeave);
					_tempDayBlock.prezzo.Click += new EventHandler(prezzo_Click);
					_tempDayBlock.prezzo.Cursor = Cursors.Hand;

					//PictureBox back
					_tempDayBlock.back = new PictureBox();
					// Added last, the background picture sits at the back of the panel's z-order,
					// beneath the labels and boxes of its row.
					presenzePanel.Controls.Add(_tempDayBlock.back);
					_tempDayBlock.back.BackColor = Color.Transparent;
					_tempDayBlock.back.Image = Resources.backGiornoPresenzeBambini;
					_tempDayBlock.back.Location = new System.Drawing.Point(6, y);
					_tempDayBlock.back.Size = new System.Drawing.Size(388, 40);
					_tempDayBlock.back.TabStop = false;
					_tempDayBlock.back.MouseEnter += new EventHandler(dayBlock_MouseEnter);
					_tempDayBlock.back.MouseLeave += new EventHandler(dayBlock_MouseLeave);
					
					// _dayBlock is a struct, so the filled copy is stored back into the array;
					// copies read later still reach the same controls because those are
					// references.
					dayBlock[i] = _tempDayBlock;
					y += 42;
				}
			}

			// With no selected service, or a unit that maps to none of the three box types, all
			// three stay false and no quantity box or price icon is shown.
			bool boxInt = false;
			bool boxDouble = false;
			bool boxTime = false;

			if (servizio.SelectedItem != null)
			{
				switch(ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
				{
					case ServiziUMUtils.BoxType.INT: boxInt = true; break;
					case ServiziUMUtils.BoxType.DECIMAL: boxDouble = true; break;
					case ServiziUMUtils.BoxType.TEXT: boxTime = true; break;
				}
			}
			for (int i = 0; i < dayBlock.Length; i++)
			{
				_tempDayBlock = dayBlock[i];
				_tempDayBlock.servizioInt.Visible = boxInt;
				_tempDayBlock.servizioDecimal.Visible = boxDouble;
				_tempDayBlock.servizioText.Visible = boxTime;

				_tempDayBlock.prezzo.Visible = (boxInt || boxDouble || boxTime);
				// All three boxes are enabled again on each refresh.
				_tempDayBlock.servizioInt.Enabled = true;
				_tempDayBlock.servizioDecimal.Enabled = true;
				_tempDayBlock.servizioText.Enabled = true;

			}
			// Days 1 to 28 exist in every month, so only indexes 27 to 30 need checking, and index
			// 27, day 28, always passes. For February 2023, with 28 days, indexes 28, 29 and 30
			// are hidden.
			for(int i=27; i<dayBlock.Length; i++)
			{
				_tempDayBlock = dayBlock[i];
				draw = false;
				if (i < DateTime.DaysInMonth(currDate.Year, currDate.Month))
				{
					draw = true;
				}

				_tempDayBlock.dayWeek.Visible = draw;
				_tempDayBlock.day.Visible = draw;
				_tempDayBlock.elenco.Visible = draw;

				_tempDayBlock.servizioInt.Visible = (draw == true ? boxInt : false);
				_tempDayBlock.servizioDecimal.Visible = (draw == true ? boxDouble : false);
				_tempDayBlock.servizioText.Visible = (draw == true ? boxTime : false);

				_tempDayBlock.prezzo.Visible = (draw == true && (boxInt || boxDouble || boxTime));
				
				_tempDayBlock.back.Visible = draw;
			}


			// 31 is the value that means every day.
			dayBlockContRefresh(31);

			att.Close();
		}

		/// <summary>
		/// Aggiorna il campo cntg per il giorno id del day block
		/// </summary>
		/// <param name="id"></param>
		public void dayBlockContRefresh(int id)
		{
			// An id of 31 refreshes every day of the month; any other value refreshes just that
			// zero-based day, and an index at or past the month's length refreshes nothing because
			// of the loop bound.
			int startCicle = 0;
			int endCicle = 31;
			
			if (id != 31)
			{
				startCicle = id;
				endCicle = id+1;
			}
			string selectedId = getSelectedId();
			DateTime _tempTime;
			for(int i=startCicle; i<endCicle && i<DateTime.DaysInMonth(currDate.Year, currDate.Month); i++)
			{
				_tempTime = new DateTime(currDate.Year, currDate.Month, i+1);

				//Setto il GiornoSett
				switch (_tempTime.DayOfWeek)
				{
					case DayOfWeek.Monday:		dayBlock[i].dayWeek.Text = "LUN";	break;
					case DayOfWeek.Tuesday:		dayBlock[i].dayWeek.Text = "MAR";	break;
					case DayOfWeek.Wednesday:	dayBlock[i].dayWeek.Text = "MER";	break;
					case DayOfWeek.Thursday:	dayBlock[i].dayWeek.Text = "GIO";	break;
					case DayOfWeek.Friday:		dayBlock[i].dayWeek.Text = "VEN";	break;
					case DayOfWeek.Saturday:	dayBlock[i].dayWeek.Text = "SAB";	break;
					case DayOfWeek.Sunday:		dayBlock[i].dayWeek.Text = "DOM";	break;
				}
				// "null" is what getSelectedId returns for zero or several selected rows; then the
				// day shows no history.
				if (selectedId.CompareTo("null") != 0)
				{
				    // Shows the text from BambiniUtils.storicoPresenze, then marks each "U --:--"
				    // in it yellow; the search restarts one character after each hit, so every one
				    // is found.
				    dayBlock[i].elenco.Text = BambiniUtils.storicoPresenze(selectedId, _tempTime, database);
                    int tempIndex = 0;
					//Controllo la formattazione dell'orario inserito
					while (tempIndex != -1 && tempIndex < dayBlock[i].elenco.Text.Length)
					{
                        tempIndex = dayBlock[i].elenco.Text.IndexOf("U --:--", tempIndex);  
						if (tempIndex != -1)
						{
							dayBlock[i].elenco.Select(tempIndex, "U --:--".Length);
							dayBlock[i].elenco.SelectionBackColor = Color.Yellow;
							tempIndex++;
						}
					}
				} else {
				    dayBlock[i].elenco.Text = "";
				}

				// Handlers are detached while values are set by code, so loading a day neither
				// marks an edit nor writes a row back into serviziMese.
				dayBlock[i].servizioInt.ValueChanged -= new EventHandler(servizioBox_ValueChanged);
				dayBlock[i].servizioDecimal.ValueChanged -= new EventHandler(servizioBox_ValueChanged);
				dayBlock[i].servizioText.TextChanged -= new EventHandler(servizioBox_ValueChanged);
				// Quantities are filled only when one child is selected and a month table exists;
				// otherwise the boxes keep whatever they showed before.
				if (selectedId.CompareTo("null") != 0 && serviziMese != null)
				{
					//rimetto a 0 i contatori
					string tempTot = "";
					switch(ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
					{
						case ServiziUMUtils.BoxType.INT: tempTot = "0"; break;
						case ServiziUMUtils.BoxType.DECIMAL: tempTot = "0,00"; break;
						case ServiziUMUtils.BoxType.TEXT: tempTot = "00:00"; break;
					}
					foreach(DataRow _tempRow in serviziMese.dataTable.Rows)
					{
						if (((DateTime)_tempRow["data"]).CompareTo(new DateTime(currDate.Year, currDate.Month, i + 1, 0, 0, 0)) == 0 && _tempRow["bimboID"].ToString().CompareTo(selectedId) == 0 && _tempRow["servizioID"].ToString().CompareTo(((ServiziComboBox)servizio.SelectedItem).id) == 0)
						{
							tempTot = _tempRow["qta"].ToString();
						}
					}
					switch(ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
					{
						// The stored qta text goes through decimal.Parse with the current culture;
						// time quantities go into the text box as they are.
						case ServiziUMUtils.BoxType.INT: dayBlock[i].servizioInt.Value = decimal.Parse(tempTot); break;
						case ServiziUMUtils.BoxType.DECIMAL: dayBlock[i].servizioDecimal.Value = decimal.Parse(tempTot); break;
						case ServiziUMUtils.BoxType.TEXT: dayBlock[i].servizioText.Text = tempTot; break;
					}
				}
				// Reattached after each day is set, so user edits from here on are tracked.
				dayBlock[i].servizioInt.ValueChanged += new EventHandler(servizioBox_ValueChanged);
				dayBlock[i].servizioDecimal.ValueChanged += new EventHandler(servizioBox_ValueChanged);
				dayBlock[i].servizioText.TextChanged += new EventHandler(servizioBox_ValueChanged);
			}
		}
		#endregion
		
		#region Metodi di utilità che ritornano dati utili
		/// <summary>
		/// Ritorna l'id selezionato
		/// </summary>
		/// <returns></returns>
		public string getSelectedId()
		{
			// Returns the text "null", not a null reference, unless exactly one row is selected;
			// callers test for it with CompareTo("null").
			if (bimbiDataGrid.SelectedRows.Count != 1)
			{
				return "null";
			}
			int tempSel = bimbiDataGrid.SelectedRows[0].Index;
			return bimbiDataGrid.Rows[tempSel].Cells["ID"].Value.ToString();
		}
		
		/// <summary>
		/// Ritorna la stringa contente Nome e Cognome del bambino selezionato
		/// </summary>
		/// <returns></returns>
		public string getSelectedNomeBimbo()
		{
			// Same rule as getSelectedId; the text is surname, a space, then name.
			if (bimbiDataGrid.SelectedRows.Count!=1)
			{
				return "null";
			}
			int tempSel = bimbiDataGrid.SelectedRows[0].Index;
			return bimbiDataGrid.Rows[tempSel].Cells["cognome"].Value.ToString()+" "+bimbiDataGrid.Rows[tempSel].Cells["nome"].Value.ToString();
		}

		/// <summary>
		/// Imposta i parametri per la stampa oggetto di presenze bambini
		/// </summary>
		/// <param name="option"></param>
		/// <returns></returns>
		public StampOption getStampOption(StampOption option)
		{	
			// The print range is the whole shown month, from the 1st to its last day.
			DateTime date = getCurrDate();
			
			DateTime tempST = new DateTime(date.Year, date.Month, 1);
			DateTime tempSP = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
			
			// One selected child fills singleParam, several fill multipleParam with one entry
			// each, and no selection leaves option unchanged. Each entry carries the child id, the
			// selected service id and the month range.
			int id = bimbiDataGrid.SelectedRows.Count;

			if (id == 1)
			{
				option.singleParam = new PresBambiniParam(bimbiDataGrid.SelectedRows[0].Cells["ID"].Value.ToString(), ((ServiziComboBox)servizio.SelectedItem).id, null, tempST, tempSP);
			} else if (id > 1)
			{
				option.multipleParam = new object[id];
				for(int i=0; i<id; i++)
				{
					option.multipleParam[i] = new PresBambiniParam(bimbiDataGrid.SelectedRows[i].Cells["ID"].Value.ToString(), ((ServiziComboBox)servizio.SelectedItem).id, null, tempST, tempSP);
				}
			}
			
			return option;
		}

		/// <summary>
		/// Ritorna la stampa riepilogativa per tutti i bimbi visualizzati in datagrid
		/// </summary>
		/// <param name="option"></param>
		/// <returns></returns>
		public StampOption getStampOption_StampaRiepilogativa(StampOption option)
		{
			// Builds a table of children for the summary print over the shown month.
			DateTime date = getCurrDate();
			
			DateTime tempST = new DateTime(date.Year, date.Month, 1);
			DateTime tempSP = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
			
			int rowsSel = bimbiDataGrid.SelectedRows.Count;

			DataTable _tempIDsTable = new DataTable("listaBimbi");
			// With no selected row the table stays empty and has no columns. With exactly one
			// selected row every grid row is copied; with two or more, only the selected rows are.
			if (rowsSel > 0)
			{
				foreach (DataGridViewColumn dataCol in bimbiDataGrid.Columns)
				{
					// Columns follow the grid's columns by name, hidden ID included.
					_tempIDsTable.Columns.Add(dataCol.Name);
				}
				
				DataRow _tempDataRow;
			    int countRow, countCells;
				foreach(DataGridViewRow row in bimbiDataGrid.Rows)
				{
					//Se non è selezionato nessuno aggiungo tutti i bimbi della query altrimenti solo quelli selezionati
					if (rowsSel <= 1 || row.Selected)
					{
						_tempDataRow = _tempIDsTable.NewRow();

						countRow = 0;
						for (countCells = 0; countCells < row.Cells.Count; countCells++)
						{
							// Cells are copied by position, so the table's column order matches
							// the grid's.
							_tempDataRow[countRow++] = row.Cells[countCells].Value;
						}
						_tempIDsTable.Rows.Add(_tempDataRow);
					}
				}
			}

			// The table takes the place of a single child and service, which are passed as null.
			option.singleParam = new PresBambiniParam(null, null, _tempIDsTable, tempST, tempSP);
			return option;
		}

		public DateTime getCurrDate()
		{
			return currDate;
		}

		#endregion
		
		#region Metodi di azione per la conferma della modifica delle presenze
		/// <summary>
		/// Salva tutte le presenze modificate nel mese per il bimbo
		/// </summary>
		/// <returns></returns>
		public bool saveModify()
		{
			// Validates time entries, saves serviziMese, deletes zero quantities, updates payments
			// for changed dates and reloads the month. It returns false only when a time entry
			// fails the check; database errors are shown in a message box and the method still
			// returns true.
			error.Clear();

			//Controllo la validità se il servizio è di tipo orario
			if (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um) == ServiziUMUtils.BoxType.TEXT)
			{
				bool iStatus = true;
				foreach(_dayBlock _tempDayBlock in dayBlock)
				{
					// Only visible boxes are checked, so days past the month's end are skipped;
					// every bad box gets its own mark before the message.
					if (_tempDayBlock.servizioText.Visible && !ControlUtils.controlTimeFormat(_tempDayBlock.servizioText.Text))
					{
						iStatus = false;
						error.SetError(_tempDayBlock.servizioText, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
					}
				}
				if (!iStatus)
				{
					MessageBox.Show(Resources.timeFormatError, "Presenze bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
			}

			// The warning about editing before the last recharge does not stop the save.
			if (insertServizioSuRicarica)
			{
				MessageBox.Show(Resources.presenzeBambiniDataPrecRicError, "Presenze bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			// Holds each date that has a changed row, collected before saveResult runs; for
			// recharge services it stays empty, so no payment is updated.
			Dictionary<DateTime, string> lista = new Dictionary<DateTime,string>();
			
			DateTime tempData;
			string tempBimboID = "";
			string tempServizioID = "";
			if (!((ServiziComboBox)servizio.SelectedItem).ricarica)
			{
				foreach(DataRow row in serviziMese.dataTable.Rows)
				{
					// Added and modified rows both count. tempBimboID and tempServizioID end up
					// holding the child and service of the last changed row seen, and these are
					// used for every date.
					if (row.RowState != DataRowState.Unchanged)
					{
						tempData = DateTime.Parse(row["data"].ToString());
						tempBimboID = row["bimboID"].ToString();
						tempServizioID = row["servizioID"].ToString();
						if (!lista.ContainsKey(tempData))
						{
							lista.Add(tempData, "");
						}
					}
				}
			}
			
			// A general error skips the cleanup and the payment step.
			InfoNidoDB.SaveResultStatus saveRes = database.saveResult(serviziMese);
			if (saveRes == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
			{
				MessageBox.Show(Resources.presenzeBambiniSaveServiziError, "Presenze bambini", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				// Zero quantities are saved like any other and removed here, for every child and
				// service, in each text form a zero takes; setting a day to zero is how a quantity
				// is cleared.
				MySqlCommand cmdQuery = new MySqlCommand("DELETE FROM bimbiServizi WHERE qta='0,00' OR qta='0' OR qta='0.00' OR qta='00:00'");
				if (!database.delete(cmdQuery))
				{	
					MessageBox.Show(Resources.presenzeBambiniSaveServiziError, "Presenze bambini", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					//Aggiornamento pagamenti
					bool gestAgg = false;
					foreach(DateTime tmpData in lista.Keys)
					{
						// |= calls aggiornaInserisciPagamento for every date and stays true if any
						// one of them fails.
						gestAgg |= !PagamentiUtils.aggiornaInserisciPagamento(tempBimboID, tempServizioID, null, tmpData, database);
					}
					if (gestAgg)
					{
						MessageBox.Show("Attenzione: il totale relativo ad alcuni pagamenti non può essere aggiornato.\nI pagamenti potrebbero essere già pagati o inclusi in un Documento fiscale.", "Presenze Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}

			if (((ServiziComboBox)servizio.SelectedItem).ricarica)
			{
                // The balance is checked after the save, for the child remembered in
                // saveControl.bimboID. A negative balance only warns.
                if (RicaricheUtils.getSaldoServizio(saveControl.bimboID, ((ServiziComboBox)servizio.SelectedItem).id, false, database.getCurrentForcedTime(), database) < 0)
				{
					// ### in the message text is replaced with the service name.
					MessageBox.Show(Resources.presenzeBambiniSaldoServizioNegativo.Replace("###", ((ServiziComboBox)servizio.SelectedItem).nome), "Presenze bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}


			// Flags are cleared and changeBimbo reloads the month from the database, so the view
			// shows what was stored.
			insert = false;
			insertServizioSuRicarica = false;
			changeBimbo();
			return true;
		}
		
		/// <summary>
		/// Apre le presenze relative al bimbo selezionato in bimbiDataGrid e non salva le modifiche
		/// </summary>
		public void changeBimbo()
		{
			// Reloads everything for the selected child and shown month: the totals message, the
			// month's service rows and the service list, then reselects the earlier service and
			// redraws the days.
			MySqlCommand queryDayCount;
			string selectedId = getSelectedId();
            // Kept so the same service can be picked again after the list is rebuilt; null when
            // nothing was selected.
            ServiziComboBox servSelezionato = null;
            if (servizio.SelectedIndex >= 0)
            {
                servSelezionato = (ServiziComboBox)servizio.SelectedItem;
            }

			refreshAggravi();
			
			//Date
			DateTime tempST = new DateTime(currDate.Year, currDate.Month, 1, 0, 0, 0);
			// The month's first moment and last second; the bimbiServizi query uses only their
			// dates, the contract query the full times.
			DateTime tempSP = new DateTime(currDate.Year, currDate.Month, DateTime.DaysInMonth(currDate.Year, currDate.Month), 23, 59, 59);
			// With no single selection serviziMese keeps its earlier content; dayBlockContRefresh
			// and servizioBox_ValueChanged check selectedId before using it.
			if (selectedId.CompareTo("null") != 0)
			{
				queryDayCount = new MySqlCommand("SELECT bimboID, servizioID, data, qta, prezzo FROM bimbiServizi WHERE bimboID = ?bid AND data >= ?dataStart AND data <= ?dataStop ORDER BY data ASC");
				
				queryDayCount.Parameters.AddWithValue("?bid", selectedId);
				queryDayCount.Parameters.AddWithValue("?dataStart", tempST.Date);
				queryDayCount.Parameters.AddWithValue("?dataStop", tempSP.Date);
				
				serviziMese = database.getResult(queryDayCount);
			}


			
			//prendo i servizi dai contratti del bambino
			queryDayCount = new MySqlCommand("SELECT DISTINCT cs.servizioId, cs.prezzo AS prezzoSingolo " +
				"FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID " + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "cs.servizioID") +
				"WHERE "+SediUtils.queryCondition(false, true)+" (cs.tipo='PS' || cs.tipo='PR') AND c.bimboID=?bimboID AND c.asilo=?asilo AND ((c.dataInizio>=?dataStart " +
				"AND c.dataInizio<=?dataStop) OR (c.dataFine>=?dataStart AND c.dataFine<=?dataStop) " +
				"OR (c.dataInizio<=?dataStart AND c.dataFine>=?dataStop))");
			if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
			{
				queryDayCount.Parameters.AddWithValue("?asilo", "Nido");
			} else {
				queryDayCount.Parameters.AddWithValue("?asilo", "Materna");
			}
			queryDayCount.Parameters.AddWithValue("?dataStart", tempST);
			queryDayCount.Parameters.AddWithValue("?dataStop", tempSP);
			queryDayCount.Parameters.AddWithValue("?bimboID", getSelectedId());
			// Services of type PS or PR from this child's contracts of this school type that
			// overlap the month: the contract starts in it, ends in it, or spans it.
			InfoNidoResult serviziBimbo = database.getResult(queryDayCount);
			

			// Rebuilt from scratch each time; contract services come first, then the general ones.
			servizio.Items.Clear();

			InfoNidoResult serviziAttivi;
			foreach (DataRow rowServizi in serviziBimbo.dataTable.Rows)
			{
				queryDayCount = new MySqlCommand("SELECT id, nome, um, prezzoSingolo, iva, ricarica FROM servizi WHERE id=?servId");
				queryDayCount.Parameters.AddWithValue("?servID", rowServizi["servizioId"].ToString());
				serviziAttivi = database.getResult(queryDayCount);
				if (serviziAttivi.dataTable.Rows.Count > 0)
				{
					// A non-empty contract price wins over the service's own prezzoSingolo.
					string tempPrezzo = (rowServizi["prezzoSingolo"] != null && rowServizi["prezzoSingolo"].ToString().Length > 0) ? rowServizi["prezzoSingolo"].ToString() : serviziAttivi.dataTable.Rows[0]["prezzoSingolo"].ToString() ;
					bool isRicarica = false;
					DateTime dataUltimaRicarca = DateTime.MinValue;
					// For a recharge service, the start date of the latest PR payment for this
					// child becomes dataUltimaRicarca; with no such payment it stays
					// DateTime.MinValue, and no day is ever earlier than that.
					if (serviziAttivi.dataTable.Rows[0]["ricarica"].ToString().CompareTo("1") == 0)
					{
						isRicarica = true;
						queryDayCount = new MySqlCommand("SELECT dataInizio AS dataEmissione FROM pagamenti WHERE tipo='PR' AND servizioID=?servId AND bimboID=?bimboID ORDER BY dataInizio DESC LIMIT 1");
						queryDayCount.Parameters.AddWithValue("?servID", rowServizi["servizioId"].ToString());
						queryDayCount.Parameters.AddWithValue("?bimboID", getSelectedId());
						InfoNidoResult serviziRicariche = database.getResult(queryDayCount);
						if (serviziRicariche.dataTable.Rows.Count == 1)
						{
							dataUltimaRicarca = (DateTime)serviziRicariche.dataTable.Rows[0]["dataEmissione"];
						}
					}
					// presContratto true makes the list show " (Contratto)" after the name.
					servizio.Items.Add(new ServiziComboBox(serviziAttivi.dataTable.Rows[0]["id"].ToString(), 
						serviziAttivi.dataTable.Rows[0]["nome"].ToString(), 
						serviziAttivi.dataTable.Rows[0]["um"].ToString(), 
						decimal.Parse(tempPrezzo), 
						decimal.Parse(serviziAttivi.dataTable.Rows[0]["iva"].ToString()), 
						isRicarica,
						dataUltimaRicarca, true));
				}
			}
			
			
			//cerco i servizi standard per tutti (prezzo != 0)
			queryDayCount = new MySqlCommand("SELECT DISTINCT id, nome, um, prezzoSingolo, iva, ricarica FROM servizi "+SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "ID")+"WHERE "+SediUtils.queryCondition(false, true)+" asilo=?asilo AND prezzoSingolo!=0 AND ricarica='0' AND obsoleto='0' ORDER BY nome ASC");
			if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
			{
				queryDayCount.Parameters.AddWithValue("?asilo", "Nido");
			} else {
				queryDayCount.Parameters.AddWithValue("?asilo", "Materna");
			}
			// General services of this school type with a nonzero price that are neither recharge
			// nor obsolete.
			serviziAttivi = database.getResult(queryDayCount);
			
			
			//inserisco il servizio solo se non è già stato inserito un servizio analogo di cui sopra
			foreach (DataRow rowServizi in serviziAttivi.dataTable.Rows)
			{
				// inserisci turns true when an item with the same id is already listed, and the
				// row is then skipped.
				bool inserisci = false;
				foreach(ServiziComboBox servizioBox in servizio.Items)
				{
					inserisci |= servizioBox.id == rowServizi["id"].ToString();
				}
				if (!inserisci)
				{
					string tempPrezzo = rowServizi["prezzoSingolo"].ToString();
					bool isRicarica = false;
					DateTime dataUltimaRicarca = DateTime.MinValue;
					if (rowServizi["ricarica"].ToString().CompareTo("1") == 0)
					{
						isRicarica = true;
						queryDayCount = new MySqlCommand("SELECT dataInizio AS dataEmissione FROM pagamenti WHERE tipo='PR' AND servizioID=?servId AND bimboID=?bimboID ORDER BY dataInizio DESC LIMIT 1");
						queryDayCount.Parameters.AddWithValue("?servID", rowServizi["id"].ToString());
						queryDayCount.Parameters.AddWithValue("?bimboID", getSelectedId());
						InfoNidoResult serviziRicariche = database.getResult(queryDayCount);
						if (serviziRicariche.dataTable.Rows.Count == 1)
						{
							dataUltimaRicarca = (DateTime)serviziRicariche.dataTable.Rows[0]["dataEmissione"];
						}
					}
					servizio.Items.Add(new ServiziComboBox(rowServizi["id"].ToString(), 
						rowServizi["nome"].ToString(), 
						rowServizi["um"].ToString(), 
						decimal.Parse(tempPrezzo), 
						decimal.Parse(rowServizi["iva"].ToString()), 
						isRicarica,
						dataUltimaRicarca, false));
				}
			}
			
			
			//Se non ho alcun servizio attivo disponibile aggiungo un servizio vuoto "Fittizio"
			if (servizio.Items.Count == 0)
			{
				// An item with empty id and unit keeps the list from being empty; with it selected
				// the unit label shows "Sel. serv.".
				servizio.Items.Add(new ServiziComboBox("", "Nessun servizio", "", (decimal)0.00, (decimal)0.00, false, DateTime.MinValue, false));
			}


			// Detached while the index is set by code; the handler is then called once by hand,
			// and in every call shown here insert is already false, so it redraws without
			// prompting.
			servizio.SelectionChangeCommitted -= new EventHandler(servizio_SelectionChangeCommitted);
			//setto al primo servizio
			servizio.SelectedIndex = 0;
			
			//setto al servizio selezionato se ce n'era uno precedente e se non è l'apertura della form
			if (servSelezionato != null && servSelezionato.id.Length > 0)
			{
				for(int i=0; i<servizio.Items.Count; i++)
				{
					if (((ServiziComboBox)servizio.Items[i]).id.CompareTo(servSelezionato.id) == 0)
					{
						servizio.SelectedIndex = i;
					}
				}
			}

            // Recorded so a failed save in servizio_SelectionChangeCommitted can put this item
            // back.
            saveControl.servizio = (ServiziComboBox)servizio.SelectedItem;
			servizio.SelectionChangeCommitted += new EventHandler(servizio_SelectionChangeCommitted);
			servizio_SelectionChangeCommitted(null, null);
		}
		
		/// <summary>
		/// Controlla se bisogna salvare le modifiche e nel caso lo controlla
		/// </summary>
		/// <returns></returns>
		public bool checkInsertState()
		{
			// Offers to save only when there are edits and the user may save them. Answering No,
			// or lacking the permission, clears the edit flags; only a failed save returns false
			// and keeps them.
			if (insert && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PresBimbiS))
			{
				//Se va a buon fine il salvataggio(proposto all'utente che vuole salvare), altrimenti non permetto il cambio pagina
				if (MessageBox.Show(Resources.presenzeBambiniServiziUnsaved, "Presenze bimbi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if(!saveModify())
					{
						return false;
					}
				}
			}
			error.Clear();

			insert = false;
			insertServizioSuRicarica = false;
			return true;

		}

        /// <summary>
        /// Aggiorna gli aggravi estivi
        /// </summary>
        private void refreshAggravi()
		{
			// Works out the month's attendance total for the selected child and shows or hides the
			// message and icon below the month panel.
			string selectedId = getSelectedId();
            DocFiscaliUtils.TotPresenze totalePresenze = new DocFiscaliUtils.TotPresenze(true);
			if (selectedId.CompareTo("null") != 0)
			{				
                totalePresenze = DocFiscaliUtils.calcoloQtaErogazioniModulo(database, selectedId, new DateTime(currDate.Year, currDate.Month, 1).Date, new DateTime(currDate.Year, currDate.Month, DateTime.DaysInMonth(currDate.Year, currDate.Month)).Date);
			}

			// Because && binds tighter than ||, the message is hidden when no single child is
			// selected, or when the price is not positive and there is neither an alert nor an
			// error. Hidden, the month panel gets the control height minus 28; shown, minus 50.
			if (selectedId.CompareTo("null") == 0 || totalePresenze.prezzo <= 0 && !totalePresenze.allert && !totalePresenze.error)
			{
				aggraviView.Visible = false;
				aggraviMex.Visible = false;
				mesePanel.Height = this.Height-28;
			}
			else
			{
				//Ricavo anche il valore IVA del modulo
				if (!totalePresenze.error)
				{
					DateTime currMonth = new DateTime(currDate.Year, currDate.Month, 1, 0, 0, 0);
					DateTime endMonth = new DateTime(currDate.Year, currDate.Month, DateTime.DaysInMonth(currDate.Year, currDate.Month), 23, 59, 59);

					MySqlCommand queryLoad = new MySqlCommand("SELECT m.iva FROM contratti AS c JOIN moduli AS m ON c.moduloID=m.ID " +
						"WHERE c.bimboID=?bimboID AND c.dataInizio<=DATE(?dataFineMese) AND c.dataFine>=DATE(?dataInizioMese) " +
						"ORDER BY c.dataInizio DESC LIMIT 1");
					queryLoad.Parameters.AddWithValue("?bimboID", selectedId);
					queryLoad.Parameters.AddWithValue("?dataInizioMese", currMonth.Date);
					queryLoad.Parameters.AddWithValue("?dataFineMese", endMonth.Date);
					InfoNidoResult ivaResult = database.getResult(queryLoad);
					// The VAT comes from the latest contract overlapping the month; with no such
					// contract it is 0.
					ivaModulo = ivaResult.dataTable.Rows.Count == 1 ? decimal.Parse(ivaResult.dataTable.Rows[0]["iva"].ToString()) : 0;

					// The total is price times quantity, for example 2.50 * 20 = 50.00; when
					// getTotaleIvatoString returns text it is shown with the
					// getTotaleScorporatoString amount, otherwise only the plain price string is.
					decimal temp = totalePresenze.prezzo * totalePresenze.qta;
					string strIva = PagamentiUtils.getTotaleIvatoString(temp, ivaModulo, true, true, false);

					if (strIva != "")
					{
						aggraviMex.Text = "Visualizza il dettaglio del totale relativo alle presenze pari a " + strIva + "  " + PagamentiUtils.getTotaleScorporatoString(temp, ivaModulo, true, true, true);
					} else {
						aggraviMex.Text = "Visualizza il dettaglio del totale relativo alle presenze pari a " + PagamentiUtils.getPrezzoString(temp, true, false, false, false);
					}

					aggraviMex.ForeColor = Color.DimGray;
					aggraviMex.Left = aggraviView.Left + 18;
				}
				else
				{
					// On an error the text moves left onto the icon's place, since the icon is
					// hidden.
					aggraviMex.Text = "Non è stato possibile calcolare il totale relativo alle presenze";
					aggraviMex.ForeColor = Color.Maroon;
					aggraviMex.Left = aggraviView.Left;
				}
				if (!totalePresenze.error)
				{
					aggraviView.Visible = true;
				}
				else
				{
					aggraviView.Visible = false;
				}
				// The totals go into the icon's Tag for aggraviView_MouseUp.
				aggraviView.Tag = totalePresenze;
				aggraviMex.Visible = true;
				mesePanel.Height = this.Height - 50;
			}
			
		}
		#endregion
		
		#region Metodi di gestione degli eventi di definizione delle presenze.

		/// <summary>
		/// Al caricamento porta il focus sulla casella di ricerca
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void presenzeBambiniSearchInsert_Load(object sender, EventArgs e)
		{
			this.ActiveControl = searchBox;
		}
        
		/// <summary>
		/// Casella di ricerca per i bimbi
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void searchBox_TextChangedDelay(object sender, EventArgs e)
		{
			// Runs after typing pauses. On a failed save the previous text is put back with the
			// handler detached, so restoring it does not start another search.
			if (insert && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PresBimbiS))
			{
				//Se va a buon fine il salvataggio(proposto all'utente che vuole salvare), altrimenti non permetto il cambio pagina
				if (MessageBox.Show(Resources.presenzeBambiniServiziUnsaved, "Presenze bimbi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (!saveModify())
					{
						searchBox.TextChangedDelay -= new EventHandler(searchBox_TextChangedDelay);
						searchBox.Text = saveControl.searchText;
						searchBox.TextChangedDelay += new EventHandler(searchBox_TextChangedDelay);

						return;
					}
				}
			}
			
			error.Clear();
			insert = false;
			insertServizioSuRicarica = false;
			// Remembered as the text to restore next time.
			saveControl.searchText = searchBox.Text;

			executeSearch();
		}
		
		/// <summary>
		/// Presenza successiva
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void addMeseTSButton_Click(object sender, System.EventArgs e)
		{
			if (!checkInsertState())
			{
				return;
			}
			
			// AddMonths keeps the day when it can and clamps it otherwise: 31 January 2024 plus
			// one month is 29 February 2024.
			currDate = currDate.AddMonths(1);
			
			dateRefresh();
			
			// The rows are redrawn here, and again through servizio_SelectionChangeCommitted
			// inside changeBimbo when the contract module is active, once the month's data is
			// loaded.
			dayBlockRefresh();
			
			//Cambio bambino fittizio
			changeBimbo();
		}
		
		/// <summary>
		/// Presenza Successiva
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void addAnnoTSButton_Click(object sender, System.EventArgs e)
		{
			if (!checkInsertState())
			{
				return;
			}
			
			// AddYears clamps 29 February to 28 February in a non-leap year.
			currDate = currDate.AddYears(1);
			
			dateRefresh();
			
			dayBlockRefresh();
			
			//Cambio bambino fittizio
			changeBimbo();
		}
		
		/// <summary>
		/// Presenza Precedente
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menoMeseTSButton_Click(object sender, System.EventArgs e)
		{
			if (!checkInsertState())
			{
				return;
			}
			
			currDate = currDate.AddMonths(-1);
			
			dateRefresh();
			
			dayBlockRefresh();
			
			//Cambio bambino fittizio
			changeBimbo();
		}
		
		/// <summary>
		/// Presenza precedente
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menoAnnoTSButton_Click(object sender, System.EventArgs e)
		{
			if (!checkInsertState())
			{
				return;
			}
			
			// Same steps as the other three month buttons.
			currDate = currDate.AddYears(-1);
			
			dateRefresh();
			
			dayBlockRefresh();
			
			//Cambio bambino fittizio
			changeBimbo();
		}
		
		/// <summary>
		/// Cambia lo sfondo in giallo chiaro per giorni selezionati
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dayBlock_MouseEnter(object sender, System.EventArgs e)
		{
			// Finds the row that owns the control under the mouse and lights up its background and
			// day labels; every row is scanned.
			foreach(_dayBlock _tempDayBlock in dayBlock)
			{
				if (sender == _tempDayBlock.back || sender == _tempDayBlock.dayWeek || sender == _tempDayBlock.day || sender == _tempDayBlock.elenco || sender == _tempDayBlock.servizioInt || sender == _tempDayBlock.servizioDecimal || sender == _tempDayBlock.servizioText || sender == _tempDayBlock.prezzo)
				{
					_tempDayBlock.back.Image = Resources.backSelGiornoPresenzeBambini;
					_tempDayBlock.day.BackColor = Color.FromArgb(202, 234, 255);
					_tempDayBlock.dayWeek.BackColor = Color.FromArgb(202, 234, 255);
				}
			}
		}

		/// <summary>
		/// Cambia lo sfondo delle presenze nuovamente in grigio
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dayBlock_MouseLeave(object sender, System.EventArgs e)
		{
			// Puts back the normal background and grey day labels for the row that owns the
			// sender.
			foreach(_dayBlock _tempDayBlock in dayBlock)
			{
				if (sender == _tempDayBlock.back || sender == _tempDayBlock.dayWeek || sender == _tempDayBlock.day || sender == _tempDayBlock.elenco || sender == _tempDayBlock.servizioInt || sender == _tempDayBlock.servizioDecimal || sender == _tempDayBlock.servizioText || sender == _tempDayBlock.prezzo)
				{
					_tempDayBlock.back.Image = Resources.backGiornoPresenzeBambini;
					_tempDayBlock.day.BackColor = Color.FromArgb(226, 228, 228);
					_tempDayBlock.dayWeek.BackColor = Color.FromArgb(226, 228, 228);

				}
			}
		}

		/// <summary>
		/// Apre la gestione dettagliata delle presenze del dayBlock selezionato con il tasto destro
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dayBlock_MouseUp(object sender, System.EventArgs e)
		{
			// Opens the day's detailed attendance form. Module and permission checks come first;
			// only the day and weekday labels carry this handler, and the mouse button is not
			// checked.
			bool action = false;
			int i;
			
			//Se non ho il modulo presenze attivo non posso entrare
			if (!MainForm.moduliAttivi.presenze)
			{
				MessageBox.Show(Resources.attModuliAccessDenied.Replace("$$$", this.ParentForm.Text), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			//Se non ho le autorità necessarie per salvare non posso nemmeno entrare
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PresBimbiS))
			{
				MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", this.ParentForm.Text + " (Salvataggio modifiche)"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			
			for (i=0; i<dayBlock.Length; i++)
			{
				// i stays at the matching index after break and gives the day of month as i + 1.
				if (sender == dayBlock[i].day || sender == dayBlock[i].dayWeek)
				{
					action = true;
					break;
				}
			}
			
			if (action)
			{
				GestPresenzeBimboForm presenzeForm = new GestPresenzeBimboForm();
				presenzeForm.setDatabase(database);
				presenzeForm.Data = new DateTime(currDate.Year, currDate.Month, i+1);
				string selId = getSelectedId();
				// The form is created before the selection check; with no single child selected it
				// is dropped without being shown.
				if (selId.CompareTo("null") == 0)
				{
					return;
				}
				presenzeForm.BimboID = selId;
				presenzeForm.SelType = GestPresenzeBimboForm.SelectionType.NO_SEL;
				// After the dialog only this day's history and the totals are refreshed;
				// serviziMese is not reloaded.
				presenzeForm.ShowDialog();
				
				//Rinforzo il blocco su uscita
				dayBlockContRefresh(i);

				//Aggiorno le voci aggravi presenze
				refreshAggravi();
			}
		}
		
		/// <summary>
		/// Fa la highlight dell'immagine della sterlina
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void prezzo_MouseEnter(object sender, EventArgs e)
		{
			foreach(_dayBlock _tempDayBlock in dayBlock)
			{
				if (sender == _tempDayBlock.prezzo)
				{
					_tempDayBlock.prezzo.Image = Resources.Money_smallp;
				}
			}
		}

		/// <summary>
		/// Fa la turn off dell'immagine della sterlina
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void prezzo_MouseLeave(object sender, EventArgs e)
		{
			foreach(_dayBlock _tempDayBlock in dayBlock)
			{
				if (sender == _tempDayBlock.prezzo)
				{
					_tempDayBlock.prezzo.Image = Resources.Money_gray_smallp;
				}
			}
		}
		
		/// <summary>
		/// Permette di entrare in modalità prezzo personalizzato
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void prezzo_Click(object sender, EventArgs e)
		{
			// Opens the custom price form for one day. It needs the contract module and the
			// module-save permission rather than the attendance permission used elsewhere.
			bool action = false;
			int i;
			
			//Se non ho il modulo contrattualistica attivo non posso entrare
			if (!MainForm.moduliAttivi.contrattualistica)
			{
				MessageBox.Show(Resources.attModuliAccessDenied.Replace("$$$", this.ParentForm.Text), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			//Se non ho le autorità necessarie per salvare non posso nemmeno entrare
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.ModuliS))
			{
				MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", this.ParentForm.Text + " (Salvataggio modifiche)"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			
			for (i=0; i<dayBlock.Length; i++)
			{
				if (sender == dayBlock[i].prezzo)
				{
					action = true;
					break;
				}
			}
			
			if (action)
			{
				ServiziPrezzoEdit prezzoForm = new ServiziPrezzoEdit();
				prezzoForm.Data = new DateTime(currDate.Year, currDate.Month, i+1);
				prezzoForm.Servizio = ((ServiziComboBox)servizio.SelectedItem).nome;
				prezzoForm.servizioID = ((ServiziComboBox)servizio.SelectedItem).id;
				prezzoForm.iva = ((ServiziComboBox)servizio.SelectedItem).iva;
				string selId = getSelectedId();
				if (selId.CompareTo("null") == 0)
				{
					return;
				}
				prezzoForm.bimboID = selId;
				prezzoForm.NomeBimbo = getSelectedNomeBimbo();
				prezzoForm.serviziMese = serviziMese;
				
				switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
				{
					// The zero text here uses a dot for decimals, unlike the comma in
					// dayBlockContRefresh; the delete in saveModify removes both forms.
					case ServiziUMUtils.BoxType.INT: prezzoForm.qtaZero = "0"; break;
					case ServiziUMUtils.BoxType.DECIMAL: prezzoForm.qtaZero = "0.00"; break;
					case ServiziUMUtils.BoxType.TEXT: prezzoForm.qtaZero = "00:00"; break;
				}
				
				bool prezzoTrovato = false;
				// The day's current price comes from the row for that date, child and service; 0
				// when there is none.
				foreach(DataRow _tempRow in serviziMese.dataTable.Rows)
				{
					if (((DateTime)_tempRow["data"]).CompareTo(new DateTime(currDate.Year, currDate.Month, i + 1, 0, 0, 0)) == 0 && _tempRow["bimboID"].ToString().CompareTo(selId) == 0 && _tempRow["servizioID"].ToString().CompareTo(((ServiziComboBox)servizio.SelectedItem).id) == 0)
					{
						prezzoForm.Prezzo = decimal.Parse(_tempRow["prezzo"].ToString());
						prezzoTrovato = true;
					}
				}
				if (!prezzoTrovato)
				{
					prezzoForm.Prezzo = 0.0m;
				}
				
				DialogResult dres = prezzoForm.ShowDialog();
				
				// Only OK marks an unsaved edit; the recharge flag is set when the day is before
				// the last recharge date.
				if (dres == DialogResult.OK)
				{
					insert = true;
					DateTime dayModify = new DateTime(currDate.Year, currDate.Month, i + 1);
					insertServizioSuRicarica = ((ServiziComboBox)servizio.SelectedItem).ricarica && dayModify.CompareTo(((ServiziComboBox)servizio.SelectedItem).dataUltimaRicarca) < 0;
				}
				//Rinforzo il blocco su uscita
				dayBlockContRefresh(i);
			}
		}
		
		#endregion
		
		

		/// <summary>
		/// Metodi per gestire la selezione di un bimbo dalla griglia: da una new form carica tutte le storie del bimbo selezionato previa verifica sui cambiamenti
		/// </summary>
		private void bambiniDataGrid_SelectionChanged(object sender, System.EventArgs e)
		{	
			// Called on user selection and once by hand from executeSearch. On a failed save the
			// row in saveControl.bimbiIndex is selected again with the handler detached, so that
			// reselection does not loop back here.
			if (insert && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PresBimbiS))
			{
				//Se va a buon fine il salvataggio(proposto all'utente che vuole salvare), altrimenti non permetto il cambio pagina
				if (MessageBox.Show(Resources.presenzeBambiniServiziUnsaved, "Presenze bimbi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (!saveModify())
					{
						//Rintraccio il bimbo che selezioniamo ora e insetto l'index del vecchio selezionato in saveControl.bimbiIndex (index temporaneo)
						bimbiDataGrid.SelectionChanged -= new EventHandler(bambiniDataGrid_SelectionChanged);
						bimbiDataGrid.ClearSelection();
						bimbiDataGrid.Rows[saveControl.bimbiIndex].Selected = true;
						bimbiDataGrid.SelectionChanged += new EventHandler(bambiniDataGrid_SelectionChanged);
						return;
					}
				}
			}
			
			error.Clear();
			insert = false;
			insertServizioSuRicarica = false;
			// Remembers the first selected row's index and id; with several selected rows only the
			// first is kept.
			if (bimbiDataGrid.SelectedRows.Count > 0)
			{
			    saveControl.bimbiIndex = bimbiDataGrid.SelectedRows[0].Index;
			    saveControl.bimboID = bimbiDataGrid.SelectedRows[0].Cells["ID"].Value.ToString();
			}

			changeBimbo();
		}
		
		/// <summary>
		/// Stores 0 for Tutti and 1 for Contratto attivo as the remembered filter; a click on
		/// Ricerca avanzata stores nothing.
		/// </summary>
		private void filters_Click(object sender, System.EventArgs e)
		{
			if (sender.Equals(tuttiFilter))
			{
				PreferenzeUtils.setValoreText("0", "presBimbi_lastSearch", database);
			} 
			else if (sender.Equals(contrattoAttFilter))
			{
				PreferenzeUtils.setValoreText("1", "presBimbi_lastSearch", database);
			}
			
			if (insert && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PresBimbiS))
			{
				//Se va a buon fine il salvataggio(proposto all'utente che vuole salvare), altrimenti non permetto il cambio pagina
				if (MessageBox.Show(Resources.presenzeBambiniServiziUnsaved, "Presenze bimbi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (!saveModify())
					{
						// On a failed save the two radio buttons are set back from
						// saveControl.contrattoAttivo with their Click handlers detached.
						contrattoAttFilter.Click -= new EventHandler(filters_Click);
						tuttiFilter.Click -= new EventHandler(filters_Click);
						contrattoAttFilter.Checked =  saveControl.contrattoAttivo;
						tuttiFilter.Checked = !saveControl.contrattoAttivo;
						contrattoAttFilter.Click += new EventHandler(filters_Click);
						tuttiFilter.Click += new EventHandler(filters_Click);
						return;
					}
				}
			}
			
			error.Clear();
			insert = false;
			insertServizioSuRicarica = false;
			// Recorded only after the edits are saved or dropped.
			saveControl.contrattoAttivo = contrattoAttFilter.Checked;
			
			executeSearch();
		}

		private void servizioBox_ValueChanged(object sender, EventArgs e)
		{
			// The day of month is the sender's Tag plus one.
			DateTime dayModify = new DateTime(currDate.Year, currDate.Month, int.Parse(((Control)sender).Tag.ToString())+1);

			insert = true;
			// For a recharge service, a day before the last recharge date sets the warning flag;
			// with no recharge the date is DateTime.MinValue and no day is earlier.
			insertServizioSuRicarica = ((ServiziComboBox)servizio.SelectedItem).ricarica && dayModify.CompareTo(((ServiziComboBox)servizio.SelectedItem).dataUltimaRicarca) < 0;

			string selId = getSelectedId();
			if (selId.CompareTo("null") != 0 && serviziMese != null)
			{
				string qta = "0";
				string prezzo = "0.00";
				// Quantity and price depend on the unit type: an integer 3 at a unit price of 4.50
				// stores qta "3" and prezzo 13.50 with two decimals. A time goes through
				// DocFiscaliUtils.timeToDec before multiplying; text TimeSpan.TryParse rejects
				// leaves prezzo at 0.00 while qta keeps the raw text.
				switch (ServiziUMUtils.DBValueToBoxType(((ServiziComboBox)servizio.SelectedItem).um))
				{
					case ServiziUMUtils.BoxType.INT:
						qta = ((int)((NumericUpDown)sender).Value).ToString();
						prezzo = (((NumericUpDown)sender).Value * ((ServiziComboBox)servizio.SelectedItem).prezzoSingolo).ToString("0.00");
						break;
					case ServiziUMUtils.BoxType.DECIMAL:
						qta = (((NumericUpDown)sender).Value).ToString("0.00");
						prezzo = (((NumericUpDown)sender).Value * ((ServiziComboBox)servizio.SelectedItem).prezzoSingolo).ToString("0.00");
						break;
					case ServiziUMUtils.BoxType.TEXT:
						qta = ((TextBox)sender).Text;
						TimeSpan tempQta;
						if (TimeSpan.TryParse(((TextBox)sender).Text, out tempQta))
						{
							prezzo = (DocFiscaliUtils.timeToDec(tempQta) * ((ServiziComboBox)servizio.SelectedItem).prezzoSingolo).ToString("0.00");
						}
						break;
				}
				bool trovato = false;
				// A row for this date, child and service is updated in place, which marks it
				// Modified for saveModify.
				foreach(DataRow _tempRow in serviziMese.dataTable.Rows)
				{
					if (((DateTime)_tempRow["data"]).CompareTo(dayModify) == 0 && _tempRow["bimboID"].ToString().CompareTo(selId) == 0 && _tempRow["servizioID"].ToString().CompareTo(((ServiziComboBox)servizio.SelectedItem).id) == 0)
					{
						_tempRow["qta"] = qta;
						_tempRow["prezzo"] = prezzo;
						trovato = true;
					}
				}
				if (!trovato)
				{
					// A new row is added in the column order of the SELECT in changeBimbo:
					// bimboID, servizioID, data, qta, prezzo. Its state is Added, which saveModify
					// also counts.
					serviziMese.dataTable.Rows.Add(new object[]{selId, ((ServiziComboBox)servizio.SelectedItem).id, dayModify, qta, prezzo});
				}
			}
		}

		// A number typed in a box is taken into Value on leaving it, as Windows takes it: Mono keeps
		// it out of Value when it replaces the text the program set last (the spin arrows are not hit).
		private void servizioBox_Leave(object sender, EventArgs e)
		{
			NumericUpDown box = (NumericUpDown)sender;
			decimal typed;
			// Out-of-range numbers are clamped, so typing 12000 gives 9999; text that is not a
			// number leaves Value as it was.
			if (decimal.TryParse(box.Text, out typed)) box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, typed));
		}

		/// <summary>
		/// Metodo per gestire le combobox dei servizi
		/// </summary>
		private void servizio_SelectionChangeCommitted(object sender, EventArgs e)
		{
			//Se non ho il modulo contrattualistica attivo non posso eseguire questa funzione
			if (!MainForm.moduliAttivi.contrattualistica)
			{
				return;
			}

			//Controllo le modifiche non salvate
			if (insert && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.PresBimbiS))
			{
				//Se va a buon fine il salvataggio(proposto all'utente che vuole salvare), altrimenti non permetto il cambio pagina
				if (MessageBox.Show(Resources.presenzeBambiniServiziUnsaved, "Presenze bimbi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (!saveModify())
					{
						// On a failed save the earlier service from saveControl is put back with
						// the handler detached.
						servizio.SelectionChangeCommitted -= new EventHandler(servizio_SelectionChangeCommitted);
						servizio.SelectedItem = saveControl.servizio;
						servizio.SelectionChangeCommitted += new EventHandler(servizio_SelectionChangeCommitted);
						return;
					}
				}
			}
			error.Clear();
			insert = false;
			insertServizioSuRicarica = false;
            saveControl.servizio = (ServiziComboBox)servizio.SelectedItem;
			// An empty unit, as on the placeholder item, shows "Sel. serv."; otherwise
			// ServiziUMUtils turns the unit into its label.
			if (((ServiziComboBox)servizio.SelectedItem).um.Length == 0)
			{
				umServizio.Text = "Sel. serv.";
			} else {
				umServizio.Text = ServiziUMUtils.DBValueToString(((ServiziComboBox)servizio.SelectedItem).um);
			}
			dayBlockRefresh();
		}

        /// <summary>
        /// Mostra il dettaglio della presenza
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void aggraviView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // Reads the totals stored by refreshAggravi; a missing or other Tag does nothing, and
            // a total marked as error opens nothing.
            if (!(((PictureBox)sender).Tag is DocFiscaliUtils.TotPresenze))
            {
                return;
            }
			
            if (!((DocFiscaliUtils.TotPresenze)((PictureBox)sender).Tag).error)
			{
				TotPresenzeServiziView ddfForm = new TotPresenzeServiziView();
				ddfForm.formType = TotPresenzeServiziView.FormType.Presenze;
                ddfForm.reportData = DocFiscaliUtils.totPresenzeStructToDS((DocFiscaliUtils.TotPresenze)((PictureBox)sender).Tag);
				
				if (bimbiDataGrid.SelectedRows.Count != 1)
				{
					ddfForm.nomeCognome = "...";
				}
				else
				{
					// Here the name comes first, unlike getSelectedNomeBimbo.
					ddfForm.nomeCognome = bimbiDataGrid.Rows[bimbiDataGrid.SelectedRows[0].Index].Cells["nome"].Value.ToString() + " " + bimbiDataGrid.Rows[bimbiDataGrid.SelectedRows[0].Index].Cells["cognome"].Value.ToString();
				}
				
				ddfForm.dataStart = new DateTime(currDate.Year, currDate.Month, 1);
				ddfForm.dataStop = new DateTime(currDate.Year, currDate.Month, DateTime.DaysInMonth(currDate.Year, currDate.Month));

				
				ddfForm.mainForm = this.ParentForm.MdiParent;
				
				// ivaModulo holds the rate found in the latest refreshAggravi.
				ddfForm.setIva(ivaModulo);
				
				ddfForm.ShowDialog();
			}

		}

		/// <summary>
		/// Shows the advanced panel above the grid by moving the grid down by the panel height plus
		/// one and shrinking it by as much: 147 + 1 = 148, so a grid at top 63 with height 407
		/// becomes top 211 with height 259. Unchecking sets the top back to 63 and gives the height
		/// back.
		/// </summary>
		private void avanzateFilter_CheckedChanged(object sender, EventArgs e)
		{
			avanzatePanel.Visible = avanzateFilter.Checked;
			int heightHide = avanzatePanel.Size.Height + 1;

			if (avanzateFilter.Checked)
			{
				bimbiDataGrid.Top += heightHide;
				bimbiDataGrid.Height -= heightHide;
			}
			else
			{
				bimbiDataGrid.Top = 63;
				bimbiDataGrid.Height += heightHide;
			}
		}

		/// <summary>
		/// Searches at once on each committed choice; there is no save prompt here, and any prompt
		/// comes from bambiniDataGrid_SelectionChanged, which executeSearch calls at its end.
		/// </summary>
		private void avanzateFilterCoBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			executeSearch();
		}

		/// <summary>
		/// Voce della combobox dei servizi
		/// </summary>
		private class ServiziComboBox
		{
			/// <summary>
			/// id is empty only on the placeholder item; um is the raw unit value that
			/// ServiziUMUtils maps to a box type.
			/// </summary>
			public string id;
			public string nome;
			public string um;
			public decimal prezzoSingolo;
			public decimal iva;
			/// <summary>
			/// ricarica and dataUltimaRicarca drive the warning about editing a day before the last
			/// recharge.
			/// </summary>
			public bool ricarica;
			public DateTime dataUltimaRicarca;
			public bool presContratto;

			public ServiziComboBox(string _id, string _nome, string _um, decimal _prezzoSingolo, decimal _iva, bool _ricarica, DateTime _dataUltimaRicarca, bool _presContratto)
			{
				id = _id;
				nome = _nome;
				um = _um;
				prezzoSingolo = _prezzoSingolo;
				iva = _iva;
				ricarica = _ricarica;
				dataUltimaRicarca = _dataUltimaRicarca;
				presContratto = _presContratto;
			}

			/// <summary>
			/// The list shows this text; contract services get " (Contratto)" after the name.
			/// </summary>
			public override string ToString()
			{
				return nome + (presContratto ? " (Contratto)" : "");
			}

			/// <summary>
			/// Nome returns the shown text, suffix included, not the plain nome field.
			/// </summary>
			public string Nome
			{
				get{return ToString();}
			}

			public ServiziComboBox Self
			{
				get{return this;}
			}
		}
		
        /// <summary>
        /// Classe per la gestione del saveControl
        /// </summary>
        private struct _saveControl
        {
			/// <summary>
			/// _saveControl is a struct held in a field, so assignments such as
			/// saveControl.searchText = ... change the field itself.
			/// </summary>
			public string searchText;
			public bool contrattoAttivo;
			public ServiziComboBox servizio;
			/// <summary>
			/// Row index of the last accepted selection, meaningful only for the grid content at
			/// that time.
			/// </summary>
			public int bimbiIndex;
			public string bimboID;
        }

		/// <summary>
		/// Struttura che definisce un dayBlock di insertView
		/// </summary>
		private struct _dayBlock
		{
			/// <summary>
			/// Label che mantiene al sfondo
			/// </summary>
			public PictureBox back;
			/// <summary>
			/// Label che mantiene il giorno numero
			/// </summary>
			public Label day;
			/// <summary>
			/// Label che mantiene il giorno della settimana
			/// </summary>
			public Label dayWeek;
			/// <summary>
			/// Label che mantiene lo storico delle entrate e uscite
			/// </summary>
			public RichTextBox elenco;
			/// <summary>
			/// Casella di testo con una quantità giornaliera per il servizio giornaliero scelto per il bimbo
			/// </summary>
			public NumericUpDown servizioInt;
			/// <summary>
			/// Casella di testo con una quantità giornaliera per il servizio giornaliero scelto per il bimbo
			/// </summary>
			public NumericUpDown servizioDecimal;
			/// <summary>
			/// Casella di testo con una quantità giornaliera per il servizio giornaliero scelto per il bimbo
			/// </summary>
			public TextBox servizioText;
			/// <summary>
			/// Immagine per l'inserimento di un prezzo personalizzato
			/// </summary>
			public PictureBox prezzo;
		}
    }
}
