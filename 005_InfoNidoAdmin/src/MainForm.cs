/*
 * Holds the state and startup logic of the program's main window: the database it works on, the
 * current site and company items, a notification count, and static flags that the rest of the
 * program can read to see which modules are enabled. The constructor builds the controls, clears
 * the four module flags, sets the window title from SoftwareUtils, and picks the wording for the
 * Gruppi or Sezioni command and the window icon from the detected product version. A database
 * reaches the form in one of two ways. Either setDatabase is called directly, or
 * manageDbConnection, an event handler, takes the database from PresentationEventArgs. Both paths
 * end in setDatabase, which hands the same instance to the two selection boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using InfoNido;

namespace InfoNido_Admin
{
	///
	/// Descrizione di riepilogo per MainForm.
	///
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Proprietà
		/// <summary>
		/// Assigned by setDatabase, which also gives this same instance to sediSelectionBox and
		/// ragSocialiSelectionBox, so the window and both boxes work on one database object.
		/// </summary>
		private InfoNidoDB database;
		/// <summary>
		/// Set to false by the constructor for every new form.
		/// </summary>
		private bool firstStart;
		private objSedeItem sedeAttuale;
		private objRagSocialeItem ragSocialeAttuale;
		// numero di notifiche totali presenti
		int notificheTot;
		/// <summary>
		/// These six flags are static, so one set of values is shared by every MainForm instance
		/// and other classes can read them through the class name without a form reference.
		/// </summary>
		public static bool presBambini_Abilitata;
		public static bool presDipendenti_Abilitata;
		public static bool ricariche_Abilitata;
		public static bool contratti_Abilitata;
		public static bool pagamenti_Abilitata;
		public static bool docFiscali_Abilitata;
		/// <summary>
		/// Also static: the constructor clears its anagrafiche, contrattualistica, gestEconomica
		/// and presenze members, so creating another MainForm resets these four flags for the whole
		/// program, not just for the new window.
		/// </summary>
		public static moduliProg moduliAttivi;
		#endregion
		
		/// <summary>
		/// Standard WinForms designer container that holds the form's non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Many commands have three entry points with matching names: a ToolStripButton, a
		/// ToolStripMenuItem and a TSButton. The constructor's sezioni branch shows that renaming a
		/// command means updating all three so they stay consistent.
		/// </summary>
		private System.Windows.Forms.ToolStripButton bambiniToolStripButton;
		private System.Windows.Forms.ToolStripButton adultiToolStripButton;
		private System.Windows.Forms.ToolStripButton pediatriToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem esciToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem schedeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem anagraficheToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bambiniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem adultiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pediatriToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem strumentiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem opzioniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem finestreToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem riduciTutteAIconaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem chiudiTutteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem disponiInOrizzontaleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem disponiInVerticaleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem disponiACascataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem informazioniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contrattiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pagamentiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ripristinaTutteInAltoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stampaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem cucinaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem presenzeDipendentiToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton pagamentiToolStripButton;
		private System.Windows.Forms.ToolStripButton contrattiToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton sezioniToolStripButton;
		private System.Windows.Forms.ToolStripButton cucinaToolStripButton;
		private System.Windows.Forms.ToolStripButton presenzeDipendentiToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem sezioniToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem rinnovaLicenzaSoftwareToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem visitaIlSitoWebDelProdottoToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton personStampeToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem personalizzazioneStampeToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton presenzeBambiniToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem notificheToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem assistenzaRemotaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registraLicenzaSoftwareToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem backupDatabaseSistemaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem restoreDatabaseSistemaToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton docFiscaliToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem presenzeBambiniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem documentiFiscaliToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton clientiFornitoritoolStripButton;
		private System.Windows.Forms.ToolStripMenuItem clientiFornitoriToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem guideInLineaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem svuotamentoDatabaseSistemaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem esportaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flussiDisposizioniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem generaFlussoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importaFlussoDiRitornoToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripButton moduliToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripMenuItem moduliToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton serviziToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem serviziToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton loginToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem gestioneUtentiToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton webToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
		private System.Windows.Forms.ToolStripMenuItem webToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		/// <summary>
		/// A WinForms Timer raises Tick on the UI thread, so a handler for it may work with the
		/// form's controls directly without marshalling.
		/// </summary>
		private System.Windows.Forms.Timer notificheTimer;
		private System.Windows.Forms.ToolStripButton demoToolStripButton;
		private System.Windows.Forms.ToolStripSeparator demoToolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem tagRFIDToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
		private System.Windows.Forms.ToolStripSplitButton wizardToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
		private System.Windows.Forms.ToolStripMenuItem iscrizioneNuovoBambinoToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem verificaIscrizioneBambinoToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		private System.Windows.Forms.ToolStripButton smsToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem smsToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton primaNotaToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem primaNotaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem caricaModuliLicenzaToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolStripMenuItem visualizzaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuLateraleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem barraSuperioreToolStripMenuItem;
		private System.Windows.Forms.Splitter menuLateraleSplitter;
		private System.Windows.Forms.ToolStrip toolStripLaterale;
		private System.Windows.Forms.ToolStripButton bambiniTSButton;
		private System.Windows.Forms.ToolStripButton adultiTSButton;
		private System.Windows.Forms.ToolStripButton pediatriTSButton;
		private System.Windows.Forms.ToolStripButton clientiFornitoriTSButton;
		private System.Windows.Forms.ToolStripButton contrattiTSButton;
		private System.Windows.Forms.ToolStripButton moduliTSButton;
		private System.Windows.Forms.ToolStripButton serviziTSButton;
		private System.Windows.Forms.ToolStripButton docFiscaliTSButton;
		private System.Windows.Forms.ToolStripButton pagamentiTSButton;
		private System.Windows.Forms.ToolStripButton primaNotaTSButton;
		private System.Windows.Forms.ToolStripButton sezioniTSButton;
		private System.Windows.Forms.ToolStripButton cucinaTSButton;
		private System.Windows.Forms.ToolStripButton presenzeDipendentiTSButton;
		private System.Windows.Forms.ToolStripButton presenzeBambiniTSButton;
		private System.Windows.Forms.ToolStripButton personStampeTSButton;
		private System.Windows.Forms.ToolStripButton smsTSButton;
		private System.Windows.Forms.ToolStripButton webTSButton;
		private System.Windows.Forms.ToolStripButton notificheTSButton;
		private System.Windows.Forms.ToolStripButton demoTSButton;
		private System.Windows.Forms.ToolStripButton loginTSButton;
		private System.Windows.Forms.ToolStripButton wizardTSButton;
		private System.Windows.Forms.ToolStripButton iscrizioneNuovoBambinoTSButton;
		private System.Windows.Forms.ToolStripButton verificaIscrizioneBambinoTSButton;
		private System.Windows.Forms.ToolStripButton anagraficheTSButton;
		private System.Windows.Forms.ToolStripButton contrattualisticaTSButton;
		private System.Windows.Forms.ToolStripButton contabilitaTSButton;
		private System.Windows.Forms.ToolStripButton organizzazioneTSButton;
		private System.Windows.Forms.ToolStripButton presenzeTSButton;
		private System.Windows.Forms.ToolStripButton altroTSButton;
		private System.Windows.Forms.ToolStripSeparator demoTSSeparator;
		/// <summary>
		/// Declared internal rather than private, so other classes in the same assembly can reach
		/// this notifications button.
		/// </summary>
		internal System.Windows.Forms.ToolStripButton notificheToolStripButton;
		private System.Windows.Forms.ToolStripButton erogazioneServiziTSButton;
		private System.Windows.Forms.ToolStripButton ricaricheTSButton;
		private System.Windows.Forms.ToolStripButton ricaricheToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem ricaricheToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stampaElechiBambiniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem inviaStampaTramiteMailToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
		private System.Windows.Forms.ToolStripMenuItem inviaEmailASelezioneToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton emailToolStripButton;
		private System.Windows.Forms.ToolStripButton emailTSButton;
		/// <summary>
		/// Receives its database in setDatabase, in the same call as ragSocialiSelectionBox, so
		/// both boxes read from the form's database.
		/// </summary>
		private InfoAsiloComponents.SediSelectionBox sediSelectionBox;
		private System.Windows.Forms.Label sedeLabel;
		private System.Windows.Forms.Label sedeTitoloLabel;
		private System.Windows.Forms.ToolStripMenuItem gestioneSediToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem associazioneTagRFIDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem verificaTagRFIDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gestioneRagioniSocialiToolStripMenuItem;
		private System.Windows.Forms.Label ragSocialeTitoloLabel;
		private System.Windows.Forms.Label ragSocialeLabel;
		private InfoAsiloComponents.RagSocialiSelectionBox ragSocialiSelectionBox;
		/// <summary>
		/// These three are public, so code outside the form can reach the side panel, the top
		/// toolbar and the menu bar directly.
		/// </summary>
		public System.Windows.Forms.Panel menuLateralePanel;
		public System.Windows.Forms.ToolStrip menuSuperioreToolStrip;
		public System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem gestioneContiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gestioneCentriDiCostoToolStripMenuItem;
		#region Costruttore
		/// <summary>
		/// Builds the controls first, because the branch below writes to sezioniToolStripButton,
		/// sezioniToolStripMenuItem and sezioniTSButton and sets the form icon, and this
		/// constructor does not create those objects itself.
		/// </summary>
		public MainForm()
		{
			// Necessario per il supporto della finestra di progettazione
			InitializeComponent();
			firstStart=false;
			firstStart=false;
			// moduli attivi
			moduliAttivi.anagrafiche = false;
			moduliAttivi.contrattualistica = false;
			moduliAttivi.gestEconomica = false;
			moduliAttivi.presenze = false;
			// The title comes from SoftwareUtils.getNameVersion, and the same helper's
			// checkVersion decides which wording and icon the branch below applies.
			Text = SoftwareUtils.getNameVersion();
			// Exactly one branch runs. When checkVersion returns VER_INFONIDO_ADMIN, the command
			// is labelled Gruppi and the InfoNidoAdmin icon is used. Any other return value falls
			// to Sezioni and the InfoMaternaAdmin icon. In each branch the toolbar tooltip, the
			// menu text and the side button text are changed together.
			if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN) {
				sezioniToolStripButton.ToolTipText = "Gruppi";
				sezioniToolStripMenuItem.Text = "Gruppi";
				sezioniTSButton.Text = "Gruppi";
				this.Icon = global::InfoNido_Admin.Properties.Resources.InfoNidoAdmin;
			} else {
				// Default for every version value other than VER_INFONIDO_ADMIN.
				sezioniToolStripButton.ToolTipText = "Sezioni";
				sezioniToolStripMenuItem.Text = "Sezioni";
				sezioniTSButton.Text = "Sezioni";
				this.Icon = global::InfoNido_Admin.Properties.Resources.InfoMaternaAdmin;
			}
		}
		#endregion
		/// <summary>
		/// Stores db and passes it on to sediSelectionBox and ragSocialiSelectionBox, so the form
		/// and both boxes work on the same object. Calling it again replaces the database for all
		/// three at once, form first and boxes after.
		/// </summary>
		public void setDatabase(InfoNidoDB db)
		{
			database = db;
			sediSelectionBox.setDatabase(db);
			ragSocialiSelectionBox.setDatabase(db);
		}
		/// <summary>
		/// Event handler that expects e to be a PresentationEventArgs. The direct cast throws
		/// InvalidCastException for any other EventArgs type. A null e gives a null ea, which then
		/// fails when ea.database is read. It installs the received database through setDatabase
		/// and only then closes the window carried in the same arguments.
		/// </summary>
		void manageDbConnection(object sender, EventArgs e) {
			PresentationEventArgs ea = (PresentationEventArgs) e;
			setDatabase(ea.database);
			// Closed after setDatabase has taken ea.database, so the form and both selection boxes
			// already hold the database by the time the presenting window goes away.
			ea.window.Close();
		}
	}
}
