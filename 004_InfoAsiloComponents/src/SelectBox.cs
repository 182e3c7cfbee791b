/*
 * Shows a drop-down of filter choices in which each SelectBoxItem holds either database IDs or a
 * date range, with a first 'Non specificato' entry and, in most lists, a last advanced entry that
 * opens a dialog. The type, preload flag, period count and multi-selection flag are set first;
 * setDatabase then fills the initial list through caricaListaIniziale, which runs one loader per
 * kind of list. When the user commits the advanced entry, OnSelectionChangeCommitted puts back the
 * earlier choice and opens either a selection window built by name through reflection or
 * SelectPeriodo. The result comes back through selezionaOAggiungiItem, which selects a matching
 * item or inserts a new one just above the final entry. itemPrecedente carries the last committed
 * item between these steps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using InfoNido;
using System.Reflection;
using System.Data;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;

namespace InfoAsiloComponents
{
    /// <summary>
    /// ComboBox speciale per la scelta di qualunque tipo di selezione, che sia essa una selezione di persona o del periodo.
    /// </summary>
    public class SelectBox : ComboBox
    {
        /// <summary>
        /// Database in cui i dati verranno selezionati
        /// </summary>
        private InfoNidoDB database;

        /// <summary>
        /// Tipo della selezione che verrà presentata con il SelectBox
        /// </summary>
        private TipoSelect tipo;

        /// <summary>
        /// Indica se la lista di selezione iniziale dovrà essere caricata automaticamente
        /// </summary>
        private bool caricaListaDefault;

        /// <summary>
        /// Indica se è abilitata la selezione di più valori
        /// </summary>
        private bool selezioneMultipla;

        /// <summary>
        /// Ultima selezione eseguita dall'utente
        /// </summary>
        private SelectBoxItem itemPrecedente;

        /// <summary>
        /// Definisce quante scelte verranno visualizzate in aggiunta alla lista iniziale
        /// </summary>
        private int lunghezzaListaDefaultPeriodo;

        /// <summary>
        /// Tool Tip da visualizzare quando il mouse rimane fermo per un tempo abbastanza lungo
        /// </summary>
        private ToolTip tip = new ToolTip();

        /// <summary>
        /// Gates the hover tooltip in OnMouseHover; it starts true.
        /// </summary>
        private bool enableToolTip = true;

        /// <summary>
        /// DropDownList limits the values to the loaded items. The shared tooltip is configured
        /// once here and shown by OnMouseHover for items whose full name differs from the short
        /// one.
        /// </summary>
        public SelectBox() {
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            tip.IsBalloon               = false;
            tip.AutomaticDelay          = 1000;
            tip.ReshowDelay             = 500;
            tip.ShowAlways              = true;
            tip.ToolTipIcon             = ToolTipIcon.None;
            tip.UseAnimation            = false;
            tip.UseFading               = false;
        }

        /// <summary>
        /// Tipo della selezione che verrà presentata con il SelectBox
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Tipo selezione")]
        public TipoSelect TipoSelezione {
            get { return tipo; }
            set { tipo = value; }
        }

        /// <summary>
        /// Indica se la lista di selezione iniziale dovrà essere caricata automaticamente
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Carica lista iniziale")]
        [System.ComponentModel.Category("Behavior")]
        public bool ListaIniziale {
            get { return caricaListaDefault; }
            set { caricaListaDefault = value; }
        }

        /// <summary>
        /// Definisce quante scelte verranno visualizzate in aggiunta alla lista iniziale
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Lunghezza lista iniziale periodo")]
        [System.ComponentModel.Category("Behavior")]
        public int ListaIniziale_LunghezzaPeriodi {
            // Read only by caricaAnniAccademici and caricaAnniSolari as the number of yearly
            // entries. Zero or a negative value adds no yearly entry and no catch-all 'earlier'
            // entry, which leaves just 'Non specificato' and 'Scegli periodo...'.
            get { return lunghezzaListaDefaultPeriodo; }
            set { lunghezzaListaDefaultPeriodo = value; }
        }

        /// <summary>
        /// Indica se è abilitata la selezione di più valori
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Selezione multipla")]
        [System.ComponentModel.Category("Behavior")]
        public bool SelezioneMultipla {
            // Read only when the selection window is built by reflection, where true makes it call
            // setMultipleSelection on that window.
            get { return selezioneMultipla; }
            set { selezioneMultipla = value; }
        }

        /// <summary>
        /// The initial list is loaded here only if ListaIniziale is already true, so TipoSelezione,
        /// ListaIniziale and ListaIniziale_LunghezzaPeriodi must be set before this call. Every
        /// loader that queries data or reads the forced time needs this database.
        /// </summary>
        public void setDatabase(InfoNidoDB db) {
            database = db;
            if (caricaListaDefault)
                caricaListaIniziale();
        }

        /// <summary>
        /// Wraps a single ID and name into one-element arrays; a null ID returns with the list and
        /// selection unchanged.
        /// </summary>
        public void selezionaOAggiungiItem(String ID, String nome) {
            if (ID == null)
                return;
            String[] s = { ID };
            selezionaOAggiungiItem(s, new String[] { nome });
        }

        /// <summary>
        /// A null ID returns with nothing changed. nomi must not be null when a new item is built,
        /// because that constructor reads its Length.
        /// </summary>
        public void selezionaOAggiungiItem(String[] ID, String[] nomi) {
            if (ID == null)
                return;

            // Reuses an existing item with the same ID sequence instead of adding a duplicate.
            int pos = this.indexOf(ID);
            if (pos != -1) {
                // Setting SelectedIndex in code raises SelectedIndexChanged but not
                // SelectionChangeCommitted, so the dialog handler is not re-entered.
                this.SelectedIndex = pos;
                return;
            }

            // Inserts just above the last item, which the loaders leave as the advanced entry, so
            // the list must not be empty. With [Non specificato, A, Seleziona...] Count is 3: the
            // new item goes to index 2, Count becomes 4, and Count - 2 selects it.
            Items.Insert(Items.Count - 1, new SelectBoxItem(nomi, ID));
            this.SelectedIndex = Items.Count - 2;
        }

        /// <summary>
        /// Uses the same select-or-insert rule as the ID version, keyed on the exact pair of start
        /// and end dates. The period lists also end with an advanced entry, so a new range lands
        /// above 'Scegli periodo...'.
        /// </summary>
        public void selezionaOAggiungiItem(DateTime dataInizio, DateTime dataFine, String nome) {
            int pos = indexOf(dataInizio, dataFine);
            if (pos != -1) {
                this.SelectedIndex = pos;
                return;
            }

            Items.Insert(Items.Count - 1, new SelectBoxItem(nome, dataInizio, dataFine));
            this.SelectedIndex = Items.Count - 2;
        }

        /// <summary>
        /// Compares ID arrays by joining them with commas, so order counts: {"3","7"} matches an
        /// item holding {"3","7"} but not one holding {"7","3"}. Items without IDs, such as 'Non
        /// specificato', are skipped, and every item must be a SelectBoxItem for the casts to
        /// succeed.
        /// </summary>
        public int indexOf(String[] ID) {
            if (Items == null || ID == null)
                return -1;
            for (int i=0; i<Items.Count;i++)
                if (((SelectBoxItem)Items[i]).ID != null && String.Join(",", ((SelectBoxItem)Items[i]).ID) == String.Join(",", ID))
                    return i;
            return -1;
        }

        /// <summary>
        /// Both bounds must match exactly. Items built without dates carry DateTime.MinValue and
        /// DateTime.MaxValue, so a query for that pair finds the first such item, usually 'Non
        /// specificato' at index 0.
        /// </summary>
        public int indexOf(DateTime dataInizio, DateTime dataFine) {
            for (int i=0; i<Items.Count;i++)
                if (((SelectBoxItem)Items[i]).dataInizio == dataInizio && ((SelectBoxItem)Items[i]).dataFine == dataFine)
                    return i;
            return -1;
        }

        /// <summary>
        /// Carica la lista iniziale della selezione
        /// </summary>
        public void caricaListaIniziale() {
            // Each loader clears and rebuilds Items and selects index 0. TipoSelect.Nessuno
            // matches no branch and leaves Items as they are.
            if (tipo == TipoSelect.AnnoAccademico)
                caricaAnniAccademici();
            else if (tipo == TipoSelect.AnnoSolare)
                caricaAnniSolari();
            else if (tipo == TipoSelect.Modulo)
                caricaModuli();
            else if (tipo == TipoSelect.Servizio)
                caricaServizi();
            else if (tipo == TipoSelect.Sezione)
                caricaSezioni();
            else if (tipo == TipoSelect.Adulto || tipo == TipoSelect.Bambino || tipo == TipoSelect.ClienteFornitore || tipo == TipoSelect.Cliente || tipo == TipoSelect.Fornitore || tipo == TipoSelect.Pediatra)
                caricaPersona();
            else if (tipo == TipoSelect.ConsensoFoto)
                caricaConsensoFoto();
            else if (tipo == TipoSelect.Bannato)
                caricaBannato();
            else if (tipo == TipoSelect.TipoAdulto)
                caricaTipoAdulto();
        }

        /// <summary>
        /// Carica la lista iniziale dei servizi
        /// </summary>
        private void caricaServizi() {
            // Builds [Non specificato, one item per service row, Seleziona...]. The final
            // true-flagged entry is the one OnSelectionChangeCommitted reacts to, and the insert
            // methods keep it last.
            this.Items.Clear();

            this.Items.Add(new SelectBoxItem("Non specificato", false));

            // Lists only rows whose obsoleto is '0' and whose asilo matches, sorted by name;
            // DISTINCT drops repeated name and ID pairs.
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT s.nome, s.ID FROM servizi AS s " +
                                                    SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID") +
                                                    "WHERE s.obsoleto='0' AND s.asilo=?asilo" + SediUtils.queryCondition(true, false) + "ORDER BY s.nome ASC");

            // The asilo parameter is 'Nido' when checkVersion returns any of the three listed
            // versions and 'Materna' otherwise. The same test recurs in the other loaders and in
            // some labels.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW)
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            else
                cmd.Parameters.AddWithValue("?asilo", "Materna");

            // Each row becomes an item whose single ID is the row's ID as text.
            foreach (DataRow row in database.getResult(cmd).dataTable.Rows)
                this.Items.Add(new SelectBoxItem(row["nome"].ToString(), row["ID"].ToString()));

            this.Items.Add(new SelectBoxItem("Seleziona...", true));
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// Carica la lista iniziale dei moduli
        /// </summary>
        private void caricaModuli() {
            // Builds the same shape as caricaServizi, using the moduli table.
            this.Items.Clear();

            this.Items.Add(new SelectBoxItem("Non specificato", false));

            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT m.nome, m.ID FROM moduli AS m " +
                                                    SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID") +
                                                    "WHERE m.obsoleto='0' AND m.asilo=?asilo" + SediUtils.queryCondition(true, false) + "ORDER BY m.nome ASC");

            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW)
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            else
                cmd.Parameters.AddWithValue("?asilo", "Materna");

            foreach (DataRow row in database.getResult(cmd).dataTable.Rows)
                this.Items.Add(new SelectBoxItem(row["nome"].ToString(), row["ID"].ToString()));

            this.Items.Add(new SelectBoxItem("Seleziona...", true));
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// Carica la lista iniziale delle sezioni
        /// </summary>
        private void caricaSezioni() {
            this.Items.Clear();

            // Only the wording of the first entry depends on the version test; both forms are
            // non-advanced and have no ID.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW)
                this.Items.Add(new SelectBoxItem("Non specificato", false));
            else
                this.Items.Add(new SelectBoxItem("Non specificata", false));

            // Unlike services and modules, sections have no obsoleto filter. A section is listed
            // only while the current database date lies between its dataInizio and dataFine, both
            // inclusive.
            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT s.nome, s.ID FROM sezioni AS s " + 
                                                    SediUtils.queryJoin(SediBoxUtils.TipoTabella.Sezioni, "s.ID") +
                                                    "WHERE s.asilo=?asilo AND s.dataFine>=CURRENT_DATE AND CURRENT_DATE>=s.dataInizio " +
                                                    SediUtils.queryCondition(true, false) +
                                                    "ORDER BY s.nome ASC");

            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW)
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            else
                cmd.Parameters.AddWithValue("?asilo", "Materna");

            foreach (DataRow row in database.getResult(cmd).dataTable.Rows)
                this.Items.Add(new SelectBoxItem(row["nome"].ToString(), row["ID"].ToString()));

            this.Items.Add(new SelectBoxItem("Seleziona...", true));
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// Carica la lista iniziale degli anni accademici
        /// </summary>
        private void caricaAnniAccademici() {
            this.Items.Clear();
            // The first entry spans DateTime.MinValue to DateTime.MaxValue, the same range that
            // ID-based items get, so it stands for no date limit.
            this.Items.Add(new SelectBoxItem("Non specificato", DateTime.MinValue, DateTime.MaxValue));

            int n = lunghezzaListaDefaultPeriodo;
            DateTime time = database.getCurrentForcedTime();
            // School years start on 1 September, so before September the current one began in the
            // previous calendar year. With the forced time in March of year Y, inizio is 1
            // September of Y-1; in October of Y it is 1 September of Y.
            DateTime inizio = new DateTime(time.Month < 9 ? time.Year - 1: time.Year, 9, 1);
            for (int i=0; i<n; i++) {
                // The label takes the start year plus the last two digits of the next year, so
                // start year 2019 gives 'a.s. 2019/20'. The range ends on the day before the next
                // start, 31 August of the following year.
                this.Items.Add(new SelectBoxItem("a.s. " + inizio.Year.ToString("0000") + "/" + ((inizio.Year + 1) % 100).ToString("00"), 
                                                                                                inizio, 
                                                                                                inizio.AddYears(1).AddDays(-1)));
                // Steps back one year per entry, newest first. After the loop, inizio is one year
                // before the oldest listed start.
                inizio = inizio.AddYears(-1);
            }

            // The catch-all covers everything up to the day before the oldest listed year starts.
            // With Y-1 as the newest start and n = 3, the oldest listed start is 1 September of
            // Y-3 and inizio ends at Y-4, so this entry ends on 31 August of Y-3.
            if (n > 0)
                this.Items.Add(new SelectBoxItem("a.s. precedenti", DateTime.MinValue, inizio.AddYears(1).AddDays(-1)));
            // 'Scegli periodo...' is the advanced entry that opens SelectPeriodo.
            this.Items.Add(new SelectBoxItem("Scegli periodo...", true));
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// Carica la lista iniziale degli anni solari
        /// </summary>
        private void caricaAnniSolari() {
            this.Items.Clear();
            this.Items.Add(new SelectBoxItem("Non specificato", DateTime.MinValue, DateTime.MaxValue));

            int n = lunghezzaListaDefaultPeriodo;
            // Years come from the database's forced time rather than the local clock, as in the
            // academic-year loader.
            int anno = database.getCurrentForcedTime().Year;
            for (int i=0; i<n; i++) {
                // With current year Y and n = 2, the list gets 'Y' and 'Y-1', each running from 1
                // January to 31 December, and anno ends at Y-2.
                this.Items.Add(new SelectBoxItem(anno.ToString("0000"), new DateTime(anno, 1, 1), new DateTime(anno, 12, 31)));
                anno--;
            }

            if (n > 0)
                this.Items.Add(new SelectBoxItem("Prima del " + (anno + 1).ToString("0000"), DateTime.MinValue, new DateTime(anno, 12, 31)));
            this.Items.Add(new SelectBoxItem("Scegli periodo...", true));
            SelectedIndex = 0;
        }

        /// <summary>
        /// Person lists load nothing from the database: they hold only 'Non specificato' and a
        /// type-specific advanced entry. People are chosen in the reflected selection window and
        /// then inserted between these two entries.
        /// </summary>
        private void caricaPersona() {
            this.Items.Clear();
            this.Items.Add(new SelectBoxItem("Non specificato", false));

            if (tipo == TipoSelect.Adulto)
                Items.Add(new SelectBoxItem("Seleziona adulto...", true));
            else if (tipo == TipoSelect.Bambino)
                Items.Add(new SelectBoxItem("Seleziona bambino...", true));
            else if (tipo == TipoSelect.ClienteFornitore)
                Items.Add(new SelectBoxItem("Seleziona cliente/fornitore...", true));
            else if (tipo == TipoSelect.Cliente)
                Items.Add(new SelectBoxItem("Seleziona cliente...", true));
            else if (tipo == TipoSelect.Fornitore)
                Items.Add(new SelectBoxItem("Seleziona fornitore...", true));
            else if (tipo == TipoSelect.Pediatra)
                Items.Add(new SelectBoxItem("Seleziona pediatra...", true));

            this.SelectedIndex = 0;
        }

        private void caricaConsensoFoto() {
            this.Items.Clear();
            // These fixed lists have no advanced entry at the end, so the dialog path in
            // OnSelectionChangeCommitted never starts from them.
            this.Items.Add(new SelectBoxItem("Non specificato", false));
            // Each ID carries its own single quotes, so whatever reads ID gets the quoted text
            // rather than a bare digit.
            this.Items.Add(new SelectBoxItem("Sì", "'1'"));
            this.Items.Add(new SelectBoxItem("No", "'0'"));
            this.SelectedIndex = 0;
        }

        private void caricaBannato() {
            this.Items.Clear();
            this.Items.Add(new SelectBoxItem("Non specificato", false));
            this.Items.Add(new SelectBoxItem("Sì", "'1'"));
            this.Items.Add(new SelectBoxItem("No", "'0'"));
            this.SelectedIndex = 0;
        }

        private void caricaTipoAdulto() {
            this.Items.Clear();
            this.Items.Add(new SelectBoxItem("Non specificato", false));
            this.Items.Add(new SelectBoxItem("Accompagnatore", "'Accompagnatore'"));
            // 'Personale' holds two IDs, so choosing it stands for both values at once. Its label
            // stays 'Personale' because this constructor does not build the 'N voci' form.
            this.Items.Add(new SelectBoxItem("Personale", new string[] { "'Personale'", "'Educatore'" }));
            // The 'Educatore' ID is the same in both branches; only the visible label changes with
            // the version test.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ||
                SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU ||
                SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW)
                this.Items.Add(new SelectBoxItem("Educatore", "'Educatore'"));
            else
                this.Items.Add(new SelectBoxItem("Insegnante", "'Educatore'"));
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// Esegue le azioni del SelectBox quando un tasto della tastiera viene premuto
        /// </summary>
        /// <param name="e">Informazioni sul tasto premuto</param>
        protected override void OnKeyDown(KeyEventArgs e) {
            // Suppressing the key press keeps it from reaching the underlying combo box. The
            // keyboard therefore does not change the selection, and choices go through the mouse
            // and OnSelectionChangeCommitted.
            e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Esegue le azioni del SelectBox quando il mouse rimane fermo per un po' di tempo
        /// </summary>
        /// <param name="e">Informazioni sull'evento</param>
        protected override void OnMouseHover(EventArgs e) {
            base.OnMouseHover(e);

            // Clears any tooltip still showing before deciding whether to show a new one. A new
            // one is shown for 4000 ms only when enableToolTip is true and the selected item
            // returns tooltip text.
            tip.RemoveAll();
            if (SelectedItem != null) {
                SelectBoxItem item = (SelectBoxItem)this.SelectedItem;
                if (enableToolTip && item != null && item.GetToolTipText() != null)
                    tip.Show(item.GetToolTipText(), this, 4000);
            }
        }

        /// <summary>
        /// Esegue le azioni del SelectBox quando l'elemento selezionato cambia di valore
        /// </summary>
        /// <param name="e">Informazioni sull'evento</param>
        protected override void OnSelectionChangeCommitted(EventArgs e) {
            // The cast has no type check, so every item must be a SelectBoxItem. The advanced
            // entry is never left selected: the last committed item, or index 0 if there is none,
            // is put back before any dialog opens, so cancelling keeps the earlier choice.
            if (((SelectBoxItem)this.SelectedItem).selezioneAvanzata) {
                if (itemPrecedente != null)
                    this.SelectedItem = itemPrecedente;
                else
                    this.SelectedIndex = 0;

                // With type Nessuno the method returns here, before itemPrecedente is updated and
                // before the base event is raised.
                if (this.tipo == TipoSelect.Nessuno)
                    return;

                // A wait form stays up while the dialog is prepared and is closed before each
                // modal dialog is shown.
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                // finestra di selezione
                if (tipo == TipoSelect.Servizio || tipo == TipoSelect.Modulo || tipo == TipoSelect.Sezione || tipo == TipoSelect.Adulto || tipo == TipoSelect.Bambino || tipo == TipoSelect.ClienteFornitore || tipo == TipoSelect.Cliente || tipo == TipoSelect.Fornitore || tipo == TipoSelect.Pediatra) {

                    // Cliente, Fornitore and ClienteFornitore share one window class and are told
                    // apart through setFilter_SelectBox.
                    String nomeClasse = null;
                    if (tipo == TipoSelect.Servizio)
                        nomeClasse = "ServiziSelect";
                    else if (tipo == TipoSelect.Modulo)
                        nomeClasse = "ModuliSelect";
                    else if (tipo == TipoSelect.Sezione)
                        nomeClasse = "SezioniSelect";
                    else if (tipo == TipoSelect.Adulto)
                        nomeClasse = "AdultiSelect";
                    else if (tipo == TipoSelect.Bambino)
                        nomeClasse = "BambiniSelect";
                    else if (tipo == TipoSelect.ClienteFornitore || tipo == TipoSelect.Cliente || tipo == TipoSelect.Fornitore)
                        nomeClasse = "ClientiFornitoriSelect";
                    else if (tipo == TipoSelect.Pediatra)
                        nomeClasse = "PediatriSelect";

                    if (nomeClasse != null) {
                        String nomeNamespace = "InfoNido_Admin";
                        String nomeAssembly = SoftwareUtils.getNameVersion();

                        // The type is looked up by name at run time in the assembly named by
                        // SoftwareUtils.getNameVersion. The class must expose setDatabase,
                        // setMultipleSelection, setFilter_SelectBox, a parameterless ShowDialog
                        // and a selezionaId event.
                        Type t = Type.GetType(nomeNamespace + "." + nomeClasse + "," + nomeAssembly);
                        MethodInfo m = t.GetMethod("setDatabase");
                        MethodInfo m2 = t.GetMethod("setMultipleSelection");
                        MethodInfo m3 = t.GetMethod("setFilter_SelectBox");
                        MethodInfo m4 = t.GetMethod("ShowDialog", new Type[] { });
                        EventInfo e1 = t.GetEvent("selezionaId");
                        // The calls follow a fixed order: database first, then the optional filter
                        // and multi-selection mode, then the event handler, all before the dialog
                        // opens.
                        Object o = Activator.CreateInstance(t);
                        m.Invoke(o, new Object[] { database });
                        if (tipo == TipoSelect.ClienteFornitore || tipo == TipoSelect.Cliente || tipo == TipoSelect.Fornitore)
                            m3.Invoke(o, new Object[] { tipo });
                        if (selezioneMultipla)
                            m2.Invoke(o, null);
                        // select_selezionaId runs while the modal dialog is open: it selects or
                        // inserts the chosen item and closes the window. When ShowDialog returns,
                        // SelectedItem already holds the new choice.
                        e1.AddEventHandler(o, new EventHandler(select_selezionaId));
                        attesa.Close();
                        // The empty type array picks the parameterless ShowDialog overload.
                        m4.Invoke(o, null);
                    } else {
                        attesa.Close();
                    }
                // selezione del periodo
                } else if (tipo == TipoSelect.AnnoSolare || tipo == TipoSelect.AnnoAccademico) {
                    SelectPeriodo sp = new SelectPeriodo();
                    // Both bounds default to the current local time when no earlier range is
                    // found.
                    SelectPeriodoInOutParam inout = new SelectPeriodoInOutParam(DateTime.Now, DateTime.Now);
                    // Seeds the dialog with the previous choice when either of its bounds is a
                    // real date. This ignores 'Non specificato', whose bounds are MinValue and
                    // MaxValue.
                    if (itemPrecedente != null && ((itemPrecedente.dataInizio != DateTime.MinValue && itemPrecedente.dataInizio != DateTime.MaxValue) || (itemPrecedente.dataFine != DateTime.MinValue && itemPrecedente.dataFine != DateTime.MaxValue))) {
                        inout.dataInizio = itemPrecedente.dataInizio;
                        inout.dataFine = itemPrecedente.dataFine;
                    } else {
                        // Falls back to the first non-advanced item whose two bounds are both real
                        // dates. In the loaders that is the newest year, because 'a.s. precedenti'
                        // and 'Prima del' start at MinValue.
                        foreach (Object o in Items) {
                            if (!((SelectBoxItem)o).selezioneAvanzata && ((SelectBoxItem)o).dataInizio != DateTime.MinValue && ((SelectBoxItem)o).dataInizio != DateTime.MaxValue && ((SelectBoxItem)o).dataFine != DateTime.MinValue && ((SelectBoxItem)o).dataFine != DateTime.MaxValue) {
                                inout.dataInizio = ((SelectBoxItem)o).dataInizio;
                                inout.dataFine = ((SelectBoxItem)o).dataFine;
                                break;
                            }
                        }
                    }
                    sp.setInOutParam(inout);
                    attesa.Close();
                    sp.ShowDialog();
                    // Results are read back from inout after the dialog closes. Unless cancelled,
                    // the range is selected if it is already listed, or added above 'Scegli
                    // periodo...' with both dates as dd/MM/yy joined by ' - '.
                    if (!inout.cancel) {
                        selezionaOAggiungiItem(inout.dataInizio, inout.dataFine, inout.dataInizio.ToString("dd/MM/yy") + " - " +
                                                                      inout.dataFine.ToString("dd/MM/yy"));
                    }
                }
            }
            // Records whatever is selected now, either the restored item or the one added by a
            // dialog, as the choice to put back the next time the advanced entry is picked.
            itemPrecedente = (SelectBoxItem)SelectedItem;

            base.OnSelectionChangeCommitted(e);
        }

        /// <summary>
        /// Eseguito quando viene selezionato l'id dell'elemento selezionato nella schermata popup
        /// </summary>
        /// <param name="sender">Oggetto che ha inviato l'evento</param>
        /// <param name="e">Informazioni sull'evento</param>
        void select_selezionaId(object sender, EventArgs e) {
            // Expects a SelectEventArgs carrying ids and names, as its multi-value constructor
            // sets them. A null ids array leaves the list unchanged, and the window is closed
            // either way.
            SelectEventArgs sea = (SelectEventArgs)e;
            
            selezionaOAggiungiItem(sea.ids, sea.names);

            sea.window.Close();
        }

        /// <summary>
        /// Elenca i tipi di selezione disponibili
        /// </summary>
        public enum TipoSelect {
            /// <summary>
            /// Nessuno is the first member, so a new SelectBox starts with it: caricaListaIniziale
            /// loads nothing and the advanced-entry handler returns early.
            /// </summary>
            Nessuno, AnnoSolare, AnnoAccademico, Servizio, Modulo, Sezione, Bambino, Adulto, ClienteFornitore, Cliente, Fornitore, Pediatra, ConsensoFoto, Bannato, TipoAdulto
        }
    }

    /// <summary>
    /// Generico item da cui vengono derivate tutte le scelte che verranno visualizzate all'interno del SelectBox
    /// </summary>
    public class SelectBoxItem
    {
        /// <summary>
        /// Definisce quale sia il nome breve da visualizzare
        /// </summary>
        public string nomeBreve;

        /// <summary>
        /// Definisce quale sia il nome completo da visualizzare nel ToolTip
        /// </summary>
        private String nomeCompleto;

        /// <summary>
        /// Id della scelta
        /// </summary>
        public String[] ID;

        /// <summary>
        /// Data inizio selezionata
        /// </summary>
        public DateTime dataInizio;

        /// <summary>
        /// Data fine selezionata
        /// </summary>
        public DateTime dataFine;

        /// <summary>
        /// Indica se questo item sia una scelta avanzata oppure, per esempio, se indichi le scelta "Non specificato"
        /// </summary>
        public bool selezioneAvanzata;

        /// <summary>
        /// Crea un nuovo elemento di scelta
        /// </summary>
        /// <param name="_nome">Nome</param>
        /// <param name="_selezioneAvanzata">Indica se il generatore dell'elemento sia una selezione avanzata oppure no</param>
        public SelectBoxItem(String _nome, bool _selezioneAvanzata) {
            // Entries such as 'Non specificato' and 'Seleziona...' get no ID and the widest date
            // range; only the flag marks the advanced entry.
            this.nomeBreve = _nome;
            this.nomeCompleto = _nome;
            this.ID = null;
            this.dataInizio = DateTime.MinValue;
            this.dataFine = DateTime.MaxValue;
            this.selezioneAvanzata = _selezioneAvanzata;
        }

        /// <summary>
        /// Crea un nuovo elemento di scelta
        /// </summary>
        /// <param name="_nome">Nome</param>
        /// <param name="_ID">Id della scelta</param>
        public SelectBoxItem(String _nome, String _ID) {
            this.nomeBreve = _nome;
            this.nomeCompleto = _nome;
            // A null ID stays null instead of becoming a one-element array, so indexOf skips the
            // item.
            this.ID = _ID == null ? null : new String[] { _ID };
            this.dataInizio = DateTime.MinValue;
            this.dataFine = DateTime.MaxValue;
            this.selezioneAvanzata = false;
        }

        /// <summary>
        /// Crea un nuovo elemento di scelta
        /// </summary>
        /// <param name="_nomi">Nomi</param>
        /// <param name="_ID">Id della scelta</param>
        public SelectBoxItem(String[] _nomi, String[] _ID) {
            // One name is shown as is, and more become a count: {"A","B","C"} gives '3 voci', with
            // 'A,B,C' kept for the tooltip. _nomi must not be null; an empty array gives '0 voci'
            // and an empty full name.
            this.nomeBreve = _nomi.Length == 1 ? _nomi[0] : _nomi.Length.ToString() + " voci";
            this.nomeCompleto = _nomi.Length == 1 ? _nomi[0] : String.Join(",", _nomi);
            this.ID = _ID;
            this.dataInizio = DateTime.MinValue;
            this.dataFine = DateTime.MaxValue;
            this.selezioneAvanzata = false;
        }

        /// <summary>
        /// Crea un nuovo elemento di scelta
        /// </summary>
        /// <param name="_nome">Nome</param>
        /// <param name="_ID">Id della scelta</param>
        public SelectBoxItem(String _nome, String[] _ID) {
            this.nomeBreve = _nome;
            this.nomeCompleto = _nome;
            this.ID = _ID;
            this.dataInizio = DateTime.MinValue;
            this.dataFine = DateTime.MaxValue;
            this.selezioneAvanzata = false;
        }

        /// <summary>
        /// Crea un nuovo elemento di scelta
        /// </summary>
        /// <param name="_nome">Nome</param>
        /// <param name="_dataInizio">Data inizio della scelta</param>
        /// <param name="_dataFine">Data fine della scelta</param>
        public SelectBoxItem(String _nome, DateTime _dataInizio, DateTime _dataFine) {
            this.nomeBreve = _nome;
            this.nomeCompleto = _nome;
            this.ID = null;
            this.dataInizio = _dataInizio;
            this.dataFine = _dataFine;
            this.selezioneAvanzata = false;
        }

        /// <summary>
        /// Genera la stringa che andrà visualizzata all'interno del ToolTip
        /// </summary>
        /// <returns>Stringa da visualizzare</returns>
        public string GetToolTipText() {
            // Returns text only when the full name is non-empty and differs from the short one, as
            // for multi-name items. Each comma becomes a line break, so 'A,B,C' shows on three
            // lines, and a comma inside one of the names splits that name too.
            if (nomeCompleto != null && nomeCompleto.Length > 0 && nomeBreve != nomeCompleto)
                return nomeCompleto.Replace(",", "\n");
            return null;
        }

        /// <summary>
        /// Restituisce il nome breve della scelta
        /// </summary>
        /// <returns>Nome dell'elemento</returns>
        public override String ToString() {
            // The combo box shows each item through ToString, so the short name is the visible
            // label.
            return nomeBreve;
        }
    }
}
