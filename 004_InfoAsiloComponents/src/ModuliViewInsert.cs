/*
 * Implements a WinForms user control for editing time bands: each band is a DataTable in the
 * DataSet `fasce`, and each row is a block with start and end times, prices and tolerances, all
 * stored as strings. setFasce loads the DataSet from XML and fills in missing columns, while
 * getFasce validates it and serializes it back. fasceDraw rebuilds the timeline panel, creating
 * one button per visible block with its DataRow in Tag, so clicks and edge drags edit rows in
 * place. The row in currentBlock is the one shown in the bottom editor, and saveCurrentBlock must
 * succeed before the selection, day, zoom or band set changes. Many handlers detach event handlers
 * while setting controls in code, so that loading values is not counted as a user edit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using InfoNido;

namespace InfoAsiloComponents
{
	/// <summary>
	/// Summary description for modulo_insert.
	/// </summary>
	public class moduliViewInsert : System.Windows.Forms.UserControl
	{
		// Questi stanno in ore:min
		private const int spazioFissoOre = 30;	// Spazio fisso per le ore e per il bordo prima delle 0
		/// <summary>
		/// Pixels per hour on the timeline are spazioFissoOre + zoom * this value. At zoom 1 an
		/// hour spans 30 + 5 = 35 px. The same formula is recomputed in fasceDraw,
		/// coordToInizio/coordToFine, timeBox_ValueChanged and the drag handler, so all of them
		/// must stay in step.
		/// </summary>
		private const int spazioOreZoomMolt = 5;	// Moltiplicatore zoom (zoom * moltiplicatore = spazio da assegnare ad ogni ora)
		/// <summary>
		/// X position of the "Fascia n" labels and of the empty-state label.
		/// </summary>
		private const int marginLeft = 10;		// margine sinistro

		/// <summary>
		/// Y of the hour axis, and part of every block row's Y. fasceDraw also uses it to size the
		/// vertical hour lines (panel height minus 4 * marginTop).
		/// </summary>
		private const int marginTop = 10;		// margine superiore

		// Altezza e larghezza fissa per le etichette verticali
		private const int labelVertWidth = 60;

		// Variabili di supporto
		private string tipoModulo;
		/// <summary>
		/// Set by setVisi. When true, fasceDraw attaches only Click to block buttons, so blocks can
		/// be selected but not dragged.
		/// </summary>
		private bool visi;
		/// <summary>
		/// True while the editor fields hold changes for the current block. bloccoButton_Click
		/// calls saveCurrentBlock only when this is set, and saveCurrentBlock clears it.
		/// </summary>
		private bool insert;
		/// <summary>
		/// True after any user edit since the last setFasce. It is exposed read-only through
		/// InsertGlob and is cleared only by the constructor and setFasce.
		/// </summary>
		private bool insertGlob;
		/// <summary>
		/// Each table is a band and each row is a block. Column order is the one created by
		/// getNewFascia, and getNewBlocco adds rows positionally.
		/// </summary>
		private DataSet fasce;
		/// <summary>
		/// Row currently loaded into the editor panel; null when no block is selected.
		/// </summary>
		private DataRow currentBlock;
		/// <summary>
		/// Buttons created by the last fasceDraw, in drawing order. The last element is the newest
		/// block after a band or block is added.
		/// </summary>
		private ArrayList blocchi;
		/// <summary>
		/// Tab index whose base-day price is shown in the editor. giorniTab_SelectedIndexChanged
		/// writes that day back before switching, and restores this index when saving fails.
		/// </summary>
		private int currentDay;
		/// <summary>
		/// Set by getFasce when it switches tab itself to show an overlap. The base-day prices were
		/// already stored, so the next tab change must not write them again to the day being left.
		/// </summary>
		private bool prezzoGiornoSkip;
		private ErrorProvider error;
		/// <summary>
		/// Cursor X inside the button at mouse-down. Right-edge drags move it with each step;
		/// left-edge drags keep it, because the button moves together with the cursor.
		/// </summary>
		private int mouseX;
		/// <summary>
		/// pickLeft/pickRight record which edge, within 8 px, was grabbed. If neither is set, a
		/// drag does nothing.
		/// </summary>
		private bool pickLeft;
		private bool pickRight;
		/// <summary>
		/// X of hour 00:00 on the timeline, to the right of the 60 px band labels drawn at x = 10.
		/// </summary>
		private int marginLeftBlocchi = 70;    // margine sinistro blocchi
		
		/// <summary>
		/// Offset of the first band row below marginTop. Row n sits at y = 10 + 30 + n * (30 + 5),
		/// e.g. row 1 at y = 75.
		/// </summary>
		private int marginTopBlocchi = 30;    // margine superiore blocchi
		
		/// <summary>
		/// Height of block buttons and band labels; the row pitch is this plus spaceBlocchi.
		/// </summary>
		private int heightBlocchi = 30;     // altezza fissa blocchi
		
		private int spaceBlocchi = 5;     // spazio tra i blocchi di fasce diverse

		// Componenti grafici
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel fascePanel;
		/// <summary>
		/// The designer leaves this trackbar invisible, but its Value still sets the pixels per
		/// hour; setFasce resets it to 1.
		/// </summary>
		private System.Windows.Forms.TrackBar zoomFasce;
		private System.Windows.Forms.Label tollPostLabel;
		private System.Windows.Forms.Label tollPreLabel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label prezzoPostLabel;
		private System.Windows.Forms.Label prezzoPreLabel;
		/// <summary>
		/// Tab texts "Lun".."Dom" are the values stored in each row's giorno column, and their
		/// order matches getDayIndex.
		/// </summary>
		private System.Windows.Forms.TabControl giorniTab;
		private System.Windows.Forms.TabPage lunTab;
		private System.Windows.Forms.TabPage marTab;
		private System.Windows.Forms.TabPage merTab;
		private System.Windows.Forms.TabPage gioTab;
		private System.Windows.Forms.TabPage venTab;
		private System.Windows.Forms.TabPage sabTab;
		private System.Windows.Forms.TabPage domTab;
		/// <summary>
		/// When checked, every row uses giorno "Unico", the day tabs are hidden and a single weekly
		/// set of bands is edited.
		/// </summary>
		private System.Windows.Forms.CheckBox fasceUnicheCheckBox;
		private System.Windows.Forms.Label prezzoBaseGiornoLabel;
		private System.Windows.Forms.Label prezzoOrarioBloccoLabel;
		private System.Windows.Forms.NumericUpDown tollPostBox;
		private System.Windows.Forms.NumericUpDown tollPreBox;
		private System.Windows.Forms.Label delBloccoLabel;
		private System.Windows.Forms.Button delBlocco;
		private System.Windows.Forms.Panel addPanel;
		private System.Windows.Forms.ComboBox fasciaAggiungiBloccoBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button aggiungiBloccoButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button aggiungiFasciaButton;
		private InfoAsiloComponents.TimeBox inizioBox;
		private InfoAsiloComponents.TimeBox fineBox;
		/// <summary>
		/// Items of the three price-type combos are indexed 0 = per hour, 1 = fixed, 2 = per N
		/// minutes, with N taken from the matching MinArr box.
		/// </summary>
		private System.Windows.Forms.ComboBox prezzoPostTipo;
		private System.Windows.Forms.ComboBox prezzoPreTipo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel bloccoSelPanel;
		private System.Windows.Forms.NumericUpDown minArrPostBox;
		private System.Windows.Forms.NumericUpDown minArrPreBox;
		private InfoAsiloComponents.PrezzoBox prezzoBaseGiornoBox;
		private InfoAsiloComponents.PrezzoBox prezzoPostBox;
		private InfoAsiloComponents.PrezzoBox prezzoPreBox;
		private InfoAsiloComponents.PrezzoBox prezzoOrarioBlocco;
		private System.Windows.Forms.NumericUpDown prezzoBaseGiornoMinArr;
		private System.Windows.Forms.ComboBox prezzoBaseGiornoTipo;
		private System.Windows.Forms.Panel prezzoBaseGiornoPanel;
		private System.Windows.Forms.NumericUpDown prezzoOrarioBloccoMinArr;
		private System.Windows.Forms.ComboBox prezzoOrarioBloccoTipo;

		/// <summary>
		/// Inizializza il componente
		/// </summary>
		public moduliViewInsert()
		{
			// Must run first: it creates every control the following lines configure.
			InitializeComponent();
			// Error icons are set and cleared by the validation code in saveCurrentBlock,
			// timeBox_ValueChanged, prePost_ValueChanged and getFasce.
			error = new ErrorProvider();
			error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			// No block is selected until a timeline button is clicked.
			currentBlock = null;
			ToolTip tulp1 = new ToolTip();
			tulp1.IsBalloon = false;
			tulp1.ToolTipIcon = ToolTipIcon.None;
			tulp1.SetToolTip(this.delBlocco, "Elimina il blocco selezionato");

			// Start with no pending edits, so InsertGlob reports false until the user changes
			// something.
			insert = false;
			insertGlob = false;

		}

		/// <summary>
		/// Fa assumere all'oggetto l'aspetto tipico di un'anteprima
		/// </summary>
		public void setVisi()
		{
			// Must be set before fasceDraw so that buttons are drawn without drag handlers.
			// Buttons drawn earlier keep theirs until the next redraw.
			visi = true;
			// Prevents switching between weekly and per-day bands, which would clear all data.
			fasceUnicheCheckBox.Enabled = false;

			// The base-day price panel is disabled as a whole rather than field by field.
			prezzoBaseGiornoPanel.Enabled = false;

			// Rimozione pannelli per l'inserimento
			addPanel.Visible = false;

			// Campi in sola lettura
			inizioBox.ReadOnly = true;
			// The TimeBox and NumericUpDown editors become read-only while keeping their values
			// visible.
			fineBox.ReadOnly = true;
			tollPreBox.ReadOnly = true;
			tollPostBox.ReadOnly = true;
			prezzoOrarioBlocco.ReadOnly = true;
			prezzoOrarioBloccoTipo.Enabled = true;
			prezzoOrarioBloccoMinArr.Enabled = true;
			prezzoPreBox.ReadOnly = true;
			prezzoPostBox.ReadOnly = true;
			prezzoPreTipo.Enabled = false;
			prezzoPostTipo.Enabled = false;
			minArrPreBox.Enabled = false;
			minArrPostBox.Enabled = false;

			// Deletion is hidden together with the add panel, so the band set cannot change in
			// this mode.
			delBlocco.Visible = false;
			delBloccoLabel.Visible = false;
		}

		/// <summary>
		/// Prende in pasto l'xml delle fasce orarie trasportato sotto forma di stringa
		/// </summary>
		/// <param name="fasceXML">XML sotto forma di stringa</param>
		/// <param name="tipoM">Tipo modulo</param>
		public void setFasce(string fasceXML, string tipoM)
		{
			// Grafica
			zoomFasce.Value = 1;
		
			// Tipo modulo
			tipoModulo = tipoM;
		
			// Tabella conoscitiva
			fasce = null;
			// Parse failure shows a message and continues with an empty DataSet named "fasce", so
			// the rest of the method and fasceDraw still work with zero bands.
			try
			{
				fasce = new DataSet();
				StringReader sr = new StringReader( fasceXML );
				fasce.ReadXml(sr);
				sr.Close();
			}
			catch(Exception)
			{
				// The checkbox is reset after the message, since the loaded data can no longer
				// tell which mode applies.
				MessageBox.Show(Properties.Resources.moduliCaricamentoFasceError, "Moduli", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				fasce = new DataSet("fasce");
				fasceUnicheCheckBox.Checked = false;
			}

			// Correzione tabella
			foreach (DataTable dt in fasce.Tables)
			{
				// XML without these columns gets them added, so later reads such as
				// getPrezzoBaseGiorno and bloccoButton_Click don't fail on a missing column.
				if (!dt.Columns.Contains("minArrPre"))
					dt.Columns.Add("minArrPre");
				if (!dt.Columns.Contains("minArrPost"))
					dt.Columns.Add("minArrPost");
				if (!dt.Columns.Contains("prezzoGiornoFisso"))
					dt.Columns.Add("prezzoGiornoFisso");
				if (!dt.Columns.Contains("prezzoGiornoMinArr"))
					dt.Columns.Add("prezzoGiornoMinArr");
				if (!dt.Columns.Contains("prezzoOrarioFisso"))
					dt.Columns.Add("prezzoOrarioFisso");
				if (!dt.Columns.Contains("prezzoOrarioMinArr"))
					dt.Columns.Add("prezzoOrarioMinArr");

				// Empty cells become "0" so the decimal.Parse calls on these columns succeed.
				foreach (DataRow dr in dt.Rows)
				{
					if (dr["minArrPre"].ToString().Length == 0)
						dr["minArrPre"] = "0";
					if (dr["minArrPost"].ToString().Length == 0)
						dr["minArrPost"] = "0";
					if (dr["prezzoGiornoFisso"].ToString().Length == 0)
						dr["prezzoGiornoFisso"] = "0";
					if (dr["prezzoGiornoMinArr"].ToString().Length == 0)
						dr["prezzoGiornoMinArr"] = "0";
					if (dr["prezzoOrarioFisso"].ToString().Length == 0)
						dr["prezzoOrarioFisso"] = "0";
					if (dr["prezzoOrarioMinArr"].ToString().Length == 0)
						dr["prezzoOrarioMinArr"] = "0";
				}
			}
		
			// Stato interfaccia
			this.fasceUnicheCheckBox.CheckedChanged -= new EventHandler(this.fasceUnicheCheckBox_CheckedChanged);
			// Detached while values are set in code: otherwise the checkbox would ask its
			// confirmation and clear the data, and the price boxes would set insertGlob.
			this.prezzoBaseGiornoBox.ValueChanged -= new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			this.prezzoBaseGiornoTipo.SelectedIndexChanged -= new EventHandler(prezzoBaseGiornoTipo_SelectedIndexChanged);
			this.prezzoBaseGiornoMinArr.ValueChanged -= new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			fasceUnicheCheckBox.Checked = false;
			// The mode is taken from the first row of the first table: giorno "Unico" means weekly
			// bands.
			if (fasce.Tables.Count > 0 && fasce.Tables[0].Rows.Count > 0 && fasce.Tables[0].Rows[0]["giorno"].ToString().CompareTo("Unico") == 0)
				fasceUnicheCheckBox.Checked = true;
			if (fasceUnicheCheckBox.Checked)
			{
				// getPrezzoBaseGiorno returns {price, fixed flag, minutes}. It is called once per
				// field, each call scanning the tables again.
				prezzoBaseGiornoBox.Value = (decimal)getPrezzoBaseGiorno("Unico")[0];
				// Maps stored flags to the combo index: fixed "1" gives 1, minutes 0 gives 0, any
				// other minutes give 2. For example fixed "0" with minutes 15 selects index 2.
				prezzoBaseGiornoTipo.SelectedIndex = (getPrezzoBaseGiorno("Unico")[1].ToString().CompareTo("1") == 0 ? 1 : (((decimal)getPrezzoBaseGiorno("Unico")[2]) == 0 ? 0 : 2));
				// The MinArr box has minimum 1, so a stored 0 is shown as 1.
				prezzoBaseGiornoMinArr.Value = ((decimal)getPrezzoBaseGiorno("Unico")[2]) <= 0 ? 1 : (decimal)getPrezzoBaseGiorno("Unico")[2];
			}
			// Handlers are reattached in reverse order of detaching; only the final set matters.
			this.prezzoBaseGiornoMinArr.ValueChanged += new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			this.prezzoBaseGiornoTipo.SelectedIndexChanged += new EventHandler(prezzoBaseGiornoTipo_SelectedIndexChanged);
			this.prezzoBaseGiornoBox.ValueChanged += new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			this.fasceUnicheCheckBox.CheckedChanged += new EventHandler(this.fasceUnicheCheckBox_CheckedChanged);
			// Called after the handlers are back, to lay out tabs, checkbox and label for the mode
			// just read.
			fasceUnicheGraphicsRefresh();
			currentDay = 0;
			// The tab handler is detached too, so forcing Monday here does not trigger a save, a
			// price write-back or a redraw.
			this.giorniTab.SelectedIndexChanged -= new System.EventHandler(this.giorniTab_SelectedIndexChanged);
			this.prezzoBaseGiornoBox.ValueChanged -= new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			this.prezzoBaseGiornoTipo.SelectedIndexChanged -= new EventHandler(prezzoBaseGiornoTipo_SelectedIndexChanged);
			this.prezzoBaseGiornoMinArr.ValueChanged -= new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			giorniTab.SelectedIndex = 0;
			// In per-day mode the editor shows Monday's base price, matching currentDay = 0.
			if (!fasceUnicheCheckBox.Checked)
			{
				prezzoBaseGiornoBox.Value = (decimal)getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[0];
				prezzoBaseGiornoTipo.SelectedIndex = (getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[1].ToString().CompareTo("1") == 0 ? 1 : (((decimal)getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[2]) == 0 ? 0 : 2));
				prezzoBaseGiornoMinArr.Value = ((decimal)getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[2]) <= 0 ? 1 : (decimal)getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[2];
			}
			this.prezzoBaseGiornoMinArr.ValueChanged += new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			this.prezzoBaseGiornoTipo.SelectedIndexChanged += new EventHandler(prezzoBaseGiornoTipo_SelectedIndexChanged);
			this.prezzoBaseGiornoBox.ValueChanged += new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			giorniTab.SelectedIndexChanged += new System.EventHandler(this.giorniTab_SelectedIndexChanged);
			// The minutes box is enabled only for the per-N-minutes type and only when the combo
			// itself is enabled.
			this.prezzoBaseGiornoMinArr.Enabled = (prezzoBaseGiornoTipo.SelectedIndex == 2 && prezzoBaseGiornoTipo.Enabled);


			// Empty the block editor, since no block is selected after loading.
			inizioBox.Text = "";
			fineBox.Text = "";
			prezzoOrarioBlocco.Value = 0;
			prezzoOrarioBloccoTipo.SelectedIndex = 0;
			prezzoOrarioBloccoMinArr.Value = 1;
			tollPreBox.Value = 0;
			tollPostBox.Value = 0;
			prezzoPreBox.Value = 0;
			prezzoPostBox.Value = 0;
			prezzoPreTipo.SelectedIndex = 0;
			prezzoPostTipo.SelectedIndex = 0;
			minArrPreBox.Value = 1;
			minArrPostBox.Value = 1;
			

			// Stato interfaccia - mostrare pannelli caratteristici
			switch (tipoModulo)
			{
				// "Anticipi-Ritardi" shows tolerances and early/late prices. "Orario" shows the
				// base-day panel and the hourly block price. Any other value leaves visibility
				// unchanged.
				case "Anticipi-Ritardi":
					this.prezzoBaseGiornoPanel.Visible = false;
					this.prezzoOrarioBloccoLabel.Visible = false;
					this.prezzoOrarioBlocco.Visible = false;
					this.prezzoOrarioBloccoTipo.Visible = false;
					this.prezzoOrarioBloccoMinArr.Visible = false;
					tollPreLabel.Visible = true;
					tollPreBox.Visible = true;
					tollPostLabel.Visible = true;
					tollPostBox.Visible = true;
					prezzoPreLabel.Visible = true;
					prezzoPreBox.Visible = true;
					prezzoPostLabel.Visible = true;
					prezzoPostBox.Visible = true;
					prezzoPreTipo.Visible = true;
					prezzoPostTipo.Visible = true;
					minArrPreBox.Visible = true;
					minArrPostBox.Visible = true;
					break;
				// Hides the tolerance and pre/post controls that the other branch shows, and shows
				// the price controls that the other branch hides.
				case "Orario":
					this.prezzoBaseGiornoPanel.Visible = true;
					this.prezzoOrarioBloccoLabel.Visible = true;
					this.prezzoOrarioBlocco.Visible = true;
					this.prezzoOrarioBloccoTipo.Visible = true;
					this.prezzoOrarioBloccoMinArr.Visible = true;
					tollPreLabel.Visible = false;
					tollPreBox.Visible = false;
					tollPostLabel.Visible = false;
					tollPostBox.Visible = false;
					prezzoPreLabel.Visible = false;
					prezzoPreBox.Visible = false;
					prezzoPostLabel.Visible = false;
					prezzoPostBox.Visible = false;
					prezzoPreTipo.Visible = false;
					prezzoPostTipo.Visible = false;
					minArrPreBox.Visible = false;
					minArrPostBox.Visible = false;
					break;
			}
			

			// Draw
			fasceDraw();
			// Error pulizia
			error.Clear();
			// insert
			insert = false;
			// Loading is not an edit, so both change flags restart as false.
			insertGlob = false;
		}
		
		/// <summary>
		/// Ritorna il contenuto del datum
		/// </summary>
		/// <returns></returns>
		public string getFasce()
		{
			// acquisizione blocco corrente
			if (!saveCurrentBlock())
				return null;
			
			// Aquisizione dati blocco unico/giorno corrente se necessario
			bool eseguito = false;
			// Key of the rows that carry the base-day price: "Unico" in weekly mode, otherwise the
			// selected tab text.
			string controlGiorno = "Unico";
			if (!fasceUnicheCheckBox.Checked)
				controlGiorno = giorniTab.SelectedTab.Text;
			// The base price is copied into every row with that key in all tables, so any row can
			// be read back by getPrezzoBaseGiorno.
			foreach (DataTable dt in fasce.Tables)
			{
				foreach (DataRow dr in dt.Rows)
				{
					if (controlGiorno.CompareTo(dr["giorno"].ToString()) == 0)
					{
						// Prices are stored with three decimals, e.g. 12.5 becomes "12.500"; the
						// minutes field is "0" unless the type is per-minute.
						dr["prezzoGiorno"] = prezzoBaseGiornoBox.Value.ToString("0.000"); ;
						dr["prezzoGiornoFisso"] = (prezzoBaseGiornoTipo.SelectedIndex == 1 ? "1" : "0");
						dr["prezzoGiornoMinArr"] = (prezzoBaseGiornoTipo.SelectedIndex == 2 ? prezzoBaseGiornoMinArr.Value.ToString("0") : "0");
						eseguito = true;
					}
				}
			}
			// No row has this key yet: a new band is added with one block 00:00-00:00 that only
			// carries the prices. Tables whose first row has equal start and end are neither drawn
			// nor counted.
			if (!eseguito)
			{
				// getNewFascia appends the table at the end, so Tables.Count-1 addresses it on the
				// next line.
				getNewFascia(fasce);
				DataTable dr = getNewBlocco(fasce.Tables[fasce.Tables.Count-1]);
				dr.Rows[0]["giorno"] = controlGiorno;
				dr.Rows[0]["prezzoGiorno"] = prezzoBaseGiornoBox.Value.ToString("0.000"); ;
				dr.Rows[0]["prezzoGiornoFisso"] = (prezzoBaseGiornoTipo.SelectedIndex == 1 ? "1" : "0");
				dr.Rows[0]["prezzoGiornoMinArr"] = (prezzoBaseGiornoTipo.SelectedIndex == 2 ? prezzoBaseGiornoMinArr.Value.ToString("0") : "0");
				dr.Rows[0]["inizio"] = "00:00";
				dr.Rows[0]["fine"] = "00:00";
			}

			// Selection is dropped before the overlap scan; a conflict selects the offending block
			// again below.
			currentBlock = null;
			bool correct = true;
			// Rows are compared only within the same table, so blocks of different bands may
			// overlap. Once correct is false, the inner loop breaks on each pass.
			foreach (DataTable dt1 in fasce.Tables)
				foreach (DataRow dr1 in dt1.Rows)
				{
					foreach (DataRow dr2 in dt1.Rows)							
						{
							if (!correct)
								break;
							if (dr1 != dr2)
							{
								// The same date is prefixed to both times, so the comparison
								// depends only on hh:mm.
								DateTime inizio1 = System.Convert.ToDateTime("1111/11/11 " + dr1["inizio"].ToString() + ":00");
								DateTime fine1 = System.Convert.ToDateTime("1111/11/11 " + dr1["fine"].ToString() + ":00");
								DateTime inizio2 = System.Convert.ToDateTime("1111/11/11 " + dr2["inizio"].ToString() + ":00");
								DateTime fine2 = System.Convert.ToDateTime("1111/11/11 " + dr2["fine"].ToString() + ":00");								
								// True when the intervals intersect. Touching blocks such as
								// 08:00-10:00 and 10:00-12:00 pass, because 10:00 > 10:00 is
								// false.
								if (fine2.CompareTo(inizio1) > 0 && inizio2.CompareTo(fine1) < 0)
								{
									error.SetError(inizioBox, "Gli orari dei blocchi risultano accavallati");
									correct = false;
									// In per-day mode the tab switches to the conflicting row's
									// day. The skip flag stops that switch from writing prices
									// already saved above.
									if (!fasceUnicheCheckBox.Checked)
									{
										if (giorniTab.SelectedTab.Text.CompareTo(dr2["giorno"].ToString()) != 0)
											prezzoGiornoSkip = true;
										this.giorniTab.SelectedIndex = getDayIndex(dr2["giorno"].ToString());
									}
									// The tab handler has redrawn the buttons, so the lookup finds
									// the button of dr2 in the new blocchi list.
									bloccoButton_Click(getBlockFromDataRow(dr2), null);
									break;
								}
							}
						}
				}
			// The caller receives null both for an overlap and for a failed validation in
			// saveCurrentBlock.
			if (correct != true)
			{
				MessageBox.Show(Properties.Resources.saveModuliBlocchiAccavallati, "Moduli", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return null;
			}
			// XML

			try
			{
				StringWriter sw = new StringWriter();
				// No schema is written, so all columns read back as strings on the next setFasce.
				fasce.WriteXml(sw, XmlWriteMode.IgnoreSchema);
				string ret = sw.ToString();
				sw.Close();
				return ret;
			}
			catch(Exception)
			{ 
			}
			// Reached only when writing the XML throws.
			return null;
		}
		
		/// <summary>
		/// Conferma modifiche stato moduli
		/// </summary>
		public bool InsertGlob
		{
			// True if the user changed anything since the last setFasce, including drags that
			// write rows directly.
			get { return insertGlob; }
		}

		// Portante iva
		public void setIva(decimal iva)
		{
			// Forwards the value to the Iva property of each of the four price boxes.
			this.prezzoBaseGiornoBox.Iva = iva;
			this.prezzoOrarioBlocco.Iva = iva;
			this.prezzoPreBox.Iva = iva;
			this.prezzoPostBox.Iva = iva;
		}


		/********* Funzioni di supporto all'inserimento *********/

		/// <summary>
		/// Restituisce l'indice del giorno corrispondente ad una data stringa, considerando l'indice come ordine della tab
		/// </summary>
		private int getDayIndex(string day)
		{
			// Converts a giorno value into the tab index; "Unico" and unknown values give -1.
			switch (day)
			{
				case "Lun":
					return 0;
				case "Mar":
					return 1;
				case "Mer":
					return 2;
				case "Gio":
					return 3;
				case "Ven":
					return 4;
				case "Sab":
					return 5;
				case "Dom":
					return 6;
			}
			return -1;
		}

		/// <summary>
		/// Aggiunge una fascia all'oggetto dataset
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		private DataSet getNewFascia(DataSet ds)
		{
			// Creates an unnamed band table. Column order must match the positional array in
			// getNewBlocco.
			DataTable dt = ds.Tables.Add();
			dt.Columns.Add("giorno");
			dt.Columns.Add("prezzoGiorno");
			dt.Columns.Add("prezzoGiornoFisso");
			dt.Columns.Add("prezzoGiornoMinArr");
			dt.Columns.Add("inizio");
			dt.Columns.Add("fine");
			dt.Columns.Add("prezzoOrario");
			dt.Columns.Add("prezzoOrarioFisso");
			dt.Columns.Add("prezzoOrarioMinArr");
			dt.Columns.Add("pre");
			dt.Columns.Add("post");
			dt.Columns.Add("prezzoPre");
			dt.Columns.Add("prezzoPost");
			dt.Columns.Add("minArrPre");
			dt.Columns.Add("minArrPost");
			dt.Columns.Add("prePostFissi");

			// Returns the same DataSet it was given; callers take the new table as the last in
			// Tables.
			return ds;
		}

		/// <summary>
		/// Aggiunge un blocco alla tabella fascia selezionata
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		private DataTable getNewBlocco(DataTable dt)
		{
			// The new row's giorno follows the current mode, so it is visible under the current
			// tab or the weekly view.
			string controlGiorno = "Unico";
			if (!fasceUnicheCheckBox.Checked)
				controlGiorno = giorniTab.SelectedTab.Text;
			// Positional values match the column order: a block from 00:00 to 03:00 with zero
			// prices, pre "00:00" and post "03:00" (zero tolerances), and all flags "0".
			dt.Rows.Add(new object[] {controlGiorno, "0,00","0","0","00:00","03:00", "0,00","0","0","00:00","03:00","0,00","0,00","0","0","0"});
			return dt;
		}

		/// <summary>
		/// Questa funzione disegna il contenuto di fasce nell'apposito campo grafico
		/// </summary>
		public void fasceDraw()
		{
			// Pannello selezione blocco disabilitato
			this.bloccoSelPanel.Enabled = false;
			// Pulizia pannello fasce (e bottoni grafici sopra contenuti)
			fascePanel.Controls.Clear();
			// fasce is null until setFasce has run; only the cleared panel and disabled editor
			// remain.
			if (fasce == null)
				return;

			// spazio in ore
			int spaziOre = spazioFissoOre + zoomFasce.Value * spazioOreZoomMolt;

			// Ridefinizione variabile blocchi mostrati
			blocchi = new ArrayList();

			// Aggiunta bottoni blocchi
			foreach (DataTable dt in fasce.Tables)
			{
				// getFasciaIndex returns -1 for bands of other days or mode and for placeholder
				// bands, so only visible bands are drawn.
				if (getFasciaIndex(dt) >= 0)
				{
					// Tabella a cui appartiene il blocco attuale

					foreach (DataRow dr in dt.Rows)
					{
						// Rows with equal start and end carry only the base price and are not
						// drawn.
						if (dr["inizio"].ToString().CompareTo(dr["fine"].ToString()) != 0)
						{
							// Variabili di supporto per determinare le coordinate dei blocchi
							DateTime inizio = DateTime.Parse(dr["inizio"].ToString());
							// Parsing uses only the time part, so the date DateTime.Parse assigns
							// doesn't matter.
							DateTime fine = DateTime.Parse(dr["fine"].ToString());
							// Pixel offset from 00:00, with labelVertWidth as the 60-minute
							// divisor. Example at zoom 1 (35 px/h): 08:30 gives 8*35 + 30*35/60 =
							// 280 + 17 = 297.
							int iniziox = inizio.Hour * spaziOre + inizio.Minute * spaziOre / labelVertWidth;
							int finex = fine.Hour * spaziOre + fine.Minute * spaziOre / labelVertWidth;
						
							// Creazione bottone grafico
							Button btn = new Button();
							// The row in Tag is how clicks, drags and getBlockFromDataRow map a
							// button back to its data.
							btn.Tag = dr;
							btn.AutoSize = false;
							btn.BackColor = Color.LightBlue;
							btn.FlatAppearance.BorderColor = Color.DimGray;
							btn.FlatAppearance.MouseDownBackColor = Color.PaleGreen;
							btn.FlatAppearance.MouseOverBackColor = Color.SkyBlue;
							btn.FlatStyle = FlatStyle.Flat;
							// Blocks shorter than 10 px are drawn 10 px wide, so they stay
							// clickable. At zoom 1 this covers blocks under about 17 minutes.
							if (finex - iniziox < 10)
								btn.Size = new Size(10, heightBlocchi);
							else
								btn.Size = new Size(finex - iniziox, heightBlocchi);
							// Text is "HH:mm-HH:mm". The drag handler rewrites it by position,
							// using Substring(5) and Substring(0, 6).
							btn.Text = inizio.Hour.ToString("00") + ":" + inizio.Minute.ToString("00") + "-" + fine.Hour.ToString("00") + ":" + fine.Minute.ToString("00");
							btn.AutoEllipsis = true;
							btn.UseVisualStyleBackColor = false;
							btn.Click += new EventHandler(this.bloccoButton_Click);
							// In preview mode no drag handlers are attached; clicking still
							// selects a block.
							if (!visi)
							{
								btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bloccoButton_MouseDown);
								btn.MouseMove += new MouseEventHandler(this.bloccoButton_MouseMove);
								btn.MouseLeave += new EventHandler(this.bloccoButton_MouseLeave);
							}
							// The location is set after adding to the panel; y depends on the
							// band's visible index, e.g. index 2 gives 10 + 30 + 2*35 = 110.
							fascePanel.Controls.Add(btn);
							btn.Location = new Point(marginLeftBlocchi + iniziox, marginTop + marginTopBlocchi + getFasciaIndex(dt) * (heightBlocchi + spaceBlocchi));
							blocchi.Add(btn);
						}
					}
				}
			}

			// Aggiunta etichette verticali
			Label label;
			// Band labels are numbered from the visible index, so band numbers can change when
			// days or modes switch.
			foreach (DataTable dt in fasce.Tables)
			{
				if (getFasciaIndex(dt) >= 0)
				{
					// Tabella a cui appartiene il blocco attuale
					label = new Label();
					label.AutoSize = false;
					label.AutoEllipsis = true;
					label.Size = new Size(labelVertWidth, heightBlocchi);
					label.TextAlign = ContentAlignment.MiddleLeft;
					label.ForeColor = Color.DimGray;
					label.Text = "Fascia " + (getFasciaIndex(dt) + 1).ToString();
					fascePanel.Controls.Add(label);
					label.Location = new Point(marginLeft, marginTop + marginTopBlocchi + getFasciaIndex(dt) * (heightBlocchi + spaceBlocchi));
				}
			}
			// No visible band: a hint is drawn instead of rows.
			if (getFasceCount() == 0)
			{
				// Nessuna fascia presente
				label = new Label();
				label.AutoSize = true;
				label.AutoEllipsis = true;
				label.TextAlign = ContentAlignment.MiddleLeft;
				label.ForeColor = Color.DimGray;
				label.Text = "Nessuna fascia oraria presente";
				fascePanel.Controls.Add(label);
				label.Location = new Point(marginLeft, marginTop + marginTopBlocchi + 10);
			}

			// Aggiunta linea orario e spazi orari
			for (int ii = 0; ii <= 24; ii++)
			{
				// Linea progressione
				label = new Label();
				label.BorderStyle = BorderStyle.Fixed3D;
				// Hour lines reach the panel bottom minus 40 px when the rows fit. Otherwise they
				// span all rows, which lets the panel scroll.
				if (getFasceCount() * (heightBlocchi + spaceBlocchi) + marginTopBlocchi < fascePanel.Height - 4 * marginTop && getFasceCount() > 0)
					label.Size = new Size(2, fascePanel.Height - 4 * marginTop);
				else
					label.Size = new Size(2, getFasceCount()* (heightBlocchi + spaceBlocchi) + marginTopBlocchi);
				fascePanel.Controls.Add(label);
				// 25 lines and labels for hours 0 to 24. Hour ii sits at ii * spaziOre + 70, e.g.
				// 24 * 35 + 70 = 910 at zoom 1.
				label.Location = new Point(ii * spaziOre + marginLeftBlocchi, marginTop);
				// Posizione orario
				label = new Label();
				label.AutoSize = true;
				label.ForeColor = Color.DimGray;
				label.Text = ii.ToString("00") + ":" + "00";
				fascePanel.Controls.Add(label);
				label.Location = new Point(ii * spaziOre + marginLeftBlocchi, marginTop);
			}

			// Logica blocchi inserimento
			fasciaAggiungiBloccoBox.Items.Clear();
			// Combo entries follow the same visible-band order, so SelectedIndex can be passed to
			// getFasciaFromIndex.
			foreach (DataTable dt in fasce.Tables)
			{
				if (getFasciaIndex(dt) >= 0)
				{
					fasciaAggiungiBloccoBox.Items.Add("Fascia " + ((getFasciaIndex(dt) + 1).ToString()));
				}
			}

			// Pannello di inserimento nuovi blocchi
			fasciaAggiungiBloccoBox.Enabled = true;
			aggiungiBloccoButton.Enabled = true;
			
			// With no band, adding a block is disabled; only adding a band remains.
			if (fasciaAggiungiBloccoBox.Items.Count == 0)
			{
				aggiungiBloccoButton.Enabled = false;
				fasciaAggiungiBloccoBox.Enabled = false;
			}
			else
				fasciaAggiungiBloccoBox.SelectedIndex = 0;
		}


		/// <summary>
		/// Dato un indice restituisce il datatable ad esso corrispondente
		/// </summary>
		private DataTable getFasciaFromIndex(int idx)
		{
			// Returns the idx-th visible band, counted with the same filter as getFasciaIndex and
			// getFasceCount; null if idx is out of range.
			int c = 0;
			foreach (DataTable dt in fasce.Tables)
			{
				// Visibility is judged on Rows[0] only. Tables stay non-empty because
				// delBlocco_Click removes the table instead of its last row.
				if (dt.Rows[0]["inizio"].ToString().CompareTo(dt.Rows[0]["fine"].ToString()) != 0)
				{
					// Together with the next test this means: weekly mode keeps giorno "Unico",
					// per-day mode keeps giorno equal to the selected tab text.
					if (!fasceUnicheCheckBox.Checked || dt.Rows[0]["giorno"].ToString().CompareTo("Unico") == 0)
					{
						if (fasceUnicheCheckBox.Checked || dt.Rows[0]["giorno"].ToString().CompareTo(giorniTab.SelectedTab.Text) == 0)
						{
							if (c == idx)
							{
								return dt;
							}
							c++;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Prendendo in pasto una datatable fa restituire l'indice ad essa assegnata dalla funzione fasceDraw
		/// </summary>
		private int getFasciaIndex(DataTable searchDt)
		{
			// Position of searchDt among visible bands, or -1. The filter must stay identical to
			// getFasciaFromIndex and getFasceCount, or drawing and lookups disagree.
			int c = 0;
			foreach (DataTable dt in fasce.Tables)
			{
				if (dt.Rows[0]["inizio"].ToString().CompareTo(dt.Rows[0]["fine"].ToString()) != 0)
				{
					if (!fasceUnicheCheckBox.Checked || dt.Rows[0]["giorno"].ToString().CompareTo("Unico") == 0)
					{
						if (fasceUnicheCheckBox.Checked || dt.Rows[0]["giorno"].ToString().CompareTo(giorniTab.SelectedTab.Text) == 0)
						{
							if (dt == searchDt)
							{
								return c;
							}
							c++;
						}
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Restituisce il numero delle fasce
		/// </summary>
		/// <returns></returns>
		private int getFasceCount()
		{
			// Counts visible bands with the same three tests. fasceDraw uses it to size the hour
			// lines and show the empty hint.
			int c = 0;
			foreach (DataTable dt in fasce.Tables)
			{
				if (dt.Rows[0]["inizio"].ToString().CompareTo(dt.Rows[0]["fine"].ToString()) != 0)
				{
					if (!fasceUnicheCheckBox.Checked || dt.Rows[0]["giorno"].ToString().CompareTo("Unico") == 0)
					{
						if (fasceUnicheCheckBox.Checked || dt.Rows[0]["giorno"].ToString().CompareTo(giorniTab.SelectedTab.Text) == 0)
						{
							c++;
						}
					}
				}
			}
			return c;
		}
		
		/// <summary>
		/// Ottiene il blocco di riferimento a partire da una riga campione della sua tabella
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private Button getBlockFromDataRow(DataRow row)
		{
			// Matches by reference on Tag. Returns null for rows not drawn by the last fasceDraw,
			// and for a null row.
			foreach (Button btn in blocchi)
			{
				if ((DataRow)btn.Tag == row)
				{
					return btn;
				}
			}
			return null;
		}

		/// <summary>
		/// La funzione salva il blocco corrente nell'oggetto dataset
		/// </summary>
		private bool saveCurrentBlock()
		{
			// With no selected block there is nothing to validate, and the call succeeds.
			if (currentBlock != null)
			{
				error.Clear();
				bool ok = true;
				// Empty is checked before any parsing, so the conversions below see both times
				// filled.
				if (inizioBox.Empty)
				{
					error.SetError(inizioBox, "Inserire l'ora nel formato \"hh:mm\"");
					ok = false;
				}
				if (fineBox.Empty)
				{
					error.SetError(fineBox, "Inserire l'ora nel formato \"hh:mm\"");
					ok = false;
				}
				if (ok == false)
				{
					MessageBox.Show(Properties.Resources.timeFormatError, "Moduli", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				// Controllo orari inizio e fine
				DateTime inizioCheck = System.Convert.ToDateTime("1111/11/11 " + inizioBox.Text + ":00");
				// Start must be strictly before end; equal times are rejected as well.
				DateTime fineCheck = System.Convert.ToDateTime("1111/11/11 " + fineBox.Text + ":00");
				if (inizioCheck.CompareTo(fineCheck) >= 0)
				{
					error.SetError(inizioBox, "Controllare gli orari di inizio e di fine blocco");
					error.SetError(fineBox, "Controllare gli orari di inizio e di fine blocco");
					MessageBox.Show(Properties.Resources.saveModuliOrariInizioFine, "Moduli", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				// tolleranze
				DateTime yy = DateTime.Parse(inizioBox.Text);
				// Start is placed on 1 Jan 2000 so that a tolerance crossing midnight changes the
				// year. For example 00:30 minus 45 min gives 23:45 on 31 Dec 1999, which is
				// rejected.
				yy = new DateTime(2000, 1, 1, yy.Hour, yy.Minute, 0);
				DateTime yy2 = yy.AddMinutes(-1*System.Convert.ToDouble(tollPreBox.Value));
				if (yy2.Year < 2000)
				{
					error.SetError(tollPreBox, "La tolleranza di inizio inserita non è valida");
					MessageBox.Show(Properties.Resources.saveModuliPrePostOverLimit, "Moduli", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				// End is placed on 31 Dec 1999 for the same test forward: 23:30 plus 40 min
				// reaches 1 Jan 2000 and is rejected.
				yy = DateTime.Parse(fineBox.Text);
				yy = new DateTime(1999, 12, 31, yy.Hour, yy.Minute, 0);
				DateTime yy3 = yy.AddMinutes(System.Convert.ToDouble(tollPostBox.Value));
				if (yy3.Year > 1999)
				{
					error.SetError(tollPostBox, "La tolleranza di inizio inserita non è valida");
					MessageBox.Show(Properties.Resources.saveModuliPrePostOverLimit, "Moduli", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				// Reached only after all checks pass, so a failed save leaves the row unchanged.
				currentBlock["inizio"] = inizioBox.Text;
				currentBlock["fine"] = fineBox.Text;
				currentBlock["prezzoOrario"] = prezzoOrarioBlocco.Value.ToString("0.000");
				currentBlock["prezzoOrarioFisso"] = (prezzoOrarioBloccoTipo.SelectedIndex == 1 ? "1" : "0");
				currentBlock["prezzoOrarioMinArr"] = (prezzoOrarioBloccoTipo.SelectedIndex == 2 ? prezzoOrarioBloccoMinArr.Value.ToString() : "0");
				// Tolerances are stored as clock times: start 08:00 with 15 min gives pre "07:45";
				// end 16:00 with 10 min gives post "16:10".
				currentBlock["pre"] = System.DateTime.Parse(inizioBox.Text).AddMinutes(-1 * System.Convert.ToDouble(tollPreBox.Value)).ToString("HH:mm");
				currentBlock["post"] = System.DateTime.Parse(fineBox.Text).AddMinutes(System.Convert.ToDouble(tollPostBox.Value)).ToString("HH:mm");
				currentBlock["prezzoPre"] = prezzoPreBox.Value.ToString("0.000");
				currentBlock["prezzoPost"] = prezzoPostBox.Value.ToString("0.000");
				// prezzoPrePostTipo_SelectedIndexChanged keeps both pre/post combos on the same
				// selection, so prezzoPreTipo decides the flags for both sides.
				currentBlock["minArrPre"] = (prezzoPreTipo.SelectedIndex == 2 ? minArrPreBox.Value.ToString() : "0");
				currentBlock["minArrPost"] = (prezzoPreTipo.SelectedIndex == 2 ? minArrPostBox.Value.ToString() : "0");
				currentBlock["prePostFissi"] = (prezzoPreTipo.SelectedIndex == 1 ? "1" : "0");
			}
			// Pending edits are cleared even when no block was selected.
			insert = false;
			return true;
		}

		/// <summary>
		/// Aggiorna le parti grafiche in dipendenza del checkbox "Fasce uniche settimanali"
		/// </summary>
		private void fasceUnicheGraphicsRefresh()
		{
			// Weekly mode hides the tabs and moves the checkbox so its right edge lines up with
			// where the tabs end.
			if (fasceUnicheCheckBox.Checked)
			{
				giorniTab.Visible = false;
				// Spostamento a destra del checkbox di capienza tabs
				fasceUnicheCheckBox.Location = new Point(giorniTab.Location.X + giorniTab.Size.Width - fasceUnicheCheckBox.Width, fasceUnicheCheckBox.Location.Y);
				// Aggiornamento label prezzo base
				prezzoBaseGiornoLabel.Text = "Prezzo base:";
			}
			else
			{
				// Per-day mode puts the checkbox 10 px left of the tabs.
				giorniTab.Visible = true;
				// Spostamento a sinistra del checkbox di capienza
				fasceUnicheCheckBox.Location = new Point(giorniTab.Location.X - fasceUnicheCheckBox.Width - 10, fasceUnicheCheckBox.Location.Y);
				// Aggiornamento label
				string[] giorni = {"Lunedì", "Martedì", "Mercoledì", "Giovedì", "Venerdì", "Sabato", "Domenica"};
				// Indexed by the tab position, so the tab order must stay Monday to Sunday.
				prezzoBaseGiornoLabel.Text = "Prezzo base " + giorni[giorniTab.SelectedIndex] + ":";
			}
		}

		/// <summary>
		/// Restituisce la data dell'attuale oggi al suo orario corrispondente a quello delle coordinate di btn
		/// </summary>
		private DateTime coordToInizio(Button btn)
		{
			// Inverse of the fasceDraw mapping, from a button's left edge to a time of day.
			int spaziOre = spazioFissoOre + zoomFasce.Value * spazioOreZoomMolt;
			// Left is in scrolled client coordinates; subtracting AutoScrollPosition.X (zero or
			// negative) gives the content offset. Example at zoom 1 with Left 367: (367 - 70) / 35
			// ≈ 8.486 hours.
			decimal orafmin = ((decimal)(btn.Left - fascePanel.AutoScrollPosition.X - marginLeftBlocchi)) / spaziOre;
			// Only Hour and Minute of the result are used by callers; the date is today's.
			DateTime oggi = DateTime.Now;
			// Assegnazione data corretta
			DateTime inizio = new DateTime(oggi.Year, DateTime.Now.Month, DateTime.Now.Day, Decimal.ToInt32(Math.Truncate(orafmin)), Decimal.ToInt32((orafmin - Math.Truncate(orafmin)) * labelVertWidth), 0);
			return inizio;
		}

		/// <summary>
		/// Restituisce la data dell'attuale oggi al suo orario corrispondente a quello delle coordinate di btn
		/// </summary>
		private DateTime coordToFine(Button btn)
		{
			// Same mapping as coordToInizio, applied to the right edge (Left + Width).
			int spaziOre = spazioFissoOre + zoomFasce.Value * spazioOreZoomMolt;
			// The drag handler keeps this edge below marginLeftBlocchi + 24 * spaziOre, so the
			// hour stays within 0-23.
			decimal orafmin = ((decimal)(btn.Left + btn.Width - fascePanel.AutoScrollPosition.X - marginLeftBlocchi)) / spaziOre;
			DateTime oggi = DateTime.Now;
			// Assegnazione data corretta
			DateTime fine = new DateTime(oggi.Year, DateTime.Now.Month, DateTime.Now.Day, Decimal.ToInt32(Math.Truncate(orafmin)), Decimal.ToInt32((orafmin - Math.Truncate(orafmin)) * labelVertWidth), 0);
			return fine;
		}

		/// <summary>
		/// Restituisce l'array di oggetti contenente le informazioni sul prezzo base giorno
		/// </summary>
		/// <param name="giorno"></param>
		/// <returns></returns>
		private object[] getPrezzoBaseGiorno(string giorno)
		{
			// Uses the first row in any table whose giorno equals the key.
			foreach(DataTable dt in fasce.Tables)
			{
				foreach(DataRow dr in dt.Rows)
				{
					if (dr["giorno"].ToString().CompareTo(giorno) == 0)
					{
						// trovato
						object[] obj = new object[3];
						// Returns {price as decimal, fixed flag as string, minutes as decimal};
						// callers cast each element back.
						obj[0] = decimal.Parse(dr["prezzoGiorno"].ToString());
						obj[1] = dr["prezzoGiornoFisso"].ToString();
						obj[2] = decimal.Parse(dr["prezzoGiornoMinArr"].ToString());
						return obj;
					}
				}
			}
			// A day without rows gets zero price, not fixed, zero minutes, so the editor shows
			// defaults.
			return new object[] {0m, "0", 0m};
		}

		/********* Eventi *********/

		// Cambio orari del blocco corrente
		private void timeBox_ValueChanged(object sender, EventArgs e)
		{
			// Both flags are set on any time edit, even if the new value turns out to be invalid.
			insert = true;
			insertGlob = true;
			error.Clear();
			bool ok = true;
			// ControlUtils.controlTimeFormat checks both boxes before anything is parsed.
			if (InfoNido.ControlUtils.controlTimeFormat(this.inizioBox.Text) == false)
			{
				error.SetError(this.inizioBox, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
				ok = false;
			}
			if (InfoNido.ControlUtils.controlTimeFormat(this.fineBox.Text) == false)
			{
				error.SetError(this.fineBox, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
				ok = false;
			}
			if (ok == false)
				return;
			// Same start-before-end rule as saveCurrentBlock, shown only as error icons.
			DateTime inizioCheck = System.Convert.ToDateTime("1111/11/11 " + inizioBox.Text + ":00");
			DateTime fineCheck = System.Convert.ToDateTime("1111/11/11 " + fineBox.Text + ":00");
			if (inizioCheck.CompareTo(fineCheck) >= 0)
			{
				error.SetError(this.inizioBox, "L'orario di inizio deve precedere quello di fine blocco");
				error.SetError(this.fineBox, "L'orario di inizio deve precedere quello di fine blocco");
				return;
			}

			// Only the button is redrawn here; the row is written later by saveCurrentBlock.
			Button btn = getBlockFromDataRow(currentBlock);
			if (btn == null)
				return;

			// Recomputes the button geometry with the same formula as fasceDraw.
			int spaziOre = spazioFissoOre + zoomFasce.Value * spazioOreZoomMolt;

			// Ridisegna
			DateTime inizio = DateTime.Parse(inizioBox.Text);
			DateTime fine = DateTime.Parse(fineBox.Text);
			// Same mapping as fasceDraw, e.g. 09:45 at zoom 1 gives 9*35 + 45*35/60 = 315 + 26 =
			// 341 px.
			int iniziox = inizio.Hour * spaziOre + inizio.Minute * spaziOre / labelVertWidth;
			int finex = fine.Hour * spaziOre + fine.Minute * spaziOre / labelVertWidth;
			if (finex - iniziox < 10)
					btn.Size = new Size(10, heightBlocchi);
			else
					btn.Size = new Size(finex - iniziox, heightBlocchi);
			// Adding AutoScrollPosition.X turns the content offset back into client coordinates
			// when the panel is scrolled.
			btn.Left = marginLeftBlocchi + iniziox + this.fascePanel.AutoScrollPosition.X;
			btn.Text = inizioBox.Text + "-" + fineBox.Text;			
		}

		// Boxes
		private void boxes_ValueChanged(object sender, EventArgs e)
		{
			// Editor field changes are marked pending; the values are saved by saveCurrentBlock.
			insert = true;
			insertGlob = true;
		}

		// prezzo base giorno
		private void prezzoBaseGiornoBox_ValueChanged(object sender, EventArgs e)
		{
			// Base-day prices are saved on tab change and in getFasce, not by saveCurrentBlock, so
			// only insertGlob is set.
			insertGlob = true;
		}

		// Pre e post
		private void prePost_ValueChanged(object sender, EventArgs e)
		{
			// Unlike the other editor fields, tolerances are written to the row as soon as they
			// pass the checks.
			insert = true;
			insertGlob = true;
			error.Clear();
			bool ok = true;
			// A bad start or end time is also flagged on the matching tolerance box, since
			// pre/post can't be computed without it.
			if (InfoNido.ControlUtils.controlTimeFormat(this.inizioBox.Text) == false)
			{
				error.SetError(this.tollPreBox, "Correggere l'Orario di inizio");
				error.SetError(this.inizioBox, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
				ok = false;
			}
			if (InfoNido.ControlUtils.controlTimeFormat(this.fineBox.Text) == false)
			{
				error.SetError(this.tollPostBox, "Correggere l'Orario di fine");
				error.SetError(this.fineBox, "L'ora deve essere valida ed espressa nel formato \"hh:mm\"");
				ok = false;
			}
			if (ok == false)
				return;
			// tolleranze
			DateTime yy = DateTime.Parse(inizioBox.Text);
			// Same midnight-crossing checks as saveCurrentBlock, without dialogs.
			yy = new DateTime(2000, 1, 1, yy.Hour, yy.Minute, 0);
			DateTime yy2 = yy.AddMinutes(-1*System.Convert.ToDouble(tollPreBox.Value));
			if (yy2.Year < 2000)
			{
				error.SetError(this.tollPreBox, "La tolleranza di inizio inserita supera il limite massimo");
				return;
			}
			yy = DateTime.Parse(fineBox.Text);
			yy = new DateTime(1999, 12, 31, yy.Hour, yy.Minute, 0);
			DateTime yy3 = yy.AddMinutes(System.Convert.ToDouble(tollPostBox.Value));
			if (yy3.Year > 1999)
			{
				error.SetError(this.tollPostBox, "La tolleranza di fine inserita supera il limite massimo");
				return;
			}
			// Relies on a selected block: bloccoSelPanel stays disabled after fasceDraw until a
			// block is clicked.
			currentBlock["pre"] = System.DateTime.Parse(inizioBox.Text).AddMinutes(-1 * System.Convert.ToDouble(tollPreBox.Value)).ToString("HH:mm");
			currentBlock["post"] = System.DateTime.Parse(fineBox.Text).AddMinutes(System.Convert.ToDouble(tollPostBox.Value)).ToString("HH:mm");
		}

		// Quando si clicca sulle componenti di comando per il prezzo
		private void boxes_Click(object sender, EventArgs e)
		{
			insert = true;
			insertGlob = true;
		}

		// Cambio dello zoom fasce
		private void zoomFasce_ValueChanged(object sender, System.EventArgs e)
		{
			// Salvataggio blocco altrimenti inseribile
			if (saveCurrentBlock() == false)
				return;
			// The redraw replaces every button, so the selection is dropped after a successful
			// save.
			currentBlock = null;
			// Ridisegna le fasce
			fasceDraw();
		}

		// Click sui blocchi: nota, non viene attivato se il blocco viene trascinato
		private void bloccoButton_Click(object sender, EventArgs e)
		{
			// Salvataggio blocco altrimenti inseribile
			DataRow rig = (DataRow)((Button)sender).Tag;
			// Clicking the already selected block does nothing.
			if (currentBlock == rig)
				return;
			// Pending edits are saved first; if they are invalid, the selection stays where it is.
			if (insert == true)
			{
				if (saveCurrentBlock() == false)
					return;
				// The button to highlight is looked up again in blocchi from the clicked row.
				sender = getBlockFromDataRow(rig);
			}
			// Colorazione dei parenti
			((Button)sender).BackColor = Color.PaleGreen;
			((Button)sender).FlatAppearance.MouseDownBackColor = Color.PaleGreen;
			((Button)sender).FlatAppearance.MouseOverBackColor = Color.PaleGreen;
			// Resets every other button to the unselected colors; blocchi is null only before the
			// first fasceDraw.
			if (blocchi != null)
			{
				// Non è il primo caricamento, quindi
				// sbiancamento degli altri
				foreach(Button btn in blocchi)
				{
					if (btn != sender)
					{
						btn.BackColor = Color.LightBlue;
						btn.FlatAppearance.MouseDownBackColor = Color.PaleGreen;
						btn.FlatAppearance.MouseOverBackColor = Color.SkyBlue;
					}
				}
			}
			// Riferimento row
			currentBlock = (DataRow)((Button)sender).Tag;
			((Button)sender).BringToFront();

			// Caricamento informazioni nella parte di selezione del settore in modifica
			// orari
			inizioBox.Text = currentBlock["inizio"].ToString();
			// Setting both TimeBox texts fires timeBox_ValueChanged, which redraws the button from
			// these values.
			fineBox.Text = currentBlock["fine"].ToString();
			// orario
			this.prezzoOrarioBlocco.ValueChanged -= new EventHandler(this.boxes_ValueChanged);
			// Detached so loading the row into the price fields does not mark the data as edited.
			this.prezzoOrarioBloccoTipo.SelectedIndexChanged -= new EventHandler(prezzoOrarioBloccoTipo_SelectedIndexChanged);
			this.prezzoOrarioBloccoMinArr.ValueChanged -= new EventHandler(this.boxes_ValueChanged);
			prezzoOrarioBlocco.Value = decimal.Parse(currentBlock["prezzoOrario"].ToString());
			// Same flag-to-index mapping as the base price: fixed "1" gives 1, minutes "0" gives
			// 0, otherwise 2.
			prezzoOrarioBloccoTipo.SelectedIndex = (currentBlock["prezzoOrarioFisso"].ToString().CompareTo("1") == 0) ? 1 : (currentBlock["prezzoOrarioMinArr"].ToString().CompareTo("0") == 0) ? 0 : 2;
			prezzoOrarioBloccoMinArr.Value = decimal.Parse(currentBlock["prezzoOrarioMinArr"].ToString()) <= 0 ? 1 : decimal.Parse(currentBlock["prezzoOrarioMinArr"].ToString());
			this.prezzoOrarioBloccoMinArr.ValueChanged += new EventHandler(this.boxes_ValueChanged);
			this.prezzoOrarioBloccoTipo.SelectedIndexChanged += new EventHandler(prezzoOrarioBloccoTipo_SelectedIndexChanged);
			this.prezzoOrarioBlocco.ValueChanged += new EventHandler(this.boxes_ValueChanged);
			// pre e post
			if (tipoModulo.CompareTo("Anticipi-Ritardi") == 0)
			{
				// Tolerances are derived back from the stored clock times: start 08:00 and pre
				// "07.45" (dots become colons) give 15 min.
				DateTime kk = DateTime.Parse(currentBlock["inizio"].ToString());
                TimeSpan preCalc = kk.Subtract(DateTime.Parse(currentBlock["pre"].ToString().Replace(".", ":")));
				TimeSpan postCalc = (DateTime.Parse(currentBlock["post"].ToString().Replace(".", ":"))).Subtract(DateTime.Parse(currentBlock["fine"].ToString()));
				this.tollPreBox.ValueChanged -= new EventHandler(this.prePost_ValueChanged);
				this.tollPostBox.ValueChanged -= new EventHandler(this.prePost_ValueChanged);
				this.prezzoPreBox.ValueChanged -= new EventHandler(this.boxes_ValueChanged);
				this.prezzoPostBox.ValueChanged -= new EventHandler(this.boxes_ValueChanged);
				this.prezzoPreTipo.SelectedIndexChanged -= new EventHandler(prezzoPrePostTipo_SelectedIndexChanged);
				this.prezzoPostTipo.SelectedIndexChanged -= new EventHandler(prezzoPrePostTipo_SelectedIndexChanged);
				this.minArrPreBox.ValueChanged -= new EventHandler(this.boxes_ValueChanged);
				this.minArrPostBox.ValueChanged -= new EventHandler(this.boxes_ValueChanged);
				// tollPreBox and tollPostBox are NumericUpDown controls with maximum 120.
				tollPreBox.Value = (decimal)(preCalc.TotalMinutes);
				tollPostBox.Value = (decimal)(postCalc.TotalMinutes);
				prezzoPreBox.Value = decimal.Parse(currentBlock["prezzoPre"].ToString());
				prezzoPostBox.Value = decimal.Parse(currentBlock["prezzoPost"].ToString());
				prezzoPreTipo.SelectedIndex = (currentBlock["prePostFissi"].ToString().CompareTo("1") == 0) ? 1 : (currentBlock["minArrPre"].ToString().CompareTo("0") == 0) ? 0 : 2;
				prezzoPostTipo.SelectedIndex = (currentBlock["prePostFissi"].ToString().CompareTo("1") == 0) ? 1 : (currentBlock["minArrPost"].ToString().CompareTo("0") == 0) ? 0 : 2;
				minArrPreBox.Value = decimal.Parse(currentBlock["minArrPre"].ToString()) <= 0 ? 1 : decimal.Parse(currentBlock["minArrPre"].ToString());
				minArrPostBox.Value = decimal.Parse(currentBlock["minArrPost"].ToString()) <= 0 ? 1 : decimal.Parse(currentBlock["minArrPost"].ToString());
				this.tollPreBox.ValueChanged += new EventHandler(this.prePost_ValueChanged);
				this.prezzoPostBox.ValueChanged += new EventHandler(this.boxes_ValueChanged);
				this.tollPostBox.ValueChanged += new EventHandler(this.prePost_ValueChanged);
				this.prezzoPreBox.ValueChanged += new EventHandler(this.boxes_ValueChanged);
				this.prezzoPreTipo.SelectedIndexChanged += new EventHandler(prezzoPrePostTipo_SelectedIndexChanged);
				this.prezzoPostTipo.SelectedIndexChanged += new EventHandler(prezzoPrePostTipo_SelectedIndexChanged);
				this.minArrPreBox.ValueChanged += new EventHandler(this.boxes_ValueChanged);
				this.minArrPostBox.ValueChanged += new EventHandler(this.boxes_ValueChanged);
			}
			// cancellazione blocco pannello abilitato
			this.bloccoSelPanel.Enabled = true;
			// Each minutes box is enabled only when its type is per-N-minutes and its combo is
			// enabled.
			this.minArrPreBox.Enabled = (prezzoPreTipo.SelectedIndex == 2 && prezzoPreTipo.Enabled);
			this.minArrPostBox.Enabled = (prezzoPostTipo.SelectedIndex == 2 && prezzoPostTipo.Enabled);
			prezzoOrarioBloccoMinArr.Enabled = (prezzoOrarioBloccoTipo.SelectedIndex == 2 && prezzoOrarioBloccoTipo.Enabled);
		}

		// Spostamento muouse
		private void bloccoButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// An 8 px zone at each edge decides whether a drag moves the start or the end; a press
			// in the middle selects neither.
			mouseX = e.X;
			pickLeft = false;
			pickRight = false;
			if (mouseX < 8)
			{
				pickLeft = true;
				return;
			}
			if (mouseX > (((Button)sender).Size.Width - 8))
			{
				pickRight = true;
				return;
			}
		}

		// Spostamento muouse
		private void bloccoButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The row being dragged can differ from currentBlock; changes go straight into that
			// row.
			Button btn = (Button)sender;
			DataRow rig = (DataRow)((Button)sender).Tag;
			string val = "";
			// Stays zero outside "Anticipi-Ritardi", so no tolerance room is reserved.
			TimeSpan tOriginal = new TimeSpan(); ;
			// Only left-button drags resize; without a pressed button the cursor becomes a split
			// cursor within 8 px of an edge.
			if (e.Button == MouseButtons.Left)
			{
				// Movimento durante trascinamento
				int spaziOre = spazioFissoOre + zoomFasce.Value * spazioOreZoomMolt;
				if (pickLeft)
				{
					// Stops when the start is already at 00:00 and the cursor is still moving
					// left.
					if (!((btn.Left - fascePanel.AutoScrollPosition.X < marginLeftBlocchi) && (mouseX >= e.X)))
					{
						// The new left edge must stay at or after 00:00, and the width must stay
						// at least 10 px.
						if (!(btn.Left - fascePanel.AutoScrollPosition.X + e.X - mouseX < marginLeftBlocchi) && (btn.Width + mouseX - e.X >= 10))
						{	
							// Uses the editor's tolerance for the selected row, since it may be
							// newer than the stored pre; other rows use start minus pre.
							if ((tipoModulo.CompareTo("Anticipi-Ritardi") == 0))
							{
								if (currentBlock == rig)
									tOriginal = new TimeSpan(0, System.Convert.ToInt32(tollPreBox.Value), 0);
								else
								{
									DateTime cStart = DateTime.Parse(rig["inizio"].ToString());
									tOriginal = cStart.Subtract(DateTime.Parse(rig["pre"].ToString().Replace(".", ":")));
								}
							}
							// In "Anticipi-Ritardi" the start must leave room for the tolerance
							// after 00:00. At zoom 1 a 30 min tolerance needs 30/60*35 = 17.5 px,
							// so the start can't go below 00:30.
							if (!(tipoModulo.CompareTo("Anticipi-Ritardi") == 0) || ((tipoModulo.CompareTo("Anticipi-Ritardi") == 0) && ((tOriginal.TotalMinutes) / 60 * spaziOre <= (btn.Left + e.X - mouseX - fascePanel.AutoScrollPosition.X - marginLeftBlocchi))))
							{
								// tolleranza inizio e controllo overflow
								btn.Width += mouseX - e.X;
								btn.Left = btn.Left + e.X - mouseX;
								insertGlob = true;
								val = (coordToInizio(btn).Hour).ToString("00") + ":" + coordToInizio(btn).Minute.ToString("00");
								// pre is shifted by the same amount, so the tolerance is
								// unchanged.
								if (tipoModulo.CompareTo("Anticipi-Ritardi") == 0)
									rig["pre"] = DateTime.Parse(val).AddMinutes(-1 * tOriginal.TotalMinutes).ToString("HH:mm");
								// The row is changed directly, which sets insertGlob but not
								// insert.
								rig["inizio"] = val;
								if (currentBlock == rig)
									inizioBox.Text = val;
								// Replaces the first five characters, the "HH:mm" start, keeping
								// "-HH:mm".
								btn.Text = val + btn.Text.Substring(5);
							}
						}
					}
				}
				else if (pickRight)
				{
					// Stops when the end is already at 24:00 and the cursor is still moving right.
					if (!((btn.Left + btn.Width - fascePanel.AutoScrollPosition.X >= marginLeftBlocchi + 24 * spaziOre) && (mouseX <= e.X)))
					{
						// The new right edge must stay before 24:00 and the width at least 10 px.
						if (!(btn.Left + btn.Width - fascePanel.AutoScrollPosition.X + e.X - mouseX >= marginLeftBlocchi + 24 * spaziOre) && (btn.Width + e.X - mouseX >= 10))
						{	
							// Tolerance for the end side, again from the editor when the dragged
							// row is selected.
							if ((tipoModulo.CompareTo("Anticipi-Ritardi") == 0))
							{
								if (currentBlock == rig)
									tOriginal = new TimeSpan(0, System.Convert.ToInt32(tollPostBox.Value), 0);
								else
								{
									DateTime cEnd = DateTime.Parse(rig["post"].ToString().Replace(".", ":"));
									tOriginal = cEnd.Subtract(DateTime.Parse(rig["fine"].ToString()));
								}
							}
							// The end plus its tolerance in pixels must stay before 24:00. At zoom
							// 1 with 20 min, the right edge must be more than about 11.7 px left
							// of 24:00.
							if (!(tipoModulo.CompareTo("Anticipi-Ritardi") == 0) || ((tipoModulo.CompareTo("Anticipi-Ritardi") == 0) && ((marginLeftBlocchi + 24 * spaziOre) > (btn.Left - fascePanel.AutoScrollPosition.X + (btn.Width + e.X - mouseX) + tOriginal.TotalMinutes / 60 * spaziOre))))
							{
								// tolleranza fine e controllo overflow
								btn.Width += e.X - mouseX;
								// The right edge follows the cursor, so the reference point moves
								// with it.
								mouseX = e.X;
								insertGlob = true;
								val = (coordToFine(btn).Hour).ToString("00") + ":" + coordToFine(btn).Minute.ToString("00");
								// post keeps the same distance from the new end.
								if (tipoModulo.CompareTo("Anticipi-Ritardi") == 0)
									rig["post"] = DateTime.Parse(val).AddMinutes(tOriginal.TotalMinutes).ToString("HH:mm");
								rig["fine"] = val;
								if (currentBlock == rig)
									fineBox.Text = val;
								// Keeps "HH:mm-" and appends the new end.
								btn.Text = btn.Text.Substring(0, 6) + val;
							}
						}
					}
				}
			}
			else
			{
				//Movimento per evidenziare i bordi
				if (e.X < 8)
					this.Cursor = Cursors.VSplit;
				else if (e.X > (((Button)sender).Size.Width - 8))
					this.Cursor = Cursors.VSplit;
				else
					this.Cursor = Cursors.Default;
			}

		}

		// Spostamento fuori controllo del mouse
		private void bloccoButton_MouseLeave(object sender, EventArgs e)
		{
			// Restores the normal cursor once the pointer leaves a block.
			this.Cursor = Cursors.Default;
		}

		// Aggiunge fascia
		private void aggiungiFasciaButton_Click(object sender, System.EventArgs e)
		{
			// Salvataggio blocco altrimenti inseribile
			if (saveCurrentBlock() == false)
				return;
			// The new table and its row are the last added, so their button is the last in blocchi
			// after the redraw.
			currentBlock = null;
			getNewFascia(fasce);
			getNewBlocco(fasce.Tables[fasce.Tables.Count-1]);
			insertGlob = true;
			fasceDraw();
			// Selects the new 00:00-03:00 block so it can be edited right away.
			bloccoButton_Click(blocchi[blocchi.Count - 1], null);
		}

		// Aggiunge blocco
		private void aggiungiBloccoButton_Click(object sender, System.EventArgs e)
		{
			// Salvataggio blocco altrimenti inseribile
			if (saveCurrentBlock() == false)
				return;
			currentBlock = null;
			insertGlob = true;
			// The combo index is the visible band index, matching getFasciaFromIndex; the new row
			// is appended to that table.
			DataTable dt = getNewBlocco(getFasciaFromIndex(fasciaAggiungiBloccoBox.SelectedIndex));
			fasceDraw();
			// The appended row is the last of its table, and its button is found by reference.
			Button btn = getBlockFromDataRow(dt.Rows[dt.Rows.Count-1]);
			bloccoButton_Click(btn, null);
		}

		// Fasce uniche settimanali
		private void fasceUnicheCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			DialogResult rr;
			// Switching mode discards all bands, so the user must confirm.
			if (fasceUnicheCheckBox.Checked)
			{
				// Cambiando da multipli a unici giorni verranno cancellati
				rr = MessageBox.Show((Properties.Resources.moduliChangeGiorniToFasceUniche), "Moduli", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (rr == DialogResult.No)
				{
					// On "No" the check state is restored with the handler detached, so the dialog
					// doesn't open again.
					fasceUnicheCheckBox.CheckedChanged -= new EventHandler(fasceUnicheCheckBox_CheckedChanged);
					fasceUnicheCheckBox.Checked = false;
					fasceUnicheCheckBox.CheckedChanged += new EventHandler(fasceUnicheCheckBox_CheckedChanged);
					return;
				}
			}
			else
			{
				// Cambiando da unici a multipli giorni verranno cancellati
				rr = MessageBox.Show((Properties.Resources.moduliChangeFasceUnicheToGiorni), "Moduli", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (rr == DialogResult.No)
				{
					fasceUnicheCheckBox.CheckedChanged -= new EventHandler(fasceUnicheCheckBox_CheckedChanged);
					fasceUnicheCheckBox.Checked = true;
					fasceUnicheCheckBox.CheckedChanged += new EventHandler(fasceUnicheCheckBox_CheckedChanged);
					return;
				}

			}
			// Reached after confirmation; the layout follows the new mode before the data is
			// rebuilt.
			fasceUnicheGraphicsRefresh();
			// Cancellazione blocco corrente e fasce
			currentBlock = null;
			// Every table is removed, blocks of all days included.
			fasce.Tables.Clear();
			// Default
			this.prezzoBaseGiornoBox.Value = 0;
			// Base price is reset to the per-hour type with the minutes box disabled.
			this.prezzoBaseGiornoTipo.SelectedIndex = 0;
			this.prezzoBaseGiornoMinArr.Value = 1;
			this.prezzoBaseGiornoMinArr.Enabled = false;
			// Aggiunta blocco
			getNewFascia(fasce);
			// The new mode starts with one default block, which is drawn and selected.
			getNewBlocco(fasce.Tables[fasce.Tables.Count-1]);
			fasceDraw();
			bloccoButton_Click(blocchi[blocchi.Count - 1], null);
		}

		/// <summary>
		/// Fires after the tab has changed, so currentDay still holds the day being left.
		/// </summary>
		private void giorniTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Salvataggio blocco altrimenti inseribile
			if (saveCurrentBlock() == false)
			{
				// If the block can't be saved, the previous tab is restored without running this
				// handler again.
				this.giorniTab.SelectedIndexChanged -= new EventHandler(this.giorniTab_SelectedIndexChanged);
				giorniTab.SelectedIndex = currentDay;
				this.giorniTab.SelectedIndexChanged += new EventHandler(this.giorniTab_SelectedIndexChanged);
				return;
			}
			currentBlock = null;
			// The base price of the day being left is written to its rows, or to a new placeholder
			// band if it has none, like in getFasce.
			bool eseguito = false;
			// Salvataggio prezzi in dataset
			if (prezzoGiornoSkip == true)
				prezzoGiornoSkip = false;
			else
			{
				// Uses TabPages[currentDay], the day being left; the newly selected tab is loaded
				// below.
				foreach (DataTable dt in fasce.Tables)
				{
					foreach (DataRow dr in dt.Rows)
					{
						if (giorniTab.TabPages[currentDay].Text.CompareTo(dr["giorno"].ToString()) == 0)
						{
							dr["prezzoGiorno"] = prezzoBaseGiornoBox.Value.ToString("0.000");
							dr["prezzoGiornoFisso"] = (prezzoBaseGiornoTipo.SelectedIndex == 1 ? "1" : "0");
							dr["prezzoGiornoMinArr"] = (prezzoBaseGiornoTipo.SelectedIndex == 2 ? prezzoBaseGiornoMinArr.Value.ToString("0") : "0");
							eseguito = true;
						}
					}
				}
				// Same 00:00-00:00 placeholder band as in getFasce, used only to hold the day's
				// price.
				if (!eseguito)
				{
					getNewFascia(fasce);
					DataTable dr = getNewBlocco(fasce.Tables[fasce.Tables.Count-1]);
					dr.Rows[0]["giorno"] = giorniTab.TabPages[currentDay].Text;
					dr.Rows[0]["prezzoGiorno"] = prezzoBaseGiornoBox.Value.ToString("0.000"); ;
					dr.Rows[0]["prezzoGiornoFisso"] = (prezzoBaseGiornoTipo.SelectedIndex == 1 ? "1" : "0");
					dr.Rows[0]["prezzoGiornoMinArr"] = (prezzoBaseGiornoTipo.SelectedIndex == 2 ? prezzoBaseGiornoMinArr.Value.ToString("0") : "0");
					dr.Rows[0]["inizio"] = "00:00";
					dr.Rows[0]["fine"] = "00:00";
				}
			}
			// From here on currentDay names the newly selected tab.
			currentDay = giorniTab.SelectedIndex;

			// Ricarica
			this.prezzoBaseGiornoBox.ValueChanged -= new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			this.prezzoBaseGiornoTipo.SelectedIndexChanged -= new EventHandler(prezzoBaseGiornoTipo_SelectedIndexChanged);
			this.prezzoBaseGiornoMinArr.ValueChanged -= new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			prezzoBaseGiornoBox.Value = (decimal)getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[0];
			prezzoBaseGiornoTipo.SelectedIndex = (getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[1].ToString().CompareTo("1") == 0 ? 1 : (((decimal)getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[2]) == 0 ? 0 : 2));
			prezzoBaseGiornoMinArr.Value = ((decimal)getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[2]) <= 0 ? 1 : (decimal)getPrezzoBaseGiorno(giorniTab.SelectedTab.Text)[2];
			this.prezzoBaseGiornoMinArr.ValueChanged += new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			this.prezzoBaseGiornoTipo.SelectedIndexChanged += new EventHandler(prezzoBaseGiornoTipo_SelectedIndexChanged);
			this.prezzoBaseGiornoBox.ValueChanged += new EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			this.prezzoBaseGiornoMinArr.Enabled = (prezzoBaseGiornoTipo.SelectedIndex == 2 && prezzoBaseGiornoTipo.Enabled);
			// Updates the "Prezzo base <day>:" label and draws the new day's bands.
			fasceUnicheGraphicsRefresh();
			fasceDraw();
		}

		// Cancella Blocco
		private void delBlocco_Click(object sender, System.EventArgs e)
		{
			// Runs only with a selected block, since the panel holding this button is enabled only
			// after a block is clicked.
			insert = true;
			insertGlob = true;
			// The last row removes the whole table, so no table is ever left empty; the Rows[0]
			// reads elsewhere depend on this.
			if (currentBlock.Table.Rows.Count == 1)
			{
				// ultimo membro presente
				currentBlock.Table.DataSet.Tables.Remove(currentBlock.Table);
			}
			else
			{
				// Non è l'ultimo membro
				currentBlock.Table.Rows.Remove(currentBlock);
			}
			// The deleted row can't stay selected, and the redraw drops its button.
			currentBlock = null;
			fasceDraw();
		}

		// Unifica le selezioni di prezzoPreTipo e prezzoPostTipo
		private void prezzoPrePostTipo_SelectedIndexChanged(object sender, EventArgs e)
		{
			insert = true;
			insertGlob = true;
			// Copies the chosen text to both combos. Setting the other combo runs this handler
			// again with the same value, which changes nothing further.
			string val = ((ComboBox)sender).Text;
			prezzoPreTipo.Text = val;
			prezzoPostTipo.Text = val;
			// Both minutes boxes follow the shared type.
			minArrPreBox.Enabled = (((ComboBox)sender).SelectedIndex == 2 && ((ComboBox)sender).Enabled);
			minArrPostBox.Enabled = (((ComboBox)sender).SelectedIndex == 2 && ((ComboBox)sender).Enabled);
		}

		// tipo prezzo base giorno
		private void prezzoBaseGiornoTipo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The base-day type is saved with the other day prices, so only insertGlob is set.
			insertGlob = true;
			this.prezzoBaseGiornoMinArr.Enabled = (((ComboBox)sender).SelectedIndex == 2 && ((ComboBox)sender).Enabled);
		}

		// Tipo prezzo base blocco
		private void prezzoOrarioBloccoTipo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Block price type is part of the block editor, so insert is set as well and
			// saveCurrentBlock writes it.
			insertGlob = true;
			insert = true;
			this.prezzoOrarioBloccoMinArr.Enabled = (((ComboBox)sender).SelectedIndex == 2 && ((ComboBox)sender).Enabled);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard disposal of the designer components container.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(moduliViewInsert));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.bloccoSelPanel = new System.Windows.Forms.Panel();
			this.prezzoOrarioBloccoMinArr = new System.Windows.Forms.NumericUpDown();
			this.prezzoOrarioBloccoTipo = new System.Windows.Forms.ComboBox();
			this.prezzoPostBox = new InfoAsiloComponents.PrezzoBox();
			this.minArrPostBox = new System.Windows.Forms.NumericUpDown();
			this.prezzoPreBox = new InfoAsiloComponents.PrezzoBox();
			this.minArrPreBox = new System.Windows.Forms.NumericUpDown();
			this.prezzoOrarioBlocco = new InfoAsiloComponents.PrezzoBox();
			this.inizioBox = new InfoAsiloComponents.TimeBox();
			this.tollPostLabel = new System.Windows.Forms.Label();
			this.prezzoPostTipo = new System.Windows.Forms.ComboBox();
			this.prezzoPreLabel = new System.Windows.Forms.Label();
			this.tollPreLabel = new System.Windows.Forms.Label();
			this.prezzoPreTipo = new System.Windows.Forms.ComboBox();
			this.prezzoPostLabel = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.fineBox = new InfoAsiloComponents.TimeBox();
			this.label3 = new System.Windows.Forms.Label();
			this.delBloccoLabel = new System.Windows.Forms.Label();
			this.prezzoOrarioBloccoLabel = new System.Windows.Forms.Label();
			this.delBlocco = new System.Windows.Forms.Button();
			this.tollPostBox = new System.Windows.Forms.NumericUpDown();
			this.tollPreBox = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.fascePanel = new System.Windows.Forms.Panel();
			this.prezzoBaseGiornoPanel = new System.Windows.Forms.Panel();
			this.prezzoBaseGiornoMinArr = new System.Windows.Forms.NumericUpDown();
			this.prezzoBaseGiornoLabel = new System.Windows.Forms.Label();
			this.prezzoBaseGiornoTipo = new System.Windows.Forms.ComboBox();
			this.prezzoBaseGiornoBox = new InfoAsiloComponents.PrezzoBox();
			this.addPanel = new System.Windows.Forms.Panel();
			this.fasciaAggiungiBloccoBox = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.aggiungiBloccoButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.aggiungiFasciaButton = new System.Windows.Forms.Button();
			this.fasceUnicheCheckBox = new System.Windows.Forms.CheckBox();
			this.giorniTab = new System.Windows.Forms.TabControl();
			this.lunTab = new System.Windows.Forms.TabPage();
			this.marTab = new System.Windows.Forms.TabPage();
			this.merTab = new System.Windows.Forms.TabPage();
			this.gioTab = new System.Windows.Forms.TabPage();
			this.venTab = new System.Windows.Forms.TabPage();
			this.sabTab = new System.Windows.Forms.TabPage();
			this.domTab = new System.Windows.Forms.TabPage();
			this.zoomFasce = new System.Windows.Forms.TrackBar();
			this.groupBox1.SuspendLayout();
			this.bloccoSelPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.minArrPostBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minArrPreBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tollPostBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tollPreBox)).BeginInit();
			this.addPanel.SuspendLayout();
			this.giorniTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.zoomFasce)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoBaseGiornoMinArr)).BeginInit();
			this.prezzoBaseGiornoPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.prezzoBaseGiornoBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoPostBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoPreBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoOrarioBlocco)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoOrarioBloccoMinArr)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.prezzoBaseGiornoPanel);
			this.groupBox1.Controls.Add(this.bloccoSelPanel);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.fascePanel);
			this.groupBox1.Controls.Add(this.addPanel);
			this.groupBox1.Controls.Add(this.fasceUnicheCheckBox);
			this.groupBox1.Controls.Add(this.giorniTab);
			this.groupBox1.Controls.Add(this.zoomFasce);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(773, 340);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Fasce orarie ";
			// 
			// bloccoSelPanel
			// 
			this.bloccoSelPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bloccoSelPanel.Controls.Add(this.prezzoOrarioBloccoMinArr);
			this.bloccoSelPanel.Controls.Add(this.prezzoOrarioBloccoTipo);
			this.bloccoSelPanel.Controls.Add(this.prezzoPostBox);
			this.bloccoSelPanel.Controls.Add(this.minArrPostBox);
			this.bloccoSelPanel.Controls.Add(this.prezzoPreBox);
			this.bloccoSelPanel.Controls.Add(this.minArrPreBox);
			this.bloccoSelPanel.Controls.Add(this.prezzoOrarioBlocco);
			this.bloccoSelPanel.Controls.Add(this.inizioBox);
			this.bloccoSelPanel.Controls.Add(this.tollPostLabel);
			this.bloccoSelPanel.Controls.Add(this.prezzoPostTipo);
			this.bloccoSelPanel.Controls.Add(this.prezzoPreLabel);
			this.bloccoSelPanel.Controls.Add(this.tollPreLabel);
			this.bloccoSelPanel.Controls.Add(this.prezzoPreTipo);
			this.bloccoSelPanel.Controls.Add(this.prezzoPostLabel);
			this.bloccoSelPanel.Controls.Add(this.label4);
			this.bloccoSelPanel.Controls.Add(this.fineBox);
			this.bloccoSelPanel.Controls.Add(this.label3);
			this.bloccoSelPanel.Controls.Add(this.delBloccoLabel);
			this.bloccoSelPanel.Controls.Add(this.prezzoOrarioBloccoLabel);
			this.bloccoSelPanel.Controls.Add(this.delBlocco);
			this.bloccoSelPanel.Controls.Add(this.tollPostBox);
			this.bloccoSelPanel.Controls.Add(this.tollPreBox);
			this.bloccoSelPanel.Location = new System.Drawing.Point(6, 280);
			this.bloccoSelPanel.Name = "bloccoSelPanel";
			this.bloccoSelPanel.Size = new System.Drawing.Size(761, 55);
			this.bloccoSelPanel.TabIndex = 44;
			// 
			// prezzoOrarioBloccoMinArr
			// 
			this.prezzoOrarioBloccoMinArr.Location = new System.Drawing.Point(356, 5);
			this.prezzoOrarioBloccoMinArr.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.prezzoOrarioBloccoMinArr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.prezzoOrarioBloccoMinArr.Name = "prezzoOrarioBloccoMinArr";
			this.prezzoOrarioBloccoMinArr.Size = new System.Drawing.Size(45, 20);
			this.prezzoOrarioBloccoMinArr.TabIndex = 45;
			this.prezzoOrarioBloccoMinArr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.prezzoOrarioBloccoMinArr.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
			// 
			// prezzoOrarioBloccoTipo
			// 
			this.prezzoOrarioBloccoTipo.DisplayMember = "€/ora";
			this.prezzoOrarioBloccoTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.prezzoOrarioBloccoTipo.FormattingEnabled = true;
			this.prezzoOrarioBloccoTipo.Items.AddRange(new object[] {
            "€/ora",
            "€",
            "€/ogni min."});
			this.prezzoOrarioBloccoTipo.Location = new System.Drawing.Point(270, 4);
			this.prezzoOrarioBloccoTipo.Name = "prezzoOrarioBloccoTipo";
			this.prezzoOrarioBloccoTipo.Size = new System.Drawing.Size(80, 21);
			this.prezzoOrarioBloccoTipo.TabIndex = 44;
			this.prezzoOrarioBloccoTipo.SelectedIndexChanged += new System.EventHandler(this.prezzoOrarioBloccoTipo_SelectedIndexChanged);
			// 
			// prezzoPostBox
			// 
			this.prezzoPostBox.DecimalPlaces = 2;
			this.prezzoPostBox.EnableToolTip_PrezzoIvato = true;
			this.prezzoPostBox.Location = new System.Drawing.Point(411, 31);
			this.prezzoPostBox.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.prezzoPostBox.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
			this.prezzoPostBox.Name = "prezzoPostBox";
			this.prezzoPostBox.Size = new System.Drawing.Size(63, 20);
			this.prezzoPostBox.TabIndex = 7;
			this.prezzoPostBox.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
			// 
			// minArrPostBox
			// 
			this.minArrPostBox.Location = new System.Drawing.Point(564, 31);
			this.minArrPostBox.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.minArrPostBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.minArrPostBox.Name = "minArrPostBox";
			this.minArrPostBox.Size = new System.Drawing.Size(45, 20);
			this.minArrPostBox.TabIndex = 43;
			this.minArrPostBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.minArrPostBox.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
			// 
			// prezzoPreBox
			// 
			this.prezzoPreBox.DecimalPlaces = 2;
			this.prezzoPreBox.EnableToolTip_PrezzoIvato = true;
			this.prezzoPreBox.Location = new System.Drawing.Point(411, 5);
			this.prezzoPreBox.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.prezzoPreBox.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
			this.prezzoPreBox.Name = "prezzoPreBox";
			this.prezzoPreBox.Size = new System.Drawing.Size(63, 20);
			this.prezzoPreBox.TabIndex = 6;
			this.prezzoPreBox.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
			// 
			// minArrPreBox
			// 
			this.minArrPreBox.Location = new System.Drawing.Point(564, 5);
			this.minArrPreBox.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.minArrPreBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.minArrPreBox.Name = "minArrPreBox";
			this.minArrPreBox.Size = new System.Drawing.Size(45, 20);
			this.minArrPreBox.TabIndex = 42;
			this.minArrPreBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.minArrPreBox.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
			// 
			// prezzoOrarioBlocco
			// 
			this.prezzoOrarioBlocco.DecimalPlaces = 2;
			this.prezzoOrarioBlocco.EnableToolTip_PrezzoIvato = true;
			this.prezzoOrarioBlocco.Location = new System.Drawing.Point(201, 5);
			this.prezzoOrarioBlocco.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.prezzoOrarioBlocco.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
			this.prezzoOrarioBlocco.Name = "prezzoOrarioBlocco";
			this.prezzoOrarioBlocco.Size = new System.Drawing.Size(63, 20);
			this.prezzoOrarioBlocco.TabIndex = 5;
			this.prezzoOrarioBlocco.ValueChanged += new System.EventHandler(this.boxes_ValueChanged);
			// 
			// inizioBox
			// 
			this.inizioBox.CustomFormat = " ";
			this.inizioBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.inizioBox.Location = new System.Drawing.Point(78, 4);
			this.inizioBox.Name = "inizioBox";
			this.inizioBox.ReadOnly = false;
			this.inizioBox.ShowUpDown = true;
			this.inizioBox.Size = new System.Drawing.Size(56, 20);
			this.inizioBox.TabIndex = 1;
			this.inizioBox.ValueChanged += new System.EventHandler(this.timeBox_ValueChanged);
			// 
			// tollPostLabel
			// 
			this.tollPostLabel.AutoSize = true;
			this.tollPostLabel.Location = new System.Drawing.Point(155, 33);
			this.tollPostLabel.Name = "tollPostLabel";
			this.tollPostLabel.Size = new System.Drawing.Size(104, 13);
			this.tollPostLabel.TabIndex = 3;
			this.tollPostLabel.Text = "Tolleranza fine (min):";
			this.tollPostLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// prezzoPostTipo
			// 
			this.prezzoPostTipo.DisplayMember = "€/ora";
			this.prezzoPostTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.prezzoPostTipo.FormattingEnabled = true;
			this.prezzoPostTipo.Items.AddRange(new object[] {
            "€/ora",
            "€",
            "€/ogni min."});
			this.prezzoPostTipo.Location = new System.Drawing.Point(479, 30);
			this.prezzoPostTipo.Name = "prezzoPostTipo";
			this.prezzoPostTipo.Size = new System.Drawing.Size(80, 21);
			this.prezzoPostTipo.TabIndex = 41;
			this.prezzoPostTipo.SelectedIndexChanged += new System.EventHandler(this.prezzoPrePostTipo_SelectedIndexChanged);
			// 
			// prezzoPreLabel
			// 
			this.prezzoPreLabel.AutoSize = true;
			this.prezzoPreLabel.Location = new System.Drawing.Point(328, 7);
			this.prezzoPreLabel.Name = "prezzoPreLabel";
			this.prezzoPreLabel.Size = new System.Drawing.Size(82, 13);
			this.prezzoPreLabel.TabIndex = 4;
			this.prezzoPreLabel.Text = "Prezzo anticipo:";
			this.prezzoPreLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tollPreLabel
			// 
			this.tollPreLabel.AutoSize = true;
			this.tollPreLabel.Location = new System.Drawing.Point(153, 7);
			this.tollPreLabel.Name = "tollPreLabel";
			this.tollPreLabel.Size = new System.Drawing.Size(110, 13);
			this.tollPreLabel.TabIndex = 2;
			this.tollPreLabel.Text = "Tolleranza inizio (min):";
			// 
			// prezzoPreTipo
			// 
			this.prezzoPreTipo.DisplayMember = "€/ora";
			this.prezzoPreTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.prezzoPreTipo.FormattingEnabled = true;
			this.prezzoPreTipo.Items.AddRange(new object[] {
            "€/ora",
            "€",
            "€/ogni min."});
			this.prezzoPreTipo.Location = new System.Drawing.Point(479, 4);
			this.prezzoPreTipo.Name = "prezzoPreTipo";
			this.prezzoPreTipo.Size = new System.Drawing.Size(80, 21);
			this.prezzoPreTipo.TabIndex = 40;
			this.prezzoPreTipo.SelectedIndexChanged += new System.EventHandler(this.prezzoPrePostTipo_SelectedIndexChanged);
			// 
			// prezzoPostLabel
			// 
			this.prezzoPostLabel.AutoSize = true;
			this.prezzoPostLabel.Location = new System.Drawing.Point(336, 33);
			this.prezzoPostLabel.Name = "prezzoPostLabel";
			this.prezzoPostLabel.Size = new System.Drawing.Size(74, 13);
			this.prezzoPostLabel.TabIndex = 5;
			this.prezzoPostLabel.Text = "Prezzo ritardo:";
			this.prezzoPostLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 33);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Orario fine:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// fineBox
			// 
			this.fineBox.CustomFormat = " ";
			this.fineBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.fineBox.Location = new System.Drawing.Point(78, 30);
			this.fineBox.Name = "fineBox";
			this.fineBox.ReadOnly = false;
			this.fineBox.ShowUpDown = true;
			this.fineBox.Size = new System.Drawing.Size(56, 20);
			this.fineBox.TabIndex = 2;
			this.fineBox.ValueChanged += new System.EventHandler(this.timeBox_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Orario inizio:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// delBloccoLabel
			// 
			this.delBloccoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.delBloccoLabel.AutoSize = true;
			this.delBloccoLabel.ForeColor = System.Drawing.Color.DimGray;
			this.delBloccoLabel.Location = new System.Drawing.Point(676, 33);
			this.delBloccoLabel.Name = "delBloccoLabel";
			this.delBloccoLabel.Size = new System.Drawing.Size(75, 13);
			this.delBloccoLabel.TabIndex = 39;
			this.delBloccoLabel.Text = "Elimina blocco";
			this.delBloccoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// prezzoOrarioBloccoLabel
			// 
			this.prezzoOrarioBloccoLabel.AutoSize = true;
			this.prezzoOrarioBloccoLabel.Location = new System.Drawing.Point(153, 7);
			this.prezzoOrarioBloccoLabel.Name = "prezzoOrarioBloccoLabel";
			this.prezzoOrarioBloccoLabel.Size = new System.Drawing.Size(42, 13);
			this.prezzoOrarioBloccoLabel.TabIndex = 34;
			this.prezzoOrarioBloccoLabel.Text = "Prezzo:";
			this.prezzoOrarioBloccoLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// delBlocco
			// 
			this.delBlocco.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.delBlocco.AutoSize = true;
			this.delBlocco.Image = global::InfoAsiloComponents.Properties.Resources.Meno_smallp;
			this.delBlocco.Location = new System.Drawing.Point(648, 28);
			this.delBlocco.Name = "delBlocco";
			this.delBlocco.Size = new System.Drawing.Size(22, 22);
			this.delBlocco.TabIndex = 10;
			this.delBlocco.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.delBlocco.UseVisualStyleBackColor = true;
			this.delBlocco.Click += new System.EventHandler(this.delBlocco_Click);
			// 
			// tollPostBox
			// 
			this.tollPostBox.Location = new System.Drawing.Point(263, 31);
			this.tollPostBox.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.tollPostBox.Name = "tollPostBox";
			this.tollPostBox.Size = new System.Drawing.Size(45, 20);
			this.tollPostBox.TabIndex = 4;
			this.tollPostBox.ValueChanged += new System.EventHandler(this.prePost_ValueChanged);
			// 
			// tollPreBox
			// 
			this.tollPreBox.Location = new System.Drawing.Point(263, 5);
			this.tollPreBox.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.tollPreBox.Name = "tollPreBox";
			this.tollPreBox.Size = new System.Drawing.Size(45, 20);
			this.tollPreBox.TabIndex = 3;
			this.tollPreBox.ValueChanged += new System.EventHandler(this.prePost_ValueChanged);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(10, 263);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(118, 13);
			this.label5.TabIndex = 43;
			this.label5.Text = "Blocco selezionato:";
			// 
			// fascePanel
			// 
			this.fascePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fascePanel.AutoScroll = true;
			this.fascePanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.fascePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fascePanel.Location = new System.Drawing.Point(16, 35);
			this.fascePanel.Margin = new System.Windows.Forms.Padding(13);
			this.fascePanel.Name = "fascePanel";
			this.fascePanel.Size = new System.Drawing.Size(741, 186);
			this.fascePanel.TabIndex = 0;
			// 
			// prezzoBaseGiornoPanel
			// 
			this.prezzoBaseGiornoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.prezzoBaseGiornoPanel.Controls.Add(this.prezzoBaseGiornoMinArr);
			this.prezzoBaseGiornoPanel.Controls.Add(this.prezzoBaseGiornoLabel);
			this.prezzoBaseGiornoPanel.Controls.Add(this.prezzoBaseGiornoTipo);
			this.prezzoBaseGiornoPanel.Controls.Add(this.prezzoBaseGiornoBox);
			this.prezzoBaseGiornoPanel.Location = new System.Drawing.Point(417, 224);
			this.prezzoBaseGiornoPanel.Name = "prezzoBaseGiornoPanel";
			this.prezzoBaseGiornoPanel.Size = new System.Drawing.Size(341, 32);
			this.prezzoBaseGiornoPanel.TabIndex = 47;
			// 
			// prezzoBaseGiornoMinArr
			// 
			this.prezzoBaseGiornoMinArr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.prezzoBaseGiornoMinArr.Location = new System.Drawing.Point(293, 8);
			this.prezzoBaseGiornoMinArr.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.prezzoBaseGiornoMinArr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.prezzoBaseGiornoMinArr.Name = "prezzoBaseGiornoMinArr";
			this.prezzoBaseGiornoMinArr.Size = new System.Drawing.Size(45, 20);
			this.prezzoBaseGiornoMinArr.TabIndex = 46;
			this.prezzoBaseGiornoMinArr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.prezzoBaseGiornoMinArr.ValueChanged += new System.EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			// 
			// prezzoBaseGiornoLabel
			// 
			this.prezzoBaseGiornoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.prezzoBaseGiornoLabel.Location = new System.Drawing.Point(3, 7);
			this.prezzoBaseGiornoLabel.Name = "prezzoBaseGiornoLabel";
			this.prezzoBaseGiornoLabel.Size = new System.Drawing.Size(129, 18);
			this.prezzoBaseGiornoLabel.TabIndex = 32;
			this.prezzoBaseGiornoLabel.Text = "Prezzo base Lunedì:";
			this.prezzoBaseGiornoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// prezzoBaseGiornoTipo
			// 
			this.prezzoBaseGiornoTipo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.prezzoBaseGiornoTipo.DisplayMember = "€/ora";
			this.prezzoBaseGiornoTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.prezzoBaseGiornoTipo.FormattingEnabled = true;
			this.prezzoBaseGiornoTipo.Items.AddRange(new object[] {
            "€/ora",
            "€",
            "€/ogni min."});
			this.prezzoBaseGiornoTipo.Location = new System.Drawing.Point(207, 7);
			this.prezzoBaseGiornoTipo.Name = "prezzoBaseGiornoTipo";
			this.prezzoBaseGiornoTipo.Size = new System.Drawing.Size(80, 21);
			this.prezzoBaseGiornoTipo.TabIndex = 45;
			this.prezzoBaseGiornoTipo.SelectedIndexChanged += new System.EventHandler(this.prezzoBaseGiornoTipo_SelectedIndexChanged);
			// 
			// prezzoBaseGiornoBox
			// 
			this.prezzoBaseGiornoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.prezzoBaseGiornoBox.DecimalPlaces = 2;
			this.prezzoBaseGiornoBox.EnableToolTip_PrezzoIvato = true;
			this.prezzoBaseGiornoBox.Location = new System.Drawing.Point(138, 8);
			this.prezzoBaseGiornoBox.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.prezzoBaseGiornoBox.Name = "prezzoBaseGiorno";
			this.prezzoBaseGiornoBox.Size = new System.Drawing.Size(63, 20);
			this.prezzoBaseGiornoBox.TabIndex = 13;
			this.prezzoBaseGiornoBox.ValueChanged += new System.EventHandler(this.prezzoBaseGiornoBox_ValueChanged);
			// 
			// addPanel
			// 
			this.addPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.addPanel.Controls.Add(this.fasciaAggiungiBloccoBox);
			this.addPanel.Controls.Add(this.label10);
			this.addPanel.Controls.Add(this.aggiungiBloccoButton);
			this.addPanel.Controls.Add(this.label2);
			this.addPanel.Controls.Add(this.aggiungiFasciaButton);
			this.addPanel.Location = new System.Drawing.Point(9, 224);
			this.addPanel.Name = "addPanel";
			this.addPanel.Size = new System.Drawing.Size(407, 32);
			this.addPanel.TabIndex = 34;
			// 
			// fasciaAggiungiBloccoBox
			// 
			this.fasciaAggiungiBloccoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.fasciaAggiungiBloccoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fasciaAggiungiBloccoBox.FormattingEnabled = true;
			this.fasciaAggiungiBloccoBox.Location = new System.Drawing.Point(150, 6);
			this.fasciaAggiungiBloccoBox.Name = "fasciaAggiungiBloccoBox";
			this.fasciaAggiungiBloccoBox.Size = new System.Drawing.Size(75, 21);
			this.fasciaAggiungiBloccoBox.TabIndex = 15;
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.DimGray;
			this.label10.Location = new System.Drawing.Point(231, 10);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(160, 13);
			this.label10.TabIndex = 33;
			this.label10.Text = "Aggiungi blocco in questa fascia";
			// 
			// aggiungiBloccoButton
			// 
			this.aggiungiBloccoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.aggiungiBloccoButton.AutoSize = true;
			this.aggiungiBloccoButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiBloccoButton.Image")));
			this.aggiungiBloccoButton.Location = new System.Drawing.Point(122, 5);
			this.aggiungiBloccoButton.Name = "aggiungiBloccoButton";
			this.aggiungiBloccoButton.Size = new System.Drawing.Size(22, 22);
			this.aggiungiBloccoButton.TabIndex = 16;
			this.aggiungiBloccoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aggiungiBloccoButton.UseVisualStyleBackColor = true;
			this.aggiungiBloccoButton.Click += new System.EventHandler(this.aggiungiBloccoButton_Click);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.DimGray;
			this.label2.Location = new System.Drawing.Point(34, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 13);
			this.label2.TabIndex = 31;
			this.label2.Text = "Aggiungi fascia";
			// 
			// aggiungiFasciaButton
			// 
			this.aggiungiFasciaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.aggiungiFasciaButton.AutoSize = true;
			this.aggiungiFasciaButton.Image = ((System.Drawing.Image)(resources.GetObject("aggiungiFasciaButton.Image")));
			this.aggiungiFasciaButton.Location = new System.Drawing.Point(6, 5);
			this.aggiungiFasciaButton.Name = "aggiungiFasciaButton";
			this.aggiungiFasciaButton.Size = new System.Drawing.Size(22, 22);
			this.aggiungiFasciaButton.TabIndex = 14;
			this.aggiungiFasciaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.aggiungiFasciaButton.UseVisualStyleBackColor = true;
			this.aggiungiFasciaButton.Click += new System.EventHandler(this.aggiungiFasciaButton_Click);
			// 
			// fasceUnicheCheckBox
			// 
			this.fasceUnicheCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fasceUnicheCheckBox.AutoSize = true;
			this.fasceUnicheCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.fasceUnicheCheckBox.Location = new System.Drawing.Point(310, 18);
			this.fasceUnicheCheckBox.Name = "fasceUnicheCheckBox";
			this.fasceUnicheCheckBox.Size = new System.Drawing.Size(142, 17);
			this.fasceUnicheCheckBox.TabIndex = 11;
			this.fasceUnicheCheckBox.Text = "Fasce uniche settimanali";
			this.fasceUnicheCheckBox.UseVisualStyleBackColor = true;
			this.fasceUnicheCheckBox.CheckedChanged += new System.EventHandler(this.fasceUnicheCheckBox_CheckedChanged);
			// 
			// giorniTab
			// 
			this.giorniTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.giorniTab.Controls.Add(this.lunTab);
			this.giorniTab.Controls.Add(this.marTab);
			this.giorniTab.Controls.Add(this.merTab);
			this.giorniTab.Controls.Add(this.gioTab);
			this.giorniTab.Controls.Add(this.venTab);
			this.giorniTab.Controls.Add(this.sabTab);
			this.giorniTab.Controls.Add(this.domTab);
			this.giorniTab.Location = new System.Drawing.Point(458, 17);
			this.giorniTab.Name = "giorniTab";
			this.giorniTab.SelectedIndex = 0;
			this.giorniTab.Size = new System.Drawing.Size(299, 18);
			this.giorniTab.TabIndex = 12;
			this.giorniTab.SelectedIndexChanged += new System.EventHandler(this.giorniTab_SelectedIndexChanged);
			// 
			// lunTab
			// 
			this.lunTab.Location = new System.Drawing.Point(4, 22);
			this.lunTab.Name = "lunTab";
			this.lunTab.Padding = new System.Windows.Forms.Padding(3);
			this.lunTab.Size = new System.Drawing.Size(291, 0);
			this.lunTab.TabIndex = 1;
			this.lunTab.Text = "Lun";
			this.lunTab.UseVisualStyleBackColor = true;
			// 
			// marTab
			// 
			this.marTab.Location = new System.Drawing.Point(4, 22);
			this.marTab.Name = "marTab";
			this.marTab.Size = new System.Drawing.Size(291, 0);
			this.marTab.TabIndex = 2;
			this.marTab.Text = "Mar";
			this.marTab.UseVisualStyleBackColor = true;
			// 
			// merTab
			// 
			this.merTab.Location = new System.Drawing.Point(4, 22);
			this.merTab.Name = "merTab";
			this.merTab.Size = new System.Drawing.Size(291, 0);
			this.merTab.TabIndex = 3;
			this.merTab.Text = "Mer";
			this.merTab.UseVisualStyleBackColor = true;
			// 
			// gioTab
			// 
			this.gioTab.Location = new System.Drawing.Point(4, 22);
			this.gioTab.Name = "gioTab";
			this.gioTab.Size = new System.Drawing.Size(291, 0);
			this.gioTab.TabIndex = 4;
			this.gioTab.Text = "Gio";
			this.gioTab.UseVisualStyleBackColor = true;
			// 
			// venTab
			// 
			this.venTab.Location = new System.Drawing.Point(4, 22);
			this.venTab.Name = "venTab";
			this.venTab.Size = new System.Drawing.Size(291, 0);
			this.venTab.TabIndex = 5;
			this.venTab.Text = "Ven";
			this.venTab.UseVisualStyleBackColor = true;
			// 
			// sabTab
			// 
			this.sabTab.Location = new System.Drawing.Point(4, 22);
			this.sabTab.Name = "sabTab";
			this.sabTab.Size = new System.Drawing.Size(291, 0);
			this.sabTab.TabIndex = 6;
			this.sabTab.Text = "Sab";
			this.sabTab.UseVisualStyleBackColor = true;
			// 
			// domTab
			// 
			this.domTab.Location = new System.Drawing.Point(4, 22);
			this.domTab.Name = "domTab";
			this.domTab.Size = new System.Drawing.Size(291, 0);
			this.domTab.TabIndex = 7;
			this.domTab.Text = "Dom";
			this.domTab.UseVisualStyleBackColor = true;
			// 
			// zoomFasce
			// 
			this.zoomFasce.AutoSize = false;
			this.zoomFasce.Location = new System.Drawing.Point(15, 17);
			this.zoomFasce.Minimum = 1;
			this.zoomFasce.Name = "zoomFasce";
			this.zoomFasce.Size = new System.Drawing.Size(113, 18);
			this.zoomFasce.TabIndex = 17;
			this.zoomFasce.TickStyle = System.Windows.Forms.TickStyle.None;
			this.zoomFasce.Value = 1;
			this.zoomFasce.Visible = false;
			this.zoomFasce.ValueChanged += new System.EventHandler(this.zoomFasce_ValueChanged);
			// 
			// moduliViewInsert
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "moduliViewInsert";
			this.Size = new System.Drawing.Size(779, 346);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.bloccoSelPanel.ResumeLayout(false);
			this.bloccoSelPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.minArrPostBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minArrPreBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tollPostBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tollPreBox)).EndInit();
			this.addPanel.ResumeLayout(false);
			this.addPanel.PerformLayout();
			this.giorniTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.zoomFasce)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoBaseGiornoMinArr)).EndInit();
			this.prezzoBaseGiornoPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.prezzoBaseGiornoBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoPostBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoPreBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoOrarioBlocco)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prezzoOrarioBloccoMinArr)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
