using System;
using System.Windows.Forms;
using InfoNido;
using MySql.Data.MySqlClient;


namespace InfoAsiloComponents
{
    /// <summary>
    /// Questo oggetto è il menu a tendina che visualizza la lista dei centri di costo
    /// e permette all'utente di modificarli
    /// </summary>
    public class CentriCostoBox: ComboBox
    {
        /// <summary>
        /// The two command entries are recognised by their text when a selection is committed. A
        /// centre list text equal to one of them would act as that command.
        /// </summary>
        private const string selezionaItem = "Seleziona...";
        private const string modificaListaItem = "Modifica lista...";

        InfoNidoDB database;

        ToolTip tip = new ToolTip();

        CentriCostoParam param;

        public CentriCostoBox() 
        {
            // DropDownList blocks typing, and OnKeyDown swallows every key. The selection, and
            // with it the commands, changes only by mouse.
            DropDownStyle = ComboBoxStyle.DropDownList;
            tip.IsBalloon = false;
            // AutomaticDelay 1000 also sets InitialDelay to 1000, AutoPopDelay to 10000 and
            // ReshowDelay to 200. ReshowDelay must be set after it, or the 500 would be
            // overwritten.
            tip.AutomaticDelay = 1000;
            tip.ReshowDelay = 500;
            tip.ShowAlways = true;
            tip.ToolTipIcon = ToolTipIcon.None;
            tip.UseAnimation = false;
            tip.UseFading = false;
        }


        /// <summary>
        /// Se insert == true significa che il dato è appena stato modificato, in modo che appena richiamata la procedura saveToDB() il dato venga salvato
        /// </summary>
        public bool Insert { get { if (param == null) return false; else return param.insert; } }

        #region gestito il database
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }
        #endregion


        /// <summary>
        /// Setta il parametro
        /// </summary>
        public void setParam(CentriCostoParam parameters)
        {
            // The list is rebuilt through the silent save path of aggiornaTestiELista, which needs
            // param already assigned.
            param = parameters;
            aggiornaTestiELista(false);
            param.insert = false; // lo setto a false perchè anche se ho ricaricato la lista dei centri di costo non touva l'esigenza di ricaricare il campo dall'esterno (perchè lo faccio io)
        }


        /// <summary>
        /// redirezione di altri parametri verso una nuova classe consolidata
        /// </summary>
        public void setParam(CentriCostoUtils.TipoTabella tipoTabella, string riferimentoID, string[] listaSedi, string ragSocialeID)
        {
            // The new parameter captures the current database, so setDatabase must be called
            // before these overloads.
            setParam(new CentriCostoParam(tipoTabella, riferimentoID, listaSedi, ragSocialeID, database));
        }


        /// <summary>
        /// redirezione di altri parametri verso una nuova classe consolidata (overload di tipo)
        /// </summary>
        public void setParam(CentriCostoUtils.TipoTabella tipoTabella, string[] listaSedi, string ragSocialeID)
        {
            setParam(new CentriCostoParam(tipoTabella, null, listaSedi, ragSocialeID, database));
        }


