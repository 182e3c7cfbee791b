/*
 * Handles the child form's edits to the intolerance and authorised-adult grids, the single SMS
 * adult link and the vaccination grid's combo column. Adults are chosen in a modal AdultiSelect
 * dialog whose selezionaId event delivers a SelectEventArgs carrying id, nome, cognome and the
 * dialog window to close. Most accepted changes set the shared insert field to true; the SMS-adult
 * handlers also call relationRefresh after updating form_rel.id_adultoSMS.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using InfoNido_Admin.Properties;
using System.Windows.Input;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace InfoNido_Admin
{
    public partial class bambiniInsert : UserControl
    {
        private void cancellaIntolleranzaButton_Click(object sender, EventArgs e)
        {
            if (intolleranze.SelectedRows.Count == 0)
                return;

            // A row whose Alimento and Note cells are both null or empty is removed without
            // confirmation, and unlike the confirmed path below this leaves insert unchanged.
            if ((intolleranze.SelectedRows[0].Cells["Alimento"].Value == null ||
                 intolleranze.SelectedRows[0].Cells["Alimento"].Value.ToString().Length == 0) &&
                (intolleranze.SelectedRows[0].Cells["Note"].Value == null ||
                 intolleranze.SelectedRows[0].Cells["Note"].Value.ToString().Length == 0))
            {
                intolleranze.Rows.Remove(intolleranze.SelectedRows[0]);
                return;
            }

            DialogResult conferma;
            conferma = MessageBox.Show(Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (conferma == DialogResult.Yes)
            {
                intolleranze.Rows.Remove(intolleranze.SelectedRows[0]);
                insert = true;
            }
        }

        private void aggiungiAutorizzatoButton_Click(object sender, EventArgs e)
        {
            // The Attesa dialog is shown and refreshed so it paints while AdultiSelect is built
            // and given the database, then closed before the modal ShowDialog blocks.
            Attesa dlgAttesa = new Attesa();
            dlgAttesa.Show();
            dlgAttesa.Refresh();
            AdultiSelect form = new AdultiSelect();
            form.setDatabase(database);
            // The chosen adult arrives in autorizzato_selezionaId while the dialog is still open.
            form.selezionaId += new System.EventHandler(this.autorizzato_selezionaId);
            dlgAttesa.Close();
            form.ShowDialog();
        }

        private void autorizzato_selezionaId(System.Object sender, System.EventArgs e)
        {
            // insert is set before the duplicate check, so even a rejected duplicate sets it.
            insert = true;
            SelectEventArgs se = (SelectEventArgs)e;
            for (int i = 0; i < autorizzati.Rows.Count; i++)
            {
                // On a matching adultoID the method returns before se.window.Close(), leaving the
                // selection dialog open so another adult can be picked.
                if (autorizzati.Rows[i].Cells["adultoID"].Value.ToString().CompareTo(se.id) == 0)
                {
                    MessageBox.Show(Resources.bambiniIdPresente, "Bambini", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            if (se.id != null)
            {
                // The row starts with five empty strings and two true values, then adultoID,
                // nomeCognome and the friendly cell's Tag are filled by column name; the Tag holds
                // only the first name.
                autorizzati.Rows.Add(new object[] { "", "", "", "", "", true, true });
                autorizzati.Rows[autorizzati.Rows.Count - 1].Cells["adultoID"].Value = se.id;
                autorizzati.Rows[autorizzati.Rows.Count - 1].Cells["nomeCognome"].Value = se.nome + " " + se.cognome;
                autorizzati.Rows[autorizzati.Rows.Count - 1].Cells["friendly"].Tag = se.nome;
            }

            // Reached whether or not se.id was null, so a null id closes the dialog without adding
            // a row.
            se.window.Close();
        }

        private void cancellaAutorizzatoButton_Click(object sender, EventArgs e)
        {
            if (autorizzati.SelectedRows.Count == 0)
                return;

            DialogResult conferma;
            conferma = MessageBox.Show(Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (conferma == DialogResult.Yes)
            {
                autorizzati.Rows.Remove(autorizzati.SelectedRows[0]);
                insert = true;
            }
        }

        private void aggiungiAdultoSmsButton_Click(object sender, EventArgs e)
        {
            Attesa dlgAttesa = new Attesa();
            dlgAttesa.Show();
            dlgAttesa.Refresh();
            AdultiSelect form = new AdultiSelect();
            form.setDatabase(database);
            form.selezionaId += new System.EventHandler(this.adultoSMS_selezionaId);
            dlgAttesa.Close();
            form.ShowDialog();
        }

        private void adultoSMS_selezionaId(System.Object sender, System.EventArgs e)
        {
            insert = true;
            SelectEventArgs se = (SelectEventArgs)e;
            // Replaces any previously linked SMS adult; there is only one per child.
            form_rel.id_adultoSMS = se.id;
            se.window.Close();
            relationRefresh();
        }

        private void cancellaAdultoSmsButton_Click(object sender, EventArgs e)
        {
            // Nothing checks that an SMS adult is set, so confirming with none linked still sets
            // the id to an empty string, refreshes and sets insert.
            DialogResult conferma;
            conferma = MessageBox.Show(Resources.bambiniCancellaSelezione, "Bambini", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (conferma == DialogResult.Yes)
            {
                form_rel.id_adultoSMS = "";
                relationRefresh();
                insert = true;
            }
        }

        private void nomeCognomeAdultoSms_Click(object sender, EventArgs e)
        {
            AdultiVisi form = new AdultiVisi();
            form.setDatabase(database);
            // Opens the detail view for the current id, which may be empty after a clear.
            form.setId(form_rel.id_adultoSMS);
            form.ShowDialog();
        }

        private void vaccinazioni_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Key-up on every editing control goes to boxes_KeyUp; combo editors are also named
            // after the grid, switched to DropDown style so free text can be typed, and send
            // commits to boxes_SelectionChangeCommitted.
            e.Control.KeyUp += new System.Windows.Forms.KeyEventHandler(this.boxes_KeyUp);

            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                ((DataGridViewComboBoxEditingControl)e.Control).Name = ((Control)sender).Name;
                ((DataGridViewComboBoxEditingControl)e.Control).DropDownStyle = ComboBoxStyle.DropDown;
                ((DataGridViewComboBoxEditingControl)e.Control).SelectionChangeCommitted += new EventHandler(boxes_SelectionChangeCommitted);
            }
        }

        private void vaccinazioni_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Check if the value of the Vaccinazione column has been edited.
            if (e.ColumnIndex == 1)
            {
                DataGridViewComboBoxColumn comboColumn = (DataGridViewComboBoxColumn)vaccinazioni.Columns["Vaccinazione"];
                object newValue = e.FormattedValue;

                // Typed text not yet in the column's Items is added so the combo cell accepts it;
                // for example, typing a new vaccine name adds it to the shared list offered in
                // every row, and the current cell takes that value.
                if (!comboColumn.Items.Contains(newValue))
                {
                    comboColumn.Items.Add(newValue);
                    vaccinazioni.CurrentCell.Value = e.FormattedValue;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
