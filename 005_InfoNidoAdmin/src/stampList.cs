/*
 * Implements a Windows Forms panel for browsing, previewing and managing print templates stored in
 * the MySQL "stampe" table. Picking a leaf in the category tree sets categoriaStampa and
 * tipoStampa and reloads the template list for the current asilo. The reloaded rows are kept in
 * stampListResult, and every other method finds the selected template through the list item's
 * index into those rows. Selecting a template fills the RTF preview and the two option boxes, and
 * changing a box writes the change back to the database. The host must call setDatabase,
 * setTipoAsilo and setMdiParent before the tree is used or a template is printed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using InfoNido_Admin.Properties;
using InfoNido;
using System.IO;
using InfoAsiloStamp;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;

namespace InfoNido_Admin {
	/// <summary>
	/// The UserControl hosting the category tree, the template tile list, the RTF preview and the
	/// option boxes; it raises resultDoubleClick when the user double-clicks or presses Enter on a
	/// single template.
	/// </summary>
	public class stampList : UserControl {
		/// <summary>
		/// Caption used by every message box this control shows.
		/// </summary>
		private const String titoloForm = "Template di stampa";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView stampListView;
		private RtfPictureBox previewRtf;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox opzioniGBox;
		private System.Windows.Forms.CheckBox autoStampCBox;
		private System.Windows.Forms.CheckBox predefinitaCBox;
		private System.Windows.Forms.ImageList stampImageList;
		private System.Windows.Forms.ImageList treeImageList;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;

		/// <summary>
		/// Database access for all queries, inserts and saves; it must be set through setDatabase
		/// before any tree node is selected.
		/// </summary>
		private InfoNidoDB database;

		/// <summary>
		/// Asilo value bound to ?asilo when listing and importing, so an imported template belongs
		/// to the current asilo rather than the one written in the file.
		/// </summary>
		private String asiloString;
		/// <summary>
		/// Category and type of the selected tree leaf; both are reset to "" on every list reload
		/// and stay "" when a top-level category node is selected.
		/// </summary>
		private String categoriaStampa;
		private String tipoStampa;

		/// <summary>
		/// Rows behind the list view, kept in the same order as the items, so a ListViewItem.Index
		/// is also a row index into dataTable.
		/// </summary>
		private InfoNidoResult stampListResult;

		// event provider
		public event EventHandler resultDoubleClick;

		// links
		private Form MdiParent;

		/// <summary>
		/// The "locked" and "unlocked" image keys added here are the ones updateStampeListView
		/// gives each item, and the 0.7 zoom matches the value re-applied after each preview load.
		/// </summary>
		public stampList() {
			InitializeComponent();

			// set bkgcolor
			previewRtf.BackColor = Color.White;

			// aggiungo normali immagini
			this.stampImageList.Images.Add("unlocked", Resources.DocUnlocked);
			// The item icon is chosen by image key, so the keys must match the strings used when
			// the list is filled.
			this.stampImageList.Images.Add("locked", Resources.DocLocked);
			this.stampImageList.Images.Add("singleClip", Resources.Paperclip);

			// rtf zoom
			previewRtf.ZoomFactor = (float) 0.7;

			// tooltip
			ToolTip tooltip = new ToolTip();
			// A single plain tooltip serves both option boxes.
			tooltip.IsBalloon = false;
			tooltip.ToolTipIcon = ToolTipIcon.None;

			tooltip.SetToolTip(this.predefinitaCBox, "Seleziona come preferita all'avvio di una stampa");
			tooltip.SetToolTip(this.autoStampCBox, "Genera automaticamente la stampa all'inserimento di una nuova scheda");
		}


		#region ### designer ###
		/// <summary>
		/// Disposes the designer container, which owns the two image lists created with it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed category tree; each leaf's Name, such as "bambini.elenco", is the key
		/// switched on in updateStampeListView and looked up in selectCategoriaTipo. Leaves carry
		/// no image of their own, so they use the tree's ImageIndex 0 and SelectedImageIndex 1.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TreeNode adultiStampaSingolaNode = new System.Windows.Forms.TreeNode("Stampa singola");
			System.Windows.Forms.TreeNode adultiNode = new System.Windows.Forms.TreeNode("Adulti", 2, 2, new System.Windows.Forms.TreeNode[] {
				adultiStampaSingolaNode});
			System.Windows.Forms.TreeNode bambiniElencoNode = new System.Windows.Forms.TreeNode("Elenco");
			System.Windows.Forms.TreeNode bambiniStampaSingolaNode = new System.Windows.Forms.TreeNode("Stampa singola");
			System.Windows.Forms.TreeNode bambiniNode = new System.Windows.Forms.TreeNode("Bambini", 3, 3, new System.Windows.Forms.TreeNode[] {
				bambiniElencoNode,
				bambiniStampaSingolaNode});
			System.Windows.Forms.TreeNode contrattiStampaSingolaNode = new System.Windows.Forms.TreeNode("Stampa singola");
			System.Windows.Forms.TreeNode contrattiNode = new System.Windows.Forms.TreeNode("Contratti", 4, 4, new System.Windows.Forms.TreeNode[] {
				contrattiStampaSingolaNode});
			System.Windows.Forms.TreeNode docFiscaliStampaSingolaNode = new System.Windows.Forms.TreeNode("Stampa singola");
			System.Windows.Forms.TreeNode docFiscaliStampaRiepilogativaNode = new System.Windows.Forms.TreeNode("Stampa riepilogativa");
			System.Windows.Forms.TreeNode docFiscaliNode = new System.Windows.Forms.TreeNode("Documenti fiscali", 5, 5, new System.Windows.Forms.TreeNode[] {
				docFiscaliStampaSingolaNode,
				docFiscaliStampaRiepilogativaNode});
			System.Windows.Forms.TreeNode pagamentiStampaRiepilogativaNode = new System.Windows.Forms.TreeNode("Stampa riepilogativa");
			System.Windows.Forms.TreeNode pagamentiNode = new System.Windows.Forms.TreeNode("Pagamenti", 9, 9, new System.Windows.Forms.TreeNode[] {
				pagamentiStampaRiepilogativaNode});
			System.Windows.Forms.TreeNode ricaricheStampaRiepilogativaNode = new System.Windows.Forms.TreeNode("Stampa riepilogativa");
			System.Windows.Forms.TreeNode ricaricheNode = new System.Windows.Forms.TreeNode("Ricariche", 12, 12, new System.Windows.Forms.TreeNode[] {
				ricaricheStampaRiepilogativaNode});
			System.Windows.Forms.TreeNode primaNotaStampaRiepilogativaNode = new System.Windows.Forms.TreeNode("Stampa riepilogativa");
			System.Windows.Forms.TreeNode primaNotaNode = new System.Windows.Forms.TreeNode("Prima nota", 11, 11, new System.Windows.Forms.TreeNode[] {
				primaNotaStampaRiepilogativaNode});
			System.Windows.Forms.TreeNode sezioniStampaSingolaNode = new System.Windows.Forms.TreeNode("Stampa singola");
			System.Windows.Forms.TreeNode sezioniNode = new System.Windows.Forms.TreeNode("Sezioni", 10, 10, new System.Windows.Forms.TreeNode[] {
				sezioniStampaSingolaNode});
			System.Windows.Forms.TreeNode cucinaStampaMenuNode = new System.Windows.Forms.TreeNode("Stampa menu");
			System.Windows.Forms.TreeNode cucinaNode = new System.Windows.Forms.TreeNode("Cucina", 6, 6, new System.Windows.Forms.TreeNode[] {
				cucinaStampaMenuNode});
			System.Windows.Forms.TreeNode presDipendentiFoglioPresenzeNode = new System.Windows.Forms.TreeNode("Foglio presenze");
			System.Windows.Forms.TreeNode presDipendentiStampaRiepilogativaNode = new System.Windows.Forms.TreeNode("Stampa riepilogativa");
			System.Windows.Forms.TreeNode presDipendentiNode = new System.Windows.Forms.TreeNode("Presenze dipendenti", 7, 7, new System.Windows.Forms.TreeNode[] {
				presDipendentiFoglioPresenzeNode,
				presDipendentiStampaRiepilogativaNode});
			System.Windows.Forms.TreeNode presBambiniStampaSingolaNode = new System.Windows.Forms.TreeNode("Stampa singola");
			System.Windows.Forms.TreeNode presBambiniStampaRiepilogativaNode = new System.Windows.Forms.TreeNode("Stampa riepilogativa");
			System.Windows.Forms.TreeNode presBambiniNode = new System.Windows.Forms.TreeNode("Presenze bambini", 8, 8, new System.Windows.Forms.TreeNode[] {
				presBambiniStampaSingolaNode,
				presBambiniStampaRiepilogativaNode});
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(stampList));
			this.treeView = new System.Windows.Forms.TreeView();
			this.treeImageList = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.stampListView = new System.Windows.Forms.ListView();
			this.stampImageList = new System.Windows.Forms.ImageList(this.components);
			this.previewRtf = new RtfPictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.opzioniGBox = new System.Windows.Forms.GroupBox();
			this.autoStampCBox = new System.Windows.Forms.CheckBox();
			this.predefinitaCBox = new System.Windows.Forms.CheckBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.opzioniGBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.treeImageList;
			this.treeView.ItemHeight = 18;
			this.treeView.Location = new System.Drawing.Point(9, 41);
			this.treeView.Name = "treeView";
			adultiStampaSingolaNode.Name = "adulti.stampaSingola";
			adultiStampaSingolaNode.Text = "Stampa singola";
			adultiNode.ImageIndex = 2;
			adultiNode.Name = "adulti";
			adultiNode.SelectedImageIndex = 2;
			adultiNode.Text = "Adulti";
			bambiniElencoNode.Name = "bambini.elenco";
			bambiniElencoNode.Text = "Elenco";
			bambiniStampaSingolaNode.Name = "bambini.stampaSingola";
			bambiniStampaSingolaNode.Text = "Stampa singola";
			bambiniNode.ImageIndex = 3;
			bambiniNode.Name = "bambini";
			bambiniNode.SelectedImageIndex = 3;
			bambiniNode.Text = "Bambini";
			contrattiStampaSingolaNode.Name = "contratti.stampaSingola";
			contrattiStampaSingolaNode.Text = "Stampa singola";
			contrattiNode.ImageIndex = 4;
			contrattiNode.Name = "contratti";
			contrattiNode.SelectedImageIndex = 4;
			contrattiNode.Text = "Contratti";
			docFiscaliStampaSingolaNode.Name = "docFiscali.stampaSingola";
			docFiscaliStampaSingolaNode.Text = "Stampa singola";
			docFiscaliStampaRiepilogativaNode.Name = "docFiscali.stampaRiepilogativa";
			docFiscaliStampaRiepilogativaNode.Text = "Stampa riepilogativa";
			docFiscaliNode.ImageIndex = 5;
			docFiscaliNode.Name = "docFiscali";
			docFiscaliNode.SelectedImageIndex = 5;
			docFiscaliNode.Text = "Documenti fiscali";
			pagamentiStampaRiepilogativaNode.Name = "pagamenti.stampaRiepilogativa";
			pagamentiStampaRiepilogativaNode.Text = "Stampa riepilogativa";
			pagamentiNode.ImageIndex = 9;
			pagamentiNode.Name = "pagamenti";
			pagamentiNode.SelectedImageIndex = 9;
			pagamentiNode.Text = "Pagamenti";
			ricaricheStampaRiepilogativaNode.Name = "ricariche.stampaRiepilogativa";
			ricaricheStampaRiepilogativaNode.Text = "Stampa riepilogativa";
			ricaricheNode.ImageIndex = 12;
			ricaricheNode.Name = "ricariche";
			ricaricheNode.SelectedImageIndex = 12;
			ricaricheNode.Text = "Ricariche";
			primaNotaStampaRiepilogativaNode.Name = "primaNota.stampaRiepilogativa";
			primaNotaStampaRiepilogativaNode.Text = "Stampa riepilogativa";
			primaNotaNode.ImageIndex = 11;
			primaNotaNode.Name = "primaNota";
			primaNotaNode.SelectedImageIndex = 11;
			primaNotaNode.Text = "Prima nota";
			sezioniStampaSingolaNode.Name = "sezioni.stampaSingola";
			sezioniStampaSingolaNode.Text = "Stampa singola";
			sezioniNode.ImageIndex = 10;
			sezioniNode.Name = "sezioni";
			sezioniNode.SelectedImageIndex = 10;
			sezioniNode.Text = "Sezioni";
			cucinaStampaMenuNode.Name = "cucina.stampaMenu";
			cucinaStampaMenuNode.Text = "Stampa menu";
			cucinaNode.ImageIndex = 6;
			cucinaNode.Name = "cucina";
			cucinaNode.SelectedImageIndex = 6;
			cucinaNode.Text = "Cucina";
			presDipendentiFoglioPresenzeNode.Name = "presDipendenti.foglioPresenze";
			presDipendentiFoglioPresenzeNode.Text = "Foglio presenze";
			presDipendentiStampaRiepilogativaNode.Name = "presDipendenti.stampaRiepilogativa";
			presDipendentiStampaRiepilogativaNode.Text = "Stampa riepilogativa";
			presDipendentiNode.ImageIndex = 7;
			presDipendentiNode.Name = "presDipendenti";
			presDipendentiNode.SelectedImageIndex = 7;
			presDipendentiNode.Text = "Presenze dipendenti";
			presBambiniStampaSingolaNode.Name = "presBambini.stampaSingola";
			presBambiniStampaSingolaNode.Text = "Stampa singola";
			presBambiniStampaRiepilogativaNode.Name = "presBambini.stampaRiepilogativa";
			presBambiniStampaRiepilogativaNode.Text = "Stampa riepilogativa";
			presBambiniNode.ImageIndex = 8;
			presBambiniNode.Name = "presBambini";
			presBambiniNode.SelectedImageIndex = 8;
			presBambiniNode.Text = "Presenze bambini";
			this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				adultiNode,
				bambiniNode,
				contrattiNode,
				docFiscaliNode,
				pagamentiNode,
				ricaricheNode,
				primaNotaNode,
				sezioniNode,
				cucinaNode,
				presDipendentiNode,
				presBambiniNode});
			this.treeView.SelectedImageIndex = 1;
			this.treeView.Size = new System.Drawing.Size(178, 287);
			this.treeView.TabIndex = 0;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			// 
			// treeImageList
			// 
			this.treeImageList.Images.AddRange(new System.Drawing.Image[] {
			Resources.FolderClose_smallp,
			Resources.FolderOpen_smallp,
			Resources.Adulti_small,
			Resources.Bambini_small,
			Resources.Contratti_small,
			Resources.Documents_small,
			Resources.Cucina_small,
			Resources.PresenzeDipendenti_small,
			Resources.PresenzeBambini_small,
			Resources.Pagamenti_small,
			Resources.Sezioni_smallp2,
			Resources.PrimaNota_small16x,
			Resources.Ricariche_small});
			this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.treeImageList.Images.SetKeyName(0, "FolderClose_smallp.png");
			this.treeImageList.Images.SetKeyName(1, "FolderOpen_smallp.png");
			this.treeImageList.Images.SetKeyName(2, "Adulti_small16x.png");
			this.treeImageList.Images.SetKeyName(3, "Bambini_small16x.png");
			this.treeImageList.Images.SetKeyName(4, "Contratti_small16x.png");
			this.treeImageList.Images.SetKeyName(5, "Documents_small16x.png");
			this.treeImageList.Images.SetKeyName(6, "Cucina_small16x.png");
			this.treeImageList.Images.SetKeyName(7, "PresenzeDipendenti_small16x.png");
			this.treeImageList.Images.SetKeyName(8, "PresenzeBambini_small16x.png");
			this.treeImageList.Images.SetKeyName(9, "Pagamenti_small16x.png");
			this.treeImageList.Images.SetKeyName(10, "Sezioni_smallp2.png");
			this.treeImageList.Images.SetKeyName(11, "PrimaNota_small16x.png");
			this.treeImageList.Images.SetKeyName(12, "Ricariche_small16x.png");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Categorie di stampa";
			// 
			// stampListView
			// 
			this.stampListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.stampListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.stampListView.HideSelection = false;
			this.stampListView.LargeImageList = this.stampImageList;
			this.stampListView.Location = new System.Drawing.Point(198, 41);
			this.stampListView.MultiSelect = false;
			this.stampListView.Name = "stampListView";
			this.stampListView.Size = new System.Drawing.Size(221, 199);
			this.stampListView.TabIndex = 2;
			this.stampListView.TileSize = new System.Drawing.Size(205, 34);
			this.stampListView.UseCompatibleStateImageBehavior = false;
			this.stampListView.View = System.Windows.Forms.View.Tile;
			this.stampListView.SelectedIndexChanged += new System.EventHandler(this.stampListView_SelectedIndexChanged);
			this.stampListView.DoubleClick += new System.EventHandler(this.stampListView_DoubleClick);
			this.stampListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.stampListView_KeyPress);
			// 
			// stampImageList
			// 
			this.stampImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.stampImageList.ImageSize = new System.Drawing.Size(32, 32);
			this.stampImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// previewRtf
			// 
			this.previewRtf.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.previewRtf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.previewRtf.BackColor = System.Drawing.Color.White;
			this.previewRtf.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.previewRtf.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.previewRtf.DetectUrls = false;
			this.previewRtf.Location = new System.Drawing.Point(445, 80);
			this.previewRtf.Name = "previewRtf";
			this.previewRtf.ReadOnly = true;
			this.previewRtf.Size = new System.Drawing.Size(152, 229);
			this.previewRtf.TabIndex = 3;
			this.previewRtf.Text = "";
			this.previewRtf.SelectionChanged += new System.EventHandler(this.previewRtf_SelectionChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(196, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Lista delle stampe";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(429, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Anteprima";
			// 
			// opzioniGBox
			// 
			this.opzioniGBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.opzioniGBox.Controls.Add(this.autoStampCBox);
			this.opzioniGBox.Controls.Add(this.predefinitaCBox);
			this.opzioniGBox.Location = new System.Drawing.Point(198, 246);
			this.opzioniGBox.Name = "opzioniGBox";
			this.opzioniGBox.Size = new System.Drawing.Size(221, 82);
			this.opzioniGBox.TabIndex = 6;
			this.opzioniGBox.TabStop = false;
			this.opzioniGBox.Text = " Opzioni ";
			// 
			// autoStampCBox
			// 
			this.autoStampCBox.AutoSize = true;
			this.autoStampCBox.Enabled = false;
			this.autoStampCBox.Location = new System.Drawing.Point(17, 52);
			this.autoStampCBox.Name = "autoStampCBox";
			this.autoStampCBox.Size = new System.Drawing.Size(117, 17);
			this.autoStampCBox.TabIndex = 1;
			this.autoStampCBox.Text = "Stampa automatica";
			this.autoStampCBox.UseVisualStyleBackColor = true;
			this.autoStampCBox.CheckedChanged += new System.EventHandler(this.autoStampCBox_CheckedChanged);
			// 
			// predefinitaCBox
			// 
			this.predefinitaCBox.AutoSize = true;
			this.predefinitaCBox.Enabled = false;
			this.predefinitaCBox.Location = new System.Drawing.Point(17, 29);
			this.predefinitaCBox.Name = "predefinitaCBox";
			this.predefinitaCBox.Size = new System.Drawing.Size(114, 17);
			this.predefinitaCBox.TabIndex = 0;
			this.predefinitaCBox.Text = "Stampa predefinita";
			this.predefinitaCBox.UseVisualStyleBackColor = true;
			this.predefinitaCBox.CheckedChanged += new System.EventHandler(this.predefinitaCBox_CheckedChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(430, 41);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(27, 27);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(584, 41);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(27, 27);
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(430, 301);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(27, 27);
			this.pictureBox3.TabIndex = 9;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(584, 301);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(27, 27);
			this.pictureBox4.TabIndex = 10;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.Location = new System.Drawing.Point(455, 41);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(130, 27);
			this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox5.TabIndex = 11;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.Location = new System.Drawing.Point(455, 301);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(130, 27);
			this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox6.TabIndex = 12;
			this.pictureBox6.TabStop = false;
			// 
			// pictureBox7
			// 
			this.pictureBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			this.pictureBox7.Location = new System.Drawing.Point(584, 67);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(27, 236);
			this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox7.TabIndex = 13;
			this.pictureBox7.TabStop = false;
			// 
			// pictureBox8
			// 
			this.pictureBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
			this.pictureBox8.Location = new System.Drawing.Point(430, 67);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(27, 236);
			this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox8.TabIndex = 14;
			this.pictureBox8.TabStop = false;
			// 
			// pictureBox9
			// 
			this.pictureBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox9.BackColor = System.Drawing.Color.White;
			this.pictureBox9.Location = new System.Drawing.Point(445, 58);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(147, 33);
			this.pictureBox9.TabIndex = 15;
			this.pictureBox9.TabStop = false;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "File IAS (*.IAS)|*.IAS";
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "File IAS (*.IAS)|*.IAS";
			// 
			// stampList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.previewRtf);
			this.Controls.Add(this.pictureBox8);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.opzioniGBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.stampListView);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.pictureBox9);
			this.Name = "stampList";
			this.Padding = new System.Windows.Forms.Padding(6);
			this.Size = new System.Drawing.Size(621, 337);
			this.opzioniGBox.ResumeLayout(false);
			this.opzioniGBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion


		#region ### set ###
		/// <summary>
		/// Must be called before any list reload, print or import, since those all go through this
		/// reference.
		/// </summary>
		public void setDatabase(InfoNidoDB db) {
			database = db;
		}
		/// <summary>
		/// Stores the asilo used to filter the list and to stamp imported templates.
		/// </summary>
		public void setTipoAsilo(String tipoAsilo) {
			asiloString = tipoAsilo;
		}
		/// <summary>
		/// The form given here has its MdiChildren searched when printing, and it is cast to
		/// MainForm when a new preview window is placed.
		/// </summary>
		public void setMdiParent(Form _MdiParent) {
			MdiParent = _MdiParent;
		}
		#endregion


		#region ### private ###
		/// <summary>
		/// Reverse of the switch in updateStampeListView: it maps a stored categoria and tipo pair
		/// back to its tree leaf. Setting SelectedNode raises AfterSelect only when the node
		/// changes, and a pair that matches no branch leaves the selection as it was.
		/// </summary>
		private void selectCategoriaTipo(String categoria, String tipo) {
			if (categoria.CompareTo("Adulti") == 0 && tipo.CompareTo("Stampa singola") == 0) {
				treeView.SelectedNode = treeView.Nodes["adulti"].Nodes["adulti.stampaSingola"];
			} else if (categoria.CompareTo("Bambini") == 0 && tipo.CompareTo("Elenco") == 0) {
				treeView.SelectedNode = treeView.Nodes["bambini"].Nodes["bambini.elenco"];
			} else if (categoria.CompareTo("Bambini") == 0 && tipo.CompareTo("Stampa singola") == 0) {
				treeView.SelectedNode = treeView.Nodes["bambini"].Nodes["bambini.stampaSingola"];
			} else if (categoria.CompareTo("Contratti") == 0 && tipo.CompareTo("Stampa singola") == 0) {
				treeView.SelectedNode = treeView.Nodes["contratti"].Nodes["contratti.stampaSingola"];
			} else if (categoria.CompareTo("DocFiscali") == 0 && tipo.CompareTo("Stampa singola") == 0) {
				treeView.SelectedNode = treeView.Nodes["docFiscali"].Nodes["docFiscali.stampaSingola"];
			} else if (categoria.CompareTo("DocFiscali") == 0 && tipo.CompareTo("Stampa riepilogativa") == 0) {
				treeView.SelectedNode = treeView.Nodes["docFiscali"].Nodes["docFiscali.stampaRiepilogativa"];
			} else if (categoria.CompareTo("Pagamenti") == 0 && tipo.CompareTo("Stampa riepilogativa") == 0) {
				treeView.SelectedNode = treeView.Nodes["pagamenti"].Nodes["pagamenti.stampaRiepilogativa"];
			} else if (categoria.CompareTo("Ricariche") == 0 && tipo.CompareTo("Stampa riepilogativa") == 0) {
				treeView.SelectedNode = treeView.Nodes["ricariche"].Nodes["ricariche.stampaRiepilogativa"];
			} else if (categoria.CompareTo("PrimaNota") == 0 && tipo.CompareTo("Stampa riepilogativa") == 0) {
				treeView.SelectedNode = treeView.Nodes["primaNota"].Nodes["primaNota.stampaRiepilogativa"];
			} else if (categoria.CompareTo("Sezioni") == 0 && tipo.CompareTo("Stampa singola") == 0) {
				treeView.SelectedNode = treeView.Nodes["sezioni"].Nodes["sezioni.stampaSingola"];
			} else if (categoria.CompareTo("Cucina") == 0 && tipo.CompareTo("Stampa menu") == 0) {
				treeView.SelectedNode = treeView.Nodes["cucina"].Nodes["cucina.stampaMenu"];
			} else if (categoria.CompareTo("PresDipendenti") == 0 && tipo.CompareTo("Foglio presenze") == 0) {
				treeView.SelectedNode = treeView.Nodes["presDipendenti"].Nodes["presDipendenti.foglioPresenze"];
			} else if (categoria.CompareTo("PresDipendenti") == 0 && tipo.CompareTo("Stampa riepilogativa") == 0) {
				treeView.SelectedNode = treeView.Nodes["PresDipendenti"].Nodes["presDipendenti.stampaRiepilogativa"];
			} else if (categoria.CompareTo("PresBambini") == 0 && tipo.CompareTo("Stampa singola") == 0) {
				treeView.SelectedNode = treeView.Nodes["presBambini"].Nodes["presBambini.stampaSingola"];
			} else if (categoria.CompareTo("PresBambini") == 0 && tipo.CompareTo("Stampa riepilogativa") == 0) {
				treeView.SelectedNode = treeView.Nodes["presBambini"].Nodes["presBambini.stampaRiepilogativa"];
			} 
		}
		#endregion

		
		/// <summary>
		/// Rebuilds the template list from the tree selection: it resets categoria and tipo, maps
		/// the leaf name to the stored pair, queries the matching rows and adds one tile per row.
		/// </summary>
		public void updateStampeListView() {
			categoriaStampa = "";
			tipoStampa = "";

			// Deselecting first raises stampListView_SelectedIndexChanged, which disables and
			// unchecks the option boxes and blanks the preview while the old rows still exist.
			if (stampListView.SelectedItems.Count == 1) {
				// remove any initial selection
				stampListView.SelectedItems[0].Selected = false;
			}

			stampListView.Items.Clear();

			// With nothing selected in the tree, the list stays empty and categoria and tipo stay
			// "".
			if (treeView.SelectedNode == null) {
				return;
			}

			// Top-level category nodes match no case, so the query below still runs, with empty
			// categoria and tipo.
			switch (treeView.SelectedNode.Name) {
				case "adulti.stampaSingola"		:
					categoriaStampa = "Adulti";
					tipoStampa = "Stampa singola";
					break;
				case "bambini.elenco"			:
					categoriaStampa = "Bambini";
					tipoStampa = "Elenco";
					break;
				case "bambini.stampaSingola"	:
					categoriaStampa = "Bambini";
					tipoStampa = "Stampa singola";
					break;
				case "contratti.stampaSingola"	:
					categoriaStampa = "Contratti";
					tipoStampa = "Stampa singola";
					break;
				case "docFiscali.stampaSingola"	:
					categoriaStampa = "DocFiscali";
					tipoStampa = "Stampa singola";
					break;
				case "docFiscali.stampaRiepilogativa"	:
					categoriaStampa = "DocFiscali";
					tipoStampa = "Stampa riepilogativa";
					break;
				case "pagamenti.stampaRiepilogativa"	:
					categoriaStampa = "Pagamenti";
					tipoStampa = "Stampa riepilogativa";
					break;
				case "ricariche.stampaRiepilogativa"	:
					categoriaStampa = "Ricariche";
					tipoStampa = "Stampa riepilogativa";
					break;
				case "primaNota.stampaRiepilogativa"	:
					categoriaStampa = "PrimaNota";
					tipoStampa = "Stampa riepilogativa";
					break;
				case "sezioni.stampaSingola"	:
					categoriaStampa = "Sezioni";
					tipoStampa = "Stampa singola";
					break;
				case "cucina.stampaMenu"		:
					categoriaStampa = "Cucina";
					tipoStampa = "Stampa menu";
					break;
				case "presDipendenti.foglioPresenze"	:
					categoriaStampa = "PresDipendenti";
					tipoStampa = "Foglio presenze";
					break; 
				case "presDipendenti.stampaRiepilogativa"	:
					categoriaStampa = "PresDipendenti";
					tipoStampa = "Stampa riepilogativa";
					break;
				case "presBambini.stampaSingola"	:
					categoriaStampa = "PresBambini";
					tipoStampa = "Stampa singola";
					break;
				case "presBambini.stampaRiepilogativa"	:
					categoriaStampa = "PresBambini";
					tipoStampa = "Stampa riepilogativa";
					break;
			}

			// SediUtils adds a join and extra conditions in front of the categoria, tipo and asilo
			// filter; DISTINCT keeps a template from being listed more than once, and ORDER BY
			// nome fixes the order of the rows and therefore of the tiles.
			MySqlCommand readCommand = new MySqlCommand("SELECT " +
				"DISTINCT stampe.* FROM stampe " +
				SediUtils.queryJoin(SediBoxUtils.TipoTabella.Stampe, "stampe.ID") +
				"WHERE " + SediUtils.queryCondition(false, true) + " categoria=?categoria AND tipo=?tipo AND asilo=?asilo ORDER BY nome");
			readCommand.Parameters.AddWithValue("?categoria", categoriaStampa);
			readCommand.Parameters.AddWithValue("?tipo", tipoStampa);
			readCommand.Parameters.AddWithValue("?asilo", asiloString);

			// The result replaces the previous one, so indexes taken from the old list are no
			// longer valid after this call.
			stampListResult = database.getResult(readCommand);

			// Item i is added for row i, using i as its key, which keeps item Index and row index
			// equal.
			for (int i = 0; i < stampListResult.dataTable.Rows.Count; i++) {
				DataRow currRow = stampListResult.dataTable.Rows[i];
				// Templates flagged as locked in their attributi string get the locked icon; the
				// same check blocks editing and export further down.
				if (AttributiStampUtils.isStampaBloccata(currRow["attributi"].ToString())) {
					stampListView.Items.Add(i.ToString(), currRow["nome"].ToString(), "locked");
				} else {
					stampListView.Items.Add(i.ToString(), currRow["nome"].ToString(), "unlocked");
				}
			}
		}

		/// <summary>
		/// Returns true only when exactly one template is selected and it is not locked; in every
		/// other case it explains why in a message box and returns false.
		/// </summary>
		public bool hasModifyStampSelected() {
			if (stampListView.SelectedItems.Count == 1) {
				if (AttributiStampUtils.isStampaBloccata(stampListResult.dataTable.Rows[stampListView.SelectedItems[0].Index]["attributi"].ToString())) {
					MessageBox.Show(Resources.stampeModificaBloccato, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				} else {
					return true;
				}
			}
			MessageBox.Show(Resources.stampeModificaNessunaSelez, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}

		/// <summary>
		/// Row index of the single selected template, or -1 when zero or several items are
		/// selected.
		/// </summary>
		public int getSelectedRowIndex() {
			if (stampListView.SelectedItems.Count == 1) {
				return stampListView.SelectedItems[0].Index;
			} else {
				return -1;
			}
		}

		/// <summary>
		/// Exposes the rows that back the list so the caller can read the row found through
		/// getSelectedRowIndex.
		/// </summary>
		public InfoNidoResult getStampListResult() {
			return stampListResult;
		}

		/// <summary>
		/// Allows a new template only when a leaf is selected in the tree. Foglio presenze leaves
		/// are refused with their own message, and an empty selection gets the no-selection
		/// message.
		/// </summary>
		public bool hasNewTipoSelected() {
			if (categoriaStampa != null && categoriaStampa.CompareTo("") != 0
				&& tipoStampa != null && tipoStampa.CompareTo("") != 0) {

				// Safe to compare here because the enclosing check has already ensured tipoStampa
				// is not empty.
				if (getSelectedTipo().CompareTo("Foglio presenze") == 0) {
					MessageBox.Show(Resources.stampeInserisciBloccato, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				} else {
					return true;
				}				
			}
			MessageBox.Show(Resources.stampeInserisciNussunaSelez, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
		/// <summary>
		/// Both getters turn the "" reset value into null for callers.
		/// </summary>
		public String getSelectedCategoria() {
			if (categoriaStampa != null && categoriaStampa.CompareTo("") != 0) {
				return categoriaStampa;
			}
			return null;
		}
		public String getSelectedTipo() {
			if (tipoStampa != null && tipoStampa.CompareTo("") != 0) {
				return tipoStampa;
			}
			return null;
		}

		/// <summary>
		/// Renders the selected template to a file through ParserRtf and opens that file in a
		/// Stampe MDI child. Only two cases produce a file: a Bambini Elenco template, and a
		/// PresDipendenti template named exactly "Intestazione". Any other template leaves nomeFile
		/// as "" and falls through to the blocked message.
		/// </summary>
		public void printStampSelected() {
			if (stampListView.SelectedItems.Count == 1) {
				String nomeFile = "";
				// The row is taken before the wait form is shown, using the same index mapping as
				// the other methods.
				DataRow currRow = stampListResult.dataTable.Rows[stampListView.SelectedItems[0].Index];

				// 1. sarà lento -> attesa
				Attesa attesaForm = new Attesa();
				// Refresh paints the wait form at once, because PDF generation blocks the UI
				// thread until it is done.
				attesaForm.Show();
				attesaForm.Refresh();

				bool stampaError = false;

				// 2. stampa
				switch (currRow["categoria"].ToString()) {
					// The Elenco parameters take the asilo and the elencoXML list definition from
					// the template row itself.
					case "Bambini":
						if (currRow["tipo"].ToString().CompareTo("Elenco") == 0) {	// <- stampa elenco
							ParserRtf parser = new ParserRtf(Stamp.ElencoBambini, currRow["rtf"].ToString(), currRow["attributi"].ToString(), database);
							if (parser.parserCreated) {
								ElencoBambiniParam param = new ElencoBambiniParam(currRow["asilo"].ToString(), currRow["elencoXML"].ToString());
								nomeFile = parser.getPdf(param);
							} else {
								stampaError = true;
							}
						}
						break;

					// Prints only the header of the attendance sheet, so no employee and default
					// dates are passed.
					case "PresDipendenti":
						if (currRow["nome"].ToString().CompareTo("Intestazione") == 0) {	// <- stampa foglio presenze (solo intestazione)
							ParserRtf parser = new ParserRtf(Stamp.FoglioPresenze, currRow["rtf"].ToString(), currRow["attributi"].ToString(), database);
							if (parser.parserCreated) {
								FoglioPresDipParam param = new FoglioPresDipParam("", new DateTime(), new DateTime());
								nomeFile = parser.getPdf(param);
							} else {
								stampaError = true;
							}
						}
						break;
				}


				// 3. attesa scompare
				attesaForm.Close();

				// A parser that failed to build shows the print error, while an empty file name,
				// from a case with no print path or an empty getPdf result, shows the blocked
				// message; in both cases no window is opened.
				if (stampaError) {
					MessageBox.Show(Resources.stampePrintError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// messagebox se bloccata
				if (nomeFile == null || nomeFile.CompareTo("") == 0) {
					MessageBox.Show(Resources.stampePrintBloccato, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}


				// 4. visualizza
				String formTitle = currRow["nome"].ToString();

				bool isOpenStampForm = false;
				// Every open Stampe child is restored, activated and given the file, so with two
				// such windows both load it.
				Form[] mdiChildren = MdiParent.MdiChildren;
				foreach (Form f in mdiChildren) {
					if (f is Stampe) {
						f.WindowState = System.Windows.Forms.FormWindowState.Normal;
						f.Activate();
						Stampe s = (Stampe)f;
						s.openFile(nomeFile, formTitle);
						isOpenStampForm = true;
					}
				}

				// With no Stampe child open, a new one is created, placed at the parent's next
				// child position and shown.
				if (!isOpenStampForm) {
					Stampe stampaForm = new Stampe();
					stampaForm.MdiParent = MdiParent;
					stampaForm.StartPosition = FormStartPosition.Manual;
					// This cast requires the form passed to setMdiParent to be a MainForm.
					stampaForm.Location = ((MainForm)MdiParent).GetNewChildLocation();
					stampaForm.openFile(nomeFile, formTitle);
					stampaForm.Show();
				}
			} else {
				MessageBox.Show(Resources.stampePrintNessunaSelez, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}


		/// <summary>
		/// Selects each item whose text matches the name exactly; since MultiSelect is off, at most
		/// one item stays selected.
		/// </summary>
		public void selectStampItem(String nome) {
			foreach (ListViewItem item in stampListView.Items) {
				if (item.Text.CompareTo(nome) == 0) {
					item.Selected = true;
				}
			}
		}


		/// <summary>
		/// Writes the selected unlocked template to an .ias XML file that importaModelloDaFile
		/// reads back. Nothing is written when zero or several items are selected, when the
		/// template is locked, or when the user cancels the save dialog.
		/// </summary>
		public bool esportaModelloSuFile() {
			if (stampListView.SelectedItems.Count != 1) {
				MessageBox.Show(Resources.stampeEspSelecterError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			// The lock check uses the same attributi test as the list icons and
			// hasModifyStampSelected.
			if (AttributiStampUtils.isStampaBloccata(stampListResult.dataTable.Rows[stampListView.SelectedItems[0].Index]["attributi"].ToString())) {
				MessageBox.Show(Resources.stampeEspBloccataError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// create xml file
			DataRow currRow = stampListResult.dataTable.Rows[stampListView.SelectedItems[0].Index];

			// The DataSet name "modelloStampa" and the one-row "stampa" table are exactly what the
			// import checks, so both sides must change together.
			DataSet ds = new DataSet("modelloStampa");

			DataTable dt = new DataTable("stampa");
			dt.Columns.Add("categoria");
			dt.Columns.Add("tipo");
			dt.Columns.Add("nome");
			dt.Columns.Add("asilo");
			dt.Columns.Add("rtf");
			dt.Columns.Add("attributi");
			dt.Columns.Add("elencoXML");
			dt.Columns.Add("predefinita");
			dt.Columns.Add("autoStampa");

			ds.Tables.Add(dt);

			DataRow newRow = dt.NewRow();
			newRow["categoria"] = currRow["categoria"];
			newRow["tipo"] = currRow["tipo"];
			newRow["nome"] = currRow["nome"];
			newRow["asilo"] = currRow["asilo"];
			newRow["rtf"] = currRow["rtf"];
			newRow["attributi"] = currRow["attributi"];
			newRow["elencoXML"] = currRow["elencoXML"];
			newRow["predefinita"] = currRow["predefinita"];
			newRow["autoStampa"] = currRow["autoStampa"];

			dt.Rows.Add(newRow);

			// The database clock is preferred for the date in the suggested file name, and the
			// local date is used when the database returns null.
			DateTime currTime = DateTime.Today;
			Object getCurrentTime = database.getCurrentTime();
			if (getCurrentTime != null) {
				currTime = (DateTime) getCurrentTime;
			}

			// Suggested name is nome, then asilo and the date in yyyy-MM-dd inside brackets, then
			// .ias; the user can still change it in the dialog.
			saveFileDialog.FileName = currRow["nome"] + " (" + currRow["asilo"] + " " + currTime.ToString("yyyy-MM-dd") + ").ias";
			saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			
			DialogResult res = saveFileDialog.ShowDialog();
			if (res == DialogResult.OK) {
				// WriteXml writes the DataSet with its table, so the file keeps the DataSet and
				// table names.
				ds.WriteXml(saveFileDialog.FileName);
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Reads a .ias file, checks its layout, finds a free template name for the current asilo,
		/// inserts the row, then reloads the tree and list and selects the new template. It returns
		/// false on cancel, on a wrong layout, when no free name is found or when the insert fails.
		/// </summary>
		public bool importaModelloDaFile() {
			DialogResult res = openFileDialog.ShowDialog();

			if (res == DialogResult.OK) {
				DataSet ds = new DataSet();
				XmlReaderSettings xmlSettings = new XmlReaderSettings();
				// DTDs are ignored and no resolver is set, so the file is read without fetching
				// any external resource.
				xmlSettings.DtdProcessing = DtdProcessing.Ignore;
				xmlSettings.XmlResolver = null;
				using (XmlReader xmlReader = XmlReader.Create(openFileDialog.FileName, xmlSettings)) {
					ds.ReadXml(xmlReader);
				}

				// Accepts only a dataset named modelloStampa whose stampa table has exactly one
				// row, matching what esportaModelloSuFile writes.
				if (ds.DataSetName.CompareTo("modelloStampa") == 0 && ds.Tables.Contains("stampa") && ds.Tables["stampa"].Rows.Count == 1) {
					DataRow dr = ds.Tables["stampa"].Rows[0];

					// attesa :)
					Attesa attesaForm = new Attesa();
					attesaForm.Show();
					attesaForm.Refresh();

					// 1. aggiorno nome
					MySqlCommand readCommand;
					InfoNidoResult sqlResult;

					// The loop first checks the imported name and then numbered variants. For
					// example, if "Ricevuta" exists, "Ricevuta 01" is tried next, then "Ricevuta
					// 02", and so on.
					bool trovato = false;
					int i = 1;
					String nomeImportato = dr["nome"].ToString();
					// The loop runs for i from 1 to 98, which checks the original name and
					// suffixes 01 to 97; the name built on the last pass is never checked, and
					// trovato stays false.
					while (!trovato && i < 99) {
						readCommand = new MySqlCommand("SELECT nome FROM stampe " +
							"WHERE categoria=?categoria AND tipo=?tipo AND nome=?nome AND asilo=?asilo");
						readCommand.Parameters.AddWithValue("?categoria", dr["categoria"]);
						readCommand.Parameters.AddWithValue("?tipo", dr["tipo"]);
						readCommand.Parameters.AddWithValue("?nome", nomeImportato);
						readCommand.Parameters.AddWithValue("?asilo", asiloString);

						sqlResult = database.getResult(readCommand);

						if (sqlResult.dataTable.Rows.Count == 0) {
							trovato = true;
						} else {
							// Names longer than 97 characters are cut to 97 before adding a space
							// and two digits, so a suffixed name is at most 100 characters.
							if (dr["nome"].ToString().Length <= 97) {
								nomeImportato = dr["nome"] + " " + i.ToString("00");
							} else {
								nomeImportato = dr["nome"].ToString().Substring(0, 97) + " " + i.ToString("00");
							}
						}

						i++;
					}

					// When every checked name is taken, the wait form is closed and the insert
					// error is shown without inserting anything.
					if (!trovato) {
						attesaForm.Close();
						MessageBox.Show(Resources.databaseInsertError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}

					// 2. inserisco
					readCommand = new MySqlCommand("INSERT INTO stampe " +
						"VALUES(null, ?categoria, ?tipo, ?nome, ?asilo, ?rtf, ?attributi, ?elencoXML, ?predefinita, ?autoStampa)");
					// The leading null in the VALUES list leaves the ID to the database; asilo
					// comes from the current setting, not from the file.
					readCommand.Parameters.AddWithValue("?categoria", dr["categoria"]);
					readCommand.Parameters.AddWithValue("?tipo", dr["tipo"]);
					readCommand.Parameters.AddWithValue("?nome", nomeImportato);
					readCommand.Parameters.AddWithValue("?asilo", asiloString);
					readCommand.Parameters.AddWithValue("?rtf", dr["rtf"]);
					// ReadXml builds columns from the elements it finds, so a template exported
					// with a null attributi or elencoXML may lack that column entirely; both cases
					// store DB NULL.
					if (dr.Table.Columns.Contains("attributi") && !dr.IsNull("attributi")) {
						readCommand.Parameters.AddWithValue("?attributi", dr["attributi"]);
					} else {
						readCommand.Parameters.AddWithValue("?attributi", DBNull.Value);
					}
					if (dr.Table.Columns.Contains("elencoXML") && !dr.IsNull("elencoXML")) {
						readCommand.Parameters.AddWithValue("?elencoXML", dr["elencoXML"]);
					} else {
						readCommand.Parameters.AddWithValue("?elencoXML", DBNull.Value);
					}
					readCommand.Parameters.AddWithValue("?predefinita", dr["predefinita"]);
					readCommand.Parameters.AddWithValue("?autoStampa", dr["autoStampa"]);

					// Each failure path closes the wait form before showing its message, so it is
					// never left open.
					if (!database.insert(readCommand)) {
						attesaForm.Close();
						MessageBox.Show(Resources.databaseInsertError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}


					attesaForm.Close();

					// 4. seleziona attuale
					MessageBox.Show(Resources.stampeImpOk.Replace("***1", dr["categoria"] + " - " + dr["tipo"]).Replace("***2", nomeImportato), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);

					// Selecting the tree node raises AfterSelect only when the node changes, so the
					// list is reloaded here too before selectStampItem looks for the new name.
					selectCategoriaTipo(dr["categoria"].ToString(), dr["tipo"].ToString());
					updateStampeListView();
					selectStampItem(nomeImportato);

					return true;
				} else {
					MessageBox.Show(Resources.stampeImpFileError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			} else {
				return false;
			}
		}


		/// <summary>
		/// Every change of tree selection reloads the list.
		/// </summary>
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e) {
			updateStampeListView();
		}

		/// <summary>
		/// Resets both option boxes and the preview, then fills them from the single selected row,
		/// enabling only the options that apply to its categoria and tipo.
		/// </summary>
		private void stampListView_SelectedIndexChanged(object sender, EventArgs e) {
			// The boxes are disabled before they are unchecked, so their CheckedChanged handlers
			// return early and save nothing during the reset.
			predefinitaCBox.Enabled = false;
			predefinitaCBox.Checked = false;
			autoStampCBox.Enabled = false;
			autoStampCBox.Checked = false;
			previewRtf.Text = "";

			if (stampListView.SelectedItems.Count != 1) {
				return;
			}

			// The list index maps straight to the row because the list was built from these rows
			// in order.
			DataRow selectedStamp = stampListResult.dataTable.Rows[stampListView.SelectedItems[0].Index];

			// Predefinita applies to every type except Bambini Elenco, while autoStampa applies
			// only to Stampa singola of Adulti, Contratti and DocFiscali.
			Boolean predefinitaEnabled = true;
			Boolean autostampaEnabled = false;

			switch (selectedStamp["categoria"].ToString()) {
				case "Adulti"	:
					if (selectedStamp["tipo"].ToString().CompareTo("Stampa singola") == 0) {
						autostampaEnabled = true;
					}
					break;
				case "Bambini"	:
					if (selectedStamp["tipo"].ToString().CompareTo("Elenco") == 0) {
						predefinitaEnabled = false;
					}
					break;
				case "Contratti":
					if (selectedStamp["tipo"].ToString().CompareTo("Stampa singola") == 0) {
						autostampaEnabled = true;
					}
					break;
				case "DocFiscali" :
					if (selectedStamp["tipo"].ToString().CompareTo("Stampa singola") == 0) {
						autostampaEnabled = true;
					}
					break;
			}

			// Each box is checked while still disabled and enabled only afterwards, so loading the
			// stored value does not fire a save. The value "0" means unchecked and any other
			// stored text means checked.
			if (predefinitaEnabled) {
				if (selectedStamp["predefinita"].ToString().CompareTo("0") == 0) {
					predefinitaCBox.Checked = false;
				} else {
					predefinitaCBox.Checked = true;
				}

				predefinitaCBox.Enabled = true;
			}

			if (autostampaEnabled) {
				if (selectedStamp["autoStampa"].ToString().CompareTo("0") == 0) {
					autoStampCBox.Checked = false;
				} else {
					autoStampCBox.Checked = true;
				}

				autoStampCBox.Enabled = true;
			}

			// Loading new RTF content resets the visible zoom of the preview.
			previewRtf.Rtf = selectedStamp["rtf"].ToString();
			// Stepping through 1 makes 0.7 a change from the current value, so the zoom is applied
			// again to the new content.
			previewRtf.ZoomFactor = 1;
			previewRtf.ZoomFactor = (float) 0.7;
		}

		/// <summary>
		/// Writes the predefinita flag of the selected row as "1" or "0" and saves the whole result
		/// back through saveResult. Because of the Enabled guard, only a user click on an enabled
		/// box reaches the save.
		/// </summary>
		private void predefinitaCBox_CheckedChanged(object sender, EventArgs e) {
			// This guard is what lets stampListView_SelectedIndexChanged reset and load the box
			// without writing to the database.
			if (!predefinitaCBox.Enabled) {
				return;
			}
			if (stampListView.SelectedItems.Count != 1) {
				return;
			}

			int selectedIndex = stampListView.SelectedItems[0].Index;

			if (predefinitaCBox.Checked) {
				stampListResult.dataTable.Rows[selectedIndex]["predefinita"] = "1";
			} else {
				stampListResult.dataTable.Rows[selectedIndex]["predefinita"] = "0";
			}

			// Any save status other than OK is reported to the user, and the changed value is left
			// in the in-memory row.
			InfoNidoDB.SaveResultStatus status = database.saveResult(stampListResult);
			if (status != InfoNidoDB.SaveResultStatus.OK) {
				MessageBox.Show(Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same pattern as predefinitaCBox_CheckedChanged, applied to the autoStampa column.
		/// </summary>
		private void autoStampCBox_CheckedChanged(object sender, EventArgs e) {
			if (!autoStampCBox.Enabled) {
				return;
			}
			if (stampListView.SelectedItems.Count != 1) {
				return;
			}

			int selectedIndex = stampListView.SelectedItems[0].Index;

			if (autoStampCBox.Checked) {
				stampListResult.dataTable.Rows[selectedIndex]["autoStampa"] = "1";
			} else {
				stampListResult.dataTable.Rows[selectedIndex]["autoStampa"] = "0";
			}

			InfoNidoDB.SaveResultStatus status = database.saveResult(stampListResult);
			if (status != InfoNidoDB.SaveResultStatus.OK) {
				MessageBox.Show(Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Raises resultDoubleClick only when exactly one template is selected, so the handler can
		/// rely on getSelectedRowIndex.
		/// </summary>
		private void stampListView_DoubleClick(object sender, EventArgs e) {
			if (stampListView.SelectedItems.Count != 1) {
				return;
			}

			resultDoubleClick(sender, e);
		}

		/// <summary>
		/// Enter ('\r') acts like a double-click and passes the key event args on.
		/// </summary>
		private void stampListView_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar.CompareTo('\r') == 0) {
				if (stampListView.SelectedItems.Count != 1) {
					return;
				}

				resultDoubleClick(sender, e);
			}
		}

		/// <summary>
		/// Keeps the read-only preview from ever showing a selection.
		/// </summary>
		private void previewRtf_SelectionChanged(object sender, EventArgs e) {
			previewRtf.SelectionLength = 0;	// annulla la selzione visibile in caso di drag and drop
		}
	}
}
