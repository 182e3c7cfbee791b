/*
 * Edits one service record. delBox prepares a blank new entry, and boxDataBind fills the controls
 * from the first row of a query result. newInsert writes the controls back as a parameterized
 * MySQL INSERT, while saveModify writes them into that same result row and passes it to the
 * database's saveResult. Both save paths first run controllaCampi, then encode the auto-delivery
 * controls into the "Off"/"Pres"/"Card" and "In"/"Out"/"Pres" strings that boxDataBind decodes.
 * The sede box and the two cost-centre boxes keep their own pending state: they are saved after
 * the service row, and their Insert flags are combined with the form's own flag in Insert.
 * setDatabase must come before any load or save, because the form and these child boxes use the
 * database it passes in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Security.Cryptography;

using InfoNido;
using InfoAsiloComponents;
using fNido = InfoNido_Admin.Properties.Resources;

namespace InfoNido_Admin
{
    public partial class serviziInsert : UserControl
    {
        /// <summary>
        /// Caption of every message box this control shows.
        /// </summary>
        private const string titoloForm = "Rette e Servizi";

        /// <summary>
        /// Set only by setDatabase; newInsert and saveModify use it, so setDatabase must have run
        /// before either.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Dirty flag. The edit handlers raise it and only resetCheckInsert clears it. delBox and
        /// boxDataBind both call um_SelectionChangeCommitted and
        /// autoErogType_SelectionChangeCommitted directly, and both set it, so the flag is always
        /// true when either returns. Callers therefore reset it after a load.
        /// </summary>
        private bool insert;
        /// <summary>
        /// Holds the icons for missing required fields; controllaCampi, delBox and boxDataBind
        /// clear it.
        /// </summary>
        private ErrorProvider error;
        /// <summary>
        /// ID of the loaded service as text, or null while a new one is being entered; newInsert
        /// sets it from the inserted row's ID.
        /// </summary>
        private string openID;

        /// <summary>
        /// Builds the layout, adapts it to whether sedi are enabled, and fills the unit,
        /// charging-period and mode combos from their utility classes; no database is needed yet.
        /// </summary>
        public serviziInsert()
        {
            InitializeComponent();
            
            if (SediUtils.sediEnable)
            {
                // With sedi enabled, the general panel shrinks from the designer height of 103 to
                // 77. It then ends at y 93 inside its group box and no longer covers the sede box
                // at y 98 and its label at y 101.
                this.sediBox.Visible = true;
                this.labelSedi.Visible = true;                
                this.panelGenerali.Size = new Size(this.panelGenerali.Size.Width, 77);
            }
            else
            {
                this.sediBox.Visible = false;
                this.labelSedi.Visible = false;
            }

            this.um.DataSource = ServiziUMUtils.getListaArray();
            this.periodicitaPB.DataSource = PeriodicitaUtils.getListaArray();
            this.periodicitaPS.DataSource = PeriodicitaUtils.getListaArray();
            this.modalitaPB.DataSource = PeriodicitaUtils.getModalitaArray();
            this.modalitaPS.DataSource = PeriodicitaUtils.getModalitaArray();

            // NeverBlink keeps the error icons steady beside each flagged field.
            this.error = new ErrorProvider();
            this.error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            // Both label buttons show only an image, so this tooltip is their only text.
            ToolTip toolTip = new ToolTip();
            toolTip.IsBalloon = false;
            toolTip.ToolTipIcon = ToolTipIcon.None;
            toolTip.SetToolTip(this.llBase, "Inserisci etichetta");
            toolTip.SetToolTip(this.llSingolo, "Inserisci etichetta");

            

        }

        // setta il database
        public void setDatabase(InfoNidoDB db)
        {
            // The two cost-centre boxes and the sede box get the same database object through
            // their own setDatabase.
            this.database = db;

            this.centriCostoPB.setDatabase(this.database);
            this.centriCostoPS.setDatabase(this.database);

            this.sediBox.setDatabase(this.database);
        }

        // Resetta il check di Insert dopo che un documento ha caricato il risultato.
        public void resetCheckInsert()
        {
            // Clears the dirty flag and sets the sede box up again: by openID for a saved service,
            // or in new-entry mode when openID is null.
            this.insert = false;
            if (this.openID != null)
            {
                this.sediBox.setParam(SediBoxUtils.TipoTabella.Servizi, this.openID);                
            }
            else
            {
                this.sediBox.setParam(SediBoxUtils.TipoTabella.Servizi, true);
            }
            // The cost-centre boxes come after the sede box because they take their sede list from
            // sediBox.param.
            this.centriCostoPB.setParam(CentriCostoUtils.TipoTabella.ServizioPB, this.openID, this.sediBox.param.getListaSedi(), null);
            this.centriCostoPS.setParam(CentriCostoUtils.TipoTabella.ServizioPS, this.openID, this.sediBox.param.getListaSedi(), null);

        }

        // reinizializza i box come nuovo inserimento.
        public void delBox()
        {
            // Resets every field to new-entry defaults. The unit and tipologia combos are
            // re-enabled, and tipologia goes back to its placeholder entry, which leaves the price
            // group disabled until a type is chosen.
            this.openID = null;
            this.nome.Text = "";
            this.descrizione.Text = "";
            this.predefinito.Checked = false;
            this.obsoleto.Checked = false;

            this.prezzoBase.Value = 0;
            this.periodicitaPB.Text = PeriodicitaUtils.defaultPeriodicitaPBase();
            this.modalitaPB.Text = PeriodicitaUtils.defaultModalitaPBase();
            this.descDFBase.Text = "";

            this.prezzoSingolo.Value = 0;
            this.periodicitaPS.Text = PeriodicitaUtils.defaultPeriodicitaPSingolo();
            this.modalitaPS.Text = PeriodicitaUtils.defaultModalitaPSingolo();
            this.descDFSingolo.Text = "";

            this.um.Enabled = true;
            this.um.SelectedIndex = 0;
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
            // handler is called directly to relabel the per-delivery price for the first unit.
            this.um_SelectionChangeCommitted(null, null);
            // 21 is the VAT percentage a new service starts with.
            this.iva.Value = 21;

            this.tipologiaCoBox.SelectedIndex = 0;
            this.tipologiaCoBox.Enabled = true;
            
            // The sede box is set before the cost-centre boxes, since both of them read their sede
            // list from sediBox.param.
            this.sediBox.setParam(SediBoxUtils.TipoTabella.Servizi, true);
            this.centriCostoPB.setParam(CentriCostoUtils.TipoTabella.ServizioPB, this.sediBox.param.getListaSedi(), null);
            this.centriCostoPS.setParam(CentriCostoUtils.TipoTabella.ServizioPS, this.sediBox.param.getListaSedi(), null);
            
            this.autoErogCB.Checked = false;
            // Called directly because CheckedChanged is not raised when Checked already was false,
            // and the group box must still follow.
            autoErogCB_CheckedChanged(null, null);

            autoErogType.SelectedIndex = 0;
            // Applies the presence-mode layout even if the index was already 0.
            autoErogType_SelectionChangeCommitted(null, null);

            this.autoErogInOutType.SelectedIndex = 0;

            this.autoErogTimeAfterCB.Checked = false;
            this.autoErogTimeBeforeCB.Checked = false;
            // Disables and empties both time boxes to match the unchecked boxes.
            autoErogTimeAfterBeforeCB_CheckedChanged(null, null);

            this.autoErogInOutBlock.Checked = false;

            this.error.Clear();
        }

        // true: è stata fatta una modifica
        public bool Insert
        {
            // True when this form or any of the three child boxes reports a pending change.
            get { return this.insert || this.centriCostoPB.Insert || this.centriCostoPS.Insert || this.sediBox.Insert; }
        }

        // Ritorna l'ID attualmente aperto. (null se inserimento nuovo documento)
        public string OpenID
        {
            get { return this.openID; }
        }

        #region Carica e Salva

        // carica i dati restituiti dal database
        public void boxDataBind(InfoNidoResult result)
        {
            // An empty result clears the form, since the fields below read Rows[0]. openID is
            // the row's ID as text and marks this as an edit of an existing service.
            if (result.dataTable.Rows.Count > 0)
                this.openID = result.dataTable.Rows[0]["ID"].ToString();
            else
            {
                this.openID = null;
                delBox();
                return;
            }

            // Generali
            nome.DataBindings.Clear();
            // Cleared first because a control can hold only one binding per property, and each
            // load binds to a new result table.
            nome.DataBindings.Add("Text", result.dataTable, "nome", true);

            descrizione.DataBindings.Clear();
            descrizione.DataBindings.Add("Text", result.dataTable, "descrizione", true);

            predefinito.DataBindings.Clear();
            // predefinito and obsoleto are bound through converters because the column holds
            // "0"/"1" strings. Like nome and descrizione, these bindings carry edits back into the
            // row that saveModify later saves.
            Binding dbPredefinito = new Binding("Checked", result.dataTable, "predefinito");
            dbPredefinito.Format += new ConvertEventHandler(this.boolToCheck);
            dbPredefinito.Parse += new ConvertEventHandler(this.checkToBool);
            predefinito.DataBindings.Add(dbPredefinito);

            obsoleto.DataBindings.Clear();
            Binding dbObsoleto = new Binding("Checked", result.dataTable, "obsoleto");
            dbObsoleto.Format += new ConvertEventHandler(this.boolToCheck);
            dbObsoleto.Parse += new ConvertEventHandler(this.checkToBool);
            obsoleto.DataBindings.Add(dbObsoleto);

            // Prezzi
            this.tipologiaCoBox.Enabled = false;
            // A stored ricarica of "1" selects "Su ricarica" (index 2); any other value selects
            // "Standard". Setting the index runs tipologiaCoBox_SelectedIndexChanged, which writes
            // default charging and description texts, so it must happen before the stored values
            // below overwrite them.
            if (result.dataTable.Rows[0]["ricarica"].ToString().CompareTo("1") == 0)
            {
                this.tipologiaCoBox.SelectedIndex = 2;
            }
            else
            {
                this.tipologiaCoBox.SelectedIndex = 1;
            }

            // The unboxing cast requires the column to hold a decimal.
            this.prezzoBase.Value = (decimal)result.dataTable.Rows[0]["prezzoBase"];
            this.periodicitaPB.Text = result.dataTable.Rows[0]["periodicitaPB"].ToString();
            this.modalitaPB.Text = result.dataTable.Rows[0]["modalitaPB"].ToString();
            this.descDFBase.Text = result.dataTable.Rows[0]["descDFBase"].ToString();

            this.prezzoSingolo.Value = (decimal)result.dataTable.Rows[0]["prezzoSingolo"];
            this.periodicitaPS.Text = result.dataTable.Rows[0]["periodicitaPS"].ToString();
            this.modalitaPS.Text = result.dataTable.Rows[0]["modalitaPS"].ToString();
            this.descDFSingolo.Text = result.dataTable.Rows[0]["descDFSingolo"].ToString();

            this.um.Enabled = false;
            // The unit is locked for a saved service. DBValueToString turns the stored code into
            // the combo's display text, and the direct handler call relabels the per-delivery
            // price.
            this.um.Text = ServiziUMUtils.DBValueToString(result.dataTable.Rows[0]["um"].ToString());
            this.um_SelectionChangeCommitted(null, null);

            this.iva.Value = decimal.Parse(result.dataTable.Rows[0]["iva"].ToString());

            // Same order as in resetCheckInsert: the sede box first, then the cost-centre boxes
            // using its sede list.
            this.sediBox.setParam(SediBoxUtils.TipoTabella.Servizi, this.openID);
            this.centriCostoPB.setParam(CentriCostoUtils.TipoTabella.ServizioPB, this.openID, this.sediBox.param.getListaSedi(), null);
            this.centriCostoPS.setParam(CentriCostoUtils.TipoTabella.ServizioPS, this.openID, this.sediBox.param.getListaSedi(), null);

            // "Off" turns auto-delivery off, "Pres" selects presence mode, and any other value
            // selects card mode.
            if (result.dataTable.Rows[0]["autoErog"].ToString().CompareTo("Off") != 0)
            {
                this.autoErogCB.Checked = true;

                if (result.dataTable.Rows[0]["autoErog"].ToString().CompareTo("Pres") == 0)
                {
                    this.autoErogType.SelectedIndex = 0;

                    // "In" maps to entrata, "Out" to uscita, and anything else, including "Pres",
                    // to presenza.
                    if (result.dataTable.Rows[0]["inOutType"].ToString().CompareTo("In") == 0)
                        this.autoErogInOutType.SelectedIndex = 0;
                    else if (result.dataTable.Rows[0]["inOutType"].ToString().CompareTo("Out") == 0)
                        this.autoErogInOutType.SelectedIndex = 1;
                    else
                        this.autoErogInOutType.SelectedIndex = 2;
                }
                else
                {
                    this.autoErogType.SelectedIndex = 1;

                    // Checked only when the value is neither DB null nor "0".
                    this.autoErogInOutBlock.Checked = (!(result.dataTable.Rows[0]["inOutBlock"] is System.DBNull) && result.dataTable.Rows[0]["inOutBlock"].ToString().CompareTo("0") != 0);
                }

                // A null time leaves its checkbox off; otherwise the checkbox is turned on and the
                // stored time text goes into the time box.
                if (result.dataTable.Rows[0]["timeAfter"] is System.DBNull)
                {
                    this.autoErogTimeAfterCB.Checked = false;
                }
                else
                {
                    this.autoErogTimeAfterCB.Checked = true;
                    this.autoErogTimeAfter.Text = result.dataTable.Rows[0]["timeAfter"].ToString();                    
                }

                if (result.dataTable.Rows[0]["timeBefore"] is System.DBNull)
                {
                    this.autoErogTimeBeforeCB.Checked = false;
                }
                else
                {
                    this.autoErogTimeBeforeCB.Checked = true;
                    this.autoErogTimeBefore.Text = result.dataTable.Rows[0]["timeBefore"].ToString();
                }
            }
            else
            {
                // With auto-delivery off, the sub-controls return to the same defaults delBox
                // uses.
                this.autoErogCB.Checked = false;

                this.autoErogType.SelectedIndex = 0;
                this.autoErogInOutType.SelectedIndex = 0;
                this.autoErogInOutBlock.Checked = false;
                this.autoErogTimeAfterCB.Checked = false;
                this.autoErogTimeBeforeCB.Checked = false;
            }

            // Called directly because SelectionChangeCommitted never fires for changes made in
            // code, and CheckedChanged fires only on a real change. Together they re-apply group
            // enabling, the mode layout and time-box enabling for the loaded state.
            autoErogCB_CheckedChanged(null, null);
            autoErogType_SelectionChangeCommitted(null, null);
            autoErogTimeAfterBeforeCB_CheckedChanged(null, null);
                         

            this.error.Clear();
        }

        // carica il nuovo inserimento
        // ritorna false se il campo obbligatorio (nome) non è compilato
        public bool newInsert()
        {
            // Returns before touching the database when any required field is missing.
            if (!controllaCampi())
            {
                return false;
            }
            
            // insert del nuovo servizio.
            MySqlCommand comm = new MySqlCommand("INSERT INTO servizi VALUES(null, ?asilo, ?nome, ?descrizione, ?predefinito, ?obsoleto, ?ricarica, ?prezzoBase, ?periodicitaPB, ?modalitaPB, ?prezzoSingolo, ?periodicitaPS, ?modalitaPS, ?um, ?iva, ?descDFBase, null, ?descDFSingolo, null, ?autoErog, ?inOutBlock, ?inOutType, ?timeAfter, ?timeBefore)");

            // The asilo column gets "Nido" when checkVersion returns VER_INFONIDO_ADMIN, and
            // "Materna" otherwise.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                comm.Parameters.AddWithValue("?asilo", "Nido");
            else
                comm.Parameters.AddWithValue("?asilo", "Materna");

            comm.Parameters.AddWithValue("?nome", this.nome.Text);
            comm.Parameters.AddWithValue("?descrizione", this.descrizione.Text);

            // Flags are stored as "1"/"0" strings, the same form boolToCheck expects when they are
            // bound on load.
            if (this.predefinito.Checked)
                comm.Parameters.AddWithValue("?predefinito", "1");
            else
                comm.Parameters.AddWithValue("?predefinito", "0");

            if (this.obsoleto.Checked)
                comm.Parameters.AddWithValue("?obsoleto", "1");
            else
                comm.Parameters.AddWithValue("?obsoleto", "0");
                        
            // Index 2 ("Su ricarica") stores "1". Index 1 ("Standard") stores "0", and
            // controllaCampi has already rejected index 0.
            if (this.tipologiaCoBox.SelectedIndex == 2)
            {// tipologia su ricarica
                comm.Parameters.AddWithValue("?ricarica", "1");
            }
            else
            {
                comm.Parameters.AddWithValue("?ricarica", "0");
            }

            comm.Parameters.AddWithValue("?prezzoBase", this.prezzoBase.Value);

            comm.Parameters.AddWithValue("?periodicitaPB", this.periodicitaPB.Text);
            comm.Parameters.AddWithValue("?modalitaPB", this.modalitaPB.Text);

            comm.Parameters.AddWithValue("?prezzoSingolo", this.prezzoSingolo.Value);

            comm.Parameters.AddWithValue("?periodicitaPS", this.periodicitaPS.Text);
            comm.Parameters.AddWithValue("?modalitaPS", this.modalitaPS.Text);

            // stringToDBValue is the reverse of the DBValueToString used on load.
            comm.Parameters.AddWithValue("?um", ServiziUMUtils.stringToDBValue(this.um.Text));
            comm.Parameters.AddWithValue("?iva", this.iva.Value);

            comm.Parameters.AddWithValue("?descDFBase", this.descDFBase.Text);
            comm.Parameters.AddWithValue("?descDFSingolo", this.descDFSingolo.Text);

            // Example: with the checkbox on and "Con tessere RFID" (index 1), "Card" is sent. With
            // the checkbox off, "Off" is sent whatever mode is selected.
            string autoErogSend = "Off";
            if (this.autoErogCB.Checked && this.autoErogType.SelectedIndex == 0)
                autoErogSend = "Pres";
            else if (this.autoErogCB.Checked && this.autoErogType.SelectedIndex == 1)
                autoErogSend = "Card";
            comm.Parameters.AddWithValue("?autoErog", autoErogSend);

            string autoErogInOutBlockSend = "0";
            // "1" only in card mode with the block box checked; this does not depend on the
            // auto-delivery checkbox.
            if (this.autoErogType.SelectedIndex == 1 && this.autoErogInOutBlock.Checked)
                autoErogInOutBlockSend = "1";
            comm.Parameters.AddWithValue("?inOutBlock", autoErogInOutBlockSend);

            string autoErogInOutTypeSend = "In";
            // Only presence mode can send "Out" or "Pres"; card mode always sends "In". Example:
            // presence mode with "presenza" (index 2) sends "Pres".
            if (this.autoErogType.SelectedIndex == 0 && this.autoErogInOutType.SelectedIndex == 1)
                autoErogInOutTypeSend = "Out";
            else if (this.autoErogType.SelectedIndex == 0 && this.autoErogInOutType.SelectedIndex == 2)
                autoErogInOutTypeSend = "Pres";
            comm.Parameters.AddWithValue("?inOutType", autoErogInOutTypeSend);

            // A time is sent only when its checkbox is on and the box holds text; otherwise the
            // parameter is null. Here the text goes to MySQL as it is, while saveModify parses it
            // into a TimeSpan.
            if (this.autoErogTimeAfterCB.Checked && this.autoErogTimeAfter.Text.Length > 0)
                comm.Parameters.AddWithValue("?timeAfter", this.autoErogTimeAfter.Text);
            else
                comm.Parameters.AddWithValue("?timeAfter", null);
            if (this.autoErogTimeBeforeCB.Checked && this.autoErogTimeBefore.Text.Length > 0)
                comm.Parameters.AddWithValue("?timeBefore", this.autoErogTimeBefore.Text);
            else
                comm.Parameters.AddWithValue("?timeBefore", null);

            // On failure nothing else is saved and openID keeps its previous value.
            if (!this.database.insert(comm))
            {
                MessageBox.Show(fNido.databaseInsertError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The new row's ID is read back from the command and handed to each child box through
            // replaceRifID before its saveToDB. The children are saved only after the service row
            // has an ID.
            this.openID = comm.LastInsertedId.ToString();

            this.centriCostoPB.replaceRifID(this.openID);
            this.centriCostoPB.saveToDB();
            this.centriCostoPS.replaceRifID(this.openID);
            this.centriCostoPS.saveToDB();

            this.sediBox.replaceRifID(this.openID);
            this.sediBox.saveToDB();
            
            return true;
        }

        // salva la modifica del risultato nel database
        // ritorna false se il campo obbligatorio (nome) non è compilato
        public bool saveModify(InfoNidoResult result)
        {
            // Writes the controls into the first row of the same result boxDataBind loaded. nome,
            // descrizione, predefinito and obsoleto are not written here because their data
            // bindings already carry the edits into that row.
            if (!controllaCampi())
            {
                return false;
            }
            
            if (this.tipologiaCoBox.SelectedIndex == 2)
            {// tipologia su ricarica
                result.dataTable.Rows[0]["ricarica"] ="1";
            }
            else
            {// tipologia standard
                result.dataTable.Rows[0]["ricarica"] = "0";
            }

            result.dataTable.Rows[0]["prezzoBase"] = this.prezzoBase.Value;
            result.dataTable.Rows[0]["periodicitaPB"] = this.periodicitaPB.Text;
            result.dataTable.Rows[0]["modalitaPB"] = this.modalitaPB.Text;
            result.dataTable.Rows[0]["descDFBase"] = this.descDFBase.Text;
            
            result.dataTable.Rows[0]["prezzoSingolo"] = this.prezzoSingolo.Value;
            result.dataTable.Rows[0]["periodicitaPS"] = this.periodicitaPS.Text;
            result.dataTable.Rows[0]["modalitaPS"] = this.modalitaPS.Text;
            result.dataTable.Rows[0]["descDFSingolo"] = this.descDFSingolo.Text;

            result.dataTable.Rows[0]["um"] = ServiziUMUtils.stringToDBValue(this.um.Text);
            result.dataTable.Rows[0]["iva"] = this.iva.Value;

            // Same encoding as in newInsert, so loading and both save paths agree on the stored
            // strings.
            string autoErogSend = "Off";
            if (this.autoErogCB.Checked && this.autoErogType.SelectedIndex == 0)
                autoErogSend = "Pres";
            else if (this.autoErogCB.Checked && this.autoErogType.SelectedIndex == 1)
                autoErogSend = "Card";
            result.dataTable.Rows[0]["autoErog"] = autoErogSend;

            string autoErogInOutBlockSend = "0";
            if (this.autoErogType.SelectedIndex == 1 && this.autoErogInOutBlock.Checked)
                autoErogInOutBlockSend = "1";
            result.dataTable.Rows[0]["inOutBlock"] = autoErogInOutBlockSend;

            string autoErogInOutTypeSend = "In";
            if (this.autoErogType.SelectedIndex == 0 && this.autoErogInOutType.SelectedIndex == 1)
                autoErogInOutTypeSend = "Out";
            else if (this.autoErogType.SelectedIndex == 0 && this.autoErogInOutType.SelectedIndex == 2)
                autoErogInOutTypeSend = "Pres";
            result.dataTable.Rows[0]["inOutType"] = autoErogInOutTypeSend;

            // Unlike newInsert, the time text is parsed into a TimeSpan before it is stored in the
            // row's column.
            if (this.autoErogTimeAfterCB.Checked && this.autoErogTimeAfter.Text.Length > 0)
                result.dataTable.Rows[0]["timeAfter"] = TimeSpan.Parse(this.autoErogTimeAfter.Text);
            else
                result.dataTable.Rows[0]["timeAfter"] = System.DBNull.Value;
            if (this.autoErogTimeBeforeCB.Checked && this.autoErogTimeBefore.Text.Length > 0)
                result.dataTable.Rows[0]["timeBefore"] = TimeSpan.Parse(this.autoErogTimeBefore.Text);
            else
                result.dataTable.Rows[0]["timeBefore"] = System.DBNull.Value;

            // EndEdit commits the pending edits on the row before saveResult reads it.
            result.dataTable.Rows[0].EndEdit();
            
            // A failed save shows a message and returns false before the child boxes are saved.
            InfoNidoDB.SaveResultStatus status = this.database.saveResult(result);
            if (status == InfoNidoDB.SaveResultStatus.CONCURRENCY)
            {
                MessageBox.Show(fNido.databaseSaveResultConcurrency, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (status == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
            {
                MessageBox.Show(fNido.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (status == InfoNidoDB.SaveResultStatus.CONCURRENCY || status == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
            {
                return false;
            }

            // Cost-centre boxes are saved only when they report changes; the sede box is saved
            // every time.
            if (this.centriCostoPB.Insert)
            {
                this.centriCostoPB.saveToDB();
            }
            if(this.centriCostoPS.Insert)
            {
                this.centriCostoPS.saveToDB();
            }
            this.sediBox.saveToDB();

            return true;
        }

        // controlla i campi obbligatori
        // ritorna true se il controllo è andato a buon fine
        private bool controllaCampi()
        {
            // Clears old marks first and keeps checking after the first failure, so every missing
            // field gets an icon before the single message box appears.
            this.error.Clear();
            bool go = true;

            if (this.nome.Text.Length == 0)
            {
                go = false;
                this.error.SetError(this.nome, "Il campo \"Nome\" è obbligatorio");
            }

            // Enabled is false while the price group is disabled (tipologia on its placeholder),
            // so the descriptions are required only once a type is chosen. In ricarica mode
            // descDFSingolo is hidden but still checked; the tipologia handler fills it with a
            // default when it is empty.
            if (this.descDFBase.Enabled && this.descDFBase.Text.Length == 0)
            {
                go = false;
                this.error.SetIconAlignment(this.descDFBase, ErrorIconAlignment.BottomRight);
                this.error.SetError(this.descDFBase, "Il campo \"Descrizione doc. fiscale\" è obbligatorio");
            }
            if (this.descDFSingolo.Enabled && this.descDFSingolo.Text.Length == 0)
            {
                go = false;
                this.error.SetIconAlignment(this.descDFSingolo, ErrorIconAlignment.BottomRight);
                this.error.SetError(this.descDFSingolo, "Il campo \"Descrizione doc. fiscale\" è obbligatorio");
            }

            // Index 0 is the "Seleziona una tipologia..." placeholder.
            if (this.tipologiaCoBox.SelectedIndex == 0)
            {
                go = false;
                this.error.SetError(this.tipologiaCoBox, "E' obbligatorio indicare la tipologia del servizio.");
            }

            if(!go)
            {
                MessageBox.Show(fNido.saveNewCampiObbligatori, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
            {
                return true;
            }
        }

        // risolve i problemi di connessione alla colonna avente il valore di tipo boolean(0,1) nel database
        private void boolToCheck(object sender, ConvertEventArgs e)
        {
            // Expects the column value as a string. Only "1" becomes checked; every other string
            // becomes unchecked.
            string value = (string)e.Value;
            if (value.CompareTo("1") == 0)
            {
                e.Value = true;
                return;
            }
            e.Value = false;
        }

        // risolve i problemi di connessione alla colonna avente il valore di tipo boolean(0,1) nel database
        private void checkToBool(object sender, ConvertEventArgs e)
        {
            // Turns the checkbox state back into the "1"/"0" string kept in the column.
            bool value = (bool)e.Value;
            if (value)
            {
                e.Value = "1";
                return;
            }
            e.Value = "0";
        }
        #endregion

        #region controlla cambiamenti in TextBox, NumericUpDown, MaskedTextBox, ComboBox

        /// <summary>
        /// Each edit handler here raises the dirty flag. Key, click and commit events fire only on
        /// user action, while ValueChanged also fires for values set in code.
        /// </summary>
        private void boxes_KeyUp(object sender, KeyEventArgs e)
        {
            this.insert = true;
        }

        private void boxes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.insert = true;
        }

        private void boxes_Click(object sender, EventArgs e)
        {
            this.insert = true;
        }

        private void boxes_ValueChanged(object sender, EventArgs e)
        {
            // Refreshes the VAT-inclusive labels: a price change updates its own label, and a VAT
            // change updates both. Because ValueChanged also fires for values set in code, loading
            // a service updates the labels too.
            if(sender.Equals(this.prezzoBase) || sender.Equals(this.iva))
            {
                this.prezzoBaseIvato.Text = PagamentiUtils.getTotaleIvatoString(this.prezzoBase.Value, this.iva.Value, true, true, true);
            }
            if (sender.Equals(this.prezzoSingolo) || sender.Equals(this.iva))
            {
                this.prezzoSingoloIvato.Text = PagamentiUtils.getTotaleIvatoString(this.prezzoSingolo.Value, this.iva.Value, true, true, true);
            }

            this.insert = true;
        }

        private void um_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Direct calls pass null sender and event args, which this handler does not use.
            this.prezzoSingoloLabel.Text = "Prezzo (" + ServiziUMUtils.stringToPriceValue(this.um.Text) + ")";
            this.insert = true;
        }
        #endregion

        private void llButton_Click(object sender, EventArgs e)
        {
            // Opens a modal label picker. The button's Tag, "base" or "sing", decides which
            // description box receives the chosen label.
            LoadLabel obj = new LoadLabel(true, false);            

            if (((Button)sender).Tag.ToString().CompareTo("base") == 0)
                obj.SenderObj = this.descDFBase;
            if (((Button)sender).Tag.ToString().CompareTo("sing") == 0)
                obj.SenderObj = this.descDFSingolo;
            
            obj.resultClick += new EventHandler(win_resultClick);
            obj.ShowDialog();
        }

        // richiama l'evento di LoadLabel (label.cs) che inserisce la label nel TxtBox
        private void win_resultClick(object sender, EventArgs e)
        {
            // Raises the dirty flag, then lets LoadLabel put the chosen label into its target box.
            this.insert = true;
            LoadLabel.loadTextBox(sender, e);
        }

        private void prezziGroupBox_SizeChanged(object sender, EventArgs e)
        {
            // Keeps a fixed 467 px for the columns beside the descriptions. Example: the designer
            // width of 679 gives 679 - 467 = 212, the descriptions' designer width.
            this.descDFBase.Size = new Size(this.prezziGroupBox.Size.Width - (237 + 230), 75);
            this.descDFSingolo.Size = new Size(this.prezziGroupBox.Size.Width - (237 + 230), 75);
        }

            
        private void tipologiaCoBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (placeholder) disables the price group. Index 1 (Standard) shows both price
            // rows with default periods. Index 2 (Su ricarica) hides the per-delivery row and
            // locks the base period.
            if (this.tipologiaCoBox.SelectedIndex == 0)
            {// nulla
                this.prezziGroupBox.Enabled = false;
            }
            else if (this.tipologiaCoBox.SelectedIndex == 1)
            {// nuovo servizio
                this.prezziGroupBox.Enabled = true;

                this.prezzoBaseLabel.Text = "    Prezzo base (€):";
                this.periodicitaPB.Text = PeriodicitaUtils.defaultPeriodicitaPBase();
                this.periodicitaPB.Enabled = true;
                this.modalitaPB.Text = PeriodicitaUtils.defaultModalitaPBase();

                this.periodicitaPS.Text = PeriodicitaUtils.defaultPeriodicitaPSingolo();
                this.periodicitaPS.Visible = true;
                this.periodicitaPSLabel.Visible = true;
                this.modalitaPS.Visible = true;
                this.centriCostoPSLabel.Visible = true;
                this.centriCostoPS.Visible = true;
                this.descDFSingolo.Visible = true;
                this.descDFSingoloLabel.Visible = true;
                this.llSingolo.Visible = true;

                // Switching type swaps the other type's default description for this type's
                // default; text the user wrote stays.
                if (this.descDFBase.Text.Length == 0 || this.descDFBase.Text.CompareTo(fNido.serviziDescRicarica) == 0)
                    this.descDFBase.Text = fNido.serviziDescPrezzoBase;
                if (this.descDFSingolo.Text.Length == 0)
                    this.descDFSingolo.Text = fNido.serviziDescErogazioni;
            }
            else if (this.tipologiaCoBox.SelectedIndex == 2)
            {
                this.prezziGroupBox.Enabled = true;

                this.prezzoBaseLabel.Text = "Prezzo ricarica (€):";
                this.periodicitaPB.Text = PeriodicitaUtils.defaultPeriodicitaPRicarica();
                this.periodicitaPB.Enabled = false;
                this.modalitaPB.Text = PeriodicitaUtils.defaultModalitaPRicarica();

                // The hidden per-delivery row still gets a manual period, since it is saved with
                // the rest.
                this.periodicitaPS.Text = PeriodicitaUtils.periodicitaManuale();
                this.periodicitaPS.Visible = false;
                this.periodicitaPSLabel.Visible = false;
                this.modalitaPS.Visible = false;
                this.centriCostoPSLabel.Visible = false;
                this.centriCostoPS.Visible = false;
                this.descDFSingolo.Visible = false;
                this.descDFSingoloLabel.Visible = false;
                this.llSingolo.Visible = false;

                // Mirror of the Standard branch: the Standard default description is replaced by
                // the recharge one, and an empty per-delivery description gets its default.
                if (this.descDFBase.Text.Length == 0 || this.descDFBase.Text.CompareTo(fNido.serviziDescPrezzoBase) == 0)
                    this.descDFBase.Text = fNido.serviziDescRicarica;
                if (this.descDFSingolo.Text.Length == 0)
                    this.descDFSingolo.Text = fNido.serviziDescErogazioni;
            }

            // Also raised for code-driven index changes, so delBox and boxDataBind leave the flag
            // set.
            this.insert = true;
        }

        private void sediBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Pushes the sede list currently selected in the sede box to both cost-centre boxes.
            this.centriCostoPB.setListaSediRiferimento_RagSociale(this.sediBox.param.getListaSedi(), null);
            this.centriCostoPS.setListaSediRiferimento_RagSociale(this.sediBox.param.getListaSedi(), null);
        }

        /// <summary>
        /// A change in one cost-centre list refreshes the other box's texts and list.
        /// </summary>
        private void centriCostoPB_ListaCCModificata()
        {
            this.centriCostoPS.aggiornaTestiELista(false);
        }

        private void centriCostoPS_ListaCCModificata()
        {
            this.centriCostoPB.aggiornaTestiELista(false);
        }

        private void autoErogCB_CheckedChanged(object sender, EventArgs e)
        {
            // Every auto-delivery sub-control follows the main checkbox through its group box.
            this.autoErogGB.Enabled = this.autoErogCB.Checked;
        }

        private void autoErogType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Unlike the boxes_* handlers, this also sets the flag on the direct calls from delBox
            // and boxDataBind.
            this.insert = true;
            if (this.autoErogType.SelectedIndex == 0)// pres
            {
                this.autoErogInOutBlock.Visible = false;

                this.autoErogInOutTypeLabel.Visible = true;
                this.autoErogInOutType.Visible = true;

                // Presence mode shows the entrata/uscita/presenza combo, so the time controls sit
                // further right. Card mode hides the combo and shifts each of them 136 px left
                // (345 to 209, 431 to 295, 492 to 356, 578 to 442).
                this.autoErogTimeAfterCB.Location = new Point(345, this.autoErogTimeAfterCB.Location.Y);
                this.autoErogTimeAfter.Location = new Point(431, this.autoErogTimeAfter.Location.Y);
                this.autoErogTimeBeforeCB.Location = new Point(492, this.autoErogTimeBeforeCB.Location.Y);
                this.autoErogTimeBefore.Location = new Point(578, this.autoErogTimeBefore.Location.Y);
            }
            else
            {
                this.autoErogInOutBlock.Visible = true;

                this.autoErogInOutTypeLabel.Visible = false;
                this.autoErogInOutType.Visible = false;

                this.autoErogTimeAfterCB.Location = new Point(209, this.autoErogTimeAfterCB.Location.Y);
                this.autoErogTimeAfter.Location = new Point(295, this.autoErogTimeAfter.Location.Y);
                this.autoErogTimeBeforeCB.Location = new Point(356, this.autoErogTimeBeforeCB.Location.Y);
                this.autoErogTimeBefore.Location = new Point(442, this.autoErogTimeBefore.Location.Y);
            }
        }

        private void autoErogTimeAfterBeforeCB_CheckedChanged(object sender, EventArgs e)
        {
            // An unchecked time is disabled and emptied, so both save paths treat it as missing
            // and store null.
            this.autoErogTimeAfter.Enabled = this.autoErogTimeAfterCB.Checked;
            if (!this.autoErogTimeAfterCB.Checked)
                this.autoErogTimeAfter.Text = "";
            this.autoErogTimeBefore.Enabled = this.autoErogTimeBeforeCB.Checked;
            if (!this.autoErogTimeBeforeCB.Checked)
                this.autoErogTimeBefore.Text = "";
        }

        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Keeps keystrokes from changing these combo boxes, so selections come from the
            // drop-down list.
            e.SuppressKeyPress = true;
        }
    }
}
