using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Parte comune dei controlli di ricerca delle schede (bambini, adulti, pediatri, clienti e
    /// fornitori, contratti, moduli): casella di ricerca, filtro, tabella dei risultati.
    /// Ogni controllo fornisce la query; la prima colonna della query è sempre l'ID.
    /// </summary>
    public class SchedeSearch : UserControl
    {
        protected InfoNidoDB database;
        protected SearchTextBox searchBox;
        protected ComboBox filterBox;
        protected DataGridView resultDataGrid;
        protected Label totLabel;
        private Label searchLabel;
        /// <summary>
        /// ID della sola scheda da mostrare (finestre di sola visualizzazione)
        /// </summary>
        protected string visiID = null;

        public event EventHandler resultDoubleClick;

        public SchedeSearch()
        {
            searchLabel = new Label();
            searchBox = new SearchTextBox();
            filterBox = new ComboBox();
            totLabel = new Label();
            resultDataGrid = new DataGridView();
            SuspendLayout();
            searchLabel.Text = "Cerca:";
            searchLabel.Location = new Point(8, 11);
            searchLabel.Size = new Size(45, 20);
            searchBox.Location = new Point(55, 8);
            searchBox.Size = new Size(220, 20);
            searchBox.Name = "searchBox";
            searchBox.TextChangedDelayTimer = 900;
            searchBox.TextChangedDelay += new EventHandler(search_Changed);
            filterBox.DropDownStyle = ComboBoxStyle.DropDownList;
            filterBox.Location = new Point(285, 8);
            filterBox.Size = new Size(200, 21);
            filterBox.Name = "filterBox";
            filterBox.Visible = false;
            filterBox.SelectedIndexChanged += new EventHandler(search_Changed);
            totLabel.Location = new Point(495, 11);
            totLabel.Size = new Size(100, 20);
            totLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            resultDataGrid.Location = new Point(8, 36);
            resultDataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            resultDataGrid.Size = new Size(584, 300);
            resultDataGrid.Name = "resultDataGrid";
            resultDataGrid.AllowUserToAddRows = false;
            resultDataGrid.AllowUserToDeleteRows = false;
            resultDataGrid.ReadOnly = true;
            resultDataGrid.RowHeadersVisible = false;
            resultDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            resultDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            resultDataGrid.BackgroundColor = SystemColors.ControlLightLight;
            resultDataGrid.CellDoubleClick += new DataGridViewCellEventHandler(resultDataGrid_CellDoubleClick);
            Controls.Add(resultDataGrid);
            Controls.Add(totLabel);
            Controls.Add(filterBox);
            Controls.Add(searchBox);
            Controls.Add(searchLabel);
            Size = new Size(600, 344);
            ResumeLayout(false);
        }

        public void resultDataGridMultiSelect(bool multi)
        {
            resultDataGrid.MultiSelect = multi;
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// Mostra solo la scheda con questo ID, senza ricerca né filtro
        /// </summary>
        public void setVisi(string id)
        {
            visiID = id;
            searchBox.Enabled = false;
            filterBox.Enabled = false;
        }

        /// <summary>
        /// Query della ricerca: il testo cercato è nel parametro ?search (già tra %), l'ID della
        /// sola scheda da mostrare in ?visiID.
        /// </summary>
        protected virtual MySqlCommand getQuery()
        {
            return null;
        }

        public void executeSearch()
        {
            if (database == null) return;
            string sel = getSelectedID();
            MySqlCommand cmd = getQuery();
            cmd.Parameters.AddWithValue("?search", "%" + searchBox.Text.Trim() + "%");
            if (visiID != null) cmd.Parameters.AddWithValue("?visiID", visiID);
            InfoNidoResult res = database.getResult(cmd);
            resultDataGrid.DataSource = res.dataTable;
            if (resultDataGrid.Columns.Count > 0) resultDataGrid.Columns[0].Visible = false;
            foreach (DataGridViewColumn c in resultDataGrid.Columns)
                if (c.Name.EndsWith("ID") || c.Name.StartsWith("_")) c.Visible = false;
            totLabel.Text = "Tot: " + resultDataGrid.Rows.Count;
            resultDataGrid.ClearSelection();
            if (sel != "null") selectID(sel);
        }

        /// <summary>
        /// Seleziona la riga con questo ID, se presente
        /// </summary>
        public void selectID(string id)
        {
            foreach (DataGridViewRow r in resultDataGrid.Rows)
            {
                if (r.Cells[0].Value.ToString() == id)
                {
                    r.Selected = true;
                    resultDataGrid.FirstDisplayedScrollingRowIndex = r.Index;
                    return;
                }
            }
        }

        protected string getSelectedValue(string column)
        {
            if (resultDataGrid.SelectedRows.Count == 0) return "null";
            return resultDataGrid.SelectedRows[0].Cells[column].Value.ToString();
        }

        /// <summary>
        /// ID della prima riga selezionata, o "null" se nessuna
        /// </summary>
        public string getSelectedID()
        {
            if (resultDataGrid.SelectedRows.Count == 0) return "null";
            return resultDataGrid.SelectedRows[0].Cells[0].Value.ToString();
        }

        public string[] getSelectedIDs()
        {
            List<string> ids = new List<string>();
            foreach (DataGridViewRow r in resultDataGrid.SelectedRows)
                ids.Add(r.Cells[0].Value.ToString());
            ids.Reverse();
            return ids.ToArray();
        }

        public int getSelectedRowsCount()
        {
            return resultDataGrid.SelectedRows.Count;
        }

        /// <summary>
        /// Evento di selezione per le finestre di scelta (singola o multipla)
        /// </summary>
        public void getSelectEventArgs(bool multipleSelection, Form window, out SelectEventArgs eventArgs)
        {
            if (resultDataGrid.SelectedRows.Count == 0)
            {
                eventArgs = new SelectEventArgs(window);
                return;
            }
            string[] ids = getSelectedIDs();
            eventArgs = new SelectEventArgs(ids[0], multipleSelection ? ids : new string[] { ids[0] }, window);
            // The pickers' callers show the chosen name from nome and cognome (adults, children,
            // paediatricians) or clienteNome (customers and suppliers).
            foreach (DataGridViewRow r in resultDataGrid.SelectedRows)
            {
                if (r.Cells[0].Value.ToString() != ids[0]) continue;
                if (resultDataGrid.Columns.Contains("Nome")) eventArgs.nome = r.Cells["Nome"].Value.ToString();
                if (resultDataGrid.Columns.Contains("Cognome")) eventArgs.cognome = r.Cells["Cognome"].Value.ToString();
                if (resultDataGrid.Columns.Contains("Ragione sociale")) eventArgs.clienteNome = DBUtils.getNomeClienteFornitore(ids[0], database);
            }
        }

        private void search_Changed(object sender, EventArgs e)
        {
            executeSearch();
        }

        private void resultDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && resultDoubleClick != null)
                resultDoubleClick(this, e);
        }
    }
}
