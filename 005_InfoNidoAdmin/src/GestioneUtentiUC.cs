/*
 * Edits the program's user accounts: a list of users on the left and, on the right, an editor
 * panel and a permissions tree for the selected user. The item being edited is held in
 * currentItem. Before the selection moves, a new user is added or saveData runs, saveCurrentUser
 * validates the panels and writes them back into that item's DataRow. saveData then checks the
 * whole table, hashes any passwords entered in this session and saves the table through database.
 * Callers must call setDatabase before loadUsers. Every edit handler sets the flag exposed by
 * Insert.
 */
namespace InfoNido_Admin {
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Collections;

    using InfoAsiloComponents;

    using MySql.Data.MySqlClient;

    using InfoNido;

    using InfoNido_Admin.Properties;

    public partial class GestioneUtentiUC : System.Windows.Forms.UserControl {

        /// <summary>
        /// Used for loading, saving and deleting users and for looking up adults' names, so it must
        /// be set before loadUsers or any save.
        /// </summary>
        private InfoNidoDB database;
        private ErrorProvider error;
        /// <summary>
        /// Holds the users DataTable; each ListView item points to one of its rows through a
        /// UsersTag.
        /// </summary>
        private InfoNidoResult usersList;
        /// <summary>
        /// List item whose row the editor panels currently show; null means nothing is being
        /// edited, and saveCurrentUser then has nothing to write.
        /// </summary>
        private ListViewItem currentItem;
        /// <summary>
        /// Set true by the edit, add, delete and permission handlers; nothing in this class sets it
        /// back to false after construction.
        /// </summary>
        private bool insert;

        /// <summary>
        /// Attached as Tag to every list item. It ties the item to its DataRow and records whether
        /// that row's "pass" now holds a password typed in this session, which saveData must hash.
        /// </summary>
        private class UsersTag {
            public DataRow row;
            public bool passChange;
            public UsersTag() {
                row = null;
                passChange = false;
            }
            public UsersTag(DataRow r) {
                row = r;
                passChange = false;
            }
        }

        public GestioneUtentiUC() {
            InitializeComponent();
            insert = false;
            usersList = null;
            currentItem = null;

            // Marks the fields that fail validation in saveCurrentUser; Clear removes the marks at
            // the start of each check.
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            ToolTip tt = new ToolTip();
            tt.IsBalloon = false;
            tt.ToolTipIcon = ToolTipIcon.None;
            tt.SetToolTip(this.addButton,   "Aggiungi nuovo utente");
            tt.SetToolTip(this.delButton,   "Elimina utente selezionato");
            tt.SetToolTip(this.selAllButton,   "Seleziona tutti");
            tt.SetToolTip(this.unselAllButton,   "Deseleziona tutti");
        }

        public void setDatabase(InfoNidoDB db) {
            database = db;
        }

        public Boolean Insert {
            get { return insert; }
        }

        /// <summary>
        /// Fills the tree with the permission nodes, then calls users_Click with no sender so the
        /// panels match the current selection (disabled when nothing is selected).
        /// </summary>
        public void loadPermessiTree() {
            LoginUtils.getPermessiTree(this.permessi.Nodes);
            users_Click(null, null);
        }

        /// <summary>
        /// Requires database to be set; rebuilds the list with no user selected.
        /// </summary>
        public void loadUsers() {
            usersList = LoginUtils.loadUsers(database);
            refreshUsers(null);
        }

        /// <summary>
        /// Rebuilds the list from the table rows. Each new UsersTag starts with passChange false,
        /// so the flag is copied from the old item that points to the same row (matched by
        /// reference). The item whose row is rowSel gets selected, and the final users_Click makes
        /// it currentItem. For example, addButton_Click passes its new row so the new user opens
        /// straight in the editor.
        /// </summary>
        private void refreshUsers(DataRow rowSel) {

            // The old items are copied out before Clear, because their tags carry the passChange
            // flags.
            Object[] newItems = new Object[users.Items.Count];
            users.Items.CopyTo(newItems, 0);

            users.Items.Clear();
            ListViewItem lvi, lvix;
            foreach( DataRow row in usersList.dataTable.Rows ) {
                lvi = users.Items.Add(row["user"].ToString());
                // Icon 0 is the admin image and icon 1 the user image;
                // tipo_SelectionChangeCommitted relies on the same 0/1 order as the combo box.
                if( row["tipo"].ToString().CompareTo("Admin") == 0 ) {
                    lvi.ImageIndex = 0;
                }
                else {
                    lvi.ImageIndex = 1;
                }
                lvi.Tag = new UsersTag(row);

                foreach( Object lvio in newItems ) {
                    lvix = (ListViewItem)lvio;
                    if( ((UsersTag)lvix.Tag).row == row ) {
                        ((UsersTag)lvi.Tag).passChange = ((UsersTag)lvix.Tag).passChange;
                    }
                }

                if( rowSel == row ) {
                    lvi.Selected = true;
                }
            }

            users_Click(null, null);
        }

