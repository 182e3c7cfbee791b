/*
 * A drop-down list control that fills itself with rows from the DataTable returned by
 * RagSocialiUtils.getRagSocialiInUso(), optionally headed by an entry that opens a multi-selection
 * dialog and an entry combining every row. The chosen entry is stored in the static itemAttuale,
 * so every instance of the control and the static getListaRagSocialiSelezionate share one current
 * selection. Committed user changes update that field and notify CambioRagSociali subscribers.
 * setDatabase should be called before the user can pick the multi-selection entry, because the
 * dialog receives the stored database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using InfoNido;
using System.Data;

namespace InfoAsiloComponents
{
    public class RagSocialiSelectionBox : ComboBox
    {

        private const string selezioneMultiplaItem = "Seleziona più rag. sociali...";
        private const string selezioneTutte = "Tutte";
        private InfoNidoDB database;
        public delegate void cambioRagSociali();
        /// <summary>
        /// Static, so it is shared by all instances: the last selection made in any box is what
        /// every box and getListaRagSocialiSelezionate report.
        /// </summary>
        public static objRagSocialeItem itemAttuale;
        /// <summary>
        /// Backing delegate for the CambioRagSociali event; it is invoked directly and is null
        /// while nothing is subscribed.
        /// </summary>
        private cambioRagSociali l;
        private ToolTip tip = new ToolTip();

        public RagSocialiSelectionBox()
            : base()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            this.tip.IsBalloon = false;
            this.tip.AutomaticDelay = 1000;
            this.tip.ReshowDelay = 500;
            this.tip.ShowAlways = true;
            this.tip.ToolTipIcon = ToolTipIcon.None;
            this.tip.UseAnimation = false;
            this.tip.UseFading = false;
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public void aggiornaLista_SelezSingola()
        {
            aggiornaLista(true, true);
        }

        public void aggiornaLista()
        {
            aggiornaLista(true, false);
        }

        /// <summary>
        /// Without selezSingola the list is laid out as [multi-selection placeholder, combined item
        /// if more than one row, one item per row]. With it, only the per-row items are added.
        /// </summary>
        private void aggiornaLista(bool clear, bool selezSingola)
        {

            if (clear)
            {
                this.Items.Clear();
            }


            if (!selezSingola)
            {
                // The placeholder has a null ID, which getListaRagSocialiSelezionate treats as no
                // selection.
                this.Items.Add(new objRagSocialeItem(null, selezioneMultiplaItem, selezioneMultiplaItem));
                if (RagSocialiUtils.getRagSocialiInUso() != null && RagSocialiUtils.getRagSocialiInUso().Rows.Count > 1)
                {
                    string[] ids=new string[RagSocialiUtils.getRagSocialiInUso().Rows.Count];
                    string[] noms=new string[RagSocialiUtils.getRagSocialiInUso().Rows.Count];
                    string[] nomBrs=new string[RagSocialiUtils.getRagSocialiInUso().Rows.Count];
                    DataTable tab = RagSocialiUtils.getRagSocialiInUso();
                    for (int i = 0; i < tab.Rows.Count; i++)
                    {
                        ids[i] = tab.Rows[i]["ragSocialeID"].ToString();
                        noms[i] = tab.Rows[i]["nome"].ToString();
                        nomBrs[i] = tab.Rows[i]["nomeBreve"].ToString();
                    }

                    // A single item carrying the ID, name and short name of every row. It is added
                    // only when there are at least two rows.
                    this.Items.Add(new objRagSocialeItem(ids, noms, nomBrs,true));
                }

            }


            if (RagSocialiUtils.getRagSocialiInUso() != null)
            {
                foreach (DataRow row in RagSocialiUtils.getRagSocialiInUso().Rows)
                {
                    this.Items.Add(new objRagSocialeItem(row["ragSocialeID"].ToString(), row["nome"].ToString(), row["nomeBreve"].ToString()));
                }
            }


            if (Items.Count > 0)
            {
                // Picks index 1 whenever there are two or more items. For example, with three rows
                // and no selezSingola the items are [placeholder, combined, r1, r2, r3], so the
                // combined item is chosen. With one row the items are [placeholder, r1], so r1 is
                // chosen. Setting the selection in code does not raise SelectionChangeCommitted,
                // so listeners are not notified.
                this.SelectedItem = Items[Items.Count > 1 ? 1 : 0];
                itemAttuale = (objRagSocialeItem)Items[Items.Count > 1 ? 1 : 0];
            }
        }

        public static string getListaRagSocialiSelezionate()
        {
            if (itemAttuale != null && itemAttuale.ID != null && itemAttuale.ID.Length>0)
                return itemAttuale.ListaCompleta();
            else
                return "Nessuna ragione sociale selezionata";
        }

        public InfoNido.objRagSocialeItem getSelectedItem()
        {
            return itemAttuale;
        }

        /// <summary>
        /// Items that are not in the list are ignored, leaving both the visible selection and
        /// itemAttuale unchanged.
        /// </summary>
        public void selectItem(objRagSocialeItem sedeItem)
        {
            if (pres(sedeItem))
            {
                this.SelectedIndex = indexOf(sedeItem);
                itemAttuale = sedeItem;
            }
        }

        /// <summary>
        /// Entries match when their IDs joined with commas and their names joined with commas are
        /// equal. For example, IDs {"3","5"} compare as "3,5".
        /// </summary>
        private bool pres(objRagSocialeItem ragSocialeItem)
        {
            if (Items == null || ragSocialeItem == null)
                return false;

            for (int i = 0; i < Items.Count; i++)
            {
                if (string.Join(",", ((objRagSocialeItem)Items[i]).ID) == string.Join(",", ragSocialeItem.ID)
                    &&
                    string.Join(",", ((objRagSocialeItem)Items[i]).nomi) == string.Join(",", ragSocialeItem.nomi))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same match as pres and returns the first matching position, or -1.
        /// </summary>
        private int indexOf(objRagSocialeItem ragSocialeItem)
        {
            if (Items == null || ragSocialeItem == null)
                return -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (string.Join(",", ((objRagSocialeItem)Items[i]).ID) == string.Join(",", ragSocialeItem.ID)
                    &&
                   string.Join(",", ((objRagSocialeItem)Items[i]).nomi) == string.Join(",", ragSocialeItem.nomi))
                {
                    return i;
                }
            }
            return -1;
        }

        public event cambioRagSociali CambioRagSociali
        {
            add { l = (cambioRagSociali)Delegate.Combine(l, value); }
            remove { l = (cambioRagSociali)Delegate.Remove(l, value); }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // The placeholder is recognised by its display text, not by reference.
            if (this.SelectedItem.ToString() == selezioneMultiplaItem)
            {
                
                Sedi_RagSociali paragS = new Sedi_RagSociali();
                // The dialog receives a new item built from the current selection's IDs and names.
                // That item is accepted only if the dialog returns OK and its ID is non-empty
                // afterwards.
                objRagSocialeItem selezItem = new objRagSocialeItem(itemAttuale.ID, itemAttuale.nomi, itemAttuale.nomiBrevi);
                paragS.setParamItem_RagSociali(selezItem);
                paragS.setDatabase(database,false);

                DialogResult res = paragS.ShowDialog();
                
                
                if (res == DialogResult.OK && selezItem.ID.Length >= 1)
                {
                    // The resulting set is appended only once; a later identical choice reselects
                    // the existing entry.
                    if (!pres(selezItem))
                    {
                        this.Items.Add(selezItem);
                    }

                    this.SelectedIndex = indexOf(selezItem);
                    itemAttuale = selezItem;

                    if (l != null)
                        l();
                }
                else
                {
                    // On cancel or an empty result, the display goes back to the previous
                    // selection and listeners are not notified.
                    this.SelectedIndex = indexOf(itemAttuale);
                }

            }
            else
            {
                itemAttuale = (objRagSocialeItem)this.SelectedItem;
                if (l != null)
                    l();
            }

            base.OnSelectionChangeCommitted(e);
        }

        //disabilita il vedere gli item con le frecce o con ctr+freccia, ecc.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Suppressing every key press stops the keyboard from changing the selection, so items
            // can only be chosen through the drop-down.
            e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }

        //la vera e propria procedura che mostra il tool tip
        protected override void OnMouseHover(System.EventArgs e)
        {
            base.OnMouseHover(e);
            // Removes any earlier tooltip so only the current item's text is shown, for four
            // seconds.
            tip.RemoveAll();
            if (SelectedItem!=null)
            {
                InfoNido.objRagSocialeItem ragSoc = (InfoNido.objRagSocialeItem)SelectedItem;
                if (ragSoc != null && ragSoc.GetToolTipText() != null)
                {
                    tip.Show(ragSoc.GetToolTipText(), this, 4000);
                }
            }

        }


    }
}
