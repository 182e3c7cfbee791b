/*
 * Shows a checkable list of sedi or ragioni sociali and writes the checked rows back to whichever
 * target was set. One of the four setters stores the target and sets the title. setDatabase must
 * come after it, because isSedi, derived from the target fields, picks the query and ID column,
 * and isSelezionato pre-checks rows from the target's current selection. On confirm, the checked
 * rows become parallel ID, name and short-name lists. These either replace the item's arrays or
 * rebuild the parameter's selected map and its delete and insert query strings before the form
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Finestra a lista con caselle per scegliere più sedi o più ragioni sociali. Lavora su un
    /// item dei box di selezione (objSedeItem, objRagSocialeItem), di cui riscrive le liste, o sui
    /// parametri di SediBox/RagSocialiBox (SediParam, RagSocialiParam), di cui prepara le query
    /// che saveToDB eseguirà.
    /// </summary>
    public class Sedi_RagSociali : Form
    {
        private InfoNidoDB database;
        /// <summary>
        /// isSelezionato and saveButton_Click test these targets in the order itemSedi,
        /// itemRagSociali, sediParam, ragSocialiParam, so if more than one is set the first
        /// non-null one wins.
        /// </summary>
        private objRagSocialeItem itemRagSociali;
        private objSedeItem itemSedi;
        private SediParam sediParam;
        private RagSocialiParam ragSocialiParam;

        private ListView listView;
        private ColumnHeader columnNome;
        private ColumnHeader columnNomeBreve;
        private Button saveButton;
        private Button annullaButton;

        public Sedi_RagSociali()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With neither sedi target set, including when no target was set at all, setDatabase falls
        /// back to ragioni sociali.
        /// </summary>
        private bool isSedi
        {
            get { return itemSedi != null || sediParam != null; }
        }

        /// <summary>
        /// None of the setters clears the other targets, so calling two of them on one instance
        /// leaves both set.
        /// </summary>
        public void setParamItem_RagSociali(objRagSocialeItem item)
        {
            itemRagSociali = item;
            Text = "Selezione ragioni sociali";
        }

        public void setParamItem_Sedi(objSedeItem item)
        {
            itemSedi = item;
            Text = "Selezione sedi";
        }

        public void setParam_Sedi(SediParam param)
        {
            sediParam = param;
            Text = "Selezione sedi";
        }

        public void setParam_RagSociali(RagSocialiParam param)
        {
            ragSocialiParam = param;
            Text = "Selezione ragioni sociali";
        }

        /// <summary>
        /// Va chiamato dopo il parametro. Con elencoCompleto a false vengono proposte solo le sedi
        /// o ragioni sociali in uso (quelle dei box di selezione globali), altrimenti tutte.
        /// </summary>
        public void setDatabase(InfoNidoDB db, bool elencoCompleto)
        {
            database = db;
            DataTable tab;
            string campoID;
            if (isSedi)
            {
                campoID = "sedeID";
                // Whichever source is used must expose the ID column plus nome and nomeBreve,
                // because the loop below reads those three by name.
                tab = elencoCompleto ? database.getResult(new MySqlCommand("SELECT sedeID, nome, nomeBreve FROM sedi ORDER BY nome ASC")).dataTable
                                     : SediUtils.getSediInUso();
            }
            else
            {
                campoID = "ragSocialeID";
                tab = elencoCompleto ? database.getResult(new MySqlCommand("SELECT ragSocialeID, nome, nomeBreve FROM ragSociali WHERE obsoleto='0' ORDER BY nome ASC")).dataTable
                                     : RagSocialiUtils.getRagSocialiInUso();
            }

            // Clearing first makes a repeated call replace the rows instead of appending; a null
            // table leaves the list empty.
            listView.Items.Clear();
            if (tab == null)
                return;
            foreach (DataRow row in tab.Rows)
            {
                string id = row[campoID].ToString();
                ListViewItem item = listView.Items.Add(row["nome"].ToString());
                item.SubItems.Add(row["nomeBreve"].ToString());
                // The ID travels in Tag and the short name in sub-item 1, so saveButton_Click can
                // rebuild the selection from the checked rows alone.
                item.Tag = id;
                item.Checked = isSelezionato(id);
            }
        }

        /// <summary>
        /// Matching is by string: item ID arrays are searched with Array.IndexOf, which needs a
        /// non-null array, and parameter maps are searched by key.
        /// </summary>
        private bool isSelezionato(string id)
        {
            if (itemSedi != null)
                return Array.IndexOf(itemSedi.ID, id) >= 0;
            if (itemRagSociali != null)
                return Array.IndexOf(itemRagSociali.ID, id) >= 0;
            if (sediParam != null)
                return sediParam.selected.ContainsKey(id);
            if (ragSocialiParam != null)
                return ragSocialiParam.selected.ContainsKey(id);
            return false;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Index i of the three lists describes the same checked row, in list order; with
            // nothing checked the item arrays become empty, not null.
            List<string> ids = new List<string>();
            List<string> nomi = new List<string>();
            List<string> nomiBrevi = new List<string>();
            foreach (ListViewItem item in listView.CheckedItems)
            {
                ids.Add(item.Tag.ToString());
                nomi.Add(item.Text);
                nomiBrevi.Add(item.SubItems[1].Text);
            }

            if (itemSedi != null)
            {
                itemSedi.ID = ids.ToArray();
                itemSedi.nomi = nomi.ToArray();
                itemSedi.nomiBrevi = nomiBrevi.ToArray();
            }
            else if (itemRagSociali != null)
            {
                itemRagSociali.ID = ids.ToArray();
                itemRagSociali.nomi = nomi.ToArray();
                itemRagSociali.nomiBrevi = nomiBrevi.ToArray();
            }
            else if (sediParam != null)
            {
                // Nothing is executed here; the strings are left on the parameter. The delete is
                // built only when rifID is known, otherwise queryDelete is null.
                sediParam.queryDelete = sediParam.rifID == null ? null : "DELETE FROM " + sediParam.nomeTabella + " WHERE rifID='" + MySqlHelper.EscapeString(sediParam.rifID) + "'";
                sediParam.queryInsert = null;
                sediParam.selected.Clear();
                if (ids.Count > 0)
                {
                    // Each checked ID appends a tuple ending in a comma, the Substring drops the
                    // last comma, and replaceRifID then receives the current rifID. For example,
                    // IDs 3 and 7 give VALUES followed by two tuples, each on its own line.
                    sediParam.queryInsert = "INSERT INTO " + sediParam.nomeTabella + " (rifID,sedeID) VALUES ";
                    for (int i = 0; i < ids.Count; i++)
                    {
                        sediParam.queryInsert += "\n (" + sediParam.rifIDLabel + ",'" + MySqlHelper.EscapeString(ids[i]) + "'),";
                        sediParam.selected.Add(ids[i], nomiBrevi[i]);
                    }
                    sediParam.queryInsert = sediParam.queryInsert.Substring(0, sediParam.queryInsert.Length - 1);
                    sediParam.replaceRifID(sediParam.rifID);
                }
                // insert is set even with nothing checked, in which case queryInsert stays null.
                sediParam.insert = true;
            }
            else if (ragSocialiParam != null)
            {
                ragSocialiParam.queryDelete = ragSocialiParam.rifID == null ? null : "DELETE FROM " + ragSocialiParam.nomeTabella + " WHERE rifID='" + MySqlHelper.EscapeString(ragSocialiParam.rifID) + "'";
                ragSocialiParam.queryInsert = null;
                ragSocialiParam.selected.Clear();
                if (ids.Count > 0)
                {
                    ragSocialiParam.queryInsert = "INSERT INTO " + ragSocialiParam.nomeTabella + " (rifID,ragSocialeID) VALUES ";
                    for (int i = 0; i < ids.Count; i++)
                    {
                        ragSocialiParam.queryInsert += "\n ('" + ragSocialiParam.rifIDLabel + "','" + MySqlHelper.EscapeString(ids[i]) + "'),";
                        ragSocialiParam.selected.Add(ids[i], nomiBrevi[i]);
                    }
                    ragSocialiParam.queryInsert = ragSocialiParam.queryInsert.Substring(0, ragSocialiParam.queryInsert.Length - 1);
                    ragSocialiParam.replaceRifID(ragSocialiParam.rifID);
                }
                ragSocialiParam.insert = true;
            }

            // DialogResult OK lets ShowDialog callers tell a confirmation from Annulla, whose
            // button returns Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.listView = new ListView();
            this.columnNome = new ColumnHeader();
            this.columnNomeBreve = new ColumnHeader();
            this.saveButton = new Button();
            this.annullaButton = new Button();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.CheckBoxes = true;
            this.listView.Columns.AddRange(new ColumnHeader[] { this.columnNome, this.columnNomeBreve });
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.Location = new Point(12, 12);
            this.listView.Name = "listView";
            this.listView.Size = new Size(370, 260);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.columnNome.Text = "Nome";
            this.columnNome.Width = 230;
            this.columnNomeBreve.Text = "Nome breve";
            this.columnNomeBreve.Width = 120;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.saveButton.Image = Properties.Resources.Conferma_small;
            this.saveButton.Location = new Point(295, 284);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new Size(87, 34);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Seleziona";
            this.saveButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.annullaButton.DialogResult = DialogResult.Cancel;
            this.annullaButton.Image = Properties.Resources.Back_small;
            this.annullaButton.Location = new Point(202, 284);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Size = new Size(87, 34);
            this.annullaButton.TabIndex = 1;
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // Sedi_RagSociali
            // 
            this.AcceptButton = this.saveButton;
            this.CancelButton = this.annullaButton;
            this.ClientSize = new Size(394, 330);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.annullaButton);
            this.Controls.Add(this.saveButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(300, 250);
            this.Name = "Sedi_RagSociali";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Selezione";
            this.ResumeLayout(false);
        }
    }
}
