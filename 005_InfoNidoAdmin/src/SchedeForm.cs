using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloStamp;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Finestra MDI di un'anagrafica (adulti, pediatri, clienti e fornitori, moduli, servizi):
    /// ricerca e scheda di dettaglio nei due pannelli, come la finestra Bambini.
    /// Ogni finestra fornisce il proprio controllo di ricerca e il controllo di dettaglio.
    /// </summary>
    public abstract class SchedeForm : Form
    {
        public enum Form_State
        {
            STATE_NEW = 0,
            STATE_EDIT = 1,
            STATE_SEARCH = 2
        }

        protected InfoNidoDB database = null;
        protected Form_State form_state;
        protected InfoNidoResult form_result = null;
        protected SchedeSearch search;
        protected Control insertControl;
        private string titolo;
        private string tabella;
        private SplitContainer split;
        private FlowLayoutPanel buttonPanel;
        protected Button newButton, editButton, saveButton, delButton, backButton, printButton;

        protected SchedeForm(SchedeSearch _search, Control _insert, string _titolo, string _tabella)
        {
            search = _search;
            insertControl = _insert;
            titolo = _titolo;
            tabella = _tabella;
            split = new SplitContainer();
            buttonPanel = new FlowLayoutPanel();
            SuspendLayout();
            buttonPanel.Dock = DockStyle.Top;
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Size = new Size(886, 40);
            buttonPanel.BackColor = SystemColors.ControlLightLight;
            printButton = addButton("Stampa", Properties.Resources.Stampe_small, printButton_Click);
            backButton = addButton("Indietro", Properties.Resources.Back_small, backButton_Click);
            delButton = addButton("Elimina", null, delButton_Click);
            saveButton = addButton("Salva", Properties.Resources.Floppy_small, saveButton_Click);
            editButton = addButton("Modifica", Properties.Resources.Edit_small, editButton_Click);
            newButton = addButton("Nuovo", Properties.Resources.New_small, newButton_Click);
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            search.Dock = DockStyle.Fill;
            // The detail keeps at least its designed size, and the panel scrolls: under Mono a
            // control shrunk below it (the split starts at half height) loses its anchored bottom
            // margins, which pushed the time bands and prices of a module below the window.
            insertControl.MinimumSize = insertControl.Size;
            insertControl.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(search);
            split.Panel2.Controls.Add(insertControl);
            split.Panel2.AutoScroll = true;
            Controls.Add(split);
            Controls.Add(buttonPanel);
            ClientSize = new Size(886, 600);
            Text = titolo;
            Load += new EventHandler(SchedeForm_Load);
            Shown += new EventHandler(SchedeForm_Shown);
            FormClosing += new FormClosingEventHandler(SchedeForm_FormClosing);
            ResumeLayout(false);

            ToolTip toolTips_Info = new ToolTip();
            toolTips_Info.SetToolTip(newButton, "Inserisci nuova scheda");
            toolTips_Info.SetToolTip(editButton, "Apri selezione");
            toolTips_Info.SetToolTip(saveButton, "Salva modifiche");
            toolTips_Info.SetToolTip(delButton, "Elimina scheda");
            toolTips_Info.SetToolTip(backButton, "Torna indietro");
        }

        private Button addButton(string text, Image image, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Image = image;
            b.AutoSize = true;
            b.TextImageRelation = TextImageRelation.ImageBeforeText;
            b.Click += click;
            buttonPanel.Controls.Add(b);
            return b;
        }

        // Operazioni della scheda di dettaglio
        protected abstract bool insertModified { get; }
        protected abstract void insertSetDatabase(InfoNidoDB db);
        protected abstract void insertNew();
        protected abstract void insertBind(InfoNidoResult result);
        protected abstract bool insertSaveNew();
        protected abstract bool insertSaveModify(InfoNidoResult result);
        protected abstract void insertReset();
        // Modulo e permessi della finestra
        protected abstract bool moduloAttivo { get; }
        protected abstract Enum permessoAccesso { get; }
        protected abstract Enum permessoScrittura { get; }
        protected virtual string deleteError { get { return Properties.Resources.databaseDeleteError; } }
        protected virtual string multiSelectError { get { return Properties.Resources.selectionError; } }
        protected virtual StampOption stampOptionScheda(string id) { return new StampOption(null, null, Stamp.Nessuna, titolo); }

        /// <summary>
        /// Vero se la scheda aperta ha modifiche non salvate
        /// </summary>
        public bool Edit_State
        {
            get { return (form_state != Form_State.STATE_SEARCH) && insertModified; }
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public string[] getSelectedIDs()
        {
            return search.getSelectedIDs();
        }

        /// <summary>
        /// Passa tra ricerca, nuova scheda e modifica della scheda id
        /// </summary>
        public void formControl(Form_State state, string id)
        {
            bool editable = LoginUtils.checkPermessoCurr(database, permessoScrittura);
            editButton.Text = editable ? "Modifica" : "Visualizza";
            form_state = state;
            split.Panel1Collapsed = state != Form_State.STATE_SEARCH;
            split.Panel2Collapsed = state == Form_State.STATE_SEARCH;
            newButton.Visible = state == Form_State.STATE_SEARCH && editable;
            editButton.Visible = state == Form_State.STATE_SEARCH;
            saveButton.Visible = state != Form_State.STATE_SEARCH && editable;
            delButton.Visible = state == Form_State.STATE_EDIT && editable;
            backButton.Visible = state != Form_State.STATE_SEARCH;
            switch (state)
            {
                case Form_State.STATE_SEARCH:
                    search.executeSearch();
                    break;
                case Form_State.STATE_NEW:
                    insertNew();
                    insertReset();
                    break;
                case Form_State.STATE_EDIT:
                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + tabella + " WHERE ID=?id");
                    cmd.Parameters.AddWithValue("?id", id);
                    form_result = database.getResult(cmd);
                    insertBind(form_result);
                    insertReset();
                    break;
            }
        }

        public bool checkInsertState()
        {
            if (Edit_State && LoginUtils.checkPermessoCurr(database, permessoScrittura))
            {
                return MessageBox.Show(Properties.Resources.exitUnsaved, titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes;
            }
            return true;
        }

        /// <summary>
        /// Opzioni di stampa della scheda aperta (o delle schede selezionate in ricerca)
        /// </summary>
        public StampOption getStampOption(bool save)
        {
            ActiveControl = editButton;
            if (form_state == Form_State.STATE_EDIT)
            {
                if (save && insertModified && !insertSaveModify(form_result))
                    return new StampOption(null, null, Stamp.Nessuna, titolo);
                insertReset();
                return stampOptionScheda(form_result.dataTable.Rows[0]["ID"].ToString());
            }
            return stampOptionScheda(null);
        }

        private void SchedeForm_Load(object sender, EventArgs e)
        {
            search.setDatabase(database);
            insertSetDatabase(database);
            search.resultDoubleClick += new EventHandler(editButton_Click);
            formControl(Form_State.STATE_SEARCH, "");
        }

        private void SchedeForm_Shown(object sender, EventArgs e)
        {
            if (!moduloAttivo || !LoginUtils.checkPermessoCurr(database, permessoAccesso))
            {
                Visible = false;
                Refresh();
                if (!moduloAttivo)
                    MessageBox.Show(Properties.Resources.attModuliAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(Properties.Resources.loginAccessDenied.Replace("$$$", Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            printButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa);
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            ((MainForm)MdiParent).avviaSelezioneStampa(getStampOption(true));
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            if (search.getSelectedRowsCount() > 1)
            {
                MessageBox.Show(multiSelectError, titolo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string id = search.getSelectedID();
            if (id.CompareTo("null") == 0)
            {
                MessageBox.Show(Properties.Resources.selectionError, titolo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            formControl(Form_State.STATE_EDIT, id);
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            formControl(Form_State.STATE_NEW, "");
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (checkInsertState())
            {
                insertReset();
                formControl(Form_State.STATE_SEARCH, "");
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            bool saved = form_state == Form_State.STATE_EDIT ? insertSaveModify(form_result) : insertSaveNew();
            if (saved)
            {
                insertReset();
                formControl(Form_State.STATE_SEARCH, "");
            }
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.delConfirm, titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                form_result.dataTable.Rows[0].Delete();
                if (database.saveResult(form_result) != InfoNidoDB.SaveResultStatus.OK)
                    MessageBox.Show(deleteError, titolo, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                insertReset();
                formControl(Form_State.STATE_SEARCH, "");
            }
        }

        private void SchedeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!checkInsertState())
                e.Cancel = true;
        }
    }
}
