using InfoAsiloComponents;

namespace InfoNido_Admin
{
    partial class Cucina
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Liberare le risorse in uso.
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cucina));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.rightFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.saveButton = new System.Windows.Forms.Button();
            this.annullaButton = new System.Windows.Forms.Button();
            this.recuperaWeekButton = new System.Windows.Forms.Button();
            this.modificaListaMenuButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.printButton = new System.Windows.Forms.Button();
            this.backPanel = new System.Windows.Forms.Panel();
            this.spunRButton = new System.Windows.Forms.RadioButton();
            this.alimRButton = new System.Windows.Forms.RadioButton();
            this.workPanel = new System.Windows.Forms.Panel();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.naviToolStrip = new System.Windows.Forms.ToolStrip();
            this.menuTSCBox = new System.Windows.Forms.ToolStripComboBox();
            this.separatoreTSLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.menoMeseTSButton = new System.Windows.Forms.ToolStripButton();
            this.menoSettTSButton = new System.Windows.Forms.ToolStripButton();
            this.dataTSTBox = new System.Windows.Forms.ToolStripTextBox();
            this.piùSettTSButton = new System.Windows.Forms.ToolStripButton();
            this.piùMeseTSButton = new System.Windows.Forms.ToolStripButton();
            this.separatoreTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.oggiTSButton = new System.Windows.Forms.ToolStripButton();
            this.weekPanel = new System.Windows.Forms.Panel();
            this.lunDGView = new System.Windows.Forms.DataGridView();
            this.domNoteRTBox = new System.Windows.Forms.RichTextBox();
            this.sabNoteRTBox = new System.Windows.Forms.RichTextBox();
            this.venNoteRTBox = new System.Windows.Forms.RichTextBox();
            this.gioNoteRTBox = new System.Windows.Forms.RichTextBox();
            this.merNoteRTBox = new System.Windows.Forms.RichTextBox();
            this.marNoteRTBox = new System.Windows.Forms.RichTextBox();
            this.domClearPBox = new System.Windows.Forms.PictureBox();
            this.domRecuperaPBox = new System.Windows.Forms.PictureBox();
            this.sabClearPBox = new System.Windows.Forms.PictureBox();
            this.sabRecuperaPBox = new System.Windows.Forms.PictureBox();
            this.venClearPBox = new System.Windows.Forms.PictureBox();
            this.venRecuperaPBox = new System.Windows.Forms.PictureBox();
            this.gioClearPBox = new System.Windows.Forms.PictureBox();
            this.gioRecuperaPBox = new System.Windows.Forms.PictureBox();
            this.merClearPBox = new System.Windows.Forms.PictureBox();
            this.merRecuperaPBox = new System.Windows.Forms.PictureBox();
            this.marClearPBox = new System.Windows.Forms.PictureBox();
            this.marRecuperaPBox = new System.Windows.Forms.PictureBox();
            this.lunClearPBox = new System.Windows.Forms.PictureBox();
            this.lunRecuperaPBox = new System.Windows.Forms.PictureBox();
            this.lunNoteRTBox = new System.Windows.Forms.RichTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.domDGView = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.sabDGView = new System.Windows.Forms.DataGridView();
            this.venDGView = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.gioDGView = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.merDGView = new System.Windows.Forms.DataGridView();
            this.marDGView = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.dataDom = new System.Windows.Forms.Label();
            this.dataSab = new System.Windows.Forms.Label();
            this.dataVen = new System.Windows.Forms.Label();
            this.dataGio = new System.Windows.Forms.Label();
            this.dataMer = new System.Windows.Forms.Label();
            this.dataMar = new System.Windows.Forms.Label();
            this.dataLun = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tipiUC = new TipiUC();
            this.tableLayoutPanel.SuspendLayout();
            this.rightFlowLayoutPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.backPanel.SuspendLayout();
            this.workPanel.SuspendLayout();
            this.naviToolStrip.SuspendLayout();
            this.weekPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lunDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.domClearPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.domRecuperaPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sabClearPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sabRecuperaPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.venClearPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.venRecuperaPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gioClearPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gioRecuperaPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.merClearPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.merRecuperaPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marClearPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marRecuperaPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lunClearPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lunRecuperaPBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.domDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sabDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.venDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gioDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.merDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marDGView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(907, 40);
            this.tableLayoutPanel.TabIndex = 5;
            // 
            // rightFlowLayoutPanel
            // 
            this.rightFlowLayoutPanel.AutoSize = true;
            this.rightFlowLayoutPanel.Controls.Add(this.saveButton);
            this.rightFlowLayoutPanel.Controls.Add(this.annullaButton);
            this.rightFlowLayoutPanel.Controls.Add(this.recuperaWeekButton);
            this.rightFlowLayoutPanel.Controls.Add(this.modificaListaMenuButton);
            this.rightFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.rightFlowLayoutPanel.Location = new System.Drawing.Point(200, 0);
            this.rightFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
            this.rightFlowLayoutPanel.Size = new System.Drawing.Size(707, 40);
            this.rightFlowLayoutPanel.TabIndex = 2;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.AutoSize = true;
            this.saveButton.Image = global::InfoNido_Admin.Properties.Resources.Floppy_small;
            this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveButton.Location = new System.Drawing.Point(634, 3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Padding = new System.Windows.Forms.Padding(2);
            this.saveButton.Size = new System.Drawing.Size(70, 34);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = "Salva";
            this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.annullaButton.AutoSize = true;
            this.annullaButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annullaButton.Location = new System.Drawing.Point(502, 3);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new System.Windows.Forms.Padding(2);
            this.annullaButton.Size = new System.Drawing.Size(126, 34);
            this.annullaButton.TabIndex = 7;
            this.annullaButton.Text = "Annulla modifiche";
            this.annullaButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            this.annullaButton.Click += new System.EventHandler(this.annullaButton_Click);
            // 
            // recuperaWeekButton
            // 
            this.recuperaWeekButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.recuperaWeekButton.AutoSize = true;
            this.recuperaWeekButton.Image = global::InfoNido_Admin.Properties.Resources.Rinnova_small;
            this.recuperaWeekButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.recuperaWeekButton.Location = new System.Drawing.Point(360, 3);
            this.recuperaWeekButton.Name = "recuperaWeekButton";
            this.recuperaWeekButton.Padding = new System.Windows.Forms.Padding(2);
            this.recuperaWeekButton.Size = new System.Drawing.Size(136, 34);
            this.recuperaWeekButton.TabIndex = 8;
            this.recuperaWeekButton.Text = "Recupera settimana";
            this.recuperaWeekButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.recuperaWeekButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.recuperaWeekButton.UseVisualStyleBackColor = true;
            this.recuperaWeekButton.Click += new System.EventHandler(this.recuperaWeekButton_Click);
            // 
            // modificaListaMenuButton
            // 
            this.modificaListaMenuButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.modificaListaMenuButton.AutoSize = true;
            this.modificaListaMenuButton.Image = global::InfoNido_Admin.Properties.Resources.Edit_small;
            this.modificaListaMenuButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.modificaListaMenuButton.Location = new System.Drawing.Point(208, 3);
            this.modificaListaMenuButton.Name = "modificaListaMenuButton";
            this.modificaListaMenuButton.Padding = new System.Windows.Forms.Padding(2);
            this.modificaListaMenuButton.Size = new System.Drawing.Size(146, 34);
            this.modificaListaMenuButton.TabIndex = 9;
            this.modificaListaMenuButton.Text = "Modifica lista menu";
            this.modificaListaMenuButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.modificaListaMenuButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.modificaListaMenuButton.UseVisualStyleBackColor = true;
            this.modificaListaMenuButton.Click += new System.EventHandler(this.modificaListaMenuButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.printButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 40);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.AutoSize = true;
            this.printButton.Image = global::InfoNido_Admin.Properties.Resources.Stampe_small;
            this.printButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.printButton.Location = new System.Drawing.Point(3, 3);
            this.printButton.Name = "printButton";
            this.printButton.Padding = new System.Windows.Forms.Padding(2);
            this.printButton.Size = new System.Drawing.Size(88, 34);
            this.printButton.TabIndex = 4;
            this.printButton.Text = "Stampa...";
            this.printButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.printButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // backPanel
            // 
            this.backPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.backPanel.Controls.Add(this.spunRButton);
            this.backPanel.Controls.Add(this.alimRButton);
            this.backPanel.Controls.Add(this.workPanel);
            this.backPanel.Controls.Add(this.tipiUC);
            this.backPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backPanel.Location = new System.Drawing.Point(0, 40);
            this.backPanel.Name = "backPanel";
            this.backPanel.Size = new System.Drawing.Size(907, 518);
            this.backPanel.TabIndex = 7;
            // 
            // spunRButton
            // 
            this.spunRButton.AutoSize = true;
            this.spunRButton.Location = new System.Drawing.Point(10, 35);
            this.spunRButton.Name = "spunRButton";
            this.spunRButton.Size = new System.Drawing.Size(124, 17);
            this.spunRButton.TabIndex = 12;
            this.spunRButton.TabStop = true;
            this.spunRButton.Text = "Lista alimenti spuntini";
            this.spunRButton.UseVisualStyleBackColor = true;
            // 
            // alimRButton
            // 
            this.alimRButton.AutoSize = true;
            this.alimRButton.Checked = true;
            this.alimRButton.Location = new System.Drawing.Point(10, 12);
            this.alimRButton.Name = "alimRButton";
            this.alimRButton.Size = new System.Drawing.Size(156, 17);
            this.alimRButton.TabIndex = 11;
            this.alimRButton.TabStop = true;
            this.alimRButton.Text = "Lista alimenti pranzo e cena";
            this.alimRButton.UseVisualStyleBackColor = true;
            this.alimRButton.CheckedChanged += new System.EventHandler(this.alimRButton_CheckedChanged);
            // 
            // workPanel
            // 
            this.workPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.workPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.workPanel.Controls.Add(this.dateTimePicker);
            this.workPanel.Controls.Add(this.naviToolStrip);
            this.workPanel.Controls.Add(this.weekPanel);
            this.workPanel.Location = new System.Drawing.Point(203, 8);
            this.workPanel.Name = "workPanel";
            this.workPanel.Size = new System.Drawing.Size(695, 499);
            this.workPanel.TabIndex = 10;
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = " dd MMM yyyy";
            this.dateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(357, 7);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(160, 26);
            this.dateTimePicker.TabIndex = 97;
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // naviToolStrip
            // 
            this.naviToolStrip.AutoSize = false;
            this.naviToolStrip.BackgroundImage = global::InfoNido_Admin.Properties.Resources.sfondo_pixel;
            this.naviToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.naviToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.naviToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTSCBox,
            this.separatoreTSLabel1,
            this.menoMeseTSButton,
            this.menoSettTSButton,
            this.dataTSTBox,
            this.piùSettTSButton,
            this.piùMeseTSButton,
            this.separatoreTSLabel,
            this.oggiTSButton});
            this.naviToolStrip.Location = new System.Drawing.Point(0, 0);
            this.naviToolStrip.Name = "naviToolStrip";
            this.naviToolStrip.Size = new System.Drawing.Size(691, 40);
            this.naviToolStrip.TabIndex = 10;
            this.naviToolStrip.Text = "toolStrip1";
            // 
            // menuTSCBox
            // 
            this.menuTSCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.menuTSCBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.menuTSCBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.menuTSCBox.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.menuTSCBox.Name = "menuTSCBox";
            this.menuTSCBox.Size = new System.Drawing.Size(230, 40);
            this.menuTSCBox.SelectedIndexChanged += new System.EventHandler(this.menuTSCBox_SelectedIndexChanged);
            this.menuTSCBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyDown);
            // 
            // separatoreTSLabel1
            // 
            this.separatoreTSLabel1.Name = "separatoreTSLabel1";
            this.separatoreTSLabel1.Size = new System.Drawing.Size(25, 37);
            this.separatoreTSLabel1.Text = "      ";
            // 
            // menoMeseTSButton
            // 
            this.menoMeseTSButton.AutoToolTip = false;
            this.menoMeseTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.menoMeseTSButton.Image = global::InfoNido_Admin.Properties.Resources._2leftarrow;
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
            // menoSettTSButton
            // 
            this.menoSettTSButton.AutoToolTip = false;
            this.menoSettTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.menoSettTSButton.Image = global::InfoNido_Admin.Properties.Resources._1leftarrow;
            this.menoSettTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.menoSettTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menoSettTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menoSettTSButton.Name = "menoSettTSButton";
            this.menoSettTSButton.Size = new System.Drawing.Size(59, 37);
            this.menoSettTSButton.Text = "Settimana";
            this.menoSettTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.menoSettTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.menoSettTSButton.ToolTipText = "Settimana precedente";
            this.menoSettTSButton.Click += new System.EventHandler(this.menoSettTSButton_Click);
            // 
            // dataTSTBox
            // 
            this.dataTSTBox.AutoSize = false;
            this.dataTSTBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.dataTSTBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataTSTBox.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.dataTSTBox.Name = "dataTSTBox";
            this.dataTSTBox.ReadOnly = true;
            this.dataTSTBox.Size = new System.Drawing.Size(160, 25);
            this.dataTSTBox.Text = "Lun 14 Apr 2008";
            this.dataTSTBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // piùSettTSButton
            // 
            this.piùSettTSButton.AutoToolTip = false;
            this.piùSettTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.piùSettTSButton.Image = global::InfoNido_Admin.Properties.Resources._1rightarrow;
            this.piùSettTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.piùSettTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.piùSettTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.piùSettTSButton.Name = "piùSettTSButton";
            this.piùSettTSButton.Size = new System.Drawing.Size(59, 37);
            this.piùSettTSButton.Text = "Settimana";
            this.piùSettTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.piùSettTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.piùSettTSButton.ToolTipText = "Settimana successiva";
            this.piùSettTSButton.Click += new System.EventHandler(this.piùSettTSButton_Click);
            // 
            // piùMeseTSButton
            // 
            this.piùMeseTSButton.AutoToolTip = false;
            this.piùMeseTSButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.piùMeseTSButton.Image = global::InfoNido_Admin.Properties.Resources._2rightarrow;
            this.piùMeseTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.piùMeseTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.piùMeseTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.piùMeseTSButton.Name = "piùMeseTSButton";
            this.piùMeseTSButton.Size = new System.Drawing.Size(36, 37);
            this.piùMeseTSButton.Text = "Mese";
            this.piùMeseTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.piùMeseTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.piùMeseTSButton.ToolTipText = "Mese successivo";
            this.piùMeseTSButton.Click += new System.EventHandler(this.piùMeseTSButton_Click);
            // 
            // separatoreTSLabel
            // 
            this.separatoreTSLabel.Name = "separatoreTSLabel";
            this.separatoreTSLabel.Size = new System.Drawing.Size(22, 37);
            this.separatoreTSLabel.Text = "     ";
            // 
            // oggiTSButton
            // 
            this.oggiTSButton.AutoToolTip = false;
            this.oggiTSButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oggiTSButton.Image = global::InfoNido_Admin.Properties.Resources.orologio_18x;
            this.oggiTSButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.oggiTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.oggiTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.oggiTSButton.Name = "oggiTSButton";
            this.oggiTSButton.Size = new System.Drawing.Size(33, 37);
            this.oggiTSButton.Text = "Oggi";
            this.oggiTSButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.oggiTSButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.oggiTSButton.ToolTipText = "Vai ad oggi";
            this.oggiTSButton.Click += new System.EventHandler(this.oggiTSButton_Click);
            // 
            // weekPanel
            // 
            this.weekPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.weekPanel.AutoScroll = true;
            this.weekPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.weekPanel.Controls.Add(this.lunDGView);
            this.weekPanel.Controls.Add(this.domNoteRTBox);
            this.weekPanel.Controls.Add(this.sabNoteRTBox);
            this.weekPanel.Controls.Add(this.venNoteRTBox);
            this.weekPanel.Controls.Add(this.gioNoteRTBox);
            this.weekPanel.Controls.Add(this.merNoteRTBox);
            this.weekPanel.Controls.Add(this.marNoteRTBox);
            this.weekPanel.Controls.Add(this.domClearPBox);
            this.weekPanel.Controls.Add(this.domRecuperaPBox);
            this.weekPanel.Controls.Add(this.sabClearPBox);
            this.weekPanel.Controls.Add(this.sabRecuperaPBox);
            this.weekPanel.Controls.Add(this.venClearPBox);
            this.weekPanel.Controls.Add(this.venRecuperaPBox);
            this.weekPanel.Controls.Add(this.gioClearPBox);
            this.weekPanel.Controls.Add(this.gioRecuperaPBox);
            this.weekPanel.Controls.Add(this.merClearPBox);
            this.weekPanel.Controls.Add(this.merRecuperaPBox);
            this.weekPanel.Controls.Add(this.marClearPBox);
            this.weekPanel.Controls.Add(this.marRecuperaPBox);
            this.weekPanel.Controls.Add(this.lunClearPBox);
            this.weekPanel.Controls.Add(this.lunRecuperaPBox);
            this.weekPanel.Controls.Add(this.lunNoteRTBox);
            this.weekPanel.Controls.Add(this.label7);
            this.weekPanel.Controls.Add(this.domDGView);
            this.weekPanel.Controls.Add(this.label4);
            this.weekPanel.Controls.Add(this.label5);
            this.weekPanel.Controls.Add(this.sabDGView);
            this.weekPanel.Controls.Add(this.venDGView);
            this.weekPanel.Controls.Add(this.label6);
            this.weekPanel.Controls.Add(this.gioDGView);
            this.weekPanel.Controls.Add(this.label3);
            this.weekPanel.Controls.Add(this.label2);
            this.weekPanel.Controls.Add(this.merDGView);
            this.weekPanel.Controls.Add(this.marDGView);
            this.weekPanel.Controls.Add(this.label1);
            this.weekPanel.Controls.Add(this.dataDom);
            this.weekPanel.Controls.Add(this.dataSab);
            this.weekPanel.Controls.Add(this.dataVen);
            this.weekPanel.Controls.Add(this.dataGio);
            this.weekPanel.Controls.Add(this.dataMer);
            this.weekPanel.Controls.Add(this.dataMar);
            this.weekPanel.Controls.Add(this.dataLun);
            this.weekPanel.Controls.Add(this.pictureBox7);
            this.weekPanel.Controls.Add(this.pictureBox6);
            this.weekPanel.Controls.Add(this.pictureBox5);
            this.weekPanel.Controls.Add(this.pictureBox4);
            this.weekPanel.Controls.Add(this.pictureBox3);
            this.weekPanel.Controls.Add(this.pictureBox2);
            this.weekPanel.Controls.Add(this.pictureBox1);
            this.weekPanel.Location = new System.Drawing.Point(0, 40);
            this.weekPanel.Name = "weekPanel";
            this.weekPanel.Size = new System.Drawing.Size(691, 455);
            this.weekPanel.TabIndex = 9;
            // 
            // lunDGView
            // 
            this.lunDGView.AllowDrop = true;
            this.lunDGView.AllowUserToAddRows = false;
            this.lunDGView.AllowUserToDeleteRows = false;
            this.lunDGView.AllowUserToResizeColumns = false;
            this.lunDGView.AllowUserToResizeRows = false;
            this.lunDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.lunDGView.BackgroundColor = System.Drawing.Color.White;
            this.lunDGView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lunDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.lunDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lunDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.lunDGView.Location = new System.Drawing.Point(6, 28);
            this.lunDGView.MultiSelect = false;
            this.lunDGView.Name = "lunDGView";
            this.lunDGView.RowHeadersVisible = false;
            this.lunDGView.RowTemplate.Height = 21;
            this.lunDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lunDGView.ShowCellToolTips = false;
            this.lunDGView.Size = new System.Drawing.Size(214, 144);
            this.lunDGView.TabIndex = 62;
            this.lunDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGView_CellClick);
            this.lunDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DGView_CellPainting);
            this.lunDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DGView_RowPostPaint);
            this.lunDGView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DGView_DragDrop);
            this.lunDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.DGView_DragOver);
            // 
            // domNoteRTBox
            // 
            this.domNoteRTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.domNoteRTBox.ForeColor = System.Drawing.Color.Gray;
            this.domNoteRTBox.Location = new System.Drawing.Point(10, 632);
            this.domNoteRTBox.MaxLength = 255;
            this.domNoteRTBox.Name = "domNoteRTBox";
            this.domNoteRTBox.Size = new System.Drawing.Size(206, 39);
            this.domNoteRTBox.TabIndex = 96;
            this.domNoteRTBox.Text = "Note...";
            this.domNoteRTBox.Enter += new System.EventHandler(this.noteRTBox_Enter);
            this.domNoteRTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.noteRTBox_KeyPress);
            this.domNoteRTBox.Leave += new System.EventHandler(this.noteRTBox_Leave);
            // 
            // sabNoteRTBox
            // 
            this.sabNoteRTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sabNoteRTBox.ForeColor = System.Drawing.Color.Gray;
            this.sabNoteRTBox.Location = new System.Drawing.Point(458, 406);
            this.sabNoteRTBox.MaxLength = 255;
            this.sabNoteRTBox.Name = "sabNoteRTBox";
            this.sabNoteRTBox.Size = new System.Drawing.Size(206, 39);
            this.sabNoteRTBox.TabIndex = 95;
            this.sabNoteRTBox.Text = "Note...";
            this.sabNoteRTBox.Enter += new System.EventHandler(this.noteRTBox_Enter);
            this.sabNoteRTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.noteRTBox_KeyPress);
            this.sabNoteRTBox.Leave += new System.EventHandler(this.noteRTBox_Leave);
            // 
            // venNoteRTBox
            // 
            this.venNoteRTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.venNoteRTBox.ForeColor = System.Drawing.Color.Gray;
            this.venNoteRTBox.Location = new System.Drawing.Point(234, 406);
            this.venNoteRTBox.MaxLength = 255;
            this.venNoteRTBox.Name = "venNoteRTBox";
            this.venNoteRTBox.Size = new System.Drawing.Size(206, 39);
            this.venNoteRTBox.TabIndex = 94;
            this.venNoteRTBox.Text = "Note...";
            this.venNoteRTBox.Enter += new System.EventHandler(this.noteRTBox_Enter);
            this.venNoteRTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.noteRTBox_KeyPress);
            this.venNoteRTBox.Leave += new System.EventHandler(this.noteRTBox_Leave);
            // 
            // gioNoteRTBox
            // 
            this.gioNoteRTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gioNoteRTBox.ForeColor = System.Drawing.Color.Gray;
            this.gioNoteRTBox.Location = new System.Drawing.Point(10, 406);
            this.gioNoteRTBox.MaxLength = 255;
            this.gioNoteRTBox.Name = "gioNoteRTBox";
            this.gioNoteRTBox.Size = new System.Drawing.Size(206, 39);
            this.gioNoteRTBox.TabIndex = 93;
            this.gioNoteRTBox.Text = "Note...";
            this.gioNoteRTBox.Enter += new System.EventHandler(this.noteRTBox_Enter);
            this.gioNoteRTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.noteRTBox_KeyPress);
            this.gioNoteRTBox.Leave += new System.EventHandler(this.noteRTBox_Leave);
            // 
            // merNoteRTBox
            // 
            this.merNoteRTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.merNoteRTBox.ForeColor = System.Drawing.Color.Gray;
            this.merNoteRTBox.Location = new System.Drawing.Point(458, 180);
            this.merNoteRTBox.MaxLength = 255;
            this.merNoteRTBox.Name = "merNoteRTBox";
            this.merNoteRTBox.Size = new System.Drawing.Size(206, 39);
            this.merNoteRTBox.TabIndex = 92;
            this.merNoteRTBox.Text = "Note...";
            this.merNoteRTBox.Enter += new System.EventHandler(this.noteRTBox_Enter);
            this.merNoteRTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.noteRTBox_KeyPress);
            this.merNoteRTBox.Leave += new System.EventHandler(this.noteRTBox_Leave);
            // 
            // marNoteRTBox
            // 
            this.marNoteRTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.marNoteRTBox.ForeColor = System.Drawing.Color.Gray;
            this.marNoteRTBox.Location = new System.Drawing.Point(234, 180);
            this.marNoteRTBox.MaxLength = 255;
            this.marNoteRTBox.Name = "marNoteRTBox";
            this.marNoteRTBox.Size = new System.Drawing.Size(206, 39);
            this.marNoteRTBox.TabIndex = 91;
            this.marNoteRTBox.Text = "Note...";
            this.marNoteRTBox.Enter += new System.EventHandler(this.noteRTBox_Enter);
            this.marNoteRTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.noteRTBox_KeyPress);
            this.marNoteRTBox.Leave += new System.EventHandler(this.noteRTBox_Leave);
            // 
            // domClearPBox
            // 
            this.domClearPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_Norm;
            this.domClearPBox.Location = new System.Drawing.Point(183, 462);
            this.domClearPBox.Name = "domClearPBox";
            this.domClearPBox.Size = new System.Drawing.Size(16, 16);
            this.domClearPBox.TabIndex = 90;
            this.domClearPBox.TabStop = false;
            this.domClearPBox.Click += new System.EventHandler(this.clearPBox_Click);
            this.domClearPBox.MouseEnter += new System.EventHandler(this.clearPBox_MouseEnter);
            this.domClearPBox.MouseLeave += new System.EventHandler(this.clearPBox_MouseLeave);
            // 
            // domRecuperaPBox
            // 
            this.domRecuperaPBox.Image = global::InfoNido_Admin.Properties.Resources.Recupera_Norm;
            this.domRecuperaPBox.Location = new System.Drawing.Point(201, 462);
            this.domRecuperaPBox.Name = "domRecuperaPBox";
            this.domRecuperaPBox.Size = new System.Drawing.Size(16, 16);
            this.domRecuperaPBox.TabIndex = 89;
            this.domRecuperaPBox.TabStop = false;
            this.domRecuperaPBox.Click += new System.EventHandler(this.recuperaPBox_Click);
            this.domRecuperaPBox.MouseEnter += new System.EventHandler(this.recuperaPBox_MouseEnter);
            this.domRecuperaPBox.MouseLeave += new System.EventHandler(this.recuperaPBox_MouseLeave);
            // 
            // sabClearPBox
            // 
            this.sabClearPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_Norm;
            this.sabClearPBox.Location = new System.Drawing.Point(631, 236);
            this.sabClearPBox.Name = "sabClearPBox";
            this.sabClearPBox.Size = new System.Drawing.Size(16, 16);
            this.sabClearPBox.TabIndex = 88;
            this.sabClearPBox.TabStop = false;
            this.sabClearPBox.Click += new System.EventHandler(this.clearPBox_Click);
            this.sabClearPBox.MouseEnter += new System.EventHandler(this.clearPBox_MouseEnter);
            this.sabClearPBox.MouseLeave += new System.EventHandler(this.clearPBox_MouseLeave);
            // 
            // sabRecuperaPBox
            // 
            this.sabRecuperaPBox.Image = global::InfoNido_Admin.Properties.Resources.Recupera_Norm;
            this.sabRecuperaPBox.Location = new System.Drawing.Point(649, 236);
            this.sabRecuperaPBox.Name = "sabRecuperaPBox";
            this.sabRecuperaPBox.Size = new System.Drawing.Size(16, 16);
            this.sabRecuperaPBox.TabIndex = 87;
            this.sabRecuperaPBox.TabStop = false;
            this.sabRecuperaPBox.Click += new System.EventHandler(this.recuperaPBox_Click);
            this.sabRecuperaPBox.MouseEnter += new System.EventHandler(this.recuperaPBox_MouseEnter);
            this.sabRecuperaPBox.MouseLeave += new System.EventHandler(this.recuperaPBox_MouseLeave);
            // 
            // venClearPBox
            // 
            this.venClearPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_Norm;
            this.venClearPBox.Location = new System.Drawing.Point(407, 236);
            this.venClearPBox.Name = "venClearPBox";
            this.venClearPBox.Size = new System.Drawing.Size(16, 16);
            this.venClearPBox.TabIndex = 86;
            this.venClearPBox.TabStop = false;
            this.venClearPBox.Click += new System.EventHandler(this.clearPBox_Click);
            this.venClearPBox.MouseEnter += new System.EventHandler(this.clearPBox_MouseEnter);
            this.venClearPBox.MouseLeave += new System.EventHandler(this.clearPBox_MouseLeave);
            // 
            // venRecuperaPBox
            // 
            this.venRecuperaPBox.Image = global::InfoNido_Admin.Properties.Resources.Recupera_Norm;
            this.venRecuperaPBox.Location = new System.Drawing.Point(425, 236);
            this.venRecuperaPBox.Name = "venRecuperaPBox";
            this.venRecuperaPBox.Size = new System.Drawing.Size(16, 16);
            this.venRecuperaPBox.TabIndex = 85;
            this.venRecuperaPBox.TabStop = false;
            this.venRecuperaPBox.Click += new System.EventHandler(this.recuperaPBox_Click);
            this.venRecuperaPBox.MouseEnter += new System.EventHandler(this.recuperaPBox_MouseEnter);
            this.venRecuperaPBox.MouseLeave += new System.EventHandler(this.recuperaPBox_MouseLeave);
            // 
            // gioClearPBox
            // 
            this.gioClearPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_Norm;
            this.gioClearPBox.Location = new System.Drawing.Point(183, 236);
            this.gioClearPBox.Name = "gioClearPBox";
            this.gioClearPBox.Size = new System.Drawing.Size(16, 16);
            this.gioClearPBox.TabIndex = 84;
            this.gioClearPBox.TabStop = false;
            this.gioClearPBox.Click += new System.EventHandler(this.clearPBox_Click);
            this.gioClearPBox.MouseEnter += new System.EventHandler(this.clearPBox_MouseEnter);
            this.gioClearPBox.MouseLeave += new System.EventHandler(this.clearPBox_MouseLeave);
            // 
            // gioRecuperaPBox
            // 
            this.gioRecuperaPBox.Image = global::InfoNido_Admin.Properties.Resources.Recupera_Norm;
            this.gioRecuperaPBox.Location = new System.Drawing.Point(201, 236);
            this.gioRecuperaPBox.Name = "gioRecuperaPBox";
            this.gioRecuperaPBox.Size = new System.Drawing.Size(16, 16);
            this.gioRecuperaPBox.TabIndex = 83;
            this.gioRecuperaPBox.TabStop = false;
            this.gioRecuperaPBox.Click += new System.EventHandler(this.recuperaPBox_Click);
            this.gioRecuperaPBox.MouseEnter += new System.EventHandler(this.recuperaPBox_MouseEnter);
            this.gioRecuperaPBox.MouseLeave += new System.EventHandler(this.recuperaPBox_MouseLeave);
            // 
            // merClearPBox
            // 
            this.merClearPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_Norm;
            this.merClearPBox.Location = new System.Drawing.Point(631, 10);
            this.merClearPBox.Name = "merClearPBox";
            this.merClearPBox.Size = new System.Drawing.Size(16, 16);
            this.merClearPBox.TabIndex = 82;
            this.merClearPBox.TabStop = false;
            this.merClearPBox.Click += new System.EventHandler(this.clearPBox_Click);
            this.merClearPBox.MouseEnter += new System.EventHandler(this.clearPBox_MouseEnter);
            this.merClearPBox.MouseLeave += new System.EventHandler(this.clearPBox_MouseLeave);
            // 
            // merRecuperaPBox
            // 
            this.merRecuperaPBox.Image = global::InfoNido_Admin.Properties.Resources.Recupera_Norm;
            this.merRecuperaPBox.Location = new System.Drawing.Point(649, 10);
            this.merRecuperaPBox.Name = "merRecuperaPBox";
            this.merRecuperaPBox.Size = new System.Drawing.Size(16, 16);
            this.merRecuperaPBox.TabIndex = 81;
            this.merRecuperaPBox.TabStop = false;
            this.merRecuperaPBox.Click += new System.EventHandler(this.recuperaPBox_Click);
            this.merRecuperaPBox.MouseEnter += new System.EventHandler(this.recuperaPBox_MouseEnter);
            this.merRecuperaPBox.MouseLeave += new System.EventHandler(this.recuperaPBox_MouseLeave);
            // 
            // marClearPBox
            // 
            this.marClearPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_Norm;
            this.marClearPBox.Location = new System.Drawing.Point(407, 10);
            this.marClearPBox.Name = "marClearPBox";
            this.marClearPBox.Size = new System.Drawing.Size(16, 16);
            this.marClearPBox.TabIndex = 80;
            this.marClearPBox.TabStop = false;
            this.marClearPBox.Click += new System.EventHandler(this.clearPBox_Click);
            this.marClearPBox.MouseEnter += new System.EventHandler(this.clearPBox_MouseEnter);
            this.marClearPBox.MouseLeave += new System.EventHandler(this.clearPBox_MouseLeave);
            // 
            // marRecuperaPBox
            // 
            this.marRecuperaPBox.Image = global::InfoNido_Admin.Properties.Resources.Recupera_Norm;
            this.marRecuperaPBox.Location = new System.Drawing.Point(425, 10);
            this.marRecuperaPBox.Name = "marRecuperaPBox";
            this.marRecuperaPBox.Size = new System.Drawing.Size(16, 16);
            this.marRecuperaPBox.TabIndex = 79;
            this.marRecuperaPBox.TabStop = false;
            this.marRecuperaPBox.Click += new System.EventHandler(this.recuperaPBox_Click);
            this.marRecuperaPBox.MouseEnter += new System.EventHandler(this.recuperaPBox_MouseEnter);
            this.marRecuperaPBox.MouseLeave += new System.EventHandler(this.recuperaPBox_MouseLeave);
            // 
            // lunClearPBox
            // 
            this.lunClearPBox.Image = global::InfoNido_Admin.Properties.Resources.Clear_Norm;
            this.lunClearPBox.Location = new System.Drawing.Point(183, 10);
            this.lunClearPBox.Name = "lunClearPBox";
            this.lunClearPBox.Size = new System.Drawing.Size(16, 16);
            this.lunClearPBox.TabIndex = 78;
            this.lunClearPBox.TabStop = false;
            this.lunClearPBox.Click += new System.EventHandler(this.clearPBox_Click);
            this.lunClearPBox.MouseEnter += new System.EventHandler(this.clearPBox_MouseEnter);
            this.lunClearPBox.MouseLeave += new System.EventHandler(this.clearPBox_MouseLeave);
            // 
            // lunRecuperaPBox
            // 
            this.lunRecuperaPBox.Image = global::InfoNido_Admin.Properties.Resources.Recupera_Norm;
            this.lunRecuperaPBox.Location = new System.Drawing.Point(201, 10);
            this.lunRecuperaPBox.Name = "lunRecuperaPBox";
            this.lunRecuperaPBox.Size = new System.Drawing.Size(16, 16);
            this.lunRecuperaPBox.TabIndex = 77;
            this.lunRecuperaPBox.TabStop = false;
            this.lunRecuperaPBox.Click += new System.EventHandler(this.recuperaPBox_Click);
            this.lunRecuperaPBox.MouseEnter += new System.EventHandler(this.recuperaPBox_MouseEnter);
            this.lunRecuperaPBox.MouseLeave += new System.EventHandler(this.recuperaPBox_MouseLeave);
            // 
            // lunNoteRTBox
            // 
            this.lunNoteRTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lunNoteRTBox.ForeColor = System.Drawing.Color.Gray;
            this.lunNoteRTBox.Location = new System.Drawing.Point(10, 180);
            this.lunNoteRTBox.MaxLength = 255;
            this.lunNoteRTBox.Name = "lunNoteRTBox";
            this.lunNoteRTBox.Size = new System.Drawing.Size(206, 39);
            this.lunNoteRTBox.TabIndex = 76;
            this.lunNoteRTBox.Text = "Note...";
            this.lunNoteRTBox.Enter += new System.EventHandler(this.noteRTBox_Enter);
            this.lunNoteRTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.noteRTBox_KeyPress);
            this.lunNoteRTBox.Leave += new System.EventHandler(this.noteRTBox_Leave);
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(11, 627);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(206, 2);
            this.label7.TabIndex = 75;
            this.label7.Text = "label7";
            // 
            // domDGView
            // 
            this.domDGView.AllowDrop = true;
            this.domDGView.AllowUserToAddRows = false;
            this.domDGView.AllowUserToDeleteRows = false;
            this.domDGView.AllowUserToResizeColumns = false;
            this.domDGView.AllowUserToResizeRows = false;
            this.domDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.domDGView.BackgroundColor = System.Drawing.Color.White;
            this.domDGView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.domDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.domDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.domDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.domDGView.Location = new System.Drawing.Point(6, 480);
            this.domDGView.MultiSelect = false;
            this.domDGView.Name = "domDGView";
            this.domDGView.RowHeadersVisible = false;
            this.domDGView.RowTemplate.Height = 21;
            this.domDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.domDGView.ShowCellToolTips = false;
            this.domDGView.Size = new System.Drawing.Size(214, 144);
            this.domDGView.TabIndex = 74;
            this.domDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGView_CellClick);
            this.domDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DGView_CellPainting);
            this.domDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DGView_RowPostPaint);
            this.domDGView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DGView_DragDrop);
            this.domDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.DGView_DragOver);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(459, 401);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(206, 2);
            this.label4.TabIndex = 73;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(235, 401);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(206, 2);
            this.label5.TabIndex = 72;
            this.label5.Text = "label5";
            // 
            // sabDGView
            // 
            this.sabDGView.AllowDrop = true;
            this.sabDGView.AllowUserToAddRows = false;
            this.sabDGView.AllowUserToDeleteRows = false;
            this.sabDGView.AllowUserToResizeColumns = false;
            this.sabDGView.AllowUserToResizeRows = false;
            this.sabDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sabDGView.BackgroundColor = System.Drawing.Color.White;
            this.sabDGView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sabDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.sabDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sabDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.sabDGView.Location = new System.Drawing.Point(454, 254);
            this.sabDGView.MultiSelect = false;
            this.sabDGView.Name = "sabDGView";
            this.sabDGView.RowHeadersVisible = false;
            this.sabDGView.RowTemplate.Height = 21;
            this.sabDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sabDGView.ShowCellToolTips = false;
            this.sabDGView.Size = new System.Drawing.Size(214, 144);
            this.sabDGView.TabIndex = 71;
            this.sabDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGView_CellClick);
            this.sabDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DGView_CellPainting);
            this.sabDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DGView_RowPostPaint);
            this.sabDGView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DGView_DragDrop);
            this.sabDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.DGView_DragOver);
            // 
            // venDGView
            // 
            this.venDGView.AllowDrop = true;
            this.venDGView.AllowUserToAddRows = false;
            this.venDGView.AllowUserToDeleteRows = false;
            this.venDGView.AllowUserToResizeColumns = false;
            this.venDGView.AllowUserToResizeRows = false;
            this.venDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.venDGView.BackgroundColor = System.Drawing.Color.White;
            this.venDGView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.venDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.venDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.venDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.venDGView.Location = new System.Drawing.Point(230, 254);
            this.venDGView.MultiSelect = false;
            this.venDGView.Name = "venDGView";
            this.venDGView.RowHeadersVisible = false;
            this.venDGView.RowTemplate.Height = 21;
            this.venDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.venDGView.ShowCellToolTips = false;
            this.venDGView.Size = new System.Drawing.Size(214, 144);
            this.venDGView.TabIndex = 70;
            this.venDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGView_CellClick);
            this.venDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DGView_CellPainting);
            this.venDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DGView_RowPostPaint);
            this.venDGView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DGView_DragDrop);
            this.venDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.DGView_DragOver);
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(11, 401);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(206, 2);
            this.label6.TabIndex = 69;
            this.label6.Text = "label6";
            // 
            // gioDGView
            // 
            this.gioDGView.AllowDrop = true;
            this.gioDGView.AllowUserToAddRows = false;
            this.gioDGView.AllowUserToDeleteRows = false;
            this.gioDGView.AllowUserToResizeColumns = false;
            this.gioDGView.AllowUserToResizeRows = false;
            this.gioDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gioDGView.BackgroundColor = System.Drawing.Color.White;
            this.gioDGView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gioDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gioDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gioDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gioDGView.Location = new System.Drawing.Point(6, 254);
            this.gioDGView.MultiSelect = false;
            this.gioDGView.Name = "gioDGView";
            this.gioDGView.RowHeadersVisible = false;
            this.gioDGView.RowTemplate.Height = 21;
            this.gioDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gioDGView.ShowCellToolTips = false;
            this.gioDGView.Size = new System.Drawing.Size(214, 144);
            this.gioDGView.TabIndex = 68;
            this.gioDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGView_CellClick);
            this.gioDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DGView_CellPainting);
            this.gioDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DGView_RowPostPaint);
            this.gioDGView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DGView_DragDrop);
            this.gioDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.DGView_DragOver);
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(459, 175);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(206, 2);
            this.label3.TabIndex = 67;
            this.label3.Text = "label3";
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(235, 175);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(206, 2);
            this.label2.TabIndex = 66;
            this.label2.Text = "label2";
            // 
            // merDGView
            // 
            this.merDGView.AllowDrop = true;
            this.merDGView.AllowUserToAddRows = false;
            this.merDGView.AllowUserToDeleteRows = false;
            this.merDGView.AllowUserToResizeColumns = false;
            this.merDGView.AllowUserToResizeRows = false;
            this.merDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.merDGView.BackgroundColor = System.Drawing.Color.White;
            this.merDGView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.merDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.merDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.merDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.merDGView.Location = new System.Drawing.Point(454, 28);
            this.merDGView.MultiSelect = false;
            this.merDGView.Name = "merDGView";
            this.merDGView.RowHeadersVisible = false;
            this.merDGView.RowTemplate.Height = 21;
            this.merDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.merDGView.ShowCellToolTips = false;
            this.merDGView.Size = new System.Drawing.Size(214, 144);
            this.merDGView.TabIndex = 65;
            this.merDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGView_CellClick);
            this.merDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DGView_CellPainting);
            this.merDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DGView_RowPostPaint);
            this.merDGView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DGView_DragDrop);
            this.merDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.DGView_DragOver);
            // 
            // marDGView
            // 
            this.marDGView.AllowDrop = true;
            this.marDGView.AllowUserToAddRows = false;
            this.marDGView.AllowUserToDeleteRows = false;
            this.marDGView.AllowUserToResizeColumns = false;
            this.marDGView.AllowUserToResizeRows = false;
            this.marDGView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.marDGView.BackgroundColor = System.Drawing.Color.White;
            this.marDGView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.marDGView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.marDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.marDGView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.marDGView.Location = new System.Drawing.Point(230, 28);
            this.marDGView.MultiSelect = false;
            this.marDGView.Name = "marDGView";
            this.marDGView.RowHeadersVisible = false;
            this.marDGView.RowTemplate.Height = 21;
            this.marDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.marDGView.ShowCellToolTips = false;
            this.marDGView.Size = new System.Drawing.Size(214, 144);
            this.marDGView.TabIndex = 64;
            this.marDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGView_CellClick);
            this.marDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DGView_CellPainting);
            this.marDGView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DGView_RowPostPaint);
            this.marDGView.DragDrop += new System.Windows.Forms.DragEventHandler(this.DGView_DragDrop);
            this.marDGView.DragOver += new System.Windows.Forms.DragEventHandler(this.DGView_DragOver);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(11, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(206, 2);
            this.label1.TabIndex = 63;
            this.label1.Text = "label1";
            // 
            // dataDom
            // 
            this.dataDom.AutoEllipsis = true;
            this.dataDom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.dataDom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataDom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.dataDom.Location = new System.Drawing.Point(8, 461);
            this.dataDom.Name = "dataDom";
            this.dataDom.Size = new System.Drawing.Size(173, 16);
            this.dataDom.TabIndex = 17;
            this.dataDom.Text = "Domenica";
            this.dataDom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataSab
            // 
            this.dataSab.AutoEllipsis = true;
            this.dataSab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.dataSab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataSab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.dataSab.Location = new System.Drawing.Point(455, 235);
            this.dataSab.Name = "dataSab";
            this.dataSab.Size = new System.Drawing.Size(173, 16);
            this.dataSab.TabIndex = 16;
            this.dataSab.Text = "Sabato";
            this.dataSab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataVen
            // 
            this.dataVen.AutoEllipsis = true;
            this.dataVen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.dataVen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataVen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.dataVen.Location = new System.Drawing.Point(232, 235);
            this.dataVen.Name = "dataVen";
            this.dataVen.Size = new System.Drawing.Size(173, 16);
            this.dataVen.TabIndex = 15;
            this.dataVen.Text = "Venerdì";
            this.dataVen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGio
            // 
            this.dataGio.AutoEllipsis = true;
            this.dataGio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.dataGio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.dataGio.Location = new System.Drawing.Point(8, 235);
            this.dataGio.Name = "dataGio";
            this.dataGio.Size = new System.Drawing.Size(173, 16);
            this.dataGio.TabIndex = 14;
            this.dataGio.Text = "Giovedì";
            this.dataGio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataMer
            // 
            this.dataMer.AutoEllipsis = true;
            this.dataMer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.dataMer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataMer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.dataMer.Location = new System.Drawing.Point(455, 9);
            this.dataMer.Name = "dataMer";
            this.dataMer.Size = new System.Drawing.Size(173, 16);
            this.dataMer.TabIndex = 13;
            this.dataMer.Text = "Mercoledì";
            this.dataMer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataMar
            // 
            this.dataMar.AutoEllipsis = true;
            this.dataMar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.dataMar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataMar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.dataMar.Location = new System.Drawing.Point(232, 9);
            this.dataMar.Name = "dataMar";
            this.dataMar.Size = new System.Drawing.Size(173, 16);
            this.dataMar.TabIndex = 12;
            this.dataMar.Text = "Martedì";
            this.dataMar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataLun
            // 
            this.dataLun.AutoEllipsis = true;
            this.dataLun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.dataLun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataLun.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(81)))), ((int)(((byte)(90)))));
            this.dataLun.Location = new System.Drawing.Point(8, 9);
            this.dataLun.Name = "dataLun";
            this.dataLun.Size = new System.Drawing.Size(173, 16);
            this.dataLun.TabIndex = 11;
            this.dataLun.Text = "Lunedì";
            this.dataLun.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::InfoNido_Admin.Properties.Resources.Giorno;
            this.pictureBox7.Location = new System.Drawing.Point(4, 457);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(218, 224);
            this.pictureBox7.TabIndex = 10;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::InfoNido_Admin.Properties.Resources.Giorno;
            this.pictureBox6.Location = new System.Drawing.Point(452, 231);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(218, 220);
            this.pictureBox6.TabIndex = 9;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::InfoNido_Admin.Properties.Resources.Giorno;
            this.pictureBox5.Location = new System.Drawing.Point(228, 231);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(218, 220);
            this.pictureBox5.TabIndex = 8;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::InfoNido_Admin.Properties.Resources.Giorno;
            this.pictureBox4.Location = new System.Drawing.Point(4, 231);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(218, 220);
            this.pictureBox4.TabIndex = 7;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::InfoNido_Admin.Properties.Resources.Giorno;
            this.pictureBox3.Location = new System.Drawing.Point(452, 5);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(218, 220);
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::InfoNido_Admin.Properties.Resources.Giorno;
            this.pictureBox2.Location = new System.Drawing.Point(228, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(218, 220);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::InfoNido_Admin.Properties.Resources.Giorno;
            this.pictureBox1.Location = new System.Drawing.Point(4, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(218, 220);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // tipiUC
            // 
            this.tipiUC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tipiUC.BackColor = System.Drawing.Color.Transparent;
            this.tipiUC.Location = new System.Drawing.Point(5, 59);
            this.tipiUC.Name = "tipiUC";
            this.tipiUC.Size = new System.Drawing.Size(195, 448);
            this.tipiUC.TabIndex = 6;
            // 
            // Cucina
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(907, 558);
            this.Controls.Add(this.backPanel);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(923, 596);
            this.Name = "Cucina";
            this.Text = "Menu cucina";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Cucina_FormClosing);
            this.Shown += new System.EventHandler(this.Cucina_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.rightFlowLayoutPanel.ResumeLayout(false);
            this.rightFlowLayoutPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.backPanel.ResumeLayout(false);
            this.backPanel.PerformLayout();
            this.workPanel.ResumeLayout(false);
            this.naviToolStrip.ResumeLayout(false);
            this.naviToolStrip.PerformLayout();
            this.weekPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lunDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.domClearPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.domRecuperaPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sabClearPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sabRecuperaPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.venClearPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.venRecuperaPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gioClearPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gioRecuperaPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.merClearPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.merRecuperaPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marClearPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marRecuperaPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lunClearPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lunRecuperaPBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.domDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sabDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.venDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gioDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.merDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marDGView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel rightFlowLayoutPanel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private TipiUC tipiUC;
        private System.Windows.Forms.Panel backPanel;
        private System.Windows.Forms.Panel weekPanel;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label dataLun;
        private System.Windows.Forms.Label dataMer;
        private System.Windows.Forms.Label dataMar;
        private System.Windows.Forms.Label dataDom;
        private System.Windows.Forms.Label dataSab;
        private System.Windows.Forms.Label dataVen;
        private System.Windows.Forms.Label dataGio;
        private System.Windows.Forms.ToolStrip naviToolStrip;
        private System.Windows.Forms.ToolStripTextBox dataTSTBox;
        private System.Windows.Forms.ToolStripButton piùMeseTSButton;
        private System.Windows.Forms.Panel workPanel;
        private System.Windows.Forms.ToolStripButton menoMeseTSButton;
        private System.Windows.Forms.ToolStripButton menoSettTSButton;
        private System.Windows.Forms.ToolStripButton piùSettTSButton;
        private System.Windows.Forms.DataGridView lunDGView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView merDGView;
        private System.Windows.Forms.DataGridView marDGView;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView sabDGView;
        private System.Windows.Forms.DataGridView venDGView;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView gioDGView;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridView domDGView;
        private System.Windows.Forms.RichTextBox lunNoteRTBox;
        private System.Windows.Forms.PictureBox lunRecuperaPBox;
        private System.Windows.Forms.PictureBox lunClearPBox;
        private System.Windows.Forms.PictureBox merClearPBox;
        private System.Windows.Forms.PictureBox merRecuperaPBox;
        private System.Windows.Forms.PictureBox marClearPBox;
        private System.Windows.Forms.PictureBox marRecuperaPBox;
        private System.Windows.Forms.PictureBox domClearPBox;
        private System.Windows.Forms.PictureBox domRecuperaPBox;
        private System.Windows.Forms.PictureBox sabClearPBox;
        private System.Windows.Forms.PictureBox sabRecuperaPBox;
        private System.Windows.Forms.PictureBox venClearPBox;
        private System.Windows.Forms.PictureBox venRecuperaPBox;
        private System.Windows.Forms.PictureBox gioClearPBox;
        private System.Windows.Forms.PictureBox gioRecuperaPBox;
        private System.Windows.Forms.RichTextBox domNoteRTBox;
        private System.Windows.Forms.RichTextBox sabNoteRTBox;
        private System.Windows.Forms.RichTextBox venNoteRTBox;
        private System.Windows.Forms.RichTextBox gioNoteRTBox;
        private System.Windows.Forms.RichTextBox merNoteRTBox;
        private System.Windows.Forms.RichTextBox marNoteRTBox;
        private System.Windows.Forms.Button annullaButton;
        private System.Windows.Forms.RadioButton spunRButton;
        private System.Windows.Forms.RadioButton alimRButton;
        private System.Windows.Forms.Button recuperaWeekButton;
        private System.Windows.Forms.ToolStripButton oggiTSButton;
        private System.Windows.Forms.ToolStripLabel separatoreTSLabel;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.ToolStripComboBox menuTSCBox;
        private System.Windows.Forms.ToolStripLabel separatoreTSLabel1;
        private System.Windows.Forms.Button modificaListaMenuButton;
        private System.Windows.Forms.Button printButton;
    }
}
