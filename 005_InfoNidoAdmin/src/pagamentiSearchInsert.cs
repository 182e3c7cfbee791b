/*
 * Declares the fields of a partial WinForms UserControl for searching and inserting payments:
 * grids, filter radio buttons, period pickers, line-item editors, totals boxes, an
 * advanced-options context menu, tooltips and search state. It also releases the component
 * container when the control is disposed.
 */
using System.Windows.Forms;
using InfoAsiloComponents;
using MySql.Data.MySqlClient;

namespace InfoNido_Admin {
	// ------------------------------------------
	// Classe controllo ricerca/inserimento pagamenti
	// ------------------------------------------
	public partial class pagamentiSearchInsert : UserControl {
		/// <summary>
		/// The title string for this control, fixed at compile time.
		/// </summary>
		private const string titoloForm = "Pagamenti";
		/// <summary>
		/// The container for designer components; Dispose releases it only when disposing is true
		/// and it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Panel searchPanel;
		private Label label1;
		private SearchTextBox searchBox;
		private DataGridView bimbiDataGrid;
		private RadioButton nonPagatiFilter;
		private RadioButton contrattoAttFilter;
		private RadioButton tuttiFilter;
		private DataGridView pagamentiDataGrid;
		private Label label2;
		private Label totPagamentiLabel;
		private Label totTitoloLabel;
		private Label totLabel;
		private ComboBox tipoCoBox;
		private Label separatorLabel;
		private ComboBox vociTipoScontoCBox;
		private Label label26;
		private NumericUpDown vociScontoUDown;
		private Label label32;
		private FixedNumericUpDown vociQuantitaUDown;
		private NumericUpDown vociIvaUDown;
		private Label label39;
		private Label vociIvaLabel;
		private Label vociDataFineNascondiLabel;
		private DateTimePicker vociDataFineDTPicker;
		private Label vociDataInizioNascondiLabel;
		private DateTimePicker vociDataInizioDTPicker;
		private Button opzAvanzateButton;
		private Label vociDataFineLabel;
		private Label vociDataInizioLabel;
		private Label vociQuantitaUMLabel;
		private ContextMenuStrip avanzateMenuStrip;
		private ToolStripMenuItem reportTSMenuItem;
		private ToolStripMenuItem ripristinoCalcAutoTSMenuItem;
		private ToolStripMenuItem modificaIntestatariTSMenuItem;
		private ComboBox intestatarioCoBox;
		private Label dalNascondiLabel;
		private Label alNascondiLabel;
		private Label label3;
		private DateTimePicker alDTPicker;
		private DateTimePicker dalDTPicker;
		private RadioButton dalAlRButton;
		private RadioButton periodoRButton;
		private ComboBox periodoComboBox;
		private Panel panelAvanzate;
		private Panel panelTotali;
		private Label label4;
		private TextBox totalePagatiTBox;
		private Label totaleIvaLabel;
		private TextBox totaleNonPagatiTBox;
		private Label label6;
		private TextBox totaleTBox;
		private Label avanzateNonDispLabel;
		private ToolStripMenuItem annullaModificheTSMenuItem;
		private ToolStripMenuItem modificaCentriCostoTSMenuItem;
		private ToolStripMenuItem cCostoAdulto1TSMenuItem;
		private ToolStripMenuItem cCostoAdulto2TSMenuItem;
		private ToolStripMenuItem cCostoClienteTSMenuItem;
		private Panel pagamentiPanel;
		private DataGridViewTextBoxColumn ID;
		private DataGridViewCheckBoxColumn Pagamento;
		private DataGridViewImageColumn freccia;
		private DataGridViewTextBoxColumn periodo;
		private DataGridViewTextBoxColumn tipo;
		private DataGridViewTextBoxColumn qta;
		private DataGridViewTextBoxColumn totali;
		private DataGridViewTextBoxColumn dataPagamento;
		private DataGridViewCheckBoxColumn pagato;
		private DataGridViewTextBoxColumn note;
		private DataGridViewImageColumn docFiscale;
		private DataGridViewCheckBoxColumn modify;
		private PrezzoBox vociPrezzoUDown;
		private InfoNido.InfoNidoDB database;
		public Pagamenti_form formPadre;
		private ErrorProvider error;
		private bool avanzateEnable;
		private int indiceNuovoPag; // nuovo pagamento aggiunto tramite search string

		// -------------------
		// Parametri di ricerca
		// -------------------
		private ParamRicerca paramRicerca;
		/// <summary>
		/// A C# field of type int starts at 0 until it is assigned.
		/// </summary>
		private int tipoCoBox_Index;
		private int intestatarioCoBox_Index;
		/// <summary>
		/// The skip and changing flags below start false, because C# zero-initializes fields, so no
		/// step is skipped until one of them is set to true.
		/// </summary>
		private bool skipPosition;
		private string searchText;
		private bool skipTextChanged;
		private bool skipFilterButton;
		private bool skipFilterComboBox;
		/// <summary>
		/// Holds null until a filter button is stored here, so any reader must handle the null
		/// case.
		/// </summary>
		private RadioButton lastFilterButton;
		/// <summary>
		/// Starts at Keys.None, the zero value of the Keys enum, until a key is recorded.
		/// </summary>
		private Keys lastTasto;
		private bool changingSelectedRow;
		private ToolTip tipGenerici;
		private ToolTip tipVoci;
		private ToolTip tipTotali;

		// -------
		// Dispose
		// -------
		protected override void Dispose(bool disposing) {
			// This follows the standard dispose pattern. When disposing is false the call comes
			// from the finalizer, where other managed objects must not be touched. The null check
			// covers a control that never created its container.
			if (disposing && components != null) {
				components.Dispose();
			}
			// The base call runs on both paths, so the UserControl always releases its window
			// handle and child controls even when no container exists.
			base.Dispose(disposing);
		}
	}
}
