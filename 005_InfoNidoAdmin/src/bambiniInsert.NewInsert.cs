/*
 * Validates and saves a new child record entered in this control, and returns true once the child
 * row is stored. It first removes blank rows from the family, vaccination, intolerance and contact
 * grids. It then runs checks in a fixed order and stops at the first grid that fails, marking that
 * grid with the ErrorProvider, switching to its tab and showing a message. After an optional
 * duplicate prompt it inserts one bimbi row, storing the grid contents as XML built by
 * BambiniUtils and the photo as JPEG bytes. It then uses the new id to insert parentele rows in
 * the order father, mother, others, and finally hands the id to sediBox and saves it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using InfoNido;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public partial class bambiniInsert : UserControl
    {
        /// <summary>
        /// Returns false when a check fails, when the user declines the duplicate prompt, or when
        /// the bimbi insert fails, and none of these paths writes to the database. Returns true
        /// once the bimbi row exists, even if a later parentele insert fails. The blank-row removal
        /// changes the grids before any check runs, so a call that fails still leaves them cleaned.
        /// </summary>
        public bool newInsert()
        {
            // elimino le righe vuote
            error.Clear();
            // Only space characters are stripped, so tabs or other whitespace around the code
            // stay. The trimmed text is written back to the box, and that text is what the
            // duplicate lookup and the insert receive.
            codFiscale.Text = codFiscale.Text.TrimStart(' ').TrimEnd(' ');
            // Walks from the last row down so that removing row a does not shift rows still to be
            // visited. With 3 rows where row 1 is blank, removing it moves old row 2 to index 1,
            // which was already checked. A row counts as blank only when all six cells are null or
            // empty, so a row holding just a birth date is kept and later fails the required-field
            // check.
            for (int a = nucleoFam.Rows.Count - 1; a >= 0; a--)
            {
                if (
                    (nucleoFam.Rows[a].Cells["Parentela"].Value == null || nucleoFam.Rows[a].Cells["Parentela"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[a].Cells["Nome"].Value == null || nucleoFam.Rows[a].Cells["Nome"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[a].Cells["Cognome"].Value == null || nucleoFam.Rows[a].Cells["Cognome"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[a].Cells["Data di nascita"].Value == null || nucleoFam.Rows[a].Cells["Data di nascita"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[a].Cells["Città di nascita"].Value == null || nucleoFam.Rows[a].Cells["Città di nascita"].Value.ToString().Length == 0) &&
                    (nucleoFam.Rows[a].Cells["Codice fiscale"].Value == null || nucleoFam.Rows[a].Cells["Codice fiscale"].Value.ToString().Length == 0)
                  )
                {
                    nucleoFam.Rows.Remove(nucleoFam.Rows[a]);
                }
            }
            // A vaccination row is dropped when both its name and date are empty, or whenever its
            // Eseguita box is unchecked, whatever else it holds. Every row left therefore has
            // Eseguita set, which is why the XML copy further down keeps only name and date.
            for (int a = vaccinazioni.Rows.Count - 1; a >= 0; a--)
            {
                if (
                    (
                    (vaccinazioni.Rows[a].Cells["Vaccinazione"].Value == null || vaccinazioni.Rows[a].Cells["Vaccinazione"].Value.ToString().Length == 0) &&
                    (vaccinazioni.Rows[a].Cells["Data"].Value == null || vaccinazioni.Rows[a].Cells["Data"].Value.ToString().Length == 0)
                    ) || !((bool)vaccinazioni.Rows[a].Cells["Eseguita"].Value)
                  )
                {
                    vaccinazioni.Rows.Remove(vaccinazioni.Rows[a]);
                }
            }
            // Intolerance rows are dropped only when both Alimento and Note are empty. A row with
            // only Note filled is kept and is then rejected below, because Alimento is required.
            for (int a = intolleranze.Rows.Count - 1; a >= 0; a--)
            {
                if (
                    (intolleranze.Rows[a].Cells["Alimento"].Value == null || intolleranze.Rows[a].Cells["Alimento"].Value.ToString().Length == 0) &&
                    (intolleranze.Rows[a].Cells["Note"].Value == null || intolleranze.Rows[a].Cells["Note"].Value.ToString().Length == 0)
                  )
                {
                    intolleranze.Rows.Remove(intolleranze.Rows[a]);
                }
            }
            // Contact rows are dropped only when both cells are empty, so a half-filled row
            // survives to the Recapiti check below.
            for (int a = recapiti.Rows.Count - 1; a >= 0; a--)
            {
                if (
                    (recapiti.Rows[a].Cells["Riferimento"].Value == null || recapiti.Rows[a].Cells["Riferimento"].Value.ToString().Length == 0) &&
                    (recapiti.Rows[a].Cells["Recapito"].Value == null || recapiti.Rows[a].Cells["Recapito"].Value.ToString().Length == 0)
                  )
                {
                    recapiti.Rows.Remove(recapiti.Rows[a]);
                }
            }
            // controllo che i campi obbligatori di "Principale" siano compilati
            bool cont = true;
            // Every empty main field gets its own icon before the method returns, so the user sees
            // all missing fields at once. The grid checks below instead report one group per call.
            // Only length 0 is tested, so a field holding just spaces passes.
            if (nome.Text.Length == 0)
            {
                cont = false;
                error.SetError(nome, "Il campo \"Nome\" è obbligatorio");
            }
            if (cognome.Text.Length == 0)
            {
                cont = false;
                error.SetError(cognome, "Il campo \"Cognome\" è obbligatorio");
            }
            if (sesso.Text.Length == 0)
            {
                cont = false;
                error.SetError(sesso, "Il campo \"Sesso\" è obbligatorio");
            }
            if (cittadinanza.Text.Length == 0)
            {
                cont = false;
                error.SetError(cittadinanza, "Il campo \"Cittadinanza\" è obbligatorio");
            }
            if (cittaNascita.Text.Length == 0)
            {
                cont = false;
                error.SetError(cittaNascita, "Il campo \"Città di nascita\" è obbligatorio");
            }
            if (provNascita.Text.Length == 0)
            {
                cont = false;
                error.SetError(provNascita, "Il campo \"Provincia di nascita\" è obbligatorio");
            }
            if (indirizzo.Text.Length == 0)
            {
                cont = false;
                error.SetError(indirizzo, "Il campo \"Indirizzo\" è obbligatorio");
            }
            if (cap.Text.Length == 0)
            {
                cont = false;
                error.SetError(cap, "Il campo \"CAP\" è obbligatorio");
            }
            if (citta.Text.Length == 0)
            {
                cont = false;
                error.SetError(citta, "Il campo \"Città\" è obbligatorio");
            }
            if (prov.Text.Length == 0)
            {
                cont = false;
                error.SetError(prov, "Il campo \"Provincia\" è obbligatorio");
            }
            // One message covers all flagged fields. Returning here leaves the grids already
            // cleaned of blank rows.
            if (!cont)
            {
                MessageBox.Show(Resources.saveNewCampiObbligatori, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che i campi obbligatori dei nucleo familiare siano compilati
            cont = true;
            // After the blank-row pass, each remaining family row must have Parentela, Nome and
            // Cognome. A row with only Codice fiscale filled fails here.
            for (int a = 0; a < nucleoFam.Rows.Count; a++)
            {
                if (
                    nucleoFam.Rows[a].Cells["Parentela"].Value.ToString().Length == 0 ||
                    nucleoFam.Rows[a].Cells["Nome"].Value.ToString().Length == 0 ||
                    nucleoFam.Rows[a].Cells["Cognome"].Value.ToString().Length == 0
                  )
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                // Tab 0 holds the family grid. Switching to it first lets the user see the flagged
                // grid, and the icon sits at the grid's bottom right with 7 pixels of padding.
                tabControl.SelectedIndex = 0;
                error.SetIconAlignment(nucleoFam, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(nucleoFam, 7);
                error.SetError(nucleoFam, "I campi \"Parentela\", \"Nome\" e \"Cognome\" sono obbligatori");
                MessageBox.Show(Resources.bambiniNucleoFamCampiObbligatori, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che tutte le intestazioni delle date siano corrette
            cont = true;
            // Every family row's birth date goes through ControlUtils.controlDateFormat, empty
            // ones included, so that method alone decides whether an empty date passes. The
            // vaccination check below lets empty dates through explicitly.
            for (int a = 0; a < nucleoFam.Rows.Count; a++)
            {
                if (!ControlUtils.controlDateFormat(nucleoFam.Rows[a].Cells["Data di nascita"].Value.ToString()))
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 0;
                error.SetIconAlignment(nucleoFam, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(nucleoFam, 7);
                error.SetError(nucleoFam, "Le date inserite devono essere valide ed espresse nel formato \"gg/mm/aaaa\"");
                MessageBox.Show(Resources.dateFormatError, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che i campi obbligatori di "Recapiti" siano compilati
            cont = true;
            // Each kept contact row needs both Riferimento and Recapito. Tab 2 holds this grid
            // together with Autorizzati.
            for (int a = 0; a < recapiti.Rows.Count; a++)
            {
                if (
                    recapiti.Rows[a].Cells["Riferimento"].Value.ToString().Length == 0 ||
                    recapiti.Rows[a].Cells["Recapito"].Value.ToString().Length == 0
                  )
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(recapiti, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(recapiti, 7);
                error.SetError(recapiti, "I campi \"Riferimento\" e \"Recapito\" sono obbligatori");
                MessageBox.Show(Resources.bambiniRecapitiCampiObbligatori, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che i campi obbligatori delle vaccinazioni siano compilati
            cont = true;
            // Every vaccination row left after the cleanup must carry a name. A row with only a
            // date fails here.
            for (int a = 0; a < vaccinazioni.Rows.Count; a++)
            {
                if (
                   vaccinazioni.Rows[a].Cells["Vaccinazione"].Value.ToString().Length == 0
                  )
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 1;
                error.SetIconAlignment(vaccinazioni, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(vaccinazioni, 7);
                error.SetError(vaccinazioni, "Il campo \"Vaccinazione\" è obbligatorio");
                MessageBox.Show(Resources.bambiniVaccinazioniCampiObbligatori, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che tutte le intestazioni delle date siano corrette
            cont = true;
            // The d.Length > 0 term lets a vaccination with a name but no date pass. For an empty
            // d the condition is false whatever controlDateFormat returns, so only non-empty dates
            // are checked.
            for (int a = 0; a < vaccinazioni.Rows.Count; a++)
            {
                string d = vaccinazioni.Rows[a].Cells["Data"].Value.ToString();
                if (!ControlUtils.controlDateFormat(d) && d.Length > 0)
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 1;
                error.SetIconAlignment(vaccinazioni, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(vaccinazioni, 7);
                error.SetError(vaccinazioni, "Le date inserite devono essere valide ed espresse nel formato \"gg/mm/aaaa\"");
                MessageBox.Show(Resources.dateFormatError, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che i campi obbligatori delle intolleranze siano compilati
            cont = true;
            // Intolerances share tab 1 with vaccinations, and each kept row must name the food.
            for (int a = 0; a < intolleranze.Rows.Count; a++)
            {
                if (
                   intolleranze.Rows[a].Cells["Alimento"].Value.ToString().Length == 0
                  )
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 1;
                error.SetIconAlignment(intolleranze, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(intolleranze, 7);
                error.SetError(intolleranze, "Il campo \"Alimento\" è obbligatorio");
                MessageBox.Show(Resources.bambiniIntolleranzeCampiObbligatori, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che i campi obbligatori di "Autorizzati" siano compilati
            cont = true;
            // Autorizzati rows are not cleaned of blanks above, so every row must have a parentela
            // and a non-empty friendly name. A null friendly cell counts as missing.
            for (int a = 0; a < autorizzati.Rows.Count; a++)
            {
                if (
                    autorizzati.Rows[a].Cells["parentela"].Value.ToString().Length == 0 ||
                    autorizzati.Rows[a].Cells["friendly"].Value == null ||
                    autorizzati.Rows[a].Cells["friendly"].Value.ToString().Length == 0
                  )
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(autorizzati, "I campi \"Parentela\", \"Nome friendly\" e \"Autorizzato\" sono obbligatori");
                MessageBox.Show(Resources.bambiniAutorizzatiCampiObbligatori, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che non ci siano 2 padri o 2 madri in "Autorizzati"
            int padriContati = 0;
            int madriContate = 0;
            for (int a = 0; a < autorizzati.Rows.Count; a++)
            {
                if (autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Padre") == 0) padriContati++;
                if (autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Madre") == 0) madriContate++;
            }
            if (padriContati > 1 || madriContate > 1)
            {
                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(autorizzati, "La tabella può contenere al più un padre e una madre");
                MessageBox.Show(Resources.bambiniAutorizzatiNumeroPadreMadre, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che i genitori siano coerenti con la parentela
            cont = true;
            // id_padre and id_madre in form_rel are the parents chosen on the form, and an empty
            // id skips that parent's two tests. With id_padre 12, a row for adult 15 marked Padre
            // fails the first test, and a row for adult 12 marked Zio fails the third. The chosen
            // father and any Padre row must therefore be the same adult, and the same holds for
            // the mother.
            for (int a = 0; a < autorizzati.Rows.Count; a++)
            {
                if (form_rel.id_padre.Length > 0 && autorizzati.Rows[a].Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_padre) != 0 && autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Padre") == 0)
                {
                    cont = false;
                }
                if (form_rel.id_madre.Length > 0 && autorizzati.Rows[a].Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_madre) != 0 && autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Madre") == 0)
                {
                    cont = false;
                }
                if (form_rel.id_padre.Length > 0 && autorizzati.Rows[a].Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_padre) == 0 && autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Padre") != 0)
                {
                    cont = false;
                }
                if (form_rel.id_madre.Length > 0 && autorizzati.Rows[a].Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_madre) == 0 && autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Madre") != 0)
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(autorizzati, "Incoerenza fra i genitori scelti e il campo \"Parentela\"");
                MessageBox.Show(Resources.bambiniAutorizzatiIncoerenzaGenitori, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che il campo parentelaDescrizione abbia lunghezza massima 20 caratteri
            cont = true;
            // A null description is allowed, and only text over 20 characters is rejected, so 20
            // characters pass and 21 fail.
            for (int a = 0; a < autorizzati.Rows.Count; a++)
            {
                if (autorizzati.Rows[a].Cells["parentelaDescrizione"].Value != null && autorizzati.Rows[a].Cells["parentelaDescrizione"].Value.ToString().Length > 20)
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(autorizzati, "Il campo \"Descrizione parentela\" non può contenere più di 20 caratteri");
                MessageBox.Show(Resources.bambiniDescParentelaLength, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // controllo che il campo parentelaFriendly abbia lunghezza massima 30 caratteri
            cont = true;
            // The same rule applies to the friendly name with a limit of 30: 30 characters pass
            // and 31 fail.
            for (int a = 0; a < autorizzati.Rows.Count; a++)
            {
                if (autorizzati.Rows[a].Cells["friendly"].Value != null && autorizzati.Rows[a].Cells["friendly"].Value.ToString().Length > 30)
                {
                    cont = false;
                }
            }
            if (!cont)
            {
                tabControl.SelectedIndex = 2;
                error.SetIconAlignment(autorizzati, ErrorIconAlignment.BottomRight);
                error.SetIconPadding(autorizzati, 7);
                error.SetError(autorizzati, "Il campo \"Nome friendly\" non può contenere più di 30 caratteri");
                MessageBox.Show(Resources.bambiniFriendlyLength, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // metto in upper tutti i codici fiscali in nucleo familiare
            for (int a = 0; a < nucleoFam.Rows.Count; a++)
            {
                // Runs only after every check has passed, so stored family tax codes are
                // uppercase. Empty codes are left as they are. The main codFiscale box is only
                // trimmed, not uppercased.
                if (nucleoFam.Rows[a].Cells["Codice fiscale"].Value.ToString().Length > 0)
                {
                    nucleoFam.Rows[a].Cells["Codice fiscale"].Value = nucleoFam.Rows[a].Cells["Codice fiscale"].Value.ToString().ToUpper();
                }
            }
            // controllo eventuali doppioni
            string elencoDoppioni = DBUtils.getElencoDoppioni_bambini(nome.Text, cognome.Text, codFiscale.Text, database);
            // A null result means no duplicate list. Otherwise the returned text replaces the $$$
            // marker in the message, and answering No abandons the save before anything is
            // written.
            if (elencoDoppioni != null)
            {
                if (System.Windows.Forms.DialogResult.No == MessageBox.Show(Resources.bambiniDoppioni.Replace("$$$", elencoDoppioni), "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    return false;
                }
            }
            // se superati i controlli sui campi obbligatori
            MySqlCommand comm = new MySqlCommand("INSERT INTO bimbi VALUES(null, ?cognome, ?nome, ?sesso, ?cittadinanza, ?dataNascita, ?cittaNascita, ?provNascita, ?codFiscale, ?indirizzo, ?cap, ?citta, ?prov, ?domIndirizzo, ?domCap, ?domCitta, ?domProv, ?nucleoFamXML, ?recapitiXML, ?gruppoSang, ?pediatraID, ?vaccinazioniXML, ?intolleranzeXML, ?noteLibere, ?foto, ?consensoFoto, ?adultoSMS)");
            // VALUES has no column list, so the placeholders must follow the column order of
            // bimbi. The leading null leaves the first column to the database, and the generated
            // id is read back through LastInsertedId below. The AddWithValue calls bind by name,
            // so their order does not matter.
            comm.Parameters.AddWithValue("?nome", nome.Text);
            comm.Parameters.AddWithValue("?cognome", cognome.Text);
            comm.Parameters.AddWithValue("?sesso", sesso.Text);
            comm.Parameters.AddWithValue("?cittadinanza", cittadinanza.Text);
            comm.Parameters.AddWithValue("?dataNascita", dataNascita.Value);
            comm.Parameters.AddWithValue("?cittaNascita", cittaNascita.Text);
            comm.Parameters.AddWithValue("?provNascita", provNascita.Text);
            comm.Parameters.AddWithValue("?codFiscale", codFiscale.Text);
            comm.Parameters.AddWithValue("?indirizzo", indirizzo.Text);
            comm.Parameters.AddWithValue("?cap", cap.Text);
            comm.Parameters.AddWithValue("?citta", citta.Text);
            comm.Parameters.AddWithValue("?prov", prov.Text);
            comm.Parameters.AddWithValue("?domIndirizzo", domIndirizzo.Text);
            comm.Parameters.AddWithValue("?domCap", domCap.Text);
            comm.Parameters.AddWithValue("?domCitta", domCitta.Text);
            comm.Parameters.AddWithValue("?domProv", domProv.Text);
            // conversione nucleoFam map -> XML
            comm.Parameters.AddWithValue("?nucleoFamXML", BambiniUtils.moduleToNucleoFam((DataTable)nucleoFam.DataSource, padreNucleoFam.Checked, madreNucleoFam.Checked));
            // conversione recapiti map -> XML
            foreach (DataRow r in ((DataTable)recapiti.DataSource).Rows) r.EndEdit();
            // The EndEdit loop just above commits any edit still pending on the recapiti rows, so
            // moduleToRecapiti reads the last typed values. Family rows get no such loop before
            // moduleToNucleoFam, which also receives the two parent check boxes.
            comm.Parameters.AddWithValue("?recapitiXML", BambiniUtils.moduleToRecapiti((DataTable)recapiti.DataSource));
            comm.Parameters.AddWithValue("?gruppoSang", gruppoSang.Text);
            // An empty pediatrician id is bound as null instead of an empty string, and adultoSMS
            // below follows the same rule.
            if (form_rel.id_pediatra.Length == 0) comm.Parameters.AddWithValue("?pediatraID", null);
            else comm.Parameters.AddWithValue("?pediatraID", form_rel.id_pediatra);
            // conversione vaccinazioni map -> XML
            DataTable table = new DataTable();
            // A new two-column table is built from the grid cells instead of passing the grid's
            // source, which leaves Eseguita out. Every kept row has it set anyway. The two-slot
            // row array is reused for each row because DataRowCollection.Add copies its values
            // into a new DataRow.
            table.Columns.Add("Vaccinazione");
            table.Columns.Add("Data");
            string[] row = new string[2];
            for (int a = 0; a < vaccinazioni.Rows.Count; a++)
            {
                row[0] = vaccinazioni.Rows[a].Cells["Vaccinazione"].Value.ToString();
                row[1] = vaccinazioni.Rows[a].Cells["Data"].Value.ToString();
                table.Rows.Add(row);
            }
            comm.Parameters.AddWithValue("?vaccinazioniXML", BambiniUtils.moduleToVaccinazioni(table));
            // conversione intolleranze map -> XML
            foreach (DataRow r in ((DataTable)intolleranze.DataSource).Rows) r.EndEdit();
            // The EndEdit loop just above commits pending intolerance edits before the XML is
            // built, as for the contacts.
            comm.Parameters.AddWithValue("?intolleranzeXML", BambiniUtils.moduleToIntolleranze((DataTable)intolleranze.DataSource));
            comm.Parameters.AddWithValue("?noteLibere", noteLibere.Text);

            // The photo is re-encoded as JPEG whatever format it was loaded in, and the resulting
            // bytes fill the foto parameter.
            MemoryStream ms = new MemoryStream();
            foto.Image.Save(ms, ImageFormat.Jpeg);
            byte[] img = ms.ToArray();
            comm.Parameters.AddWithValue("?foto", img);
            ms.Close();
            // The consent flag is bound as the string 1 or 0, not as a bool.
            if (consensoFoto.Checked) comm.Parameters.AddWithValue("?consensoFoto", "1");
            else comm.Parameters.AddWithValue("?consensoFoto", "0");
            if (form_rel.id_adultoSMS.Length == 0) comm.Parameters.AddWithValue("?adultoSMS", null);
            else comm.Parameters.AddWithValue("?adultoSMS", form_rel.id_adultoSMS);
            // database.insert reports failure through its return value. On false the method stops
            // before any parentele or sedi write, so nothing refers to a child row that was not
            // created.
            if (!database.insert(comm))
            {
                MessageBox.Show(Resources.databaseInsertError, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // openID keeps the new child's id as text for the rest of the control and for sediBox
            // below. lastID further down reads the same id as an int.
            openID = comm.LastInsertedId.ToString();
            ///////////////////////////////////////
            // inserimento parentele con foreign keys
            row = new string[7];
            // tb collects the parentele rows in insert order: father first, then mother, then
            // everyone else. All columns hold text, and the flags are stored as the strings 1 and
            // 0.
            DataTable tb = new DataTable();
            tb.Columns.Add("adultoID");
            tb.Columns.Add("parentela");
            tb.Columns.Add("parentelaDescrizione");
            tb.Columns.Add("friendly");
            tb.Columns.Add("autorizzato");
            tb.Columns.Add("webAccess");
            tb.Columns.Add("convivente");
            // il padre deve essere il primo
            bool activePadreExist = false;
            // A Padre row is copied only when autorizzato or webAccess is set, and its convivente
            // flag comes from the conviventePadre box, not from the grid. A Padre row with both
            // flags off is skipped, which lets the fallback below add the father instead.
            for (int a = 0; a < autorizzati.Rows.Count; a++)
            {
                if (autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Padre") == 0)
                {
                    if ((bool)autorizzati.Rows[a].Cells["autorizzato"].Value == true || (bool)autorizzati.Rows[a].Cells["webAccess"].Value == true)
                    {
                        activePadreExist = true;
                        row[0] = autorizzati.Rows[a].Cells["adultoID"].Value.ToString();
                        row[1] = autorizzati.Rows[a].Cells["parentela"].Value.ToString();
                        if (autorizzati.Rows[a].Cells["parentelaDescrizione"].Value == null) row[2] = ""; else row[2] = autorizzati.Rows[a].Cells["parentelaDescrizione"].Value.ToString();
                        if (autorizzati.Rows[a].Cells["friendly"].Value == null) row[3] = ""; else row[3] = autorizzati.Rows[a].Cells["friendly"].Value.ToString();
                        if ((bool)autorizzati.Rows[a].Cells["autorizzato"].Value == true) row[4] = "1"; else row[4] = "0";
                        if ((bool)autorizzati.Rows[a].Cells["webAccess"].Value == true) row[5] = "1"; else row[5] = "0";
                        if (conviventePadre.Checked) row[6] = "1"; else row[6] = "0";
                        tb.Rows.Add(row);
                    }
                }
            }
            // When no active Padre row was copied but a father is chosen on the form, a row for
            // him is still added with autorizzato and webAccess 0, so the parent link is stored
            // without permissions. The coherence check above ensures any Padre grid row names this
            // same adult. For example, with id_padre 12 and one Padre row for 12 with both flags
            // off, the loop adds nothing and this block adds adult 12 with flags 0.
            if (!activePadreExist && form_rel.id_padre.Length > 0)
            {
                row[0] = form_rel.id_padre;
                row[1] = "Padre";
                row[2] = "";
                row[3] = "";
                row[4] = "0";
                row[5] = "0";
                if (conviventePadre.Checked) row[6] = "1"; else row[6] = "0";
                tb.Rows.Add(row);
            }
            // la madre deve essere la seconda
            bool activeMadreExist = false;
            // The mother gets the same treatment, with convivente taken from conviventeMadre. At
            // most one row comes from this loop, since the count check above allows only one
            // Madre.
            for (int a = 0; a < autorizzati.Rows.Count; a++)
            {
                if (autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Madre") == 0)
                {
                    if ((bool)autorizzati.Rows[a].Cells["autorizzato"].Value == true || (bool)autorizzati.Rows[a].Cells["webAccess"].Value == true)
                    {
                        activeMadreExist = true;
                        row[0] = autorizzati.Rows[a].Cells["adultoID"].Value.ToString();
                        row[1] = autorizzati.Rows[a].Cells["parentela"].Value.ToString();
                        if (autorizzati.Rows[a].Cells["parentelaDescrizione"].Value == null) row[2] = ""; else row[2] = autorizzati.Rows[a].Cells["parentelaDescrizione"].Value.ToString();
                        if (autorizzati.Rows[a].Cells["friendly"].Value == null) row[3] = ""; else row[3] = autorizzati.Rows[a].Cells["friendly"].Value.ToString();
                        if ((bool)autorizzati.Rows[a].Cells["autorizzato"].Value == true) row[4] = "1"; else row[4] = "0";
                        if ((bool)autorizzati.Rows[a].Cells["webAccess"].Value == true) row[5] = "1"; else row[5] = "0";
                        if (conviventeMadre.Checked) row[6] = "1"; else row[6] = "0";
                        tb.Rows.Add(row);
                    }
                }
            }
            // This fallback mirrors the father's, so a chosen mother is always linked even without
            // permissions.
            if (!activeMadreExist && form_rel.id_madre.Length > 0)
            {
                row[0] = form_rel.id_madre;
                row[1] = "Madre";
                row[2] = "";
                row[3] = "";
                row[4] = "0";
                row[5] = "0";
                if (conviventeMadre.Checked) row[6] = "1"; else row[6] = "0";
                tb.Rows.Add(row);
            }
            // poi tutti gli altri
            for (int a = 0; a < autorizzati.Rows.Count; a++)
            {
                // Any other relation is copied only when at least one flag is set. Its convivente
                // is set to 0, because only the two parent check boxes set that flag.
                if (autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Padre") != 0 && autorizzati.Rows[a].Cells["parentela"].Value.ToString().CompareTo("Madre") != 0)
                {
                    if ((bool)autorizzati.Rows[a].Cells["autorizzato"].Value == true || (bool)autorizzati.Rows[a].Cells["webAccess"].Value == true)
                    {
                        row[0] = autorizzati.Rows[a].Cells["adultoID"].Value.ToString();
                        row[1] = autorizzati.Rows[a].Cells["parentela"].Value.ToString();
                        if (autorizzati.Rows[a].Cells["parentelaDescrizione"].Value == null) row[2] = ""; else row[2] = autorizzati.Rows[a].Cells["parentelaDescrizione"].Value.ToString();
                        if (autorizzati.Rows[a].Cells["friendly"].Value == null) row[3] = ""; else row[3] = autorizzati.Rows[a].Cells["friendly"].Value.ToString();
                        if ((bool)autorizzati.Rows[a].Cells["autorizzato"].Value == true) row[4] = "1"; else row[4] = "0";
                        if ((bool)autorizzati.Rows[a].Cells["webAccess"].Value == true) row[5] = "1"; else row[5] = "0";
                        row[6] = "0";
                        tb.Rows.Add(row);
                    }
                }
            }

            /////////////////////////////////////////

            int lastID = (int)comm.LastInsertedId;
            // lastID, the bimbi id from the insert above, becomes bimboID in every parentele row,
            // and each row gets its own command.
            cont = true;
            for (int a = 0; a < tb.Rows.Count; a++)
            {
                // Values are positional again: adultoID, then bimboID, then the relation fields,
                // which must match the parentele column order.
                MySqlCommand commParentele = new MySqlCommand("INSERT INTO parentele VALUES(?adultoID, ?bimboID, ?parentela, ?parentelaDescrizione, ?friendly, ?autorizzato, ?webAccess, ?convivente)");
                commParentele.Parameters.AddWithValue("?adultoID", tb.Rows[a]["adultoID"]);
                commParentele.Parameters.AddWithValue("?bimboID", lastID);
                commParentele.Parameters.AddWithValue("?parentela", tb.Rows[a]["parentela"]);
                commParentele.Parameters.AddWithValue("?parentelaDescrizione", tb.Rows[a]["parentelaDescrizione"]);
                commParentele.Parameters.AddWithValue("?friendly", tb.Rows[a]["friendly"]);
                commParentele.Parameters.AddWithValue("?autorizzato", tb.Rows[a]["autorizzato"]);
                commParentele.Parameters.AddWithValue("?webAccess", tb.Rows[a]["webAccess"]);
                commParentele.Parameters.AddWithValue("?convivente", tb.Rows[a]["convivente"]);
                // The first failing insert stops the loop. Rows already inserted stay, and the
                // remaining rows are not attempted.
                if (!database.insert(commParentele))
                {
                    cont = false;
                    break;
                }
            }
            // This failure is only reported. The child row already exists, so the method goes on
            // to the sedi step and still returns true.
            if (!cont)
            {
                MessageBox.Show(Resources.databaseParenteleError, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // sediBox receives the new id before saveToDB, so these two calls must keep this
            // order. Any result of the save is not used here.
            sediBox.replaceRifID(openID);
            sediBox.saveToDB();
            return true;
        }
    }
}
