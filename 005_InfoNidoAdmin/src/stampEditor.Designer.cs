namespace InfoNido_Admin
{
    partial class stampEditor
    {
        private System.ComponentModel.IContainer components = null;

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
            this.RtfBox = new RtfPictureBox();
            this.titoloTBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.elementLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.categoriaLabel = new System.Windows.Forms.Label();
            this.tipoLabel = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.boldTSB = new System.Windows.Forms.ToolStripButton();
            this.italicTSB = new System.Windows.Forms.ToolStripButton();
            this.underlineTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.leftTSB = new System.Windows.Forms.ToolStripButton();
            this.centerTSB = new System.Windows.Forms.ToolStripButton();
            this.rightTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.sizeTSCB = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.colorTSDDB = new System.Windows.Forms.ToolStripDropDownButton();
            this.neroMI = new System.Windows.Forms.ToolStripMenuItem();
            this.rossoMI = new System.Windows.Forms.ToolStripMenuItem();
            this.bluMI = new System.Windows.Forms.ToolStripMenuItem();
            this.grigioMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.undoTSB = new System.Windows.Forms.ToolStripButton();
            this.redoTSB = new System.Windows.Forms.ToolStripButton();
            this.label2 = new System.Windows.Forms.Label();
            this.orientamentoCBox = new System.Windows.Forms.ComboBox();
            this.formatoBoxCBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pieDiPaginaCBox = new System.Windows.Forms.ComboBox();
            this.opzElencoBambini = new InfoNido_Admin.opzElencoBambini();
            this.editorElement = new InfoNido_Admin.editorElement();
            this.sediBox = new InfoAsiloComponents.SediBox();
            this.sedeTitoloLabel = new System.Windows.Forms.Label();
            this.panel.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // RtfBox
            // 
            this.RtfBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.RtfBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RtfBox.CausesValidation = false;
            this.RtfBox.DetectUrls = false;
            this.RtfBox.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RtfBox.HideSelection = false;
            this.RtfBox.Location = new System.Drawing.Point(0, 27);
            this.RtfBox.Name = "RtfBox";
            this.RtfBox.Size = new System.Drawing.Size(406, 495);
            this.RtfBox.TabIndex = 0;
            this.RtfBox.Text = "";
            this.RtfBox.SelectionChanged += new System.EventHandler(this.RtfBox_SelectionChanged);
            this.RtfBox.TextChanged += new System.EventHandler(this.Box_TextChanged);
            this.RtfBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RtfBox_KeyDown);
            // 
            // titoloTBox
            // 
            this.titoloTBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.titoloTBox.Location = new System.Drawing.Point(476, 94);
            this.titoloTBox.Name = "titoloTBox";
            this.titoloTBox.Size = new System.Drawing.Size(180, 20);
            this.titoloTBox.TabIndex = 2;
            this.titoloTBox.TextChanged += new System.EventHandler(this.Box_TextChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(434, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Titolo:";
            // 
            // elementLabel
            // 
            this.elementLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.elementLabel.AutoSize = true;
            this.elementLabel.Location = new System.Drawing.Point(434, 207);
            this.elementLabel.Name = "elementLabel";
            this.elementLabel.Size = new System.Drawing.Size(91, 13);
            this.elementLabel.TabIndex = 4;
            this.elementLabel.Text = "Elementi dinamici:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(434, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Categoria:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(434, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Tipo:";
            // 
            // categoriaLabel
            // 
            this.categoriaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.categoriaLabel.AutoEllipsis = true;
            this.categoriaLabel.Location = new System.Drawing.Point(495, 55);
            this.categoriaLabel.Name = "categoriaLabel";
            this.categoriaLabel.Size = new System.Drawing.Size(161, 13);
            this.categoriaLabel.TabIndex = 8;
            this.categoriaLabel.Text = "---";
            // 
            // tipoLabel
            // 
            this.tipoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tipoLabel.AutoEllipsis = true;
            this.tipoLabel.Location = new System.Drawing.Point(471, 76);
            this.tipoLabel.Name = "tipoLabel";
            this.tipoLabel.Size = new System.Drawing.Size(185, 13);
            this.tipoLabel.TabIndex = 9;
            this.tipoLabel.Text = "---";
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel.Controls.Add(this.toolStrip);
            this.panel.Controls.Add(this.RtfBox);
            this.panel.Location = new System.Drawing.Point(9, 24);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(410, 526);
            this.panel.TabIndex = 10;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.boldTSB,
            this.italicTSB,
            this.underlineTSB,
            this.toolStripSeparator,
            this.leftTSB,
            this.centerTSB,
            this.rightTSB,
            this.toolStripSeparator3,
            this.sizeTSCB,
            this.toolStripSeparator1,
            this.colorTSDDB,
            this.toolStripSeparator2,
            this.undoTSB,
            this.redoTSB});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(406, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // boldTSB
            // 
            this.boldTSB.CheckOnClick = true;
            this.boldTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.boldTSB.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold);
            this.boldTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.boldTSB.Name = "boldTSB";
            this.boldTSB.Size = new System.Drawing.Size(23, 22);
            this.boldTSB.Text = "G";
            this.boldTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.boldTSB.ToolTipText = "Grassetto";
            this.boldTSB.Click += new System.EventHandler(this.boldTSB_Click);
            // 
            // italicTSB
            // 
            this.italicTSB.CheckOnClick = true;
            this.italicTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.italicTSB.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.italicTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.italicTSB.Name = "italicTSB";
            this.italicTSB.Size = new System.Drawing.Size(23, 22);
            this.italicTSB.Text = "C";
            this.italicTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.italicTSB.ToolTipText = "Corsivo";
            this.italicTSB.Click += new System.EventHandler(this.italicTSB_Click);
            // 
            // underlineTSB
            // 
            this.underlineTSB.CheckOnClick = true;
            this.underlineTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.underlineTSB.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.underlineTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.underlineTSB.Name = "underlineTSB";
            this.underlineTSB.Size = new System.Drawing.Size(23, 22);
            this.underlineTSB.Text = "S";
            this.underlineTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.underlineTSB.ToolTipText = "Sottolineato";
            this.underlineTSB.Click += new System.EventHandler(this.underlineTSB_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // leftTSB
            // 
            this.leftTSB.Checked = true;
            this.leftTSB.CheckOnClick = true;
            this.leftTSB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.leftTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.leftTSB.Image = global::InfoNido_Admin.Properties.Resources.alignLeft;
            this.leftTSB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.leftTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.leftTSB.Name = "leftTSB";
            this.leftTSB.Size = new System.Drawing.Size(23, 22);
            this.leftTSB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.leftTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.leftTSB.ToolTipText = "Allinea testo a sinistra";
            this.leftTSB.Click += new System.EventHandler(this.leftTSB_Click);
            // 
            // centerTSB
            // 
            this.centerTSB.CheckOnClick = true;
            this.centerTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.centerTSB.Image = global::InfoNido_Admin.Properties.Resources.alignCenter;
            this.centerTSB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.centerTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.centerTSB.Name = "centerTSB";
            this.centerTSB.Size = new System.Drawing.Size(23, 22);
            this.centerTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.centerTSB.ToolTipText = "Centra";
            this.centerTSB.Click += new System.EventHandler(this.centerTSB_Click);
            // 
            // rightTSB
            // 
            this.rightTSB.CheckOnClick = true;
            this.rightTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rightTSB.Image = global::InfoNido_Admin.Properties.Resources.alignRight;
            this.rightTSB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.rightTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rightTSB.Name = "rightTSB";
            this.rightTSB.Size = new System.Drawing.Size(23, 22);
            this.rightTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.rightTSB.ToolTipText = "Allinea testo a destra";
            this.rightTSB.Click += new System.EventHandler(this.rightTSB_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // sizeTSCB
            // 
            this.sizeTSCB.AutoSize = false;
            this.sizeTSCB.DropDownWidth = 50;
            this.sizeTSCB.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.sizeTSCB.MaxDropDownItems = 16;
            this.sizeTSCB.MaxLength = 3;
            this.sizeTSCB.Name = "sizeTSCB";
            this.sizeTSCB.Size = new System.Drawing.Size(50, 23);
            this.sizeTSCB.Text = "11";
            this.sizeTSCB.ToolTipText = "Dimensione carattere";
            this.sizeTSCB.SelectedIndexChanged += new System.EventHandler(this.sizeTSCB_SelectedIndexChanged);
            this.sizeTSCB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sizeTSCB_KeyPress);
            this.sizeTSCB.Validating += new System.ComponentModel.CancelEventHandler(this.sizeTSCB_Validating);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // colorTSDDB
            // 
            this.colorTSDDB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.colorTSDDB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neroMI,
            this.rossoMI,
            this.bluMI,
            this.grigioMI});
            this.colorTSDDB.Image = global::InfoNido_Admin.Properties.Resources.colorBlack;
            this.colorTSDDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.colorTSDDB.Name = "colorTSDDB";
            this.colorTSDDB.Size = new System.Drawing.Size(29, 22);
            this.colorTSDDB.Text = "toolStripDropDownButton1";
            this.colorTSDDB.ToolTipText = "Colore del testo";
            // 
            // neroMI
            // 
            this.neroMI.Checked = true;
            this.neroMI.CheckOnClick = true;
            this.neroMI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.neroMI.Image = global::InfoNido_Admin.Properties.Resources.colorBlack;
            this.neroMI.Name = "neroMI";
            this.neroMI.Size = new System.Drawing.Size(106, 22);
            this.neroMI.Text = "Nero";
            this.neroMI.Click += new System.EventHandler(this.colorMI_Click);
            // 
            // rossoMI
            // 
            this.rossoMI.CheckOnClick = true;
            this.rossoMI.Image = global::InfoNido_Admin.Properties.Resources.colorRed;
            this.rossoMI.Name = "rossoMI";
            this.rossoMI.Size = new System.Drawing.Size(106, 22);
            this.rossoMI.Text = "Rosso";
            this.rossoMI.Click += new System.EventHandler(this.colorMI_Click);
            // 
            // bluMI
            // 
            this.bluMI.CheckOnClick = true;
            this.bluMI.Image = global::InfoNido_Admin.Properties.Resources.colorBlue;
            this.bluMI.Name = "bluMI";
            this.bluMI.Size = new System.Drawing.Size(106, 22);
            this.bluMI.Text = "Blu";
            this.bluMI.Click += new System.EventHandler(this.colorMI_Click);
            // 
            // grigioMI
            // 
            this.grigioMI.CheckOnClick = true;
            this.grigioMI.Image = global::InfoNido_Admin.Properties.Resources.colorGray;
            this.grigioMI.Name = "grigioMI";
            this.grigioMI.Size = new System.Drawing.Size(106, 22);
            this.grigioMI.Text = "Grigio";
            this.grigioMI.Click += new System.EventHandler(this.colorMI_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // undoTSB
            // 
            this.undoTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoTSB.Image = global::InfoNido_Admin.Properties.Resources.undo;
            this.undoTSB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.undoTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoTSB.Name = "undoTSB";
            this.undoTSB.Size = new System.Drawing.Size(23, 22);
            this.undoTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.undoTSB.ToolTipText = "Annulla";
            this.undoTSB.Click += new System.EventHandler(this.undoTSB_Click);
            // 
            // redoTSB
            // 
            this.redoTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoTSB.Image = global::InfoNido_Admin.Properties.Resources.redo;
            this.redoTSB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.redoTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoTSB.Name = "redoTSB";
            this.redoTSB.Size = new System.Drawing.Size(23, 22);
            this.redoTSB.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.redoTSB.ToolTipText = "Ripeti";
            this.redoTSB.Click += new System.EventHandler(this.redoTSB_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(434, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Orientamento:";
            // 
            // orientamentoCBox
            // 
            this.orientamentoCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.orientamentoCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.orientamentoCBox.FormattingEnabled = true;
            this.orientamentoCBox.Items.AddRange(new object[] {
            "Verticale",
            "Orizzontale"});
            this.orientamentoCBox.Location = new System.Drawing.Point(513, 120);
            this.orientamentoCBox.Name = "orientamentoCBox";
            this.orientamentoCBox.Size = new System.Drawing.Size(143, 21);
            this.orientamentoCBox.TabIndex = 17;
            this.orientamentoCBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // formatoBoxCBox
            // 
            this.formatoBoxCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.formatoBoxCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatoBoxCBox.FormattingEnabled = true;
            this.formatoBoxCBox.Items.AddRange(new object[] {
            "Nessuno",
            "Sottolineato",
            "Grassetto",
            "Corsivo"});
            this.formatoBoxCBox.Location = new System.Drawing.Point(513, 147);
            this.formatoBoxCBox.Name = "formatoBoxCBox";
            this.formatoBoxCBox.Size = new System.Drawing.Size(143, 21);
            this.formatoBoxCBox.TabIndex = 18;
            this.formatoBoxCBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(434, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Riquadri:";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(434, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Piè di pagina:";
            // 
            // pieDiPaginaCBox
            // 
            this.pieDiPaginaCBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pieDiPaginaCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pieDiPaginaCBox.FormattingEnabled = true;
            this.pieDiPaginaCBox.Items.AddRange(new object[] {
            "Nessuno",
            "Data",
            "Numero di pagina",
            "Data e Numero di pagina"});
            this.pieDiPaginaCBox.Location = new System.Drawing.Point(513, 174);
            this.pieDiPaginaCBox.Name = "pieDiPaginaCBox";
            this.pieDiPaginaCBox.Size = new System.Drawing.Size(143, 21);
            this.pieDiPaginaCBox.TabIndex = 20;
            this.pieDiPaginaCBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // opzElencoBambini
            // 
            this.opzElencoBambini.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opzElencoBambini.Location = new System.Drawing.Point(9, 18);
            this.opzElencoBambini.Name = "opzElencoBambini";
            this.opzElencoBambini.Size = new System.Drawing.Size(408, 251);
            this.opzElencoBambini.TabIndex = 15;
            // 
            // editorElement
            // 
            this.editorElement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.editorElement.Location = new System.Drawing.Point(437, 223);
            this.editorElement.Name = "editorElement";
            this.editorElement.Size = new System.Drawing.Size(219, 327);
            this.editorElement.TabIndex = 5;
            // 
            // sediBox
            // 
            this.sediBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sediBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sediBox.FormattingEnabled = true;
            this.sediBox.Location = new System.Drawing.Point(475, 21);
            this.sediBox.Name = "sediBox";
            this.sediBox.Size = new System.Drawing.Size(181, 21);
            this.sediBox.TabIndex = 0;
            // 
            // sedeTitoloLabel
            // 
            this.sedeTitoloLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sedeTitoloLabel.AutoSize = true;
            this.sedeTitoloLabel.Location = new System.Drawing.Point(434, 24);
            this.sedeTitoloLabel.Name = "sedeTitoloLabel";
            this.sedeTitoloLabel.Size = new System.Drawing.Size(35, 13);
            this.sedeTitoloLabel.TabIndex = 23;
            this.sedeTitoloLabel.Text = "Sede:";
            // 
            // stampEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sedeTitoloLabel);
            this.Controls.Add(this.sediBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pieDiPaginaCBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.formatoBoxCBox);
            this.Controls.Add(this.orientamentoCBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.opzElencoBambini);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.tipoLabel);
            this.Controls.Add(this.categoriaLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.editorElement);
            this.Controls.Add(this.elementLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.titoloTBox);
            this.Name = "stampEditor";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(665, 559);
            this.SizeChanged += new System.EventHandler(this.stampEditor_SizeChanged);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private RtfPictureBox RtfBox;
        private System.Windows.Forms.TextBox titoloTBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label elementLabel;
        private editorElement editorElement;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label categoriaLabel;
        private System.Windows.Forms.Label tipoLabel;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton boldTSB;
        private System.Windows.Forms.ToolStripButton italicTSB;
        private System.Windows.Forms.ToolStripButton underlineTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton leftTSB;
        private System.Windows.Forms.ToolStripButton centerTSB;
        private System.Windows.Forms.ToolStripButton rightTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton undoTSB;
        private System.Windows.Forms.ToolStripButton redoTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripComboBox sizeTSCB;
        private System.Windows.Forms.ToolStripDropDownButton colorTSDDB;
        private System.Windows.Forms.ToolStripMenuItem neroMI;
        private System.Windows.Forms.ToolStripMenuItem rossoMI;
        private System.Windows.Forms.ToolStripMenuItem bluMI;
        private System.Windows.Forms.ToolStripMenuItem grigioMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private opzElencoBambini opzElencoBambini;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox orientamentoCBox;
        private System.Windows.Forms.ComboBox formatoBoxCBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox pieDiPaginaCBox;
        private InfoAsiloComponents.SediBox sediBox;
        private System.Windows.Forms.Label sedeTitoloLabel;
    }
}