        /// <summary>
        /// Solo la lista delle sedi di riferimento può cambiare durante l'utilizzo (e quindi viene forzato solo il cambiamento di quella)
        /// quando ciò accade bisogna chiamare questo metodo passandogli la nuova lista, in modo tale da aggiornare i campi
        /// </summary>
        public void setListaSediRiferimento_RagSociale(string[] listaSedi, string ragSocialeID)
        {
            if (param != null)
            {
                param.listaSedi = listaSedi;
                param.ragSocialeID = ragSocialeID;

                int beforeCount = param.selected.Count;

                // An empty selection cannot lose entries, so the list is rebuilt only when
                // something was selected.
                if (beforeCount > 0)
                {
                    aggiornaTestiELista(false);
                }

                int afterCount = param.selected.Count;
                // The message depends on which argument is non-null. When both are null, the
                // removal is not reported.
                if (beforeCount != afterCount)
                {
                    if (listaSedi != null)
                        MessageBox.Show("Attenzione: alcuni centri di costo sono stati rimossi in quanto non sono legati alle Ragioni Sociali delle sedi selezionate.", "Centri di costo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (ragSocialeID != null)
                        MessageBox.Show("Attenzione: alcuni centri di costo sono stati rimossi in quanto non sono legati alla nuova Ragione Sociale.", "Centri di costo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }


        /// <summary>
        /// utilizzato per aggiornare la visualizzazione della lista dei centri di costo
        /// </summary>
        public void aggiornaTestiELista(bool mostraSelezioneCCosto)
        {
            // se la cosa è chiamata con showDialog = false, dopo viene chiamata la saveToDB che provvede a salvare effettivamente i centri di costo:
            CentriCosto centriCosto = new CentriCosto();

            centriCosto.setParam(param);
            centriCosto.setDatabase(database);

            if (mostraSelezioneCCosto) // devo visualizzare la finestra dei centri di costo
                centriCosto.ShowDialog();
            else  // non visualizzo la finestra dei centri di costo e salvo in automatico le modifiche
            {
                // chiamo centriCosto.saveButton_Click cosicchè le modifiche vengano salvate
                centriCosto.saveButton_Click(null, null);
            }

            // Item 0 is the text of the current list and is the one shown. The two command entries
            // always follow it.
            Items.Clear();
            Items.Add(param.getListaAttuale(database));
            Items.Add(selezionaItem);
            Items.Add(modificaListaItem);
            SelectedItem = Items[0]; // visualizza quello che abbiamo in lista
        }


        /// <summary>
        /// Chiamato alla pressione di un pulsante salva, alle modifiche nella lista dei centri di costo e alla cancellazione degli elementi su cui lavora/a!
        /// Chiamato per mantenere aggiornato il database
        /// </summary>
        public bool saveToDB()
        {
            // The existing-payment check runs only after a successful save of an item that already
            // has an ID.
            bool result=param.saveToDB(database);

            // se ho richiesto di sostituire i centri di costo con quelli contenuti nella form di update
            if (result && param.rifID != null)
            {
                if (param.tipo == CentriCostoUtils.TipoTabella.ServizioPB || param.tipo == CentriCostoUtils.TipoTabella.ServizioPS || param.tipo == CentriCostoUtils.TipoTabella.Modulo)
                {
                    MySqlCommand command;
                    // Materna counts PS payments by servizioID, Nido counts PB or PR by
                    // servizioID, and Carrello counts PS or PR by moduloID.
                    if (param.tipo == CentriCostoUtils.TipoTabella.ServizioPS)
                        command = new MySqlCommand("SELECT COUNT(p.ID) AS cont FROM pagamenti AS p WHERE p.servizioID=?modServID AND p.tipo='PS'");
                    else if (param.tipo == CentriCostoUtils.TipoTabella.ServizioPB)
                        command = new MySqlCommand("SELECT COUNT(p.ID) AS cont FROM pagamenti AS p WHERE p.servizioID=?modServID AND (p.tipo='PB' OR p.tipo='PR')");
                    else if (param.tipo == CentriCostoUtils.TipoTabella.Modulo)
                        command = new MySqlCommand("SELECT COUNT(p.ID) AS cont FROM pagamenti AS p WHERE p.moduloID=?modServID AND (p.tipo='PS' OR p.tipo='PR')");
                    else
                        return true;
                    
                    command.Parameters.AddWithValue("?modServID", param.rifID);

                    InfoNidoResult result1 = database.getResult(command);

                    int cont;
                    // Without exactly one row holding a readable count, the save result is
                    // returned and the user is not asked.
                    if (result1.dataTable.Rows.Count != 1 || !int.TryParse(result1.dataTable.Rows[0]["cont"].ToString(), out cont))
                        return result;

                    if (cont > 0)
                    {
                        CentriCostoUpdate centriCostoUpdate = new CentriCostoUpdate();
                        centriCostoUpdate.setDatabase(database);
                        centriCostoUpdate.setForm(param.rifID, param.tipo);
                        // From here the return value reflects only the update dialog; the centres
                        // were already saved at the top.
                        if (centriCostoUpdate.ShowDialog() == DialogResult.OK)
                            return true;
                        else
                            return false;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// sostituisce il riferimentoID con quello passato, in modo da effettuare il saveToDB corretto
        /// </summary>
        public void replaceRifID(string ID)
        {
            // param must already be set.
            param.replaceRifID(ID);
        }


        #region lancia un evento quando la lista viene modificata
        public delegate void listaCCModificata();
        public event listaCCModificata ListaCCModificata;
        #endregion


        #region lancia un evento quando l'oggetto viene modificato
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Choosing Seleziona... opens the centre dialog. The list is then rebuilt, so item 0
            // is shown again instead of the command.
            if (SelectedItem.ToString() == selezionaItem)
                aggiornaTestiELista(true);
            else if (SelectedItem.ToString() == modificaListaItem)
            {
                ListeEdit listeEdit = new ListeEdit();
                listeEdit.setTipo(ListeEdit.TipoTabella.CentriCosto);
                listeEdit.setDatabase(database);
                DialogResult dr = listeEdit.ShowDialog();

                // ricarico e aggiorno la lista
                if (dr == DialogResult.OK)
                {
                    aggiornaTestiELista(false);
                    if (ListaCCModificata != null)
                        ListaCCModificata();
                }
            }
            base.OnSelectionChangeCommitted(e);
        }
        #endregion


        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }


        #region mostra il tooltip se ce n'è uno
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            // Clears any earlier tip before showing the current one for 4 seconds.
            tip.RemoveAll();

            if (param != null && param.GetToolTipText() != null)
            {
                tip.Show(param.GetToolTipText(), this, 4000);
            }
        }
        #endregion
    }
}
