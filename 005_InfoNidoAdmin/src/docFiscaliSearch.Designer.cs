namespace InfoNido_Admin
{
    partial class docFiscaliSearch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(docFiscaliSearch));
            this.numPagatiLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numDocLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.errorLabel = new System.Windows.Forms.Label();
            this.docFiscaliDGView = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bambino = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intestatari = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imponibile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totaleDoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataPagamento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pagato = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modify = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.totaleIva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pagati = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pagatiIva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nonPagati = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nonPagatiIva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tuttiRButton = new System.Windows.Forms.RadioButton();
            this.bambiniRButton = new System.Windows.Forms.RadioButton();
            this.clientiRButton = new System.Windows.Forms.RadioButton();
            this.nonPagatiRButton = new System.Windows.Forms.RadioButton();
            this.ricercaAvanzataRButton = new System.Windows.Forms.RadioButton();
            this.searchGBox = new System.Windows.Forms.GroupBox();
            this.RAintestatarioButton = new System.Windows.Forms.Button();
            this.aggiungiIntestatarioButton = new System.Windows.Forms.Button();
            this.RAbambinoButton = new System.Windows.Forms.Button();
            this.aggiungiBambinoButton = new System.Windows.Forms.Button();
            this.RAmetodoPagBox = new System.Windows.Forms.ComboBox();
            this.RAmetodoPagCBox = new System.Windows.Forms.CheckBox();
            this.RAnonPagatiCBox = new System.Windows.Forms.CheckBox();
            this.RAintestatarioCBox = new System.Windows.Forms.CheckBox();
            this.RAbambinoCBox = new System.Windows.Forms.CheckBox();
            this.RAnumeroTBox = new InfoAsiloComponents.SearchTextBox();
            this.RAnumeroCBox = new System.Windows.Forms.CheckBox();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.panelTotali = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.totalePagatiTBox = new System.Windows.Forms.TextBox();
            this.totaleIvaLabel = new System.Windows.Forms.Label();
            this.totaleNonPagatiTBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.totaleTBox = new System.Windows.Forms.TextBox();
            this.dalNascondiLabel = new System.Windows.Forms.Label();
            this.alNascondiLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.alDTPicker = new System.Windows.Forms.DateTimePicker();
            this.dalDTPicker = new System.Windows.Forms.DateTimePicker();
            this.dalAlRButton = new System.Windows.Forms.RadioButton();
            this.periodoRButton = new System.Windows.Forms.RadioButton();
            this.periodoComboBox = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.docFiscaliDGView)).BeginInit();
            this.searchGBox.SuspendLayout();
            this.panelTotali.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numPagatiLabel
            // 
            this.numPagatiLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPagatiLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.numPagatiLabel.Location = new System.Drawing.Point(889, 24);
            this.numPagatiLabel.Name = "numPagatiLabel";
            this.numPagatiLabel.Size = new System.Drawing.Size(38, 13);
            this.numPagatiLabel.TabIndex = 174;
            this.numPagatiLabel.Text = "00000";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label5.Location = new System.Drawing.Point(852, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 173;
            this.label5.Text = "Pagati:";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(859, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 172;
            this.label6.Text = "                ";
            // 
            // numDocLabel
            // 
            this.numDocLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numDocLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.numDocLabel.Location = new System.Drawing.Point(889, 8);
            this.numDocLabel.Name = "numDocLabel";
            this.numDocLabel.Size = new System.Drawing.Size(38, 13);
            this.numDocLabel.TabIndex = 3;
            this.numDocLabel.Text = "00000";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(842, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tot. doc:";
            // 
            // errorLabel
            // 
            this.errorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.errorLabel.AutoSize = true;
            this.errorLabel.Location = new System.Drawing.Point(859, 11);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(55, 13);
            this.errorLabel.TabIndex = 1;
            this.errorLabel.Text = "                ";
            // 
            // docFiscaliDGView
            // 
            this.docFiscaliDGView.AllowUserToAddRows = false;
            this.docFiscaliDGView.AllowUserToDeleteRows = false;
            this.docFiscaliDGView.AllowUserToResizeRows = false;
            this.docFiscaliDGView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.docFiscaliDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.docFiscaliDGView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.docFiscaliDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.docFiscaliDGView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.docFiscaliDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.docFiscaliDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.tipo,
            this.data,
            this.numero,
            this.bambino,
            this.intestatari,
            this.imponibile,
            this.totaleDoc,
            this.dataPagamento,
            this.pagato,
            this.note,
            this.modify,
            this.delete,
            this.totaleIva,
            this.pagati,
            this.pagatiIva,
            this.nonPagati,
            this.nonPagatiIva});
            this.docFiscaliDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.docFiscaliDGView.Location = new System.Drawing.Point(229, 42);
            this.docFiscaliDGView.Margin = new System.Windows.Forms.Padding(10, 10, 10, 20);
            this.docFiscaliDGView.Name = "docFiscaliDGView";
            this.docFiscaliDGView.RowHeadersVisible = false;
            this.docFiscaliDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.docFiscaliDGView.Size = new System.Drawing.Size(691, 433);
            this.docFiscaliDGView.TabIndex = 0;
            this.docFiscaliDGView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.docFiscaliDGView_CellDoubleClick);
            this.docFiscaliDGView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.docFiscaliDGView_CellMouseEnter);
            this.docFiscaliDGView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.docFiscaliDGView_CellValueChanged);
            this.docFiscaliDGView.CurrentCellDirtyStateChanged += new System.EventHandler(this.docFiscaliDGView_CurrentCellDirtyStateChanged);
            this.docFiscaliDGView.SelectionChanged += new System.EventHandler(this.docFiscaliDGView_SelectionChanged);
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tipo.DefaultCellStyle = dataGridViewCellStyle1;
            this.tipo.FillWeight = 66.98218F;
            this.tipo.HeaderText = "T";
            this.tipo.MaxInputLength = 100;
            this.tipo.MinimumWidth = 20;
            this.tipo.Name = "tipo";
            this.tipo.ReadOnly = true;
            this.tipo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tipo.Width = 20;
            // 
            // data
            // 
            this.data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.data.DefaultCellStyle = dataGridViewCellStyle2;
            this.data.FillWeight = 406.0914F;
            this.data.HeaderText = "Data";
            this.data.MaxInputLength = 10;
            this.data.MinimumWidth = 80;
            this.data.Name = "data";
            this.data.ReadOnly = true;
            this.data.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.data.Width = 80;
            // 
            // numero
            // 
            this.numero.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.NullValue = null;
            this.numero.DefaultCellStyle = dataGridViewCellStyle3;
            this.numero.FillWeight = 65.86581F;
            this.numero.HeaderText = "Num.";
            this.numero.MinimumWidth = 40;
            this.numero.Name = "numero";
            this.numero.ReadOnly = true;
            this.numero.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.numero.Width = 40;
            // 
            // bambino
            // 
            this.bambino.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bambino.DefaultCellStyle = dataGridViewCellStyle4;
            this.bambino.FillWeight = 50F;
            this.bambino.HeaderText = "Bambino";
            this.bambino.Name = "bambino";
            this.bambino.ReadOnly = true;
            this.bambino.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // intestatari
            // 
            this.intestatari.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.intestatari.DefaultCellStyle = dataGridViewCellStyle5;
            this.intestatari.FillWeight = 50F;
            this.intestatari.HeaderText = "Intestatari";
            this.intestatari.Name = "intestatari";
            this.intestatari.ReadOnly = true;
            this.intestatari.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // imponibile
            // 
            this.imponibile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.imponibile.DefaultCellStyle = dataGridViewCellStyle6;
            this.imponibile.FillWeight = 65.86581F;
            this.imponibile.HeaderText = "Imponibile (€)";
            this.imponibile.MinimumWidth = 75;
            this.imponibile.Name = "imponibile";
            this.imponibile.ReadOnly = true;
            this.imponibile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.imponibile.Visible = false;
            this.imponibile.Width = 75;
            // 
            // totaleDoc
            // 
            this.totaleDoc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totaleDoc.DefaultCellStyle = dataGridViewCellStyle7;
            this.totaleDoc.FillWeight = 65.86581F;
            this.totaleDoc.HeaderText = "Totale (€)";
            this.totaleDoc.MinimumWidth = 70;
            this.totaleDoc.Name = "totaleDoc";
            this.totaleDoc.ReadOnly = true;
            this.totaleDoc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.totaleDoc.Width = 70;
            // 
            // dataPagamento
            // 
            this.dataPagamento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.NullValue = null;
            this.dataPagamento.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataPagamento.FillWeight = 65.86581F;
            this.dataPagamento.HeaderText = "Data pag.";
            this.dataPagamento.MinimumWidth = 80;
            this.dataPagamento.Name = "dataPagamento";
            this.dataPagamento.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataPagamento.Width = 80;
            // 
            // pagato
            // 
            this.pagato.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.NullValue = false;
            this.pagato.DefaultCellStyle = dataGridViewCellStyle9;
            this.pagato.FillWeight = 65.86581F;
            this.pagato.HeaderText = "P";
            this.pagato.MinimumWidth = 20;
            this.pagato.Name = "pagato";
            this.pagato.Width = 20;
            // 
            // note
            // 
            this.note.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            this.note.DefaultCellStyle = dataGridViewCellStyle10;
            this.note.FillWeight = 65.86581F;
            this.note.HeaderText = "Note";
            this.note.Name = "note";
            this.note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // modify
            // 
            this.modify.HeaderText = "Modificata";
            this.modify.Name = "modify";
            this.modify.Visible = false;
            // 
            // delete
            // 
            this.delete.HeaderText = "Eliminata";
            this.delete.Name = "delete";
            this.delete.Visible = false;
            // 
            // totaleIva
            // 
            this.totaleIva.HeaderText = "Tot. Iva €";
            this.totaleIva.Name = "totaleIva";
            this.totaleIva.Visible = false;
            // 
            // pagati
            // 
            this.pagati.HeaderText = "pagati";
            this.pagati.Name = "pagati";
            this.pagati.Visible = false;
            // 
            // pagatiIva
            // 
            this.pagatiIva.HeaderText = "pagatiIva";
            this.pagatiIva.Name = "pagatiIva";
            this.pagatiIva.Visible = false;
            // 
            // nonPagati
            // 
            this.nonPagati.HeaderText = "nonPagati";
            this.nonPagati.Name = "nonPagati";
            this.nonPagati.Visible = false;
            // 
            // nonPagatiIva
            // 
            this.nonPagatiIva.HeaderText = "nonPagatiIva";
            this.nonPagatiIva.Name = "nonPagatiIva";
            this.nonPagatiIva.Visible = false;
            // 
            // tuttiRButton
            // 
            this.tuttiRButton.AutoSize = true;
            this.tuttiRButton.Checked = true;
            this.tuttiRButton.Location = new System.Drawing.Point(17, 60);
            this.tuttiRButton.Margin = new System.Windows.Forms.Padding(22, 3, 3, 3);
            this.tuttiRButton.Name = "tuttiRButton";
            this.tuttiRButton.Size = new System.Drawing.Size(46, 17);
            this.tuttiRButton.TabIndex = 2;
            this.tuttiRButton.TabStop = true;
            this.tuttiRButton.Text = "Tutti";
            this.tuttiRButton.UseVisualStyleBackColor = true;
            this.tuttiRButton.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // bambiniRButton
            // 
            this.bambiniRButton.AutoSize = true;
            this.bambiniRButton.Location = new System.Drawing.Point(17, 83);
            this.bambiniRButton.Margin = new System.Windows.Forms.Padding(22, 3, 3, 3);
            this.bambiniRButton.Name = "bambiniRButton";
            this.bambiniRButton.Size = new System.Drawing.Size(62, 17);
            this.bambiniRButton.TabIndex = 3;
            this.bambiniRButton.Text = "Bambini";
            this.bambiniRButton.UseVisualStyleBackColor = true;
            this.bambiniRButton.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // clientiRButton
            // 
            this.clientiRButton.AutoSize = true;
            this.clientiRButton.Location = new System.Drawing.Point(17, 106);
            this.clientiRButton.Margin = new System.Windows.Forms.Padding(22, 3, 3, 3);
            this.clientiRButton.Name = "clientiRButton";
            this.clientiRButton.Size = new System.Drawing.Size(72, 17);
            this.clientiRButton.TabIndex = 4;
            this.clientiRButton.Text = "Altri clienti";
            this.clientiRButton.UseVisualStyleBackColor = true;
            this.clientiRButton.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // nonPagatiRButton
            // 
            this.nonPagatiRButton.AutoSize = true;
            this.nonPagatiRButton.Location = new System.Drawing.Point(17, 129);
            this.nonPagatiRButton.Margin = new System.Windows.Forms.Padding(22, 3, 3, 3);
            this.nonPagatiRButton.Name = "nonPagatiRButton";
            this.nonPagatiRButton.Size = new System.Drawing.Size(77, 17);
            this.nonPagatiRButton.TabIndex = 5;
            this.nonPagatiRButton.Text = "Non pagati";
            this.nonPagatiRButton.UseVisualStyleBackColor = true;
            this.nonPagatiRButton.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // ricercaAvanzataRButton
            // 
            this.ricercaAvanzataRButton.AutoSize = true;
            this.ricercaAvanzataRButton.Location = new System.Drawing.Point(17, 152);
            this.ricercaAvanzataRButton.Margin = new System.Windows.Forms.Padding(22, 3, 3, 3);
            this.ricercaAvanzataRButton.Name = "ricercaAvanzataRButton";
            this.ricercaAvanzataRButton.Size = new System.Drawing.Size(109, 17);
            this.ricercaAvanzataRButton.TabIndex = 6;
            this.ricercaAvanzataRButton.Text = "Ricerca avanzata";
            this.ricercaAvanzataRButton.UseVisualStyleBackColor = true;
            this.ricercaAvanzataRButton.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // searchGBox
            // 
            this.searchGBox.Controls.Add(this.RAintestatarioButton);
            this.searchGBox.Controls.Add(this.aggiungiIntestatarioButton);
            this.searchGBox.Controls.Add(this.RAbambinoButton);
            this.searchGBox.Controls.Add(this.aggiungiBambinoButton);
            this.searchGBox.Controls.Add(this.RAmetodoPagBox);
            this.searchGBox.Controls.Add(this.RAmetodoPagCBox);
            this.searchGBox.Controls.Add(this.RAnonPagatiCBox);
            this.searchGBox.Controls.Add(this.RAintestatarioCBox);
            this.searchGBox.Controls.Add(this.RAbambinoCBox);
            this.searchGBox.Controls.Add(this.RAnumeroTBox);
            this.searchGBox.Controls.Add(this.RAnumeroCBox);
            this.searchGBox.Enabled = false;
            this.searchGBox.Location = new System.Drawing.Point(6, 155);
            this.searchGBox.Margin = new System.Windows.Forms.Padding(10, 5, 5, 5);
            this.searchGBox.Name = "searchGBox";
            this.searchGBox.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.searchGBox.Size = new System.Drawing.Size(199, 243);
            this.searchGBox.TabIndex = 7;
            this.searchGBox.TabStop = false;
            this.searchGBox.Text = "        ";
            // 
            // RAintestatarioButton
            // 
            this.RAintestatarioButton.AutoEllipsis = true;
            this.RAintestatarioButton.Enabled = false;
            this.RAintestatarioButton.Location = new System.Drawing.Point(28, 126);
            this.RAintestatarioButton.Name = "RAintestatarioButton";
            this.RAintestatarioButton.Size = new System.Drawing.Size(125, 22);
            this.RAintestatarioButton.TabIndex = 131;
            this.RAintestatarioButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RAintestatarioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RAintestatarioButton.UseVisualStyleBackColor = true;
            this.RAintestatarioButton.Click += new System.EventHandler(this.cliente_Click);
            // 
            // aggiungiIntestatarioButton
            // 
            this.aggiungiIntestatarioButton.AutoSize = true;
            this.aggiungiIntestatarioButton.Enabled = false;
            this.aggiungiIntestatarioButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiIntestatarioButton.Image")));
            this.aggiungiIntestatarioButton.Location = new System.Drawing.Point(159, 126);
            this.aggiungiIntestatarioButton.Name = "aggiungiIntestatarioButton";
            this.aggiungiIntestatarioButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiIntestatarioButton.TabIndex = 132;
            this.aggiungiIntestatarioButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiIntestatarioButton.UseVisualStyleBackColor = true;
            this.aggiungiIntestatarioButton.Click += new System.EventHandler(this.aggiungiClienteButton_Click);
            // 
            // RAbambinoButton
            // 
            this.RAbambinoButton.AutoEllipsis = true;
            this.RAbambinoButton.Enabled = false;
            this.RAbambinoButton.Location = new System.Drawing.Point(28, 74);
            this.RAbambinoButton.Name = "RAbambinoButton";
            this.RAbambinoButton.Size = new System.Drawing.Size(125, 22);
            this.RAbambinoButton.TabIndex = 129;
            this.RAbambinoButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RAbambinoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RAbambinoButton.UseVisualStyleBackColor = true;
            this.RAbambinoButton.Click += new System.EventHandler(this.RAbambinoButton_Click);
            // 
            // aggiungiBambinoButton
            // 
            this.aggiungiBambinoButton.AutoSize = true;
            this.aggiungiBambinoButton.Enabled = false;
            this.aggiungiBambinoButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiBambinoButton.Image")));
            this.aggiungiBambinoButton.Location = new System.Drawing.Point(159, 74);
            this.aggiungiBambinoButton.Name = "aggiungiBambinoButton";
            this.aggiungiBambinoButton.Size = new System.Drawing.Size(22, 22);
            this.aggiungiBambinoButton.TabIndex = 130;
            this.aggiungiBambinoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aggiungiBambinoButton.UseVisualStyleBackColor = true;
            this.aggiungiBambinoButton.Click += new System.EventHandler(this.aggiungiBambinoButton_Click);
            // 
            // RAmetodoPagBox
            // 
            this.RAmetodoPagBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RAmetodoPagBox.Location = new System.Drawing.Point(28, 207);
            this.RAmetodoPagBox.Name = "RAmetodoPagBox";
            this.RAmetodoPagBox.Size = new System.Drawing.Size(153, 21);
            this.RAmetodoPagBox.TabIndex = 128;
            this.RAmetodoPagBox.SelectedIndexChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            this.RAmetodoPagBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // RAmetodoPagCBox
            // 
            this.RAmetodoPagCBox.AutoSize = true;
            this.RAmetodoPagCBox.Location = new System.Drawing.Point(7, 184);
            this.RAmetodoPagCBox.Name = "RAmetodoPagCBox";
            this.RAmetodoPagCBox.Size = new System.Drawing.Size(132, 17);
            this.RAmetodoPagCBox.TabIndex = 24;
            this.RAmetodoPagCBox.Text = "Metodo di pagamento:";
            this.RAmetodoPagCBox.UseVisualStyleBackColor = true;
            this.RAmetodoPagCBox.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // RAnonPagatiCBox
            // 
            this.RAnonPagatiCBox.AutoSize = true;
            this.RAnonPagatiCBox.Location = new System.Drawing.Point(7, 158);
            this.RAnonPagatiCBox.Name = "RAnonPagatiCBox";
            this.RAnonPagatiCBox.Size = new System.Drawing.Size(78, 17);
            this.RAnonPagatiCBox.TabIndex = 19;
            this.RAnonPagatiCBox.Text = "Non pagati";
            this.RAnonPagatiCBox.UseVisualStyleBackColor = true;
            this.RAnonPagatiCBox.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // RAintestatarioCBox
            // 
            this.RAintestatarioCBox.AutoSize = true;
            this.RAintestatarioCBox.Location = new System.Drawing.Point(7, 104);
            this.RAintestatarioCBox.Name = "RAintestatarioCBox";
            this.RAintestatarioCBox.Size = new System.Drawing.Size(84, 17);
            this.RAintestatarioCBox.TabIndex = 17;
            this.RAintestatarioCBox.Text = "Altro cliente:";
            this.RAintestatarioCBox.UseVisualStyleBackColor = true;
            this.RAintestatarioCBox.CheckedChanged += new System.EventHandler(this.RAclienteCBox_CheckedChanged);
            // 
            // RAbambinoCBox
            // 
            this.RAbambinoCBox.AutoSize = true;
            this.RAbambinoCBox.Location = new System.Drawing.Point(7, 52);
            this.RAbambinoCBox.Name = "RAbambinoCBox";
            this.RAbambinoCBox.Size = new System.Drawing.Size(70, 17);
            this.RAbambinoCBox.TabIndex = 9;
            this.RAbambinoCBox.Text = "Bambino:";
            this.RAbambinoCBox.UseVisualStyleBackColor = true;
            this.RAbambinoCBox.CheckedChanged += new System.EventHandler(this.RAbambinoCBox_CheckedChanged);
            // 
            // RAnumeroTBox
            // 
            this.RAnumeroTBox.Enabled = false;
            this.RAnumeroTBox.Location = new System.Drawing.Point(81, 24);
            this.RAnumeroTBox.Name = "RAnumeroTBox";
            this.RAnumeroTBox.Size = new System.Drawing.Size(100, 20);
            this.RAnumeroTBox.TabIndex = 2;
            this.RAnumeroTBox.TextChangedDelayTimer = 900;
            this.RAnumeroTBox.TextChangedDelay += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // RAnumeroCBox
            // 
            this.RAnumeroCBox.AutoSize = true;
            this.RAnumeroCBox.Location = new System.Drawing.Point(7, 26);
            this.RAnumeroCBox.Name = "RAnumeroCBox";
            this.RAnumeroCBox.Size = new System.Drawing.Size(66, 17);
            this.RAnumeroCBox.TabIndex = 1;
            this.RAnumeroCBox.Text = "Numero:";
            this.RAnumeroCBox.UseVisualStyleBackColor = true;
            this.RAnumeroCBox.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // separatorLabel
            // 
            this.separatorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.separatorLabel.BackColor = System.Drawing.Color.LightGray;
            this.separatorLabel.Location = new System.Drawing.Point(216, 0);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new System.Drawing.Size(1, 510);
            this.separatorLabel.TabIndex = 178;
            // 
            // panelTotali
            // 
            this.panelTotali.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTotali.Controls.Add(this.label4);
            this.panelTotali.Controls.Add(this.totalePagatiTBox);
            this.panelTotali.Controls.Add(this.totaleIvaLabel);
            this.panelTotali.Controls.Add(this.totaleNonPagatiTBox);
            this.panelTotali.Controls.Add(this.label2);
            this.panelTotali.Controls.Add(this.totaleTBox);
            this.panelTotali.Location = new System.Drawing.Point(227, 476);
            this.panelTotali.Name = "panelTotali";
            this.panelTotali.Size = new System.Drawing.Size(697, 29);
            this.panelTotali.TabIndex = 226;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 177;
            this.label4.Text = "Pagati:";
            // 
            // totalePagatiTBox
            // 
            this.totalePagatiTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.totalePagatiTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totalePagatiTBox.Location = new System.Drawing.Point(49, 5);
            this.totalePagatiTBox.Name = "totalePagatiTBox";
            this.totalePagatiTBox.ReadOnly = true;
            this.totalePagatiTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totalePagatiTBox.Size = new System.Drawing.Size(80, 20);
            this.totalePagatiTBox.TabIndex = 176;
            // 
            // totaleIvaLabel
            // 
            this.totaleIvaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.totaleIvaLabel.AutoSize = true;
            this.totaleIvaLabel.Location = new System.Drawing.Point(143, 8);
            this.totaleIvaLabel.Name = "totaleIvaLabel";
            this.totaleIvaLabel.Size = new System.Drawing.Size(62, 13);
            this.totaleIvaLabel.TabIndex = 175;
            this.totaleIvaLabel.Text = "Non pagati:";
            // 
            // totaleNonPagatiTBox
            // 
            this.totaleNonPagatiTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.totaleNonPagatiTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totaleNonPagatiTBox.Location = new System.Drawing.Point(211, 5);
            this.totaleNonPagatiTBox.Name = "totaleNonPagatiTBox";
            this.totaleNonPagatiTBox.ReadOnly = true;
            this.totaleNonPagatiTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totaleNonPagatiTBox.Size = new System.Drawing.Size(80, 20);
            this.totaleNonPagatiTBox.TabIndex = 174;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(457, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 13);
            this.label2.TabIndex = 173;
            this.label2.Text = "Totale documenti:";
            // 
            // totaleTBox
            // 
            this.totaleTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.totaleTBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totaleTBox.Location = new System.Drawing.Point(572, 5);
            this.totaleTBox.Name = "totaleTBox";
            this.totaleTBox.ReadOnly = true;
            this.totaleTBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.totaleTBox.Size = new System.Drawing.Size(121, 20);
            this.totaleTBox.TabIndex = 172;
            // 
            // dalNascondiLabel
            // 
            this.dalNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.dalNascondiLabel.Location = new System.Drawing.Point(566, 13);
            this.dalNascondiLabel.Name = "dalNascondiLabel";
            this.dalNascondiLabel.Size = new System.Drawing.Size(95, 16);
            this.dalNascondiLabel.TabIndex = 234;
            // 
            // alNascondiLabel
            // 
            this.alNascondiLabel.BackColor = System.Drawing.SystemColors.Control;
            this.alNascondiLabel.Location = new System.Drawing.Point(697, 13);
            this.alNascondiLabel.Name = "alNascondiLabel";
            this.alNascondiLabel.Size = new System.Drawing.Size(95, 16);
            this.alNascondiLabel.TabIndex = 233;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(672, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 232;
            this.label3.Text = "al";
            // 
            // alDTPicker
            // 
            this.alDTPicker.Enabled = false;
            this.alDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.alDTPicker.Location = new System.Drawing.Point(695, 11);
            this.alDTPicker.Name = "alDTPicker";
            this.alDTPicker.Size = new System.Drawing.Size(99, 20);
            this.alDTPicker.TabIndex = 231;
            this.alDTPicker.ValueChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // dalDTPicker
            // 
            this.dalDTPicker.Enabled = false;
            this.dalDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dalDTPicker.Location = new System.Drawing.Point(564, 11);
            this.dalDTPicker.Name = "dalDTPicker";
            this.dalDTPicker.Size = new System.Drawing.Size(99, 20);
            this.dalDTPicker.TabIndex = 230;
            this.dalDTPicker.ValueChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // dalAlRButton
            // 
            this.dalAlRButton.AutoSize = true;
            this.dalAlRButton.Location = new System.Drawing.Point(517, 11);
            this.dalAlRButton.Name = "dalAlRButton";
            this.dalAlRButton.Size = new System.Drawing.Size(41, 17);
            this.dalAlRButton.TabIndex = 229;
            this.dalAlRButton.TabStop = true;
            this.dalAlRButton.Text = "Dal";
            this.dalAlRButton.UseVisualStyleBackColor = true;
            this.dalAlRButton.CheckedChanged += new System.EventHandler(this.dalAlRButton_CheckedChanged);
            // 
            // periodoRButton
            // 
            this.periodoRButton.AutoSize = true;
            this.periodoRButton.Checked = true;
            this.periodoRButton.Location = new System.Drawing.Point(233, 11);
            this.periodoRButton.Name = "periodoRButton";
            this.periodoRButton.Size = new System.Drawing.Size(74, 17);
            this.periodoRButton.TabIndex = 228;
            this.periodoRButton.TabStop = true;
            this.periodoRButton.Text = "Visualizza:";
            this.periodoRButton.UseVisualStyleBackColor = true;
            this.periodoRButton.CheckedChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            // 
            // periodoComboBox
            // 
            this.periodoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodoComboBox.FormattingEnabled = true;
            this.periodoComboBox.Items.AddRange(new object[] {
            "Elenco completo",
            "Ultimo anno",
            "Ultimo trimestre"});
            this.periodoComboBox.Location = new System.Drawing.Point(309, 10);
            this.periodoComboBox.Name = "periodoComboBox";
            this.periodoComboBox.Size = new System.Drawing.Size(170, 21);
            this.periodoComboBox.TabIndex = 227;
            this.periodoComboBox.SelectedIndexChanged += new System.EventHandler(this.searchRButton_CheckedChanged);
            this.periodoComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label18.Location = new System.Drawing.Point(32, 18);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(59, 18);
            this.label18.TabIndex = 146;
            this.label18.Text = "Ricerca";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::InfoNido_Admin.Properties.Resources.Lente_smallp;
            this.pictureBox1.Location = new System.Drawing.Point(13, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 18);
            this.pictureBox1.TabIndex = 235;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.tuttiRButton);
            this.panel1.Controls.Add(this.bambiniRButton);
            this.panel1.Controls.Add(this.clientiRButton);
            this.panel1.Controls.Add(this.nonPagatiRButton);
            this.panel1.Controls.Add(this.ricercaAvanzataRButton);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.searchGBox);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(211, 510);
            this.panel1.TabIndex = 236;
            // 
            // docFiscaliSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dalNascondiLabel);
            this.Controls.Add(this.alNascondiLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.alDTPicker);
            this.Controls.Add(this.dalDTPicker);
            this.Controls.Add(this.dalAlRButton);
            this.Controls.Add(this.periodoRButton);
            this.Controls.Add(this.periodoComboBox);
            this.Controls.Add(this.panelTotali);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.numPagatiLabel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numDocLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.docFiscaliDGView);
            this.Name = "docFiscaliSearch";
            this.Size = new System.Drawing.Size(930, 510);
            ((System.ComponentModel.ISupportInitialize)(this.docFiscaliDGView)).EndInit();
            this.searchGBox.ResumeLayout(false);
            this.searchGBox.PerformLayout();
            this.panelTotali.ResumeLayout(false);
            this.panelTotali.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView docFiscaliDGView;
        private System.Windows.Forms.RadioButton tuttiRButton;
        private System.Windows.Forms.RadioButton bambiniRButton;
        private System.Windows.Forms.RadioButton clientiRButton;
        private System.Windows.Forms.RadioButton nonPagatiRButton;
        private System.Windows.Forms.RadioButton ricercaAvanzataRButton;
        private System.Windows.Forms.GroupBox searchGBox;
        private InfoAsiloComponents.SearchTextBox RAnumeroTBox;
        private System.Windows.Forms.CheckBox RAnumeroCBox;
        private System.Windows.Forms.CheckBox RAbambinoCBox;
        private System.Windows.Forms.CheckBox RAintestatarioCBox;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.CheckBox RAnonPagatiCBox;
        private System.Windows.Forms.CheckBox RAmetodoPagCBox;
        private System.Windows.Forms.ComboBox RAmetodoPagBox;
        private System.Windows.Forms.Label numDocLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label numPagatiLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.Panel panelTotali;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox totalePagatiTBox;
        private System.Windows.Forms.Label totaleIvaLabel;
        private System.Windows.Forms.TextBox totaleNonPagatiTBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox totaleTBox;
        private System.Windows.Forms.Label dalNascondiLabel;
        private System.Windows.Forms.Label alNascondiLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker alDTPicker;
        private System.Windows.Forms.DateTimePicker dalDTPicker;
        private System.Windows.Forms.RadioButton dalAlRButton;
        private System.Windows.Forms.RadioButton periodoRButton;
        private System.Windows.Forms.ComboBox periodoComboBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button RAintestatarioButton;
        private System.Windows.Forms.Button aggiungiIntestatarioButton;
        private System.Windows.Forms.Button RAbambinoButton;
        private System.Windows.Forms.Button aggiungiBambinoButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn data;
        private System.Windows.Forms.DataGridViewTextBoxColumn numero;
        private System.Windows.Forms.DataGridViewTextBoxColumn bambino;
        private System.Windows.Forms.DataGridViewTextBoxColumn intestatari;
        private System.Windows.Forms.DataGridViewTextBoxColumn imponibile;
        private System.Windows.Forms.DataGridViewTextBoxColumn totaleDoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataPagamento;
        private System.Windows.Forms.DataGridViewCheckBoxColumn pagato;
        private System.Windows.Forms.DataGridViewTextBoxColumn note;
        private System.Windows.Forms.DataGridViewCheckBoxColumn modify;
        private System.Windows.Forms.DataGridViewCheckBoxColumn delete;
        private System.Windows.Forms.DataGridViewTextBoxColumn totaleIva;
        private System.Windows.Forms.DataGridViewTextBoxColumn pagati;
        private System.Windows.Forms.DataGridViewTextBoxColumn pagatiIva;
        private System.Windows.Forms.DataGridViewTextBoxColumn nonPagati;
        private System.Windows.Forms.DataGridViewTextBoxColumn nonPagatiIva;
        private System.Windows.Forms.Panel panel1;
    }
}
