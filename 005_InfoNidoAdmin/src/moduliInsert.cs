/*
 * Edits one row of the moduli table: general data, billing type, typology (standard or recharge),
 * periodicity, mode, VAT, fiscal description and a grid of time bands. The host calls setDatabase
 * first. It then calls delBox for a blank record or boxDataBind with a query result, and finally
 * newInsert or saveModify to persist the row. openID is null for a new record and holds the row ID
 * otherwise; it chooses which sede and cost-centre data the two child boxes load. The Insert
 * property ORs the local dirty flag with the grid's and child boxes' flags. moduloType remembers
 * the applied billing type so a later change can be confirmed or reverted.
 */
using InfoAsiloComponents;
using InfoNido;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InfoNido_Admin
{
    public partial class moduliInsert : UserControl
    {
        private const String titoloForm = "Moduli orari";
        private InfoNidoDB database;
        /// <summary>
        /// Dirty flag: set by every edit handler and cleared only by resetCheckInsert.
        /// </summary>
        private Boolean insert;
        private ErrorProvider error;

        /// <summary>
        /// ID of the record on screen, or null while a new one is being entered.
        /// </summary>
        private String openID;

        public moduliInsert()
        {
            InitializeComponent();
            // attivazione box sedi
            labelSedi.Visible = SediUtils.sediEnable;
            sediBox.Visible = SediUtils.sediEnable;
            // The panel normally spans y 16 to 119 and would cover the sede row at y 98; shrinking
            // it to 77 ends it at 93, above the combo box.
            if (SediUtils.sediEnable)
                panelGenerali.Size = new Size(panelGenerali.Size.Width, 77);

            // The lists are bound here once; later code picks an entry by assigning Text.
            periodicita.DataSource = PeriodicitaUtils.getListaArray();
            modalita.DataSource = PeriodicitaUtils.getModalitaArray();
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip() { IsBalloon = false, ToolTipIcon = ToolTipIcon.None };
            tooltip.SetToolTip(llBase, "Inserisci etichetta");
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            centriCosto.setDatabase(database);
            sediBox.setDatabase(database);
        }

        /// <summary>
        /// Clears the local flag and reloads both child boxes, dropping their pending changes.
        /// sediBox must be set before centriCosto because the cost centres are filtered by its sede
        /// list.
        /// </summary>
        public void resetCheckInsert()
        {
            insert = false;
            if (openID != null)
                sediBox.setParam(SediBoxUtils.TipoTabella.Moduli, openID);
            else
                sediBox.setParam(SediBoxUtils.TipoTabella.Moduli, true); // clear
            centriCosto.setParam(CentriCostoUtils.TipoTabella.Modulo, openID, sediBox.param.getListaSedi(), null);
        }

        public Boolean Insert
        {
            // True if any of the four sources holds unsaved edits.
            get { return insert || fasceViewInsert.InsertGlob || centriCosto.Insert || sediBox.Insert; }
        }

        public String OpenID
        {
            get { return openID; }
        }

        /// <summary>
        /// Resets every field to the defaults of a new standard record, with VAT 21 and an empty
        /// band set.
        /// </summary>
        public void delBox()
        {
            this.openID = null;
            nome.Text = "";
            descrizione.Text = "";
            obsoleto.Checked = false;

            moduloType = ModuloType.STANDARD;
            descDF.Text = "";
            periodicita.Text = PeriodicitaUtils.defaultPeriodicitaModuloStandard();
            modalita.Text = PeriodicitaUtils.defaultModalitaModulo();
            iva.Value = 21;
            tipologiaCoBox.Enabled = true;
            tipologiaCoBox.SelectedIndex = 0;
            tipo.Enabled = true;
            tipo.SelectedIndex = 0;
            // Called directly because assigning SelectedIndex 0 raises no event when the index is
            // already 0, and the label and description must still be refreshed.
            tipo_SelectedIndexChanged(null, null);
            // sedi
            sediBox.setParam(SediBoxUtils.TipoTabella.Moduli, true); // clear
            centriCosto.setParam(CentriCostoUtils.TipoTabella.Modulo, sediBox.param.getListaSedi(), null);
            fasceViewInsert.setFasce("<fasce></fasce>", tipo.Text);
            error.Clear();
        }

        /// <summary>
        /// An empty result falls back to delBox, so the control then behaves as a new record.
        /// </summary>
        public void boxDataBind(InfoNidoResult result)
        {
            if (result.dataTable.Rows.Count > 0)
                this.openID = result.dataTable.Rows[0]["ID"].ToString();
            else
            {
                this.openID = null;
                delBox();
                return;
            }

            // Only name, description and obsolete flag are two-way bound. The other fields are
            // copied by value, which is why saveModify writes them back into the row by hand.
            nome.DataBindings.Clear();
            nome.DataBindings.Add("Text", result.dataTable, "nome", true);
            descrizione.DataBindings.Clear();
            descrizione.DataBindings.Add("Text", result.dataTable, "descrizione", true);

            obsoleto.DataBindings.Clear();
            // The column stores "1" or "0" as text; Format and Parse convert it to and from the
            // checkbox state.
            Binding bindingObsoleto = new Binding("Checked", result.dataTable, "obsoleto");
            bindingObsoleto.Format += new ConvertEventHandler(boolToCheck);
            bindingObsoleto.Parse += new ConvertEventHandler(checkToBool);
            obsoleto.DataBindings.Add(bindingObsoleto);

            // The type is locked for a saved record, and moduloType follows the loaded index: 0
            // gives STANDARD, 1 gives ORARIO.
            tipo.Enabled = false;
            tipo.DataBindings.Clear();
            tipo.DataBindings.Add("Text", result.dataTable, "tipo", true);
            if (tipo.SelectedIndex == 0)
                moduloType = ModuloType.STANDARD;
            else
                moduloType = ModuloType.ORARIO;

            tipologiaCoBox.Enabled = false;
            // Setting this index fires tipologiaCoBox_SelectedIndexChanged, which overwrites
            // periodicity and description with defaults. The stored values are therefore assigned
            // only after this step.
            if (result.dataTable.Rows[0]["ricarica"].ToString().CompareTo("1") == 0)
                tipologiaCoBox.SelectedIndex = 1;
            else
                tipologiaCoBox.SelectedIndex = 0;

            periodicita.Text = result.dataTable.Rows[0]["periodicita"].ToString();
            modalita.Text = result.dataTable.Rows[0]["modalita"].ToString();
            descDF.Text = result.dataTable.Rows[0]["descDF"].ToString();
            // decimal.Parse throws if the stored text is not numeric.
            iva.Value = decimal.Parse(result.dataTable.Rows[0]["iva"].ToString());
            // sedi
            sediBox.setParam(SediBoxUtils.TipoTabella.Moduli, openID);
            centriCosto.setParam(CentriCostoUtils.TipoTabella.Modulo, openID, sediBox.param.getListaSedi(), null);
            // The raw tipo column is passed, not the combo text, so the grid builds the bands of
            // the stored type.
            fasceViewInsert.setFasce(result.dataTable.Rows[0]["fasceXML"].ToString(), result.dataTable.Rows[0]["tipo"].ToString());
            error.Clear();
        }

        /// <summary>
        /// Returns false on failed validation or a failed insert; on success openID is set to the
        /// new row.
        /// </summary>
        public Boolean newInsert()
        {
            error.Clear();
            if (!controllaCampi())
                return false;

            // The first column receives null so the database assigns the ID, which is read back
            // below through LastInsertedId.
            MySql.Data.MySqlClient.MySqlCommand command =
                new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO moduli VALUES(null, " +
                                                        "?asilo, ?nome, ?descrizione, ?obsoleto, ?ricarica, ?tipo, ?periodicita, ?modalita, ?iva, ?descDF, ?descDFCliente, ?fasceXML)");
            // The asilo column is "Nido" under the admin version and "Materna" otherwise.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                command.Parameters.AddWithValue("?asilo", "Nido");
            else
                command.Parameters.AddWithValue("?asilo", "Materna");
            command.Parameters.AddWithValue("?nome", nome.Text);
            command.Parameters.AddWithValue("?descrizione", descrizione.Text);
            if (obsoleto.Checked)
                command.Parameters.AddWithValue("?obsoleto", "1");
            else
                command.Parameters.AddWithValue("?obsoleto", "0");
            if (tipologiaCoBox.SelectedIndex == 1)
                command.Parameters.AddWithValue("?ricarica", "1");
            else
                command.Parameters.AddWithValue("?ricarica", "0");
            command.Parameters.AddWithValue("?tipo", tipo.Text);
            command.Parameters.AddWithValue("?periodicita", periodicita.Text);
            command.Parameters.AddWithValue("?modalita", modalita.Text);
            command.Parameters.AddWithValue("?iva", iva.Value);
            command.Parameters.AddWithValue("?descDF", descDF.Text);
            command.Parameters.AddWithValue("?descDFCliente", "");
            command.Parameters.AddWithValue("?fasceXML", fasceViewInsert.getFasce());

            if (!database.insert(command))
            {
                MessageBox.Show(Properties.Resources.databaseInsertError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else // modifica id riferimento nelle box
            {
                // The child boxes were filled before any ID existed, so their pending rows are
                // re-pointed to the new ID before being saved; reversing these steps would store
                // them without the link.
                openID = command.LastInsertedId.ToString();
                centriCosto.replaceRifID(openID);
                centriCosto.saveToDB();
                sediBox.replaceRifID(openID);
                sediBox.saveToDB();
                return true;
            }
        }

        /// <summary>
        /// Expects the same result passed to boxDataBind, whose first row already carries the bound
        /// fields.
        /// </summary>
        public Boolean saveModify(InfoNidoResult result)
        {
            if (!controllaCampi())
                return false;

            result.dataTable.Rows[0]["ricarica"] = (tipologiaCoBox.SelectedIndex == 1) ? "1" : "0";
            result.dataTable.Rows[0]["iva"] = iva.Value;
            result.dataTable.Rows[0]["descDF"] = descDF.Text;
            result.dataTable.Rows[0]["periodicita"] = periodicita.Text;
            result.dataTable.Rows[0]["modalita"] = modalita.Text;
            result.dataTable.Rows[0]["fasceXML"] = fasceViewInsert.getFasce();

            // Commits the row edit so saveResult sees the changed values.
            result.dataTable.Rows[0].EndEdit(); // confermo modifica

            InfoNidoDB.SaveResultStatus status = database.saveResult(result);
            if (status == InfoNidoDB.SaveResultStatus.CONCURRENCY)
                MessageBox.Show(Properties.Resources.databaseSaveResultConcurrency, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (status == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
                MessageBox.Show(Properties.Resources.databaseSaveResultError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Either failure stops here, so the child boxes are not saved with a row that failed.
            if (status == InfoNidoDB.SaveResultStatus.CONCURRENCY || status == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
                return false;

            // Cost centres are written only when changed, while sedi are always written.
            if (centriCosto.Insert)
                centriCosto.saveToDB();
            sediBox.saveToDB();
            return true;
        }
        /// <summary>
        /// Both required-field errors are marked before the single message, so the user sees every
        /// missing field at once. A null band set returns false without any message from this
        /// method.
        /// </summary>
        private Boolean controllaCampi()
        {
            error.Clear();
            bool controllo = true;
            if (nome.Text.Length == 0)
            {
                controllo = false;
                error.SetError(nome, "Il campo \"Nome\" è obbligatorio");
            }
            if (descDF.Enabled && descDF.Text.Length == 0)
            {
                controllo = false;
                error.SetIconAlignment(descDF, ErrorIconAlignment.BottomRight);
                error.SetError(descDF, "Il campo \"" + descDFLabel.Text + "\" è obbligatorio");
            }
            if (!controllo)
            {
                MessageBox.Show(Properties.Resources.saveNewCampiObbligatori, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (fasceViewInsert.getFasce() == null)
                return false;
            return true;
        }

        private void boolToCheck(object sender, ConvertEventArgs e)
        {
            String value = ((String)e.Value);
            // Any value other than "1" unchecks the box.
            if (value.CompareTo("1") == 0)
                e.Value = true;
            else
                e.Value = false;
        }

        private void checkToBool(object sender, ConvertEventArgs e)
        {
            Boolean value = (Boolean)e.Value;
            if (value)
                e.Value = "1";
            else
                e.Value = "0";
        }

        private void boxes_KeyUp(object sender, KeyEventArgs e)
        {
            insert = true;
        }

        private void boxes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            insert = true;
        }

        /// <summary>
        /// Changing between types discards the bands, so confirmation is asked when a saved record
        /// or edited bands exist. For example, moduloType STANDARD and a new index 1 prompts. On
        /// No, resetting the index fires tipo_SelectedIndexChanged, which restores moduloType and
        /// the description.
        /// </summary>
        private void tipo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (openID != null || fasceViewInsert.InsertGlob)
            {
                if ((moduloType == ModuloType.STANDARD && tipo.SelectedIndex == 1) ||
                    (moduloType == ModuloType.ORARIO && tipo.SelectedIndex == 0))
                {
                    DialogResult result = MessageBox.Show(Properties.Resources.moduliCambioTipologia,
                        titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        fasceViewInsert.setFasce("<fasce></fasce>", tipo.Text);
                    }
                    else
                    {
                        if (moduloType == ModuloType.STANDARD)
                            tipo.SelectedIndex = 0;
                        else
                            tipo.SelectedIndex = 1;
                        insert = true;
                        return; // blocchiamo il cambiamento!
                    }
                }
            }
            else
                fasceViewInsert.setFasce("<fasce></fasce>", tipo.Text);
            insert = true;
        }

        private void boxes_Click(object sender, EventArgs e)
        {
            insert = true;
        }

        private void boxes_ValueChanged(object sender, EventArgs e)
        {
            // The grid gets the new VAT so its amounts follow it.
            if (sender.Equals(iva))
                fasceViewInsert.setIva(iva.Value);
            insert = true;
        }

        /// <summary>
        /// Recharge (index 1) sets its own label and description and forces the recharge
        /// periodicity, disabling the box. Standard restores the standard periodicity.
        /// </summary>
        private void tipologiaCoBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tipologiaCoBox.SelectedIndex == 1)
            {
                descDFLabel.Text = "Desc. doc. fiscali\nprezzo ricarica:";
                descDF.Text = Properties.Resources.moduliDescRicarica;
            }
            // periodicità
            periodicita.Text = tipologiaCoBox.SelectedIndex == 1 ? PeriodicitaUtils.defaultPeriodicitaModuloRicarica() : PeriodicitaUtils.defaultPeriodicitaModuloStandard();
            periodicita.Enabled = tipologiaCoBox.SelectedIndex == 1 ? false : true;

            // Refreshes label and text for the current type. It acts only for standard typology,
            // so recharge text is kept.
            tipo_SelectedIndexChanged(null, null);
            insert = true;
        }

        private void tipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, Standard with Orario gives ORARIO and the "totale ore" label and text.
            if (tipologiaCoBox.SelectedIndex == 0)
            {
                if (tipo.SelectedIndex == 0) // Anticipi
                {
                    moduloType = ModuloType.STANDARD;
                    descDFLabel.Text = "Desc. doc. fiscali\nanticipi-ritardi:";
                    descDF.Text = Properties.Resources.moduliDescAntRit;
                }
                else // Ore
                {
                    moduloType = ModuloType.ORARIO;
                    descDFLabel.Text = "Desc. doc. fiscali\ntotale ore:";
                    descDF.Text = Properties.Resources.moduliDescOre;
                }
            }
        }

        private void sediBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Cost centres are re-filtered to the sedi now selected.
            centriCosto.setListaSediRiferimento_RagSociale(sediBox.param.getListaSedi(), null);
        }

        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key is swallowed, so keystrokes cannot change these selections.
            e.SuppressKeyPress = true;
        }

        public enum ModuloType { STANDARD, ORARIO }
        private ModuloType moduloType;

        #region Label database external client

        private void llButton_Click(object sender, EventArgs e)
        {
            LoadLabel win;
            win = new LoadLabel(false, true);
            // The button tagged "base" targets the fiscal description box.
            if (((Button)sender).Tag.ToString().CompareTo("base") == 0)
                win.SenderObj = descDF;

            win.resultClick += new EventHandler(win_resultClick);
            win.ShowDialog();
        }

        /// <summary>
        /// Marks the record dirty and lets LoadLabel fill the target text box.
        /// </summary>
        void win_resultClick(object sender, EventArgs e)
        {
            insert = true;
            LoadLabel.loadTextBox(sender, e);
        }

        #endregion
    }
}
