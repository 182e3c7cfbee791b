using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace InfoNido_Admin
{
    partial class pagamentiSearchInsert
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle new_pagamentiDataGrid_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle freccia_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pagamentiSearchInsert));
            System.Windows.Forms.DataGridViewCellStyle periodo_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle tipo_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle qta_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle totali_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataPagamento_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle pagato_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle note_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();

            searchPanel = new System.Windows.Forms.Panel();
            nonPagatiFilter = new System.Windows.Forms.RadioButton();
            contrattoAttFilter = new System.Windows.Forms.RadioButton();
            tuttiFilter = new System.Windows.Forms.RadioButton();
            label1 = new System.Windows.Forms.Label();
            searchBox = new InfoAsiloComponents.SearchTextBox();
            bimbiDataGrid = new System.Windows.Forms.DataGridView();
            label2 = new System.Windows.Forms.Label();
            totPagamentiLabel = new System.Windows.Forms.Label();
            pagamentiDataGrid = new System.Windows.Forms.DataGridView();
            ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Pagamento = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            freccia = new System.Windows.Forms.DataGridViewImageColumn();
            periodo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            qta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            totali = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataPagamento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pagato = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            docFiscale = new System.Windows.Forms.DataGridViewImageColumn();
            modify = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            totTitoloLabel = new System.Windows.Forms.Label();
            totLabel = new System.Windows.Forms.Label();
            tipoCoBox = new System.Windows.Forms.ComboBox();
            separatorLabel = new System.Windows.Forms.Label();
            vociTipoScontoCBox = new System.Windows.Forms.ComboBox();
            label26 = new System.Windows.Forms.Label();
            vociScontoUDown = new System.Windows.Forms.NumericUpDown();
            label32 = new System.Windows.Forms.Label();
            vociIvaUDown = new System.Windows.Forms.NumericUpDown();
            label39 = new System.Windows.Forms.Label();
            vociIvaLabel = new System.Windows.Forms.Label();
            vociDataFineNascondiLabel = new System.Windows.Forms.Label();
            vociDataFineDTPicker = new System.Windows.Forms.DateTimePicker();
            vociDataInizioNascondiLabel = new System.Windows.Forms.Label();
            vociDataInizioDTPicker = new System.Windows.Forms.DateTimePicker();
            opzAvanzateButton = new System.Windows.Forms.Button();
            vociDataFineLabel = new System.Windows.Forms.Label();
            vociDataInizioLabel = new System.Windows.Forms.Label();
            vociQuantitaUMLabel = new System.Windows.Forms.Label();
            avanzateMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            reportTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ripristinoCalcAutoTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            modificaIntestatariTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            modificaCentriCostoTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cCostoAdulto1TSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cCostoAdulto2TSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cCostoClienteTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            annullaModificheTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            intestatarioCoBox = new System.Windows.Forms.ComboBox();
            dalNascondiLabel = new System.Windows.Forms.Label();
            alNascondiLabel = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            alDTPicker = new System.Windows.Forms.DateTimePicker();
            dalDTPicker = new System.Windows.Forms.DateTimePicker();
            dalAlRButton = new System.Windows.Forms.RadioButton();
            periodoRButton = new System.Windows.Forms.RadioButton();
            periodoComboBox = new System.Windows.Forms.ComboBox();
            panelAvanzate = new System.Windows.Forms.Panel();
            vociPrezzoUDown = new InfoAsiloComponents.PrezzoBox();
            vociQuantitaUDown = new InfoAsiloComponents.FixedNumericUpDown();
            panelTotali = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            totalePagatiTBox = new System.Windows.Forms.TextBox();
            totaleIvaLabel = new System.Windows.Forms.Label();
            totaleNonPagatiTBox = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            totaleTBox = new System.Windows.Forms.TextBox();
            avanzateNonDispLabel = new System.Windows.Forms.Label();
            pagamentiPanel = new System.Windows.Forms.Panel();
            searchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bimbiDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pagamentiDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vociScontoUDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vociIvaUDown)).BeginInit();
            avanzateMenuStrip.SuspendLayout();
            panelAvanzate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(vociPrezzoUDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vociQuantitaUDown)).BeginInit();
            panelTotali.SuspendLayout();
            pagamentiPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchPanel
            // 
            searchPanel.Controls.Add(this.nonPagatiFilter);
            searchPanel.Controls.Add(this.contrattoAttFilter);
            searchPanel.Controls.Add(this.tuttiFilter);
            searchPanel.Controls.Add(this.label1);
            searchPanel.Controls.Add(this.searchBox);
            searchPanel.Location = new System.Drawing.Point(70, 11);
            searchPanel.Name = "searchPanel";
            searchPanel.Size = new System.Drawing.Size(269, 49);
            searchPanel.TabIndex = 35;
            // 
            // nonPagatiFilter
            // 
            this.nonPagatiFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nonPagatiFilter.AutoSize = true;
            this.nonPagatiFilter.Location = new System.Drawing.Point(137, 27);
            this.nonPagatiFilter.Name = "nonPagatiFilter";
            this.nonPagatiFilter.Size = new System.Drawing.Size(77, 17);
            this.nonPagatiFilter.TabIndex = 11;
            this.nonPagatiFilter.Text = "Non pagati";
            this.nonPagatiFilter.UseVisualStyleBackColor = true;
            this.nonPagatiFilter.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // contrattoAttFilter
            // 
            this.contrattoAttFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.contrattoAttFilter.AutoSize = true;
            this.contrattoAttFilter.Location = new System.Drawing.Point(34, 27);
            this.contrattoAttFilter.Name = "contrattoAttFilter";
            this.contrattoAttFilter.Size = new System.Drawing.Size(97, 17);
            this.contrattoAttFilter.TabIndex = 10;
            this.contrattoAttFilter.Text = "Contratto attivo";
            this.contrattoAttFilter.UseVisualStyleBackColor = true;
            this.contrattoAttFilter.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // tuttiFilter
            // 
            this.tuttiFilter.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tuttiFilter.AutoSize = true;
            this.tuttiFilter.Checked = true;
            this.tuttiFilter.Location = new System.Drawing.Point(220, 27);
            this.tuttiFilter.Name = "tuttiFilter";
            this.tuttiFilter.Size = new System.Drawing.Size(46, 17);
            this.tuttiFilter.TabIndex = 9;
            this.tuttiFilter.TabStop = true;
            this.tuttiFilter.Text = "Tutti";
            this.tuttiFilter.UseVisualStyleBackColor = true;
            this.tuttiFilter.CheckedChanged += new System.EventHandler(this.Filter_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Cerca:";
            // 
            // searchBox
            // 
            this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBox.Location = new System.Drawing.Point(50, 0);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(219, 20);
            this.searchBox.TabIndex = 0;
            this.searchBox.TextChangedDelayTimer = 900;
            this.searchBox.TextChangedDelay += new System.EventHandler(this.searchBox_TextChangedDelay);
            // 
            // bimbiDataGrid
            // 
            this.bimbiDataGrid.AllowUserToAddRows = false;
            this.bimbiDataGrid.AllowUserToDeleteRows = false;
            this.bimbiDataGrid.AllowUserToResizeRows = false;
            new_pagamentiDataGrid_DefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bimbiDataGrid.AlternatingRowsDefaultCellStyle = new_pagamentiDataGrid_DefaultCellStyle;
            this.bimbiDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left))));
            this.bimbiDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.bimbiDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.bimbiDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bimbiDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.bimbiDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.bimbiDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bimbiDataGrid.Location = new System.Drawing.Point(11, 66);
            this.bimbiDataGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.bimbiDataGrid.MultiSelect = false;
            this.bimbiDataGrid.Name = "bimbiDataGrid";
            this.bimbiDataGrid.ReadOnly = true;
            this.bimbiDataGrid.RowHeadersVisible = false;
            this.bimbiDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.bimbiDataGrid.Size = new System.Drawing.Size(328, 431);
            this.bimbiDataGrid.TabIndex = 34;
            this.bimbiDataGrid.SelectionChanged += new System.EventHandler(this.bimbiDataGrid_SelectionChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(533, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 38;
            this.label2.Text = "Tot:";
            // 
            // totPagamentiLabel
            // 
            this.totPagamentiLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.totPagamentiLabel.AutoSize = true;
            this.totPagamentiLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totPagamentiLabel.Location = new System.Drawing.Point(556, 63);
            this.totPagamentiLabel.Name = "totPagamentiLabel";
            this.totPagamentiLabel.Size = new System.Drawing.Size(25, 13);
            this.totPagamentiLabel.TabIndex = 39;
            this.totPagamentiLabel.Text = "000";
            // 
            // pagamentiDataGrid
            // 
            this.pagamentiDataGrid.AllowUserToAddRows = false;
            this.pagamentiDataGrid.AllowUserToDeleteRows = false;
            this.pagamentiDataGrid.AllowUserToResizeRows = false;
            this.pagamentiDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pagamentiDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.pagamentiDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.pagamentiDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pagamentiDataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.RaisedHorizontal;
            this.pagamentiDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.pagamentiDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pagamentiDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.Pagamento,
            this.freccia,
            this.periodo,
            this.tipo,
            this.qta,
            this.totali,
            this.dataPagamento,
            this.pagato,
            this.note,
            this.docFiscale,
            this.modify});
            this.pagamentiDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.pagamentiDataGrid.Location = new System.Drawing.Point(10, 81);
            this.pagamentiDataGrid.Margin = new System.Windows.Forms.Padding(10);
            this.pagamentiDataGrid.MultiSelect = false;
            this.pagamentiDataGrid.Name = "pagamentiDataGrid";
            this.pagamentiDataGrid.RowHeadersVisible = false;
            this.pagamentiDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.pagamentiDataGrid.Size = new System.Drawing.Size(569, 362);
            this.pagamentiDataGrid.TabIndex = 29;
            this.pagamentiDataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pagamentiDataGrid_CellClick);
            this.pagamentiDataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pagamentiDataGrid_CellContentClick);
            this.pagamentiDataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pagamentiDataGrid_CellDoubleClick);
            this.pagamentiDataGrid.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.pagamentiDataGrid_CellMouseEnter);
            this.pagamentiDataGrid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.pagamentiDataGrid_CellMouseLeave);
            this.pagamentiDataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.pagamentiDataGrid_CellValueChanged);
            this.pagamentiDataGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.pagamentiDataGrid_RowPostPaint);
            this.pagamentiDataGrid.SelectionChanged += new System.EventHandler(this.pagamentiDataGrid_SelectionChanged);
            this.pagamentiDataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pagamentiDataGrid_KeyDown);
            this.pagamentiDataGrid.MouseLeave += new System.EventHandler(this.pagamentiDataGrid_MouseLeave);
            this.pagamentiDataGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pagamentiDataGrid_MouseMove);
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ID.Visible = false;
            // 
            // Pagamento
            // 
            this.Pagamento.HeaderText = "pagamento";
            this.Pagamento.Name = "pagamento";
            this.Pagamento.Visible = false;
            // 
            // freccia
            // 
            this.freccia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            freccia_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            freccia_DefaultCellStyle.BackColor = System.Drawing.Color.White;
            freccia_DefaultCellStyle.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle2.NullValue")));
            this.freccia.DefaultCellStyle = freccia_DefaultCellStyle;
            this.freccia.HeaderText = "";
            this.freccia.Image = global::InfoNido_Admin.Properties.Resources.cat_trasparent_10x;
            this.freccia.MinimumWidth = 20;
            this.freccia.Name = "freccia";
            this.freccia.ReadOnly = true;
            this.freccia.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.freccia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.freccia.Width = 20;
            // 
            // periodo
            // 
            this.periodo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            periodo_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            periodo_DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.periodo.DefaultCellStyle = periodo_DefaultCellStyle;
            this.periodo.FillWeight = 406.0914F;
            this.periodo.HeaderText = "Periodo";
            this.periodo.MaxInputLength = 10;
            this.periodo.MinimumWidth = 75;
            this.periodo.Name = "periodo";
            this.periodo.ReadOnly = true;
            this.periodo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.periodo.Width = 75;
            // 
            // tipo
            // 
            tipo_DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.tipo.DefaultCellStyle = tipo_DefaultCellStyle;
            this.tipo.HeaderText = "Tipo / Intestatario";
            this.tipo.Name = "tipo";
            this.tipo.ReadOnly = true;
            // 
            // qta
            // 
            this.qta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            qta_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            qta_DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.qta.DefaultCellStyle = qta_DefaultCellStyle;
            this.qta.FillWeight = 65.86581F;
            this.qta.HeaderText = "Q.tà";
            this.qta.MinimumWidth = 50;
            this.qta.Name = "qta";
            this.qta.ReadOnly = true;
            this.qta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.qta.Width = 50;
            // 
            // totali
            // 
            this.totali.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            totali_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            totali_DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.totali.DefaultCellStyle = totali_DefaultCellStyle;
            this.totali.FillWeight = 65.86581F;
            this.totali.HeaderText = "Totali (€)";
            this.totali.MinimumWidth = 80;
            this.totali.Name = "totali";
            this.totali.ReadOnly = true;
            this.totali.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.totali.Width = 80;
            // 
            // dataPagamento
            // 
            this.dataPagamento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataPagamento_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataPagamento_DefaultCellStyle.BackColor = System.Drawing.Color.White;
            dataPagamento_DefaultCellStyle.NullValue = null;
            this.dataPagamento.DefaultCellStyle = dataPagamento_DefaultCellStyle;
            this.dataPagamento.FillWeight = 65.86581F;
            this.dataPagamento.HeaderText = "Data pag.";
            this.dataPagamento.MinimumWidth = 75;
            this.dataPagamento.Name = "dataPagamento";
            this.dataPagamento.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataPagamento.Width = 75;
            // 
            // pagato
            // 
            this.pagato.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            pagato_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            pagato_DefaultCellStyle.BackColor = System.Drawing.Color.White;
            pagato_DefaultCellStyle.NullValue = false;
            this.pagato.DefaultCellStyle = pagato_DefaultCellStyle;
            this.pagato.FillWeight = 65.86581F;
            this.pagato.HeaderText = "P";
            this.pagato.MinimumWidth = 20;
            this.pagato.Name = "pagato";
            this.pagato.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.pagato.Width = 20;
            // 
            // note
            // 
            this.note.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            note_DefaultCellStyle.BackColor = System.Drawing.Color.White;
            note_DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.note.DefaultCellStyle = note_DefaultCellStyle;
            this.note.FillWeight = 65.86581F;
            this.note.HeaderText = "Note";
            this.note.Name = "note";
            this.note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // docFiscale
            // 
            this.docFiscale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.docFiscale.HeaderText = "";
            this.docFiscale.Image = global::InfoNido_Admin.Properties.Resources.cat_trasparent_10x;
            this.docFiscale.MinimumWidth = 17;
            this.docFiscale.Name = "docFiscale";
            this.docFiscale.Width = 17;
            // 
            // modify
            // 
            this.modify.HeaderText = "Modificata";
            this.modify.Name = "modify";
            this.modify.Visible = false;
            // 
            // totTitoloLabel
            // 
            this.totTitoloLabel.AutoSize = true;
            this.totTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totTitoloLabel.Location = new System.Drawing.Point(13, 50);
            this.totTitoloLabel.Name = "totTitoloLabel";
            this.totTitoloLabel.Size = new System.Drawing.Size(26, 13);
            this.totTitoloLabel.TabIndex = 36;
            this.totTitoloLabel.Text = "Tot:";
            // 
            // totLabel
            // 
            this.totLabel.AutoSize = true;
            this.totLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.totLabel.Location = new System.Drawing.Point(36, 50);
            this.totLabel.Name = "totLabel";
            this.totLabel.Size = new System.Drawing.Size(25, 13);
            this.totLabel.TabIndex = 37;
            this.totLabel.Text = "000";
            // 
            // tipoCoBox
            // 
            this.tipoCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tipoCoBox.FormattingEnabled = true;
            this.tipoCoBox.Location = new System.Drawing.Point(10, 48);
            this.tipoCoBox.Name = "tipoCoBox";
            this.tipoCoBox.Size = new System.Drawing.Size(190, 21);
            this.tipoCoBox.TabIndex = 41;
            this.tipoCoBox.SelectedIndexChanged += new System.EventHandler(this.rieseguiRicerca_FilterChanged);
            this.tipoCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // separatorLabel
            // 
            this.separatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.separatorLabel.BackColor = System.Drawing.Color.LightGray;
            this.separatorLabel.Location = new System.Drawing.Point(349, 0);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new System.Drawing.Size(1, 508);
            this.separatorLabel.TabIndex = 44;
            // 
            // vociTipoScontoCBox
            // 
            this.vociTipoScontoCBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.vociTipoScontoCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vociTipoScontoCBox.FormattingEnabled = true;
            this.vociTipoScontoCBox.Items.AddRange(new object[] {
            "%",
            "€"});
            this.vociTipoScontoCBox.Location = new System.Drawing.Point(183, 29);
            this.vociTipoScontoCBox.Name = "vociTipoScontoCBox";
            this.vociTipoScontoCBox.Size = new System.Drawing.Size(33, 21);
            this.vociTipoScontoCBox.TabIndex = 140;
            this.vociTipoScontoCBox.SelectedIndexChanged += new System.EventHandler(this.vociTipoScontoCBox_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(133, 33);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(44, 13);
            this.label26.TabIndex = 147;
            this.label26.Text = "Sconto:";
            // 
            // vociScontoUDown
            // 
            this.vociScontoUDown.Location = new System.Drawing.Point(220, 30);
            this.vociScontoUDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.vociScontoUDown.Name = "vociScontoUDown";
            this.vociScontoUDown.Size = new System.Drawing.Size(66, 20);
            this.vociScontoUDown.TabIndex = 141;
            this.vociScontoUDown.ValueChanged += new System.EventHandler(this.vociScontoUDown_ValueChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(127, 7);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(50, 13);
            this.label32.TabIndex = 146;
            this.label32.Text = "Quantità:";
            // 
            // vociIvaUDown
            // 
            this.vociIvaUDown.Location = new System.Drawing.Point(354, 30);
            this.vociIvaUDown.Name = "vociIvaUDown";
            this.vociIvaUDown.Size = new System.Drawing.Size(66, 20);
            this.vociIvaUDown.TabIndex = 142;
            this.vociIvaUDown.ValueChanged += new System.EventHandler(this.vociIvaUDown_ValueChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(294, 7);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(57, 13);
            this.label39.TabIndex = 145;
            this.label39.Text = "Prezzo (€):";
            // 
            // vociIvaLabel
            // 
            this.vociIvaLabel.AutoSize = true;
            this.vociIvaLabel.Location = new System.Drawing.Point(309, 34);
            this.vociIvaLabel.Name = "vociIvaLabel";
            this.vociIvaLabel.Size = new System.Drawing.Size(42, 13);
            this.vociIvaLabel.TabIndex = 144;
            this.vociIvaLabel.Text = "Iva (%):";
            // 
            // vociDataFineNascondiLabel
            // 
            this.vociDataFineNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.vociDataFineNascondiLabel.Location = new System.Drawing.Point(36, 34);
            this.vociDataFineNascondiLabel.Name = "vociDataFineNascondiLabel";
            this.vociDataFineNascondiLabel.Size = new System.Drawing.Size(75, 16);
            this.vociDataFineNascondiLabel.TabIndex = 205;
            // 
            // vociDataFineDTPicker
            // 
            this.vociDataFineDTPicker.CustomFormat = "dd/MM/yy";
            this.vociDataFineDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vociDataFineDTPicker.Location = new System.Drawing.Point(34, 32);
            this.vociDataFineDTPicker.Name = "vociDataFineDTPicker";
            this.vociDataFineDTPicker.Size = new System.Drawing.Size(79, 20);
            this.vociDataFineDTPicker.TabIndex = 204;
            this.vociDataFineDTPicker.ValueChanged += new System.EventHandler(this.vociDataFineDTPicker_ValueChanged);
            // 
            // vociDataInizioNascondiLabel
            // 
            this.vociDataInizioNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.vociDataInizioNascondiLabel.Location = new System.Drawing.Point(36, 9);
            this.vociDataInizioNascondiLabel.Name = "vociDataInizioNascondiLabel";
            this.vociDataInizioNascondiLabel.Size = new System.Drawing.Size(75, 16);
            this.vociDataInizioNascondiLabel.TabIndex = 203;
            // 
            // vociDataInizioDTPicker
            // 
            this.vociDataInizioDTPicker.CustomFormat = "dd/MM/yy";
            this.vociDataInizioDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vociDataInizioDTPicker.Location = new System.Drawing.Point(34, 7);
            this.vociDataInizioDTPicker.Name = "vociDataInizioDTPicker";
            this.vociDataInizioDTPicker.Size = new System.Drawing.Size(79, 20);
            this.vociDataInizioDTPicker.TabIndex = 202;
            this.vociDataInizioDTPicker.ValueChanged += new System.EventHandler(this.vociDataInizioDTPicker_ValueChanged);
            // 
            // opzAvanzateButton
            // 
            this.opzAvanzateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.opzAvanzateButton.Image = global::InfoNido_Admin.Properties.Resources.Opzioni_small;
            this.opzAvanzateButton.Location = new System.Drawing.Point(453, 12);
            this.opzAvanzateButton.Name = "opzAvanzateButton";
            this.opzAvanzateButton.Size = new System.Drawing.Size(122, 30);
            this.opzAvanzateButton.TabIndex = 199;
            this.opzAvanzateButton.Text = " Altre Opzioni...";
            this.opzAvanzateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.opzAvanzateButton.UseVisualStyleBackColor = true;
            this.opzAvanzateButton.Click += new System.EventHandler(this.opzAvanzateButton_Click);
            // 
            // vociDataFineLabel
            // 
            this.vociDataFineLabel.AutoSize = true;
            this.vociDataFineLabel.Location = new System.Drawing.Point(15, 35);
            this.vociDataFineLabel.Name = "vociDataFineLabel";
            this.vociDataFineLabel.Size = new System.Drawing.Size(15, 13);
            this.vociDataFineLabel.TabIndex = 201;
            this.vociDataFineLabel.Text = "al";
            // 
            // vociDataInizioLabel
            // 
            this.vociDataInizioLabel.AutoSize = true;
            this.vociDataInizioLabel.Location = new System.Drawing.Point(7, 10);
            this.vociDataInizioLabel.Name = "vociDataInizioLabel";
            this.vociDataInizioLabel.Size = new System.Drawing.Size(23, 13);
            this.vociDataInizioLabel.TabIndex = 200;
            this.vociDataInizioLabel.Text = "Dal";
            // 
            // vociQuantitaUMLabel
            // 
            this.vociQuantitaUMLabel.Location = new System.Drawing.Point(180, 6);
            this.vociQuantitaUMLabel.Name = "vociQuantitaUMLabel";
            this.vociQuantitaUMLabel.Size = new System.Drawing.Size(34, 13);
            this.vociQuantitaUMLabel.TabIndex = 211;
            this.vociQuantitaUMLabel.Text = "(nr)";
            this.vociQuantitaUMLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // avanzateMenuStrip
            // 
            this.avanzateMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportTSMenuItem,
            this.ripristinoCalcAutoTSMenuItem,
            this.modificaIntestatariTSMenuItem,
            this.modificaCentriCostoTSMenuItem,
            this.annullaModificheTSMenuItem});
            this.avanzateMenuStrip.Name = "contextMenuStrip1";
            this.avanzateMenuStrip.ShowImageMargin = false;
            this.avanzateMenuStrip.ShowItemToolTips = false;
            this.avanzateMenuStrip.Size = new System.Drawing.Size(223, 114);
            // 
            // reportTSMenuItem
            // 
            this.reportTSMenuItem.Name = "reportTSMenuItem";
            this.reportTSMenuItem.Size = new System.Drawing.Size(222, 22);
            this.reportTSMenuItem.Text = "Report calcolo automatico";
            this.reportTSMenuItem.Click += new System.EventHandler(this.reportTSMenuItem_Click);
            // 
            // ripristinoCalcAutoTSMenuItem
            // 
            this.ripristinoCalcAutoTSMenuItem.Name = "ripristinoCalcAutoTSMenuItem";
            this.ripristinoCalcAutoTSMenuItem.Size = new System.Drawing.Size(222, 22);
            this.ripristinoCalcAutoTSMenuItem.Text = "Ripristina calcolo automatico";
            this.ripristinoCalcAutoTSMenuItem.Click += new System.EventHandler(this.ripristinoCalcAutoTSMenuItem_Click);
            // 
            // modificaIntestatariTSMenuItem
            // 
            this.modificaIntestatariTSMenuItem.Name = "modificaIntestatariTSMenuItem";
            this.modificaIntestatariTSMenuItem.Size = new System.Drawing.Size(222, 22);
            this.modificaIntestatariTSMenuItem.Text = "Modifica rag. sociale e intestatari";
            this.modificaIntestatariTSMenuItem.Click += new System.EventHandler(this.modificaIntestatariTSMenuItem_Click);
            // 
            // modificaCentriCostoTSMenuItem
            // 
            this.modificaCentriCostoTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cCostoAdulto1TSMenuItem,
            this.cCostoAdulto2TSMenuItem,
            this.cCostoClienteTSMenuItem});
            this.modificaCentriCostoTSMenuItem.Name = "modificaCentriCostoTSMenuItem";
            this.modificaCentriCostoTSMenuItem.Size = new System.Drawing.Size(222, 22);
            this.modificaCentriCostoTSMenuItem.Text = "Modifica i Centri di costo";
            this.modificaCentriCostoTSMenuItem.Click += new System.EventHandler(this.modificaCentriCostoTSMenuItem_Click);
            // 
            // cCostoAdulto1TSMenuItem
            // 
            this.cCostoAdulto1TSMenuItem.Name = "cCostoAdulto1TSMenuItem";
            this.cCostoAdulto1TSMenuItem.Size = new System.Drawing.Size(119, 22);
            this.cCostoAdulto1TSMenuItem.Text = "Adulto 1";
            this.cCostoAdulto1TSMenuItem.Click += new System.EventHandler(this.cCostoIntestatarioTSMenuItem_Click);
            // 
            // cCostoAdulto2TSMenuItem
            // 
            this.cCostoAdulto2TSMenuItem.Name = "cCostoAdulto2TSMenuItem";
            this.cCostoAdulto2TSMenuItem.Size = new System.Drawing.Size(119, 22);
            this.cCostoAdulto2TSMenuItem.Text = "Adulto 2";
            this.cCostoAdulto2TSMenuItem.Click += new System.EventHandler(this.cCostoIntestatarioTSMenuItem_Click);
            // 
            // cCostoClienteTSMenuItem
            // 
            this.cCostoClienteTSMenuItem.Name = "cCostoClienteTSMenuItem";
            this.cCostoClienteTSMenuItem.Size = new System.Drawing.Size(119, 22);
            this.cCostoClienteTSMenuItem.Text = "Cliente";
            this.cCostoClienteTSMenuItem.Click += new System.EventHandler(this.cCostoIntestatarioTSMenuItem_Click);
            // 
            // annullaModificheTSMenuItem
            // 
            this.annullaModificheTSMenuItem.Name = "annullaModificheTSMenuItem";
            this.annullaModificheTSMenuItem.Size = new System.Drawing.Size(222, 22);
            this.annullaModificheTSMenuItem.Text = "Annulla le modifiche";
            this.annullaModificheTSMenuItem.Click += new System.EventHandler(this.annullaModificheTSMenuItem_Click);
            // 
            // intestatarioCoBox
            // 
            this.intestatarioCoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intestatarioCoBox.FormattingEnabled = true;
            this.intestatarioCoBox.Location = new System.Drawing.Point(210, 48);
            this.intestatarioCoBox.Name = "intestatarioCoBox";
            this.intestatarioCoBox.Size = new System.Drawing.Size(190, 21);
            this.intestatarioCoBox.TabIndex = 215;
            this.intestatarioCoBox.SelectedIndexChanged += new System.EventHandler(this.rieseguiRicerca_FilterChanged);
            this.intestatarioCoBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // dalNascondiLabel
            // 
            this.dalNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.dalNascondiLabel.Location = new System.Drawing.Point(346, 13);
            this.dalNascondiLabel.Name = "dalNascondiLabel";
            this.dalNascondiLabel.Size = new System.Drawing.Size(95, 16);
            this.dalNascondiLabel.TabIndex = 223;
            // 
            // alNascondiLabel
            // 
            this.alNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.alNascondiLabel.Location = new System.Drawing.Point(477, 13);
            this.alNascondiLabel.Name = "alNascondiLabel";
            this.alNascondiLabel.Size = new System.Drawing.Size(95, 16);
            this.alNascondiLabel.TabIndex = 222;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(452, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 221;
            this.label3.Text = "al";
            // 
            // alDTPicker
            // 
            this.alDTPicker.Enabled = false;
            this.alDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.alDTPicker.Location = new System.Drawing.Point(475, 11);
            this.alDTPicker.Name = "alDTPicker";
            this.alDTPicker.Size = new System.Drawing.Size(99, 20);
            this.alDTPicker.TabIndex = 220;
            this.alDTPicker.ValueChanged += new System.EventHandler(this.rieseguiRicercaBimbi_FilterChanged);
            // 
            // dalDTPicker
            // 
            this.dalDTPicker.Enabled = false;
            this.dalDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dalDTPicker.Location = new System.Drawing.Point(344, 11);
            this.dalDTPicker.Name = "dalDTPicker";
            this.dalDTPicker.Size = new System.Drawing.Size(99, 20);
            this.dalDTPicker.TabIndex = 219;
            this.dalDTPicker.ValueChanged += new System.EventHandler(this.rieseguiRicercaBimbi_FilterChanged);
            // 
            // dalAlRButton
            // 
            this.dalAlRButton.AutoSize = true;
            this.dalAlRButton.Location = new System.Drawing.Point(297, 11);
            this.dalAlRButton.Name = "dalAlRButton";
            this.dalAlRButton.Size = new System.Drawing.Size(41, 17);
            this.dalAlRButton.TabIndex = 218;
            this.dalAlRButton.TabStop = true;
            this.dalAlRButton.Text = "Dal";
            this.dalAlRButton.UseVisualStyleBackColor = true;
            this.dalAlRButton.CheckedChanged += new System.EventHandler(this.dalAlRButton_CheckedChanged);
            // 
            // periodoRButton
            // 
            this.periodoRButton.AutoSize = true;
            this.periodoRButton.Checked = true;
            this.periodoRButton.Location = new System.Drawing.Point(13, 11);
            this.periodoRButton.Name = "periodoRButton";
            this.periodoRButton.Size = new System.Drawing.Size(74, 17);
            this.periodoRButton.TabIndex = 217;
            this.periodoRButton.TabStop = true;
            this.periodoRButton.Text = "Visualizza:";
            this.periodoRButton.UseVisualStyleBackColor = true;
            this.periodoRButton.CheckedChanged += new System.EventHandler(this.rieseguiRicercaBimbi_FilterChanged);
            // 
            // periodoComboBox
            // 
            this.periodoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodoComboBox.FormattingEnabled = true;
            this.periodoComboBox.Items.AddRange(new object[] {
            "Elenco completo",
            "Contratto attivo",
            "Ultimo anno",
            "Ultimo trimestre",
            "Ultimo mese"});
            this.periodoComboBox.Location = new System.Drawing.Point(89, 10);
            this.periodoComboBox.Name = "periodoComboBox";
            this.periodoComboBox.Size = new System.Drawing.Size(170, 21);
            this.periodoComboBox.TabIndex = 216;
            this.periodoComboBox.SelectedIndexChanged += new System.EventHandler(this.rieseguiRicercaBimbi_FilterChanged);
            this.periodoComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // panelAvanzate
            // 
            this.panelAvanzate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.panelAvanzate.Controls.Add(this.vociPrezzoUDown);
            this.panelAvanzate.Controls.Add(this.vociDataInizioNascondiLabel);
            this.panelAvanzate.Controls.Add(this.vociIvaLabel);
            this.panelAvanzate.Controls.Add(this.label39);
            this.panelAvanzate.Controls.Add(this.vociIvaUDown);
            this.panelAvanzate.Controls.Add(this.vociQuantitaUDown);
            this.panelAvanzate.Controls.Add(this.label32);
            this.panelAvanzate.Controls.Add(this.vociScontoUDown);
            this.panelAvanzate.Controls.Add(this.label26);
            this.panelAvanzate.Controls.Add(this.vociTipoScontoCBox);
            this.panelAvanzate.Controls.Add(this.vociQuantitaUMLabel);
            this.panelAvanzate.Controls.Add(this.vociDataInizioLabel);
            this.panelAvanzate.Controls.Add(this.opzAvanzateButton);
            this.panelAvanzate.Controls.Add(this.vociDataFineNascondiLabel);
            this.panelAvanzate.Controls.Add(this.vociDataFineLabel);
            this.panelAvanzate.Controls.Add(this.vociDataFineDTPicker);
            this.panelAvanzate.Controls.Add(this.vociDataInizioDTPicker);
            this.panelAvanzate.Location = new System.Drawing.Point(2, 451);
            this.panelAvanzate.Name = "panelAvanzate";
            this.panelAvanzate.Size = new System.Drawing.Size(582, 54);
            this.panelAvanzate.TabIndex = 224;
            this.panelAvanzate.Visible = false;
            // 
            // vociPrezzoUDown
            // 
            this.vociPrezzoUDown.DecimalPlaces = 2;
            this.vociPrezzoUDown.EnableToolTip_PrezzoIvato = true;
            this.vociPrezzoUDown.Location = new System.Drawing.Point(354, 4);
            this.vociPrezzoUDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.vociPrezzoUDown.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.vociPrezzoUDown.Name = "vociPrezzoUDown";
            this.vociPrezzoUDown.Size = new System.Drawing.Size(66, 20);
            this.vociPrezzoUDown.TabIndex = 139;
            this.vociPrezzoUDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            -2147483648});
            this.vociPrezzoUDown.ValueChanged += new System.EventHandler(this.vociPrezzoUDown_ValueChanged);
            // 
            // vociQuantitaUDown
            // 
            this.vociQuantitaUDown.Location = new System.Drawing.Point(220, 4);
            this.vociQuantitaUDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.vociQuantitaUDown.Name = "vociQuantitaUDown";
            this.vociQuantitaUDown.Size = new System.Drawing.Size(66, 20);
            this.vociQuantitaUDown.TabIndex = 143;
            this.vociQuantitaUDown.ValueChanged += new System.EventHandler(this.vociQuantitaUDown_ValueChanged);
            // 
            // panelTotali
            // 
            this.panelTotali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.panelTotali.Controls.Add(this.label4);
            this.panelTotali.Controls.Add(this.totalePagatiTBox);
            this.panelTotali.Controls.Add(this.totaleIvaLabel);
            this.panelTotali.Controls.Add(this.totaleNonPagatiTBox);
            this.panelTotali.Controls.Add(this.label6);
            this.panelTotali.Controls.Add(this.totaleTBox);
            this.panelTotali.Location = new System.Drawing.Point(2, 472);
            this.panelTotali.Name = "panelTotali";
            this.panelTotali.Size = new System.Drawing.Size(582, 29);
            this.panelTotali.TabIndex = 225;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 177;
            this.label4.Text = "Pagati:";
            // 
            // totalePagatiTBox
            // 
            this.totalePagatiTBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.totalePagatiTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totalePagatiTBox.Location = new System.Drawing.Point(51, 5);
            this.totalePagatiTBox.Name = "totalePagatiTBox";
            this.totalePagatiTBox.ReadOnly = true;
            this.totalePagatiTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totalePagatiTBox.Size = new System.Drawing.Size(80, 20);
            this.totalePagatiTBox.TabIndex = 176;
            // 
            // totaleIvaLabel
            // 
            this.totaleIvaLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.totaleIvaLabel.AutoSize = true;
            this.totaleIvaLabel.Location = new System.Drawing.Point(145, 8);
            this.totaleIvaLabel.Name = "totaleIvaLabel";
            this.totaleIvaLabel.Size = new System.Drawing.Size(62, 13);
            this.totaleIvaLabel.TabIndex = 175;
            this.totaleIvaLabel.Text = "Non pagati:";
            // 
            // totaleNonPagatiTBox
            // 
            this.totaleNonPagatiTBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.totaleNonPagatiTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totaleNonPagatiTBox.Location = new System.Drawing.Point(213, 5);
            this.totaleNonPagatiTBox.Name = "totaleNonPagatiTBox";
            this.totaleNonPagatiTBox.ReadOnly = true;
            this.totaleNonPagatiTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totaleNonPagatiTBox.Size = new System.Drawing.Size(80, 20);
            this.totaleNonPagatiTBox.TabIndex = 174;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(341, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(109, 13);
            this.label6.TabIndex = 173;
            this.label6.Text = "Totale pagamenti:";
            // 
            // totaleTBox
            // 
            this.totaleTBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.totaleTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totaleTBox.Location = new System.Drawing.Point(456, 5);
            this.totaleTBox.Name = "totaleTBox";
            this.totaleTBox.ReadOnly = true;
            this.totaleTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totaleTBox.Size = new System.Drawing.Size(121, 20);
            this.totaleTBox.TabIndex = 172;
            // 
            // avanzateNonDispLabel
            // 
            this.avanzateNonDispLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avanzateNonDispLabel.AutoSize = true;
            this.avanzateNonDispLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.avanzateNonDispLabel.Location = new System.Drawing.Point(9, 481);
            this.avanzateNonDispLabel.Name = "avanzateNonDispLabel";
            this.avanzateNonDispLabel.Size = new System.Drawing.Size(423, 13);
            this.avanzateNonDispLabel.TabIndex = 212;
            this.avanzateNonDispLabel.Text = "Per visualizzare le Opzioni avanzate selezionare \"Tutti gli intestatari\" dal menu" +
                " a tendina.";
            this.avanzateNonDispLabel.Visible = false;
            // 
            // pagamentiPanel
            // 
            this.pagamentiPanel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)); 
            this.pagamentiPanel.Controls.Add(this.periodoRButton);
            this.pagamentiPanel.Controls.Add(this.panelAvanzate);
            this.pagamentiPanel.Controls.Add(this.label2);
            this.pagamentiPanel.Controls.Add(this.pagamentiDataGrid);
            this.pagamentiPanel.Controls.Add(this.totPagamentiLabel);
            this.pagamentiPanel.Controls.Add(this.panelTotali);
            this.pagamentiPanel.Controls.Add(this.tipoCoBox);
            this.pagamentiPanel.Controls.Add(this.dalNascondiLabel);
            this.pagamentiPanel.Controls.Add(this.avanzateNonDispLabel);
            this.pagamentiPanel.Controls.Add(this.alNascondiLabel);
            this.pagamentiPanel.Controls.Add(this.intestatarioCoBox);
            this.pagamentiPanel.Controls.Add(this.label3);
            this.pagamentiPanel.Controls.Add(this.periodoComboBox);
            this.pagamentiPanel.Controls.Add(this.alDTPicker);
            this.pagamentiPanel.Controls.Add(this.dalAlRButton);
            this.pagamentiPanel.Controls.Add(this.dalDTPicker);
            this.pagamentiPanel.Location = new System.Drawing.Point(351, 0);
            this.pagamentiPanel.Name = "pagamentiPanel";
            this.pagamentiPanel.Size = new System.Drawing.Size(589, 508);
            this.pagamentiPanel.TabIndex = 226;
            // 
            // pagamentiSearchInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pagamentiPanel);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.totTitoloLabel);
            this.Controls.Add(this.totLabel);
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.bimbiDataGrid);
            this.Name = "pagamentiSearchInsert";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(940, 508);
            searchPanel.ResumeLayout(false);
            searchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(bimbiDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pagamentiDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vociScontoUDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vociIvaUDown)).EndInit();
            avanzateMenuStrip.ResumeLayout(false);
            panelAvanzate.ResumeLayout(false);
            panelAvanzate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(vociPrezzoUDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vociQuantitaUDown)).EndInit();
            panelTotali.ResumeLayout(false);
            panelTotali.PerformLayout();
            pagamentiPanel.ResumeLayout(false);
            pagamentiPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
