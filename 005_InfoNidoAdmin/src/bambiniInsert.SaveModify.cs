/*
 * Validates the edits made to an existing child's record in this control and, if they pass, writes
 * them to the database. First it clears old error icons and drops empty rows from the family,
 * vaccination, intolerance and contact grids. It then checks the main tab's fields and each grid
 * in a fixed order; at the first group that fails it marks the control, switches to the right tab,
 * shows a message and returns false. If all checks pass, it copies form values, grid XML and the
 * photo into row 0 of result and saves that through database.saveResult. It then rebuilds the
 * child's relatives from autorizzati and form_rel, reconciles them with the stored parentele rows,
 * saves those, and finally calls sediBox.saveToDB.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using InfoNido;
using InfoNido_Admin;

namespace InfoNido_Admin {
    public partial class bambiniInsert : UserControl {

        //Salvataggio della finestra di modifica
        public bool saveModify(InfoNidoResult result) {

        #region Salvataggio dati

            // Removes every icon left by a previous attempt, so only the failures found in this
            // pass are shown.
            error.Clear();

            //Trim del codice fiscale
            codFiscale.Text = this.codFiscale.Text.TrimStart(' ').TrimEnd(' ');

            //Cancellazione componenti nucleo
            for (int i = nucleoFam.Rows.Count - 1; i >= 0; i--) {
                // The loop runs from the last row down, so removing row i does not shift rows that
                // are still to be visited. A family row is removed only when all six cells are
                // null or empty. A row with just "Nome" filled in stays, and the required-field
                // check below rejects it.
                if (
                    (nucleoFam.Rows[i].Cells["Parentela"].Value == null ||
                    nucleoFam.Rows[i].Cells["Parentela"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[i].Cells["Nome"].Value == null ||
                    nucleoFam.Rows[i].Cells["Nome"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[i].Cells["Cognome"].Value == null ||
                    nucleoFam.Rows[i].Cells["Cognome"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[i].Cells["Data di nascita"].Value == null ||
                    nucleoFam.Rows[i].Cells["Data di nascita"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[i].Cells["Città di nascita"].Value == null ||
                    nucleoFam.Rows[i].Cells["Città di nascita"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[i].Cells["Codice fiscale"].Value == null ||
                    nucleoFam.Rows[i].Cells["Codice fiscale"].Value.ToString().Length == 0)
                    ) {
                    nucleoFam.Rows.Remove(nucleoFam.Rows[i]);
                }
            }

            //Cancellazione vaccinazioni
            for (int i = vaccinazioni.Rows.Count - 1; i >= 0; i--) {
                // A vaccination row is removed when both Vaccinazione and Data are empty, or when
                // the Eseguita box is false. This means an unchecked vaccination is dropped even
                // if its name and date are filled in, and it is never validated or saved.
                if (
                    (
                    (vaccinazioni.Rows[i].Cells["Vaccinazione"].Value == null ||
                    vaccinazioni.Rows[i].Cells["Vaccinazione"].Value.ToString().Length == 0) &&
                    (vaccinazioni.Rows[i].Cells["Data"].Value == null ||
                    vaccinazioni.Rows[i].Cells["Data"].Value.ToString().Length == 0)
                    )
                    || (bool)vaccinazioni.Rows[i].Cells["Eseguita"].Value == false
                    ) {
                    vaccinazioni.Rows.Remove(vaccinazioni.Rows[i]);
                }
            }

            //Cancellazione intolleranze
            for (int i = intolleranze.Rows.Count - 1; i >= 0; i--) {
                // An intolerance row goes only when both Alimento and Note are empty. A row with
                // only a note survives and is then stopped by the Alimento check.
                if (
                    (intolleranze.Rows[i].Cells["Alimento"].Value == null ||
                    intolleranze.Rows[i].Cells["Alimento"].Value.ToString().Length == 0) &&
                    (intolleranze.Rows[i].Cells["Note"].Value == null ||
                    intolleranze.Rows[i].Cells["Note"].Value.ToString().Length == 0)
                    ) {
                    intolleranze.Rows.Remove(intolleranze.Rows[i]);
                }
            }

            //Cancellazione recapiti
            for (int i = recapiti.Rows.Count - 1; i >= 0; i--) {
                // The two nested tests act as one AND: a contact row is removed only when both
                // Riferimento and Recapito are empty. A row with only one of them stays and fails
                // the contacts check below.
                if (
                    recapiti.Rows[i].Cells["Riferimento"].Value == null ||
                    recapiti.Rows[i].Cells["Riferimento"].Value.ToString().Length == 0) {
                    if (
                        recapiti.Rows[i].Cells["Recapito"].Value == null ||
                        recapiti.Rows[i].Cells["Recapito"].Value.ToString().Length == 0) {
                        recapiti.Rows.Remove(recapiti.Rows[i]);
                    }
                }
            }

        #endregion

        #region Controllo campi obbligatori finestra principale

            // All ten main-field checks run before anything is reported, so every missing field
            // gets its own error icon at once. The grid sections below instead raise a single
            // error on the whole grid.
            bool campiObbligatori = true;

            //Nome
            if (nome.Text.Length == 0) {
                campiObbligatori = false;
                // Each SetError attaches the message to its own control, so the icons accumulate
                // across the checks that follow.
                error.SetError(
                    nome,
                    "Il campo \"Nome\" è obbligatorio"
                    );
            }

            //Cognome
            if (cognome.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    cognome,
                    "Il campo \"Cognome\" è obbligatorio"
                    );
            }

            //Sesso
            if (sesso.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    sesso,
                    "Il campo \"Sesso\" è obbligatorio"
                    );
            }

            //Cittadinanza
            if (cittadinanza.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    cittadinanza,
                    "Il campo \"Cittadinanza\" è obbligatorio"
                    );
            }

            //Città di nascita
            if (cittaNascita.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    cittaNascita,
                    "Il campo \"Città di nascita\" è obbligatorio"
                    );
            }

            //Provincia di nascita
            if (provNascita.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    provNascita,
                    "Il campo \"Provincia di nascita\" è obbligatorio"
                    );
            }

            //Indirizzo
            if (indirizzo.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    indirizzo,
                    "Il campo \"Indirizzo\" è obbligatorio"
                    );
            }

            //CAP
            if (cap.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    cap,
                    "Il campo \"CAP\" è obbligatorio"
                    );
            }

            //Città
            if (citta.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    citta,
                    "Il campo \"Città\" è obbligatorio"
                    );
            }

            //Provincia
            if (prov.Text.Length == 0) {
                campiObbligatori = false;
                error.SetError(
                    prov,
                    "Il campo \"Provincia\" è obbligatorio"
                    );
            }

            //Visualizzazione messaggio di errore
            if (campiObbligatori == false) {

                // One message box covers all the missing main fields. Nothing has been written to
                // result yet when this returns false.
                MessageBox.Show(
                    Properties.Resources.saveNewCampiObbligatori,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

        #endregion

        #region Controllo campi obbligatori nucleo

            // The same flag is reset for each section, and each section returns on failure. Later
            // checks therefore run only when every earlier one passed. The order is: family,
            // family dates, contacts, vaccinations, vaccination dates, intolerances, then the
            // authorized adults.
            campiObbligatori = true;

            //Controllo campi obbligatori
            for (int i = 0; i < nucleoFam.Rows.Count; i++) {
                // Rows that reach this point have at least one non-empty cell, because of the
                // cleanup above. Each one still needs Parentela, Nome and Cognome.
                if (nucleoFam.Rows[i].Cells["Parentela"].Value.ToString().Length == 0 ||
                    nucleoFam.Rows[i].Cells["Nome"].Value.ToString().Length == 0 ||
                    nucleoFam.Rows[i].Cells["Cognome"].Value.ToString().Length == 0
                    ) {
                    campiObbligatori = false;
                }
            }

            //Visualizzazione messaggio di errore
            if (campiObbligatori == false) {

                // Tab 0 holds the family grid. The icon sits at the grid's bottom-right corner, 7
                // pixels out, so it does not cover the cells.
                tabControl.SelectedIndex = 0;
                error.SetIconAlignment(nucleoFam, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(nucleoFam, 7);
                error.SetError(
                    nucleoFam,
                    "I campi \"Parentela\", \"Nome\" e \"Cognome\" sono obbligatori"
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniNucleoFamCampiObbligatori,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

        #endregion

        #region Controllo formato date nucleo

            campiObbligatori = true;

            //Controllo formato delle date
            for (int i = 0; i < nucleoFam.Rows.Count; i++) {
                // Every remaining family row's birth date is passed to
                // ControlUtils.controlDateFormat as it is. Unlike the vaccination check below,
                // there is no exemption for an empty string here.
                if (ControlUtils.controlDateFormat(nucleoFam.Rows[i].Cells["Data di nascita"].Value.ToString()) == false) {
                    campiObbligatori = false;
                }
            }

            //Visualizzazione messaggio di errore
            if (campiObbligatori == false) {

                tabControl.SelectedIndex = 0;
                error.SetIconAlignment(nucleoFam, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(nucleoFam, 7);
                error.SetError(
                    nucleoFam,
                    "Le date inserite devono essere valide ed espresse nel formato \"gg/mm/aaaa\""
                    );

                MessageBox.Show(
                    Properties.Resources.dateFormatError,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

        #endregion

        #region Controllo campi obbligatori recapiti

            campiObbligatori = true;

            //Controllo campi obbligatori
            for (int i = 0; i < recapiti.Rows.Count; i++) {
                // Contact rows need both the reference and the contact value.
                if (recapiti.Rows[i].Cells["Riferimento"].Value.ToString().Length == 0 ||
                    recapiti.Rows[i].Cells["Recapito"].Value.ToString().Length == 0
                    ) {
                    campiObbligatori = false;
                }
            }

            //Visualizzazione messaggio di errore
            if (campiObbligatori == false) {

                // Tab 2 holds the contacts grid and the authorized-adults grid.
                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(recapiti, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(recapiti, 7);
                error.SetError(
                    recapiti,
                    "I campi \"Riferimento\" e \"Recapito\" sono obbligatori"
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniRecapitiCampiObbligatori,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

        #endregion

        #region Controllo campi obbligatori vaccinazioni

            campiObbligatori = true;

            //Controllo campi obbligatori
            for (int i = 0; i < vaccinazioni.Rows.Count; i++) {
                // Only the vaccine name is required here. The date is optional and is checked
                // separately below.
                if (vaccinazioni.Rows[i].Cells["Vaccinazione"].Value.ToString().Length == 0
                    ) {
                    campiObbligatori = false;
                }
            }

            //Visualizzazione messaggio di errore
            if (campiObbligatori == false) {

                // Tab 1 holds the vaccination and intolerance grids.
                tabControl.SelectedIndex = 1;
                error.SetIconAlignment(vaccinazioni, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(vaccinazioni, 7);
                error.SetError(
                    vaccinazioni,
                    "Il campo \"Vaccinazione\" è obbligatorio"
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniVaccinazioniCampiObbligatori,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

        #endregion

        #region Controllo formato date vaccinazioni

            campiObbligatori = true;

            // Holds the date text of the vaccination row being checked.
            string dataService;

            //Controllo formato delle date
            for (int i = 0; i < vaccinazioni.Rows.Count; i++) {

                dataService = vaccinazioni.Rows[i].Cells["Data"].Value.ToString();

                // An empty date passes because the Length test fails, so "" never raises the
                // error. Any non-empty text must satisfy controlDateFormat.
                if (ControlUtils.controlDateFormat(dataService) == false && dataService.Length > 0) {
                    campiObbligatori = false;
                }
            }

            //Visualizzazione messaggio di errore
            if (campiObbligatori == false) {

                tabControl.SelectedIndex = 1;
                error.SetIconAlignment(vaccinazioni, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(vaccinazioni, 7);
                error.SetError(
                    vaccinazioni,
                    "Le date inserite devono essere valide ed espresse nel formato \"gg/mm/aaaa\""
                    );

                MessageBox.Show(
                    Properties.Resources.dateFormatError,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

        #endregion

        #region Controllo campi obbligatori intolleranze

            campiObbligatori = true;

            //Controllo campi obbligatori
            for (int i = 0; i < intolleranze.Rows.Count; i++) {
                // Intolerance rows need the food name; Note may stay empty.
                if (intolleranze.Rows[i].Cells["Alimento"].Value.ToString().Length == 0
                    ) {
                    campiObbligatori = false;
                }
            }

            //Visualizzazione messaggio di errore
            if (campiObbligatori == false) {

                // Intolerance errors point at tab 1, the same tab as vaccinations.
                tabControl.SelectedIndex = 1;
                error.SetIconAlignment(intolleranze, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(intolleranze, 7);
                error.SetError(
                    intolleranze,
                    "Il campo \"Alimento\" è obbligatorio"
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniIntolleranzeCampiObbligatori,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

            // Controllo campi obbligatori autorizzati

            campiObbligatori = true;

            // Each authorized-adult row needs a parentela value and a non-empty friendly name. The
            // friendly cell is null-checked before ToString, while parentela is read directly.
            for (int i = 0; i < autorizzati.Rows.Count; i++) {
                if (
                    autorizzati.Rows[i].Cells["parentela"].Value.ToString().Length == 0 ||
                    autorizzati.Rows[i].Cells["friendly"].Value == null ||
                    autorizzati.Rows[i].Cells["friendly"].Value.ToString().Length == 0
                    ) {

                    campiObbligatori = false;
                }
            }

            if (campiObbligatori == false) {

                // The error is shown on the authorized grid on tab 2.
                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(
                    autorizzati,
                    "I campi \"Parentela\", \"Nome friendly\" e \"Autorizzato\" sono obbligatori"
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniAutorizzatiCampiObbligatori,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

            // Controllo duplicati padre e madre

            int numPadri = 0;
            int numMadri = 0;

            // Counts rows whose parentela is exactly "Padre" or "Madre". For example, two rows
            // labeled "Padre" give numPadri = 2, and the check below rejects the save.
            for (int i = 0; i < autorizzati.Rows.Count; i++) {
                if (autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Padre") == 0) {
                    numPadri++;
                }
                if (autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Madre") == 0) {
                    numMadri++;
                }
            }

            // At most one father and one mother may appear, whatever their other columns hold.
            if (numPadri > 1 || numMadri > 1) {

                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(
                    autorizzati,
                    "La tabella può contenere al più un padre e una madre"
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniAutorizzatiNumeroPadreMadre,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

            // Controllo sede e genitori

            bool coerenzaGenitori = true;

            // The grid is checked against the parents picked in form_rel, in both directions. A
            // row labeled "Padre" must carry id_padre, and a row carrying id_padre must be labeled
            // "Padre"; the same holds for the mother. For example, with id_padre "12", a row (15,
            // "Padre") fails the first test and a row (12, "Zio") fails the third. When a parent
            // id is empty, the checks for that parent are skipped.
            for (int i = 0; i < autorizzati.Rows.Count; i++) {
                if(form_rel.id_padre.Length > 0 && 
                    autorizzati.Rows[i].Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_padre) != 0 &&
                    autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Padre") == 0) {
                        coerenzaGenitori = false;
                }

                if (form_rel.id_madre.Length > 0 &&
                    autorizzati.Rows[i].Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_madre) != 0 &&
                    autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Madre") == 0) {
                        coerenzaGenitori = false;
                }

                if (form_rel.id_padre.Length > 0 &&
                    autorizzati.Rows[i].Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_padre) == 0 &&
                    autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Padre") != 0) {
                    coerenzaGenitori = false;
                }

                if (form_rel.id_madre.Length > 0 &&
                    autorizzati.Rows[i].Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_madre) == 0 &&
                    autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Madre") != 0) {
                    coerenzaGenitori = false;
                }
            }

            // Any one mismatching row is enough to block the save.
            if (coerenzaGenitori == false) {

                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(
                    autorizzati,
                    "Incoerenza fra i genitori scelti e il campo \"Parentela\""
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniAutorizzatiIncoerenzaGenitori,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

            //Controllo lunghezza colonna parentelaDescrizione
            bool parentelaLenght = true;

            // The relationship description may be null or at most 20 characters; 21 or more blocks
            // the save.
            for (int i = 0; i < autorizzati.Rows.Count; i++) {
                if (autorizzati.Rows[i].Cells["parentelaDescrizione"].Value != null && 
                    autorizzati.Rows[i].Cells["parentelaDescrizione"].Value.ToString().Length > 20) {
                    parentelaLenght = false;
                }
            }

            if (parentelaLenght == false) {

                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(
                    autorizzati,
                    "Il campo \"Descrizione parentela\" non può contenere più di 20 caratteri"
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniDescParentelaLength,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

            //Controllo lunghezza colonna friendly
            bool friendlyLenght = true;

            // The friendly name may be at most 30 characters. Null values were already rejected by
            // the authorized-adults check above.
            for (int i = 0; i < autorizzati.Rows.Count; i++) {
                if (autorizzati.Rows[i].Cells["friendly"].Value != null
                    && autorizzati.Rows[i].Cells["friendly"].Value.ToString().Length > 30) {
                    friendlyLenght = false;
                }
            }

            if (friendlyLenght == false) {

                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(
                    autorizzati,
                    "Il campo \"Nome friendly\" non può contenere più di 30 caratteri"
                    );

                MessageBox.Show(
                    Properties.Resources.bambiniFriendlyLength,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );

                return false;
            }

        #endregion

        #region Aggiornamento DataRow Bambino

            //Aggiornamento del DataRow
            result.dataTable.Rows[0]["dataNascita"] = dataNascita.Value;
            // Row 0 of result is taken as the child's own record. Values are assigned straight
            // into it, and its edit is closed by EndEdit just before the save.
            result.dataTable.Rows[0]["cittaNascita"] = cittaNascita.Text;
            result.dataTable.Rows[0]["provNascita"] = provNascita.Text;
            result.dataTable.Rows[0]["citta"] = citta.Text;
            result.dataTable.Rows[0]["prov"] = prov.Text;
            result.dataTable.Rows[0]["cap"] = cap.Text;

            //Controllo codice fiscale
            for (int i = 0; i < nucleoFam.Rows.Count; i++) {
                // Family tax codes are upper-cased inside the grid cells themselves, before the
                // family table is serialized. For example, "abc" is stored as "ABC". Empty codes
                // are left as they are.
                if (nucleoFam.Rows[i].Cells["Codice fiscale"].Value.ToString().Length > 0) {
                    nucleoFam.Rows[i].Cells["Codice fiscale"].Value =
                        nucleoFam.Rows[i].Cells["Codice fiscale"].Value.ToString().ToUpper();
                }
            }

            //Aggiornamento del DataRow pediatraID
            if (form_rel.id_pediatra.Length == 0) {
                // With no pediatrician chosen, the column becomes DBNull. Otherwise the id text is
                // parsed with int.Parse, which throws on non-numeric text.
                result.dataTable.Rows[0]["pediatraID"] = DBNull.Value;
            } else {
                result.dataTable.Rows[0]["pediatraID"] = int.Parse(form_rel.id_pediatra);
            }

            //Aggiornamento del DataRow adultoSMS
            if (form_rel.id_adultoSMS.Length == 0) {
                // The SMS adult follows the same rule: an empty id gives DBNull, otherwise the
                // value is parsed as an int.
                result.dataTable.Rows[0]["adultoSMS"] = DBNull.Value;
            } else {
                result.dataTable.Rows[0]["adultoSMS"] = int.Parse(form_rel.id_adultoSMS);
            }

            //Nucleo
            result.dataTable.Rows[0]["nucleoFamXML"] =
                BambiniUtils.moduleToNucleoFam(
                (DataTable)nucleoFam.DataSource,
                padreNucleoFam.Checked,
                madreNucleoFam.Checked);

            //Recapiti
            foreach (DataRow row in ((DataTable)recapiti.DataSource).Rows) {
                // EndEdit commits any pending edit on each bound row, so a value still being typed
                // in a cell reaches moduleToRecapiti.
                row.EndEdit();
            }

            // The contacts table, cleaned and validated above, is stored as XML in recapitiXML.
            result.dataTable.Rows[0]["recapitiXML"] =
                BambiniUtils.moduleToRecapiti(((DataTable)recapiti.DataSource));

            //Vaccinazioni
            DataTable vaccinazioniTable = new DataTable();
            // Vaccinations are copied from the grid rows, which were pruned of unchecked entries
            // above, into a new two-column table. The Eseguita flag is not part of this table.
            vaccinazioniTable.Columns.Add("Vaccinazione");
            vaccinazioniTable.Columns.Add("Data");
            string[] vaccinazioniArray = new string[2];
            for (int i = 0; i < vaccinazioni.Rows.Count; i++) {
                vaccinazioniArray[0] = vaccinazioni.Rows[i].Cells["Vaccinazione"].Value.ToString();
                vaccinazioniArray[1] = vaccinazioni.Rows[i].Cells["Data"].Value.ToString();
                // Rows.Add copies the array's values into a new row, so reusing vaccinazioniArray
                // on the next pass leaves earlier rows intact.
                vaccinazioniTable.Rows.Add(vaccinazioniArray);
            }

            result.dataTable.Rows[0]["vaccinazioniXML"] =
                BambiniUtils.moduleToVaccinazioni(vaccinazioniTable);

            //Intolleranze
            foreach (DataRow row in ((DataTable)intolleranze.DataSource).Rows) {
                // Pending intolerance edits are committed the same way before serialization.
                row.EndEdit();
            }

            result.dataTable.Rows[0]["intolleranzeXML"] =
                BambiniUtils.moduleToIntolleranze(((DataTable)intolleranze.DataSource));

            //Foto

            MemoryStream fotoMemoryStream = new MemoryStream();

            // The picture is encoded as JPEG on every save, whatever format it was loaded in. The
            // resulting bytes go into the foto column.
            foto.Image.Save(fotoMemoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
            result.dataTable.Rows[0]["foto"] = fotoMemoryStream.ToArray();
            fotoMemoryStream.Close();
            // The child row's edit is closed before saveResult, so all the assignments above are
            // part of what gets saved.
            result.dataTable.Rows[0].EndEdit();

            //Salvataggio risultato
            InfoNidoDB.SaveResultStatus saveResultStatus = database.saveResult(result);

            // Either failure shows its message and returns false before the relatives are saved.
            if (saveResultStatus == InfoNidoDB.SaveResultStatus.CONCURRENCY) {
                MessageBox.Show(
                    Properties.Resources.databaseSaveResultConcurrency,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop
                    );
                return false;
            }

            if (saveResultStatus == InfoNidoDB.SaveResultStatus.GENERAL_ERROR) {
                MessageBox.Show(
                    Properties.Resources.databaseSaveResultError,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop
                    );
                return false;
            }

        #endregion

        #region Aggiornamento DataRow Parenti

            // One seven-slot buffer is reused for every relative. Its slots follow the column
            // order of tabellaParenti.
            string[] parentiArr = new string[7];

            // tabellaParenti is the wanted set of relations for this child. Its columns are added
            // by name only, so they hold strings, and the flags are written as "1" or "0".
            DataTable tabellaParenti = new DataTable();
            tabellaParenti.Columns.Add("adultoID");
            tabellaParenti.Columns.Add("parentela");
            tabellaParenti.Columns.Add("parentelaDescrizione");
            tabellaParenti.Columns.Add("friendly");
            tabellaParenti.Columns.Add("autorizzato");
            tabellaParenti.Columns.Add("webAccess");
            tabellaParenti.Columns.Add("convivente");

            //Padre
            bool inserPadre = false;

            // A father row is taken only if "autorizzato" or "webAccess" is checked. The
            // cohabiting flag comes from the conviventePadre checkbox, not from the grid.
            for (int i = 0; i < autorizzati.Rows.Count; i++) {
                if (autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Padre") == 0) {
                    if ((bool)autorizzati.Rows[i].Cells["autorizzato"].Value ||
                        (bool)autorizzati.Rows[i].Cells["webAccess"].Value) {

                        inserPadre = true;

                        parentiArr[0] = autorizzati.Rows[i].Cells["adultoID"].Value.ToString();
                        parentiArr[1] = autorizzati.Rows[i].Cells["parentela"].Value.ToString();
                        // Null grid cells become empty strings, so the relation table never holds
                        // null descriptions or names.
                        if (autorizzati.Rows[i].Cells["parentelaDescrizione"].Value == null) {
                            parentiArr[2] = "";
                        } else {
                            parentiArr[2] = autorizzati.Rows[i].Cells["parentelaDescrizione"].Value.ToString();
                        }
                        if (autorizzati.Rows[i].Cells["friendly"].Value == null) {
                            parentiArr[3] = "";
                        } else {
                            parentiArr[3] = autorizzati.Rows[i].Cells["friendly"].Value.ToString();
                        }
                        if ((bool)autorizzati.Rows[i].Cells["autorizzato"].Value) {
                            parentiArr[4] = "1";
                        } else {
                            parentiArr[4] = "0";
                        }
                        if ((bool)autorizzati.Rows[i].Cells["webAccess"].Value) {
                            parentiArr[5] = "1";
                        } else {
                            parentiArr[5] = "0";
                        }
                        if (conviventePadre.Checked) {
                            parentiArr[6] = "1";
                        } else {
                            parentiArr[6] = "0";
                        }

                        // Rows.Add copies the buffer's values, so filling parentiArr again for the
                        // next relative does not change this row.
                        tabellaParenti.Rows.Add(parentiArr);
                    }
                }
            }

            // If a father is chosen in form_rel but no father row was added, he is still recorded,
            // with both flags "0". For example, with id_padre "12" and the row for 12 left
            // unchecked, the row ("12", "Padre", "", "", "0", "0", convivente) is added.
            if (inserPadre == false && form_rel.id_padre.Length > 0) {
                parentiArr[0] = form_rel.id_padre;
                parentiArr[1] = "Padre";
                parentiArr[2] = "";
                parentiArr[3] = "";
                parentiArr[4] = "0";
                parentiArr[5] = "0";
                if (conviventePadre.Checked) {
                    parentiArr[6] = "1";
                } else {
                    parentiArr[6] = "0";
                }

                tabellaParenti.Rows.Add(parentiArr);
            }

            //Madre
            bool inserMadre = false;

            // The mother is handled like the father, with cohabitation taken from the
            // conviventeMadre checkbox.
            for (int i = 0; i < autorizzati.Rows.Count; i++) {
                if (autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Madre") == 0) {
                    if ((bool)autorizzati.Rows[i].Cells["autorizzato"].Value ||
                        (bool)autorizzati.Rows[i].Cells["webAccess"].Value) {

                        inserMadre = true;

                        parentiArr[0] = autorizzati.Rows[i].Cells["adultoID"].Value.ToString();
                        parentiArr[1] = autorizzati.Rows[i].Cells["parentela"].Value.ToString();
                        if (autorizzati.Rows[i].Cells["parentelaDescrizione"].Value == null) {
                            parentiArr[2] = "";
                        } else {
                            parentiArr[2] = autorizzati.Rows[i].Cells["parentelaDescrizione"].Value.ToString();
                        }
                        if (autorizzati.Rows[i].Cells["friendly"].Value == null) {
                            parentiArr[3] = "";
                        } else {
                            parentiArr[3] = autorizzati.Rows[i].Cells["friendly"].Value.ToString();
                        }
                        if ((bool)autorizzati.Rows[i].Cells["autorizzato"].Value) {
                            parentiArr[4] = "1";
                        } else {
                            parentiArr[4] = "0";
                        }
                        if ((bool)autorizzati.Rows[i].Cells["webAccess"].Value) {
                            parentiArr[5] = "1";
                        } else {
                            parentiArr[5] = "0";
                        }
                        if (conviventeMadre.Checked) {
                            parentiArr[6] = "1";
                        } else {
                            parentiArr[6] = "0";
                        }

                        tabellaParenti.Rows.Add(parentiArr);
                    }
                }
            }

            // A mother chosen in form_rel is kept with both flags "0" when no mother row was added
            // from the grid.
            if (inserMadre == false && form_rel.id_madre.Length > 0) {
                parentiArr[0] = form_rel.id_madre;
                parentiArr[1] = "Madre";
                parentiArr[2] = "";
                parentiArr[3] = "";
                parentiArr[4] = "0";
                parentiArr[5] = "0";
                if (conviventeMadre.Checked) {
                    parentiArr[6] = "1";
                } else {
                    parentiArr[6] = "0";
                }

                tabellaParenti.Rows.Add(parentiArr);
            }

            //Altri
            for (int i = 0; i < autorizzati.Rows.Count; i++) {
                // Every other relationship is added only when at least one flag is checked. An
                // adult with both unchecked is left out and, if stored before, is deleted by the
                // reconciliation below.
                if (autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Padre") != 0 && 
                    autorizzati.Rows[i].Cells["parentela"].Value.ToString().CompareTo("Madre") != 0) {
                    if ((bool)autorizzati.Rows[i].Cells["autorizzato"].Value ||
                        (bool)autorizzati.Rows[i].Cells["webAccess"].Value) {

                        parentiArr[0] = autorizzati.Rows[i].Cells["adultoID"].Value.ToString();
                        parentiArr[1] = autorizzati.Rows[i].Cells["parentela"].Value.ToString();
                        if (autorizzati.Rows[i].Cells["parentelaDescrizione"].Value == null) {
                            parentiArr[2] = "";
                        } else {
                            parentiArr[2] = autorizzati.Rows[i].Cells["parentelaDescrizione"].Value.ToString();
                        }
                        if (autorizzati.Rows[i].Cells["friendly"].Value == null) {
                            parentiArr[3] = "";
                        } else {
                            parentiArr[3] = autorizzati.Rows[i].Cells["friendly"].Value.ToString();
                        }
                        if ((bool)autorizzati.Rows[i].Cells["autorizzato"].Value) {
                            parentiArr[4] = "1";
                        } else {
                            parentiArr[4] = "0";
                        }
                        if ((bool)autorizzati.Rows[i].Cells["webAccess"].Value) {
                            parentiArr[5] = "1";
                        } else {
                            parentiArr[5] = "0";
                        }
                        // Only father and mother can be marked as cohabiting; every other relative
                        // is written with "0".
                        parentiArr[6] = "0";

                        tabellaParenti.Rows.Add(parentiArr);
                    }
                }
            }

            //Salvataggio parenti
            MySql.Data.MySqlClient.MySqlCommand command =
                new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM parentele WHERE bimboID=?bid");
            // Loads the parentele rows already stored for this child, using its ID from the record
            // saved above.
            command.Parameters.AddWithValue("?bid", result.dataTable.Rows[0]["ID"]);
            InfoNidoResult resultParenti = database.getResult(command);

            int indexService;

            // These flags record whether any kept relative had web access before this save, and
            // whether any relative has it after.
            bool webPresentOldRows = false;
            bool webPresentNewRows = false;

            // Each stored relation is matched to a wanted one by adultoID compared as text. If
            // several wanted rows share the id, the last one wins.
            for (int i = 0; i < resultParenti.dataTable.Rows.Count; i++) {
                indexService = -1;
                for (int j = 0; j < tabellaParenti.Rows.Count; j++) {
                    if (resultParenti.dataTable.Rows[i]["adultoID"].ToString().CompareTo(
                        tabellaParenti.Rows[j]["adultoID"].ToString()) == 0
                        && tabellaParenti.Rows[j].RowState != DataRowState.Deleted) {

                        indexService = j;
                    }
                }

                if (indexService == -1) {
                    // A stored relation with no wanted counterpart is marked for removal when
                    // resultParenti is saved.
                    resultParenti.dataTable.Rows[i].Delete();
                } else {

                    // Only stored relations that are kept count toward the earlier web-access
                    // state.
                    if (resultParenti.dataTable.Rows[i]["webAccess"].ToString().CompareTo("1") == 0) {
                        webPresentOldRows = true;
                    }
                    if (tabellaParenti.Rows[indexService]["webAccess"].ToString().CompareTo("1") == 0) {
                        webPresentNewRows = true;
                    }

                    // Column names differ between the two tables: parentela maps to tipo and
                    // parentelaDescrizione maps to tipoDescrizione.
                    resultParenti.dataTable.Rows[i]["tipo"] = tabellaParenti.Rows[indexService]["parentela"].ToString();
                    resultParenti.dataTable.Rows[i]["tipoDescrizione"] = tabellaParenti.Rows[indexService]["parentelaDescrizione"].ToString();
                    resultParenti.dataTable.Rows[i]["friendly"] = tabellaParenti.Rows[indexService]["friendly"].ToString();
                    resultParenti.dataTable.Rows[i]["autorizzato"] = tabellaParenti.Rows[indexService]["autorizzato"].ToString();
                    resultParenti.dataTable.Rows[i]["webAccess"] = tabellaParenti.Rows[indexService]["webAccess"].ToString();
                    resultParenti.dataTable.Rows[i]["convivente"] = tabellaParenti.Rows[indexService]["convivente"].ToString();

                    // The wanted rows were only ever added, never accepted, so Delete takes the
                    // matched row out of tabellaParenti. The loop below then sees only relatives
                    // with no stored row.
                    tabellaParenti.Rows[indexService].Delete();
                }
            }

            // What remains in tabellaParenti are new relations, and each one becomes a new
            // parentele row.
            for (int i = 0; i < tabellaParenti.Rows.Count; i++) {
                if (tabellaParenti.Rows[i].RowState != DataRowState.Deleted) {
                    if (tabellaParenti.Rows[i]["webAccess"].ToString().CompareTo("1") == 0) {
                        webPresentNewRows = true;
                    }

                    DataRow dataRow = resultParenti.dataTable.NewRow();
                    // The cell holds a string because the column was created without a type.
                    // int.Parse converts it back to the numeric id.
                    dataRow["adultoID"] = int.Parse((string)tabellaParenti.Rows[i]["adultoID"]);
                    dataRow["bimboID"] = result.dataTable.Rows[0]["ID"];
                    dataRow["tipo"] = tabellaParenti.Rows[i]["parentela"].ToString();
                    dataRow["tipoDescrizione"] = tabellaParenti.Rows[i]["parentelaDescrizione"].ToString();
                    dataRow["friendly"] = tabellaParenti.Rows[i]["friendly"].ToString();
                    dataRow["autorizzato"] = tabellaParenti.Rows[i]["autorizzato"].ToString();
                    dataRow["webAccess"] = tabellaParenti.Rows[i]["webAccess"].ToString();
                    dataRow["convivente"] = tabellaParenti.Rows[i]["convivente"].ToString();

                    // A row added here is inserted by the next saveResult call.
                    resultParenti.dataTable.Rows.Add(dataRow);
                }
            }

            // The presence web flag is set only when no kept relative had web access before and at
            // least one has it now. For example, if every stored "webAccess" was "0" and the
            // mother is now "1", it is set; if a kept father already had "1", it is not.
            if (webPresentOldRows == false) {
                if (webPresentNewRows == true) {
                    SchedeUtils.setSchedePresWebFlag(database, result.dataTable.Rows[0]["ID"].ToString());
                }
            }

            // The reconciled relations go through the same saveResult path as the child record.
            saveResultStatus = database.saveResult(resultParenti);

            // A concurrency conflict here also returns false, after the child record has already
            // been saved.
            if (saveResultStatus == InfoNidoDB.SaveResultStatus.CONCURRENCY) {
                MessageBox.Show(
                    Properties.Resources.parenteleSaveResultConcurrency,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop
                    );
                return false;
            }

            if (saveResultStatus == InfoNidoDB.SaveResultStatus.GENERAL_ERROR) {
                // The child record is already saved by this point; an error here leaves its
                // relatives unchanged.
                MessageBox.Show(
                    Properties.Resources.parenteleSaveResultError,
                    "Bambini",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop
                    );
                return false;
            }

            // Saved last, once both saves above succeeded.
            sediBox.saveToDB();

        #endregion

        #region Conclusione

            // This is reached only when every validation passed and both saves reported neither
            // concurrency nor a general error.
            return true;

        #endregion
        }
    }
}
