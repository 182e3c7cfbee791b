using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;
using System.Data;
using System.Drawing;
using InfoAsiloComponents;


namespace InfoNido_Admin
{
    public partial class bambiniInsert : UserControl
    {
        #region EVENT HANDLERS

        /// <summary>
        /// converte una cella con valore "1" in true
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void boolToCheck(object sender, ConvertEventArgs e)
        {
            // The cell value is cast to string, so the bound column must hold text. Only the exact
            // value "1" becomes true; "0", any other text or an empty string becomes false.
            string val = (string)e.Value;
            if (val.CompareTo("1") == 0)
            {
                e.Value = true;
            }
            else
            {
                e.Value = false;
            }
        }

        /// <summary>
        /// converte una cella con valore true in "1"
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void checkToBool(object sender, ConvertEventArgs e)
        {
            // This is the reverse of boolToCheck. The checkbox value must be a bool, and it is
            // written back as "1" or "0" so the column keeps its text form.
            bool val = (bool)e.Value;
            if (val == true)
            {
                e.Value = "1";
            }
            else
            {
                e.Value = "0";
            }
        }

        /// <summary>
        /// abilita l'evento di edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void boxes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid raises this each time a cell editor appears. Hooking KeyUp here makes
            // typing inside a grid cell mark the form as changed, just like typing in an ordinary
            // box.
            e.Control.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);
            // The combo editor is given the grid's name so that boxes_SelectionChangeCommitted can
            // tell which grid the change came from.
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                ((DataGridViewComboBoxEditingControl)e.Control).Name = ((Control)sender).Name;
                ((DataGridViewComboBoxEditingControl)e.Control).SelectionChangeCommitted += new System.EventHandler(boxes_SelectionChangeCommitted);
            }
        }
        
        /// <summary>
        /// evento generato sulla tabella quando viene modificato il valore di una combo box
        /// </summary>
        /// <param name="sender">oggetto che ha generato l'evento</param>
        /// <param name="e">parametri dell'evento</param>
        private void boxes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            insert = true;
            #region comboAutorizzati
            // This branch runs only for the combo editor of the autorizzati grid. The name test
            // works because EditingControlShowing copied the grid's name onto the editor.
            if (((Control)sender).Name.CompareTo(this.autorizzati.Name) == 0)
                if (sender is DataGridViewComboBoxEditingControl)
                    if (((DataGridViewComboBoxEditingControl)sender).Name.CompareTo("autorizzati") == 0)
                        if (((DataGridViewComboBoxEditingControl)sender).EditingControlFormattedValue != null)
                            if (((DataGridViewComboBoxEditingControl)sender).EditingControlFormattedValue.ToString().Length > 0)
                            {
                                // The "friendly" label is rebuilt from the relationship chosen.
                                // The friendly cell's Tag holds the adult's own label text. For
                                // example, "Nonno" with Tag "X" gives "nonno X", and "Altro" gives
                                // just "X". Any value not in this list leaves the label unchanged.
                                switch (((DataGridViewComboBoxEditingControl)sender).EditingControlFormattedValue.ToString())
                                {
                                    case "Padre": this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Value = "papà"; break;
                                    case "Madre": this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Value = "mamma"; break;
                                    // Tag must be set on the friendly cell before this point, or
                                    // ToString on a null Tag throws.
                                    case "Nonno": this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Value = "nonno " + this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Tag.ToString(); break;
                                    case "Nonna": this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Value = "nonna " + this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Tag.ToString(); break;
                                    case "Zio": this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Value = "zio " + this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Tag.ToString(); break;
                                    case "Zia": this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Value = "zia " + this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Tag.ToString(); break;
                                    case "Altro": this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Value = this.autorizzati["friendly", ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex].Tag.ToString(); break;
                                }
                            }
            #endregion

            #region comboSesso
            // When the sex combo changes, the placeholder photo is swapped to match it.
            if (sender == sesso)
            {
                // A foto.Tag of true means the photo came from a file or the webcam. In that case
                // the user's photo is kept and the placeholder is not applied.
                if (foto.Tag != null && (bool)foto.Tag)
                    return;

                // An empty sex shows no image here. The delete-image button instead falls back to
                // the male placeholder.
                if (sesso.Text.Length <= 0)
                    foto.Image = null;
                else if (sesso.Text.CompareTo("Maschile") == 0)
                    foto.Image = global::InfoNido_Admin.Properties.Resources.photoUserBimbo;
                else
                    foto.Image = global::InfoNido_Admin.Properties.Resources.photoUserBimba;
            }
            #endregion
        }

        /// <summary>
        /// evento generato sulla tabella quando viene premuto un tasto.
        /// segnala che sono state effettuate delle modifiche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void boxes_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key released in a box or grid cell counts as an unsaved change.
            insert = true;
        }

        /// <summary>
        /// exe gli eventi click per aggiornare l'insert
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void boxes_Click(object sender, System.EventArgs e)
        {
            // A click on a box is treated as a change, even if the value ends up the same.
            insert = true;
        }

        /// <summary>
        /// exe l'evento MouseUp per aggiornare l'insert
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void dataNascita_MouseUp(object sender, MouseEventArgs e)
        {
            // A mouse-up on the date picker marks a change, so picking a date with the mouse is
            // also tracked.
            insert = true;
        }

        /// <summary>
        /// evento richiamato quando si esce dal campo del testo città
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void citta_Leave(object sender, System.EventArgs e)
        {
            // The province and postal code are filled in only when they are empty, so values the
            // user typed by hand are never overwritten. The lookup returns an array with the
            // province at index 0 and the postal code at index 1.
            if (sender == cittaNascita)
                if (provNascita.Text.Length == 0)
                {
                    // insert is set only when the field is actually filled, so leaving the city
                    // box alone does not mark the form as changed.
                    provNascita.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[0];
                    insert = true;
                }
            if (sender == citta)
            {
                if (prov.Text.Length == 0)
                {
                    prov.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[0];
                    insert = true;
                }

                if (cap.Text.Length == 0)
                {
                    // The lookup is called separately for the province and the postal code, so
                    // filling both costs two database queries.
                    cap.Text = DBUtils.cittaGetProvCap(database, ((TextBox)sender).Text)[1];
                    insert = true;
                }
            }
        }

        /// <summary>
        /// cancella l'immagine viene salvata
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void cancellaImageButton_Click(object sender, System.EventArgs e)
        {
            DialogResult result = MessageBox.Show(Properties.Resources.delImage, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // A Tag of false marks the image as a placeholder again, so the next sex change
                // will replace it.
                foto.Tag = false;
                // With no sex chosen, the male placeholder is used here.
                if (sesso.Text.Length <= 0)
                    foto.Image = global::InfoNido_Admin.Properties.Resources.photoUserBimbo;
                else if (sesso.Text.CompareTo("Maschile") == 0)
                    foto.Image = global::InfoNido_Admin.Properties.Resources.photoUserBimbo;
                else
                    foto.Image = global::InfoNido_Admin.Properties.Resources.photoUserBimba;
                // Removing the photo marks the form as changed only if the user confirms.
                insert = true;
            }
        }

        /// <summary>
        /// cattura una nuova immagine da webcam e la salva
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void catturaImageButton_Click(object sender, System.EventArgs e)
        {
            // The webcam dialog is modal. The captured image comes back through catturaImageLoad
            // before ShowDialog returns.
            Webcam webcam = new Webcam();
            webcam.catturaImageClick += new EventHandler(catturaImageLoad);
            webcam.ShowDialog();
        }

        private void catturaImageLoad(object sender, EventArgs e)
        {
            WebcamEventArgs ee = (WebcamEventArgs)e;
            // A null image means nothing was captured. The current photo and its Tag are left as
            // they are.
            if (ee.img != null)
            {
                // A Tag of true records that this is a real photo, so later sex changes will not
                // replace it with a placeholder.
                foto.Image = ee.img;
                foto.Tag = true;
                insert = true;
            }
            // The webcam window is closed whether or not an image was captured.
            ee.window.Close();
        }

        /// <summary>
        /// ricerca un immagine nel pc e la salva
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void apriImageButton_Click(object sender, System.EventArgs e)
        {
            // Any failure while opening or decoding the file is reported with a message box. The
            // current photo is left unchanged.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ImageModify md = new ImageModify();
                    using (System.IO.FileStream fs = new System.IO.FileStream(openFileDialog.FileName, System.IO.FileMode.Open))
                    {
                        // The loaded image goes to the ImageModify editor. The edited result comes
                        // back through mod_okClick while the editor is open as a modal dialog.
                        md.SetImage(System.Drawing.Image.FromStream(fs), 400, 400, 65535);
                    }
                    md.okClick += new EventHandler(mod_okClick);
                    md.ShowDialog();
                }
                catch (Exception)
                {
                    MessageBox.Show(Properties.Resources.errorLoadImgFromFile, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// gestisce l'esito del form image modify
        /// </summary>
        /// <param name="sender">oggetto che ha generato l'evento</param>
        /// <param name="e">parametri dell'evento</param>
        private void mod_okClick(object sender, EventArgs e)
        {
            ImageModifyEventArgs ee = (ImageModifyEventArgs)e;
            // A null image means the edit was not confirmed. The photo, its Tag and the unsaved
            // flag stay as they were.
            if (ee.img != null)
            {
                foto.Image = ee.img;
                foto.Tag = true;
                insert = true;
            }
            // The editor window is closed whether or not an image was returned.
            ee.window.Close();
        }

        /// <summary>
        /// cerca di portare in primo piano la finestra per la gestione degli adulti.
        /// se la finestra non esiste viene creata e portata comunque in primo piano
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void gestioneAdultiButton_Click(object sender, EventArgs e)
        {
            // The wait window is shown and repainted at once so it stays visible while the form is
            // looked up or created.
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();
            // This control must sit inside a form that is itself an MDI child. If ParentForm or
            // its MdiParent is null, this line throws.
            Form[] forms = ParentForm.MdiParent.MdiChildren;
            //cerca la finestra aperta
            foreach (Form form in forms)
            {
                // Only one Adulti window is kept. An open one is restored and brought to the front
                // instead of opening a second copy.
                if (form is Adulti)
                {
                    form.WindowState = FormWindowState.Normal;
                    form.Activate();
                    wait.Close();
                    return;
                }
            }
            //se non è stata trovata allora viene creata
            Adulti newform = new Adulti();
            //collega il form alle istanza del database
            newform.MdiParent = ParentForm.MdiParent;
            // The new form shares this control's database connection.
            newform.setDatabase(database);
            newform.Show();
            wait.Close();
        }

        /// <summary>
        /// cerca di portare in primo piano la finestra per la gestione dei pediatri.
        /// se la finestra non esiste viene creata e portata comunque in primo piano
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void gestionePediatraButton_Click(object sender, EventArgs e)
        {
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();
            // This follows the same single-window pattern as the adults manager, here for
            // Pediatri.
            Form[] forms = ParentForm.MdiParent.MdiChildren;
            //cerca la finestra aperta
            foreach (Form form in forms)
            {
                if (form is Pediatri)
                {
                    form.WindowState = FormWindowState.Normal;
                    form.Activate();
                    wait.Close();
                    return;
                }
            }
            //se non è stata trovata allora viene creata
            Pediatri newform = new Pediatri();
            //collega il form alle istanza del database
            newform.MdiParent = ParentForm.MdiParent;
            newform.setDatabase(database);
            newform.Show();
            wait.Close();
        }

        /// <summary>
        /// cerca di portare in primo piano la finestra per la modifica delle sezioni.
        /// se la finestra non esiste viene creata e portata comunque in primo piano
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gestioneSezioneButton_Click(object sender, EventArgs e)
        {
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();
            // This follows the same single-window pattern, here for Sezioni.
            Form[] forms = ParentForm.MdiParent.MdiChildren;
            //cerca la finestra aperta
            foreach (Form form in forms)
            {
                if (form is Sezioni)
                {
                    form.WindowState = FormWindowState.Normal;
                    form.Activate();
                    wait.Close();
                    return;
                }
            }
            //se non è stata trovata allora viene creata
            Sezioni newform = new Sezioni();
            //collega il form alle istanza del database
            newform.MdiParent = ParentForm.MdiParent;
            newform.setDatabase(database);
            newform.Show();
            wait.Close();
        }
        
        /// <summary>
        /// sposta su una riga selezionata nella tabella dei recapiti
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void recapitiUpButton_Click(object sender, EventArgs e)
        {
            // The form is marked as changed even when no row can move, for example when nothing is
            // selected or the first row is selected.
            insert = true;
            // Only a single selected row that is not already first can move up.
            if ((recapiti.SelectedRows.Count == 1) && (recapiti.SelectedRows[0].Index > 0))
            {
                int index = recapiti.SelectedRows[0].Index;
                // The rows are swapped by exchanging their cell values one column at a time,
                // rather than moving the row objects. The selection is then moved so that it
                // follows the data.
                for (int j = 0; j < recapiti.Rows[index].Cells.Count; j++)
                {
                    object genericObj = recapiti.Rows[index].Cells[j].Value;
                    recapiti.Rows[index].Cells[j].Value = recapiti.Rows[index - 1].Cells[j].Value;
                    recapiti.Rows[index - 1].Cells[j].Value = genericObj;
                }
                recapiti.Rows[index].Selected = false;
                recapiti.Rows[index - 1].Selected = true;
            }
        }

        /// <summary>
        /// sposta giù una riga selezionata nella tabella dei recapiti
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void recapitiDownButton_Click(object sender, EventArgs e)
        {
            insert = true;
            // Only a single selected row that is not already last can move down.
            if ((recapiti.SelectedRows.Count == 1) && (recapiti.SelectedRows[0].Index < recapiti.Rows.Count - 1))
            {
                int index = recapiti.SelectedRows[0].Index;
                for (int j = 0; j < recapiti.Rows[index].Cells.Count; j++)
                {
                    object genericObj = recapiti.Rows[index].Cells[j].Value;
                    recapiti.Rows[index].Cells[j].Value = recapiti.Rows[index + 1].Cells[j].Value;
                    recapiti.Rows[index + 1].Cells[j].Value = genericObj;
                }
                recapiti.Rows[index].Selected = false;
                recapiti.Rows[index + 1].Selected = true;
            }
        }

        /// <summary>
        /// sposta su di una riga la selezione nella tabella delle intolleranze
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void intollUpButton_Click(object sender, EventArgs e)
        {
            insert = true;
            // This is the same value-swap move as for recapiti, applied to the intolerances grid.
            if ((intolleranze.SelectedRows.Count == 1) && (intolleranze.SelectedRows[0].Index > 0))
            {
                int index = intolleranze.SelectedRows[0].Index;
                for (int j = 0; j < intolleranze.Rows[index].Cells.Count; j++)
                {
                    object genericObj = intolleranze.Rows[index].Cells[j].Value;
                    intolleranze.Rows[index].Cells[j].Value = intolleranze.Rows[index - 1].Cells[j].Value;
                    intolleranze.Rows[index - 1].Cells[j].Value = genericObj;
                }
                intolleranze.Rows[index].Selected = false;
                intolleranze.Rows[index - 1].Selected = true;
            }
        }

        /// <summary>
        /// sposta giù di una riga la selezione nella tabella delle intolleranze
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void intollDownButton_Click(object sender, EventArgs e)
        {
            insert = true;
            // Only a single selected row that is not already last can move down.
            if ((intolleranze.SelectedRows.Count == 1) && (intolleranze.SelectedRows[0].Index < intolleranze.Rows.Count - 1))
            {
                int index = intolleranze.SelectedRows[0].Index;
                for (int j = 0; j < intolleranze.Rows[index].Cells.Count; j++)
                {
                    object genericObj = intolleranze.Rows[index].Cells[j].Value;
                    intolleranze.Rows[index].Cells[j].Value = intolleranze.Rows[index + 1].Cells[j].Value;
                    intolleranze.Rows[index + 1].Cells[j].Value = genericObj;
                }
                intolleranze.Rows[index].Selected = false;
                intolleranze.Rows[index + 1].Selected = true;
            }
        }

        /// <summary>
        /// cerca di aprire la finestra per la selezione dell'id
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void aggiungiPadreButton_Click(object sender, EventArgs e)
        {
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();
            // The wait window is closed before the modal picker opens, so it does not stay on
            // screen behind the picker.
            AdultiSelect seleziona = new AdultiSelect();
            seleziona.setDatabase(database);
            seleziona.selezionaId += new EventHandler(padre_selezionaId);
            wait.Close();
            seleziona.ShowDialog();
        }

        /// <summary>
        /// evento chiamato quando l'utente seleziona un id per l'associazione padre
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento SelectEventArgs</param>
        private void padre_selezionaId(object sender, EventArgs e)
        {
            insert = true;
            SelectEventArgs ee = (SelectEventArgs)e;
            // The father id is stored before the picker window closes. The displayed name is built
            // from the selected record's first and last names.
            form_rel.id_padre = ee.id;
            ee.window.Close();
            nomeCognomePadre.Text = ee.nome + " " + ee.cognome;
            // The name label is enabled only when an id is set. Clicking it opens the adult's
            // details.
            nomeCognomePadre.Enabled = ((form_rel.id_padre != null && form_rel.id_padre.Length > 0));

            // The ### placeholder in the resource text is replaced with the chosen adult's name.
            if (MessageBox.Show(Properties.Resources.bambiniAutorizzazioneAggiungi.Replace("###", nomeCognomePadre.Text), "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                bool found = false;
                foreach (DataGridViewRow row in autorizzati.Rows)
                {
                    // Adults are matched by adultoID. There is no break, so every matching
                    // authorization row is relabelled as Padre.
                    if (row.Cells["adultoID"].Value.ToString().CompareTo(ee.id) == 0)
                    {
                        found = true;
                        row.Cells["parentela"].Value = "Padre";
                        row.Cells["friendly"].Value = "papà";
                    }
                }
                if (!found)
                {
                    // autorizzato_selezionaId appends a new row for this adult. Because it is the
                    // row just added, the last row is the one given the father labels.
                    this.autorizzato_selezionaId(null, ee);
                    autorizzati.Rows[autorizzati.Rows.Count - 1].Cells["parentela"].Value = "Padre";
                    autorizzati.Rows[autorizzati.Rows.Count - 1].Cells["friendly"].Value = "papà";
                }
            }
            else
            {
                // Answering No removes that adult's existing authorization row, if there is one.
                // Only the first match is removed.
                foreach (DataGridViewRow row in autorizzati.Rows)
                {
                    if (row.Cells["adultoID"].Value.ToString().CompareTo(ee.id) == 0)
                    {
                        autorizzati.Rows.RemoveAt(row.Index);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// cancella l'id del padre
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void cancellaPadreButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Properties.Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in autorizzati.Rows)
                {
                    // The second prompt is shown only when the father is also an authorized adult.
                    // Declining it keeps the authorization row and only unlinks the father.
                    if (row.Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_padre) == 0)
                    {
                        if (MessageBox.Show(Properties.Resources.bambiniAutorizzazioneRimuovi.Replace("###", nomeCognomePadre.Text), "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            autorizzati.Rows.RemoveAt(row.Index);
                            break;
                        }
                    }
                }

                // The id is cleared to an empty string, not null. Other code treats both null and
                // empty as "no father".
                form_rel.id_padre = "";
                nomeCognomePadre.Text = "";
                nomeCognomePadre.Enabled = false;
                insert = true;
            }
        }

        /// <summary>
        /// permette di andare direttamente al dettaglio del padre
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void nomeCognomePadre_Click(object sender, EventArgs e)
        {
            AdultiVisi infoTutore = new AdultiVisi();
            infoTutore.setDatabase(database);
            infoTutore.setId(form_rel.id_padre);
            infoTutore.ShowDialog();
        }

        /// <summary>
        /// cerca di aprire la finestra per la selezione dell'id
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void aggiungiMadreButton_Click(object sender, EventArgs e)
        {
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();
            AdultiSelect seleziona = new AdultiSelect();
            seleziona.setDatabase(database);
            seleziona.selezionaId += new EventHandler(madre_selezionaId);
            wait.Close();
            seleziona.ShowDialog();
        }

        /// <summary>
        /// evento chiamato quando l'utente seleziona un id per l'associazione madre
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento SelectEventArgs</param>
        private void madre_selezionaId(object sender, EventArgs e)
        {
            insert = true;
            SelectEventArgs ee = (SelectEventArgs)e;
            // This works like padre_selezionaId, but uses the mother's id, the label "Madre" and
            // the friendly name "mamma".
            form_rel.id_madre = ee.id;
            ee.window.Close();
            nomeCognomeMadre.Text = ee.nome + " " + ee.cognome;
            nomeCognomeMadre.Enabled = ((form_rel.id_madre != null && form_rel.id_madre.Length > 0));

            if (MessageBox.Show(Properties.Resources.bambiniAutorizzazioneAggiungi.Replace("###", nomeCognomeMadre.Text), "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                bool found = false;
                foreach (DataGridViewRow row in autorizzati.Rows)
                {
                    if (row.Cells["adultoID"].Value.ToString().CompareTo(ee.id) == 0)
                    {
                        found = true;
                        row.Cells["parentela"].Value = "Madre";
                        row.Cells["friendly"].Value = "mamma";
                    }
                }
                if (!found)
                {
                    this.autorizzato_selezionaId(null, ee);
                    autorizzati.Rows[autorizzati.Rows.Count - 1].Cells["parentela"].Value = "Madre";
                    autorizzati.Rows[autorizzati.Rows.Count - 1].Cells["friendly"].Value = "mamma";
                }
            }
            else
            {
                foreach (DataGridViewRow row in autorizzati.Rows)
                {
                    if (row.Cells["adultoID"].Value.ToString().CompareTo(ee.id) == 0)
                    {
                        autorizzati.Rows.RemoveAt(row.Index);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// cancella l'id della madre
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void cancellaMadreButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Properties.Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                foreach (DataGridViewRow row in autorizzati.Rows)
                {
                    // The extra prompt appears only if the mother is in the authorized list.
                    // Declining it keeps her authorization row.
                    if (row.Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_madre) == 0)
                    {
                        if (MessageBox.Show(Properties.Resources.bambiniAutorizzazioneRimuovi.Replace("###", nomeCognomeMadre.Text), "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            autorizzati.Rows.RemoveAt(row.Index);
                            break;
                        }
                    }
                }

                // The id is cleared to an empty string, which the null-or-empty checks treat as
                // unset.
                form_rel.id_madre = "";
                nomeCognomeMadre.Text = "";
                nomeCognomeMadre.Enabled = false;
                insert = true;
            }
        }

        /// <summary>
        /// permette di andare direttamente al dettaglio della madre
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void nomeCognomeMadre_Click(object sender, EventArgs e)
        {
            AdultiVisi infoTutore = new AdultiVisi();
            infoTutore.setDatabase(database);
            infoTutore.setId(form_rel.id_madre);
            infoTutore.ShowDialog();
        }

        /// <summary>
        /// cerca di aprire la finestra per la selezione dell'id
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void aggiungiPediatraButton_Click(object sender, EventArgs e)
        {
            Attesa wait = new Attesa();
            wait.Show();
            wait.Refresh();
            PediatriSelect seleziona = new PediatriSelect();
            seleziona.setDatabase(database);
            seleziona.selezionaId += new EventHandler(pediatra_selezionaId);
            wait.Close();
            seleziona.ShowDialog();
        }

        /// <summary>
        /// evento chiamato quando l'utente seleziona un id per l'associazione pediatra
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento SelectEventArgs</param>
        private void pediatra_selezionaId(object sender, EventArgs e)
        {
            insert = true;
            SelectEventArgs ee = (SelectEventArgs)e;
            // The pediatrician is a plain link, so no authorized-adults entry is added or removed
            // here.
            form_rel.id_pediatra = ee.id;
            ee.window.Close();
            nomeCognomePediatra.Text = ee.nome + " " + ee.cognome;
            nomeCognomePediatra.Enabled = ((form_rel.id_pediatra != null && form_rel.id_pediatra.Length > 0));
        }

        /// <summary>
        /// cancella l'id del pediatra
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void cancellaPediatraButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Properties.Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // The id is cleared to an empty string, which the null-or-empty checks treat as
                // unset.
                form_rel.id_pediatra = "";
                nomeCognomePediatra.Text = "";
                nomeCognomePediatra.Enabled = false;
                insert = true;
            }
        }

        /// <summary>
        /// permette di andare direttamente al dettaglio del pediatra
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void nomeCognomePediatra_Click(object sender, EventArgs e)
        {
            PediatriVisi infoPediatra = new PediatriVisi();
            infoPediatra.setDatabase(database);
            infoPediatra.setId(form_rel.id_pediatra);
            infoPediatra.ShowDialog();
        }

        /// <summary>
        /// aggiunge un membro della famiglia al nucleo familiare
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void aggiungiNucleoFamButton_Click(object sender, EventArgs e)
        {
            insert = true;
            ((DataTable)nucleoFam.DataSource).Rows.Add(((DataTable)nucleoFam.DataSource).NewRow());
            nucleoFam.Rows[nucleoFam.Rows.Count - 1].Selected = true;
        }

        /// <summary>
        /// cancella un membro della famiglia al nucleo familiare
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void cancellaNucleoFamButton_Click(object sender, EventArgs e)
        {
            // Nothing happens if no row is selected. When several rows are selected, only the
            // first selected row is considered.
            if (nucleoFam.SelectedRows.Count == 0)
                return;

            //cancella senza chiedere se la riga non ha alcuna informazione
            if (((nucleoFam.SelectedRows[0].Cells["Parentela"].Value == null) || (nucleoFam.SelectedRows[0].Cells["Parentela"].Value.ToString().Length == 0)))
                if (nucleoFam.SelectedRows[0].Cells["Nome"].Value == null || nucleoFam.SelectedRows[0].Cells["Nome"].Value.ToString().Length == 0)
                    if (nucleoFam.SelectedRows[0].Cells["Cognome"].Value == null || nucleoFam.SelectedRows[0].Cells["Cognome"].Value.ToString().Length == 0)
                        if (nucleoFam.SelectedRows[0].Cells["Data di nascita"].Value == null || nucleoFam.SelectedRows[0].Cells["Data di nascita"].Value.ToString().Length == 0)
                            if (nucleoFam.SelectedRows[0].Cells["Città di nascita"].Value == null || nucleoFam.SelectedRows[0].Cells["Città di nascita"].Value.ToString().Length == 0)
                                if (nucleoFam.SelectedRows[0].Cells["Codice fiscale"].Value == null || nucleoFam.SelectedRows[0].Cells["Codice fiscale"].Value.ToString().Length == 0)
                                {
                                    nucleoFam.Rows.Remove(nucleoFam.SelectedRows[0]);
                                    return;
                                }

            //chiede all'utente conferma
            DialogResult result = MessageBox.Show(Properties.Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                nucleoFam.Rows.Remove(nucleoFam.SelectedRows[0]);
                insert = true;
            }
        }

        private void aggiungiRecapitoButton_Click(object sender, EventArgs e)
        {
            // The recapiti DataTable is passed to the selection dialog, which adds its rows
            // straight into the grid's data.
            insert = true;
            BambiniRecapitoSelect bambiniRecapitoSelect = new BambiniRecapitoSelect();
            bambiniRecapitoSelect.setDatabase(database);
            bambiniRecapitoSelect.recapiti = (DataTable)recapiti.DataSource;

            // The father and mother are passed with their roles. Every other authorized adult is
            // passed with a null role, and the parents are left out of that loop so they are not
            // listed twice.
            if (form_rel.id_padre != null && form_rel.id_padre.Length > 0)
                bambiniRecapitoSelect.setAdulto(form_rel.id_padre, "Padre");
            if (form_rel.id_madre != null && form_rel.id_madre.Length > 0)
                bambiniRecapitoSelect.setAdulto(form_rel.id_madre, "Madre");

            foreach (DataGridViewRow row in autorizzati.Rows)
                if (row.Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_padre) != 0 && row.Cells["adultoID"].Value.ToString().CompareTo(form_rel.id_madre) != 0)
                    bambiniRecapitoSelect.setAdulto(row.Cells["adultoID"].Value.ToString(), null);

            bambiniRecapitoSelect.ShowDialog();

            // After the dialog closes, the last row is selected, scrolled into view and opened for
            // editing in the Riferimento column, ready for the user to type a label.
            if (recapiti.Rows.Count > 0)
            {
                recapiti.Rows[recapiti.Rows.Count - 1].Selected = true;
                recapiti.FirstDisplayedScrollingRowIndex = recapiti.Rows.Count - 1;
                //mette il focus
                recapiti.CurrentCell = recapiti["Riferimento", recapiti.Rows.Count - 1];
                recapiti.BeginEdit(true);
            }
        }

        private void cancellaRecapitoButton_Click(object sender, EventArgs e)
        {
            // Nothing happens if no row is selected. Only the first selected row is considered.
            if (recapiti.SelectedRows.Count == 0)
                return;

            //cancella senza chiedere se la riga non ha alcuna informazione
            if (((recapiti.SelectedRows[0].Cells["Riferimento"].Value == null) || (recapiti.SelectedRows[0].Cells["Riferimento"].Value.ToString().Length == 0)))
                if (recapiti.SelectedRows[0].Cells["Recapito"].Value == null || recapiti.SelectedRows[0].Cells["Recapito"].Value.ToString().Length == 0)
                {
                    recapiti.Rows.Remove(recapiti.SelectedRows[0]);
                    return;
                }

            //chiede all'utente conferma
            DialogResult result = MessageBox.Show(Properties.Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                recapiti.Rows.Remove(recapiti.SelectedRows[0]);
                insert = true;
            }
        }

        #region visualizza recapiti selezionati
        private void recapiti_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Each time a row is painted, its editability is set again. Rows whose adultoID is
            // non-empty are contacts taken from an adult, so they are read-only and shown with a
            // grey background. Every row must therefore have a non-null adultoID value.
            foreach (DataGridViewCell cell in recapiti.Rows[e.RowIndex].Cells)
            {
                cell.ReadOnly = recapiti.Rows[cell.RowIndex].Cells["adultoID"].Value.ToString().Length > 0;
                if (cell.Visible && cell.ReadOnly)
                    cell.Style.BackColor = Color.WhiteSmoke;
                else
                    cell.Style.BackColor = Color.White;
            }
        }

        /// <summary>
        /// deseleziona tutte le righe della tabella se si fa click sopra una cella vuota
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void recapiti_MouseClick(object sender, MouseEventArgs e)
        {
            // A RowIndex of -1 means the click landed outside any data row, such as on the header
            // or empty space. That click clears the selection.
            DataGridView.HitTestInfo hitInfo = recapiti.HitTest(e.X, e.Y);
            if (hitInfo.RowIndex == -1)
                recapiti.ClearSelection();
        }
        #endregion


        private void aggiungiVaccinazioneButton_Click(object sender, EventArgs e)
        {
            insert = true;
            // The values follow the column order: an unchecked box and two empty texts.
            vaccinazioni.Rows.Add(false, "", "");
            vaccinazioni.Rows[vaccinazioni.Rows.Count - 1].Selected = true;
        }

        /// <summary>
        /// cancella una vaccinazione
        /// </summary>
        /// <param name="sender">evento chiamante</param>
        /// <param name="e">parametri dell'evento</param>
        private void cancellaVaccinazioneButton_Click(object sender, EventArgs e)
        {
            if (vaccinazioni.SelectedRows.Count == 0)
                return;

            //cancella senza chiedere se la riga non ha alcuna informazione
            if (((vaccinazioni.SelectedRows[0].Cells["Vaccinazione"].Value == null) || (vaccinazioni.SelectedRows[0].Cells["Vaccinazione"].Value.ToString().Length == 0)))
                if (vaccinazioni.SelectedRows[0].Cells["Data"].Value == null || vaccinazioni.SelectedRows[0].Cells["Data"].Value.ToString().Length == 0)
                {
                    vaccinazioni.Rows.Remove(vaccinazioni.SelectedRows[0]);
                    return;
                }

            //chiede all'utente conferma
            DialogResult result = MessageBox.Show(Properties.Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                vaccinazioni.Rows.Remove(vaccinazioni.SelectedRows[0]);
                insert = true;
            }
        }

        /// <summary>
        /// apre la finestra per la gestione dei tipi di vaccinazione
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gestioneTipiVaccinazioniButton_Click(object sender, EventArgs e)
        {
            ElenchiEdit elenchi = new ElenchiEdit();
            elenchi.setDatabase(database);
            elenchi.setFormType(ElenchiEdit.Type.VACCINAZIONI);
            elenchi.ShowDialog();

            //aggiorna la combo delle vaccinazioni
            DataGridViewComboBoxColumn vacc = ((DataGridViewComboBoxColumn)vaccinazioni.Columns["Vaccinazione"]);
            // After the types editor closes, the combo items are reloaded from the database so
            // that new or renamed types appear.
            vacc.Items.Clear();
            MySqlCommand cmd = new MySqlCommand("SELECT nome FROM tipi WHERE tipo='Vaccinazione'");
            InfoNidoResult result = database.getResult(cmd);
            for (int i = 0; i < result.dataTable.Rows.Count; i++)
                vacc.Items.Add(result.dataTable.Rows[i]["nome"].ToString());

            //inserisce nella combo anche le vaccinazioni non più esistenti
            foreach (DataGridViewRow row in vaccinazioni.Rows)
                if ((row.Cells["Vaccinazione"].Value != null) && (!vacc.Items.Contains(row.Cells["Vaccinazione"].Value.ToString())))
                    vacc.Items.Add(row.Cells["Vaccinazione"].Value.ToString());
        }
        #endregion

        /// <summary>
        /// Aggiungi intolleranza/e
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aggiungiIntolleranzaButton_Click(object sender, EventArgs e)
        {
            insert = true;
            ((DataTable)intolleranze.DataSource).Rows.Add(((DataTable)intolleranze.DataSource).NewRow());
            intolleranze.Rows[intolleranze.Rows.Count - 1].Selected = true;
        }
    }
}
