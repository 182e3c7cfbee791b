using System;
using System.Windows.Forms;
using InfoNido;
namespace InfoAsiloComponents
{
    public class CentriCosto : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private string titoloForm = "Centri di costo";
        public string asiloString;
        private System.Windows.Forms.Panel backPanel;
        private System.Windows.Forms.Button annullaButton;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader columnNome;
        private System.Windows.Forms.ColumnHeader columnDescrizione;
        private System.Windows.Forms.Button saveButton;

        public CentriCosto()
        {
            InitializeComponent();
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                asiloString = "Nido";
            else
                asiloString = "Materna";
        }


        private InfoNidoDB database = null;
        private bool integrazione;
        private InfoNidoResult resultCCosto = null;
        private CentriCostoParam param = null;
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            string integ = OpzioniUtils.getValue("integrazione", "primaNota");
            if (integ != null && integ.CompareTo("1") == 0)
                integrazione = true;
            else
                integrazione = false;
            executeSearch();
        }

        public void setParam(CentriCostoParam parameters)
        {
            param = parameters;
            if (param.tipo == CentriCostoUtils.TipoTabella.Modulo)
            {
                titoloForm = titoloForm + " (Modulo)";
                this.Text = this.Text + " (Modulo)";
            }
            else
                if (param.tipo == CentriCostoUtils.TipoTabella.ServizioPB)
                {
                    titoloForm = titoloForm + " (Servizio)";
                    this.Text = this.Text + " (Servizio)";
                }
                else
                    if (param.tipo == CentriCostoUtils.TipoTabella.ServizioPS)
                    {
                        titoloForm = titoloForm + " (Erogazioni Servizio)";
                        this.Text = this.Text + " (Erogazioni Servizio)";
                    }
                    else
                    {
                        titoloForm = titoloForm + " (Pagamento)";
                        this.Text = this.Text + " (Pagamento)";
                    }

        }

        private string sediCondition(bool andIniziale, bool andFinale)
        {
            string condition = "";
            if (param.listaSedi == null)
            {
                if (SediSelectionBox.itemAttuale == null || SediSelectionBox.itemAttuale.ID == null || SediSelectionBox.itemAttuale.ID.Length == 0)
                    condition = " rsS.rifID=-1 ";
                else
                {
                    condition = " (";
                    foreach (string s in SediSelectionBox.itemAttuale.ID)
                    {
                        long sedeID;
                        if (long.TryParse(s, out sedeID))
                            condition += "rsS.rifID=" + sedeID + " OR ";
                    }
                    condition += "rsC.ragSocialeID IS NULL) ";
                }
            }
            else
                if (param.listaSedi.Length == 0)
                    condition = " rsS.rifID=-1 ";
                else
                {
                    condition = " (";
                    foreach (string s in param.listaSedi)
                    {
                        long sedeID;
                        if (long.TryParse(s, out sedeID))
                            condition += "rsS.rifID=" + sedeID + " OR ";
                    }
                    condition += "rsC.ragSocialeID IS NULL) ";
                }
            return (andIniziale ? " AND" : "") + condition + (andFinale ? "AND " : "");
        }


        private void executeSearch()
        {
            if (database == null)
                return;
            MySql.Data.MySqlClient.MySqlCommand command;
            string integrato = "";
            if (integrazione == false)
                integrato = " (c.asilo='" + asiloString + "' OR c.asilo='NidoMaterna') AND ";
            if (param.ragSocialeID != null)
            {
                command = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT c.ID, c.nome, c.descrizione FROM centriCosto c LEFT OUTER JOIN ragSocialiCentriCosto AS rsC ON rsC.rifID=c.ID WHERE "
                                                                   + integrato + " (rsC.ragSocialeID=?ragSocialeID OR rsC.ragSocialeID IS NULL) ORDER BY c.nome ASC");
                command.Parameters.AddWithValue("?ragSocialeID", param.ragSocialeID);
            }
            else
                command = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT c.ID, c.nome, c.descrizione FROM centriCosto c LEFT OUTER JOIN "
                                                                 + "(ragSocialiCentriCosto AS rsC JOIN ragSocialiSedi AS rsS ON rsS.ragSocialeID=rsC.ragSocialeID) "
                                                                 + "ON rsC.rifID=c.ID WHERE " + integrato + sediCondition(false, false) + "ORDER BY c.nome ASC");
            resultCCosto = database.getResult(command);

            ListViewGroup listViewGroup = listView.Groups.Add("Gruppo", "Centri di costo");
            foreach (System.Data.DataRow row in resultCCosto.dataTable.Rows)
            {
                ListViewItem listViewItem = listView.Items.Add(row["nome"].ToString());
                listViewItem.Group = listViewGroup;
                listViewItem.Tag = row["ID"].ToString();
                listViewItem.Checked = param.selected.ContainsKey(row["ID"].ToString());
                listViewItem.SubItems.Add(row["descrizione"].ToString());
            }
        }


        public void saveButton_Click(object sender, EventArgs e)
        {
            param.queryDelete = null;
            if (param.rifID != null)
                param.queryDelete = "DELETE FROM " + param.nomeTabella + " WHERE rifID=" + param.rifID;
            param.queryInsert = null;
            param.selected.Clear();
            if (listView.CheckedItems.Count > 0)
            {
                param.queryInsert = "INSERT INTO " + param.nomeTabella + " (rifID,cCostoID) VALUES ";
                foreach (ListViewItem item in listView.CheckedItems)
                {
                    param.queryInsert = param.queryInsert + "\n (" + param.rifIDLabel + "," + item.Tag.ToString() + "),";
                    param.selected.Add(item.Tag.ToString(), item.Text);
                }
                param.queryInsert = param.queryInsert.Substring(0, param.queryInsert.Length - 1);
                param.replaceRifID(param.rifID);
            }

            param.insert = true;
            DialogResult = DialogResult.OK;
            Close();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CentriCosto));
            this.backPanel = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.listView = new System.Windows.Forms.ListView();
            this.columnNome = new System.Windows.Forms.ColumnHeader();
            this.columnDescrizione = new System.Windows.Forms.ColumnHeader();
            this.annullaButton = new System.Windows.Forms.Button();
            this.backPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            this.backPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.backPanel.Controls.Add(this.saveButton);
            this.backPanel.Controls.Add(this.listView);
            this.backPanel.Controls.Add(this.annullaButton);
            this.backPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backPanel.Location = new System.Drawing.Point(0, 0);
            this.backPanel.Name = "backPanel";
            this.backPanel.Size = new System.Drawing.Size(483, 425);
            this.backPanel.TabIndex = 11;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Image = global::InfoAsiloComponents.Properties.Resources.Conferma_small;
            this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveButton.Location = new System.Drawing.Point(382, 377);
            this.saveButton.Name = "saveButton";
            this.saveButton.Padding = new System.Windows.Forms.Padding(2);
            this.saveButton.Size = new System.Drawing.Size(87, 34);
            this.saveButton.TabIndex = 78;
            this.saveButton.Text = "Seleziona";
            this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.CheckBoxes = true;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNome,
            this.columnDescrizione});
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.Location = new System.Drawing.Point(15, 15);
            this.listView.Margin = new System.Windows.Forms.Padding(8);
            this.listView.Name = "listView";
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(454, 343);
            this.listView.TabIndex = 77;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // columnNome
            // 
            this.columnNome.Text = "Nome";
            this.columnNome.Width = 150;
            // 
            // columnDescrizione
            // 
            this.columnDescrizione.Text = "Descrizione";
            this.columnDescrizione.Width = 300;
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.annullaButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.annullaButton.Image = global::InfoAsiloComponents.Properties.Resources.Back_small;
            this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annullaButton.Location = new System.Drawing.Point(289, 377);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new System.Windows.Forms.Padding(2);
            this.annullaButton.Size = new System.Drawing.Size(87, 34);
            this.annullaButton.TabIndex = 75;
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            // 
            // CentriCosto
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.annullaButton;
            this.ClientSize = new System.Drawing.Size(483, 425);
            this.Controls.Add(this.backPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(499, 800);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(499, 463);
            this.Name = "CentriCosto";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Centri di costo";
            this.backPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
