using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using MySql.Data.MySqlClient;
using InfoNido_Admin.Properties;
using System.Drawing.Imaging;

namespace InfoNido_Admin
{
    public partial class MainForm : Form
    {
        //Inizializzazione di MainForm
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuSuperioreToolStrip = new System.Windows.Forms.ToolStrip();
            this.wizardToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
            this.iscrizioneNuovoBambinoToolStripButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.verificaIscrizioneBambinoToolStripButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.bambiniToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.adultiToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pediatriToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.clientiFornitoritoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contrattiToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.moduliToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.serviziToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.pagamentiToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.docFiscaliToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ricaricheToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.primaNotaToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.presenzeDipendentiToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.presenzeBambiniToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.sezioniToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cucinaToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.emailToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.smsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.webToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.personStampeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.notificheToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.demoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.demoToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.loginToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stampaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stampaElechiBambiniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.inviaEmailASelezioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inviaStampaTramiteMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.esportaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.esciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schedeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anagraficheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bambiniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adultiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pediatriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientiFornitoriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.contrattiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moduliToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviziToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.documentiFiscaliToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pagamentiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ricaricheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.primaNotaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.sezioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cucinaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.presenzeDipendentiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.presenzeBambiniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.personalizzazioneStampeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.smsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.notificheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.strumentiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupDatabaseSistemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDatabaseSistemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.svuotamentoDatabaseSistemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.flussiDisposizioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generaFlussoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importaFlussoDiRitornoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagRFIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.associazioneTagRFIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verificaTagRFIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.gestioneSediToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gestioneRagioniSocialiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.gestioneContiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gestioneCentriDiCostoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.gestioneUtentiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opzioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualizzaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barraSuperioreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLateraleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.finestreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ripristinaTutteInAltoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.riduciTutteAIconaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chiudiTutteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.disponiInOrizzontaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disponiInVerticaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disponiACascataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.guideInLineaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assistenzaRemotaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.registraLicenzaSoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rinnovaLicenzaSoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.caricaModuliLicenzaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.visitaIlSitoWebDelProdottoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.informazioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notificheTimer = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.menuLateralePanel = new System.Windows.Forms.Panel();
            this.toolStripLaterale = new System.Windows.Forms.ToolStrip();
            this.loginTSButton = new System.Windows.Forms.ToolStripButton();
            this.wizardTSButton = new System.Windows.Forms.ToolStripButton();
            this.iscrizioneNuovoBambinoTSButton = new System.Windows.Forms.ToolStripButton();
            this.verificaIscrizioneBambinoTSButton = new System.Windows.Forms.ToolStripButton();
            this.anagraficheTSButton = new System.Windows.Forms.ToolStripButton();
            this.bambiniTSButton = new System.Windows.Forms.ToolStripButton();
            this.adultiTSButton = new System.Windows.Forms.ToolStripButton();
            this.pediatriTSButton = new System.Windows.Forms.ToolStripButton();
            this.clientiFornitoriTSButton = new System.Windows.Forms.ToolStripButton();
            this.contrattualisticaTSButton = new System.Windows.Forms.ToolStripButton();
            this.contrattiTSButton = new System.Windows.Forms.ToolStripButton();
            this.moduliTSButton = new System.Windows.Forms.ToolStripButton();
            this.serviziTSButton = new System.Windows.Forms.ToolStripButton();
            this.erogazioneServiziTSButton = new System.Windows.Forms.ToolStripButton();
            this.contabilitaTSButton = new System.Windows.Forms.ToolStripButton();
            this.pagamentiTSButton = new System.Windows.Forms.ToolStripButton();
            this.docFiscaliTSButton = new System.Windows.Forms.ToolStripButton();
            this.ricaricheTSButton = new System.Windows.Forms.ToolStripButton();
            this.primaNotaTSButton = new System.Windows.Forms.ToolStripButton();
            this.presenzeTSButton = new System.Windows.Forms.ToolStripButton();
            this.presenzeDipendentiTSButton = new System.Windows.Forms.ToolStripButton();
            this.presenzeBambiniTSButton = new System.Windows.Forms.ToolStripButton();
            this.organizzazioneTSButton = new System.Windows.Forms.ToolStripButton();
            this.sezioniTSButton = new System.Windows.Forms.ToolStripButton();
            this.cucinaTSButton = new System.Windows.Forms.ToolStripButton();
            this.emailTSButton = new System.Windows.Forms.ToolStripButton();
            this.smsTSButton = new System.Windows.Forms.ToolStripButton();
            this.webTSButton = new System.Windows.Forms.ToolStripButton();
            this.altroTSButton = new System.Windows.Forms.ToolStripButton();
            this.personStampeTSButton = new System.Windows.Forms.ToolStripButton();
            this.notificheTSButton = new System.Windows.Forms.ToolStripButton();
            this.demoTSButton = new System.Windows.Forms.ToolStripButton();
            this.demoTSSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuLateraleSplitter = new System.Windows.Forms.Splitter();
            this.sedeLabel = new System.Windows.Forms.Label();
            this.sedeTitoloLabel = new System.Windows.Forms.Label();
            this.ragSocialeTitoloLabel = new System.Windows.Forms.Label();
            this.ragSocialeLabel = new System.Windows.Forms.Label();
            this.ragSocialiSelectionBox = new InfoAsiloComponents.RagSocialiSelectionBox();
            this.sediSelectionBox = new InfoAsiloComponents.SediSelectionBox();
            this.menuSuperioreToolStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.menuLateralePanel.SuspendLayout();
            this.toolStripLaterale.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuSuperioreToolStrip
            // 
            this.menuSuperioreToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuSuperioreToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.menuSuperioreToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wizardToolStripButton,
            this.toolStripSeparator17,
            this.bambiniToolStripButton,
            this.adultiToolStripButton,
            this.pediatriToolStripButton,
            this.clientiFornitoritoolStripButton,
            this.toolStripSeparator1,
            this.contrattiToolStripButton,
            this.moduliToolStripButton,
            this.serviziToolStripButton,
            this.toolStripSeparator15,
            this.pagamentiToolStripButton,
            this.docFiscaliToolStripButton,
            this.ricaricheToolStripButton,
            this.primaNotaToolStripButton,
            this.toolStripSeparator2,
            this.presenzeDipendentiToolStripButton,
            this.presenzeBambiniToolStripButton,
            this.toolStripSeparator7,
            this.sezioniToolStripButton,
            this.cucinaToolStripButton,
            this.emailToolStripButton,
            this.smsToolStripButton,
            this.webToolStripButton,
            this.toolStripSeparator18,
            this.personStampeToolStripButton,
            this.notificheToolStripButton,
            this.demoToolStripButton,
            this.demoToolStripSeparator,
            this.loginToolStripButton});
            this.menuSuperioreToolStrip.Location = new System.Drawing.Point(0, 25);
            this.menuSuperioreToolStrip.Name = "menuSuperioreToolStrip";
            this.menuSuperioreToolStrip.Size = new System.Drawing.Size(1002, 39);
            this.menuSuperioreToolStrip.TabIndex = 2;
            // 
            // wizardToolStripButton
            // 
            this.wizardToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.wizardToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iscrizioneNuovoBambinoToolStripButton,
            this.toolStripSeparator21,
            this.verificaIscrizioneBambinoToolStripButton});
            this.wizardToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Wizard_small;
            this.wizardToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.wizardToolStripButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.wizardToolStripButton.Name = "wizardToolStripButton";
            this.wizardToolStripButton.Size = new System.Drawing.Size(48, 36);
            this.wizardToolStripButton.ToolTipText = "Wizard";
            this.wizardToolStripButton.ButtonClick += new System.EventHandler(this.wizardToolStripButton_ButtonClick);
            // 
            // iscrizioneNuovoBambinoToolStripButton
            // 
            this.iscrizioneNuovoBambinoToolStripButton.Name = "iscrizioneNuovoBambinoToolStripButton";
            this.iscrizioneNuovoBambinoToolStripButton.Size = new System.Drawing.Size(192, 22);
            this.iscrizioneNuovoBambinoToolStripButton.Text = "Iscrivi nuovo bambino";
            this.iscrizioneNuovoBambinoToolStripButton.ToolTipText = "Iscrizione nuovo bambino";
            this.iscrizioneNuovoBambinoToolStripButton.Click += new System.EventHandler(this.IscrizioneNuovoBambino_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(189, 6);
            // 
            // verificaIscrizioneBambinoToolStripButton
            // 
            this.verificaIscrizioneBambinoToolStripButton.Name = "verificaIscrizioneBambinoToolStripButton";
            this.verificaIscrizioneBambinoToolStripButton.Size = new System.Drawing.Size(192, 22);
            this.verificaIscrizioneBambinoToolStripButton.Text = "Verifica iscrizione";
            this.verificaIscrizioneBambinoToolStripButton.Click += new System.EventHandler(this.verificaIscrizioneBambino_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 39);
            // 
            // bambiniToolStripButton
            // 
            this.bambiniToolStripButton.AutoToolTip = false;
            this.bambiniToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bambiniToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Bambini_small;
            this.bambiniToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bambiniToolStripButton.Name = "bambiniToolStripButton";
            this.bambiniToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.bambiniToolStripButton.ToolTipText = "Bambini";
            this.bambiniToolStripButton.Click += new System.EventHandler(this.bambiniButton_Click);
            // 
            // adultiToolStripButton
            // 
            this.adultiToolStripButton.AutoToolTip = false;
            this.adultiToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.adultiToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Adulti_small;
            this.adultiToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.adultiToolStripButton.Name = "adultiToolStripButton";
            this.adultiToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.adultiToolStripButton.ToolTipText = "Adulti";
            this.adultiToolStripButton.Click += new System.EventHandler(this.adultiButton_Click);
            // 
            // pediatriToolStripButton
            // 
            this.pediatriToolStripButton.AutoToolTip = false;
            this.pediatriToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pediatriToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Pediatri_small;
            this.pediatriToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pediatriToolStripButton.Name = "pediatriToolStripButton";
            this.pediatriToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.pediatriToolStripButton.ToolTipText = "Pediatri";
            this.pediatriToolStripButton.Click += new System.EventHandler(this.pediatriButton_Click);
            // 
            // clientiFornitoritoolStripButton
            // 
            this.clientiFornitoritoolStripButton.AutoToolTip = false;
            this.clientiFornitoritoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.clientiFornitoritoolStripButton.Image = global::InfoNido_Admin.Properties.Resources.ClientiFornitori_small;
            this.clientiFornitoritoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clientiFornitoritoolStripButton.Name = "clientiFornitoritoolStripButton";
            this.clientiFornitoritoolStripButton.Size = new System.Drawing.Size(36, 36);
            this.clientiFornitoritoolStripButton.ToolTipText = "Clienti/Fornitori";
            this.clientiFornitoritoolStripButton.Click += new System.EventHandler(this.clientiFornitoriButton_Click);
            // 
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // contrattiToolStripButton
            //
            this.contrattiToolStripButton.AutoToolTip = false;
            this.contrattiToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.contrattiToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Contratti_small;
            this.contrattiToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.contrattiToolStripButton.Name = "contrattiToolStripButton";
            this.contrattiToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.contrattiToolStripButton.ToolTipText = "Contratti";
            this.contrattiToolStripButton.Click += new System.EventHandler(this.contrattiButton_Click);
            // 
            // moduliToolStripButton
            //
            this.moduliToolStripButton.AutoToolTip = false;
            this.moduliToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moduliToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Moduli_small;
            this.moduliToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moduliToolStripButton.Name = "moduliToolStripButton";
            this.moduliToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.moduliToolStripButton.ToolTipText = "Moduli orari";
            this.moduliToolStripButton.Click += new System.EventHandler(this.moduliButton_Click);
            // 
            // serviziToolStripButton
            //
            this.serviziToolStripButton.AutoToolTip = false;
            this.serviziToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.serviziToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Servizi_small;
            this.serviziToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.serviziToolStripButton.Name = "serviziToolStripButton";
            this.serviziToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.serviziToolStripButton.ToolTipText = "Rette e Servizi";
            this.serviziToolStripButton.Click += new System.EventHandler(this.serviziButton_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 39);
            // 
            // pagamentiToolStripButton
            //
            this.pagamentiToolStripButton.AutoToolTip = false;
            this.pagamentiToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pagamentiToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Pagamenti_small;
            this.pagamentiToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pagamentiToolStripButton.Name = "pagamentiToolStripButton";
            this.pagamentiToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.pagamentiToolStripButton.ToolTipText = "Pagamenti";
            this.pagamentiToolStripButton.Click += new System.EventHandler(this.pagamentiButton_Click);
            // 
            // docFiscaliToolStripButton
            //
            this.docFiscaliToolStripButton.AutoToolTip = false;
            this.docFiscaliToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.docFiscaliToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Documents_small;
            this.docFiscaliToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.docFiscaliToolStripButton.Name = "docFiscaliToolStripButton";
            this.docFiscaliToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.docFiscaliToolStripButton.ToolTipText = "Documenti fiscali";
            this.docFiscaliToolStripButton.Click += new System.EventHandler(this.docFiscaliButton_Click);
            // 
            // ricaricheToolStripButton
            //
            this.ricaricheToolStripButton.AutoToolTip = false;
            this.ricaricheToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ricaricheToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Ricariche_small;
            this.ricaricheToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ricaricheToolStripButton.Name = "ricaricheToolStripButton";
            this.ricaricheToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.ricaricheToolStripButton.ToolTipText = "Ricariche";
            this.ricaricheToolStripButton.Click += new System.EventHandler(this.ricaricheButton_Click);
            // 
            // primaNotaToolStripButton
            //
            this.primaNotaToolStripButton.AutoToolTip = false;
            this.primaNotaToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.primaNotaToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.PrimaNota_small;
            this.primaNotaToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.primaNotaToolStripButton.Name = "primaNotaToolStripButton";
            this.primaNotaToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.primaNotaToolStripButton.ToolTipText = "Prima nota";
            this.primaNotaToolStripButton.Click += new System.EventHandler(this.primaNotaButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // presenzeDipendentiToolStripButton
            //
            this.presenzeDipendentiToolStripButton.AutoToolTip = false;
            this.presenzeDipendentiToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.presenzeDipendentiToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.PresenzeDipendenti_small;
            this.presenzeDipendentiToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.presenzeDipendentiToolStripButton.Name = "presenzeDipendentiToolStripButton";
            this.presenzeDipendentiToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.presenzeDipendentiToolStripButton.ToolTipText = "Presenze dipendenti";
            this.presenzeDipendentiToolStripButton.Click += new System.EventHandler(this.presenzeDipendentiButton_Click);
            // 
            // presenzeBambiniToolStripButton
            //
            this.presenzeBambiniToolStripButton.AutoToolTip = false;
            this.presenzeBambiniToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.presenzeBambiniToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.PresenzeBambini_small;
            this.presenzeBambiniToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.presenzeBambiniToolStripButton.Name = "presenzeBambiniToolStripButton";
            this.presenzeBambiniToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.presenzeBambiniToolStripButton.ToolTipText = "Presenze bambini";
            this.presenzeBambiniToolStripButton.Click += new System.EventHandler(this.presenzeBambiniButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 39);
            // 
            // sezioniToolStripButton
            //
            this.sezioniToolStripButton.AutoToolTip = false;
            this.sezioniToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sezioniToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Sezioni_small;
            this.sezioniToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sezioniToolStripButton.Name = "sezioniToolStripButton";
            this.sezioniToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.sezioniToolStripButton.ToolTipText = "Sezioni";
            this.sezioniToolStripButton.Click += new System.EventHandler(this.sezioniButton_Click);
            // 
            // cucinaToolStripButton
            //
            this.cucinaToolStripButton.AutoToolTip = false;
            this.cucinaToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cucinaToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Cucina_small;
            this.cucinaToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cucinaToolStripButton.Name = "cucinaToolStripButton";
            this.cucinaToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.cucinaToolStripButton.ToolTipText = "Menu cucina";
            this.cucinaToolStripButton.Click += new System.EventHandler(this.cucinaButton_Click);
            // 
            // emailToolStripButton
            //
            this.emailToolStripButton.AutoToolTip = false;
            this.emailToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.emailToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Email_small;
            this.emailToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.emailToolStripButton.Name = "emailToolStripButton";
            this.emailToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.emailToolStripButton.Text = "Email";
            this.emailToolStripButton.ToolTipText = "Email";
			this.emailToolStripButton.Click += new System.EventHandler(this.emailButton_Click);
			// 
			// smsToolStripButton
			//
			this.smsToolStripButton.AutoToolTip = false;
			this.smsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.smsToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.SMS_small;
			this.smsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.smsToolStripButton.Name = "smsToolStripButton";
            this.smsToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.smsToolStripButton.ToolTipText = "SMS";
			this.smsToolStripButton.Click += new System.EventHandler(this.smsButton_Click);
			// 
			// webToolStripButton
			//
			this.webToolStripButton.AutoToolTip = false;
			this.webToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.webToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Web_small;
			this.webToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.webToolStripButton.Name = "webToolStripButton";
            this.webToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.webToolStripButton.ToolTipText = "Web";
            this.webToolStripButton.Click += new System.EventHandler(this.webButton_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(6, 39);
            // 
            // personStampeToolStripButton
            // 
            this.personStampeToolStripButton.AutoToolTip = false;
            this.personStampeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.personStampeToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.PersonalizzazioneStampe_small;
            this.personStampeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.personStampeToolStripButton.Name = "personStampeToolStripButton";
            this.personStampeToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.personStampeToolStripButton.ToolTipText = "Template di stampa";
            this.personStampeToolStripButton.Click += new System.EventHandler(this.persStampeButton_Click);
            // 
            // notificheToolStripButton
            // 
            this.notificheToolStripButton.AutoToolTip = false;
            this.notificheToolStripButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.notificheToolStripButton.ForeColor = System.Drawing.Color.White;
            this.notificheToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Notifiche_small;
            this.notificheToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.notificheToolStripButton.Name = "notificheToolStripButton";
            this.notificheToolStripButton.Size = new System.Drawing.Size(36, 36);
            this.notificheToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.notificheToolStripButton.ToolTipText = "Notifiche";
            this.notificheToolStripButton.Click += new System.EventHandler(this.notificheButton_Click);
            this.notificheToolStripButton.Paint += new PaintEventHandler(notificheToolStripButton_Paint);
            // 
            // demoToolStripButton
            // 
            this.demoToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.demoToolStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.demoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.demoToolStripButton.ForeColor = System.Drawing.Color.DimGray;
            this.demoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("demoToolStripButton.Image")));
            this.demoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.demoToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            this.demoToolStripButton.Name = "demoToolStripButton";
            this.demoToolStripButton.Size = new System.Drawing.Size(93, 36);
            this.demoToolStripButton.Text = "Versione DEMO";
            this.demoToolStripButton.ToolTipText = "Informazioni DEMO";
            this.demoToolStripButton.Click += new System.EventHandler(this.demoButton_Click);
            // 
            // demoToolStripSeparator
            // 
            this.demoToolStripSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.demoToolStripSeparator.Margin = new System.Windows.Forms.Padding(-2, 0, 0, 0);
            this.demoToolStripSeparator.Name = "demoToolStripSeparator";
            this.demoToolStripSeparator.Size = new System.Drawing.Size(6, 39);
            // 
            // loginToolStripButton
            // 
            this.loginToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.loginToolStripButton.AutoToolTip = false;
            this.loginToolStripButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.loginToolStripButton.ForeColor = System.Drawing.Color.DarkRed;
            this.loginToolStripButton.Image = global::InfoNido_Admin.Properties.Resources.Login_small;
            this.loginToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.loginToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            this.loginToolStripButton.Name = "loginToolStripButton";
            this.loginToolStripButton.Size = new System.Drawing.Size(100, 36);
            this.loginToolStripButton.Text = "username";
            this.loginToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.loginToolStripButton.ToolTipText = "Effettua il logout";
            this.loginToolStripButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.AutoSize = false;
            this.menuStrip.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.schedeToolStripMenuItem,
            this.strumentiToolStripMenuItem,
            this.visualizzaToolStripMenuItem,
            this.finestreToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.finestreToolStripMenuItem;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1002, 25);
            this.menuStrip.TabIndex = 2;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stampaToolStripMenuItem,
            this.stampaElechiBambiniToolStripMenuItem,
            this.toolStripSeparator22,
            this.inviaEmailASelezioneToolStripMenuItem,
            this.inviaStampaTramiteMailToolStripMenuItem,
            this.toolStripSeparator13,
            this.esportaToolStripMenuItem,
            this.importaToolStripMenuItem,
            this.toolStripMenuItem4,
            this.esciToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 21);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // stampaToolStripMenuItem
            //
            this.stampaToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Stampe_small;
            this.stampaToolStripMenuItem.Name = "stampaToolStripMenuItem";
            this.stampaToolStripMenuItem.ShortcutKeys = (System.Windows.Forms.Keys) (System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt);
            this.stampaToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.stampaToolStripMenuItem.Text = "&Stampa...";
            this.stampaToolStripMenuItem.Click += new System.EventHandler(this.stampaToolStripMenuItem_Click);
            // 
            // stampaElechiBambiniToolStripMenuItem
            // 
            this.stampaElechiBambiniToolStripMenuItem.Name = "stampaElechiBambiniToolStripMenuItem";
            this.stampaElechiBambiniToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.stampaElechiBambiniToolStripMenuItem.Text = "Stampa elenchi bambini...";
            this.stampaElechiBambiniToolStripMenuItem.Click += new System.EventHandler(this.stampaElechiBambiniToolStripMenuItem_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(220, 6);
            // 
            // inviaEmailASelezioneToolStripMenuItem
            //
            this.inviaEmailASelezioneToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Email_small;
            this.inviaEmailASelezioneToolStripMenuItem.Name = "inviaEmailASelezioneToolStripMenuItem";
            this.inviaEmailASelezioneToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.inviaEmailASelezioneToolStripMenuItem.Text = "Invia Email a selezione...";
            this.inviaEmailASelezioneToolStripMenuItem.Click += new System.EventHandler(this.inviaEmailASelezioneToolStripMenuItem_Click);
            // 
            // inviaStampaTramiteMailToolStripMenuItem
            //
            this.inviaStampaTramiteMailToolStripMenuItem.Name = "inviaStampaTramiteMailToolStripMenuItem";
            this.inviaStampaTramiteMailToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.inviaStampaTramiteMailToolStripMenuItem.Text = "Invia stampa tramite Email...";
            this.inviaStampaTramiteMailToolStripMenuItem.Click += new System.EventHandler(this.inviaStampaTramiteMailToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(220, 6);
            // 
            // esportaToolStripMenuItem
            //
            this.esportaToolStripMenuItem.Name = "esportaToolStripMenuItem";
            this.esportaToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.esportaToolStripMenuItem.Text = "Esporta...";
            this.esportaToolStripMenuItem.Click += new System.EventHandler(this.esportaToolStripMenuItem_Click);
            // 
            // importaToolStripMenuItem
            // 
            this.importaToolStripMenuItem.Name = "importaToolStripMenuItem";
            this.importaToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.importaToolStripMenuItem.Text = "Importa...";
            this.importaToolStripMenuItem.Click += new System.EventHandler(this.importaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(220, 6);
            // 
            // esciToolStripMenuItem
            // 
            this.esciToolStripMenuItem.Name = "esciToolStripMenuItem";
            this.esciToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Alt)));
            this.esciToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.esciToolStripMenuItem.Text = "Esci";
            this.esciToolStripMenuItem.Click += new System.EventHandler(this.esciToolStripMenuItem_Click);
            // 
            // schedeToolStripMenuItem
            //
            this.schedeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anagraficheToolStripMenuItem,
            this.toolStripMenuItem5,
            this.contrattiToolStripMenuItem,
            this.moduliToolStripMenuItem,
            this.serviziToolStripMenuItem,
            this.toolStripSeparator16,
            this.documentiFiscaliToolStripMenuItem,
            this.pagamentiToolStripMenuItem,
            this.ricaricheToolStripMenuItem,
            this.primaNotaToolStripMenuItem,
            this.toolStripSeparator4,
            this.sezioniToolStripMenuItem,
            this.cucinaToolStripMenuItem,
            this.toolStripSeparator5,
            this.presenzeDipendentiToolStripMenuItem,
            this.presenzeBambiniToolStripMenuItem,
            this.toolStripSeparator8,
            this.personalizzazioneStampeToolStripMenuItem,
            this.toolStripSeparator10,
            this.smsToolStripMenuItem,
            this.webToolStripMenuItem,
            this.toolStripSeparator19,
            this.notificheToolStripMenuItem});
            this.schedeToolStripMenuItem.Name = "schedeToolStripMenuItem";
            this.schedeToolStripMenuItem.Size = new System.Drawing.Size(57, 21);
            this.schedeToolStripMenuItem.Text = "Schede";
            // 
            // anagraficheToolStripMenuItem
            //
            this.anagraficheToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bambiniToolStripMenuItem,
            this.adultiToolStripMenuItem,
            this.pediatriToolStripMenuItem,
            this.clientiFornitoriToolStripMenuItem});
            this.anagraficheToolStripMenuItem.Name = "anagraficheToolStripMenuItem";
            this.anagraficheToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.anagraficheToolStripMenuItem.Text = "Anagrafiche";
            // 
            // bambiniToolStripMenuItem
            // 
            this.bambiniToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Bambini_small;
            this.bambiniToolStripMenuItem.Name = "bambiniToolStripMenuItem";
            this.bambiniToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt)));
            this.bambiniToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.bambiniToolStripMenuItem.Text = "&Bambini";
            this.bambiniToolStripMenuItem.Click += new System.EventHandler(this.bambiniButton_Click);
            // 
            // adultiToolStripMenuItem
            // 
            this.adultiToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Adulti_small;
            this.adultiToolStripMenuItem.Name = "adultiToolStripMenuItem";
            this.adultiToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt)));
            this.adultiToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.adultiToolStripMenuItem.Text = "&Adulti";
            this.adultiToolStripMenuItem.Click += new System.EventHandler(this.adultiButton_Click);
            // 
            // pediatriToolStripMenuItem
            // 
            this.pediatriToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Pediatri_small;
            this.pediatriToolStripMenuItem.Name = "pediatriToolStripMenuItem";
            this.pediatriToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.pediatriToolStripMenuItem.Text = "Pediatri";
            this.pediatriToolStripMenuItem.Click += new System.EventHandler(this.pediatriButton_Click);
            // 
            // clientiFornitoriToolStripMenuItem
            // 
            this.clientiFornitoriToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.ClientiFornitori_small;
            this.clientiFornitoriToolStripMenuItem.Name = "clientiFornitoriToolStripMenuItem";
            this.clientiFornitoriToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.clientiFornitoriToolStripMenuItem.Text = "Clienti/Fornitori";
            this.clientiFornitoriToolStripMenuItem.Click += new System.EventHandler(this.clientiFornitoriButton_Click);
            // 
            // toolStripMenuItem5
            //
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(221, 6);
            // 
            // contrattiToolStripMenuItem
            // 
            this.contrattiToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Contratti_small;
            this.contrattiToolStripMenuItem.Name = "contrattiToolStripMenuItem";
            this.contrattiToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt)));
            this.contrattiToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.contrattiToolStripMenuItem.Text = "&Contratti";
            this.contrattiToolStripMenuItem.Click += new System.EventHandler(this.contrattiButton_Click);
            // 
            // moduliToolStripMenuItem
            //
            this.moduliToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Moduli_small;
            this.moduliToolStripMenuItem.Name = "moduliToolStripMenuItem";
            this.moduliToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.moduliToolStripMenuItem.Text = "Moduli orari";
            this.moduliToolStripMenuItem.Click += new System.EventHandler(this.moduliButton_Click);
            // 
            // serviziToolStripMenuItem
            // 
            this.serviziToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Servizi_small;
            this.serviziToolStripMenuItem.Name = "serviziToolStripMenuItem";
            this.serviziToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.serviziToolStripMenuItem.Text = "Rette e Servizi";
            this.serviziToolStripMenuItem.Click += new System.EventHandler(this.serviziButton_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(221, 6);
            // 
            // documentiFiscaliToolStripMenuItem
            // 
            this.documentiFiscaliToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Documents_small;
            this.documentiFiscaliToolStripMenuItem.Name = "documentiFiscaliToolStripMenuItem";
            this.documentiFiscaliToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt)));
            this.documentiFiscaliToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.documentiFiscaliToolStripMenuItem.Text = "Documenti &fiscali";
            this.documentiFiscaliToolStripMenuItem.Click += new System.EventHandler(this.docFiscaliButton_Click);
            // 
            // pagamentiToolStripMenuItem
            // 
            this.pagamentiToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Pagamenti_small;
            this.pagamentiToolStripMenuItem.Name = "pagamentiToolStripMenuItem";
            this.pagamentiToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.pagamentiToolStripMenuItem.Text = "Pagamenti";
            this.pagamentiToolStripMenuItem.Click += new System.EventHandler(this.pagamentiButton_Click);
            // 
            // ricaricheToolStripMenuItem
            // 
            this.ricaricheToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Ricariche_small;
            this.ricaricheToolStripMenuItem.Name = "ricaricheToolStripMenuItem";
            this.ricaricheToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.ricaricheToolStripMenuItem.Text = "Ricariche";
            this.ricaricheToolStripMenuItem.Click += new System.EventHandler(this.ricaricheButton_Click);
            // 
            // primaNotaToolStripMenuItem
            //
            this.primaNotaToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.PrimaNota_small16x;
            this.primaNotaToolStripMenuItem.Name = "primaNotaToolStripMenuItem";
            this.primaNotaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Alt)));
            this.primaNotaToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.primaNotaToolStripMenuItem.Text = "Prima &nota";
            this.primaNotaToolStripMenuItem.Click += new System.EventHandler(this.primaNotaButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(221, 6);
            // 
            // sezioniToolStripMenuItem
            // 
            this.sezioniToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Sezioni_small;
            this.sezioniToolStripMenuItem.Name = "sezioniToolStripMenuItem";
            this.sezioniToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.sezioniToolStripMenuItem.Text = "Sezioni";
            this.sezioniToolStripMenuItem.Click += new System.EventHandler(this.sezioniButton_Click);
            // 
            // cucinaToolStripMenuItem
            // 
            this.cucinaToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Cucina_small;
            this.cucinaToolStripMenuItem.Name = "cucinaToolStripMenuItem";
            this.cucinaToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.cucinaToolStripMenuItem.Text = "Menu cucina";
            this.cucinaToolStripMenuItem.Click += new System.EventHandler(this.cucinaButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(221, 6);
            // 
            // presenzeDipendentiToolStripMenuItem
            //
            this.presenzeDipendentiToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.PresenzeDipendenti_small;
            this.presenzeDipendentiToolStripMenuItem.Name = "presenzeDipendentiToolStripMenuItem";
            this.presenzeDipendentiToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Alt)));
            this.presenzeDipendentiToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.presenzeDipendentiToolStripMenuItem.Text = "Presenze &dipendenti";
            this.presenzeDipendentiToolStripMenuItem.Click += new System.EventHandler(this.presenzeDipendentiButton_Click);
            // 
            // presenzeBambiniToolStripMenuItem
            // 
            this.presenzeBambiniToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.PresenzeBambini_small;
            this.presenzeBambiniToolStripMenuItem.Name = "presenzeBambiniToolStripMenuItem";
            this.presenzeBambiniToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt)));
            this.presenzeBambiniToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.presenzeBambiniToolStripMenuItem.Text = "&Presenze bambini";
            this.presenzeBambiniToolStripMenuItem.Click += new System.EventHandler(this.presenzeBambiniButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(221, 6);
            // 
            // personalizzazioneStampeToolStripMenuItem
            // 
            this.personalizzazioneStampeToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.PersonalizzazioneStampe_small;
            this.personalizzazioneStampeToolStripMenuItem.Name = "personalizzazioneStampeToolStripMenuItem";
            this.personalizzazioneStampeToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.personalizzazioneStampeToolStripMenuItem.Text = "Template di stampa";
            this.personalizzazioneStampeToolStripMenuItem.Click += new System.EventHandler(this.persStampeButton_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(221, 6);
            // 
            // smsToolStripMenuItem
            // 
            this.smsToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.SMS_small;
			this.smsToolStripMenuItem.Name = "smsToolStripMenuItem";
			this.smsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.smsToolStripMenuItem.Text = "SMS";
			this.smsToolStripMenuItem.Click += new System.EventHandler(this.smsButton_Click);
			// 
			// webToolStripMenuItem
			// 
            this.webToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Web_small;
			this.webToolStripMenuItem.Name = "webToolStripMenuItem";
			this.webToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
			this.webToolStripMenuItem.Text = "Web";
			this.webToolStripMenuItem.Click += new System.EventHandler(this.webButton_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(221, 6);
            // 
            // notificheToolStripMenuItem
            // 
            this.notificheToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Notifiche_small;
            this.notificheToolStripMenuItem.Name = "notificheToolStripMenuItem";
            this.notificheToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.notificheToolStripMenuItem.Text = "Notifiche";
            this.notificheToolStripMenuItem.Click += new System.EventHandler(this.notificheButton_Click);
            // 
            // strumentiToolStripMenuItem
            //
            this.strumentiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backupDatabaseSistemaToolStripMenuItem,
            this.restoreDatabaseSistemaToolStripMenuItem,
            this.svuotamentoDatabaseSistemaToolStripMenuItem,
            this.toolStripSeparator12,
            this.flussiDisposizioniToolStripMenuItem,
            this.tagRFIDToolStripMenuItem,
            this.toolStripSeparator14,
            this.gestioneSediToolStripMenuItem,
            this.gestioneRagioniSocialiToolStripMenuItem,
            this.toolStripSeparator20,
            this.gestioneContiToolStripMenuItem,
            this.gestioneCentriDiCostoToolStripMenuItem,
            this.toolStripSeparator3,
            this.gestioneUtentiToolStripMenuItem,
            this.opzioniToolStripMenuItem});
            this.strumentiToolStripMenuItem.Name = "strumentiToolStripMenuItem";
            this.strumentiToolStripMenuItem.Size = new System.Drawing.Size(71, 21);
            this.strumentiToolStripMenuItem.Text = "Strumenti";
            // 
            // backupDatabaseSistemaToolStripMenuItem
            //
            this.backupDatabaseSistemaToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.BackupDatabase_small;
            this.backupDatabaseSistemaToolStripMenuItem.Name = "backupDatabaseSistemaToolStripMenuItem";
            this.backupDatabaseSistemaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.backupDatabaseSistemaToolStripMenuItem.Text = "Backup database sistema";
            this.backupDatabaseSistemaToolStripMenuItem.Click += new System.EventHandler(this.backupDatabaseToolStripMenuItem_Click);
            // 
            // restoreDatabaseSistemaToolStripMenuItem
            //
            this.restoreDatabaseSistemaToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.RestoreDatabase_small;
            this.restoreDatabaseSistemaToolStripMenuItem.Name = "restoreDatabaseSistemaToolStripMenuItem";
            this.restoreDatabaseSistemaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.restoreDatabaseSistemaToolStripMenuItem.Text = "Restore database sistema";
            this.restoreDatabaseSistemaToolStripMenuItem.Click += new System.EventHandler(this.restoreDatabaseToolStripMenuItem_Click);
            // 
            // svuotamentoDatabaseSistemaToolStripMenuItem
            //
            this.svuotamentoDatabaseSistemaToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.SvuotamentoDatabase_small;
            this.svuotamentoDatabaseSistemaToolStripMenuItem.Name = "svuotamentoDatabaseSistemaToolStripMenuItem";
            this.svuotamentoDatabaseSistemaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.svuotamentoDatabaseSistemaToolStripMenuItem.Text = "Svuotamento database sistema";
            this.svuotamentoDatabaseSistemaToolStripMenuItem.Click += new System.EventHandler(this.svuotamentoDatabaseToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(235, 6);
            // 
            // flussiDisposizioniToolStripMenuItem
            //
            this.flussiDisposizioniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generaFlussoToolStripMenuItem,
            this.importaFlussoDiRitornoToolStripMenuItem});
            this.flussiDisposizioniToolStripMenuItem.Name = "flussiDisposizioniToolStripMenuItem";
            this.flussiDisposizioniToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.flussiDisposizioniToolStripMenuItem.Text = "Flussi disposizioni";
            // 
            // generaFlussoToolStripMenuItem
            //
            this.generaFlussoToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.FlussiGenerator_Small;
            this.generaFlussoToolStripMenuItem.Name = "generaFlussoToolStripMenuItem";
            this.generaFlussoToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.generaFlussoToolStripMenuItem.Text = "Genera flusso";
            this.generaFlussoToolStripMenuItem.Click += new System.EventHandler(this.generaFlussoToolStripMenuItem_Click);
            // 
            // importaFlussoDiRitornoToolStripMenuItem
            //
            this.importaFlussoDiRitornoToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.FlussiReader_Small;
            this.importaFlussoDiRitornoToolStripMenuItem.Name = "importaFlussoDiRitornoToolStripMenuItem";
            this.importaFlussoDiRitornoToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.importaFlussoDiRitornoToolStripMenuItem.Text = "Importa flusso di ritorno";
            this.importaFlussoDiRitornoToolStripMenuItem.Click += new System.EventHandler(this.importaFlussoDiRitornoToolStripMenuItem_Click);
            // 
            // tagRFIDToolStripMenuItem
            //
            this.tagRFIDToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.associazioneTagRFIDToolStripMenuItem,
            this.verificaTagRFIDToolStripMenuItem});
            this.tagRFIDToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.RFID_small;
            this.tagRFIDToolStripMenuItem.Name = "tagRFIDToolStripMenuItem";
            this.tagRFIDToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.tagRFIDToolStripMenuItem.Text = "Tag RFID";
            this.tagRFIDToolStripMenuItem.DropDownOpening += new System.EventHandler(this.tagRFIDToolStripMenuItem_DropDownOpening);
            // 
            // associazioneTagRFIDToolStripMenuItem
            // 
            this.associazioneTagRFIDToolStripMenuItem.Name = "associazioneTagRFIDToolStripMenuItem";
            this.associazioneTagRFIDToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.associazioneTagRFIDToolStripMenuItem.Text = "Associazione tag RFID";
            this.associazioneTagRFIDToolStripMenuItem.Click += new System.EventHandler(this.associazioneTagRFIDToolStripMenuItem_Click);
            // 
            // verificaTagRFIDToolStripMenuItem
            // 
            this.verificaTagRFIDToolStripMenuItem.Name = "verificaTagRFIDToolStripMenuItem";
            this.verificaTagRFIDToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.verificaTagRFIDToolStripMenuItem.Text = "Verifica tag RFID";
            this.verificaTagRFIDToolStripMenuItem.Click += new System.EventHandler(this.verificaTagRFIDToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(235, 6);
            // 
            // gestioneSediToolStripMenuItem
            //
            this.gestioneSediToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.GestioneSedi_big;
            this.gestioneSediToolStripMenuItem.Name = "gestioneSediToolStripMenuItem";
            this.gestioneSediToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.gestioneSediToolStripMenuItem.Text = "Gestione sedi";
            this.gestioneSediToolStripMenuItem.Click += new System.EventHandler(this.gestioneSediToolStripMenuItem_Click);
            // 
            // gestioneRagioniSocialiToolStripMenuItem
            //
            this.gestioneRagioniSocialiToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.GestioneSedi_big;
            this.gestioneRagioniSocialiToolStripMenuItem.Name = "gestioneRagioniSocialiToolStripMenuItem";
            this.gestioneRagioniSocialiToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.gestioneRagioniSocialiToolStripMenuItem.Text = "Gestione ragioni sociali";
            this.gestioneRagioniSocialiToolStripMenuItem.Click += new System.EventHandler(this.gestioneRagioniSocialiToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(235, 6);
            // 
            // gestioneContiToolStripMenuItem
            //
            this.gestioneContiToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.Bank_smalli;
            this.gestioneContiToolStripMenuItem.Name = "gestioneContiToolStripMenuItem";
            this.gestioneContiToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.gestioneContiToolStripMenuItem.Text = "Gestione conti";
            this.gestioneContiToolStripMenuItem.Click += new System.EventHandler(this.gestioneContiToolStripMenuItem_Click);
            // 
            // gestioneCentriDiCostoToolStripMenuItem
            //
            this.gestioneCentriDiCostoToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.CentriCosto_smalli;
            this.gestioneCentriDiCostoToolStripMenuItem.Name = "gestioneCentriDiCostoToolStripMenuItem";
            this.gestioneCentriDiCostoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.gestioneCentriDiCostoToolStripMenuItem.Text = "Gestione centri di costo";
            this.gestioneCentriDiCostoToolStripMenuItem.Click += new System.EventHandler(this.gestioneCentriDiCostoToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(235, 6);
            // 
            // gestioneUtentiToolStripMenuItem
            //
            this.gestioneUtentiToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.GestioneUtenti_small;
            this.gestioneUtentiToolStripMenuItem.Name = "gestioneUtentiToolStripMenuItem";
            this.gestioneUtentiToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.gestioneUtentiToolStripMenuItem.Text = "Gestione utenti login";
            this.gestioneUtentiToolStripMenuItem.Click += new System.EventHandler(this.gestioneUtentiToolStripMenuItem_Click);
            // 
            // opzioniToolStripMenuItem
            //
            this.opzioniToolStripMenuItem.Name = "opzioniToolStripMenuItem";
            this.opzioniToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.opzioniToolStripMenuItem.Text = "Opzioni";
            this.opzioniToolStripMenuItem.Click += new System.EventHandler(this.opzioniToolStripMenuItem_Click);
            // 
            // visualizzaToolStripMenuItem
            //
            this.visualizzaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.barraSuperioreToolStripMenuItem,
            this.menuLateraleToolStripMenuItem});
            this.visualizzaToolStripMenuItem.Name = "visualizzaToolStripMenuItem";
            this.visualizzaToolStripMenuItem.Size = new System.Drawing.Size(69, 21);
            this.visualizzaToolStripMenuItem.Text = "Visualizza";
            // 
            // barraSuperioreToolStripMenuItem
            // 
            this.barraSuperioreToolStripMenuItem.CheckOnClick = true;
            this.barraSuperioreToolStripMenuItem.Name = "barraSuperioreToolStripMenuItem";
            this.barraSuperioreToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.barraSuperioreToolStripMenuItem.Text = "Barra superiore";
            this.barraSuperioreToolStripMenuItem.Click += new System.EventHandler(this.barraSupMenuLatToolStripMenuItem_Click);
            // 
            // menuLateraleToolStripMenuItem
            // 
            this.menuLateraleToolStripMenuItem.CheckOnClick = true;
            this.menuLateraleToolStripMenuItem.Name = "menuLateraleToolStripMenuItem";
            this.menuLateraleToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.menuLateraleToolStripMenuItem.Text = "Menu laterale";
            this.menuLateraleToolStripMenuItem.Click += new System.EventHandler(this.barraSupMenuLatToolStripMenuItem_Click);
            // 
            // finestreToolStripMenuItem
            // 
            this.finestreToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ripristinaTutteInAltoToolStripMenuItem,
            this.riduciTutteAIconaToolStripMenuItem,
            this.chiudiTutteToolStripMenuItem,
            this.toolStripMenuItem2,
            this.disponiInOrizzontaleToolStripMenuItem,
            this.disponiInVerticaleToolStripMenuItem,
            this.disponiACascataToolStripMenuItem});
            this.finestreToolStripMenuItem.Name = "finestreToolStripMenuItem";
            this.finestreToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.finestreToolStripMenuItem.Text = "Finestre";
            // 
            // ripristinaTutteInAltoToolStripMenuItem
            // 
            this.ripristinaTutteInAltoToolStripMenuItem.Name = "ripristinaTutteInAltoToolStripMenuItem";
            this.ripristinaTutteInAltoToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.ripristinaTutteInAltoToolStripMenuItem.Text = "Ripristina tutte in alto";
            this.ripristinaTutteInAltoToolStripMenuItem.Click += new System.EventHandler(this.ripristinaTutteInAltoToolStripMenuItem_Click);
            // 
            // riduciTutteAIconaToolStripMenuItem
            // 
            this.riduciTutteAIconaToolStripMenuItem.Name = "riduciTutteAIconaToolStripMenuItem";
            this.riduciTutteAIconaToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.riduciTutteAIconaToolStripMenuItem.Text = "Riduci tutte a icona";
            this.riduciTutteAIconaToolStripMenuItem.Click += new System.EventHandler(this.riduciTutteAIconaToolStripMenuItem_Click);
            // 
            // chiudiTutteToolStripMenuItem
            // 
            this.chiudiTutteToolStripMenuItem.Name = "chiudiTutteToolStripMenuItem";
            this.chiudiTutteToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.chiudiTutteToolStripMenuItem.Text = "Chiudi tutte";
            this.chiudiTutteToolStripMenuItem.Click += new System.EventHandler(this.chiudiTutteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(184, 6);
            // 
            // disponiInOrizzontaleToolStripMenuItem
            // 
            this.disponiInOrizzontaleToolStripMenuItem.Name = "disponiInOrizzontaleToolStripMenuItem";
            this.disponiInOrizzontaleToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.disponiInOrizzontaleToolStripMenuItem.Text = "Disponi in orizzontale";
            this.disponiInOrizzontaleToolStripMenuItem.Click += new System.EventHandler(this.disponiInOrizzontaleToolStripMenuItem_Click);
            // 
            // disponiInVerticaleToolStripMenuItem
            // 
            this.disponiInVerticaleToolStripMenuItem.Name = "disponiInVerticaleToolStripMenuItem";
            this.disponiInVerticaleToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.disponiInVerticaleToolStripMenuItem.Text = "Disponi in verticale";
            this.disponiInVerticaleToolStripMenuItem.Click += new System.EventHandler(this.disponiInVerticaleToolStripMenuItem_Click);
            // 
            // disponiACascataToolStripMenuItem
            // 
            this.disponiACascataToolStripMenuItem.Name = "disponiACascataToolStripMenuItem";
            this.disponiACascataToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.disponiACascataToolStripMenuItem.Text = "Disponi a cascata";
            this.disponiACascataToolStripMenuItem.Click += new System.EventHandler(this.disponiACascataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.guideInLineaToolStripMenuItem,
            this.assistenzaRemotaToolStripMenuItem,
            this.toolStripSeparator11,
            this.registraLicenzaSoftwareToolStripMenuItem,
            this.rinnovaLicenzaSoftwareToolStripMenuItem,
            this.caricaModuliLicenzaToolStripMenuItem,
            this.toolStripSeparator6,
            this.visitaIlSitoWebDelProdottoToolStripMenuItem,
            this.informazioniToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 21);
            this.toolStripMenuItem1.Text = "?";
            // 
            // guideInLineaToolStripMenuItem
            // 
            this.guideInLineaToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.GuideInLinea_small;
            this.guideInLineaToolStripMenuItem.Name = "guideInLineaToolStripMenuItem";
            this.guideInLineaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.guideInLineaToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.guideInLineaToolStripMenuItem.Text = "Guide in linea";
            this.guideInLineaToolStripMenuItem.Click += new System.EventHandler(this.guideInLineaButton_Click);
            // 
            // assistenzaRemotaToolStripMenuItem
            // 
            this.assistenzaRemotaToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.AssistenzaRemota_small;
            this.assistenzaRemotaToolStripMenuItem.Name = "assistenzaRemotaToolStripMenuItem";
            this.assistenzaRemotaToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.assistenzaRemotaToolStripMenuItem.Text = "Assistenza remota";
            this.assistenzaRemotaToolStripMenuItem.Click += new System.EventHandler(this.assistenzaRemotaButton_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(224, 6);
            // 
            // registraLicenzaSoftwareToolStripMenuItem
            // 
            this.registraLicenzaSoftwareToolStripMenuItem.Image = global::InfoNido_Admin.Properties.Resources.RegistrazioneSoftware_small;
            this.registraLicenzaSoftwareToolStripMenuItem.Name = "registraLicenzaSoftwareToolStripMenuItem";
            this.registraLicenzaSoftwareToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.registraLicenzaSoftwareToolStripMenuItem.Text = "Registra licenza software";
            this.registraLicenzaSoftwareToolStripMenuItem.Click += new System.EventHandler(this.registraLicenzaSoftwareButton_Click);
            // 
            // rinnovaLicenzaSoftwareToolStripMenuItem
            // 
            this.rinnovaLicenzaSoftwareToolStripMenuItem.Name = "rinnovaLicenzaSoftwareToolStripMenuItem";
            this.rinnovaLicenzaSoftwareToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.rinnovaLicenzaSoftwareToolStripMenuItem.Text = "Rinnova licenza software";
            this.rinnovaLicenzaSoftwareToolStripMenuItem.Click += new System.EventHandler(this.rinnovaLicenzaSoftwareButton_Click);
            // 
            // caricaModuliLicenzaToolStripMenuItem
            // 
            this.caricaModuliLicenzaToolStripMenuItem.Name = "caricaModuliLicenzaToolStripMenuItem";
            this.caricaModuliLicenzaToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.caricaModuliLicenzaToolStripMenuItem.Text = "Carica moduli licenza";
            this.caricaModuliLicenzaToolStripMenuItem.Click += new System.EventHandler(this.caricaModuliLicenzaToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(224, 6);
            // 
            // visitaIlSitoWebDelProdottoToolStripMenuItem
            // 
            this.visitaIlSitoWebDelProdottoToolStripMenuItem.Name = "visitaIlSitoWebDelProdottoToolStripMenuItem";
            this.visitaIlSitoWebDelProdottoToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.visitaIlSitoWebDelProdottoToolStripMenuItem.Text = "Visita il sito web del prodotto";
            this.visitaIlSitoWebDelProdottoToolStripMenuItem.Click += new System.EventHandler(this.sitoWebButton_Click);
            // 
            // informazioniToolStripMenuItem
            // 
            this.informazioniToolStripMenuItem.Name = "informazioniToolStripMenuItem";
            this.informazioniToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.informazioniToolStripMenuItem.Text = "Informazioni";
            this.informazioniToolStripMenuItem.Click += new System.EventHandler(this.informazioniToolStripMenuItem_Click);
            // 
            // notificheTimer
            // 
            this.notificheTimer.Interval = 1000;
            this.notificheTimer.Tick += new System.EventHandler(this.notificheTimer_Tick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "File IAM (*.IAM)|*.IAM";
            // 
            // menuLateralePanel
            // 
            this.menuLateralePanel.Controls.Add(this.toolStripLaterale);
            this.menuLateralePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuLateralePanel.Location = new System.Drawing.Point(0, 64);
            this.menuLateralePanel.MaximumSize = new System.Drawing.Size(250, 0);
            this.menuLateralePanel.MinimumSize = new System.Drawing.Size(165, 0);
            this.menuLateralePanel.Name = "menuLateralePanel";
            this.menuLateralePanel.Size = new System.Drawing.Size(239, 632);
            this.menuLateralePanel.TabIndex = 6;
            this.menuLateralePanel.SizeChanged += new System.EventHandler(this.menuLateralePanel_SizeChanged);
            // 
            // toolStripLaterale
            // 
            this.toolStripLaterale.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripLaterale.AutoSize = false;
            this.toolStripLaterale.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStripLaterale.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripLaterale.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLaterale.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripLaterale.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginTSButton,
            this.wizardTSButton,
            this.iscrizioneNuovoBambinoTSButton,
            this.verificaIscrizioneBambinoTSButton,
            this.anagraficheTSButton,
            this.bambiniTSButton,
            this.adultiTSButton,
            this.pediatriTSButton,
            this.clientiFornitoriTSButton,
            this.contrattualisticaTSButton,
            this.contrattiTSButton,
            this.moduliTSButton,
            this.serviziTSButton,
            this.erogazioneServiziTSButton,
            this.contabilitaTSButton,
            this.pagamentiTSButton,
            this.docFiscaliTSButton,
            this.ricaricheTSButton,
            this.primaNotaTSButton,
            this.presenzeTSButton,
            this.presenzeDipendentiTSButton,
            this.presenzeBambiniTSButton,
            this.organizzazioneTSButton,
            this.sezioniTSButton,
            this.cucinaTSButton,
            this.emailTSButton,
            this.smsTSButton,
            this.webTSButton,
            this.altroTSButton,
            this.personStampeTSButton,
            this.notificheTSButton,
            this.demoTSButton,
            this.demoTSSeparator});
            this.toolStripLaterale.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripLaterale.Location = new System.Drawing.Point(4, 4);
            this.toolStripLaterale.Name = "toolStripLaterale";
            this.toolStripLaterale.Size = new System.Drawing.Size(235, 61340);
            this.toolStripLaterale.TabIndex = 3;
            // 
            // loginTSButton
            //
            this.loginTSButton.AutoToolTip = false;
            this.loginTSButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.loginTSButton.ForeColor = System.Drawing.Color.DarkRed;
            this.loginTSButton.Image = global::InfoNido_Admin.Properties.Resources.Login_small;
            this.loginTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.loginTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.loginTSButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.loginTSButton.Name = "loginTSButton";
            this.loginTSButton.Size = new System.Drawing.Size(231, 36);
            this.loginTSButton.Text = "username";
            this.loginTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.loginTSButton.ToolTipText = "Effettua il logout";
            this.loginTSButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // wizardTSButton
            // 
            this.wizardTSButton.AutoToolTip = false;
            this.wizardTSButton.BackColor = System.Drawing.Color.Transparent;
            this.wizardTSButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wizardTSButton.BackgroundImage")));
            this.wizardTSButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.wizardTSButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.wizardTSButton.Image = global::InfoNido_Admin.Properties.Resources.cat_open_10x;
            this.wizardTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wizardTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.wizardTSButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.wizardTSButton.Margin = new System.Windows.Forms.Padding(2, 2, 0, 1);
            this.wizardTSButton.Name = "wizardTSButton";
            this.wizardTSButton.Size = new System.Drawing.Size(231, 19);
            this.wizardTSButton.Tag = "Wizard.True";
            this.wizardTSButton.Text = "Wizard";
            this.wizardTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wizardTSButton.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // iscrizioneNuovoBambinoTSButton
            // 
            this.iscrizioneNuovoBambinoTSButton.AutoToolTip = false;
            this.iscrizioneNuovoBambinoTSButton.Image = global::InfoNido_Admin.Properties.Resources.Wizard_ml;
            this.iscrizioneNuovoBambinoTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iscrizioneNuovoBambinoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.iscrizioneNuovoBambinoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iscrizioneNuovoBambinoTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.iscrizioneNuovoBambinoTSButton.Name = "iscrizioneNuovoBambinoTSButton";
            this.iscrizioneNuovoBambinoTSButton.Size = new System.Drawing.Size(220, 19);
            this.iscrizioneNuovoBambinoTSButton.Tag = "Wizard";
            this.iscrizioneNuovoBambinoTSButton.Text = "Iscrivi nuovo bambino";
            this.iscrizioneNuovoBambinoTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.iscrizioneNuovoBambinoTSButton.Click += new System.EventHandler(this.IscrizioneNuovoBambino_Click);
            // 
            // verificaIscrizioneBambinoTSButton
            // 
            this.verificaIscrizioneBambinoTSButton.AutoToolTip = false;
            this.verificaIscrizioneBambinoTSButton.Image = global::InfoNido_Admin.Properties.Resources.Wizard_ml;
            this.verificaIscrizioneBambinoTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.verificaIscrizioneBambinoTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.verificaIscrizioneBambinoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.verificaIscrizioneBambinoTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.verificaIscrizioneBambinoTSButton.Name = "verificaIscrizioneBambinoTSButton";
            this.verificaIscrizioneBambinoTSButton.Size = new System.Drawing.Size(220, 19);
            this.verificaIscrizioneBambinoTSButton.Tag = "Wizard";
            this.verificaIscrizioneBambinoTSButton.Text = "Verifica iscrizione";
            this.verificaIscrizioneBambinoTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.verificaIscrizioneBambinoTSButton.Click += new System.EventHandler(this.verificaIscrizioneBambino_Click);
            // 
            // anagraficheTSButton
            // 
            this.anagraficheTSButton.AutoToolTip = false;
            this.anagraficheTSButton.BackColor = System.Drawing.Color.Transparent;
            this.anagraficheTSButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("anagraficheTSButton.BackgroundImage")));
            this.anagraficheTSButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.anagraficheTSButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.anagraficheTSButton.Image = global::InfoNido_Admin.Properties.Resources.cat_open_10x;
            this.anagraficheTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.anagraficheTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.anagraficheTSButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.anagraficheTSButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 1);
            this.anagraficheTSButton.Name = "anagraficheTSButton";
            this.anagraficheTSButton.Size = new System.Drawing.Size(231, 19);
            this.anagraficheTSButton.Tag = "Anagrafiche.True";
            this.anagraficheTSButton.Text = "Anagrafiche";
            this.anagraficheTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.anagraficheTSButton.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // bambiniTSButton
            //
            this.bambiniTSButton.AutoToolTip = false;
            this.bambiniTSButton.Image = global::InfoNido_Admin.Properties.Resources.Bambini_ml;
            this.bambiniTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bambiniTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bambiniTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bambiniTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.bambiniTSButton.Name = "bambiniTSButton";
            this.bambiniTSButton.Size = new System.Drawing.Size(220, 19);
            this.bambiniTSButton.Tag = "Anagrafiche";
            this.bambiniTSButton.Text = "Bambini";
            this.bambiniTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bambiniTSButton.Click += new System.EventHandler(this.bambiniButton_Click);
            // 
            // adultiTSButton
            // 
            this.adultiTSButton.AutoToolTip = false;
            this.adultiTSButton.Image = global::InfoNido_Admin.Properties.Resources.Adulti_ml;
            this.adultiTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adultiTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.adultiTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.adultiTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.adultiTSButton.Name = "adultiTSButton";
            this.adultiTSButton.Size = new System.Drawing.Size(220, 19);
            this.adultiTSButton.Tag = "Anagrafiche";
            this.adultiTSButton.Text = "Adulti";
            this.adultiTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adultiTSButton.Click += new System.EventHandler(this.adultiButton_Click);
            // 
            // pediatriTSButton
            // 
            this.pediatriTSButton.AutoToolTip = false;
            this.pediatriTSButton.Image = global::InfoNido_Admin.Properties.Resources.Pediatri_ml;
            this.pediatriTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pediatriTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pediatriTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pediatriTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.pediatriTSButton.Name = "pediatriTSButton";
            this.pediatriTSButton.Size = new System.Drawing.Size(220, 19);
            this.pediatriTSButton.Tag = "Anagrafiche";
            this.pediatriTSButton.Text = "Pediatri";
            this.pediatriTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pediatriTSButton.Click += new System.EventHandler(this.pediatriButton_Click);
            // 
            // clientiFornitoriTSButton
            // 
            this.clientiFornitoriTSButton.AutoToolTip = false;
            this.clientiFornitoriTSButton.Image = global::InfoNido_Admin.Properties.Resources.ClientiFornitori_ml;
            this.clientiFornitoriTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.clientiFornitoriTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.clientiFornitoriTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clientiFornitoriTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.clientiFornitoriTSButton.Name = "clientiFornitoriTSButton";
            this.clientiFornitoriTSButton.Size = new System.Drawing.Size(220, 19);
            this.clientiFornitoriTSButton.Tag = "Anagrafiche";
            this.clientiFornitoriTSButton.Text = "Clienti/Fornitori";
            this.clientiFornitoriTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.clientiFornitoriTSButton.Click += new System.EventHandler(this.clientiFornitoriButton_Click);
            // 
            // contrattualisticaTSButton
            // 
            this.contrattualisticaTSButton.AutoToolTip = false;
            this.contrattualisticaTSButton.BackColor = System.Drawing.Color.Transparent;
            this.contrattualisticaTSButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contrattualisticaTSButton.BackgroundImage")));
            this.contrattualisticaTSButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.contrattualisticaTSButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.contrattualisticaTSButton.Image = global::InfoNido_Admin.Properties.Resources.cat_open_10x;
            this.contrattualisticaTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contrattualisticaTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contrattualisticaTSButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.contrattualisticaTSButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 1);
            this.contrattualisticaTSButton.Name = "contrattualisticaTSButton";
            this.contrattualisticaTSButton.Size = new System.Drawing.Size(231, 19);
            this.contrattualisticaTSButton.Tag = "Contrattualistica.True";
            this.contrattualisticaTSButton.Text = "Contrattualistica";
            this.contrattualisticaTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contrattualisticaTSButton.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // contrattiTSButton
            // 
            this.contrattiTSButton.AutoToolTip = false;
            this.contrattiTSButton.Image = global::InfoNido_Admin.Properties.Resources.Contratti_ml;
            this.contrattiTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contrattiTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contrattiTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.contrattiTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.contrattiTSButton.Name = "contrattiTSButton";
            this.contrattiTSButton.Size = new System.Drawing.Size(220, 19);
            this.contrattiTSButton.Tag = "Contrattualistica";
            this.contrattiTSButton.Text = "Contratti";
            this.contrattiTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contrattiTSButton.Click += new System.EventHandler(this.contrattiButton_Click);
            // 
            // moduliTSButton
            //
            this.moduliTSButton.AutoToolTip = false;
            this.moduliTSButton.Image = global::InfoNido_Admin.Properties.Resources.Moduli_ml;
            this.moduliTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moduliTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.moduliTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moduliTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.moduliTSButton.Name = "moduliTSButton";
            this.moduliTSButton.Size = new System.Drawing.Size(220, 19);
            this.moduliTSButton.Tag = "Contrattualistica";
            this.moduliTSButton.Text = "Moduli orari";
            this.moduliTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moduliTSButton.Click += new System.EventHandler(this.moduliButton_Click);
            // 
            // serviziTSButton
            // 
            this.serviziTSButton.AutoToolTip = false;
            this.serviziTSButton.Image = global::InfoNido_Admin.Properties.Resources.Servizi_ml;
            this.serviziTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.serviziTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.serviziTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.serviziTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.serviziTSButton.Name = "serviziTSButton";
            this.serviziTSButton.Size = new System.Drawing.Size(220, 19);
            this.serviziTSButton.Tag = "Contrattualistica";
            this.serviziTSButton.Text = "Rette e Servizi";
            this.serviziTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.serviziTSButton.Click += new System.EventHandler(this.serviziButton_Click);
            // 
            // erogazioneServiziTSButton
            // 
            this.erogazioneServiziTSButton.AutoToolTip = false;
            this.erogazioneServiziTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.erogazioneServiziTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.erogazioneServiziTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.erogazioneServiziTSButton.Margin = new System.Windows.Forms.Padding(28, 0, 0, 0);
            this.erogazioneServiziTSButton.Name = "erogazioneServiziTSButton";
            this.erogazioneServiziTSButton.Size = new System.Drawing.Size(205, 19);
            this.erogazioneServiziTSButton.Tag = "Contrattualistica";
            this.erogazioneServiziTSButton.Text = "- Gestione erogazioni";
            this.erogazioneServiziTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.erogazioneServiziTSButton.Click += new System.EventHandler(this.erogazioneServiziTSButton_Click);
            // 
            // contabilitaTSButton
            // 
            this.contabilitaTSButton.AutoToolTip = false;
            this.contabilitaTSButton.BackColor = System.Drawing.Color.Transparent;
            this.contabilitaTSButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contabilitaTSButton.BackgroundImage")));
            this.contabilitaTSButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.contabilitaTSButton.Image = global::InfoNido_Admin.Properties.Resources.cat_open_10x;
            this.contabilitaTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contabilitaTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contabilitaTSButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.contabilitaTSButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 1);
            this.contabilitaTSButton.Name = "contabilitaTSButton";
            this.contabilitaTSButton.Size = new System.Drawing.Size(231, 19);
            this.contabilitaTSButton.Tag = "Contabilità.True";
            this.contabilitaTSButton.Text = "Contabilità";
            this.contabilitaTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contabilitaTSButton.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // pagamentiTSButton
            // 
            this.pagamentiTSButton.AutoToolTip = false;
            this.pagamentiTSButton.Image = global::InfoNido_Admin.Properties.Resources.Pagamenti_ml;
            this.pagamentiTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pagamentiTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pagamentiTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pagamentiTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.pagamentiTSButton.Name = "pagamentiTSButton";
            this.pagamentiTSButton.Size = new System.Drawing.Size(220, 19);
            this.pagamentiTSButton.Tag = "Contabilità";
            this.pagamentiTSButton.Text = "Pagamenti";
            this.pagamentiTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pagamentiTSButton.Click += new System.EventHandler(this.pagamentiButton_Click);
            // 
            // docFiscaliTSButton
            //
            this.docFiscaliTSButton.AutoToolTip = false;
            this.docFiscaliTSButton.Image = global::InfoNido_Admin.Properties.Resources.DocFiscali_ml;
            this.docFiscaliTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.docFiscaliTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.docFiscaliTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.docFiscaliTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.docFiscaliTSButton.Name = "docFiscaliTSButton";
            this.docFiscaliTSButton.Size = new System.Drawing.Size(220, 19);
            this.docFiscaliTSButton.Tag = "Contabilità";
            this.docFiscaliTSButton.Text = "Documenti fiscali";
            this.docFiscaliTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.docFiscaliTSButton.Click += new System.EventHandler(this.docFiscaliButton_Click);
            // 
            // ricaricheTSButton
            //
            this.ricaricheTSButton.AutoToolTip = false;
            this.ricaricheTSButton.Image = global::InfoNido_Admin.Properties.Resources.Ricariche_ml;
            this.ricaricheTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ricaricheTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ricaricheTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ricaricheTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.ricaricheTSButton.Name = "ricaricheTSButton";
            this.ricaricheTSButton.Size = new System.Drawing.Size(220, 19);
            this.ricaricheTSButton.Tag = "Contabilità";
            this.ricaricheTSButton.Text = "Ricariche";
            this.ricaricheTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ricaricheTSButton.Click += new System.EventHandler(this.ricaricheButton_Click);
            // 
            // primaNotaTSButton
            //
            this.primaNotaTSButton.AutoToolTip = false;
            this.primaNotaTSButton.Image = global::InfoNido_Admin.Properties.Resources.PrimaNota_ml;
            this.primaNotaTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.primaNotaTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.primaNotaTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.primaNotaTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.primaNotaTSButton.Name = "primaNotaTSButton";
            this.primaNotaTSButton.Size = new System.Drawing.Size(220, 19);
            this.primaNotaTSButton.Tag = "Contabilità";
            this.primaNotaTSButton.Text = "Prima nota";
            this.primaNotaTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.primaNotaTSButton.Click += new System.EventHandler(this.primaNotaButton_Click);
            // 
            // presenzeTSButton
            // 
            this.presenzeTSButton.AutoToolTip = false;
            this.presenzeTSButton.BackColor = System.Drawing.Color.Transparent;
            this.presenzeTSButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("presenzeTSButton.BackgroundImage")));
            this.presenzeTSButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.presenzeTSButton.Image = global::InfoNido_Admin.Properties.Resources.cat_open_10x;
            this.presenzeTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.presenzeTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.presenzeTSButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.presenzeTSButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 1);
            this.presenzeTSButton.Name = "presenzeTSButton";
            this.presenzeTSButton.Size = new System.Drawing.Size(231, 19);
            this.presenzeTSButton.Tag = "Presenze.True";
            this.presenzeTSButton.Text = "Presenze";
            this.presenzeTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.presenzeTSButton.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // presenzeDipendentiTSButton
            //
            this.presenzeDipendentiTSButton.AutoToolTip = false;
            this.presenzeDipendentiTSButton.Image = global::InfoNido_Admin.Properties.Resources.PresenzeDipendenti_ml;
            this.presenzeDipendentiTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.presenzeDipendentiTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.presenzeDipendentiTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.presenzeDipendentiTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.presenzeDipendentiTSButton.Name = "presenzeDipendentiTSButton";
            this.presenzeDipendentiTSButton.Size = new System.Drawing.Size(220, 19);
            this.presenzeDipendentiTSButton.Tag = "Presenze";
            this.presenzeDipendentiTSButton.Text = "Presenze dipendenti";
            this.presenzeDipendentiTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.presenzeDipendentiTSButton.Click += new System.EventHandler(this.presenzeDipendentiButton_Click);
            // 
            // presenzeBambiniTSButton
            //
            this.presenzeBambiniTSButton.AutoToolTip = false;
            this.presenzeBambiniTSButton.Image = global::InfoNido_Admin.Properties.Resources.PresenzeBambini_ml;
            this.presenzeBambiniTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.presenzeBambiniTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.presenzeBambiniTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.presenzeBambiniTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.presenzeBambiniTSButton.Name = "presenzeBambiniTSButton";
            this.presenzeBambiniTSButton.Size = new System.Drawing.Size(220, 19);
            this.presenzeBambiniTSButton.Tag = "Presenze";
            this.presenzeBambiniTSButton.Text = "Presenze bambini";
            this.presenzeBambiniTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.presenzeBambiniTSButton.Click += new System.EventHandler(this.presenzeBambiniButton_Click);
            // 
            // organizzazioneTSButton
            // 
            this.organizzazioneTSButton.AutoToolTip = false;
            this.organizzazioneTSButton.BackColor = System.Drawing.Color.Transparent;
            this.organizzazioneTSButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("organizzazioneTSButton.BackgroundImage")));
            this.organizzazioneTSButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.organizzazioneTSButton.Image = global::InfoNido_Admin.Properties.Resources.cat_open_10x;
            this.organizzazioneTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.organizzazioneTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.organizzazioneTSButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.organizzazioneTSButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 1);
            this.organizzazioneTSButton.Name = "organizzazioneTSButton";
            this.organizzazioneTSButton.Size = new System.Drawing.Size(231, 19);
            this.organizzazioneTSButton.Tag = "Organizzazione.True";
            this.organizzazioneTSButton.Text = "Organizzazione";
            this.organizzazioneTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.organizzazioneTSButton.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // sezioniTSButton
            //
            this.sezioniTSButton.AutoToolTip = false;
            this.sezioniTSButton.Image = global::InfoNido_Admin.Properties.Resources.Sezioni_ml;
            this.sezioniTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sezioniTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sezioniTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sezioniTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.sezioniTSButton.Name = "sezioniTSButton";
            this.sezioniTSButton.Size = new System.Drawing.Size(220, 19);
            this.sezioniTSButton.Tag = "Organizzazione";
            this.sezioniTSButton.Text = "Sezioni";
            this.sezioniTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sezioniTSButton.Click += new System.EventHandler(this.sezioniButton_Click);
            // 
            // cucinaTSButton
            //
            this.cucinaTSButton.AutoToolTip = false;
            this.cucinaTSButton.Image = global::InfoNido_Admin.Properties.Resources.Cucina_ml;
            this.cucinaTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cucinaTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cucinaTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cucinaTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.cucinaTSButton.Name = "cucinaTSButton";
            this.cucinaTSButton.Size = new System.Drawing.Size(220, 19);
            this.cucinaTSButton.Tag = "Organizzazione";
            this.cucinaTSButton.Text = "Menu cucina";
            this.cucinaTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cucinaTSButton.Click += new System.EventHandler(this.cucinaButton_Click);
            // 
            // emailTSButton
            //
            this.emailTSButton.AutoToolTip = false;
            this.emailTSButton.Image = global::InfoNido_Admin.Properties.Resources.Email_ml;
            this.emailTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.emailTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.emailTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.emailTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.emailTSButton.Name = "emailTSButton";
            this.emailTSButton.Size = new System.Drawing.Size(220, 19);
            this.emailTSButton.Tag = "Organizzazione";
            this.emailTSButton.Text = "Email";
            this.emailTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.emailTSButton.Click += new System.EventHandler(this.emailButton_Click);
            // 
            // smsTSButton
            // 
            this.smsTSButton.AutoToolTip = false;
            this.smsTSButton.Image = global::InfoNido_Admin.Properties.Resources.SMS_ml;
            this.smsTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.smsTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.smsTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.smsTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.smsTSButton.Name = "smsTSButton";
            this.smsTSButton.Size = new System.Drawing.Size(220, 19);
            this.smsTSButton.Tag = "Organizzazione";
            this.smsTSButton.Text = "SMS";
            this.smsTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.smsTSButton.Click += new System.EventHandler(this.smsButton_Click);
            // 
            // webTSButton
            // 
            this.webTSButton.AutoToolTip = false;
            this.webTSButton.Image = global::InfoNido_Admin.Properties.Resources.Web_ml;
            this.webTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.webTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.webTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.webTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.webTSButton.Name = "webTSButton";
            this.webTSButton.Size = new System.Drawing.Size(220, 19);
            this.webTSButton.Tag = "Organizzazione";
            this.webTSButton.Text = "Web";
            this.webTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.webTSButton.Click += new System.EventHandler(this.webButton_Click);
            // 
            // altroTSButton
            // 
            this.altroTSButton.AutoToolTip = false;
            this.altroTSButton.BackColor = System.Drawing.Color.Transparent;
            this.altroTSButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("altroTSButton.BackgroundImage")));
            this.altroTSButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.altroTSButton.Image = global::InfoNido_Admin.Properties.Resources.cat_open_10x;
            this.altroTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.altroTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.altroTSButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.altroTSButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 1);
            this.altroTSButton.Name = "altroTSButton";
            this.altroTSButton.Size = new System.Drawing.Size(231, 19);
            this.altroTSButton.Tag = "Altro.True";
            this.altroTSButton.Text = "Altro";
            this.altroTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.altroTSButton.Click += new System.EventHandler(this.toolStripButton_Click);
            this.altroTSButton.Paint += new PaintEventHandler(altroTSButton_Paint);
            // 
            // personStampeTSButton
            // 
            this.personStampeTSButton.AutoToolTip = false;
            this.personStampeTSButton.Image = global::InfoNido_Admin.Properties.Resources.PersonalizzazioneStampe_ml;
            this.personStampeTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.personStampeTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.personStampeTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.personStampeTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.personStampeTSButton.Name = "personStampeTSButton";
            this.personStampeTSButton.Size = new System.Drawing.Size(220, 19);
            this.personStampeTSButton.Tag = "Altro";
            this.personStampeTSButton.Text = "Template di stampa";
            this.personStampeTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.personStampeTSButton.Click += new System.EventHandler(this.persStampeButton_Click);
            // 
            // notificheTSButton
            //
            this.notificheTSButton.AutoToolTip = false;
            this.notificheTSButton.Image = global::InfoNido_Admin.Properties.Resources.Notifiche_ml;
            this.notificheTSButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.notificheTSButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notificheTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.notificheTSButton.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.notificheTSButton.Name = "notificheTSButton";
            this.notificheTSButton.Size = new System.Drawing.Size(220, 19);
            this.notificheTSButton.Tag = "Altro";
            this.notificheTSButton.Text = "Notifiche e avvisi";
            this.notificheTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.notificheTSButton.Click += new System.EventHandler(this.notificheButton_Click);
            this.notificheTSButton.Paint += new PaintEventHandler(notificheTSButton_Paint);
            // 
            // demoTSButton
            // 
            this.demoTSButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.demoTSButton.AutoToolTip = false;
            this.demoTSButton.BackColor = System.Drawing.SystemColors.Control;
            this.demoTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.demoTSButton.ForeColor = System.Drawing.Color.DimGray;
            this.demoTSButton.Image = ((System.Drawing.Image)(resources.GetObject("demoTSButton.Image")));
            this.demoTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.demoTSButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.demoTSButton.Name = "demoTSButton";
            this.demoTSButton.Size = new System.Drawing.Size(231, 19);
            this.demoTSButton.Text = "Versione DEMO";
            this.demoTSButton.ToolTipText = "Informazioni DEMO";
            this.demoTSButton.Click += new System.EventHandler(this.demoButton_Click);
            // 
            // demoTSSeparator
            // 
            this.demoTSSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.demoTSSeparator.Name = "demoTSSeparator";
            this.demoTSSeparator.Size = new System.Drawing.Size(233, 6);
            // 
            // menuLateraleSplitter
            // 
            this.menuLateraleSplitter.Location = new System.Drawing.Point(239, 64);
            this.menuLateraleSplitter.MinExtra = 15;
            this.menuLateraleSplitter.MinSize = 15;
            this.menuLateraleSplitter.Name = "menuLateraleSplitter";
            this.menuLateraleSplitter.Size = new System.Drawing.Size(4, 632);
            this.menuLateraleSplitter.TabIndex = 7;
            this.menuLateraleSplitter.TabStop = false;
            // 
            // sedeLabel
            // 
            this.sedeLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.sedeLabel.AutoEllipsis = true;
            this.sedeLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sedeLabel.Location = new System.Drawing.Point(726, 1);
            this.sedeLabel.Name = "sedeLabel";
            this.sedeLabel.Size = new System.Drawing.Size(211, 23);
            this.sedeLabel.TabIndex = 10;
            this.sedeLabel.Text = "Nome unica sede";
            this.sedeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sedeLabel.Visible = false;
            // 
            // sedeTitoloLabel
            // 
            this.sedeTitoloLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.sedeTitoloLabel.AutoSize = true;
            this.sedeTitoloLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sedeTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.sedeTitoloLabel.Location = new System.Drawing.Point(687, 5);
            this.sedeTitoloLabel.Name = "sedeTitoloLabel";
            this.sedeTitoloLabel.Size = new System.Drawing.Size(35, 15);
            this.sedeTitoloLabel.TabIndex = 11;
            this.sedeTitoloLabel.Text = "Sede:";
            this.sedeTitoloLabel.Visible = false;
            // 
            // ragSocialeTitoloLabel
            // 
            this.ragSocialeTitoloLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ragSocialeTitoloLabel.AutoSize = true;
            this.ragSocialeTitoloLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ragSocialeTitoloLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ragSocialeTitoloLabel.Location = new System.Drawing.Point(394, 6);
            this.ragSocialeTitoloLabel.Name = "ragSocialeTitoloLabel";
            this.ragSocialeTitoloLabel.Size = new System.Drawing.Size(72, 15);
            this.ragSocialeTitoloLabel.TabIndex = 15;
            this.ragSocialeTitoloLabel.Text = "Rag. sociale:";
            this.ragSocialeTitoloLabel.Visible = false;
            // 
            // ragSocialeLabel
            // 
            this.ragSocialeLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ragSocialeLabel.AutoEllipsis = true;
            this.ragSocialeLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ragSocialeLabel.Location = new System.Drawing.Point(470, 2);
            this.ragSocialeLabel.Name = "ragSocialeLabel";
            this.ragSocialeLabel.Size = new System.Drawing.Size(211, 23);
            this.ragSocialeLabel.TabIndex = 14;
            this.ragSocialeLabel.Text = "Nome unica ragione sociale";
            this.ragSocialeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ragSocialeLabel.Visible = false;
            // 
            // ragSocialiSelectionBox
            // 
            this.ragSocialiSelectionBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ragSocialiSelectionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ragSocialiSelectionBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ragSocialiSelectionBox.FormattingEnabled = true;
            this.ragSocialiSelectionBox.Location = new System.Drawing.Point(473, 2);
            this.ragSocialiSelectionBox.Name = "ragSocialiSelectionBox";
            this.ragSocialiSelectionBox.Size = new System.Drawing.Size(208, 23);
            this.ragSocialiSelectionBox.TabIndex = 17;
            this.ragSocialiSelectionBox.TabStop = false;
            this.ragSocialiSelectionBox.Visible = false;
            this.ragSocialiSelectionBox.CambioRagSociali += new InfoAsiloComponents.RagSocialiSelectionBox.cambioRagSociali(this.ragSocialiSelectionBox_CambioRagSociali);
            // 
            // sediSelectionBox
            // 
            this.sediSelectionBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.sediSelectionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sediSelectionBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sediSelectionBox.FormattingEnabled = true;
            this.sediSelectionBox.Location = new System.Drawing.Point(729, 1);
            this.sediSelectionBox.MaxDropDownItems = 15;
            this.sediSelectionBox.Name = "sediSelectionBox";
            this.sediSelectionBox.Size = new System.Drawing.Size(208, 23);
            this.sediSelectionBox.TabIndex = 9;
            this.sediSelectionBox.TabStop = false;
            this.sediSelectionBox.Visible = false;
            this.sediSelectionBox.CambioSedi += new InfoAsiloComponents.SediSelectionBox.cambioSedi(this.sediSelectionBox_CambioSedi);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1002, 696);
            this.Controls.Add(this.ragSocialiSelectionBox);
            this.Controls.Add(this.ragSocialeTitoloLabel);
            this.Controls.Add(this.ragSocialeLabel);
            this.Controls.Add(this.sedeTitoloLabel);
            this.Controls.Add(this.sediSelectionBox);
            this.Controls.Add(this.sedeLabel);
            this.Controls.Add(this.menuLateraleSplitter);
            this.Controls.Add(this.menuLateralePanel);
            this.Controls.Add(this.menuSuperioreToolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(1010, 730);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InfoNido Admin";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuSuperioreToolStrip.ResumeLayout(false);
            this.menuSuperioreToolStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.menuLateralePanel.ResumeLayout(false);
            this.toolStripLaterale.ResumeLayout(false);
            this.toolStripLaterale.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
