using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace InfoNido_Admin
{
	public class ServiziPrezzoEdit : Form
	{
		public string bimboID;

		public string servizioID;

		private DateTime data;

		public InfoNido.InfoNidoResult serviziMese;

		public string qtaZero;

		public decimal iva = 0m;

		private IContainer components = null;

		private Label label29;

		private Label servizioLabel;

		private Label bimboDataLabel;

		private Label label1;

		private Button chiudiButton;

		private Button salvaButton;

		private InfoAsiloComponents.PrezzoBox prezzoNUDown;

		private Label importoIvatoLabel;

		public DateTime Data
		{
			set
			{
				bimboDataLabel.Text = bimboDataLabel.Text.Replace("#data", value.ToShortDateString());
				data = value;
			}
		}

		public string Servizio
		{
			set
			{
				servizioLabel.Text = servizioLabel.Text.Replace("#servizio", value);
			}
		}

		public string NomeBimbo
		{
			set
			{
				bimboDataLabel.Text = bimboDataLabel.Text.Replace("#bambino", value);
			}
		}

		public decimal Prezzo
		{
			set
			{
				prezzoNUDown.Value = value;
			}
		}

		public ServiziPrezzoEdit()
		{
			InitializeComponent();
			importoIvatoLabel.Text = "";
		}

		private void salvaButton_Click(object sender, EventArgs e)
		{
			bool flag = false;
			foreach (DataRow row in serviziMese.dataTable.Rows)
			{
				if (((DateTime)row["data"]).CompareTo(data) == 0 && row["bimboID"].ToString().CompareTo(bimboID) == 0 && row["servizioID"].ToString().CompareTo(servizioID) == 0)
				{
					row["prezzo"] = prezzoNUDown.Value.ToString("0.000");
					flag = true;
				}
			}
			if (!flag)
			{
				serviziMese.dataTable.Rows.Add(bimboID, servizioID, data, qtaZero, prezzoNUDown.Value.ToString("0.000"));
			}
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private void prezzoNUDown_ValueChanged(object sender, EventArgs e)
		{
			importoIvatoLabel.Text = InfoNido.PagamentiUtils.getTotaleIvatoString(prezzoNUDown.Value, iva, true, true, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ServiziPrezzoEdit));
			label29 = new Label();
			servizioLabel = new Label();
			bimboDataLabel = new Label();
			label1 = new Label();
			chiudiButton = new Button();
			salvaButton = new Button();
			prezzoNUDown = new InfoAsiloComponents.PrezzoBox();
			importoIvatoLabel = new Label();
			((ISupportInitialize)prezzoNUDown).BeginInit();
			SuspendLayout();
			label29.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			label29.BorderStyle = BorderStyle.Fixed3D;
			label29.Location = new System.Drawing.Point(8, 47);
			label29.Name = "label29";
			label29.Size = new System.Drawing.Size(268, 2);
			label29.TabIndex = 77;
			label29.Text = "label10";
			servizioLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			servizioLabel.AutoEllipsis = true;
			servizioLabel.BackColor = System.Drawing.Color.Transparent;
			servizioLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			servizioLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			servizioLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			servizioLabel.Location = new System.Drawing.Point(9, 9);
			servizioLabel.Name = "servizioLabel";
			servizioLabel.Size = new System.Drawing.Size(264, 15);
			servizioLabel.TabIndex = 79;
			servizioLabel.Text = "#servizio";
			bimboDataLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			bimboDataLabel.AutoEllipsis = true;
			bimboDataLabel.BackColor = System.Drawing.Color.Transparent;
			bimboDataLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			bimboDataLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			bimboDataLabel.Location = new System.Drawing.Point(9, 26);
			bimboDataLabel.Name = "bimboDataLabel";
			bimboDataLabel.Size = new System.Drawing.Size(264, 15);
			bimboDataLabel.TabIndex = 78;
			bimboDataLabel.Text = "#bambino - #data";
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(60, 76);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(81, 13);
			label1.TabIndex = 81;
			label1.Text = "Costo totale (€):";
			chiudiButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			chiudiButton.AutoSize = true;
			chiudiButton.DialogResult = DialogResult.Cancel;
			chiudiButton.Image = (System.Drawing.Image)resources.GetObject("chiudiButton.Image");
			chiudiButton.Location = new System.Drawing.Point(145, 136);
			chiudiButton.Name = "chiudiButton";
			chiudiButton.Size = new System.Drawing.Size(75, 30);
			chiudiButton.TabIndex = 83;
			chiudiButton.Text = "Chiudi";
			chiudiButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			chiudiButton.UseVisualStyleBackColor = true;
			salvaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			salvaButton.AutoSize = true;
			salvaButton.Image = (System.Drawing.Image)resources.GetObject("salvaButton.Image");
			salvaButton.Location = new System.Drawing.Point(64, 136);
			salvaButton.Name = "salvaButton";
			salvaButton.Size = new System.Drawing.Size(75, 30);
			salvaButton.TabIndex = 82;
			salvaButton.Text = "Salva";
			salvaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			salvaButton.UseVisualStyleBackColor = true;
			salvaButton.Click += new EventHandler(salvaButton_Click);
			prezzoNUDown.DecimalPlaces = 2;
			prezzoNUDown.EnableToolTip_PrezzoIvato = false;
			prezzoNUDown.Location = new System.Drawing.Point(147, 72);
			prezzoNUDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			prezzoNUDown.Minimum = new decimal(new int[] { 9999, 0, 0, int.MinValue });
			prezzoNUDown.Name = "prezzoNUDown";
			prezzoNUDown.Size = new System.Drawing.Size(78, 20);
			prezzoNUDown.TabIndex = 80;
			prezzoNUDown.ValueChanged += new EventHandler(prezzoNUDown_ValueChanged);
			importoIvatoLabel.AutoSize = true;
			importoIvatoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			importoIvatoLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
			importoIvatoLabel.Location = new System.Drawing.Point(147, 95);
			importoIvatoLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			importoIvatoLabel.Name = "importoIvatoLabel";
			importoIvatoLabel.Size = new System.Drawing.Size(69, 13);
			importoIvatoLabel.TabIndex = 162;
			importoIvatoLabel.Text = "Importo Ivato";
			AcceptButton = salvaButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = chiudiButton;
			ClientSize = new System.Drawing.Size(285, 181);
			base.Controls.Add(importoIvatoLabel);
			base.Controls.Add(prezzoNUDown);
			base.Controls.Add(chiudiButton);
			base.Controls.Add(salvaButton);
			base.Controls.Add(label1);
			base.Controls.Add(label29);
			base.Controls.Add(servizioLabel);
			base.Controls.Add(bimboDataLabel);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "ServiziPrezzoEdit";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			Text = "Modifica prezzo servizio";
			((ISupportInitialize)prezzoNUDown).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
	public class Pagamenti_form : Form
	{
		private const string titoloForm = "Pagamenti";

		private InfoNido.InfoNidoDB database;

		private IContainer components = null;

		private TableLayoutPanel tableLayoutPanel;

		private Button printButton;

		private FlowLayoutPanel rightFlowLayoutPanel;

		private FlowLayoutPanel flowLayoutPanel1;

		private pagamentiSearchInsert pagamentiSearchInsert;

		private bool primoAvvio = true;

		private Button newButton;

		private Button delButton;

		private Button saveButton;

		private Button mostraAvanzateButton;

		public bool Edit_State
		{
			get
			{
				return pagamentiSearchInsert.insertState();
			}
		}

		public Pagamenti_form()
		{
			InitializeComponent();
			pagamentiSearchInsert.formPadre = this;

			ToolTip toolTip = new ToolTip();
			toolTip.IsBalloon = false;
			toolTip.ToolTipIcon = ToolTipIcon.None;

            toolTip.SetToolTip(saveButton, "Salva modifiche");
            toolTip.SetToolTip(mostraAvanzateButton, "Abilitazione modifiche");
		}

		public void setDatabase(InfoNido.InfoNidoDB db)
		{
			database = db;
			pagamentiSearchInsert.setDatabase(database);
		}

		public void executeSearch()
		{
			pagamentiSearchInsert.resetCheckInsert();
			pagamentiSearchInsert.executeSearch();
		}

		public StampOption getStampOption(bool save)
		{
			StampOption result = new StampOption(null, new object[10], InfoAsiloStamp.Stamp.Pagamenti, "Pagamenti");
			if (save && pagamentiSearchInsert.insertState())
			{
				DialogResult dialogResult = MessageBox.Show(InfoNido_Admin.Pagamenti.ResourcePagamenti.pagamentiStampaUnsaved, "Pagamenti", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
				if (dialogResult == DialogResult.Cancel)
				{
					result.singleParam = null;
					result.multipleParam = null;
					return result;
				}
				if (dialogResult == DialogResult.Yes && !pagamentiSearchInsert.saveModify())
				{
					result.singleParam = null;
					result.multipleParam = null;
					return result;
				}
			}
			return result;
		}

		public StampOption getStampOption_StampaRiepilogativa()
		{
			StampOption result = new StampOption(null, null, InfoAsiloStamp.Stamp.Pagamenti, "Pagamenti");
            ActiveControl = saveButton;
			result = pagamentiSearchInsert.getStampOption_StampaRiepilogativa(result);
			return result;
		}

		public void setElimina()
		{
			delButton.Text = "Elimina";
			delButton.Image = InfoNido_Admin.Properties.Resources.Cestino_small;
			delButton.Size = new System.Drawing.Size(71, 34);
		}

		public void setRipristina()
		{
			delButton.Text = "Ripristina";
			delButton.Image = InfoNido_Admin.Properties.Resources.Ripristina_small;
			delButton.Size = new System.Drawing.Size(81, 34);
		}

		private void Pagamenti_Shown(object sender, EventArgs e)
		{
			if (!MainForm.moduliAttivi.gestEconomica || !InfoNido.LoginUtils.checkPermessoCurr(database, InfoNido.LoginUtils.PermessiAdmin.Pagamenti))
			{
				Visible = false;
				Refresh();
				if (!MainForm.moduliAttivi.gestEconomica)
				{
					MessageBox.Show(InfoNido_Admin.Properties.Resources.attModuliAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show(InfoNido_Admin.Properties.Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				Close();
			}
			printButton.Enabled = InfoNido.LoginUtils.checkPermessoCurr(database, InfoNido.LoginUtils.PermessiAdmin.Stampa);
		}

		private void printButton_Click(object sender, EventArgs e)
		{
			(base.MdiParent as InfoNido_Admin.MainForm).avviaSelezioneStampa(getStampOption(true));
		}

		private void Pagamenti_Load(object sender, EventArgs e)
		{
			executeSearch();
			bool visible = InfoNido.LoginUtils.checkPermessoCurr(database, InfoNido.LoginUtils.PermessiAdminSec.PagamentiS);
			mostraAvanzateButton.Visible = visible;
			saveButton.Visible = visible;
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			pagamentiSearchInsert.saveModify();
		}

		private void Pagamenti_FormClosing(object sender, FormClosingEventArgs e)
		{
			pagamentiSearchInsert.saveFiltriRicerca();
			if (pagamentiSearchInsert.insertState())
			{
				DialogResult dialogResult = MessageBox.Show(InfoNido_Admin.Pagamenti.ResourcePagamenti.pagamentiExitUnsaved, "Pagamenti", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
				if (dialogResult == DialogResult.Yes && !pagamentiSearchInsert.saveModify())
				{
					e.Cancel = true;
				}
			}
		}

		private void mostraAvanzateButton_Click(object sender, EventArgs e)
		{
			if (pagamentiSearchInsert.getAvanzateState())
			{
				pagamentiSearchInsert.setAvanzateState(false);
				mostraAvanzateButton.Text = "Mostra avanzate";
				mostraAvanzateButton.Size = new System.Drawing.Size(121, 34);
			}
			else
			{
				pagamentiSearchInsert.setAvanzateState(true);
				mostraAvanzateButton.Text = "Nascondi avanzate";
				mostraAvanzateButton.Size = new System.Drawing.Size(134, 34);
			}
		}

		private void delButton_Click(object sender, EventArgs e)
		{
			if (delButton.Text == "Elimina")
			{
				if (!pagamentiSearchInsert.delSelectedPagamento())
				{
					return;
				}
			}
			else if (delButton.Text == "Ripristina")
			{
				pagamentiSearchInsert.ripristinaSelectedPagamento();
			}
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			pagamentiSearchInsert.insertPagamento();
		}

		private void Pagamenti_form_Activated(object sender, EventArgs e)
		{
			if (primoAvvio)
			{
				primoAvvio = false;
			}
			else if (!pagamentiSearchInsert.insertState())
			{
				pagamentiSearchInsert.aggiornaListaPagamenti();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Pagamenti_form));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.rightFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.newButton = new System.Windows.Forms.Button();
			this.delButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.mostraAvanzateButton = new System.Windows.Forms.Button();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.printButton = new System.Windows.Forms.Button();
			this.pagamentiSearchInsert = new InfoNido_Admin.pagamentiSearchInsert();
			this.tableLayoutPanel.SuspendLayout();
			this.rightFlowLayoutPanel.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.rightFlowLayoutPanel, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel1, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(942, 40);
			this.tableLayoutPanel.TabIndex = 6;
			// 
			// rightFlowLayoutPanel
			// 
			this.rightFlowLayoutPanel.AutoSize = true;
			this.rightFlowLayoutPanel.Controls.Add(this.newButton);
			this.rightFlowLayoutPanel.Controls.Add(this.delButton);
			this.rightFlowLayoutPanel.Controls.Add(this.saveButton);
			this.rightFlowLayoutPanel.Controls.Add(this.mostraAvanzateButton);
			this.rightFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.rightFlowLayoutPanel.Location = new System.Drawing.Point(200, 0);
			this.rightFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.rightFlowLayoutPanel.Name = "rightFlowLayoutPanel";
			this.rightFlowLayoutPanel.Size = new System.Drawing.Size(742, 40);
			this.rightFlowLayoutPanel.TabIndex = 2;
			// 
			// newButton
			// 
			this.newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.newButton.AutoSize = true;
			this.newButton.Image = InfoNido_Admin.Properties.Resources.New_small;
			this.newButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.newButton.Location = new System.Drawing.Point(662, 3);
			this.newButton.Name = "newButton";
			this.newButton.Padding = new System.Windows.Forms.Padding(2);
			this.newButton.Size = new System.Drawing.Size(77, 34);
			this.newButton.TabIndex = 11;
			this.newButton.Text = "Inserisci";
			this.newButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.newButton.UseVisualStyleBackColor = true;
			this.newButton.Click += new System.EventHandler(this.newButton_Click);
			// 
			// delButton
			// 
			this.delButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.delButton.AutoSize = true;
			this.delButton.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("delButton.Image")));
			this.delButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.delButton.Location = new System.Drawing.Point(585, 3);
			this.delButton.Name = "delButton";
			this.delButton.Padding = new System.Windows.Forms.Padding(2);
			this.delButton.Size = new System.Drawing.Size(71, 34);
			this.delButton.TabIndex = 10;
			this.delButton.Text = "Elimina";
			this.delButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.delButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.delButton.UseVisualStyleBackColor = true;
			this.delButton.Click += new System.EventHandler(this.delButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.AutoSize = true;
			this.saveButton.Image = InfoNido_Admin.Properties.Resources.Floppy_small;
			this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.saveButton.Location = new System.Drawing.Point(509, 3);
			this.saveButton.Name = "saveButton";
			this.saveButton.Padding = new System.Windows.Forms.Padding(2);
			this.saveButton.Size = new System.Drawing.Size(70, 34);
			this.saveButton.TabIndex = 6;
			this.saveButton.Text = "Salva";
			this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// mostraAvanzateButton
			// 
			this.mostraAvanzateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mostraAvanzateButton.AutoSize = true;
			this.mostraAvanzateButton.Image = InfoNido_Admin.Properties.Resources.Edit_small;
			this.mostraAvanzateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.mostraAvanzateButton.Location = new System.Drawing.Point(382, 3);
			this.mostraAvanzateButton.Name = "mostraAvanzateButton";
			this.mostraAvanzateButton.Padding = new System.Windows.Forms.Padding(2);
			this.mostraAvanzateButton.Size = new System.Drawing.Size(121, 34);
			this.mostraAvanzateButton.TabIndex = 7;
			this.mostraAvanzateButton.Text = "Mostra avanzate";
			this.mostraAvanzateButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.mostraAvanzateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.mostraAvanzateButton.UseVisualStyleBackColor = true;
			this.mostraAvanzateButton.Click += new System.EventHandler(this.mostraAvanzateButton_Click);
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
			this.printButton.Image = InfoNido_Admin.Properties.Resources.Stampe_small;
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
			// pagamentiSearchInsert
			// 
			this.pagamentiSearchInsert.BackColor = System.Drawing.Color.Transparent;
			this.pagamentiSearchInsert.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pagamentiSearchInsert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pagamentiSearchInsert.Location = new System.Drawing.Point(0, 40);
			this.pagamentiSearchInsert.Name = "pagamentiSearchInsert";
			this.pagamentiSearchInsert.Padding = new System.Windows.Forms.Padding(8);
			this.pagamentiSearchInsert.Size = new System.Drawing.Size(942, 506);
			this.pagamentiSearchInsert.TabIndex = 7;
			// 
			// Pagamenti_form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(942, 546);
			this.Controls.Add(this.pagamentiSearchInsert);
			this.Controls.Add(this.tableLayoutPanel);
			this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(958, 584);
			this.Name = "Pagamenti_form";
			this.Text = "Pagamenti";
			this.Activated += new System.EventHandler(this.Pagamenti_form_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Pagamenti_FormClosing);
			this.Load += new System.EventHandler(this.Pagamenti_Load);
			this.Shown += new System.EventHandler(this.Pagamenti_Shown);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.rightFlowLayoutPanel.ResumeLayout(false);
			this.rightFlowLayoutPanel.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
