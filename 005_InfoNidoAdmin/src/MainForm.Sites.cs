/*
 * Handles switching the active site and the active company name for the main window, and opens
 * modal list editors for accounts and cost centres. Both switch handlers run the same sequence:
 * return if the selection did not change, show a wait window, scan the open MDI child forms for
 * unsaved edits, and ask before discarding them, putting the old selection back if the user
 * declines. They then store the new selection and refresh the affected child forms, either by
 * returning them to search state or by rerunning their search. A site change also saves the choice
 * to the database preferences and calls impostaRagioniSociali before the refresh.
 */
using System;
using System.Windows.Forms;
using InfoNido;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The guard uses ==, so picking the site that is already current returns before any window
        /// or prompt appears.
        /// </summary>
        private void sediSelectionBox_CambioSedi()
        {
            if(sediSelectionBox.getSelectedItem() == sedeAttuale)
                return;
            
            // Refresh paints the wait window at once, because the rest of the work runs on the UI
            // thread and would otherwise block its first paint.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();
            
            //controllo se ci sono dati non salvati
            bool editState = false;
            // The same snapshot of child forms is used for both the unsaved-data check and the
            // refresh loop below.
            Form[] formsAttivi = MdiChildren;
            // The checks are independent ifs, and the results are ORed together, so a single child
            // in edit state is enough to trigger the prompt. Forms whose type is not listed here
            // never affect it.
            foreach(Form form in formsAttivi)
            {
                if(form is Bambini)
                    editState |= ((Bambini)form).Edit_State;
                if(form is Adulti)
                    editState |= ((Adulti)form).Edit_State;
                if(form is Pediatri)
                    editState |= ((Pediatri)form).Edit_State;
                if(form is ClientiFornitori)
                    editState |= ((ClientiFornitori)form).Edit_State;
                if(form is Contratti)
                    editState |= ((Contratti)form).Edit_State;
                if(form is DocFiscali)
                    editState |= ((DocFiscali)form).Edit_State;
                if(form is Pagamenti_form)
                    editState |= ((Pagamenti_form)form).Edit_State;
                if(form is PrimaNota)
                    editState |= ((PrimaNota)form).Edit_State;
                if(form is PresenzeBambini)
                    editState |= ((PresenzeBambini)form).Edit_State;
                if(form is Moduli)
                    editState |= ((Moduli)form).Edit_State;
                if(form is Servizi)
                    editState |= ((Servizi)form).Edit_State;
                if(form is Sezioni)
                    editState |= ((Sezioni)form).Edit_State;
                if(form is SMS_form)
                    editState |= ((SMS_form)form).Edit_State;
                if(form is StampEdit)
                    editState |= ((StampEdit)form).Edit_State;
                if(form is Cucina)
                    editState |= ((Cucina)form).Edit_State;
            }
            
            if(editState)
            {
                // The wait window is closed first so it does not sit over the confirmation dialog.
                attesa.Close();
                if(DialogResult.No == MessageBox.Show("Attenzione: alcune schede presentano dati non salvati. "+
                                                      "Se si continua col cambio di sede i dati non salvati verranno persi.\n\n"+
                                                      "Si desidera continuare comunque?", Text, 
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Declining puts the box back to the previous site and leaves sedeAttuale and
                    // the preferences untouched. If this reselection raises the handler again, the
                    // equality guard returns at once.
                    sediSelectionBox.selectItem(sedeAttuale);
                    return;
                }
                else
                {
                      attesa.Show();
                      attesa.Refresh();
                }
            }
            
            // The change goes ahead, so the selection is stored as three comma-joined lists under
            // separate preference keys.
            PreferenzeUtils.setValoreText(string.Join(",", sediSelectionBox.getSelectedItem().ID), "Sede_listaID", database);
            PreferenzeUtils.setValoreText(string.Join(",", sediSelectionBox.getSelectedItem().nomi), "Sede_listaNomi", database);
            PreferenzeUtils.setValoreText(string.Join(",", sediSelectionBox.getSelectedItem().nomiBrevi), "Sede_listaNomiBrevi", database);
            
            //cambio sede attuale
            sedeAttuale = sediSelectionBox.getSelectedItem();
            // Runs only after sedeAttuale holds the new site, and before any child form is
            // refreshed.
            impostaRagioniSociali();
            
            //aggiorno i vari moduli
            foreach(Form form in formsAttivi)
            {
                // The user has already accepted losing unsaved edits. Each form is therefore
                // forced back to search state with a null argument, or made to rerun its search,
                // without checking Edit_State again. This loop also covers types that the check
                // loop skips, such as Ricariche_form, PresenzeDipendenti and Notifiche.
                if(form is Bambini)
                    ((Bambini)form).formControl(Bambini.Form_State.STATE_SEARCH, null);
                if(form is Adulti)
                    ((Adulti)form).formControl(Adulti.Form_State.STATE_SEARCH, null);
                if(form is Pediatri)
                    ((Pediatri)form).formControl(Pediatri.Form_State.STATE_SEARCH, null);
                if(form is ClientiFornitori)
                    ((ClientiFornitori)form).formControl(ClientiFornitori.Form_State.STATE_SEARCH, null);
                if(form is Contratti)
                    ((Contratti)form).formControl(Contratti.Form_State.STATE_SEARCH, null);
                if(form is DocFiscali)
                    ((DocFiscali)form).formControl_Search();
                if(form is Pagamenti_form)
                    ((Pagamenti_form)form).executeSearch();
                if(form is PrimaNota)
                    ((PrimaNota)form).executeSearch();
                if(form is Ricariche_form)
                    ((Ricariche_form)form).executeSearch();
                if(form is PresenzeBambini)
                    ((PresenzeBambini)form).executeSearch();
                if(form is PresenzeDipendenti)
                    ((PresenzeDipendenti)form).executeSearch();
                if(form is Moduli)
                    ((Moduli)form).formControl(Moduli.Form_State.STATE_SEARCH, null);
                if(form is Servizi)
                    ((Servizi)form).formControl(Servizi.Form_State.STATE_SEARCH, null);
                if(form is Sezioni)
                    ((Sezioni)form).executeSearch();
                if(form is SMS_form)
                    ((SMS_form)form).formControl(SMS_form.Form_State.STATE_SEARCH, null);
                if(form is StampEdit)
                    ((StampEdit)form).formControl_Search();
                if(form is Cucina)
                    ((Cucina)form).executeSearch();
                if(form is Notifiche)
                    ((Notifiche)form).executeSearch();
            }
            
            attesa.Close();
        }
        
        /// <summary>
        /// Same pattern as the site change, but with a narrower scope. Only DocFiscali,
        /// Pagamenti_form and PrimaNota are checked for unsaved data, nothing is written to
        /// preferences, and impostaRagioniSociali is not called.
        /// </summary>
        private void ragSocialiSelectionBox_CambioRagSociali()
        {
            if(ragSocialiSelectionBox.getSelectedItem() == ragSocialeAttuale)
                return;
            
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();
            
            //controllo se ci sono dati non salvati
            bool editState = false;
            Form[] formsAttivi = MdiChildren;
            foreach(Form form in formsAttivi)
            {
                if(form is DocFiscali)
                    editState |= ((DocFiscali)form).Edit_State;
                if(form is Pagamenti_form)
                    editState |= ((Pagamenti_form)form).Edit_State;
                if(form is PrimaNota)
                    editState |= ((PrimaNota)form).Edit_State;
            }
            
            if(editState)
            {
                attesa.Close();
                if(DialogResult.No == MessageBox.Show("Attenzione: alcune schede presentano dati non salvati. "+
                                                      "Se si continua col cambio della ragione sociale i dati non salvati verranno persi.\n\n"+
                                                      "Si desidera continuare comunque?", Text, 
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Declining restores the previous company name. A re-entry from this
                    // reselection stops at the equality guard.
                    ragSocialiSelectionBox.selectItem(ragSocialeAttuale);
                    return;
                }
                else
                {
                      attesa.Show();
                      attesa.Refresh();
                }
            }
            
            //cambio rag soc attuale
            ragSocialeAttuale = ragSocialiSelectionBox.getSelectedItem();
            
            //aggiorno i vari moduli
            foreach(Form form in formsAttivi)
            {
                // Contratti is not part of the unsaved-data check, so it is refreshed only when it
                // is not being edited. A contract being edited keeps its data across the change.
                if(form is Contratti && !((Contratti)form).Edit_State)
                    ((Contratti)form).formControl(Contratti.Form_State.STATE_SEARCH, null);
                if(form is DocFiscali)
                    ((DocFiscali)form).formControl_Search();
                if(form is Pagamenti_form)
                    ((Pagamenti_form)form).executeSearch();
                if(form is PrimaNota)
                    ((PrimaNota)form).executeSearch();
            }
            
            attesa.Close();
        }
        
        private void gestioneContiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The table type and database are set before ShowDialog, which blocks until the editor
            // is closed. The centres-of-cost handler below differs only in
            // TipoTabella.CentriCosto.
            ListeEdit elenco = new ListeEdit();
            elenco.setTipo(ListeEdit.TipoTabella.Conti);
            elenco.setDatabase(database);
            elenco.ShowDialog();
        }
        
        private void gestioneCentriDiCostoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListeEdit elenco = new ListeEdit();
            elenco.setTipo(ListeEdit.TipoTabella.CentriCosto);
            elenco.setDatabase(database);
            elenco.ShowDialog();
        }
        
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose (disposing is
            // true), then the base Form releases its own resources.
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
