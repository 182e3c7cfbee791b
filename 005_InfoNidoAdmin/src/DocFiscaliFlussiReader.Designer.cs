namespace InfoNido_Admin
{
    partial class DocFiscaliFlussiReader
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.message = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titoloLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.selezioneFlussoGBox = new System.Windows.Forms.GroupBox();
            this.fileTBox = new System.Windows.Forms.TextBox();
            this.apriButton = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.datiFlussoGBox = new System.Windows.Forms.GroupBox();
            this.infoFlussoTBox = new System.Windows.Forms.TextBox();
            this.listaMAvGBox = new System.Windows.Forms.GroupBox();
            this.dispMAvDGView = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bambino = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.esito = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eliminaButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.codiceMAv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pagato = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataPagamento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importoMAv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errori = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.countErroriLabel = new System.Windows.Forms.Label();
            this.countDispMAvLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.erroriTBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.esitoGBox = new System.Windows.Forms.GroupBox();
            this.esitoErroriTBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.esitoTBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.emptyGBox = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.avantiButton = new System.Windows.Forms.Button();
            this.indietroButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel.SuspendLayout();
            this.selezioneFlussoGBox.SuspendLayout();
            this.datiFlussoGBox.SuspendLayout();
            this.listaMAvGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dispMAvDGView)).BeginInit();
            this.esitoGBox.SuspendLayout();
            this.emptyGBox.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.message.Location = new System.Drawing.Point(96, 45);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(490, 39);
            this.message.TabIndex = 78;
            this.message.Text = "Questa procedura consente di leggere un flusso di ritorno di disposizioni" +
    " e riporta l\'esito dei pagamenti effettuati dai clienti nella relativa scheda" +
    ".";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::InfoNido_Admin.Properties.Resources.FlussiReader;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(77, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 76;
            this.pictureBox1.TabStop = false;
            // 
            // titoloLabel
            // 
            this.titoloLabel.AutoSize = true;
            this.titoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titoloLabel.Location = new System.Drawing.Point(95, 12);
            this.titoloLabel.Name = "titoloLabel";
            this.titoloLabel.Size = new System.Drawing.Size(219, 20);
            this.titoloLabel.TabIndex = 77;
            this.titoloLabel.Text = "Lettura dei flussi di ritorno";
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Controls.Add(this.selezioneFlussoGBox);
            this.flowLayoutPanel.Controls.Add(this.datiFlussoGBox);
            this.flowLayoutPanel.Controls.Add(this.listaMAvGBox);
            this.flowLayoutPanel.Controls.Add(this.esitoGBox);
            this.flowLayoutPanel.Controls.Add(this.emptyGBox);
            this.flowLayoutPanel.Location = new System.Drawing.Point(9, 104);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(581, 408);
            this.flowLayoutPanel.TabIndex = 81;
            // 
            // selezioneFlussoGBox
            // 
            this.selezioneFlussoGBox.Controls.Add(this.fileTBox);
            this.selezioneFlussoGBox.Controls.Add(this.apriButton);
            this.selezioneFlussoGBox.Controls.Add(this.label16);
            this.selezioneFlussoGBox.Location = new System.Drawing.Point(3, 3);
            this.selezioneFlussoGBox.Name = "selezioneFlussoGBox";
            this.selezioneFlussoGBox.Size = new System.Drawing.Size(575, 66);
            this.selezioneFlussoGBox.TabIndex = 1;
            this.selezioneFlussoGBox.TabStop = false;
            this.selezioneFlussoGBox.Text = " Caricamento file del flusso di ritorno";
            // 
            // fileTBox
            // 
            this.fileTBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.fileTBox.Location = new System.Drawing.Point(78, 29);
            this.fileTBox.Name = "fileTBox";
            this.fileTBox.ReadOnly = true;
            this.fileTBox.Size = new System.Drawing.Size(347, 20);
            this.fileTBox.TabIndex = 12;
            // 
            // apriButton
            // 
            this.apriButton.AutoSize = true;
            this.apriButton.Image = global::InfoNido_Admin.Properties.Resources.Lente_Documento_small;
            this.apriButton.Location = new System.Drawing.Point(465, 23);
            this.apriButton.Name = "apriButton";
            this.apriButton.Size = new System.Drawing.Size(88, 30);
            this.apriButton.TabIndex = 1;
            this.apriButton.Text = "Apri...";
            this.apriButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.apriButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.apriButton.UseVisualStyleBackColor = true;
            this.apriButton.Click += new System.EventHandler(this.apriButton_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Location = new System.Drawing.Point(18, 32);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(26, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "File:";
            // 
            // datiFlussoGBox
            // 
            this.datiFlussoGBox.Controls.Add(this.infoFlussoTBox);
            this.datiFlussoGBox.Location = new System.Drawing.Point(3, 75);
            this.datiFlussoGBox.Name = "datiFlussoGBox";
            this.datiFlussoGBox.Size = new System.Drawing.Size(575, 327);
            this.datiFlussoGBox.TabIndex = 2;
            this.datiFlussoGBox.TabStop = false;
            this.datiFlussoGBox.Text = " Informazioni sul file selezionato ";
            // 
            // infoFlussoTBox
            // 
            this.infoFlussoTBox.BackColor = System.Drawing.Color.White;
            this.infoFlussoTBox.Location = new System.Drawing.Point(11, 24);
            this.infoFlussoTBox.Multiline = true;
            this.infoFlussoTBox.Name = "infoFlussoTBox";
            this.infoFlussoTBox.ReadOnly = true;
            this.infoFlussoTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.infoFlussoTBox.Size = new System.Drawing.Size(553, 291);
            this.infoFlussoTBox.TabIndex = 2;
            // 
            // listaMAvGBox
            // 
            this.listaMAvGBox.Controls.Add(this.dispMAvDGView);
            this.listaMAvGBox.Controls.Add(this.label10);
            this.listaMAvGBox.Controls.Add(this.countErroriLabel);
            this.listaMAvGBox.Controls.Add(this.countDispMAvLabel);
            this.listaMAvGBox.Controls.Add(this.label9);
            this.listaMAvGBox.Controls.Add(this.erroriTBox);
            this.listaMAvGBox.Controls.Add(this.label7);
            this.listaMAvGBox.Controls.Add(this.label5);
            this.listaMAvGBox.Location = new System.Drawing.Point(3, 408);
            this.listaMAvGBox.Name = "listaMAvGBox";
            this.listaMAvGBox.Padding = new System.Windows.Forms.Padding(8);
            this.listaMAvGBox.Size = new System.Drawing.Size(575, 399);
            this.listaMAvGBox.TabIndex = 3;
            this.listaMAvGBox.TabStop = false;
            this.listaMAvGBox.Text = " Lista disposizioni MAv ";
            // 
            // dispMAvDGView
            // 
            this.dispMAvDGView.AllowUserToAddRows = false;
            this.dispMAvDGView.AllowUserToDeleteRows = false;
            this.dispMAvDGView.AllowUserToResizeRows = false;
            this.dispMAvDGView.BackgroundColor = System.Drawing.Color.White;
            this.dispMAvDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dispMAvDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dispMAvDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.tipo,
            this.data,
            this.numero,
            this.bambino,
            this.totale,
            this.esito,
            this.eliminaButtonColumn,
            this.codiceMAv,
            this.pagato,
            this.dataPagamento,
            this.importoMAv,
            this.errori});
            this.dispMAvDGView.Location = new System.Drawing.Point(11, 40);
            this.dispMAvDGView.MultiSelect = false;
            this.dispMAvDGView.Name = "dispMAvDGView";
            this.dispMAvDGView.ReadOnly = true;
            this.dispMAvDGView.RowHeadersVisible = false;
            this.dispMAvDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dispMAvDGView.Size = new System.Drawing.Size(553, 225);
            this.dispMAvDGView.TabIndex = 1;
            this.dispMAvDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dispMAvDGView_CellClick);
            this.dispMAvDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dispMAvDGView_CellPainting);
            this.dispMAvDGView.SelectionChanged += new System.EventHandler(this.dispMAvDGView_SelectionChanged);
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
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.tipo.DefaultCellStyle = dataGridViewCellStyle1;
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
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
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
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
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
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.bambino.DefaultCellStyle = dataGridViewCellStyle4;
            this.bambino.FillWeight = 50F;
            this.bambino.HeaderText = "Bambino (Cliente)";
            this.bambino.Name = "bambino";
            this.bambino.ReadOnly = true;
            this.bambino.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // totale
            // 
            this.totale.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            this.totale.DefaultCellStyle = dataGridViewCellStyle5;
            this.totale.FillWeight = 65.86581F;
            this.totale.HeaderText = "Totale (€)";
            this.totale.MinimumWidth = 70;
            this.totale.Name = "totale";
            this.totale.ReadOnly = true;
            this.totale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.totale.Width = 70;
            // 
            // esito
            // 
            this.esito.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.esito.HeaderText = "Esito disposiz.";
            this.esito.MinimumWidth = 90;
            this.esito.Name = "esito";
            this.esito.ReadOnly = true;
            this.esito.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.esito.Width = 90;
            // 
            // eliminaButtonColumn
            // 
            this.eliminaButtonColumn.HeaderText = "";
            this.eliminaButtonColumn.MinimumWidth = 22;
            this.eliminaButtonColumn.Name = "eliminaButtonColumn";
            this.eliminaButtonColumn.ReadOnly = true;
            this.eliminaButtonColumn.Width = 22;
            // 
            // codiceMAv
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            this.codiceMAv.DefaultCellStyle = dataGridViewCellStyle6;
            this.codiceMAv.HeaderText = "Codice MAv";
            this.codiceMAv.Name = "codiceMAv";
            this.codiceMAv.ReadOnly = true;
            this.codiceMAv.Visible = false;
            // 
            // pagato
            // 
            this.pagato.HeaderText = "P";
            this.pagato.Name = "pagato";
            this.pagato.ReadOnly = true;
            this.pagato.Visible = false;
            // 
            // dataPagamento
            // 
            this.dataPagamento.HeaderText = "Data pagamento";
            this.dataPagamento.Name = "dataPagamento";
            this.dataPagamento.ReadOnly = true;
            this.dataPagamento.Visible = false;
            // 
            // importoMAv
            // 
            this.importoMAv.HeaderText = "Importo MAv";
            this.importoMAv.Name = "importoMAv";
            this.importoMAv.ReadOnly = true;
            this.importoMAv.Visible = false;
            // 
            // errori
            // 
            this.errori.HeaderText = "Errori";
            this.errori.Name = "errori";
            this.errori.ReadOnly = true;
            this.errori.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Location = new System.Drawing.Point(414, 274);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(116, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "Totale MAv con avvisi:";
            // 
            // countErroriLabel
            // 
            this.countErroriLabel.AutoEllipsis = true;
            this.countErroriLabel.ForeColor = System.Drawing.Color.DimGray;
            this.countErroriLabel.Location = new System.Drawing.Point(531, 274);
            this.countErroriLabel.Name = "countErroriLabel";
            this.countErroriLabel.Size = new System.Drawing.Size(33, 13);
            this.countErroriLabel.TabIndex = 8;
            this.countErroriLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // countDispMAvLabel
            // 
            this.countDispMAvLabel.AutoEllipsis = true;
            this.countDispMAvLabel.ForeColor = System.Drawing.Color.DimGray;
            this.countDispMAvLabel.Location = new System.Drawing.Point(531, 21);
            this.countDispMAvLabel.Name = "countDispMAvLabel";
            this.countDispMAvLabel.Size = new System.Drawing.Size(33, 13);
            this.countDispMAvLabel.TabIndex = 7;
            this.countDispMAvLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.DimGray;
            this.label9.Location = new System.Drawing.Point(465, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Totale MAv:";
            // 
            // erroriTBox
            // 
            this.erroriTBox.BackColor = System.Drawing.Color.White;
            this.erroriTBox.Location = new System.Drawing.Point(11, 293);
            this.erroriTBox.Multiline = true;
            this.erroriTBox.Name = "erroriTBox";
            this.erroriTBox.ReadOnly = true;
            this.erroriTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.erroriTBox.Size = new System.Drawing.Size(553, 95);
            this.erroriTBox.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(11, 274);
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
            this.label5.Size = new System.Drawing.Size(375, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Elenco delle disposizioni MAv incluse nel flusso di ritorno e esito dei pagament" +
    "i";
            // 
            // esitoGBox
            // 
            this.esitoGBox.Controls.Add(this.esitoErroriTBox);
            this.esitoGBox.Controls.Add(this.label6);
            this.esitoGBox.Controls.Add(this.esitoTBox);
            this.esitoGBox.Controls.Add(this.label8);
            this.esitoGBox.Location = new System.Drawing.Point(3, 813);
            this.esitoGBox.Name = "esitoGBox";
            this.esitoGBox.Padding = new System.Windows.Forms.Padding(8);
            this.esitoGBox.Size = new System.Drawing.Size(575, 402);
            this.esitoGBox.TabIndex = 4;
            this.esitoGBox.TabStop = false;
            this.esitoGBox.Text = " Esito importazione ";
            // 
            // esitoErroriTBox
            // 
            this.esitoErroriTBox.BackColor = System.Drawing.Color.White;
            this.esitoErroriTBox.Location = new System.Drawing.Point(11, 294);
            this.esitoErroriTBox.Multiline = true;
            this.esitoErroriTBox.Name = "esitoErroriTBox";
            this.esitoErroriTBox.ReadOnly = true;
            this.esitoErroriTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.esitoErroriTBox.Size = new System.Drawing.Size(553, 97);
            this.esitoErroriTBox.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(11, 275);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Avvisi di errore";
            // 
            // esitoTBox
            // 
            this.esitoTBox.BackColor = System.Drawing.Color.White;
            this.esitoTBox.Location = new System.Drawing.Point(11, 40);
            this.esitoTBox.Multiline = true;
            this.esitoTBox.Name = "esitoTBox";
            this.esitoTBox.ReadOnly = true;
            this.esitoTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.esitoTBox.Size = new System.Drawing.Size(553, 224);
            this.esitoTBox.TabIndex = 1;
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
            this.emptyGBox.Location = new System.Drawing.Point(3, 1221);
            this.emptyGBox.Name = "emptyGBox";
            this.emptyGBox.Size = new System.Drawing.Size(575, 327);
            this.emptyGBox.TabIndex = 100;
            this.emptyGBox.TabStop = false;
            this.emptyGBox.Text = " Informazioni sul file selezionato ";
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.Color.DimGray;
            this.label17.Location = new System.Drawing.Point(11, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(542, 17);
            this.label17.TabIndex = 4;
            this.label17.Text = "Selezionare il file del flusso di ritorno da importare.";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel2.Controls.Add(this.avantiButton);
            this.flowLayoutPanel2.Controls.Add(this.indietroButton);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(12, 518);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(577, 40);
            this.flowLayoutPanel2.TabIndex = 20;
            // 
            // avantiButton
            // 
            this.avantiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.avantiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.avantiButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.avantiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.avantiButton.Location = new System.Drawing.Point(486, 3);
            this.avantiButton.Name = "avantiButton";
            this.avantiButton.Padding = new System.Windows.Forms.Padding(2);
            this.avantiButton.Size = new System.Drawing.Size(88, 34);
            this.avantiButton.TabIndex = 1;
            this.avantiButton.Text = "Avanti";
            this.avantiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.avantiButton.UseVisualStyleBackColor = true;
            this.avantiButton.Click += new System.EventHandler(this.avantiButton_Click);
            // 
            // indietroButton
            // 
            this.indietroButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.indietroButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.indietroButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.indietroButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.indietroButton.Location = new System.Drawing.Point(392, 3);
            this.indietroButton.Name = "indietroButton";
            this.indietroButton.Padding = new System.Windows.Forms.Padding(2);
            this.indietroButton.Size = new System.Drawing.Size(88, 34);
            this.indietroButton.TabIndex = 2;
            this.indietroButton.Text = "Annulla";
            this.indietroButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.indietroButton.UseVisualStyleBackColor = true;
            this.indietroButton.Click += new System.EventHandler(this.indietroButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "File CBI (*.cbi)|*.cbi|File di testo (*.txt)|*.txt|Tutti i file (*.*)|*.*";
            // 
            // DocFiscaliFlussiReader
            // 
            this.AcceptButton = this.avantiButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.indietroButton;
            this.ClientSize = new System.Drawing.Size(599, 570);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel);
            this.Controls.Add(this.message);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.titoloLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DocFiscaliFlussiReader";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lettura dei flussi di ritorno";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.DocFiscaliFlussiReader_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel.ResumeLayout(false);
            this.selezioneFlussoGBox.ResumeLayout(false);
            this.selezioneFlussoGBox.PerformLayout();
            this.datiFlussoGBox.ResumeLayout(false);
            this.datiFlussoGBox.PerformLayout();
            this.listaMAvGBox.ResumeLayout(false);
            this.listaMAvGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dispMAvDGView)).EndInit();
            this.esitoGBox.ResumeLayout(false);
            this.esitoGBox.PerformLayout();
            this.emptyGBox.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label message;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label titoloLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.GroupBox selezioneFlussoGBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox datiFlussoGBox;
        private System.Windows.Forms.GroupBox listaMAvGBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label countErroriLabel;
        private System.Windows.Forms.Label countDispMAvLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox erroriTBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox esitoGBox;
        private System.Windows.Forms.TextBox esitoErroriTBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox esitoTBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox emptyGBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button avantiButton;
        private System.Windows.Forms.Button indietroButton;
        private System.Windows.Forms.TextBox fileTBox;
        private System.Windows.Forms.Button apriButton;
        private System.Windows.Forms.TextBox infoFlussoTBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.DataGridView dispMAvDGView;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn data;
        private System.Windows.Forms.DataGridViewTextBoxColumn numero;
        private System.Windows.Forms.DataGridViewTextBoxColumn bambino;
        private System.Windows.Forms.DataGridViewTextBoxColumn totale;
        private System.Windows.Forms.DataGridViewTextBoxColumn esito;
        private System.Windows.Forms.DataGridViewButtonColumn eliminaButtonColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn codiceMAv;
        private System.Windows.Forms.DataGridViewTextBoxColumn pagato;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataPagamento;
        private System.Windows.Forms.DataGridViewTextBoxColumn importoMAv;
        private System.Windows.Forms.DataGridViewTextBoxColumn errori;
    }
}
