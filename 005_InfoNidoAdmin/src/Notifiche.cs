using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    /// <summary>
    /// Finestra MDI "Notifiche e avvisi": una scheda per ogni elenco di NotificheUtils (presenze
    /// non chiuse di bambini e dipendenti, pagamenti arretrati, documenti fiscali scaduti, saldi
    /// ricariche, contratti), mostrate solo se il modulo è attivo e la notifica è abilitata nelle
    /// opzioni, come per il contatore della barra.
    /// </summary>
    public class Notifiche : Form
    {
        private InfoNidoDB database;
        private TabControl tabControl;
        private ImageList imageList;

        public Notifiche()
        {
            imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);
            imageList.Images.Add("pb", Resources.notifiche_pb);
            imageList.Images.Add("pd", Resources.notifiche_pd);
            imageList.Images.Add("pag", Resources.notifiche_pag);
            imageList.Images.Add("docFiscali", Resources.notifiche_docFiscali);
            imageList.Images.Add("ric", Resources.notifiche_ric);
            imageList.Images.Add("contr", Resources.notifiche_contr);
            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            tabControl.ImageList = imageList;
            Controls.Add(tabControl);
            ClientSize = new Size(760, 420);
            Name = "Notifiche";
            Text = "Notifiche e avvisi";
            Icon = SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? Resources.InfoNidoAdmin : Resources.InfoMaternaAdmin;
            Shown += new EventHandler(Notifiche_Shown);
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// Ricarica tutti gli elenchi; restituisce il numero totale delle notifiche mostrate.
        /// </summary>
        public int executeSearch()
        {
            // The selected page is remembered by name, because the pages are rebuilt from scratch
            // and a page can disappear when its module or option is turned off.
            string selected = tabControl.SelectedTab != null ? tabControl.SelectedTab.Name : null;
            // Pages are rebuilt on each search, so the counts in the titles and the total always
            // match the lists just read.
            tabControl.TabPages.Clear();
            int tot = 0;
            if (MainForm.moduliAttivi.presenze)
            {
                if (MainForm.presBambini_Abilitata) tot += addLista("pb", "Presenze bambini", NotificheUtils.presenzeBambiniList(database));
                if (MainForm.presDipendenti_Abilitata) tot += addLista("pd", "Presenze dipendenti", NotificheUtils.presenzeDipendentiList(database));
            }
            if (MainForm.moduliAttivi.gestEconomica)
            {
                if (MainForm.pagamenti_Abilitata) tot += addLista("pag", "Pagamenti", NotificheUtils.pagamentiList(database));
                if (MainForm.docFiscali_Abilitata) tot += addLista("docFiscali", "Documenti fiscali", NotificheUtils.docFiscaliList(database));
                if (MainForm.ricariche_Abilitata) tot += addLista("ric", "Ricariche", NotificheUtils.ricaricheList(database));
            }
            if (MainForm.moduliAttivi.contrattualistica)
            {
                if (MainForm.contratti_Abilitata) tot += addLista("contr", "Contratti", NotificheUtils.contrattiList(database));
            }
            // The selection is restored only if a page with the same name was built again;
            // otherwise the control keeps its default first page.
            if (selected != null && tabControl.TabPages.ContainsKey(selected))
                tabControl.SelectedTab = tabControl.TabPages[selected];
            return tot;
        }

        /// <summary>
        /// Aggiunge la scheda di un elenco; le colonne ID restano nascoste.
        /// </summary>
        private int addLista(string nome, string titolo, DataTable lista)
        {
            // The title carries the row count, e.g. "Pagamenti (3)" for a list of three rows.
            TabPage page = new TabPage(titolo + " (" + lista.Rows.Count + ")");
            // The name doubles as the image key and as the key used to restore the selection, so
            // it must match a key added to imageList in the constructor.
            page.Name = nome;
            page.ImageKey = nome;
            DataGridView grid = new DataGridView();
            grid.Name = nome + "DGView";
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = Color.White;
            // The columns exist only once binding completes, so the handler is attached before
            // DataSource is set, and it runs on each rebinding.
            grid.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn c in grid.Columns)
                {
                    // Every column whose name ends in "ID" is hidden, whatever its prefix.
                    if (c.Name.EndsWith("ID") || c.Name == "sediNomi") c.Visible = false;
                    // The branch column is shown only when branches are enabled.
                    if (c.Name == "sediNomeAbbreviato") c.Visible = SediUtils.sediEnable;
                    c.HeaderText = intestazione(c.Name);
                }
            };
            grid.DataSource = lista;
            page.Controls.Add(grid);
            tabControl.TabPages.Add(page);
            return lista.Rows.Count;
        }

        private static string intestazione(string colonna)
        {
            switch (colonna)
            {
                case "num": return "N.";
                case "nomeBimbo": return "Bambino";
                case "nomeAdulto": return "Dipendente";
                case "nome": return "Nome";
                case "tipo": return "Tipo";
                case "gg": return "Giorni";
                case "moduloServizio": return "Modulo/servizio";
                case "notifica": return "Notifica";
                case "sediNomeAbbreviato": return "Sede";
                default: return colonna;
            }
        }

        private void Notifiche_Shown(object sender, EventArgs e)
        {
            // The permission is checked when the window is shown, so setDatabase must have been
            // called before.
            if (!LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Notifiche))
            {
                // The window is hidden before the message, so an empty window is not left behind
                // it; the lists are never loaded without the permission.
                Visible = false;
                Refresh();
                MessageBox.Show(Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            executeSearch();
        }
    }
}
