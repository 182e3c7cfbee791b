/*
 * A read-only drop-down that lists the business names (ragioni sociali) in use and lets callers
 * select one by item or by ID. aggiornaLista rebuilds the list from InfoNido.RagSocialiUtils and
 * then restores the selection from RagSocialiSelectionBox.itemAttuale. selectID can optionally
 * rebuild the list first. When the requested ID is empty or absent, it appends and selects a
 * "Nessuna" or "Non trovata" placeholder. The control is enabled only while it holds more than one
 * item, so there is a real choice to make.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Makes the control available to the designer for placement on a ToolStrip.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class RagSocialiBox_Single : ComboBox
    {
        private const string ragSociale_Nessuna = "Nessuna";
        private const string ragSociale_NonTrovata = "Non trovata";
        public RagSocialiBox_Single() : base()
        {
            // DropDownList stops free text, so SelectedItem is always one of the objRagSocialeItem
            // entries.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        public void aggiornaLista()
        {
            Items.Clear();
            if (InfoNido.RagSocialiUtils.getRagSocialiInUso() != null)
            {
                foreach (DataRow row in InfoNido.RagSocialiUtils.getRagSocialiInUso().Rows)
                {
                    Items.Add(new InfoNido.objRagSocialeItem(
                        row["ragSocialeID"].ToString(),
                        row["nome"].ToString(),
                        row["nomeBreve"].ToString()
                    ));
                }
            }
            // With no rows, a single "Nessuna" entry with a null ID keeps the list from being
            // empty.
            if (Items.Count == 0)
                Items.Add(new InfoNido.objRagSocialeItem(null, ragSociale_Nessuna, ragSociale_Nessuna));
            // The list holds at least one entry here, so the first item is selected before trying
            // the shared current item.
            SelectedItem = Items[Items.Count > 0 ? 0 : -1];
            selectItem(RagSocialiSelectionBox.itemAttuale);
            this.Enabled = Items.Count > 1;
        }
        public InfoNido.objRagSocialeItem getSelectedItem()
        {
            if (SelectedItem != null)
                return (InfoNido.objRagSocialeItem)SelectedItem;
            return null;
        }
        public string getSelectedID()
        {
            // An item can carry several IDs; only the first is returned. Null is returned when
            // nothing is selected or the ID array is null or empty.
            if (SelectedItem != null && ((InfoNido.objRagSocialeItem)SelectedItem).ID != null && ((InfoNido.objRagSocialeItem)SelectedItem).ID.Length > 0)
                return ((InfoNido.objRagSocialeItem)SelectedItem).ID[0];
            return null;
        }
        public Boolean selectItem(InfoNido.objRagSocialeItem ragSocialeItem)
        {
            if (pres(ragSocialeItem))
            {
                SelectedIndex = indexOf(ragSocialeItem);
                return true;
            }
            return false;
        }
        public Boolean selectID(string ragSocialeID, Boolean aggiornaLista)
        {
            if (aggiornaLista)
                this.aggiornaLista();
            if (ragSocialeID == null || ragSocialeID.Length == 0)
            {
                // An empty ID is satisfied by a first item whose first ID is null. Otherwise a
                // "Nessuna" entry is appended and selected.
                if (((InfoNido.objRagSocialeItem)Items[0]).ID[0] == null)
                    SelectedIndex = 0;
                else
                {
                    SelectedIndex = Items.Add(new InfoNido.objRagSocialeItem(null, ragSociale_Nessuna, ragSociale_Nessuna));
                    this.Enabled = Items.Count > 1;
                }
                return false;
            }
            if (Items == null)
            {
                SelectedIndex = Items.Add(new InfoNido.objRagSocialeItem(null, ragSociale_NonTrovata, ragSociale_NonTrovata));
                this.Enabled = Items.Count > 1;
                return false;
            }
            for (int i = 0; i < Items.Count; i++)
            {
                // IDs are compared as a comma-joined string. For example, an item with IDs
                // {"3","7"} gives "3,7", so it matches ragSocialeID "3,7" but not "3".
                if (String.Join(",", ((InfoNido.objRagSocialeItem)Items[i]).ID) == ragSocialeID)
                {
                    SelectedIndex = i;
                    return true;
                }
            }
            // An unmatched ID appends and selects a "Non trovata" entry, so the box shows that the
            // lookup failed instead of a wrong name.
            SelectedIndex = Items.Add(new InfoNido.objRagSocialeItem(null, ragSociale_NonTrovata, ragSociale_NonTrovata));
            this.Enabled = Items.Count > 1;
            return false;
        }
        private Boolean pres(InfoNido.objRagSocialeItem ragSocialeItem)
        {
            if (Items == null || ragSocialeItem == null) return false;
            for (int i = 0; i < Items.Count; i++)
            {
                // Two items count as the same only when both the joined IDs and the joined names
                // match. Equal IDs under a different name do not match.
                if (String.Join(",", ((InfoNido.objRagSocialeItem)Items[i]).ID) == String.Join(",", ragSocialeItem.ID) &&
                    String.Join(",", ((InfoNido.objRagSocialeItem)Items[i]).nomi) == String.Join(",", ragSocialeItem.nomi))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Applies the same test as pres but returns the position, or -1 when there is no match.
        /// </summary>
        private Int32 indexOf(InfoNido.objRagSocialeItem ragSocialeItem)
        {
            if (Items == null || ragSocialeItem == null) return -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (String.Join(",", ((InfoNido.objRagSocialeItem)Items[i]).ID) == String.Join(",", ragSocialeItem.ID) &&
                    String.Join(",", ((InfoNido.objRagSocialeItem)Items[i]).nomi) == String.Join(",", ragSocialeItem.nomi))
                    return i;
            }
            return -1;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Suppressing every key press keeps the keyboard from changing the selection, so only
            // mouse selection or the code above sets it.
            e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }
    }
}
