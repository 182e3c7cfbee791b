/*
 * Edits one contract, either new or loaded from the database: the child, the subscriber, an
 * optional module, up to two payment holders with a percentage split, payment methods, accounts,
 * dates and deposit, while the embedded contrattiServ control holds the services grid. A caller
 * first sets the database and the MDI parent, then fills the form through delBox (blank),
 * boxDataBind (existing contract) or rinnovaDataBind (an existing contract copied as a new one),
 * and saves with newInsert or saveModify. The linked records live as ID strings in form_rel, and
 * relationRefresh turns them into the captions and enabled state of the name buttons. Both save
 * paths run controllaCampi first. The edit handlers and the setBimbo and setSottoscrittore methods
 * raise the insert flag, which callers read through Insert.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;
using InfoAsiloStamp;
using InfoAsiloComponents;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public partial class contrattiInsert : UserControl
    {
        /// <summary>
        /// Shared with contrattiServ through setDatabase. Every query and save here goes through
        /// it, so it must be set before delBox, the data-bind methods or any selection handler run.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Unsaved-changes flag. Edit handlers and setBimbo/setSottoscrittore set it to true.
        /// resetCheckInsert clears it, and so does a successful newInsert. Callers read it through
        /// the Insert property.
        /// </summary>
        public bool insert;
        /// <summary>
        /// IDs of the records linked to the contract, kept as strings, where an empty string means
        /// nothing is selected. The struct's default null would make the Length checks in
        /// relationRefresh and controllaCampi throw, so delBox or a data-bind method must fill it
        /// first.
        /// </summary>
        private struct _form_rel
        {
            public String id_modulo;
            public String id_bimbo;
            public String id_sottoscrittore;
            public String id_adulto1;
            public String id_adulto2;
        }
        private _form_rel form_rel;
        /// <summary>
        /// Marks the control that failed validation in controllaCampi. It is cleared at the start
        /// of each validation and after each reset or bind.
        /// </summary>
        private ErrorProvider error;
        /// <summary>
        /// Starts true and is not changed in this class. While it is true, edits to dataInizio are
        /// not forwarded to contrattiServ, so the owner sets it to false once loading is done.
        /// </summary>
        public bool inizializzazione = true;
        /// <summary>
        /// MDI parent given through setMainFormMdi. viewStampa opens print viewers as its children
        /// and casts it to InfoNido_Admin.MainForm.
        /// </summary>
        private Form MainForm;
        /// <summary>
        /// Account lists built by ContiUtils.setListeConti for the current ragione sociale.
        /// conto_SelectionChangeCommitted reads listaID by combo index, so this must be rebuilt
        /// whenever the account combos are refilled.
        /// </summary>
        private ContiUtils._conti conti;
        /// <summary>
        /// Payment data of the contract as loaded. boxDataBind captures it, and both save paths
        /// pass it to contrattiServ.saveServizi as datiPagPrec. delBox and rinnovaDataBind reset it
        /// to the default value.
        /// </summary>
        private PagamentiUtils.DatiPagamenti datiContrattoAttuale;

        public contrattiInsert()
        {
            InitializeComponent();
            // Back reference so the services control can reach this form.
            contrattiServ.contrattiInsert = this;
            // Both payment-method combos get their lists from MetodiPagUtils. Their text is later
            // set from display strings and converted with stringToDBValue when saving.
            metodoPag1.DataSource = MetodiPagUtils.getListaArray();
            metodoPag2.DataSource = MetodiPagUtils.getListaArray();
            // NeverBlink keeps the error icon steady next to the control flagged by
            // controllaCampi.
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            // Tooltips for the icon-only select and remove buttons.
            ToolTip info = new ToolTip();
            info.IsBalloon = false;
            info.ToolTipIcon = ToolTipIcon.None;
            info.SetToolTip(this.aggiungiModuloButton, "Seleziona modulo");
            info.SetToolTip(this.cancellaModuloButton, "Cancella modulo selezionato");
            info.SetToolTip(this.aggiungiSottoscrittoreButton, "Seleziona sottoscrittore");
            info.SetToolTip(this.cancellaSottoscrittoreButton, "Cancella sottoscrittore selezionato");
            info.SetToolTip(this.aggiungiBambinoButton, "Seleziona bambino");
            info.SetToolTip(this.cancellaBambinoButton, "Cancella bambino selezionato");
            info.SetToolTip(this.aggiungiAdulto1Button, "Seleziona adulto");
            info.SetToolTip(this.cancellaAdulto1Button, "Cancella adulto selezionato");
            info.SetToolTip(this.aggiungiAdulto2Button, "Seleziona adulto");
            info.SetToolTip(this.cancellaAdulto2Button, "Cancella adulto selezionato");
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            // The services control needs the same connection for its own queries and saves.
            contrattiServ.setDatabase(db);
        }

        public void setMainFormMdi(Form MdiParent)
        {
            this.MainForm = MdiParent;
        }

        /// <summary>
        /// Clears the unsaved-changes flag once the caller has handled the current edits.
        /// </summary>
        public void resetCheckInsert()
        {
            insert = false;
        }

        /// <summary>
        /// Resets the form to a blank new contract. It sets suggested dates, the default payment
        /// method, the accounts of the selected ragione sociale, 100% to holder 1 and the default
        /// services.
        /// </summary>
        public void delBox()
        {
            form_rel.id_modulo = "";
            form_rel.id_sottoscrittore = "";
            form_rel.id_bimbo = "";
            form_rel.id_adulto1 = "";
            form_rel.id_adulto2 = "";
            relationRefresh();
            // "---" in ID.Tag marks an unsaved contract. With it, controllaCampi does not exclude
            // any ID from the overlap search, and getContrattoID returns "---".
            ID.Text = "N° ---";
            ID.Tag = "---";
            this.datiContrattoAttuale = default(PagamentiUtils.DatiPagamenti);

            // Suggested dates come from the database's current date: sottoscrizione today, inizio
            // on the first of the month, fine on 31 July. Example: on the 15th of month 8 of year
            // Y, dataInizio becomes the 1st of month 8 and the next check moves it to the 1st of
            // month 9; dataFine is 31 July of Y+1. On the 10th of month 3, inizio is the 1st of
            // month 3 and fine is 31 July of Y.
            DateTime today = database.getCurrentForcedTime();
            dataSottoscrizione.Value = today;
            dataInizio.Value = today.AddDays(1 - today.Day);
            if (dataInizio.Value.Month == 8)
                dataInizio.Value = dataInizio.Value.AddMonths(1);
            if (today.Month >= 1 && today.Month <= 7)
                dataFine.Value = new DateTime(today.Year, 7, 31);
            else
                dataFine.Value = new DateTime(today.Year + 1, 7, 31);

            // The list is refreshed before getSelectedID is read, both for the account combos and
            // for contrattiServ.
            ragSocialiBox.aggiornaLista();
            metodoPag1.Text = MetodiPagUtils.defaultStringValue();
            metodoPag2.Text = MetodiPagUtils.defaultStringValue();
            conti = ContiUtils.setListeConti(new ComboBox[] { this.conto1, this.conto2 }, ragSocialiBox.getSelectedID(), database);
            cauzione.Value = 0;
            splitPercAdulto1.Value = 50;
            splitPercAdulto2.Value = 50;
            // Setting Checked to false raises no event when it is already false. Calling the
            // handler directly makes sure the single-holder layout is applied and splitPercAdulto1
            // is forced to 100.
            splitDividiAdulti.Checked = false;
            splitDividiAdulti_CheckedChanged(null, null);

            // Order matters for the services grid: account lists first, then clear, then the
            // default services.
            contrattiServ.setListeConti(ragSocialiBox.getSelectedID());
            contrattiServ.clear();
            contrattiServ.inserisciServiziPredefiniti();

            error.Clear();
        }

        /// <summary>
        /// Rebuilds the name captions from form_rel. For each non-empty ID it enables the button
        /// and reads the name from that ID's table. An ID with no matching row leaves the button
        /// enabled with an empty caption.
        /// </summary>
        private void relationRefresh()
        {

            // Each block starts by clearing and disabling the button, so an empty ID leaves a
            // blank, unclickable entry.
            nomeModulo.Text = "";
            nomeModulo.Enabled = false;
            if (form_rel.id_modulo.Length > 0)
            {
                nomeModulo.Enabled = true;
                MySqlCommand query = new MySqlCommand("SELECT nome, tipo, ricarica FROM moduli WHERE ID=?id");
                query.Parameters.AddWithValue("?id", form_rel.id_modulo);
                InfoNidoResult result = this.database.getResult(query);
                if (result.dataTable.Rows.Count > 0)
                    nomeModulo.Text = result.dataTable.Rows[0]["nome"].ToString() + " (" + result.dataTable.Rows[0]["tipo"].ToString() + ")";
            }

            nomeCognomeSottoscrittore.Text = "";
            nomeCognomeSottoscrittore.Enabled = false;
            if (form_rel.id_sottoscrittore.Length > 0)
            {
                nomeCognomeSottoscrittore.Enabled = true;
                MySqlCommand query = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?id");
                query.Parameters.AddWithValue("?id", form_rel.id_sottoscrittore);
                InfoNidoResult result = this.database.getResult(query);
                if (result.dataTable.Rows.Count > 0)
                    nomeCognomeSottoscrittore.Text = result.dataTable.Rows[0]["nome"].ToString() + " " + result.dataTable.Rows[0]["cognome"].ToString();
            }

            nomeCognomeBambino.Text = "";
            nomeCognomeBambino.Enabled = false;
            if (form_rel.id_bimbo.Length > 0)
            {
                nomeCognomeBambino.Enabled = true;
                MySqlCommand query = new MySqlCommand("SELECT nome, cognome FROM bimbi WHERE ID=?id");
                query.Parameters.AddWithValue("?id", form_rel.id_bimbo);
                InfoNidoResult result = this.database.getResult(query);
                if (result.dataTable.Rows.Count > 0)
                    nomeCognomeBambino.Text = result.dataTable.Rows[0]["nome"].ToString() + " " + result.dataTable.Rows[0]["cognome"].ToString();
            }

            adulto1.Text = "";
            adulto1.Enabled = false;
            if (form_rel.id_adulto1.Length > 0)
            {
                adulto1.Enabled = true;
                MySqlCommand query = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?id");
                query.Parameters.AddWithValue("?id", form_rel.id_adulto1);
                InfoNidoResult result = this.database.getResult(query);
                if (result.dataTable.Rows.Count > 0)
                    adulto1.Text = result.dataTable.Rows[0]["nome"].ToString() + " " + result.dataTable.Rows[0]["cognome"].ToString();
            }

            adulto2.Text = "";
            adulto2.Enabled = false;
            if (form_rel.id_adulto2.Length > 0)
            {
                adulto2.Enabled = true;
                MySqlCommand query = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?id");
                query.Parameters.AddWithValue("?id", form_rel.id_adulto2);
                InfoNidoResult result = this.database.getResult(query);
                if (result.dataTable.Rows.Count > 0)
                    adulto2.Text = result.dataTable.Rows[0]["nome"].ToString() + " " + result.dataTable.Rows[0]["cognome"].ToString();
            }

            // The split checkbox, the first percentage and its label show only when both holders
            // are set. The second holder's controls are then handled by
            // splitDividiAdulti_CheckedChanged.
            splitDividiAdulti.Visible = form_rel.id_adulto1.Length > 0 && form_rel.id_adulto2.Length > 0;
            splitPercAdulto1.Visible = form_rel.id_adulto1.Length > 0 && form_rel.id_adulto2.Length > 0;
            splitPercLabel1.Visible = form_rel.id_adulto1.Length > 0 && form_rel.id_adulto2.Length > 0;
            splitDividiAdulti_CheckedChanged(null, null);
        }

        /// <summary>
        /// True while there are edits that have not been saved.
        /// </summary>
        public bool Insert
        {
            get
            {
                return insert;
            }
        }

        /// <summary>
        /// Fills the form from the first row of a contract query. The row must have the columns ID,
        /// the three dates, metodoPag1/2, contoID1/2, ragSocialeID, cauzione, moduloID,
        /// sottoscrittoreID, bimboID, dfAdulto1/2, perc1 and perc2.
        /// </summary>
        public void boxDataBind(InfoNidoResult result)
        {
            ID.Text = "N° " + result.dataTable.Rows[0]["ID"].ToString();
            ID.Tag = result.dataTable.Rows[0]["ID"].ToString();
            dataSottoscrizione.Value = (DateTime)result.dataTable.Rows[0]["dataSottoscrizione"];
            dataInizio.Value = (DateTime)result.dataTable.Rows[0]["dataInizio"];
            dataFine.Value = (DateTime)result.dataTable.Rows[0]["dataFine"];
            metodoPag1.Text = MetodiPagUtils.DBValueToString(result.dataTable.Rows[0]["metodoPag1"].ToString());
            metodoPag2.Text = MetodiPagUtils.DBValueToString(result.dataTable.Rows[0]["metodoPag2"].ToString());
            // The account lists are rebuilt for the contract's ragione sociale before impostaConto
            // selects the stored accounts in them.
            conti = ContiUtils.setListeConti(new ComboBox[] { this.conto1, this.conto2 }, result.dataTable.Rows[0]["ragSocialeID"].ToString(), database);
            ContiUtils.impostaConto(conto1, conti, result.dataTable.Rows[0]["contoID1"].ToString());
            ContiUtils.impostaConto(conto2, conti, result.dataTable.Rows[0]["contoID2"].ToString());
            // A NULL deposit is shown as 0, so a later saveModify writes 0 back.
            if (result.dataTable.Rows[0]["cauzione"] is System.DBNull)
                cauzione.Value = 0;
            else
                cauzione.Value = (decimal)result.dataTable.Rows[0]["cauzione"];

            ragSocialiBox.selectID(result.dataTable.Rows[0]["ragSocialeID"].ToString(), aggiornaLista: true);
            contrattiServ.setListeConti(result.dataTable.Rows[0]["ragSocialeID"].ToString());
            contrattiServ.setListaServizi(result.dataTable.Rows[0]["ID"].ToString());
            // moduloID, sottoscrittoreID and bimboID go through ToString, so a DBNull becomes an
            // empty string, which the form treats as "none". The holder columns are checked for
            // DBNull explicitly.
            form_rel.id_modulo = result.dataTable.Rows[0]["moduloID"].ToString();
            form_rel.id_sottoscrittore = result.dataTable.Rows[0]["sottoscrittoreID"].ToString();
            form_rel.id_bimbo = result.dataTable.Rows[0]["bimboID"].ToString();
            form_rel.id_adulto1 = "";
            if (!(result.dataTable.Rows[0]["dfAdulto1"] is System.DBNull))
                form_rel.id_adulto1 = result.dataTable.Rows[0]["dfAdulto1"].ToString();
            form_rel.id_adulto2 = "";
            if (!(result.dataTable.Rows[0]["dfAdulto2"] is System.DBNull))
                form_rel.id_adulto2 = result.dataTable.Rows[0]["dfAdulto2"].ToString();
            // Setting perc1 first also updates perc2 through splitPercAdulti_ValueChanged. perc2
            // is then set from the row as stored.
            splitPercAdulto1.Value = decimal.Parse(result.dataTable.Rows[0]["perc1"].ToString());
            splitPercAdulto2.Value = decimal.Parse(result.dataTable.Rows[0]["perc2"].ToString());
            // The split is on unless holder 1 pays 100%. With perc1 70 the box is checked and the
            // second holder's controls show; with 100 they stay hidden.
            splitDividiAdulti.Checked = (splitPercAdulto1.Value != 100);
            splitDividiAdulti_CheckedChanged(null, null);
            // Runs after form_rel holds all the IDs, so the captions and split visibility match
            // the loaded holders.
            relationRefresh();
            // The snapshot is taken after every control is bound, so it reflects the stored
            // contract and not later edits.
            this.datiContrattoAttuale = getDatiPagamenti(ID.Tag.ToString());
            error.Clear();
        }

        /// <summary>
        /// Prepares a new contract from an existing one. It copies the holders, methods, accounts,
        /// ragione sociale, module, deposit, percentages and services, resets the number, and moves
        /// the dates to the school year of the current date.
        /// </summary>
        public void rinnovaDataBind(InfoNidoResult result)
        {
            ID.Text = "N° ---";
            ID.Tag = "---";
            this.datiContrattoAttuale = default(PagamentiUtils.DatiPagamenti);
            DateTime today = database.getCurrentForcedTime();
            dataSottoscrizione.Value = today; // valori suggeriti
            // Inizio is 1 September and fine is 31 July of the school year that contains today.
            // Example: in month 3 of year Y, inizio is 1 September of Y-1 and fine is 31 July of
            // Y. In months 8 to 12 of Y, inizio is 1 September of Y and fine is 31 July of Y+1.
            if (today.Month >= 1 && today.Month <= 7)
                this.dataInizio.Value = new DateTime(today.Year - 1, 9, 1);
            else
                this.dataInizio.Value = new DateTime(today.Year, 9, 1);
            if (today.Month >= 1 && today.Month <= 7)
                this.dataFine.Value = new DateTime(today.Year, 7, 31);
            else
                this.dataFine.Value = new DateTime(today.Year + 1, 7, 31);

            metodoPag1.Text = MetodiPagUtils.DBValueToString(result.dataTable.Rows[0]["metodoPag1"].ToString());
            metodoPag2.Text = MetodiPagUtils.DBValueToString(result.dataTable.Rows[0]["metodoPag2"].ToString());
            conti = ContiUtils.setListeConti(new ComboBox[] { this.conto1, this.conto2 }, result.dataTable.Rows[0]["ragSocialeID"].ToString(), database);
            ContiUtils.impostaConto(conto1, conti, result.dataTable.Rows[0]["contoID1"].ToString());
            ContiUtils.impostaConto(conto2, conti, result.dataTable.Rows[0]["contoID2"].ToString());
            // The deposit is bound to the source table instead of copied once. Earlier bindings
            // are cleared first, so repeated renewals don't add a second binding on Value.
            cauzione.DataBindings.Clear();
            cauzione.DataBindings.Add("Value", result.dataTable, "cauzione", true);// valore non suggerito (stesso bimbo e sede)

            ragSocialiBox.selectID(result.dataTable.Rows[0]["ragSocialeID"].ToString(), aggiornaLista: true);
            contrattiServ.setListeConti(result.dataTable.Rows[0]["ragSocialeID"].ToString());
            // Loads the source contract's services into the grid; newInsert later saves them under
            // the new number.
            contrattiServ.setListaServizi(result.dataTable.Rows[0]["ID"].ToString());
            form_rel.id_modulo = result.dataTable.Rows[0]["moduloID"].ToString();
            form_rel.id_sottoscrittore = result.dataTable.Rows[0]["sottoscrittoreID"].ToString();
            form_rel.id_bimbo = result.dataTable.Rows[0]["bimboID"].ToString();
            form_rel.id_adulto1 = "";
            if (!(result.dataTable.Rows[0]["dfAdulto1"] is System.DBNull))
                form_rel.id_adulto1 = result.dataTable.Rows[0]["dfAdulto1"].ToString();
            form_rel.id_adulto2 = "";
            if (!(result.dataTable.Rows[0]["dfAdulto2"] is System.DBNull))
                form_rel.id_adulto2 = result.dataTable.Rows[0]["dfAdulto2"].ToString();
            splitPercAdulto1.Value = decimal.Parse(result.dataTable.Rows[0]["perc1"].ToString());
            splitPercAdulto2.Value = decimal.Parse(result.dataTable.Rows[0]["perc2"].ToString());
            // Unlike boxDataBind, there is no direct handler call here, because relationRefresh
            // ends by calling splitDividiAdulti_CheckedChanged itself.
            splitDividiAdulti.Checked = (splitPercAdulto1.Value != 100);
            relationRefresh();

            error.Clear();
        }

        /// <summary>
        /// Validates the form, inserts the contract row, sets the child's flag through SchedeUtils
        /// when needed, saves the services, shows the new number and runs the automatic prints. It
        /// returns false only when validation or the row insert fails. A services save error is
        /// shown, but the method still returns true.
        /// </summary>
        public bool newInsert()
        {
            if (!controllaCampi())
                return false;

            //inserimento
            MySqlCommand query = new MySqlCommand("INSERT INTO contratti VALUES(null, ?asilo, ?ragSocialeID, ?moduloID, ?bimboID, ?sottoscrittoreID, ?dataSottoscrizione, ?dataInizio, ?dataFine, ?dfAdulto1, ?perc1, ?metodoPag1, ?contoID1, ?dfAdulto2, ?perc2, ?metodoPag2, ?contoID2, ?cauzione)");
            // The VALUES list is positional, with null first for the generated ID, so its order
            // must follow the columns of the contratti table. The school type is Nido for the Nido
            // admin version and Materna for any other.
            query.Parameters.AddWithValue("?asilo", SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "Nido" : "Materna");
            query.Parameters.AddWithValue("?ragSocialeID", ragSocialiBox.getSelectedID());
            // Empty IDs for the module, the holders and the accounts become SQL NULL. bimboID and
            // sottoscrittoreID are not converted, since controllaCampi has already required both.
            query.Parameters.AddWithValue("?moduloID", form_rel.id_modulo.Length == 0 ? null : form_rel.id_modulo);
            query.Parameters.AddWithValue("?bimboID", form_rel.id_bimbo);
            query.Parameters.AddWithValue("?sottoscrittoreID", form_rel.id_sottoscrittore);
            query.Parameters.AddWithValue("?dataSottoscrizione", dataSottoscrizione.Value);
            query.Parameters.AddWithValue("?dataInizio", dataInizio.Value);
            query.Parameters.AddWithValue("?dataFine", dataFine.Value);
            query.Parameters.AddWithValue("?dfAdulto1", form_rel.id_adulto1.Length == 0 ? null : form_rel.id_adulto1);
            query.Parameters.AddWithValue("?perc1", splitPercAdulto1.Value);
            query.Parameters.AddWithValue("?metodoPag1", MetodiPagUtils.stringToDBValue(metodoPag1.Text));
            // The combo's Tag holds the chosen account ID, set by conto_SelectionChangeCommitted
            // or ContiUtils.impostaConto. A null or empty Tag means "Non specificato".
            query.Parameters.AddWithValue("?contoID1", (this.conto1.Tag == null || this.conto1.Tag.ToString() == string.Empty) ? null : this.conto1.Tag);
            query.Parameters.AddWithValue("?dfAdulto2", form_rel.id_adulto2.Length == 0 ? null : form_rel.id_adulto2);
            query.Parameters.AddWithValue("?perc2", splitPercAdulto2.Value);
            query.Parameters.AddWithValue("?metodoPag2", MetodiPagUtils.stringToDBValue(metodoPag2.Text));
            query.Parameters.AddWithValue("?contoID2", (this.conto2.Tag == null || this.conto2.Tag.ToString() == string.Empty) ? null : this.conto2.Tag);
            query.Parameters.AddWithValue("?cauzione", cauzione.Value);
            // On a failed insert, only the message is shown; no services, flag or prints follow.
            if (!database.insert(query))
            {
                // Errore
                MessageBox.Show(Resources.databaseInsertError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The generated ID, used for the services, the displayed number and the prints.
            int insID = (int)query.LastInsertedId;

            // verifichiamo se va aggiornto il fuori retta
            object currDate = database.getCurrentTime();
            // SchedeUtils.setSchedePresWebFlag is called only when no other contract of the child
            // ends at or after NOW(), and the database time is not after the new end date.
            if (currDate != null)
            {
                // Rebuilds the date from the picker's "dd/MM/yyyy" text: characters 6-9 give the
                // year, 3-4 the month and 0-1 the day, joined as yyyy/MM/dd. This depends on the
                // CustomFormat set on dataFine.
                DateTime dataFineSel = Convert.ToDateTime(dataFine.Text.Substring(6, 4) + "/" + dataFine.Text.Substring(3, 2) + "/" + dataFine.Text.Substring(0, 2));

                // Searches the child's other contracts that are still running at the database's
                // NOW(), excluding the one just inserted.
                query = new MySqlCommand("SELECT bimboID FROM contratti WHERE bimboID=?bid AND ID<>?cid AND dataFine >= NOW()");
                query.Parameters.AddWithValue("?bid", form_rel.id_bimbo);
                query.Parameters.AddWithValue("?cid", insID.ToString());
                InfoNidoResult result = database.getResult(query);

                if (result.dataTable.Rows.Count <= 0)
                {
                    // dataFineSel is at midnight, so a currDate later on that same day counts as
                    // after it and does not set the flag.
                    if (((DateTime)currDate).CompareTo(dataFineSel) <= 0)
                        SchedeUtils.setSchedePresWebFlag(database, form_rel.id_bimbo);
                }
            }

            // nuovoContratto true with anteprima false writes the services at once. datiPagPrec is
            // the snapshot the form holds, which is the default value after delBox or
            // rinnovaDataBind.
            if (!contrattiServ.saveServizi(insID.ToString(), getDatiPagamenti(insID.ToString()), nuovoContratto: true, datiPagPrec: this.datiContrattoAttuale, anteprima: false))
                MessageBox.Show(Resources.contrattiSaveServiziError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Error);

            MessageBox.Show(Resources.saveContrattiVisiNumero + " " + insID.ToString() + ".", "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Once saved, ID.Tag holds the real number, so a later controllaCampi excludes this
            // contract from its own overlap check.
            ID.Text = "N° " + insID.ToString();
            ID.Tag = insID.ToString();
            insert = false;

            // The prints run after the success message and after the flag is cleared.
            autoStampe(insID.ToString());

            return true;
        }

        /// <summary>
        /// Finds every print template in the Contratti category marked for automatic printing for
        /// this school type. It fills each one with the contract and shows the PDF in the print
        /// viewer, with a waiting window shown meanwhile.
        /// </summary>
        private void autoStampe(string contrattoID)
        {
            InfoAsiloStamp.ParserRtf pRtf;
            InfoAsiloStamp.ContrattoParam cParram;
            String fStampaTmp;
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            string asilo;
            // Unlike the conditional in newInsert, a version other than the two known ones maps to
            // ND here.
            switch (SoftwareUtils.checkVersion())
            {
                case SoftwareUtils.VER_INFONIDO_ADMIN:
                    asilo = "Nido";
                    break;
                case SoftwareUtils.VER_INFOMATERNA_ADMIN:
                    asilo = "Materna";
                    break;
                default:
                    asilo = "ND";
                    break;
            }
            MySqlCommand query = new MySqlCommand("SELECT * FROM stampe WHERE categoria=?categoria AND asilo=?asilo AND autoStampa='1'");
            query.Parameters.AddWithValue("?categoria", "Contratti");
            query.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult result = this.database.getResult(query);
            cParram = new InfoAsiloStamp.ContrattoParam(contrattoID);
            // Templates with an empty rtf are skipped without a message. A parser that fails to
            // build sets this flag, and a single message is shown after all templates are done.
            bool generaErrore = false;
            foreach (DataRow row in result.dataTable.Rows)
            {
                if (row["rtf"] != null && row["rtf"].ToString().Length > 0)
                {
                    pRtf = new InfoAsiloStamp.ParserRtf(InfoAsiloStamp.Stamp.Contratto, row["rtf"].ToString(), row["attributi"].ToString(), database);
                    if (pRtf.parserCreated)
                    {
                        // The string from getPdf is passed to viewStampa as the file to open, with
                        // a title naming the template and the contract number.
                        fStampaTmp = pRtf.getPdf(cParram);
                        this.viewStampa(row["nome"].ToString() + " (Contratto N." + contrattoID + " - Stampa automatica)", fStampaTmp);
                    }
                    else
                        generaErrore = true;
                }
            }
            attesa.Close();
            if (generaErrore)
                MessageBox.Show(Resources.autoStampeError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows a generated print in the MDI print viewer. Each open Stampe child is restored,
        /// activated and given the file. If none is open, a new one is created at MainForm's next
        /// child position.
        /// </summary>
        private void viewStampa(string title, string stampa)
        {
            bool viewFile = false;
            // The loop does not stop at the first match, so every open viewer opens the file.
            foreach (Form childForm in this.MainForm.MdiChildren)
                if (childForm is InfoAsiloComponents.Stampe)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    InfoAsiloComponents.Stampe stamp = (InfoAsiloComponents.Stampe)childForm;
                    stamp.openFile(stampa, title);
                    viewFile = true;
                }
            if (!viewFile)
            {
                Form stampeForm = new InfoAsiloComponents.Stampe();
                stampeForm.MdiParent = this.MainForm;
                stampeForm.StartPosition = FormStartPosition.Manual;
                // The cast requires MainForm to be an InfoNido_Admin.MainForm, as set through
                // setMainFormMdi.
                stampeForm.Location = ((InfoNido_Admin.MainForm)this.MainForm).GetNewChildLocation();
                ((InfoAsiloComponents.Stampe)stampeForm).openFile(stampa, title);
                stampeForm.Show();
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a message box
        /// and, for most checks, an error icon. Besides checking, it may move holder 2 into slot 1,
        /// and that move stays even if a later check fails.
        /// </summary>
        private bool controllaCampi()
        {
            error.Clear();

            if (form_rel.id_sottoscrittore.Length == 0)
            {
                error.SetError(nomeCognomeSottoscrittore, "La selezione del sottoscrittore del contratto è obbligatoria");
                MessageBox.Show(Resources.saveContrattiSottoscrittore, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (form_rel.id_bimbo.Length == 0)
            {
                error.SetError(nomeCognomeBambino, "La selezione del bambino oggetto del contratto è obbligatoria");
                MessageBox.Show(Resources.saveContrattiBambino, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // At least one holder is required; at this point it may sit in either slot.
            if (form_rel.id_adulto1.Length == 0 && form_rel.id_adulto2.Length == 0)
            {
                error.SetError(adulto1, "La selezione di un intestatario è obbligatoria");
                MessageBox.Show(Resources.saveContrattiIntestatario, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The same adult in both slots is rejected, with the error icon on the second slot.
            if (form_rel.id_adulto1.CompareTo(form_rel.id_adulto2) == 0 && form_rel.id_adulto1.Length > 0)
            {
                error.SetError(adulto2, "Selezionare un intestatario diverso dal primo o rimuoverlo");
                MessageBox.Show(Resources.saveContrattiAdultiUguali, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Inizio must be strictly before fine, so equal dates fail too.
            if (dataInizio.Value.CompareTo(dataFine.Value) >= 0)
            {
                error.SetError(dataInizio, "Controllare le date di inizio e fine contratto");
                error.SetError(dataFine, "Controllare le date di inizio e fine contratto");
                MessageBox.Show(Resources.saveContrattiDateInizioFine, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // When editing, the contract's own row is excluded so it does not overlap with itself.
            string sql1 = ID.Tag.ToString().CompareTo("---") != 0 ? " AND (ID <> ?id)" : "";
            // Three overlap cases against the child's other contracts: the new start falls inside
            // one, the new end falls inside one, or the new range encloses one. Example: an
            // existing contract from month 9 of Y to month 7 of Y+1 and a new one from 1 July to
            // 31 August of Y+1 match the first case, since the new start lies inside the existing
            // one.
            MySqlCommand query = new MySqlCommand("SELECT * FROM contratti WHERE (((?dataInizio >= dataInizio) AND (?dataInizio <= dataFine)) OR ((?dataFine >= dataInizio) AND (?dataFine <= dataFine)) OR ((?dataInizio < dataInizio) AND (?dataFine > dataFine))) AND (bimboID=?bid)" + sql1);
            query.Parameters.AddWithValue("?dataInizio", dataInizio.Value);
            query.Parameters.AddWithValue("?dataFine", dataFine.Value);
            query.Parameters.AddWithValue("?bid", form_rel.id_bimbo);
            if (ID.Tag.ToString().CompareTo("---") != 0)
                query.Parameters.AddWithValue("?id", ID.Tag.ToString());
            InfoNidoResult result = this.database.getResult(query);
            if (result.dataTable.Rows.Count != 0)
            {
                error.SetError(dataInizio, "Controllare le date di inizio e fine contratto");
                error.SetError(dataFine, "Controllare le date di inizio e fine contratto");
                MessageBox.Show(Resources.saveContrattiDateExist, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The age limits apply unless the VersioneUnificata preference is "1". A missing
            // preference counts as not "1".
            string versioneUnificata = InfoNido.PreferenzeUtils.getValoreText("VersioneUnificata", database);
            if (versioneUnificata == null || versioneUnificata.CompareTo("1") != 0)
            {
                query = new MySqlCommand("SELECT dataNascita FROM bimbi WHERE ID=?bimboID");
                query.Parameters.AddWithValue("?bimboID", form_rel.id_bimbo);
                InfoNidoResult result2 = database.getResult(query);
                // If the child row is not found, bimboNato stays at DateTime's default in year 1.
                // The Nido limit then rejects any end date after year 5, and the Materna limit
                // never fires.
                DateTime bimboNato = new DateTime();
                if (result2.dataTable.Rows.Count == 1)
                    bimboNato = (DateTime)result2.dataTable.Rows[0]["dataNascita"];
                if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                {
                    // Nido: fine may be at most four years after birth. Example: for a child born
                    // on the 10th of month 3 of year Y, the limit is the 10th of month 3 of Y+4,
                    // so 31 July of Y+4 is rejected and 31 July of Y+3 passes.
                    if (dataFine.Value.CompareTo(bimboNato.AddYears(4)) > 0)
                    {
                        error.SetError(dataFine, "Data oltre il limite massimo consentito");
                        MessageBox.Show(Resources.contrattiNidoDateLimit, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    // Materna: inizio may not be earlier than the child's second birthday.
                    if (dataInizio.Value.CompareTo(bimboNato.AddYears(2)) < 0)
                    {
                        error.SetError(dataInizio, "Data inferiore al limite minimo consentito");
                        MessageBox.Show(Resources.contrattiMaternaDateLimit, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }

            // contrattiServ reports its own grid errors, and false from it blocks the save.
            if (!contrattiServ.checkError())
            {
                MessageBox.Show(Resources.contrattiTabServiziErr, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // A single holder in slot 2 is moved to slot 1, so once validation passes holder 1 is
            // set. The captions are refreshed to match.
            if (form_rel.id_adulto1.Length == 0 && form_rel.id_adulto2.Length > 0)
            {
                form_rel.id_adulto1 = form_rel.id_adulto2;
                form_rel.id_adulto2 = "";
                this.relationRefresh();
            }

            if (this.ragSocialiBox.getSelectedID() == null || this.ragSocialiBox.getSelectedID().Length == 0)
            {
                error.SetError(this.ragSocialiBox, "La selezione della ragione sociale è obbligatoria");
                MessageBox.Show(Resources.saveContrattiRagSociale, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
            {
                // The child, each holder and each client listed in the services must pass the
                // RagSocialiUtils sede checks for the selected ragione sociale. The first one that
                // fails stops validation.
                if (!RagSocialiUtils.controlRagSocialeBimboSede(this.ragSocialiBox.getSelectedID(), form_rel.id_bimbo, this.database))
                {
                    MessageBox.Show(Resources.contrattiRagSocialeBimboError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (form_rel.id_adulto1 != null && form_rel.id_adulto1.Length > 0 && !RagSocialiUtils.controlRagSocialeAdultoSede(this.ragSocialiBox.getSelectedID(), form_rel.id_adulto1, this.database))
                {
                    // The %%% placeholder in the message is replaced with the holder's displayed
                    // name.
                    MessageBox.Show(Resources.contrattiRagSocialeAdultoError.Replace("%%%", this.adulto1.Text), "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (form_rel.id_adulto2 != null && form_rel.id_adulto2.Length > 0 && !RagSocialiUtils.controlRagSocialeAdultoSede(this.ragSocialiBox.getSelectedID(), form_rel.id_adulto2, this.database))
                {
                    MessageBox.Show(Resources.contrattiRagSocialeAdultoError.Replace("%%%", this.adulto2.Text), "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // Client IDs that are null or empty in the services grid are skipped.
                string[] clienti = this.contrattiServ.getClientiIntestatariID();
                foreach (string clienteID in clienti)
                {
                    if (clienteID != null && clienteID.Length > 0 && !RagSocialiUtils.controlRagSocialeClienteSede(this.ragSocialiBox.getSelectedID(), clienteID, this.database))
                    {
                        MessageBox.Show(Resources.contrattiRagSocialeClientiError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the contract's payment data from the current form values for
        /// contrattiServ.saveServizi and for the datiContrattoAttuale snapshot. The due date and
        /// opening balance are left null.
        /// </summary>
        private PagamentiUtils.DatiPagamenti getDatiPagamenti(string contrattoID)
        {
            PagamentiUtils.DatiPagamenti res = new PagamentiUtils.DatiPagamenti();
            res.contrattoID = contrattoID;
            res.ragSocialeID = this.ragSocialiBox.getSelectedID();
            res.bimboID = form_rel.id_bimbo;
            // The same Nido/Materna mapping as in newInsert.
            res.asilo = SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "Nido" : "Materna";
            res.dataInizioContratto = dataInizio.Value;
            res.dataFineContratto = dataFine.Value;
            res.dataScadenza = null;
            res.dfAdulto1 = form_rel.id_adulto1;
            res.a1Perc = splitPercAdulto1.Value;
            res.saldoIniziale = null;
            res.a1MetodoPag = MetodiPagUtils.stringToDBValue(metodoPag1.Text);
            // Account IDs come from the combo Tags and are null when no account is set.
            res.a1ContoID = (this.conto1.Tag == null || this.conto1.Tag.ToString() == string.Empty) ? null : this.conto1.Tag.ToString();
            res.dfAdulto2 = form_rel.id_adulto2;
            res.a2Perc = splitPercAdulto2.Value;
            res.a2MetodoPag = MetodiPagUtils.stringToDBValue(metodoPag2.Text);
            res.a2ContoID = (this.conto2.Tag == null || this.conto2.Tag.ToString() == string.Empty) ? null : this.conto2.Tag.ToString();
            return res;
        }

        /// <summary>
        /// Validates the form, writes its values into the first row of result and saves. The
        /// services get a preview pass before the row is stored and a real save after it. Returns
        /// true only when the preview, the row save and the final services save all succeed.
        /// </summary>
        public bool saveModify(InfoNidoResult result)
        {
            bool refreshFuoriRetta = false;

            if (!controllaCampi())
                return false;

            object currDate = database.getCurrentTime();
            // The same yyyy/MM/dd rebuild of dataFine's text as in newInsert.
            DateTime dataFineSel = Convert.ToDateTime(dataFine.Text.Substring(6, 4) + "/" + dataFine.Text.Substring(3, 2) + "/" + dataFine.Text.Substring(0, 2));
            if (currDate != null)
            {
                // Date part of the database time. The flag is refreshed only when the stored end
                // date was before today and the new one is today or later. Example: stored end in
                // month 7, today in month 9, new end in month 7 of the next year, so
                // refreshFuoriRetta is set.
                DateTime oldDate = new DateTime(((DateTime)currDate).Year, ((DateTime)currDate).Month, ((DateTime)currDate).Day);
                if (((DateTime)result.dataTable.Rows[0]["dataFine"]).CompareTo(oldDate) < 0 && dataFineSel.CompareTo(oldDate) >= 0)
                    refreshFuoriRetta = true;
            }

            // The row is edited in memory; nothing reaches the database until saveResult.
            result.dataTable.Rows[0]["ragSocialeID"] = this.ragSocialiBox.getSelectedID();
            result.dataTable.Rows[0]["dataSottoscrizione"] = dataSottoscrizione.Value;
            result.dataTable.Rows[0]["dataInizio"] = dataInizio.Value;
            result.dataTable.Rows[0]["dataFine"] = dataFine.Value;
            result.dataTable.Rows[0]["cauzione"] = cauzione.Value;
            // ID strings are parsed to int for the integer columns, and an empty module or holder
            // ID becomes DBNull.
            result.dataTable.Rows[0]["moduloID"] = form_rel.id_modulo == "" ? DBNull.Value : (object)int.Parse(form_rel.id_modulo);
            result.dataTable.Rows[0]["bimboID"] = int.Parse(form_rel.id_bimbo);
            result.dataTable.Rows[0]["sottoscrittoreID"] = int.Parse(form_rel.id_sottoscrittore);
            if (form_rel.id_adulto1.Length == 0)
                result.dataTable.Rows[0]["dfAdulto1"] = DBNull.Value;
            else
                result.dataTable.Rows[0]["dfAdulto1"] = int.Parse(form_rel.id_adulto1);
            result.dataTable.Rows[0]["perc1"] = splitPercAdulto1.Value;
            result.dataTable.Rows[0]["metodoPag1"] = MetodiPagUtils.stringToDBValue(metodoPag1.Text);
            if (this.conto1.Tag == null || this.conto1.Tag.ToString() == string.Empty)
                result.dataTable.Rows[0]["contoID1"] = DBNull.Value;
            else
                result.dataTable.Rows[0]["contoID1"] = this.conto1.Tag;
            if (form_rel.id_adulto2.Length == 0)
                result.dataTable.Rows[0]["dfAdulto2"] = DBNull.Value;
            else
                result.dataTable.Rows[0]["dfAdulto2"] = int.Parse(form_rel.id_adulto2);
            result.dataTable.Rows[0]["perc2"] = splitPercAdulto2.Value;
            result.dataTable.Rows[0]["metodoPag2"] = MetodiPagUtils.stringToDBValue(metodoPag2.Text);
            if (this.conto2.Tag == null || this.conto2.Tag.ToString() == string.Empty)
                result.dataTable.Rows[0]["contoID2"] = DBNull.Value;
            else
                result.dataTable.Rows[0]["contoID2"] = this.conto2.Tag;
            // Ends any pending edit on the row before the services preview and saveResult read it.
            result.dataTable.Rows[0].EndEdit();

            // This first services save, with anteprima true, gates the rest. When it returns
            // false the contract row is not written and the method returns false. A second call
            // after the row save passes anteprima false.
            if (contrattiServ.saveServizi(result.dataTable.Rows[0]["ID"].ToString(), getDatiPagamenti(result.dataTable.Rows[0]["ID"].ToString()), nuovoContratto: false, datiPagPrec: this.datiContrattoAttuale, anteprima: true))
            {

                // A concurrency or error result is shown and returns false before the second
                // services save.
                InfoNidoDB.SaveResultStatus res1 = database.saveResult(result);
                if (res1 == InfoNidoDB.SaveResultStatus.CONCURRENCY)
                    MessageBox.Show(Resources.databaseSaveResultConcurrency, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (res1 == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
                    MessageBox.Show(Resources.databaseSaveResultError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (res1 == InfoNidoDB.SaveResultStatus.CONCURRENCY || res1 == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
                    return false;

                // The flag is set only after the contract row is stored.
                if (refreshFuoriRetta)
                    SchedeUtils.setSchedePresWebFlag(database, form_rel.id_bimbo.ToString());

                if (!contrattiServ.saveServizi(result.dataTable.Rows[0]["ID"].ToString(), getDatiPagamenti(result.dataTable.Rows[0]["ID"].ToString()), nuovoContratto: false, datiPagPrec: this.datiContrattoAttuale, anteprima: false))
                {
                    MessageBox.Show(Resources.contrattiSaveServiziError, "Contratti", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Unlike newInsert, this leaves insert unchanged; the caller clears it with
                // resetCheckInsert.
                return true;
            }
            return false;

        }

        /// <summary>
        /// Returns the child ID: empty when none is selected, null before form_rel is first filled.
        /// </summary>
        public string getBimboID()
        {
            try
            {
                return this.form_rel.id_bimbo;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// ID.Tag is null until delBox or a bind sets it. ToString then throws, and the catch
        /// returns null.
        /// </summary>
        public string getContrattoID()
        {
            try
            {
                return this.ID.Tag.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Preselects the child from outside the form and marks the form as changed.
        /// </summary>
        public void setBimbo(string bimboID)
        {
            insert = true;
            form_rel.id_bimbo = bimboID;
            relationRefresh();
        }

        /// <summary>
        /// Preselects the subscriber and also makes them holder 1, replacing any holder already in
        /// that slot.
        /// </summary>
        public void setSottoscrittore(string sottoscrittoreID)
        {
            insert = true;
            form_rel.id_sottoscrittore = sottoscrittoreID;
            form_rel.id_adulto1 = sottoscrittoreID;
            relationRefresh();
        }

        /// <summary>
        /// Reloads the account combos for the selected ragione sociale, first opening the modal
        /// account list editor when asked. The previously chosen account IDs survive in the combo
        /// Tags and are reselected.
        /// </summary>
        public void aggiornaListaConti(bool apriFormConti)
        {
            if (apriFormConti)
            {
                Form formConti = new InfoAsiloComponents.ListeEdit();
                ((InfoAsiloComponents.ListeEdit)formConti).setTipo(InfoAsiloComponents.ListeEdit.TipoTabella.Conti);
                ((InfoAsiloComponents.ListeEdit)formConti).setDatabase(this.database);
                formConti.ShowDialog();
            }

            // Clearing SelectedItem leaves Tag untouched, so the old choice can be restored once
            // the lists are rebuilt.
            this.conto1.SelectedItem = null;
            this.conto2.SelectedItem = null;
            this.conti = ContiUtils.setListeConti(new ComboBox[] { this.conto1, this.conto2 }, this.ragSocialiBox.getSelectedID(), database);
            ContiUtils.impostaConto(conto1, conti, (string)this.conto1.Tag);
            ContiUtils.impostaConto(conto2, conti, (string)this.conto2.Tag);

            // avvisiamo anche il sotto controllo
            if (apriFormConti)
                this.contrattiServ.aggiornaListaConti(false);
        }

        // evento lanciato su ogni modifica di un campo
        void boxes_TextValueChanged(object sender, EventArgs e)
        {
            // Shared by the date pickers and the deposit, so any of them marks the form as
            // changed.
            insert = true;
            // Only after loading (inizializzazione false) does a dataInizio change reach
            // contrattiServ.richiestaAggiornaDateInizioAddebito.
            if (!this.inizializzazione && sender.Equals(this.dataInizio)) // e' stata modificata la data di inizio
                this.contrattiServ.richiestaAggiornaDateInizioAddebito(); // avvisiamo il controllo servizi
        }
        void boxes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            insert = true;
        }

        /// <summary>
        /// Applies the split setting. The second holder's percentage, method and account are
        /// enabled and shown only when Dividi is checked and both holders are set. Code calls it
        /// with null arguments, so only real toggles set insert.
        /// </summary>
        private void splitDividiAdulti_CheckedChanged(object sender, EventArgs e)
        {
            if (e != null)
                insert = true;
            bool enableAdult2 = form_rel.id_adulto1.Length > 0 && form_rel.id_adulto2.Length > 0;
            splitPercAdulto1.Enabled = this.splitDividiAdulti.Checked && enableAdult2;
            splitPercAdulto2.Enabled = (this.splitDividiAdulti.Checked && enableAdult2);
            metodoPag2.Enabled = (this.splitDividiAdulti.Checked && enableAdult2);
            conto2.Enabled = (this.splitDividiAdulti.Checked && enableAdult2);
            // Turning the split on from 100 suggests 50/50, while an existing split such as 70 is
            // kept. With the split off or no second holder, holder 1 is forced to 100, and
            // splitPercAdulti_ValueChanged then sets holder 2 to 0.
            splitPercAdulto1.Value = (this.splitDividiAdulti.Checked && enableAdult2) ? (splitPercAdulto1.Value == 100 ? 50 : splitPercAdulto1.Value) : 100;
            splitPercAdulto2.Visible = (this.splitDividiAdulti.Checked && enableAdult2);
            splitPercLabel2.Visible = (this.splitDividiAdulti.Checked && enableAdult2);
            metodoPag2.Visible = (this.splitDividiAdulti.Checked && enableAdult2);
            conto2.Visible = (this.splitDividiAdulti.Checked && enableAdult2);
        }

        /// <summary>
        /// Keeps the two percentages summing to 100 by setting the other box to the complement.
        /// Example: setting holder 1 to 70 sets holder 2 to 30. That raises holder 2's
        /// ValueChanged, which computes 100 - 30 = 70, equal to the current value, so no further
        /// event follows. splitPercAdulto1's range of 1-100 and splitPercAdulto2's range of 0-99
        /// mirror each other, so each complement stays within the other box's range.
        /// </summary>
        private void splitPercAdulti_ValueChanged(object sender, EventArgs e)
        {
            if (e != null)
                insert = true;
            if (sender == splitPercAdulto1)
                splitPercAdulto2.Value = 100 - splitPercAdulto1.Value;
            else
                splitPercAdulto1.Value = 100 - splitPercAdulto2.Value;
        }

        /// <summary>
        /// Shared by both account combos, and the selected text decides. "Non specificato" clears
        /// the account. "Modifica lista..." first restores the previous selection from Tag, then
        /// opens the list editor. Any other item stores the ID at the same index in conti.listaID,
        /// which relies on setListeConti keeping the items and listaID aligned.
        /// </summary>
        private void conto_SelectionChangeCommitted(object sender, EventArgs e)
        {
            insert = true;
            ComboBox conto = (ComboBox)sender;
            if (conto.SelectedItem.ToString().CompareTo("Non specificato") == 0)
                conto.Tag = null;
            else if (conto.SelectedItem.ToString().CompareTo("Modifica lista...") == 0)
            {
                ContiUtils.impostaConto(conto, this.conti, (string)conto.Tag);
                this.aggiornaListaConti(true);
            }
            else
                conto.Tag = this.conti.listaID[conto.SelectedIndex];
        }

        /// <summary>
        /// Shared by both method combos; the sender's Name picks the method and account pair. If
        /// the chosen method is among the ragione sociale's default methods, its account is
        /// selected, and the last matching row wins. It is also called from code with a null e, and
        /// it sets insert in that case too.
        /// </summary>
        private void metodoPag_SelectionChangeCommitted(object sender, EventArgs e)
        {
            insert = true;
            ComboBox metodo = ((ComboBox)sender).Name.CompareTo("metodoPag1") == 0 ? this.metodoPag1 : this.metodoPag2;
            ComboBox conto = ((ComboBox)sender).Name.CompareTo("metodoPag1") == 0 ? this.conto1 : this.conto2;
            DataTable metodiPag = RagSocialiUtils.getDfMetodiPag(this.ragSocialiBox.getSelectedID(), this.database);
            bool found = false;
            foreach (DataRow row in metodiPag.Rows)
                if (row["metodoPag"].ToString().CompareTo(metodo.Text) == 0)
                {
                    found = true;
                    ContiUtils.impostaConto(conto, this.conti, row["contoID"].ToString());
                }

            // deselezioniamo se il metodo non c'è o c'è ma senza conto specificato (neanche per problemi di compatibilità)
            if (!found || conto.SelectedItem == null || conto.SelectedItem.ToString() == "")
            {
                conto.Tag = null;
                conto.SelectedItem = "Non specificato";
            }
        }

        /// <summary>
        /// After a ragione sociale change, the account lists are reloaded for it, each method's
        /// default account is reapplied, and contrattiServ receives the new ID.
        /// </summary>
        private void ragSocialiBox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            insert = true;
            this.aggiornaListaConti(false);
            metodoPag_SelectionChangeCommitted(metodoPag1, null);
            metodoPag_SelectionChangeCommitted(metodoPag2, null);
            contrattiServ.aggiornaRagSociale(ragSocialiBox.getSelectedID());
        }

        /// <summary>
        /// The selector and its label are hidden whenever the selector is disabled.
        /// </summary>
        private void ragSocialiBox_EnabledChanged(object sender, System.EventArgs e)
        {
            this.ragSocialeTitoloLabel.Visible = this.ragSocialiBox.Enabled;
            this.ragSocialiBox.Visible = this.ragSocialiBox.Enabled;
        }

        /// <summary>
        /// Brings an open Adulti MDI child to the front, or opens a new one, with a waiting window
        /// shown meanwhile. ParentForm must have an MdiParent for this to work.
        /// </summary>
        private void gestioneAdultiButton_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            foreach (Form childForm in this.ParentForm.MdiParent.MdiChildren)
                if (childForm is Adulti)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    attesa.Close();
                    return;
                }
            Adulti cForm = new Adulti();
            cForm.MdiParent = this.ParentForm.MdiParent;
            cForm.setDatabase(this.database);
            cForm.Show();
            attesa.Close();
        }

        /// <summary>
        /// The same pattern as gestioneAdultiButton_Click, for the Bambini window.
        /// </summary>
        private void gestioneBimbiButton_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            foreach (Form childForm in this.ParentForm.MdiParent.MdiChildren)
                if (childForm is Bambini)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    attesa.Close();
                    return;
                }
            Bambini cForm = new Bambini();
            cForm.MdiParent = this.ParentForm.MdiParent;
            cForm.setDatabase(this.database);
            cForm.Show();
            attesa.Close();
        }

        /// <summary>
        /// Shows the selected module's details modally. relationRefresh enables the button only
        /// when a module is set.
        /// </summary>
        private void nomeModulo_Click(object sender, EventArgs e)
        {
            ModuliVisi cForm = new ModuliVisi();
            cForm.setDatabase(this.database);
            cForm.setId(form_rel.id_modulo);
            cForm.ShowDialog();
        }

        /// <summary>
        /// Opens the module picker modally. The waiting window closes before ShowDialog blocks, and
        /// the chosen ID comes back through modulo_selezionaId.
        /// </summary>
        private void aggiungiModuloButton_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            ModuliSelect moduliSelectForm = new ModuliSelect();
            moduliSelectForm.setDatabase(this.database);
            moduliSelectForm.selezionaId += new EventHandler(modulo_selezionaId);
            attesa.Close();
            moduliSelectForm.ShowDialog();
        }

        /// <summary>
        /// The event args carry the picked ID and the picker window, which is closed before the
        /// captions refresh. contrattiServ receives the module through addNewModulo.
        /// </summary>
        void modulo_selezionaId(object sender, EventArgs e)
        {
            insert = true;
            SelectEventArgs a = (SelectEventArgs)e;
            form_rel.id_modulo = a.id;
            a.window.Close();
            relationRefresh();
            this.contrattiServ.addNewModulo(form_rel.id_modulo);
        }

        /// <summary>
        /// After a Yes answer, the module is removed both from the form and from contrattiServ.
        /// </summary>
        private void cancellaModuloButton_Click(object sender, EventArgs e)
        {
            DialogResult dlg = MessageBox.Show(Resources.contrattiCancellaSelezione, "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg == DialogResult.Yes)
            {
                form_rel.id_modulo = "";
                this.relationRefresh();
                this.contrattiServ.removeModulo();
                insert = true;
            }
        }

        /// <summary>
        /// The same pattern as gestioneAdultiButton_Click, for the Moduli window.
        /// </summary>
        private void gestioneModuloButton_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            foreach (Form childForm in this.ParentForm.MdiParent.MdiChildren)
                if (childForm is Moduli)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Activate();
                    attesa.Close();
                    return;
                }
            Moduli cForm = new Moduli();
            cForm.MdiParent = this.ParentForm.MdiParent;
            cForm.setDatabase(this.database);
            cForm.Show();
            attesa.Close();
        }

        /// <summary>
        /// Shows the subscriber's details modally; the button is enabled only while one is set.
        /// </summary>
        private void nomeCognomeSottoscrittore_Click(object sender, System.EventArgs e)
        {
            AdultiVisi cForm = new AdultiVisi();
            cForm.setDatabase(this.database);
            cForm.setId(form_rel.id_sottoscrittore);
            cForm.ShowDialog();
        }

        /// <summary>
        /// The chosen adult comes back through sottoscrittore_selezionaId.
        /// </summary>
        private void aggiungiSottoscrittoreButton_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            AdultiSelect adultiSelectForm = new AdultiSelect();
            adultiSelectForm.setDatabase(this.database);
            adultiSelectForm.selezionaId += new EventHandler(sottoscrittore_selezionaId);
            attesa.Close();
            adultiSelectForm.ShowDialog();
        }

        void sottoscrittore_selezionaId(object sender, EventArgs e)
        {
            insert = true;
            SelectEventArgs a = (SelectEventArgs)e;
            form_rel.id_sottoscrittore = a.id;
            a.window.Close();
            relationRefresh();
            // When no holder is set yet, the same pick also becomes holder 1 by reusing the event
            // args.
            if ((form_rel.id_adulto1 == null || form_rel.id_adulto1.Length == 0) &&
                (form_rel.id_adulto2 == null || form_rel.id_adulto2.Length == 0))
                this.adulto1_selezionaId(null, a);
        }

        /// <summary>
        /// Removing the subscriber leaves holder 1 unchanged, even if it is the same adult.
        /// </summary>
        private void cancellaSottoscrittoreButton_Click(object sender, EventArgs e)
        {
            DialogResult dlg = MessageBox.Show(Resources.contrattiCancellaSelezione, "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg == DialogResult.Yes)
            {
                form_rel.id_sottoscrittore = "";
                this.relationRefresh();
                insert = true;
            }
        }

        private void nomeCognomeBambino_Click(object sender, System.EventArgs e)
        {
            BambiniVisi cForm = new BambiniVisi();
            cForm.setDatabase(this.database);
            cForm.setId(form_rel.id_bimbo);
            cForm.ShowDialog();
        }

        private void aggiungiBambinoButton_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            BambiniSelect bambiniSelectForm = new BambiniSelect();
            bambiniSelectForm.setDatabase(this.database);
            bambiniSelectForm.selezionaId += new EventHandler(bambino_selezionaId);
            attesa.Close();
            bambiniSelectForm.ShowDialog();
        }

        /// <summary>
        /// Only the child ID changes; contrattiServ is not notified here.
        /// </summary>
        void bambino_selezionaId(object sender, EventArgs e)
        {
            insert = true;
            SelectEventArgs a = (SelectEventArgs)e;
            form_rel.id_bimbo = a.id;
            a.window.Close();
            relationRefresh();
        }

        private void cancellaBambinoButton_Click(object sender, EventArgs e)
        {
            DialogResult dlg = MessageBox.Show(Resources.contrattiCancellaSelezione, "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg == DialogResult.Yes)
            {
                form_rel.id_bimbo = "";
                this.relationRefresh();
                insert = true;
            }
        }

        private void adulto1_Click(object sender, System.EventArgs e)
        {
            AdultiVisi cForm = new AdultiVisi();
            cForm.setDatabase(this.database);
            cForm.setId(form_rel.id_adulto1);
            cForm.ShowDialog();
        }

        private void aggiungiAdulto1Button_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            AdultiSelect adultiSelectForm = new AdultiSelect();
            adultiSelectForm.setDatabase(this.database);
            adultiSelectForm.selezionaId += new EventHandler(adulto1_selezionaId);
            attesa.Close();
            adultiSelectForm.ShowDialog();
        }

        /// <summary>
        /// Holder 1 pick; relationRefresh updates the split controls to the new holder set.
        /// </summary>
        void adulto1_selezionaId(object sender, EventArgs e)
        {
            insert = true;
            SelectEventArgs a = (SelectEventArgs)e;
            form_rel.id_adulto1 = a.id;
            a.window.Close();
            relationRefresh();
        }

        /// <summary>
        /// Clearing holder 1 while holder 2 is set leaves holder 2 in its slot; controllaCampi
        /// moves it to slot 1 on save.
        /// </summary>
        private void cancellaAdulto1Button_Click(object sender, EventArgs e)
        {
            DialogResult dlg = MessageBox.Show(Resources.contrattiCancellaSelezione, "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg == DialogResult.Yes)
            {
                form_rel.id_adulto1 = "";
                this.relationRefresh();
                insert = true;
            }
        }

        private void adulto2_Click(object sender, System.EventArgs e)
        {
            AdultiVisi cForm = new AdultiVisi();
            cForm.setDatabase(this.database);
            cForm.setId(form_rel.id_adulto2);
            cForm.ShowDialog();
        }

        private void aggiungiAdulto2Button_Click(object sender, EventArgs e)
        {
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            AdultiSelect adultiSelectForm = new AdultiSelect();
            adultiSelectForm.setDatabase(this.database);
            adultiSelectForm.selezionaId += new EventHandler(adulto2_selezionaId);
            attesa.Close();
            adultiSelectForm.ShowDialog();
        }

        /// <summary>
        /// Holder 2 pick; once both holders are set, relationRefresh shows the split controls.
        /// </summary>
        void adulto2_selezionaId(object sender, EventArgs e)
        {
            insert = true;
            SelectEventArgs a = (SelectEventArgs)e;
            form_rel.id_adulto2 = a.id;
            a.window.Close();
            relationRefresh();
        }

        /// <summary>
        /// After a Yes answer, holder 2 is cleared and the split controls hide, forcing holder 1
        /// back to 100.
        /// </summary>
        private void cancellaAdulto2Button_Click(object sender, EventArgs e)
        {
            DialogResult dlg = MessageBox.Show(Resources.contrattiCancellaSelezione, "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg == DialogResult.Yes)
            {
                form_rel.id_adulto2 = "";
                this.relationRefresh();
                insert = true;
            }
        }
    }
}