        /// <summary>
        /// Returns false and leaves the row untouched if a check fails, and returns true without
        /// changes when currentItem is null. The checks run in order: required fields, matching
        /// passwords, then a confirmation for a non-admin user with no permissions.
        /// </summary>
        private Boolean saveCurrentUser() {

            error.Clear();

            if( currentItem != null ) {
                Boolean canSave = true;

                if( username.Text.Length == 0 ) {
                    error.SetError(this.username, "Il campo \"Username\" è obbligatorio");
                    canSave = false;
                }
                // The password fields are required only when "Modifica password" is checked;
                // otherwise the row keeps its stored password.
                if( passwordM.Checked && password.Text.Length == 0 ) {
                    error.SetError(this.password, "Il campo \"Password\" è obbligatorio");
                    canSave = false;
                }
                if( passwordM.Checked && passwordV.Text.Length == 0 ) {
                    error.SetError(this.passwordV, "Il campo \"Conferma password\" è obbligatorio");
                    canSave = false;
                }
                if( !canSave ) {
                    MessageBox.Show(Resources.gestioneUtentiCampiObbligatori, "Gestione utenti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if( passwordM.Checked && password.Text.CompareTo(passwordV.Text) != 0 ) {
                    error.SetError(this.password, "Le due password inserite non coincidono");
                    error.SetError(this.passwordV, "Le due password inserite non coincidono");
                    MessageBox.Show(Resources.gestioneUtentiPasswordError, "Gestione utenti", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Index 0 is "Amministratore". For a plain user whose permission tree gives an
                // empty string, the operator is asked to confirm, and answering No aborts the
                // save.
                if( tipo.SelectedIndex != 0 && LoginUtils.permessiTreeToStr(this.permessi.Nodes).Length == 0 ) {
                    if( MessageBox.Show(Resources.gestioneUtentiPermessiEmpty, "Gestione utenti", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No ) {
                        return false;
                    }
                }

                UsersTag ut = (UsersTag)currentItem.Tag;
                if( tipo.SelectedIndex == 0 ) {
                    ut.row["tipo"] = "Admin";
                }
                else {
                    ut.row["tipo"] = "User";
                }
                ut.row["user"]  = username.Text;
                // From here the row holds plain text, so passChange marks it for hashing in
                // saveData.
                if( passwordM.Checked ) {
                    ut.row["pass"]  = password.Text;
                    ut.passChange = true;
                }
                ut.row["priv"]  = LoginUtils.permessiTreeToStr(this.permessi.Nodes);
                // adulto.Tag holds the linked adult's id as a string; null is stored as DBNull.
                ut.row["adultoID"] = adulto.Tag != null ? adulto.Tag.ToString() : DBNull.Value as Object;
            }
            return true;
        }


        /// <summary>
        /// Commits the open editor, then requires unique user names and at least one "Admin" row,
        /// hashes the changed passwords and saves the table. The method returns true even when the
        /// database reports a concurrency or general error; those cases only show a message.
        /// </summary>
        public Boolean saveData() {

            if( !saveCurrentUser() ) {
                return false;
            }

            Boolean canSave = true;
            String errorStr = "";
            // Compares every pair of distinct rows. errorStr keeps the last duplicate name found,
            // so with two rows named "anna" the message shows "anna".
            foreach( DataRow row1 in usersList.dataTable.Rows ) {
                foreach( DataRow row2 in usersList.dataTable.Rows ) {
                    if( row1 != row2 && row1["user"].ToString().CompareTo(row2["user"].ToString())==0 ) {
                        canSave = false;
                        errorStr = row1["user"].ToString();
                    }
                }
            }
            if( !canSave ) {
                MessageBox.Show(Resources.gestioneUtentiUserDuplicate.Replace("$$$", "\""+errorStr+"\""), "Gestione utenti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            canSave = false;
            foreach( DataRow row in usersList.dataTable.Rows ) {
                if( row["tipo"].ToString().CompareTo("Admin") == 0 ) {
                    canSave = true;
                }
            }
            if( !canSave ) {
                MessageBox.Show(Resources.gestioneUtentiAdminNotExist, "Gestione utenti", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Only rows flagged by passChange are hashed, using MD5 over the ASCII bytes of the
            // plain text.
            foreach( ListViewItem lvi in users.Items ) {
                if( ((UsersTag)lvi.Tag).passChange ) {
                    ((UsersTag)lvi.Tag).row["pass"] = CodLicenzeUtils.getMD5(((UsersTag)lvi.Tag).row["pass"].ToString(), Encoding.ASCII);
                }
            }

            InfoNidoDB.SaveResultStatus ris = database.saveResult(usersList);
            if( ris == InfoNidoDB.SaveResultStatus.CONCURRENCY ) {
                MessageBox.Show(Resources.databaseSaveResultConcurrency, "Gestione utenti", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if( ris == InfoNidoDB.SaveResultStatus.GENERAL_ERROR ) {
                MessageBox.Show(Resources.databaseSaveResultError, "Gestione utenti", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        /// <summary>
        /// Setting Checked on a child raises this event again, so unchecking a node cascades down
        /// through its whole subtree. Checking a node marks every ancestor up to the root, so a
        /// granted permission always has its parent groups granted.
        /// </summary>
        private void permessi_AfterCheck(object sender, TreeViewEventArgs e) {
            if( !e.Node.Checked ) {
                foreach( TreeNode node in e.Node.Nodes ) {
                    node.Checked = false;
                }
            }
            else {
                TreeNode node = e.Node.Parent;
                while( node != null ) {
                    node.Checked = true;
                    node = node.Parent;
                }
            }
            insert = true;
        }

        /// <summary>
        /// This is the single selection handler, also called with null arguments by code. If
        /// nothing is selected and nothing is being edited, or the current item is clicked again,
        /// it only resyncs. Clicking empty space while editing reselects currentItem, so the edited
        /// user never loses its highlight.
        /// </summary>
        private void users_Click(object sender, EventArgs e) {
            if( (users.SelectedItems.Count <= 0 && currentItem == null) || (users.SelectedItems.Count > 0 && currentItem == users.SelectedItems[0]) ) {
                if( currentItem == null ) {
                    this.message.Text = "Seleziona un utente...";
                    this.generalePanel.Enabled = false;
                    this.permessiPanel.Enabled = false;
                }
                else {
                    users.SelectedItems.Clear();
                    currentItem.Selected = true;
                }
                return;
            }

            // A failed validation keeps the selection on the user being edited, so invalid data is
            // never left behind.
            if( !saveCurrentUser() ) {
                users.SelectedItems.Clear();
                currentItem.Selected = true;
                return;
            }

            if( users.SelectedItems.Count > 0 ) {
                currentItem = users.SelectedItems[0];
                currentItem.Selected = true;
            }
            else {
                currentItem = null;
            }

            if( users.Items.Count > 0 && users.SelectedItems.Count > 0 ) {

                this.message.Text = "Utente \""+users.SelectedItems[0].Text+"\"";
                this.generalePanel.Enabled = true;
                this.permessiPanel.Enabled = true;

                DataRow row = ((UsersTag)users.SelectedItems[0].Tag).row;
                this.username.Text      = row["user"].ToString();
                this.password.Text      = row["pass"].ToString();
                this.passwordV.Text     = row["pass"].ToString();
                // A DBNull id marks a user not yet stored in the database. Such a user must get a
                // password, so the checkbox is forced on and locked.
                if( row["id"] is DBNull ) {
                    this.passwordM.Checked  = true;
                    this.passwordM.Enabled  = false;
                }
                else {
                    // For stored users the row's pass holds the hash. The boxes are cleared unless
                    // a new password was typed in this session, so the hash is neither shown nor
                    // stored as a new password.
                    this.passwordM.Checked  = ((UsersTag)users.SelectedItems[0].Tag).passChange;
                    if( !this.passwordM.Checked ) {
                        this.password.Text  = "";
                        this.passwordV.Text = "";
                    }
                    this.passwordM.Enabled  = true;
                }
                // Called directly because assigning Checked its current value raises no
                // CheckedChanged, which would leave the boxes' enabled state out of sync.
                passwordM_CheckedChanged(null, null);
                if( row["tipo"].ToString().CompareTo("Admin") == 0 ) {
                    this.tipo.SelectedIndex = 0;
                }
                else {
                    this.tipo.SelectedIndex = 1;
                }
                // A null sender keeps this load-time sync from setting insert.
                tipo_SelectionChangeCommitted(null, null);
                adulto.Tag = row.IsNull("adultoID") ? null : row["adultoID"].ToString();
                adulto.Text = row.IsNull("adultoID") ? "" : DBUtils.getNomeAdulto(row["adultoID"].ToString(), database);
                adulto.Enabled = !row.IsNull("adultoID");

                // The handler is detached while the stored permissions load. Otherwise the
                // parent/child cascade would alter the loaded state and set insert.
                this.permessi.AfterCheck -= new TreeViewEventHandler(this.permessi_AfterCheck);
                LoginUtils.loadPermessiTree(this.permessi.Nodes, row["priv"].ToString());
                this.permessi.AfterCheck += new TreeViewEventHandler(this.permessi_AfterCheck);
                return;
            }

            this.message.Text = "Seleziona un utente...";
            this.generalePanel.Enabled = false;
            this.permessiPanel.Enabled = false;
        }

        /// <summary>
        /// Keyboard navigation goes through the same save-then-switch path as mouse clicks.
        /// </summary>
        private void users_KeyUp(object sender, KeyEventArgs e) {
            this.users_Click(sender, e);
        }

        private void passwordM_CheckedChanged(object sender, EventArgs e) {
            if( passwordM.Checked ) {
                password.Enabled = true;
                passwordV.Enabled = true;
            }
            else {
                password.Enabled = false;
                passwordV.Enabled = false;
            }
        }

        /// <summary>
        /// The open editor is saved first, so a failed validation blocks the add. The new row has a
        /// DBNull id, so users_Click treats it as unsaved and requires a password. The positional
        /// values follow the table's column order.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e) {

            if( !saveCurrentUser() ) {
                return;
            }

            insert = true;
            DataRow row = usersList.dataTable.Rows.Add(DBNull.Value, LoginUtils.getAsiloVersionString(),
                                                       "User", "nuovo", "", "", DBNull.Value);
            refreshUsers(row);
        }

        /// <summary>
        /// A row with an id is deleted from programUsers at once, apart from saveData. A row never
        /// saved is only removed from the table. The row leaves the table even if the database
        /// delete fails.
        /// </summary>
        private void delButton_Click(object sender, EventArgs e) {
            if( users.SelectedItems.Count <= 0 ) {
                return;
            }

            DialogResult dr = MessageBox.Show(Resources.gestioneUtentiDelConfirm, "Gestione utenti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if( dr == DialogResult.Yes ) {

                if( !(((UsersTag)users.SelectedItems[0].Tag).row["id"] is DBNull) ) {
                    MySqlCommand msc = new MySqlCommand("DELETE FROM programUsers WHERE id=?id");
                    msc.Parameters.AddWithValue("?id", ((UsersTag)users.SelectedItems[0].Tag).row["id"].ToString());
                    if( !database.delete(msc) ) {
                        MessageBox.Show(Resources.gestioneUtentiDeleteError, "Gestione utenti", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                usersList.dataTable.Rows.Remove(((UsersTag)users.SelectedItems[0].Tag).row);
                // Cleared before the refresh, so users_Click does not try to save the row that was
                // just removed.
                currentItem = null;
                refreshUsers(null);
                insert = true;
            }
        }

        /// <summary>
        /// An administrator needs no permission list, so index 0 disables the permissions panel.
        /// This handler expects a selected list item, whose icon follows the combo index.
        /// </summary>
        private void tipo_SelectionChangeCommitted(object sender, EventArgs e) {
            if( sender != null ) {
                insert = true;
            }
            if( this.tipo.SelectedIndex == 0 ) {
                this.permessiPanel.Enabled = false;
            }
            else {
                this.permessiPanel.Enabled = true;
            }
            users.SelectedItems[0].ImageIndex = this.tipo.SelectedIndex;
        }


        private void passwordM_Click(object sender, EventArgs e) {
            insert = true;
        }

        /// <summary>
        /// Checking each node also raises BeforeCheck, so the nodes named "Admin" and "Edu" stay as
        /// they are.
        /// </summary>
        private void selAllButton_Click(object sender, EventArgs e) {
            ArrayList nodes = LoginUtils.scanNodes(new ArrayList(), this.permessi.Nodes);
            foreach( Object n in nodes ) {
                ((TreeNode)n).Checked = true;
            }
            this.permessi.ExpandAll();
            insert = true;
        }

        private void unselAllButton_Click(object sender, EventArgs e) {
            ArrayList nodes = LoginUtils.scanNodes(new ArrayList(), this.permessi.Nodes);
            foreach( Object n in nodes ) {
                ((TreeNode)n).Checked = false;
            }
            this.permessi.CollapseAll();
            insert = true;
        }

        /// <summary>
        /// Mirrors the typed name onto the list item and the header at each keystroke; the row
        /// itself changes only in saveCurrentUser.
        /// </summary>
        private void username_KeyUp(object sender, KeyEventArgs e) {

            if( currentItem != null ) {
                currentItem.Text = username.Text;
                message.Text = "Utente \""+username.Text+"\"";
            }

            insert = true;
        }

        /// <summary>
        /// An empty name on leaving the box is reverted to the name stored in the row, and the list
        /// item and header are refreshed to match.
        /// </summary>
        private void username_Leave(object sender, EventArgs e) {
            if( currentItem != null && username.Text.Length == 0 ) {
                username.Text = ((UsersTag)currentItem.Tag).row["user"].ToString();
                username_KeyUp(null, null);
            }
        }

        private void boxes_KeyUp(object sender, KeyEventArgs e) {
            insert = true;
        }

        /// <summary>
        /// Shows the linked adult's details; the button is enabled only while adulto.Tag holds an
        /// id.
        /// </summary>
        private void adulto_Click(object sender, EventArgs e) {
            AdultiVisi av = new AdultiVisi();
            av.setDatabase(database);
            av.setId(adulto.Tag.ToString());
            av.ShowDialog();
        }

        /// <summary>
        /// The waiting window stays up only while AdultiSelect is built and is closed before the
        /// modal dialog opens. The chosen adult arrives through selezionaId.
        /// </summary>
        private void aggiungiAdultoButton_Click(object sender, EventArgs e) {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            AdultiSelect ig = new AdultiSelect();
            ig.setDatabase(database);
            ig.selezionaId += new EventHandler(this.adulto_selezionaId);
            attesa.Close();
            ig.ShowDialog();
        }

        /// <summary>
        /// The event args carry the chosen id and names; closing sea.window ends the modal
        /// selection dialog.
        /// </summary>
        private void adulto_selezionaId(object sender, EventArgs e) {
            insert = true;
            SelectEventArgs sea = (SelectEventArgs)e;
            adulto.Tag = sea.id;
            adulto.Text = sea.cognome+" "+sea.nome;
            adulto.Enabled = true;
            sea.window.Close();
        }

        /// <summary>
        /// Only removes the link from the editor; the row changes when saveCurrentUser runs.
        /// </summary>
        private void cancellaAdultoButton_Click(object sender, EventArgs e) {
            DialogResult dr = MessageBox.Show(Resources.contrattiCancellaSelezione, "Contratti", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if( dr == DialogResult.Yes ) {
                adulto.Tag = null;
                adulto.Text = "";
                adulto.Enabled = false;
                insert = true;
            }
        }

        /// <summary>
        /// Cancelling here stops any change to the nodes named "Admin" or "Edu", whether from a
        /// click, select-all or the AfterCheck cascade.
        /// </summary>
        private void permessi_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
            if( e.Node.Name == "Admin" || e.Node.Name == "Edu" ) {
                e.Cancel = true;
            }
        }

    }
}
