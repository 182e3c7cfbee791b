/*
 * Runs a three-step dialog that builds a bank collection flow, either MAv or RID, from a list of
 * fiscal documents and saves it as a .cbi file. formControl switches between the steps
 * Preparazione, SelezioneDocFiscali and Esito. Preparazione takes the flow type, the causale and
 * the bulletin or collection type. SelezioneDocFiscali fills the grid by date-range searches and
 * lets rows be removed or refreshed. Esito shows the outcome and saves the file. Every change to
 * the grid calls generaFlussoEControllaErrori, which sends the listed IDs to MAvUtils or RIDUtils
 * and keeps either the error text or the generated flow in flussoGenerato. setDatabase must run
 * before setForm and before the dialog is shown, because the preference reads, the permission
 * check and every query use the database field.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin;
using InfoNido_Admin.Documenti_Fiscali;
using InfoAsiloComponents;

namespace InfoNido_Admin
{    
	public class DocFiscaliFlussiGenerator : System.Windows.Forms.Form
	{
		#region Variabili

		/// <summary>
		/// Caption shared by every MessageBox this form shows.
		/// </summary>
		private const string titoloForm = "Documenti fiscali";
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label message;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label titoloLabel;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.Button correggiDocFiscaliButton;
		private System.Windows.Forms.Button indietroButton;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.GroupBox datiMAvGBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox pagamentiGBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label countErroriLabel;
        private System.Windows.Forms.Label countDocFiscaliLabel;
        private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox erroriTBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox esitoGBox;
        private System.Windows.Forms.TextBox esitoBimbiTBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox causaleMAvTBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox anteprimaCausaleMAvTBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label separatorLabel;
		private System.Windows.Forms.ComboBox tipoBollettinoMAvCBox;
		private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox selezioneFlussoGBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox tipologiaFlussoCBox;
		private System.Windows.Forms.Button avantiButton;
        private System.Windows.Forms.Button salvaButton;
        private System.Windows.Forms.GroupBox searchPagamentiGBox;
        private System.Windows.Forms.Button dataInizioOggiButton;
        private System.Windows.Forms.TextBox dataInizioTBox;
        private System.Windows.Forms.Button aggiungiDocFiscaliButton;
        private System.Windows.Forms.Button dataFineOggiButton;
        private System.Windows.Forms.TextBox dataFineTBox;
        private System.Windows.Forms.Label label15;
		private System.Windows.Forms.DataGridView docFiscaliDGView;
        private System.Windows.Forms.Button rimuoviDocFiscaliButton;
		private System.Windows.Forms.CheckBox dataFineCBox;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.GroupBox emptyGBox;
		private System.Windows.Forms.Label label17;		
		/// <summary>
		/// Hidden column holding each document's ID as a string. generaFlussoEControllaErrori
		/// parses it into the ID array, and aggiungiDocFiscaliButton_Click compares it to skip
		/// documents already listed.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn ID;
		private System.Windows.Forms.DataGridViewTextBoxColumn tipo;
		private System.Windows.Forms.DataGridViewTextBoxColumn numero;
		private System.Windows.Forms.DataGridViewTextBoxColumn data;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataScadenza;
		private System.Windows.Forms.DataGridViewTextBoxColumn bambino;
		private System.Windows.Forms.DataGridViewTextBoxColumn totale;
		/// <summary>
		/// Per-row delete column. docFiscaliDGView_CellClick removes the row when this column is
		/// clicked, and docFiscaliDGView_CellPainting draws an image over its cells.
		/// </summary>
		private System.Windows.Forms.DataGridViewButtonColumn eliminaButtonColumn;
		private System.Windows.Forms.Button tipoRicercaButton;
		private System.Windows.Forms.GroupBox datiRIDGBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox tipoIncassoRIDCBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox anteprimaCausaleRIDTBox;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox causaleRIDTBox;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		/// <summary>
		/// Set only through setDatabase. Every query, preference read or write and server-time
		/// lookup in the form goes through it, so it must be assigned before setForm or Shown run.
		/// </summary>
		private InfoNidoDB database;
		/// <summary>
		/// Either "Nido" or "Materna", fixed in the constructor. It is the ?asilo filter of the
		/// document search and picks the second digit of the causale preview prefix.
		/// </summary>
		private string asiloString;
        /// <summary>
        /// Current flow type. tipologiaFlussoCBox_SelectedIndexChanged sets it to Nessuna, MAv or
        /// RID, and it selects the utility class, the payment method filter, the preference keys
        /// and the proposed file name.
        /// </summary>
        private tipologieFlusso tipologia;
        /// <summary>
        /// Wizard step last applied by formControl; avantiButton_Click and indietroButton_Click
        /// branch on it.
        /// </summary>
        private Form_State formState;
        /// <summary>
        /// Marks invalid fields. avantiButton_Click and aggiungiDocFiscaliButton_Click clear it
        /// first, so only the markers from the latest check stay visible.
        /// </summary>
        private ErrorProvider error;
		/// <summary>
		/// Text written verbatim to disk by salvaButton_Click. It is set to the empty string
		/// whenever the last generation returned an error.
		/// </summary>
		private string flussoGenerato;
		
		#endregion

		/// <summary>
		/// Disposes the components container when disposing is true, then lets the base Form
		/// release the rest.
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

		#region InitializeComponent

		/// <summary>
		/// Builds all controls. flowLayoutPanel stacks the group boxes top to bottom, and the step
		/// methods show or hide them so that only the boxes of the current step take space.
		/// tipologiaFlussoCBox items are ordered so that index 0 is no type, 1 is MAv and 2 is RID,
		/// and the code maps these indices directly.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocFiscaliFlussiGenerator));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			this.message = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.titoloLabel = new System.Windows.Forms.Label();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.salvaButton = new System.Windows.Forms.Button();
			this.avantiButton = new System.Windows.Forms.Button();
			this.correggiDocFiscaliButton = new System.Windows.Forms.Button();
			this.indietroButton = new System.Windows.Forms.Button();
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.selezioneFlussoGBox = new System.Windows.Forms.GroupBox();
			this.tipologiaFlussoCBox = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.datiMAvGBox = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tipoBollettinoMAvCBox = new System.Windows.Forms.ComboBox();
			this.separatorLabel = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.anteprimaCausaleMAvTBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.causaleMAvTBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.datiRIDGBox = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tipoIncassoRIDCBox = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.anteprimaCausaleRIDTBox = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.causaleRIDTBox = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.searchPagamentiGBox = new System.Windows.Forms.GroupBox();
			this.tipoRicercaButton = new System.Windows.Forms.Button();
			this.dataFineCBox = new System.Windows.Forms.CheckBox();
			this.rimuoviDocFiscaliButton = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.dataFineOggiButton = new System.Windows.Forms.Button();
			this.dataFineTBox = new System.Windows.Forms.TextBox();
			this.aggiungiDocFiscaliButton = new System.Windows.Forms.Button();
			this.dataInizioOggiButton = new System.Windows.Forms.Button();
			this.dataInizioTBox = new System.Windows.Forms.TextBox();
			this.pagamentiGBox = new System.Windows.Forms.GroupBox();
			this.docFiscaliDGView = new System.Windows.Forms.DataGridView();
			this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataScadenza = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bambino = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.totale = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.eliminaButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
			this.label10 = new System.Windows.Forms.Label();
			this.countErroriLabel = new System.Windows.Forms.Label();
			this.countDocFiscaliLabel = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.erroriTBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.esitoGBox = new System.Windows.Forms.GroupBox();
			this.esitoBimbiTBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.emptyGBox = new System.Windows.Forms.GroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.flowLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel.SuspendLayout();
			this.selezioneFlussoGBox.SuspendLayout();
			this.datiMAvGBox.SuspendLayout();
			this.datiRIDGBox.SuspendLayout();
			this.searchPagamentiGBox.SuspendLayout();
			this.pagamentiGBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.docFiscaliDGView)).BeginInit();
			this.esitoGBox.SuspendLayout();
			this.emptyGBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// message
			// 
			this.message.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.message.Location = new System.Drawing.Point(96, 45);
			this.message.Name = "message";
			this.message.Size = new System.Drawing.Size(488, 39);
			this.message.TabIndex = 75;
			this.message.Text = "Questa procedura consente di generare un flusso di disposizioni d\'incasso, da con" +
                "segnare alla propria banca per l\'elaborazione dei dati.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = InfoNido_Admin.Properties.Resources.FlussiGenerator;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(77, 72);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 73;
			this.pictureBox1.TabStop = false;
			// 
			// titoloLabel
			// 
			this.titoloLabel.AutoSize = true;
			this.titoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titoloLabel.Location = new System.Drawing.Point(95, 12);
			this.titoloLabel.Name = "titoloLabel";
			this.titoloLabel.Size = new System.Drawing.Size(368, 20);
			this.titoloLabel.TabIndex = 74;
			this.titoloLabel.Text = "Generazione flussi per disposizioni d\'incasso";
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel2.Controls.Add(this.salvaButton);
			this.flowLayoutPanel2.Controls.Add(this.avantiButton);
			this.flowLayoutPanel2.Controls.Add(this.correggiDocFiscaliButton);
			this.flowLayoutPanel2.Controls.Add(this.indietroButton);
			this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel2.Location = new System.Drawing.Point(12, 518);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(575, 40);
			this.flowLayoutPanel2.TabIndex = 20;
			// 
			// salvaButton
			// 
			this.salvaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.salvaButton.AutoSize = true;
			this.salvaButton.Image = InfoNido_Admin.Properties.Resources.Floppy_small;
			this.salvaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.salvaButton.Location = new System.Drawing.Point(502, 3);
			this.salvaButton.Name = "salvaButton";
			this.salvaButton.Padding = new System.Windows.Forms.Padding(2);
			this.salvaButton.Size = new System.Drawing.Size(70, 34);
			this.salvaButton.TabIndex = 2;
			this.salvaButton.Text = "Salva";
			this.salvaButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.salvaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.salvaButton.UseVisualStyleBackColor = true;
			this.salvaButton.Click += new System.EventHandler(this.salvaButton_Click);
			// 
			// avantiButton
			// 
			this.avantiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.avantiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.avantiButton.Image = InfoNido_Admin.Properties.Resources.Conferma_small;
			this.avantiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.avantiButton.Location = new System.Drawing.Point(408, 3);
			this.avantiButton.Name = "avantiButton";
			this.avantiButton.Padding = new System.Windows.Forms.Padding(2);
			this.avantiButton.Size = new System.Drawing.Size(88, 34);
			this.avantiButton.TabIndex = 1;
			this.avantiButton.Text = "Avanti";
			this.avantiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.avantiButton.UseVisualStyleBackColor = true;
			this.avantiButton.Click += new System.EventHandler(this.avantiButton_Click);
			// 
			// correggiDocFiscaliButton
			// 
			this.correggiDocFiscaliButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.correggiDocFiscaliButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.correggiDocFiscaliButton.Image = InfoNido_Admin.Properties.Resources.RotateRight_small;
			this.correggiDocFiscaliButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.correggiDocFiscaliButton.Location = new System.Drawing.Point(278, 3);
			this.correggiDocFiscaliButton.Name = "correggiDocFiscaliButton";
			this.correggiDocFiscaliButton.Padding = new System.Windows.Forms.Padding(2);
			this.correggiDocFiscaliButton.Size = new System.Drawing.Size(124, 34);
			this.correggiDocFiscaliButton.TabIndex = 3;
			this.correggiDocFiscaliButton.Text = "Correggi errori";
			this.correggiDocFiscaliButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.correggiDocFiscaliButton.UseVisualStyleBackColor = true;
			this.correggiDocFiscaliButton.Click += new System.EventHandler(this.correggiDocFiscaliButton_Click);
			// 
			// indietroButton
			// 
			this.indietroButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.indietroButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.indietroButton.Image = InfoNido_Admin.Properties.Resources.Back_small;
			this.indietroButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.indietroButton.Location = new System.Drawing.Point(184, 3);
			this.indietroButton.Name = "indietroButton";
			this.indietroButton.Padding = new System.Windows.Forms.Padding(2);
			this.indietroButton.Size = new System.Drawing.Size(88, 34);
			this.indietroButton.TabIndex = 4;
			this.indietroButton.Text = "Annulla";
			this.indietroButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.indietroButton.UseVisualStyleBackColor = true;
			this.indietroButton.Click += new System.EventHandler(this.indietroButton_Click);
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel.AutoScroll = true;
			this.flowLayoutPanel.Controls.Add(this.selezioneFlussoGBox);
            this.flowLayoutPanel.Controls.Add(this.datiMAvGBox);
			this.flowLayoutPanel.Controls.Add(this.datiRIDGBox);
			this.flowLayoutPanel.Controls.Add(this.searchPagamentiGBox);
            this.flowLayoutPanel.Controls.Add(this.pagamentiGBox);
            this.flowLayoutPanel.Controls.Add(this.esitoGBox);
			this.flowLayoutPanel.Controls.Add(this.emptyGBox);
			this.flowLayoutPanel.Location = new System.Drawing.Point(9, 104);
			this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new System.Drawing.Size(581, 408);
			this.flowLayoutPanel.TabIndex = 80;
			// 
			// selezioneFlussoGBox
			// 
			this.selezioneFlussoGBox.Controls.Add(this.tipologiaFlussoCBox);
			this.selezioneFlussoGBox.Controls.Add(this.label16);
			this.selezioneFlussoGBox.Location = new System.Drawing.Point(3, 3);
			this.selezioneFlussoGBox.Name = "selezioneFlussoGBox";
			this.selezioneFlussoGBox.Size = new System.Drawing.Size(575, 66);
			this.selezioneFlussoGBox.TabIndex = 1;
			this.selezioneFlussoGBox.TabStop = false;
			this.selezioneFlussoGBox.Text = " Selezione della tipologia di pagamento ";
			// 
			// tipologiaFlussoCBox
			// 
			this.tipologiaFlussoCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipologiaFlussoCBox.FormattingEnabled = true;
			this.tipologiaFlussoCBox.Items.AddRange(new object[] {
            "Selezionare una tipologia",
            "MAv",
            "RID"});
			this.tipologiaFlussoCBox.Location = new System.Drawing.Point(219, 27);
			this.tipologiaFlussoCBox.Name = "tipologiaFlussoCBox";
			this.tipologiaFlussoCBox.Size = new System.Drawing.Size(204, 21);
			this.tipologiaFlussoCBox.TabIndex = 1;
            this.tipologiaFlussoCBox.SelectedIndexChanged += new System.EventHandler(this.tipologiaFlussoCBox_SelectedIndexChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.ForeColor = System.Drawing.Color.DimGray;
			this.label16.Location = new System.Drawing.Point(152, 30);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(61, 13);
			this.label16.TabIndex = 0;
			this.label16.Text = "Tipo flusso:";
			// 
			// datiMAvGBox
			// 
			this.datiMAvGBox.Controls.Add(this.label11);
			this.datiMAvGBox.Controls.Add(this.tipoBollettinoMAvCBox);
			this.datiMAvGBox.Controls.Add(this.separatorLabel);
			this.datiMAvGBox.Controls.Add(this.label12);
			this.datiMAvGBox.Controls.Add(this.anteprimaCausaleMAvTBox);
			this.datiMAvGBox.Controls.Add(this.label3);
			this.datiMAvGBox.Controls.Add(this.causaleMAvTBox);
			this.datiMAvGBox.Controls.Add(this.label4);
			this.datiMAvGBox.Controls.Add(this.label2);
			this.datiMAvGBox.Controls.Add(this.label1);
			this.datiMAvGBox.Location = new System.Drawing.Point(3, 75);
			this.datiMAvGBox.Name = "datiMAvGBox";
			this.datiMAvGBox.Size = new System.Drawing.Size(575, 327);
			this.datiMAvGBox.TabIndex = 2;
			this.datiMAvGBox.TabStop = false;
			this.datiMAvGBox.Text = " Dati per la generazione del flusso di disposizioni MAv ";
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.Color.DimGray;
			this.label11.Location = new System.Drawing.Point(11, 254);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(542, 17);
			this.label11.TabIndex = 10;
			this.label11.Text = "Indicare di seguito il tipo di bollettino MAV che la banca dovrà emettere";
			// 
			// tipoBollettinoMAvCBox
			// 
			this.tipoBollettinoMAvCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipoBollettinoMAvCBox.FormattingEnabled = true;
			this.tipoBollettinoMAvCBox.Items.AddRange(new object[] {
            "Secondo accordi bilaterali",
            "Standard postale",
            "Solo per circuito bancario"});
			this.tipoBollettinoMAvCBox.Location = new System.Drawing.Point(226, 279);
			this.tipoBollettinoMAvCBox.Name = "tipoBollettinoMAvCBox";
			this.tipoBollettinoMAvCBox.Size = new System.Drawing.Size(204, 21);
			this.tipoBollettinoMAvCBox.TabIndex = 2;
			// 
			// separatorLabel
			// 
			this.separatorLabel.BackColor = System.Drawing.Color.Transparent;
			this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.separatorLabel.Location = new System.Drawing.Point(11, 239);
			this.separatorLabel.Name = "separatorLabel";
			this.separatorLabel.Size = new System.Drawing.Size(553, 2);
			this.separatorLabel.TabIndex = 8;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.ForeColor = System.Drawing.Color.DimGray;
			this.label12.Location = new System.Drawing.Point(25, 169);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(47, 13);
			this.label12.TabIndex = 7;
			this.label12.Text = "causale:";
			// 
			// anteprimaCausaleMAvTBox
			// 
			this.anteprimaCausaleMAvTBox.BackColor = System.Drawing.SystemColors.ControlLight;
			this.anteprimaCausaleMAvTBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.anteprimaCausaleMAvTBox.Location = new System.Drawing.Point(78, 156);
			this.anteprimaCausaleMAvTBox.Multiline = true;
			this.anteprimaCausaleMAvTBox.Name = "anteprimaCausaleMAvTBox";
			this.anteprimaCausaleMAvTBox.ReadOnly = true;
			this.anteprimaCausaleMAvTBox.Size = new System.Drawing.Size(289, 34);
			this.anteprimaCausaleMAvTBox.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.DimGray;
			this.label3.Location = new System.Drawing.Point(11, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(542, 67);
			this.label3.TabIndex = 4;
			this.label3.Text = resources.GetString("label3.Text");
			// 
			// causaleMAvTBox
			// 
			this.causaleMAvTBox.Location = new System.Drawing.Point(78, 113);
			this.causaleMAvTBox.Multiline = true;
			this.causaleMAvTBox.Name = "causaleMAvTBox";
			this.causaleMAvTBox.Size = new System.Drawing.Size(475, 34);
			this.causaleMAvTBox.TabIndex = 1;
			this.causaleMAvTBox.TextChanged += new System.EventHandler(this.causaleMAvTBox_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.Color.DimGray;
			this.label4.Location = new System.Drawing.Point(18, 156);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(54, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Anteprima";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.DimGray;
			this.label2.Location = new System.Drawing.Point(144, 282);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Tipo bollettino:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.DimGray;
			this.label1.Location = new System.Drawing.Point(24, 116);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Causale:";
			// 
			// datiRIDGBox
			// 
			this.datiRIDGBox.Controls.Add(this.label6);
			this.datiRIDGBox.Controls.Add(this.tipoIncassoRIDCBox);
			this.datiRIDGBox.Controls.Add(this.label13);
			this.datiRIDGBox.Controls.Add(this.label14);
			this.datiRIDGBox.Controls.Add(this.anteprimaCausaleRIDTBox);
			this.datiRIDGBox.Controls.Add(this.label18);
			this.datiRIDGBox.Controls.Add(this.causaleRIDTBox);
			this.datiRIDGBox.Controls.Add(this.label19);
			this.datiRIDGBox.Controls.Add(this.label20);
			this.datiRIDGBox.Controls.Add(this.label21);
			this.datiRIDGBox.Location = new System.Drawing.Point(3, 408);
			this.datiRIDGBox.Name = "datiRIDGBox";
			this.datiRIDGBox.Size = new System.Drawing.Size(575, 327);
			this.datiRIDGBox.TabIndex = 11;
			this.datiRIDGBox.TabStop = false;
			this.datiRIDGBox.Text = " Dati per la generazione del flusso di disposizioni RID ";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.DimGray;
			this.label6.Location = new System.Drawing.Point(11, 254);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(542, 17);
			this.label6.TabIndex = 10;
			this.label6.Text = "Indicare di seguito il tipo di incasso RID";
			// 
			// tipoIncassoRIDCBox
			// 
			this.tipoIncassoRIDCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipoIncassoRIDCBox.FormattingEnabled = true;
			this.tipoIncassoRIDCBox.Items.AddRange(new object[] {
            "RID Commerciale",
            "RID Utenze",
            "RID Veloce"});
			this.tipoIncassoRIDCBox.Location = new System.Drawing.Point(226, 279);
			this.tipoIncassoRIDCBox.Name = "tipoIncassoRIDCBox";
			this.tipoIncassoRIDCBox.Size = new System.Drawing.Size(204, 21);
			this.tipoIncassoRIDCBox.TabIndex = 2;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label13.Location = new System.Drawing.Point(11, 239);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(553, 2);
			this.label13.TabIndex = 8;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.ForeColor = System.Drawing.Color.DimGray;
			this.label14.Location = new System.Drawing.Point(25, 169);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(47, 13);
			this.label14.TabIndex = 7;
			this.label14.Text = "causale:";
			// 
			// anteprimaCausaleRIDTBox
			// 
			this.anteprimaCausaleRIDTBox.BackColor = System.Drawing.SystemColors.ControlLight;
			this.anteprimaCausaleRIDTBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.anteprimaCausaleRIDTBox.Location = new System.Drawing.Point(78, 156);
			this.anteprimaCausaleRIDTBox.Multiline = true;
			this.anteprimaCausaleRIDTBox.Name = "anteprimaCausaleRIDTBox";
			this.anteprimaCausaleRIDTBox.ReadOnly = true;
			this.anteprimaCausaleRIDTBox.Size = new System.Drawing.Size(325, 34);
			this.anteprimaCausaleRIDTBox.TabIndex = 5;
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.Color.DimGray;
			this.label18.Location = new System.Drawing.Point(11, 25);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(542, 67);
			this.label18.TabIndex = 4;
			this.label18.Text = resources.GetString("label18.Text");
			// 
			// causaleRIDTBox
			// 
			this.causaleRIDTBox.Location = new System.Drawing.Point(78, 113);
			this.causaleRIDTBox.Multiline = true;
			this.causaleRIDTBox.Name = "causaleRIDTBox";
			this.causaleRIDTBox.Size = new System.Drawing.Size(475, 34);
			this.causaleRIDTBox.TabIndex = 1;
			this.causaleRIDTBox.TextChanged += new System.EventHandler(this.causaleRIDTBox_TextChanged);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.ForeColor = System.Drawing.Color.DimGray;
			this.label19.Location = new System.Drawing.Point(18, 156);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(54, 13);
			this.label19.TabIndex = 2;
			this.label19.Text = "Anteprima";
			// 
			// label20
			// 
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.ForeColor = System.Drawing.Color.DimGray;
			this.label20.Location = new System.Drawing.Point(149, 282);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(70, 13);
			this.label20.TabIndex = 1;
			this.label20.Text = "Tipo incasso:";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label21.ForeColor = System.Drawing.Color.DimGray;
			this.label21.Location = new System.Drawing.Point(24, 116);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(48, 13);
			this.label21.TabIndex = 0;
			this.label21.Text = "Causale:";
			// 
			// searchPagamentiGBox
			// 
			this.searchPagamentiGBox.Controls.Add(this.tipoRicercaButton);
			this.searchPagamentiGBox.Controls.Add(this.dataFineCBox);
			this.searchPagamentiGBox.Controls.Add(this.rimuoviDocFiscaliButton);
			this.searchPagamentiGBox.Controls.Add(this.label15);
			this.searchPagamentiGBox.Controls.Add(this.dataFineOggiButton);
			this.searchPagamentiGBox.Controls.Add(this.dataFineTBox);
			this.searchPagamentiGBox.Controls.Add(this.aggiungiDocFiscaliButton);
			this.searchPagamentiGBox.Controls.Add(this.dataInizioOggiButton);
			this.searchPagamentiGBox.Controls.Add(this.dataInizioTBox);
			this.searchPagamentiGBox.Location = new System.Drawing.Point(3, 741);
			this.searchPagamentiGBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.searchPagamentiGBox.Name = "searchPagamentiGBox";
			this.searchPagamentiGBox.Size = new System.Drawing.Size(575, 103);
			this.searchPagamentiGBox.TabIndex = 3;
			this.searchPagamentiGBox.TabStop = false;
			this.searchPagamentiGBox.Text = " Selezione documenti fiscali ";
			// 
			// tipoRicercaButton
			// 
			this.tipoRicercaButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.tipoRicercaButton.Location = new System.Drawing.Point(11, 52);
			this.tipoRicercaButton.Name = "tipoRicercaButton";
			this.tipoRicercaButton.Size = new System.Drawing.Size(90, 21);
			this.tipoRicercaButton.TabIndex = 84;
			this.tipoRicercaButton.Text = "Param. ricerca";
			this.tipoRicercaButton.UseVisualStyleBackColor = true;
			this.tipoRicercaButton.Click += new System.EventHandler(this.tipoRicercaButton_Click);
			// 
			// dataFineCBox
			// 
			this.dataFineCBox.AutoSize = true;
			this.dataFineCBox.ForeColor = System.Drawing.Color.DimGray;
			this.dataFineCBox.Location = new System.Drawing.Point(64, 77);
			this.dataFineCBox.Name = "dataFineCBox";
			this.dataFineCBox.Size = new System.Drawing.Size(37, 17);
			this.dataFineCBox.TabIndex = 3;
			this.dataFineCBox.Text = "al:";
			this.dataFineCBox.UseVisualStyleBackColor = true;
			this.dataFineCBox.CheckedChanged += new System.EventHandler(this.dataFineCBox_CheckedChanged);
			// 
			// rimuoviDocFiscaliButton
			// 
			this.rimuoviDocFiscaliButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.rimuoviDocFiscaliButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.rimuoviDocFiscaliButton.Image = InfoNido_Admin.Properties.Resources.Clear_small;
			this.rimuoviDocFiscaliButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.rimuoviDocFiscaliButton.Location = new System.Drawing.Point(440, 58);
			this.rimuoviDocFiscaliButton.Name = "rimuoviDocFiscaliButton";
			this.rimuoviDocFiscaliButton.Padding = new System.Windows.Forms.Padding(2);
			this.rimuoviDocFiscaliButton.Size = new System.Drawing.Size(124, 34);
			this.rimuoviDocFiscaliButton.TabIndex = 7;
			this.rimuoviDocFiscaliButton.Text = "Svuota la lista";
			this.rimuoviDocFiscaliButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.rimuoviDocFiscaliButton.UseVisualStyleBackColor = true;
			this.rimuoviDocFiscaliButton.Click += new System.EventHandler(this.rimuoviDocFiscaliButton_Click);
			// 
			// label15
			// 
			this.label15.ForeColor = System.Drawing.Color.DimGray;
			this.label15.Location = new System.Drawing.Point(6, 19);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(542, 26);
			this.label15.TabIndex = 82;
			this.label15.Text = resources.GetString("label15.Text");
			// 
			// dataFineOggiButton
			// 
			this.dataFineOggiButton.AutoSize = true;
			this.dataFineOggiButton.Enabled = false;
			this.dataFineOggiButton.Image = InfoNido_Admin.Properties.Resources.Giustificazioni_smallp;
			this.dataFineOggiButton.Location = new System.Drawing.Point(213, 74);
			this.dataFineOggiButton.Name = "dataFineOggiButton";
			this.dataFineOggiButton.Size = new System.Drawing.Size(22, 22);
			this.dataFineOggiButton.TabIndex = 5;
			this.dataFineOggiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.dataFineOggiButton.UseVisualStyleBackColor = true;
			this.dataFineOggiButton.Click += new System.EventHandler(this.dataFineOggiButton_Click);
			// 
			// dataFineTBox
			// 
			this.dataFineTBox.Enabled = false;
			this.dataFineTBox.Location = new System.Drawing.Point(107, 75);
			this.dataFineTBox.Name = "dataFineTBox";
			this.dataFineTBox.Size = new System.Drawing.Size(100, 20);
			this.dataFineTBox.TabIndex = 4;
			// 
			// aggiungiDocFiscaliButton
			// 
			this.aggiungiDocFiscaliButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.aggiungiDocFiscaliButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.aggiungiDocFiscaliButton.Image = InfoNido_Admin.Properties.Resources.RotateRight_small;
			this.aggiungiDocFiscaliButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.aggiungiDocFiscaliButton.Location = new System.Drawing.Point(280, 58);
			this.aggiungiDocFiscaliButton.Name = "aggiungiDocFiscaliButton";
			this.aggiungiDocFiscaliButton.Padding = new System.Windows.Forms.Padding(2);
			this.aggiungiDocFiscaliButton.Size = new System.Drawing.Size(124, 34);
			this.aggiungiDocFiscaliButton.TabIndex = 6;
			this.aggiungiDocFiscaliButton.Text = "Aggiungi in lista";
			this.aggiungiDocFiscaliButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aggiungiDocFiscaliButton.UseVisualStyleBackColor = true;
			this.aggiungiDocFiscaliButton.Click += new System.EventHandler(this.aggiungiDocFiscaliButton_Click);
			// 
			// dataInizioOggiButton
			// 
			this.dataInizioOggiButton.AutoSize = true;
			this.dataInizioOggiButton.Image = InfoNido_Admin.Properties.Resources.Giustificazioni_smallp;
			this.dataInizioOggiButton.Location = new System.Drawing.Point(213, 51);
			this.dataInizioOggiButton.Name = "dataInizioOggiButton";
			this.dataInizioOggiButton.Size = new System.Drawing.Size(22, 22);
			this.dataInizioOggiButton.TabIndex = 2;
			this.dataInizioOggiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.dataInizioOggiButton.UseVisualStyleBackColor = true;
			this.dataInizioOggiButton.Click += new System.EventHandler(this.dataInizioOggiButton_Click);
			// 
			// dataInizioTBox
			// 
			this.dataInizioTBox.Location = new System.Drawing.Point(107, 52);
			this.dataInizioTBox.Name = "dataInizioTBox";
			this.dataInizioTBox.Size = new System.Drawing.Size(100, 20);
			this.dataInizioTBox.TabIndex = 1;
			// 
			// pagamentiGBox
			// 
			this.pagamentiGBox.Controls.Add(this.docFiscaliDGView);
			this.pagamentiGBox.Controls.Add(this.label10);
			this.pagamentiGBox.Controls.Add(this.countErroriLabel);
			this.pagamentiGBox.Controls.Add(this.countDocFiscaliLabel);
			this.pagamentiGBox.Controls.Add(this.label9);
			this.pagamentiGBox.Controls.Add(this.erroriTBox);
			this.pagamentiGBox.Controls.Add(this.label7);
			this.pagamentiGBox.Controls.Add(this.label5);
			this.pagamentiGBox.Location = new System.Drawing.Point(3, 850);
			this.pagamentiGBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.pagamentiGBox.Name = "pagamentiGBox";
			this.pagamentiGBox.Padding = new System.Windows.Forms.Padding(8);
			this.pagamentiGBox.Size = new System.Drawing.Size(575, 290);
			this.pagamentiGBox.TabIndex = 4;
			this.pagamentiGBox.TabStop = false;
			this.pagamentiGBox.Text = " Lista documenti fiscali ";
			// 
			// docFiscaliDGView
			// 
			this.docFiscaliDGView.AllowUserToAddRows = false;
			this.docFiscaliDGView.AllowUserToDeleteRows = false;
			this.docFiscaliDGView.AllowUserToResizeRows = false;
			this.docFiscaliDGView.BackgroundColor = System.Drawing.Color.White;
			this.docFiscaliDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.docFiscaliDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.docFiscaliDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.tipo,
            this.numero,
            this.data,
            this.dataScadenza,
            this.bambino,
            this.totale,
            this.eliminaButtonColumn});
			this.docFiscaliDGView.Location = new System.Drawing.Point(11, 40);
			this.docFiscaliDGView.MultiSelect = false;
			this.docFiscaliDGView.Name = "docFiscaliDGView";
			this.docFiscaliDGView.ReadOnly = true;
			this.docFiscaliDGView.RowHeadersVisible = false;
			this.docFiscaliDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.docFiscaliDGView.Size = new System.Drawing.Size(553, 178);
			this.docFiscaliDGView.TabIndex = 1;
			this.docFiscaliDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.docFiscaliDGView_CellPainting);
			this.docFiscaliDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.docFiscaliDGView_CellClick);
			// 
			// ID
			// 
			this.ID.HeaderText = "ID";
			this.ID.Name = "ID";
			this.ID.ReadOnly = true;
			this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ID.Visible = false;
			// 
			// tipo
			// 
			this.tipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			this.tipo.DefaultCellStyle = dataGridViewCellStyle3;
			this.tipo.FillWeight = 66.98218F;
			this.tipo.HeaderText = "T";
			this.tipo.MaxInputLength = 100;
			this.tipo.MinimumWidth = 20;
			this.tipo.Name = "tipo";
			this.tipo.ReadOnly = true;
			this.tipo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tipo.Width = 20;
			// 
			// numero
			// 
			this.numero.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.NullValue = null;
			this.numero.DefaultCellStyle = dataGridViewCellStyle4;
			this.numero.FillWeight = 65.86581F;
			this.numero.HeaderText = "Num.";
			this.numero.MinimumWidth = 40;
			this.numero.Name = "numero";
			this.numero.ReadOnly = true;
			this.numero.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.numero.Width = 40;
			// 
			// data
			// 
			this.data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
			this.data.DefaultCellStyle = dataGridViewCellStyle5;
			this.data.FillWeight = 406.0914F;
			this.data.HeaderText = "Data";
			this.data.MaxInputLength = 10;
			this.data.MinimumWidth = 80;
			this.data.Name = "data";
			this.data.ReadOnly = true;
			this.data.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.data.Width = 80;
			// 
			// dataScadenza
			// 
			this.dataScadenza.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataScadenza.DefaultCellStyle = dataGridViewCellStyle6;
			this.dataScadenza.HeaderText = "Data scad.";
			this.dataScadenza.MaxInputLength = 10;
			this.dataScadenza.MinimumWidth = 80;
			this.dataScadenza.Name = "dataScadenza";
			this.dataScadenza.ReadOnly = true;
			this.dataScadenza.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataScadenza.Width = 80;
			// 
			// bambino
			// 
			this.bambino.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
			this.bambino.DefaultCellStyle = dataGridViewCellStyle7;
			this.bambino.FillWeight = 50F;
			this.bambino.HeaderText = "Bambino (Cliente)";
			this.bambino.Name = "bambino";
			this.bambino.ReadOnly = true;
			this.bambino.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// totale
			// 
			this.totale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
			this.totale.DefaultCellStyle = dataGridViewCellStyle8;
			this.totale.FillWeight = 65.86581F;
			this.totale.HeaderText = "Totale (€)";
			this.totale.MinimumWidth = 70;
			this.totale.Name = "totale";
			this.totale.ReadOnly = true;
			this.totale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.totale.Width = 70;
			// 
			// eliminaButtonColumn
			// 
			this.eliminaButtonColumn.HeaderText = "";
			this.eliminaButtonColumn.MinimumWidth = 22;
			this.eliminaButtonColumn.Name = "eliminaButtonColumn";
			this.eliminaButtonColumn.ReadOnly = true;
			this.eliminaButtonColumn.Width = 22;
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.DimGray;
			this.label10.Location = new System.Drawing.Point(460, 227);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(70, 13);
			this.label10.TabIndex = 9;
			this.label10.Text = "Totale avvisi:";
			// 
			// countErroriLabel
			// 
			this.countErroriLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.countErroriLabel.AutoEllipsis = true;
			this.countErroriLabel.ForeColor = System.Drawing.Color.DimGray;
			this.countErroriLabel.Location = new System.Drawing.Point(531, 227);
			this.countErroriLabel.Name = "countErroriLabel";
			this.countErroriLabel.Size = new System.Drawing.Size(33, 14);
			this.countErroriLabel.TabIndex = 8;
			this.countErroriLabel.Text = "0";
			this.countErroriLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// countDocFiscaliLabel
			// 
			this.countDocFiscaliLabel.AutoEllipsis = true;
			this.countDocFiscaliLabel.ForeColor = System.Drawing.Color.DimGray;
			this.countDocFiscaliLabel.Location = new System.Drawing.Point(531, 21);
			this.countDocFiscaliLabel.Name = "countDocFiscaliLabel";
			this.countDocFiscaliLabel.Size = new System.Drawing.Size(33, 13);
			this.countDocFiscaliLabel.TabIndex = 7;
			this.countDocFiscaliLabel.Text = "0";
			this.countDocFiscaliLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.ForeColor = System.Drawing.Color.DimGray;
			this.label9.Location = new System.Drawing.Point(432, 21);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(93, 13);
			this.label9.TabIndex = 6;
			this.label9.Text = "Totale doc. fiscali:";
			// 
			// erroriTBox
			// 
			this.erroriTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.erroriTBox.BackColor = System.Drawing.Color.White;
			this.erroriTBox.Location = new System.Drawing.Point(11, 246);
			this.erroriTBox.Multiline = true;
			this.erroriTBox.Name = "erroriTBox";
			this.erroriTBox.ReadOnly = true;
			this.erroriTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.erroriTBox.Size = new System.Drawing.Size(553, 33);
			this.erroriTBox.TabIndex = 2;
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.Color.DimGray;
			this.label7.Location = new System.Drawing.Point(11, 227);
			this.label7.Margin = new System.Windows.Forms.Padding(3);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(76, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "Avvisi di errore";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.DimGray;
			this.label5.Location = new System.Drawing.Point(11, 21);
			this.label5.Margin = new System.Windows.Forms.Padding(3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(377, 13);
			this.label5.TabIndex = 1;
			this.label5.Text = "Elenco dei documenti fiscali per i quali verrà inserita una disposizione nel flus" +
    "so";
			// 
			// esitoGBox
			// 
			this.esitoGBox.Controls.Add(this.esitoBimbiTBox);
			this.esitoGBox.Controls.Add(this.label8);
			this.esitoGBox.Location = new System.Drawing.Point(3, 1146);
			this.esitoGBox.Name = "esitoGBox";
			this.esitoGBox.Padding = new System.Windows.Forms.Padding(8);
			this.esitoGBox.Size = new System.Drawing.Size(575, 399);
			this.esitoGBox.TabIndex = 5;
			this.esitoGBox.TabStop = false;
			this.esitoGBox.Text = " Esito generazione ";
			// 
			// esitoBimbiTBox
			// 
			this.esitoBimbiTBox.BackColor = System.Drawing.Color.White;
			this.esitoBimbiTBox.Location = new System.Drawing.Point(11, 40);
			this.esitoBimbiTBox.Multiline = true;
			this.esitoBimbiTBox.Name = "esitoBimbiTBox";
			this.esitoBimbiTBox.ReadOnly = true;
			this.esitoBimbiTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.esitoBimbiTBox.Size = new System.Drawing.Size(553, 348);
			this.esitoBimbiTBox.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ForeColor = System.Drawing.Color.DimGray;
			this.label8.Location = new System.Drawing.Point(11, 21);
			this.label8.Margin = new System.Windows.Forms.Padding(3);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(178, 13);
			this.label8.TabIndex = 1;
			this.label8.Text = "Informazioni sull\'esito dell\'operazione";
			// 
			// emptyGBox
			// 
			this.emptyGBox.Controls.Add(this.label17);
			this.emptyGBox.Location = new System.Drawing.Point(3, 1551);
			this.emptyGBox.Name = "emptyGBox";
			this.emptyGBox.Size = new System.Drawing.Size(575, 327);
			this.emptyGBox.TabIndex = 100;
			this.emptyGBox.TabStop = false;
			this.emptyGBox.Text = " Dati per la generazione dei flussi  ";
			// 
			// label17
			// 
			this.label17.ForeColor = System.Drawing.Color.DimGray;
			this.label17.Location = new System.Drawing.Point(11, 25);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(542, 17);
			this.label17.TabIndex = 4;
			this.label17.Text = "Selezionare la tipologia di flusso che si intende generare per visualizzare i dat" +
    "i aggiuntivi necessari.";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "File CBI (*.cbi)|*.cbi";
			// 
			// DocFiscaliFlussiGenerator
			// 
			this.AcceptButton = this.avantiButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CancelButton = this.indietroButton;
			this.ClientSize = new System.Drawing.Size(599, 570);
			this.Controls.Add(this.flowLayoutPanel);
			this.Controls.Add(this.flowLayoutPanel2);
			this.Controls.Add(this.message);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.titoloLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "DocFiscaliFlussiGenerator";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Generazione flussi";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.DocFiscaliFlussiGenerator_Shown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.flowLayoutPanel.ResumeLayout(false);
			this.selezioneFlussoGBox.ResumeLayout(false);
			this.selezioneFlussoGBox.PerformLayout();
			this.datiMAvGBox.ResumeLayout(false);
			this.datiMAvGBox.PerformLayout();
			this.datiRIDGBox.ResumeLayout(false);
			this.datiRIDGBox.PerformLayout();
			this.searchPagamentiGBox.ResumeLayout(false);
			this.searchPagamentiGBox.PerformLayout();
			this.pagamentiGBox.ResumeLayout(false);
			this.pagamentiGBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.docFiscaliDGView)).EndInit();
			this.esitoGBox.ResumeLayout(false);
			this.esitoGBox.PerformLayout();
			this.emptyGBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Single ToolTip instance. formControl re-targets it on the Avanti and Indietro buttons
		/// each time the step changes.
		/// </summary>
		private ToolTip tip = new ToolTip();

		/// <summary>
		/// Builds the controls, sets the fixed tooltips and the ErrorProvider, and picks
		/// asiloString from the software version.
		/// </summary>
		public DocFiscaliFlussiGenerator()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.tip.IsBalloon = false;
			this.tip.ToolTipIcon = ToolTipIcon.None;
			this.tip.SetToolTip(this.correggiDocFiscaliButton, "Ricalcola l\'elenco dei documenti fiscali");
			this.tip.SetToolTip(this.salvaButton, "Salva il file del flusso");
        
            this.error = new ErrorProvider();
            this.error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            
            // Turns off the scrolling set during InitializeComponent, so the panel shows only what
            // fits and depends on formControl hiding the boxes of the other steps.
            this.flowLayoutPanel.AutoScroll = false;

			// Any version other than VER_INFONIDO_ADMIN falls into the "Materna" branch.
			if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
			{
				this.asiloString = "Nido";
			}
			else
			{
				this.asiloString = "Materna";
			}
		}

        #region Metodi pubblici

        /// <summary>
        /// Stores the connection the form will use; it has to be called before setForm.
        /// </summary>
        public void setDatabase( InfoNidoDB db )
		{
			this.database = db;
		}

        /// <summary>
        /// Resets the dialog to its first step and restores the last saved flow type. Assigning
        /// SelectedIndex raises SelectedIndexChanged, which loads that type's causale, dates and
        /// search mode.
        /// </summary>
        public void setForm()
        {
            this.ActiveControl = this.avantiButton;
            
            // Starting from 0 means an empty DFFGtipologiaFlusso preference leaves "Selezionare
            // una tipologia" selected. A stored value is the index written by salvaButton_Click,
            // for example "2" for RID.
            this.tipologiaFlussoCBox.SelectedIndex = 0;            
            string tipologiaFlusso = PreferenzeUtils.getValoreText("DFFGtipologiaFlusso", this.database);
            if (tipologiaFlusso.CompareTo("") != 0)
            {
                this.tipologiaFlussoCBox.SelectedIndex = int.Parse(tipologiaFlusso);
            }

            // formControl(Preparazione) runs the type handler once more with the current
            // selection, so the data box that matches the restored type is the one shown.
            this.formControl(Form_State.Preparazione);
        }

		#endregion

        /// <summary>
        /// Wizard steps in the order the Avanti button walks through them; Indietro walks them in
        /// reverse.
        /// </summary>
        private enum Form_State
        {
            Preparazione,
            SelezioneDocFiscali,
            Esito
        }

		/// <summary>
		/// Applies one step: which group boxes and buttons are visible, which button Enter
		/// triggers, and the captions and tooltips of Avanti and Indietro. Any value outside the
		/// three cases returns with nothing changed, and formState is only updated inside a case.
		/// </summary>
		private void formControl(Form_State state)
		{
            switch (state)
            {
                default:
                    return;
                case Form_State.Preparazione:
                    this.formState = Form_State.Preparazione;
                    this.selezioneFlussoGBox.Visible = true;
                    // Data-box visibility is delegated to the type handler with a null sender.
                    // Because tipologia already matches the selection, the handler only toggles
                    // visibility, so returning from the list step keeps the grid and the edited
                    // fields.
                    this.tipologiaFlussoCBox_SelectedIndexChanged(null, new EventArgs());
                    this.searchPagamentiGBox.Visible = false;
                    this.pagamentiGBox.Visible = false;
                    this.esitoGBox.Visible = false;
                    
                    this.indietroButton.Visible = true;
                    this.avantiButton.Visible = true;
                    this.correggiDocFiscaliButton.Visible = false;
                    // Save stays hidden until Esito, because flussoGenerato is only known to be
                    // error-free there.
                    this.salvaButton.Visible = false;
                    
                    this.AcceptButton = this.avantiButton;

                    this.indietroButton.Text = "Annulla";
                    this.tip.SetToolTip(this.indietroButton, "Annulla la procedura");

                    this.avantiButton.Text = "Avanti";
                    this.tip.SetToolTip(this.avantiButton, "Conferma i dati inseriti e continua");
                    break;
                case Form_State.SelezioneDocFiscali:
                    this.formState = Form_State.SelezioneDocFiscali;
                    this.selezioneFlussoGBox.Visible = false;
                    this.emptyGBox.Visible = false;
                    this.datiMAvGBox.Visible = false;
                    this.datiRIDGBox.Visible = false;
                    this.searchPagamentiGBox.Visible = true;
                    this.pagamentiGBox.Visible = true;
                    this.esitoGBox.Visible = false;

                    this.indietroButton.Visible = true;
                    this.avantiButton.Visible = true;
                    // Correggi errori is offered only while the list is shown, since it refreshes
                    // grid rows.
                    this.correggiDocFiscaliButton.Visible = true;
                    this.salvaButton.Visible = false;

                    this.AcceptButton = this.avantiButton;

                    this.indietroButton.Text = "Indietro";
                    this.tip.SetToolTip(this.indietroButton, "Torna indietro");

                    this.avantiButton.Text = "Genera";
                    this.tip.SetToolTip(this.avantiButton, "Genera il file del flusso");
                    break;
                case Form_State.Esito:
                    this.formState = Form_State.Esito;
                    this.selezioneFlussoGBox.Visible = false;
                    this.emptyGBox.Visible = false;
                    this.datiMAvGBox.Visible = false;
                    this.datiRIDGBox.Visible = false;
                    this.searchPagamentiGBox.Visible = false;
                    this.pagamentiGBox.Visible = false;
                    this.esitoGBox.Visible = true;

                    this.indietroButton.Visible = true;
                    // In Esito, Avanti disappears and Enter triggers Salva; Indietro returns to
                    // the list.
                    this.avantiButton.Visible = false;
                    this.correggiDocFiscaliButton.Visible = false;
                    this.salvaButton.Visible = true;

                    this.AcceptButton = this.salvaButton;

                    this.indietroButton.Text = "Indietro";
                    this.tip.SetToolTip(this.indietroButton, "Modifica lista dei documenti fiscali");
                    break;
            }
        }

        /// <summary>
        /// Generates the flow for the current grid and records the outcome in countErroriLabel,
        /// erroriTBox and flussoGenerato. avantiButton_Click reads countErroriLabel as the error
        /// count. It is called after every add, delete and correction, and again before moving to
        /// Esito.
        /// </summary>
        private void generaFlussoEControllaErrori()
        {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();
   
            // IDs are collected in grid row order; an empty grid gives a zero-length array.
            int[] docFiscaliIDsArray = new int[this.docFiscaliDGView.Rows.Count];
            for (int i = 0; i < this.docFiscaliDGView.Rows.Count; i++)
            {
                // Cells hold strings, so each ID is parsed back to int.
                docFiscaliIDsArray[i] = int.Parse(this.docFiscaliDGView["ID", i].Value.ToString());
            }

            if (this.tipologia == tipologieFlusso.MAv)
            {
                tipoBollettino tipoBollettinoMAv;
                // Maps the combo's index to the enum in item order. SelectedIndex -1 hits default
                // and returns, leaving the error count, error text and flussoGenerato as they
                // were.
                switch (this.tipoBollettinoMAvCBox.SelectedIndex)
                {
                    default:
                        return;
                    case 0:
                        tipoBollettinoMAv = tipoBollettino.AccordiBilaterali;
                        break;
                    case 1:
                        tipoBollettinoMAv = tipoBollettino.Postale;
                        break;
                    case 2:
                        tipoBollettinoMAv = tipoBollettino.Bancario;
                        break;
                }

                string result = MAvUtils.richiestaPagamenti(docFiscaliIDsArray, this.causaleMAvTBox.Text,
                                                            tipoBollettinoMAv, this.database);
                // Only the first five characters are checked, so any result beginning with "Error"
                // counts as failure. The count is always set to 1, however many problems the text
                // lists.
                if (result.Substring(0, 5).CompareTo("Error") == 0)
                {
                    this.countErroriLabel.Text = "1";
                    this.erroriTBox.Text = result;
                    this.erroriTBox.Text += Environment.NewLine + "E' possibile correggere gli errori e verificare nuovamente la correttezza facendo clic sul pulsante \"Correggi errori\".";
                    // Clearing the flow keeps an earlier successful result from standing in for
                    // the failed one.
                    this.flussoGenerato = "";
                }
                else
                {
                    this.countErroriLabel.Text = "0";
                    this.erroriTBox.Text = "";
                    // On success the whole returned string becomes the file content that
                    // salvaButton_Click writes.
                    this.flussoGenerato = result;
                }
            }
            else if (this.tipologia == tipologieFlusso.RID)
            {
                // Same mapping and outcome handling as the MAv branch, using the RID combo, the
                // RID causale and RIDUtils.
                tipoIncassoRID tipoRID;
                switch (this.tipoIncassoRIDCBox.SelectedIndex)
                {
                    default:
                        return;
                    case 0:
                        tipoRID = tipoIncassoRID.Commerciale;
                        break;
                    case 1:
                        tipoRID = tipoIncassoRID.Utenze;
                        break;
                    case 2:
                        tipoRID = tipoIncassoRID.Veloce;
                        break;
                }

                string result = RIDUtils.richiestaPagamenti(docFiscaliIDsArray, this.causaleRIDTBox.Text,
                                                            tipoRID, this.database);
                // Same "Error" prefix rule as for MAv.
                if (result.Substring(0, 5).CompareTo("Error") == 0)
                {
                    this.countErroriLabel.Text = "1";
                    this.erroriTBox.Text = result;
                    this.erroriTBox.Text += Environment.NewLine + "E' possibile correggere gli errori e verificare nuovamente la correttezza facendo clic sul pulsante \"Correggi errori\".";
                    this.flussoGenerato = "";
                }
                else
                {
                    this.countErroriLabel.Text = "0";
                    this.erroriTBox.Text = "";
                    this.flussoGenerato = result;
                }
            }
            // When tipologia is Nessuna neither branch runs, and the method only opens and closes
            // the wait window.
            attesa.Close();
        }

		/// <summary>
		/// Permission gate run when the dialog first appears. Without the DocFiscali right the form
		/// is hidden, the access-denied text is shown with "$$$" replaced by the window title, and
		/// the form closes.
		/// </summary>
		private void DocFiscaliFlussiGenerator_Shown(object sender, EventArgs e)
		{
            if (!LoginUtils.checkPermessoCurr(this.database, LoginUtils.PermessiAdmin.DocFiscali))
            {
                this.Visible = false;
                this.Refresh();
                MessageBox.Show(InfoNido_Admin.Properties.Resources.loginAccessDenied.Replace("$$$", this.Text),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                this.Close();
            }
        }

        #region Eventi controlli dinamici

        /// <summary>
        /// Rebuilds the MAv causale preview on every keystroke. The prefix is "0", then "1" for
        /// Nido or "2" otherwise, then six X characters, so for Nido and the text "Retta" the
        /// formatter receives "01XXXXXX Retta". FlussiUtils.causaleFormat gets width 40 and a fixed
        /// sample name, and its first two strings become the two preview lines. avantiButton_Click
        /// checks this preview, not the raw text, to decide whether a causale was entered.
        /// </summary>
        private void causaleMAvTBox_TextChanged(object sender, EventArgs e)
        {
            string causalePrefix = "0";
            if (this.asiloString.CompareTo("Nido") == 0)
            {
                causalePrefix += "1";
            }
            else
            {
                causalePrefix += "2";
            }
            causalePrefix += "XXXXXX";

            string[] causale = FlussiUtils.causaleFormat(causalePrefix + " " + this.causaleMAvTBox.Text, 40, "Paolo Giorgio Bianchi");
            // When both formatted lines are empty the preview is cleared rather than left holding
            // a lone line break.
            if (causale[0].Length == 0 && causale[1].Length == 0)
            {
                this.anteprimaCausaleMAvTBox.Text = "";
            }
            else
            {
                this.anteprimaCausaleMAvTBox.Text = causale[0] + Environment.NewLine + causale[1];
            }
        }

        /// <summary>
        /// Same preview as for MAv but with width 45, so RID lines can be five characters longer
        /// than MAv lines.
        /// </summary>
        private void causaleRIDTBox_TextChanged(object sender, EventArgs e)
        {
            string causalePrefix = "0";
            if (this.asiloString.CompareTo("Nido") == 0)
            {
                causalePrefix += "1";
            }
            else
            {
                causalePrefix += "2";
            }
            causalePrefix += "XXXXXX";

            string[] causale = FlussiUtils.causaleFormat(causalePrefix + " " + this.causaleRIDTBox.Text, 45, "Paolo Giorgio Bianchi");
            // Empty result clears the preview, which is what the RID causale check in
            // avantiButton_Click looks at.
            if (causale[0].Length == 0 && causale[1].Length == 0)
            {
                this.anteprimaCausaleRIDTBox.Text = "";
            }
            else
            {
                this.anteprimaCausaleRIDTBox.Text = causale[0] + Environment.NewLine + causale[1];
            }
        }
        
        /// <summary>
        /// Switches the visible data box and, the first time a type is chosen, empties the list
        /// and loads that type's saved preferences. Choosing the same type again keeps whatever
        /// the user has already edited.
        /// </summary>
        private void tipologiaFlussoCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index outside 0 to 2, such as -1, returns without touching visibility or
            // tipologia.
            switch (this.tipologiaFlussoCBox.SelectedIndex)
            {
                default:
                    return;
                case 0:
                    this.emptyGBox.Visible = true;
                    this.datiMAvGBox.Visible = false;
                    this.datiRIDGBox.Visible = false;
                    // Index 0 hides both data boxes, as formControl's SelezioneDocFiscali and
                    // Esito steps do.
                    this.tipologia = tipologieFlusso.Nessuna;
                    break;
                case 1:
                    this.emptyGBox.Visible = false;
                    this.datiMAvGBox.Visible = true;
                    this.datiRIDGBox.Visible = false;

                    if (this.tipologia == tipologieFlusso.MAv)
                    {
                        break;
                    }

                    this.tipologia = tipologieFlusso.MAv;
                    // The grid is emptied because its rows were found with the previous type's
                    // payment method filter (MAV or RID).
                    this.rimuoviDocFiscaliButton_Click(null, EventArgs.Empty);

                    // Assigning Text raises causaleMAvTBox_TextChanged, so the preview is
                    // refreshed from the stored causale.
                    this.causaleMAvTBox.Text = PreferenzeUtils.getValoreText("DFFGcausaleMAv", this.database);
                    // Defaults to the first bulletin type, then replaces it with the saved index
                    // when one exists.
                    this.tipoBollettinoMAvCBox.SelectedIndex = 0;
                    string tipoBol = PreferenzeUtils.getValoreText("DFFGtipoBollettinoMAv", this.database);
                    if (tipoBol.CompareTo("") != 0)
                    {
                        this.tipoBollettinoMAvCBox.SelectedIndex = int.Parse(tipoBol);
                    }

                    // The button caption itself is the search mode. aggiungiDocFiscaliButton_Click
                    // compares it with "Data emissione", and salvaButton_Click stores it under
                    // this key.
                    string tipoRicerca = PreferenzeUtils.getValoreText("DFFGtipoRicercaMAv", this.database);
                    if(tipoRicerca.Length != 0)
                    {
                        this.tipoRicercaButton.Text = tipoRicerca;
                    }
                    else
                    {
                        this.tipoRicercaButton.Text = "Data emissione";
                    }

                    string dataInizio = PreferenzeUtils.getValoreText("DFFGdataInizioMAv", this.database);
                    // A stored date is used only if it passes ControlUtils.controlDateFormat.
                    // Otherwise the field is blanked, so DateTime.Parse only sees text that passed
                    // the check.
                    if (dataInizio.Length != 0 && ControlUtils.controlDateFormat(dataInizio))
                    {
                        this.dataInizioTBox.Text = DateTime.Parse(dataInizio).ToShortDateString();
                    }
                    else
                    {
                        this.dataInizioTBox.Text = "";
                    }

                    // The checkbox preference is stored as bool.ToString, "True" or "False", which
                    // bool.Parse reads back.
                    string dataFineCBox = PreferenzeUtils.getValoreText("DFFGdataFineCBoxMAv", this.database);
                    if (dataFineCBox.Length > 0)
                    {
                        // Changing Checked raises dataFineCBox_CheckedChanged, which enables or
                        // disables the end-date box and its button.
                        this.dataFineCBox.Checked = bool.Parse(dataFineCBox);
                        string dataFine = PreferenzeUtils.getValoreText("DFFGdataFineMAv", this.database);
                        if (dataFine.Length != 0 && ControlUtils.controlDateFormat(dataFine))
                        {
                            this.dataFineTBox.Text = DateTime.Parse(dataFine).ToShortDateString();
                        }
                        else
                        {
                            this.dataFineTBox.Text = "";
                        }
                    }
                    else
                    {
                        // Without a stored checkbox state the checkbox keeps its current value and
                        // only the end date is blanked.
                        this.dataFineTBox.Text = "";
                    }
                    break;
                // Mirror of the MAv branch using the RID data box and the RID preference keys.
                case 2:
                    this.emptyGBox.Visible = false;
                    this.datiMAvGBox.Visible = false;
                    this.datiRIDGBox.Visible = true;

                    if (this.tipologia == tipologieFlusso.RID)
                    {
                        break;
                    }

                    this.tipologia = tipologieFlusso.RID;
                    this.rimuoviDocFiscaliButton_Click(null, EventArgs.Empty);

                    this.causaleRIDTBox.Text = PreferenzeUtils.getValoreText("DFFGcausaleRID", this.database);
                    this.tipoIncassoRIDCBox.SelectedIndex = 0;
                    string tipoInc = PreferenzeUtils.getValoreText("DFFGtipoIncassoRID", this.database);
                    if (tipoInc.CompareTo("") != 0)
                    {
                        this.tipoIncassoRIDCBox.SelectedIndex = int.Parse(tipoInc);
                    }

                    // tipoRicerca and dataInizio come from the MAv section, because all sections
                    // of a switch share one scope; here they are only assigned.
                    tipoRicerca = PreferenzeUtils.getValoreText("DFFGtipoRicercaRID", this.database);
                    if (tipoRicerca.Length != 0)
                    {
                        this.tipoRicercaButton.Text = tipoRicerca;
                    }
                    else
                    {
                        this.tipoRicercaButton.Text = "Data emissione";
                    }

                    dataInizio = PreferenzeUtils.getValoreText("DFFGdataInizioRID", this.database);
                    if (dataInizio.Length != 0 && ControlUtils.controlDateFormat(dataInizio))
                    {
                        this.dataInizioTBox.Text = DateTime.Parse(dataInizio).ToShortDateString();
                    }
                    else
                    {
                        this.dataInizioTBox.Text = "";
                    }

                    dataFineCBox = PreferenzeUtils.getValoreText("DFFGdataFineCBoxRID", this.database);
                    if (dataFineCBox.Length > 0)
                    {
                        this.dataFineCBox.Checked = bool.Parse(dataFineCBox);
                        string dataFine = PreferenzeUtils.getValoreText("DFFGdataFineRID", this.database);
                        if (dataFine.Length != 0 && ControlUtils.controlDateFormat(dataFine))
                        {
                            this.dataFineTBox.Text = DateTime.Parse(dataFine).ToShortDateString();
                        }
                        else
                        {
                            this.dataFineTBox.Text = "";
                        }
                    }
                    else
                    {
                        this.dataFineTBox.Text = "";
                    }
                    break;
            }
        }

        #endregion
        
        #region Eventi pulsanti

        /// <summary>
        /// Moves forward one step after validating the current one. In Preparazione it checks the
        /// type, the causale preview and the combo. In SelezioneDocFiscali it needs at least one
        /// row and a generation without errors before building the summary and entering Esito. In
        /// Esito the button is hidden and default returns.
        /// </summary>
        private void avantiButton_Click(object sender, EventArgs e)
		{
			this.error.Clear();

            switch (this.formState)
            {
                default:
                    return;
                case Form_State.Preparazione:
                    // Index 0 of the type combo leaves tipologia at Nessuna, which blocks the
                    // step.
                    if (this.tipologia == tipologieFlusso.Nessuna)
                    {
                        this.error.SetIconAlignment(this.tipologiaFlussoCBox, ErrorIconAlignment.MiddleRight);
                        this.error.SetError(this.tipologiaFlussoCBox, "Selezionare una tipologia di flusso");

                        MessageBox.Show
                            (ResourceDocFiscali.flussiGenSelTipologiaError,
                             titoloForm,
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Asterisk);

                        return;
                    }
                    else if (this.tipologia == tipologieFlusso.MAv)
                    {
                        // An empty preview means causaleFormat produced nothing. The check rests
                        // on the preview because the prefix is added to whatever was typed.
                        if (this.anteprimaCausaleMAvTBox.Text.Length == 0)
                        {
                            this.error.SetIconAlignment(this.causaleMAvTBox, ErrorIconAlignment.TopRight);
                            this.error.SetError(this.causaleMAvTBox, "Campo obbligatorio: inserire una descrizione per i pagamenti");

                            MessageBox.Show
                                (ResourceDocFiscali.flussiGenMAvCausaleError,
                                 titoloForm,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk);

                            return;
                        }
                        else if (this.tipoBollettinoMAvCBox.SelectedIndex == -1)
                        {
                            this.error.SetIconAlignment(this.tipoBollettinoMAvCBox, ErrorIconAlignment.MiddleRight);
                            this.error.SetError(this.tipoBollettinoMAvCBox, "Indicare il tipo di bollettino che dovrà essere generato");

                            MessageBox.Show
                                (ResourceDocFiscali.flussiGenMAvTipoBollettinoError,
                                 titoloForm,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk);

                            return;
                        }
                    }
                    else if (this.tipologia == tipologieFlusso.RID)
                    {
                        // RID validation mirrors MAv: first the preview, then the collection-type
                        // combo.
                        if (this.anteprimaCausaleRIDTBox.Text.Length == 0)
                        {
                            this.error.SetIconAlignment(this.causaleRIDTBox, ErrorIconAlignment.TopRight);
                            this.error.SetError(this.causaleRIDTBox, "Campo obbligatorio: inserire una descrizione per i pagamenti"); 
                            
                            MessageBox.Show
                                (ResourceDocFiscali.flussiGenRIDCausaleError,
                                 titoloForm,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk);

							return;
						}
                        else if (this.tipoIncassoRIDCBox.SelectedIndex == -1)
                        {
                            this.error.SetIconAlignment(this.tipoIncassoRIDCBox, ErrorIconAlignment.MiddleRight);
                            this.error.SetError(this.tipoIncassoRIDCBox, "Indicare il tipo di incasso RID"); 
                            
                            MessageBox.Show
                                (ResourceDocFiscali.flussiGenRIDTipoIncassoError,
                                 titoloForm,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk);

                            return;
                        }
                    }

                    this.formControl(Form_State.SelezioneDocFiscali);
                    break;
                case Form_State.SelezioneDocFiscali:
                    if (this.docFiscaliDGView.Rows.Count == 0)
                    {
                        MessageBox.Show
                            (ResourceDocFiscali.flussiGenListaDocFiscaliError,
                             titoloForm,
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Asterisk);

                        return;
                    }

                    // The flow is rebuilt from the current rows just before moving on, so the text
                    // saved in Esito matches what the grid lists at this moment.
                    this.generaFlussoEControllaErrori();                    
                    // The error count is read back from the label text that
                    // generaFlussoEControllaErrori set, "0" or "1".
                    if (int.Parse(this.countErroriLabel.Text) != 0)
                    {
                        MessageBox.Show
                            (ResourceDocFiscali.flussiGenGenerazioneError,
                             titoloForm,
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Asterisk);

                        return;
                    }

                    if ((this.tipologia == tipologieFlusso.MAv) || (this.tipologia == tipologieFlusso.RID))
                    {
                        // The server time from the database is preferred; when getCurrentTime
                        // returns null, the local date is used.
                        DateTime workDate = System.DateTime.Today;
                        object currentTime = this.database.getCurrentTime();
                        if (currentTime != null)
                        {
                            workDate = (DateTime)currentTime;
                        }

                        this.esitoBimbiTBox.Text = "";
                        this.esitoBimbiTBox.AppendText("Generazione avvenuta correttamente.");
                        this.esitoBimbiTBox.AppendText(Environment.NewLine);
                        this.esitoBimbiTBox.AppendText(Environment.NewLine + "Data creazione: " + workDate.ToShortDateString());
                        // The number of dispositions reported is the number of grid rows, one per
                        // listed document.
                        this.esitoBimbiTBox.AppendText(Environment.NewLine + "Num. disposizioni contenute nel flusso: " + this.docFiscaliDGView.Rows.Count.ToString());
                        this.esitoBimbiTBox.AppendText(Environment.NewLine);
                        this.esitoBimbiTBox.AppendText(Environment.NewLine);
                        this.esitoBimbiTBox.AppendText(Environment.NewLine + "Seleziona il percorso e il nome del file e fare clic su \"Salva\" per registrare il flusso.");
                    }

                    this.formControl(Form_State.Esito);
                    break;
            }
        }

        /// <summary>
        /// Steps back: from Preparazione it closes the dialog, from the list it returns to
        /// Preparazione, and from Esito it returns to the list with the rows kept.
        /// </summary>
        private void indietroButton_Click(object sender, EventArgs e)
		{
            switch (this.formState)
            {
                default:
                    return;
                case Form_State.Preparazione:
                    this.Close();
                    break;
                case Form_State.SelezioneDocFiscali:
                    this.formControl(Form_State.Preparazione);
                    break;
                case Form_State.Esito:
                    this.formControl(Form_State.SelezioneDocFiscali);
                    break;
            }
        }

		/// <summary>
		/// Fills the start date with the database's current date; a null time leaves the field
		/// unchanged.
		/// </summary>
		private void dataInizioOggiButton_Click(object sender, EventArgs e)
		{
            object currentTime = this.database.getCurrentTime();
            if (currentTime != null)
            {
                this.dataInizioTBox.Text = ((DateTime)currentTime).ToShortDateString();
            }
		}

		/// <summary>
		/// Same as the start-date button but for the end date; it is enabled only while the
		/// end-date checkbox is ticked.
		/// </summary>
		private void dataFineOggiButton_Click(object sender, EventArgs e)
		{
            object currentTime = this.database.getCurrentTime();
            if (currentTime != null)
            {
                this.dataFineTBox.Text = ((DateTime)currentTime).ToShortDateString();
            }
		}

		/// <summary>
		/// Adds the documents matching the date range to the grid without duplicates, so repeated
		/// searches add to the list. It then re-sorts the grid, regenerates the flow and updates
		/// the document count.
		/// </summary>
		private void aggiungiDocFiscaliButton_Click(object sender, EventArgs e)
		{
			this.ActiveControl = this.avantiButton;
			this.error.Clear();

			//Controllo campi
			bool erroriFormato = false;
			// The start date is always required; the end date is checked only when its checkbox is
			// ticked. Both failures are collected before a single message is shown.
			if (this.dataInizioTBox.Text == null || (!ControlUtils.controlDateFormat(this.dataInizioTBox.Text)))
			{
				this.error.SetIconAlignment(this.dataInizioTBox, ErrorIconAlignment.MiddleLeft);
				this.error.SetError(this.dataInizioTBox, "La data deve essere valida ed espressa nel formato \"gg/mm/aaaa\"");
				erroriFormato = true;
            }
            if (this.dataFineCBox.Checked)
            {
                if (this.dataFineTBox.Text == null || (!ControlUtils.controlDateFormat(this.dataFineTBox.Text)))
                {
                    this.error.SetIconAlignment(this.dataFineTBox, ErrorIconAlignment.MiddleLeft);
                    this.error.SetError(this.dataFineTBox, "La data deve essere valida ed espressa nel formato \"gg/mm/aaaa\"");
                    erroriFormato = true;
                }
            }
            if (erroriFormato)
            {
                MessageBox.Show
                    (InfoNido_Admin.Properties.Resources.dateFormatError,
                     titoloForm,
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Asterisk);

                return;
            }

            DateTime dataInizio = DateTime.Parse(this.dataInizioTBox.Text);
            DateTime dataFine;
            if (this.dataFineCBox.Checked)
            {
                dataFine = DateTime.Parse(this.dataFineTBox.Text);
            }
            else
            {
                // With the checkbox off the range is one day, from the start date to the same
                // date.
                dataFine = dataInizio;
            }
			
			//Controlli 
            if (dataInizio.CompareTo(dataFine) > 0)
			{
                // A start later than the end is rejected before any query runs.
                this.error.SetIconAlignment(this.dataFineTBox, ErrorIconAlignment.MiddleLeft);
                this.error.SetError(this.dataFineTBox, "La data di fine non può precedere la data di inizio");

                MessageBox.Show
                    (ResourceDocFiscali.docFiscaliDateControl,
                     titoloForm,
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Asterisk);

				return;
			}

            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // Old error text is cleared here, and generaFlussoEControllaErrori below writes the
            // new outcome.
            this.erroriTBox.Text = "";
            string dataField = "";
            // Search mode decides the compared column: "Data emissione" filters on the issue date
            // f.data, and any other caption on f.dataScadenza.
            if (this.tipoRicercaButton.Text.CompareTo("Data emissione") == 0)
            {
                dataField = "f.data";
            }
            else
            {
                dataField = "f.dataScadenza";
            }

            // Nessuna gives an empty method filter. This step is reached only after Preparazione
            // rejects Nessuna.
            string metodoPagamento = "";
            switch (this.tipologia)
            {
                case tipologieFlusso.MAv:
                    metodoPagamento = "MAV";
                    break;
                case tipologieFlusso.RID:
                    metodoPagamento = "RID";
                    break;
                default:
                    metodoPagamento = "";
                    break;
            }

            // Only dataField is joined into the SQL text; asilo, the payment method and the dates
            // are bound parameters. Both range ends are inclusive. Documents with no first adult
            // are excluded, and grouping by document with HAVING numBimbi>0 drops documents linked
            // to no child.
            MySql.Data.MySqlClient.MySqlCommand finalCommand =
                new MySql.Data.MySqlClient.MySqlCommand
                    (DocFiscaliUtils.selectDocFiscali +
                        "WHERE f.asilo=?asilo AND i.adulto1ID IS NOT NULL AND i.metodoPag=?metodoPag AND " +
                        dataField + ">=?dataInizio AND " +
                        dataField + "<=?dataFine GROUP BY f.ID HAVING numBimbi>0 ORDER BY f.data DESC, b.cognome DESC, b.nome DESC");
            finalCommand.Parameters.AddWithValue("?asilo", this.asiloString);
            finalCommand.Parameters.AddWithValue("?metodoPag", metodoPagamento);
			// Dates are passed as yyyy-MM-dd strings, for example the 5th of March becomes
			// "-03-05" after the year.
			finalCommand.Parameters.AddWithValue("?dataInizio", dataInizio.ToString("yyyy'-'MM'-'dd"));
			finalCommand.Parameters.AddWithValue("?dataFine", dataFine.ToString("yyyy'-'MM'-'dd"));

            InfoNidoResult queryDocFiscaliResult = this.database.getResult(finalCommand);
            // Each result row is compared by ID string with every grid row, and only unmatched IDs
            // get a new row.
            foreach (DataRow rowResult in queryDocFiscaliResult.dataTable.Rows)
            {
                bool elementPresent = false;
                foreach (DataGridViewRow tableRow in this.docFiscaliDGView.Rows)
                {
                    if (tableRow.Cells["ID"].Value.ToString().CompareTo(rowResult["ID"].ToString()) == 0)
                    {
                        elementPresent = true;
                    }
                }
                
                if (!elementPresent)
                {
                    int i = this.docFiscaliDGView.Rows.Add();
                    this.docFiscaliDGView["ID", i].Value = rowResult["ID"].ToString();
                    this.docFiscaliDGView["tipo", i].Value = rowResult["tipo"].ToString();
                    // The stored date is parsed and shown in the current culture's short date
                    // format.
                    this.docFiscaliDGView["data", i].Value = DateTime.Parse(rowResult["data"].ToString()).ToShortDateString();
                    if (!rowResult.IsNull("dataScadenza"))
                    {
                        this.docFiscaliDGView["dataScadenza", i].Value = DateTime.Parse(rowResult["dataScadenza"].ToString()).ToShortDateString();
                    }
                    else
                    {
                        // A missing due date is shown as a dash placeholder instead of an empty
                        // cell.
                        this.docFiscaliDGView["dataScadenza", i].Value = "––/––/––––";
                    }
                    if (!rowResult.IsNull("numero"))
                    {
                        this.docFiscaliDGView["numero", i].Value = rowResult["numero"].ToString();
                    }
                    else
                    {
                        this.docFiscaliDGView["numero", i].Value = "";
                    }
                    
                    // One child shows "Cognome Nome" and more show the count, for example "2
                    // bambini"; both are followed by the first adult's surname and name in
                    // brackets.
                    this.docFiscaliDGView["bambino", i].Value = ((int.Parse(rowResult["numBimbi"].ToString()) == 1) ? rowResult["bimboCognome"].ToString() + " " + rowResult["bimboNome"].ToString() : rowResult["numBimbi"].ToString() + " bambini") + " (" + rowResult["adulto1Cognome"].ToString() + " " + rowResult["adulto1Nome"].ToString() + ")";
                    // The shown total adds the VAT amount to totale, so 100 plus 22 is displayed
                    // as 122 with two decimals in the current culture.
                    decimal inputTotale = decimal.Parse(rowResult["totale"].ToString()) + decimal.Parse(rowResult["totaleIva"].ToString());
                    this.docFiscaliDGView["totale", i].Value = inputTotale.ToString("0.00");
                }
            }

            // The grid is sorted by the bambino column and then by the data column, comparing the
            // values held in the cells.
            this.docFiscaliDGView.Sort(this.bambino, ListSortDirection.Ascending);
            this.docFiscaliDGView.Sort(this.data, ListSortDirection.Descending);

            // Regenerating after the search refreshes the error box and the stored flow for the
            // new list.
            this.generaFlussoEControllaErrori();
            
            this.docFiscaliDGView.ClearSelection();
            this.countDocFiscaliLabel.Text = this.docFiscaliDGView.Rows.Count.ToString();
            attesa.Close();
        }
        
        /// <summary>
        /// Deletes a row when its delete cell is clicked. Header clicks (RowIndex -1) and clicks on
        /// other columns are ignored. After a delete the flow is regenerated and the count is
        /// updated.
        /// </summary>
        private void docFiscaliDGView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.ActiveControl = this.avantiButton;

            if (e.RowIndex < 0 || e.ColumnIndex != this.docFiscaliDGView.Columns["eliminaButtonColumn"].Index)
            {
                return;
            }

            this.docFiscaliDGView.Rows.RemoveAt(e.RowIndex);
            this.generaFlussoEControllaErrori();

            this.docFiscaliDGView.ClearSelection();
            this.countDocFiscaliLabel.Text = this.docFiscaliDGView.Rows.Count.ToString();
        }

        /// <summary>
        /// Paints the delete cells of data rows normally, then draws the Clear_small image inset by
        /// 5 pixels on each side; a 22 by 22 cell gets a 12 by 12 image. Setting Handled stops the
        /// default painting, and header cells keep default drawing.
        /// </summary>
        private void docFiscaliDGView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (this.docFiscaliDGView.Columns[e.ColumnIndex].Name.CompareTo("eliminaButtonColumn") == 0)
            {
                if (e.RowIndex >= 0)
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    e.Graphics.DrawImage(InfoNido_Admin.Properties.Resources.Clear_small, e.CellBounds.Left + 5, e.CellBounds.Top + 5, e.CellBounds.Width - 10, e.CellBounds.Height - 10);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Re-reads every listed document from the database by its ID and overwrites its visible
        /// cells, then regenerates the flow. It is meant for use after data was corrected
        /// elsewhere. A row whose query does not return exactly one record keeps its old values and
        /// stays in the list, so the row count is unchanged.
        /// </summary>
        private void correggiDocFiscaliButton_Click(object sender, EventArgs e)
        {
            this.ActiveControl = this.avantiButton;
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            foreach (DataGridViewRow tableRow in this.docFiscaliDGView.Rows)
            {
                MySql.Data.MySqlClient.MySqlCommand finalCommand =
                    new MySql.Data.MySqlClient.MySqlCommand
                        (DocFiscaliUtils.selectDocFiscali +
                            "WHERE f.ID=?docFiscaleID GROUP BY f.ID");
                // The ID cell value is bound as the parameter, so each query selects exactly one
                // document ID.
                finalCommand.Parameters.AddWithValue("?docFiscaleID", tableRow.Cells["ID"].Value);

                InfoNidoResult queryDocFiscaleResult = this.database.getResult(finalCommand);
                if (queryDocFiscaleResult.dataTable.Rows.Count == 1)
                {
                    DataRow docFiscaleRow = queryDocFiscaleResult.dataTable.Rows[0];
                    
                    tableRow.Cells["tipo"].Value = docFiscaleRow["tipo"].ToString();
                    tableRow.Cells["data"].Value = DateTime.Parse(docFiscaleRow["data"].ToString()).ToShortDateString();
                    if (!docFiscaleRow.IsNull("dataScadenza"))
                    {
                        tableRow.Cells["dataScadenza"].Value = DateTime.Parse(docFiscaleRow["dataScadenza"].ToString()).ToShortDateString();
                    }
                    else
                    {
                        tableRow.Cells["dataScadenza"].Value = "––/––/––––";
                    }
                    if (!docFiscaleRow.IsNull("numero"))
                    {
                        tableRow.Cells["numero"].Value = docFiscaleRow["numero"].ToString();
                    }
                    else
                    {
                        tableRow.Cells["numero"].Value = "";
                    }

                    // Same display rules as in aggiungiDocFiscaliButton_Click: one child by name,
                    // several by count, then the first adult in brackets.
                    tableRow.Cells["bambino"].Value = ((int.Parse(docFiscaleRow["numBimbi"].ToString()) == 1) ? docFiscaleRow["bimboCognome"].ToString() + " " + docFiscaleRow["bimboNome"].ToString() : docFiscaleRow["numBimbi"].ToString() + " bambini") + " (" + docFiscaleRow["adulto1Cognome"].ToString() + " " + docFiscaleRow["adulto1Nome"].ToString() + ")";
                    decimal inputTotale = decimal.Parse(docFiscaleRow["totale"].ToString()) + decimal.Parse(docFiscaleRow["totaleIva"].ToString());
                    tableRow.Cells["totale"].Value = inputTotale.ToString("0.00");
                }
            }
            
            // Regenerating after the refresh shows whether the corrections cleared the errors.
            this.generaFlussoEControllaErrori();
            attesa.Close();
        }

        /// <summary>
        /// Empties the grid and resets both counters and the error text; flussoGenerato is left as
        /// it was. The type handler also calls it with a null sender when the flow type changes.
        /// </summary>
        private void rimuoviDocFiscaliButton_Click(object sender, EventArgs e)
        {
            this.ActiveControl = this.avantiButton;
            this.docFiscaliDGView.Rows.Clear();
            this.countDocFiscaliLabel.Text = this.docFiscaliDGView.Rows.Count.ToString();
            this.countErroriLabel.Text = "0";
            this.erroriTBox.Text = "";
        }

		/// <summary>
		/// Ties the end-date box and its today button to the checkbox. While unchecked,
		/// aggiungiDocFiscaliButton_Click ignores them and uses the start date as the end.
		/// </summary>
		private void dataFineCBox_CheckedChanged(object sender, EventArgs e)
		{
			if(this.dataFineCBox.Checked)
            {                
                this.dataFineTBox.Enabled = true;
                this.dataFineOggiButton.Enabled = true;
            }
            else
            {                
                this.dataFineTBox.Enabled = false;
                this.dataFineOggiButton.Enabled = false;
            }
        }

        /// <summary>
        /// Proposes a name such as FlussoMav plus the work date as yyyy-MM-dd plus .cbi, starting
        /// on the desktop. After OK it writes flussoGenerato, stores this type's preferences and
        /// closes the dialog. Cancel leaves the form open with nothing written.
        /// </summary>
        private void salvaButton_Click(object sender, EventArgs e)
        {
            DateTime workDate = System.DateTime.Today;
            object currentTime = this.database.getCurrentTime();
            if (currentTime != null)
            {
                workDate = (DateTime)currentTime;
            }
            
            if (this.tipologia == tipologieFlusso.MAv)
            {
                this.saveFileDialog.FileName = "FlussoMav" + workDate.ToString("yyyy-MM-dd") + ".cbi";
            }
            else if (this.tipologia == tipologieFlusso.RID)
            {
                this.saveFileDialog.FileName = "FlussoRID" + workDate.ToString("yyyy-MM-dd") + ".cbi";
            }
            this.saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); 
            DialogResult result = this.saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // File.WriteAllText replaces any existing file with that name.
                File.WriteAllText(this.saveFileDialog.FileName, this.flussoGenerato);

                if (this.tipologia == tipologieFlusso.MAv)
                {
                    // Stores the flow type index that setForm reads to preselect the type next
                    // time.
                    PreferenzeUtils.setValoreText(this.tipologiaFlussoCBox.SelectedIndex.ToString(), "DFFGtipologiaFlusso", this.database);
                    PreferenzeUtils.setValoreText(this.tipoBollettinoMAvCBox.SelectedIndex.ToString(), "DFFGtipoBollettinoMAv", this.database);
                    PreferenzeUtils.setValoreText(this.causaleMAvTBox.Text, "DFFGcausaleMAv", this.database);
                    PreferenzeUtils.setValoreText(this.tipoRicercaButton.Text, "DFFGtipoRicercaMAv", this.database);
                    // A date is stored only when it passes the format check, and the end date only
                    // when its checkbox is ticked, so a blank field keeps the earlier saved value.
                    // The checkbox state is always stored as "True" or "False".
                    if (this.dataInizioTBox.Text != null && this.dataInizioTBox.Text.Length > 0 &&
                        ControlUtils.controlDateFormat(this.dataInizioTBox.Text))
                    {
                        PreferenzeUtils.setValoreText(this.dataInizioTBox.Text, "DFFGdataInizioMAv", this.database);
                    }
                    if (this.dataFineCBox.Checked && this.dataFineTBox.Text != null && this.dataFineTBox.Text.Length > 0 &&
                        ControlUtils.controlDateFormat(this.dataFineTBox.Text))
                    {
                        PreferenzeUtils.setValoreText(this.dataFineTBox.Text, "DFFGdataFineMAv", this.database);
                    }
                    PreferenzeUtils.setValoreText(this.dataFineCBox.Checked.ToString(), "DFFGdataFineCBoxMAv", this.database);
                }
                else if (this.tipologia == tipologieFlusso.RID)
                {
                    // Same preferences as the MAv branch under the RID keys, including the shared
                    // DFFGtipologiaFlusso key.
                    PreferenzeUtils.setValoreText(this.tipologiaFlussoCBox.SelectedIndex.ToString(), "DFFGtipologiaFlusso", this.database);
                    PreferenzeUtils.setValoreText(this.tipoIncassoRIDCBox.SelectedIndex.ToString(), "DFFGtipoIncassoRID", this.database);
                    PreferenzeUtils.setValoreText(this.causaleRIDTBox.Text, "DFFGcausaleRID", this.database);
                    PreferenzeUtils.setValoreText(this.tipoRicercaButton.Text, "DFFGtipoRicercaRID", this.database);
                    if (this.dataInizioTBox.Text != null && this.dataInizioTBox.Text.Length > 0 &&
                        ControlUtils.controlDateFormat(this.dataInizioTBox.Text))
                    {
                        PreferenzeUtils.setValoreText(this.dataInizioTBox.Text, "DFFGdataInizioRID", this.database);
                    }
                    if (this.dataFineCBox.Checked && this.dataFineTBox.Text != null && this.dataFineTBox.Text.Length > 0 &&
                        ControlUtils.controlDateFormat(this.dataFineTBox.Text))
                    {
                        PreferenzeUtils.setValoreText(this.dataFineTBox.Text, "DFFGdataFineRID", this.database);
                    }
                    PreferenzeUtils.setValoreText(this.dataFineCBox.Checked.ToString(), "DFFGdataFineCBoxRID", this.database);
                }

                this.Close();
            }
        }

        /// <summary>
        /// Toggles the search mode caption between "Data emissione" and "Data scadenza" once a flow
        /// type is chosen. Any other caption becomes "Data emissione" on the next click.
        /// </summary>
        private void tipoRicercaButton_Click(object sender, EventArgs e)
        {
            if (this.tipologia == tipologieFlusso.MAv ||
                this.tipologia == tipologieFlusso.RID)
            {
                if (this.tipoRicercaButton.Text.CompareTo("Data emissione") == 0)
                {
                    this.tipoRicercaButton.Text = "Data scadenza";
                }
                else
                {
                    this.tipoRicercaButton.Text = "Data emissione";
                }
            }
        }

        #endregion
    }
}
