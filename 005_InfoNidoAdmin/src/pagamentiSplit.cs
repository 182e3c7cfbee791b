/*
 * Lets the user choose a company and the payers of a payment, then writes those choices back into
 * a split-payment record owned by the caller. The caller calls setDatabase, then setParameters to
 * load the record into the controls, and later updateDatiIntestatari to check the input and copy
 * it back. Chosen adults, the chosen client and chosen accounts are kept as ID strings in each
 * control's Tag, while the visible text is only for display. The handlers keep the two adult
 * shares summing to 100, show the client panel only while a client is set, and rebuild the account
 * lists when the company changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using InfoNido;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public partial class pagamentiSplit : UserControl
    {
        /// <summary>
        /// Caption for every message box shown here except the clear-selection prompts for the
        /// adults, which use "Contratti".
        /// </summary>
        private const string titoloForm = "Ragione sociale e Intestatari del pagamento";

        /// <summary>
        /// Must be set through setDatabase before setParameters or any handler runs, because
        /// lookups, account lists and child forms all receive it.
        /// </summary>
        private InfoNidoDB database = null;

        /// <summary>
        /// Account list built by ContiUtils.setListeConti; contoCBox_SelectionChangeCommitted reads
        /// listaID by combo index, so listaID lines up item by item with the account combo boxes.
        /// </summary>
        private ContiUtils._conti conti;
        /// <summary>
        /// Record shared with the caller: setParameters reads from it, and updateDatiIntestatari
        /// writes into its datiIntestatari and esito, so it must be set before saving.
        /// </summary>
        private PagamentiUtils.ParamSplit param = null;

        //Error
        private ErrorProvider error;

        /// <summary>
        /// Builds the designer controls, then fills the three payment-method boxes and sets up the
        /// error icon used by controllaCampi.
        /// </summary>
        public pagamentiSplit()
        {
            // Must come first, since the lines below use the controls it creates.
            this.InitializeComponent();

            //Set Liste in ComboBox
            this.metodoPag1.DataSource = InfoNido.MetodiPagUtils.getListaArray();  ;
            this.metodoPag2.DataSource = InfoNido.MetodiPagUtils.getListaArray();  ;
            this.metodoPagCBox.DataSource = InfoNido.MetodiPagUtils.getListaArray(); ;

            //error
            this.error = new ErrorProvider();
            // The icon stays still beside the field instead of flashing.
            this.error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public void setDatabase(InfoNidoDB db)
        {
            // Only stores the reference; nothing is loaded until setParameters.
            this.database = db;
        }

        //Impostazione parametri da form chiamante
        public void setParameters(PagamentiUtils.ParamSplit paramIntestatari)
        {
            //variabili locali
            this.param = paramIntestatari;
            // Short alias for the incoming data; all loading below reads from it.
            PagamentiUtils.DatiPagamenti datiIn = this.param.datiIntestatari;

            // Tags are cleared first so a second call does not keep payers from an earlier record.
            this.adulto1.Tag = null;
            this.adulto2.Tag = null;
            this.cliente.Tag = null;
            // Unchecking runs splitDividiAdulti_CheckedChanged while the tags are null, so the
            // split controls are disabled and adult 1 gets 100 before any values are loaded.
            this.splitDividiAdulti.Checked = false;

            // The company list is refreshed before any selectID call so that the ID can be found
            // in it.
            this.ragSocialiBox.aggiornaLista();
            // Account lists are built for the record's company before impostaConto picks accounts
            // in the blocks below.
            this.conti = ContiUtils.setListeConti(new ComboBox[] { this.conto1, this.conto2, this.contoCBox }, datiIn.ragSocialeID, this.database);

            //Elemento 1
            if (datiIn.dfAdulto1 != null)
            {
                // selectID is repeated in each block because any one of the three payer kinds may
                // be the only one present.
                this.ragSocialiBox.selectID(datiIn.ragSocialeID, false);
                this.adulto1.Tag = datiIn.dfAdulto1;
                // Adult 2 is stored here too, so it stays shown even when adult 1 pays 100% and
                // the next block is skipped.
                this.adulto2.Tag = datiIn.dfAdulto2;
                // Assigned while the split box is unchecked; the second block may still change it
                // through the linked handler.
                this.splitPercAdulto1.Value = datiIn.a1Perc;
                this.metodoPag1.SelectedItem = InfoNido.MetodiPagUtils.DBValueToString(datiIn.a1MetodoPag);
                // Reselects the stored account by ID in the adult 1 account box.
                ContiUtils.impostaConto(this.conto1, this.conti, datiIn.a1ContoID);
            }

            //Elemento 2
            if (datiIn.dfAdulto2 != null && datiIn.a1Perc != 100)
            {
                // The second adult is treated as a real split only when adult 1 does not pay
                // everything; checking here re-runs the split handler with both tags already set.
                this.splitDividiAdulti.Checked = true;
                this.ragSocialiBox.selectID(datiIn.ragSocialeID, false);
                this.adulto2.Tag = datiIn.dfAdulto2;
                // Its ValueChanged sets adult 1 to the remainder; for example a2Perc 40 gives
                // adult 1 a value of 60.
                this.splitPercAdulto2.Value = datiIn.a2Perc;
                this.metodoPag2.SelectedItem = InfoNido.MetodiPagUtils.DBValueToString(datiIn.a2MetodoPag);
                ContiUtils.impostaConto(this.conto2, this.conti, datiIn.a2ContoID);
            }

            //Caso clienteFornitore
            if (datiIn.clienteID != null)
            {
                this.ragSocialiBox.selectID(datiIn.ragSocialeID, false);
                // The client ID goes in the Tag; relationRefresh later uses it to tick the client
                // box and load the name.
                this.cliente.Tag = datiIn.clienteID;
                // The mode is set before the value so the limits for percent or fixed amount are
                // in place when the amount is assigned. A non-zero fixed amount means "€";
                // otherwise the percentage is loaded.
                this.quotaCBox.SelectedItem = datiIn.cFisso != 0 ? "€" : "%";
                // Example: cFisso 0 and cPerc 30 gives "%" mode with value 30; cFisso 25 gives "€"
                // mode with value 25.
                this.quotaUDown.Value = datiIn.cFisso != 0 ? datiIn.cFisso : datiIn.cPerc;
                // Set through Text rather than SelectedItem; the value from DBValueToString must
                // match a list entry for the box to show it.
                this.metodoPagCBox.Text = MetodiPagUtils.DBValueToString(datiIn.cMetodoPag);
                ContiUtils.impostaConto(this.contoCBox, this.conti, datiIn.cContoID);
            }
            else this.quotaCBox.SelectedItem = "%";

            //Impostazione visualizzazione elementi relativi all'adulto
            relationRefresh();
            
        }

        //Impostazione aliquota IVA della quota
        public void setIva(decimal iva)
        {
            // quotaCBox_SelectedIndexChanged switches on the price tooltip only in "€" mode.
            quotaUDown.Iva = iva;
        }

        //Aggiornamento dati intestatari del pagamento
        public bool updateDatiIntestatari()
        {
            // Cleared first so a failed check leaves esito false for the caller.
            param.esito = false;
            // controllaCampi may move adult 2 into slot 1 before returning, so the fields below
            // are read after that change.
            if (!controllaCampi()) return false;

            // Fields are only written after every check has passed, so a failed save leaves the
            // record unchanged apart from esito.
            this.param.datiIntestatari.ragSocialeID = this.ragSocialiBox.getSelectedID();
            this.param.datiIntestatari.dfAdulto1 = (string)adulto1.Tag;
            this.param.datiIntestatari.a1Perc = this.splitPercAdulto1.Value;
            this.param.datiIntestatari.a1MetodoPag = MetodiPagUtils.stringToDBValue(this.metodoPag1.Text);
            // An account Tag that is null or empty becomes null, which is how "Non specificato" is
            // saved.
            this.param.datiIntestatari.a1ContoID = this.conto1.Tag == null || this.conto1.Tag.ToString() == String.Empty ? null : this.conto1.Tag.ToString();
            this.param.datiIntestatari.dfAdulto2 = (string)adulto2.Tag;
            // Saved even when the split is off; in that case the split handler has left it at 0
            // and adult 1 at 100.
            this.param.datiIntestatari.a2Perc = this.splitPercAdulto2.Value;
            this.param.datiIntestatari.a2MetodoPag = MetodiPagUtils.stringToDBValue(this.metodoPag2.Text);
            this.param.datiIntestatari.a2ContoID = this.conto2.Tag == null || this.conto2.Tag.ToString() == String.Empty ? null : this.conto2.Tag.ToString();
            // The client fields are saved only while the client box is ticked; otherwise they are
            // reset so no stale client stays in the record.
            if (clienteAddebitaCBox.Checked)
            {
                this.param.datiIntestatari.clienteID = (string)this.cliente.Tag;
                // The mode decides which field gets the amount; the other is zeroed, matching how
                // setParameters picks the mode back from cFisso.
                if (this.quotaCBox.SelectedItem.ToString() == "%")
                {
                    this.param.datiIntestatari.cPerc = this.quotaUDown.Value;
                    this.param.datiIntestatari.cFisso = 0;
                }
                else
                {
                    this.param.datiIntestatari.cPerc = 0;
                    this.param.datiIntestatari.cFisso = this.quotaUDown.Value;
                }
                this.param.datiIntestatari.cMetodoPag = MetodiPagUtils.stringToDBValue(this.metodoPagCBox.Text);
                this.param.datiIntestatari.cContoID = this.contoCBox.Tag == null || this.contoCBox.Tag.ToString() == String.Empty ? null : this.contoCBox.Tag.ToString();
            }
            else
            {
                this.param.datiIntestatari.clienteID = null;
                this.param.datiIntestatari.cPerc = 0;
                this.param.datiIntestatari.cFisso = 0;
                // With no client the method falls back to the library default instead of the box
                // text.
                this.param.datiIntestatari.cMetodoPag = MetodiPagUtils.defaultDBValue();
                this.param.datiIntestatari.cContoID = null;
            }

            param.esito = true;
            return true;
        }

        //Aggiornamento lista conti
        private void aggiornaListaConti(bool apriFormConti)
        {
            //Apro liste edit
            if (apriFormConti)
            {
                // Opens the account list editor as a modal dialog; the lists are rebuilt below
                // only after it closes.
                ListeEdit c = new ListeEdit();
                c.setTipo(ListeEdit.TipoTabella.Conti);
                c.setDatabase(this.database);
                c.ShowDialog();
            }

            // Selections are cleared before the lists are rebuilt; the chosen IDs stay in each
            // box's Tag.
            this.conto1.SelectedItem = null;
            this.conto2.SelectedItem = null;
            this.contoCBox.SelectedItem = null;

            //conti 
            conti = ContiUtils.setListeConti(new ComboBox[] { this.conto1, this.conto2, this.contoCBox }, this.ragSocialiBox.getSelectedID(), this.database);
            // Each box is restored from its Tag, so the earlier choice comes back if it is in the
            // new list.
            ContiUtils.impostaConto(this.conto1, this.conti, (string)this.conto1.Tag);
            ContiUtils.impostaConto(this.conto2, this.conti, (string)this.conto2.Tag);
            ContiUtils.impostaConto(this.contoCBox, this.conti, (string)this.contoCBox.Tag);
        }

        //Impostazione visualizzazione elementi relativi all'adulto
        private void relationRefresh()
        {
            // An adult button is usable, and so can open the adult record, only when an ID is set;
            // its text is the name found for that ID.
            this.adulto1.Enabled = adulto1.Tag != null;
            this.adulto1.Text = InfoNido.DBUtils.getNomeAdulto(adulto1.Tag == null ? null : adulto1.Tag.ToString(), this.database);
            this.adulto2.Enabled = adulto2.Tag != null;
            this.adulto2.Text = InfoNido.DBUtils.getNomeAdulto(adulto2.Tag == null ? null : adulto2.Tag.ToString(), this.database);
            // The split box and the adult 1 share are shown only when both adults are set.
            this.splitDividiAdulti.Visible = (adulto1.Tag != null && adulto2.Tag != null);
            this.splitPercAdulto1.Visible = (adulto1.Tag != null && adulto2.Tag != null);
            this.splitPercLabel1.Visible = (adulto1.Tag != null && adulto2.Tag != null);
            // Called directly with null arguments because the handler reads only the controls.
            splitDividiAdulti_CheckedChanged(null, null);

            this.cliente.Enabled = cliente.Tag != null;
            // Changing Checked fires clienteAddebitaCBox_CheckedChanged, which shows the client
            // panel or clears the client.
            this.clienteAddebitaCBox.Checked = cliente.Tag != null;
            // Runs after the line above, so an unticked box ends up with the name found for a null
            // ID.
            this.cliente.Text = DBUtils.getNomeClienteFornitore(cliente.Tag == null ? null : cliente.Tag.ToString(), this.database);
        }

        //Controlla campi pre esecuzione
        private bool controllaCampi()
        {
            // Removes error icons from an earlier attempt.
            this.error.Clear();

            // With no adults, the only valid case is a ticked client in "%" mode at 100. Examples:
            // client at 100% passes, client at 80% fails, any "€" amount fails.
            if (adulto1.Tag == null && adulto2.Tag == null && (!clienteAddebitaCBox.Checked || cliente.Tag == null || this.quotaCBox.SelectedItem.ToString() == "€" || (this.quotaCBox.SelectedItem.ToString() == "%" && quotaUDown.Value != 100)))
            {
                this.error.SetError(this.adulto1, "La selezione di un intestatario è obbligatoria (in alternativa selezionare un cliente con quota al 100%)");
                MessageBox.Show(Properties.Resources.savePagamentiSplitIntestatari, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The two Tags are compared as strings, so picking the same adult twice is refused.
            if ((string)adulto1.Tag == (string)adulto2.Tag && adulto1.Tag != null)
            {
                this.error.SetError(this.adulto2, "Selezionare un intestatario diverso dal primo o rimuoverlo");
                MessageBox.Show(Properties.Resources.saveContrattiAdultiUguali, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // If only slot 2 is filled it is moved to slot 1 and the view refreshed; this change
            // stays even if a later check fails.
            if (adulto1.Tag == null && adulto2.Tag != null)
            {
                adulto1.Tag = adulto2.Tag;
                adulto2.Tag = null;
                relationRefresh();
            }
            // A company is required; a null or empty ID both count as none.
            if (ragSocialiBox.getSelectedID() == null || ragSocialiBox.getSelectedID().Length == 0)
            {
                this.error.SetError(this.ragSocialiBox, "La selezione della ragione sociale è obbligatoria");

                MessageBox.Show(Properties.Resources.saveContrattiRagSociale, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The child's site must fit the chosen company; this is checked only when the record
            // has a child ID.
            if (this.param.datiIntestatari.bimboID != null && !InfoNido.RagSocialiUtils.controlRagSocialeBimboSede(this.ragSocialiBox.getSelectedID(), this.param.datiIntestatari.bimboID, this.database))
            {
                MessageBox.Show(Properties.Resources.contrattiRagSocialeBimboError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Each adult and the client are checked against the company; "%%%" in the message is
            // replaced by the displayed name.
            if (adulto1.Tag != null && ((string)adulto1.Tag).Length > 0 && !InfoNido.RagSocialiUtils.controlRagSocialeAdultoSede(this.ragSocialiBox.getSelectedID(), (string)adulto1.Tag, this.database))
            {
                MessageBox.Show(Properties.Resources.contrattiRagSocialeAdultoError.Replace("%%%", adulto1.Text), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (adulto2.Tag != null && ((string)adulto2.Tag).Length > 0 && !InfoNido.RagSocialiUtils.controlRagSocialeAdultoSede(this.ragSocialiBox.getSelectedID(), (string)adulto2.Tag, this.database))
            {
                MessageBox.Show(Properties.Resources.contrattiRagSocialeAdultoError.Replace("%%%", adulto2.Text), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (this.clienteAddebitaCBox.Checked && cliente.Tag != null && ((string)cliente.Tag).Length > 0 && !InfoNido.RagSocialiUtils.controlRagSocialeClienteSede(this.ragSocialiBox.getSelectedID(), (string)cliente.Tag, this.database))
            {
                MessageBox.Show(Properties.Resources.contrattiRagSocialeClienteError.Replace("%%%", cliente.Text), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        //Mostra elementi risparmi convenzione
        private void clienteAddebitaCBox_CheckedChanged(object sender, EventArgs e)
        {
            // The panel is shown only when the box is ticked and a client ID is set.
            panelCliente.Visible = this.clienteAddebitaCBox.Checked && this.cliente.Tag != null && this.cliente.Tag.ToString().Length > 0;
            if (this.clienteAddebitaCBox.Checked)
            {
                // Ticking the box with no client opens the client picker; if nothing is picked,
                // that method unticks the box, which runs this handler again and clears the
                // client.
                if (this.cliente.Tag == null || this.cliente.Tag.ToString().Length == 0) aggiungiClienteButton_Click(null, null);
            }
            if (!this.clienteAddebitaCBox.Checked)
            {
                // Unticking clears both ID and name, so updateDatiIntestatari and controllaCampi
                // no longer see a client.
                this.cliente.Tag = null;
                this.cliente.Text = "";
            }
        }

        //Impostazione limiti della quota (percentuale o importo fisso)
        private void quotaCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "%", the first item in the designer list. Percent mode allows whole
            // numbers from 0 to 100; "€" mode allows two decimals from -9999 to 1000000.
            if (this.quotaCBox.SelectedIndex == 0)
            {
                this.quotaUDown.EnableToolTip_PrezzoIvato = false;
                this.quotaUDown.DecimalPlaces = 0;
                this.quotaUDown.Maximum = 100;
                this.quotaUDown.Minimum = 0;
            }
            else
            {
                this.quotaUDown.EnableToolTip_PrezzoIvato = true;
                this.quotaUDown.DecimalPlaces = 2;
                this.quotaUDown.Maximum = 1000000;
                this.quotaUDown.Minimum = -9999;
            }
        }

        //Impostazione conto associato al metodo di pagamento
        private void metodoPagCBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //Box metodo di pagamento
            ComboBox box = ((ComboBox)sender).Name.CompareTo("metodoPag1") == 0 ? this.metodoPag1 : ((ComboBox)sender).Name.CompareTo("metodoPag2") == 0 ? this.metodoPag2 : this.metodoPagCBox;
            // The sender's Name picks the matching account box: metodoPag1 goes with conto1,
            // metodoPag2 with conto2, and any other sender with contoCBox.
            ComboBox contoBox = ((ComboBox)sender).Name.CompareTo("metodoPag1") == 0 ? this.conto1 : ((ComboBox)sender).Name.CompareTo("metodoPag2") == 0 ? this.conto2 : this.contoCBox;
            // Loads the company's table that links each payment method to a default account.
            DataTable metodiPag = RagSocialiUtils.getDfMetodiPag(ragSocialiBox.getSelectedID(), database);
            bool trovato = false;
            foreach (DataRow r in metodiPag.Rows)
            {
                // For each row whose method text equals the box text, its account is set in the
                // paired box.
                if (r["metodoPag"].ToString().CompareTo(box.Text) == 0)
                {
                    trovato = true;
                    ContiUtils.impostaConto(contoBox, this.conti, r["contoID"].ToString());
                }
            }
            // With no match or no selected account the box falls back to "Non specificato" with a
            // null Tag, which saves as no account.
            if (!trovato || contoBox.SelectedItem == null || contoBox.SelectedItem.ToString() == String.Empty)
            {
                contoBox.Tag = null;
                contoBox.SelectedItem = "Non specificato";
            }
        }

        //Selezione conto
        private void contoCBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //Box conto
            ComboBox box = (ComboBox)sender;
            // The selected item is matched by text: "Non specificato" clears the ID, "Modifica
            // lista..." opens the editor, and anything else is a real account.
            if (box.SelectedItem.ToString().CompareTo("Non specificato") == 0)
            {
                box.Tag = null;
            }
            else if (box.SelectedItem.ToString().CompareTo("Modifica lista...") == 0)
            {
                //Imposto conto precedente
                ContiUtils.impostaConto(box, this.conti, (string)box.Tag);
                //Aggiorna lista
                aggiornaListaConti(true);
            }
            else
            {
                // Looks up the ID by the combo index, which works because listaID lines up with
                // the combo items.
                box.Tag = conti.listaID[box.SelectedIndex];
            }
        }

        //Dividi adulti
        private void splitDividiAdulti_CheckedChanged(object sender, EventArgs e)
        {
            // The split controls are active only when the box is ticked and both adults are set.
            bool abilita = adulto1.Tag != null && adulto2.Tag != null;
            splitPercAdulto1.Enabled = splitDividiAdulti.Checked && abilita;
            splitPercAdulto2.Enabled = splitDividiAdulti.Checked && abilita;
            metodoPag2.Enabled = splitDividiAdulti.Checked && abilita;
            conto2.Enabled = splitDividiAdulti.Checked && abilita;

            //Aggiorniamo perc. split adulto 1
            splitPercAdulto1.Value = (splitDividiAdulti.Checked && abilita) ? (splitPercAdulto1.Value == 100 ? 50 : splitPercAdulto1.Value) : 100;

            //Visibiltà elementi opzionali
            splitPercAdulto2.Visible = splitDividiAdulti.Checked && abilita; ;
            // The adult 2 share, label, method and account are shown only while the split is
            // active.
            splitPercLabel2.Visible = splitDividiAdulti.Checked && abilita; ;
            metodoPag2.Visible = splitDividiAdulti.Checked && abilita; ;
            conto2.Visible = splitDividiAdulti.Checked && abilita;
        }

        //Split contratto
        private void splitPercAdulti_ValueChanged(object sender, EventArgs e)
        {
            // Each box sets the other to the remainder. Example: adult 1 at 70 sets adult 2 to 30,
            // whose handler sets adult 1 to 70 again; that value is unchanged, so no further event
            // fires.
            if (sender == this.splitPercAdulto1) this.splitPercAdulto2.Value = 100 - this.splitPercAdulto1.Value;
            else this.splitPercAdulto1.Value = 100 - this.splitPercAdulto2.Value;
        }

        /// <summary>
        /// Shared by every method and account box.
        /// </summary>
        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Drops every key press, so the boxes can only be changed with the mouse.
            e.SuppressKeyPress = true;
        }

        //Eventi ButtonAdulto
        private void adulto1_Click(object sender, EventArgs e)
        {
            // Opens the record of the adult whose ID is in the button's Tag.
            AdultiVisi c = new AdultiVisi();
            c.setDatabase(this.database);
            //Apertura scheda adulto
            c.setId((string)adulto1.Tag);
            c.ShowDialog();
        }

        /// <summary>
        /// Shows a wait window while the picker is built, then closes it before the picker opens.
        /// </summary>
        private void aggiungiAdulto1Button_Click(object sender, EventArgs e)
        {
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();

            AdultiSelect c = new AdultiSelect();
            c.setDatabase(this.database);
            // The chosen ID arrives through this event while the picker is still open.
            c.selezionaId += new EventHandler(this.adulto1_selezionaId);
            wait.Close();
            c.ShowDialog();

        }

        private void adulto1_selezionaId(object sender, EventArgs e)
        {
            // Stores the ID, closes the picker, then refreshes names and split controls.
            this.adulto1.Tag = ((SelectEventArgs)e).id;
            ((SelectEventArgs)e).window.Close();
            relationRefresh();
        }

        private void cancellaAdulto1Button_Click(object sender, EventArgs e)
        {
            // The clear only happens after a Yes answer.
            DialogResult result = MessageBox.Show(Properties.Resources.contrattiCancellaSelezione, "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                this.adulto1.Tag = null;
                relationRefresh();
            }
        }

        private void adulto2_Click(object sender, EventArgs e)
        {
            // Same as for adult 1, but for the ID in adult 2's Tag.
            AdultiVisi c = new AdultiVisi();
            c.setDatabase(this.database);
            //Apertura scheda adulto
            c.setId((string)adulto2.Tag);
            c.ShowDialog();
        }

        /// <summary>
        /// Same flow as for adult 1, but the result goes to slot 2.
        /// </summary>
        private void aggiungiAdulto2Button_Click(object sender, EventArgs e)
        {
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();

            AdultiSelect c = new AdultiSelect();
            c.setDatabase(this.database);
            c.selezionaId += new EventHandler(this.adulto2_selezionaId);
            wait.Close();
            c.ShowDialog();

        }

        private void adulto2_selezionaId(object sender, EventArgs e)
        {
            // Stores the ID in slot 2 and refreshes the view; a duplicate of slot 1 is caught only
            // on save.
            this.adulto2.Tag = ((SelectEventArgs)e).id;
            ((SelectEventArgs)e).window.Close();
            relationRefresh();
        }

        private void cancellaAdulto2Button_Click(object sender, EventArgs e)
        {
            // After confirmation slot 2 is emptied, which also hides and disables the split
            // controls.
            DialogResult result = MessageBox.Show(Properties.Resources.contrattiCancellaSelezione, "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                this.adulto2.Tag = null;
                relationRefresh();
            }
        }

        //Eventi ButtonCliente
        private void cliente_Click(object sender, EventArgs e)
        {
            // Opens the client or supplier record for the stored client ID.
            ClientiFornitoriVisi c = new ClientiFornitoriVisi();
            c.setDatabase(this.database);
            //Invio informazioni ad edit
            c.setId((string)cliente.Tag);
            c.ShowDialog();
        }

        /// <summary>
        /// Can also be reached from clienteAddebitaCBox_CheckedChanged with null arguments.
        /// </summary>
        private void aggiungiClienteButton_Click(object sender, EventArgs e)
        {
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();

            ClientiFornitoriSelect c = new ClientiFornitoriSelect();
            c.setDatabase(this.database);
            // Limits the picker to clients.
            c.setFilter(clientiFornitoriSearch.filterType.CLIENTI, true, true, false);
            c.selezionaId += new EventHandler(this.cliente_selezionaId);
            wait.Close();
            c.ShowDialog();

            // Runs after the modal picker closes; if no client was chosen the box is unticked,
            // which clears the client.
            if (cliente.Tag == null || cliente.Tag.ToString().Length == 0) this.clienteAddebitaCBox.Checked = false;
        }

        private void cliente_selezionaId(object sender, EventArgs e)
        {
            this.cliente.Tag = ((SelectEventArgs)e).id;
            // The name comes from the event itself, with no extra lookup.
            this.cliente.Text = ((SelectEventArgs)e).clienteNome;
            ((SelectEventArgs)e).window.Close();
            // If the box was unticked this fires its handler, which sees the new Tag and shows the
            // panel.
            this.clienteAddebitaCBox.Checked = true;
            // A zero quota is raised to 50 so that a new client does not start with an empty
            // share; in "%" mode that means 50%.
            if (this.quotaUDown.Value == 0)
                this.quotaUDown.Value = 50;
            this.panelCliente.Visible = true;
        }

        private void cancellaClienteButton_Click(object sender, EventArgs e)
        {
            // After a Yes answer, unticking the box also clears the name and hides the panel
            // through its handler.
            DialogResult result = MessageBox.Show(Properties.Resources.contrattiCancellaSelezione, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                this.cliente.Tag = null;
                this.clienteAddebitaCBox.Checked = false;
            }
        }

        //Eventi RagSocialiBox
        private void ragSocialiBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Rebuilds the account lists for the new company without opening the editor.
            aggiornaListaConti(false);
            // Each method box is passed as sender so the name match inside the handler picks its
            // account box; this applies the new company's default accounts.
            this.metodoPagCBox_SelectionChangeCommitted(this.metodoPag1, null);
            this.metodoPagCBox_SelectionChangeCommitted(this.metodoPag2, null);
            this.metodoPagCBox_SelectionChangeCommitted(this.metodoPagCBox, null);
        }

        private void ragSocialiBox_EnabledChanged(object sender, EventArgs e)
        {
            // When disabled, the company picker and its label are hidden and the control becomes
            // 20 pixels shorter, 184 down to 164.
            this.ragSocialeTitoloLabel.Visible = this.ragSocialiBox.Enabled;
            this.ragSocialiBox.Visible = this.ragSocialiBox.Enabled;
            if (this.ragSocialiBox.Enabled) this.Size = new System.Drawing.Size(720, 184);
            else this.Size = new System.Drawing.Size(720, 164);
        }

    }
}
