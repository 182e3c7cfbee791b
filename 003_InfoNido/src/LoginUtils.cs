/*
 * Keeps the logged-in program user in static fields and answers permission checks against that
 * user's stored privilege string. executeLogin fills the session from the programUsers table, and
 * executeLogout clears it. Every query is scoped by getAsiloVersionString, so the edition returned
 * by SoftwareUtils.checkVersion decides which rows are visible. In edu editions, logins and
 * listings are further limited to admins or users linked to an adult of type Educatore. The
 * privilege string is an admin part and an edu part joined by "%%%", each either "*" or node names
 * each followed by "$$$"; permessiTreeToStr builds it from a checked tree, loadPermessiTree
 * applies it back, and checkPermessoCurr tests one enum value against it.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;

namespace InfoNido
{
    /// <summary>
    /// Every member is static, so there is one login session per process.
    /// </summary>
    public class LoginUtils
    {
        /// <summary>
        /// Values 0 to 29 are used as indexes into permessiNAText and permessiMAText, and their
        /// ToString names are the node keys stored in privilege strings. Reordering or renaming a
        /// value therefore changes both the labels and the meaning of saved privileges.
        /// </summary>
        public enum PermessiAdmin
        {
            Wizard,
            Bimbi,
            Adulti,
            Pediatri,
            ClientiFornitori,
            Contratti,
            Moduli,
            Servizi,
            DocFiscali,
            Pagamenti,
            Ricariche,
            PrimaNota,
            Sezioni,
            Cucina,
            PresDip,
            PresBimbi,
            PersStampe,
            SMS,
            Email,
            Web,
            Notifiche,
            Stampa,
            Esporta,
            BackupDB,
            RestoreSvuotDB,
            FlussiDisp,
            TagRFID,
            Opzioni,
            GestioneSedi,
            GestioneRagioniSociali
        }

        /// <summary>
        /// Sub-permissions added by getPermessiTree as children of a PermessiAdmin node. Numbering
        /// starts at 30, just past GestioneRagioniSociali = 29, so the two enums' integer values do
        /// not overlap. Only the names end up in privilege strings.
        /// </summary>
        public enum PermessiAdminSec
        {
            WizardIscrizioneBimbo = 30,
            WizardVerificaIscrizioneBimbo,
            BimbiS,
            AdultiS,
            PediatriS,
            ClientiFornitoriS,
            ContrattiS,
            ModuliS,
            ServiziS,
            DocFiscaliS,
            PagamentiS,
            RicaricheS,
            PrimaNotaS,
            SezioniS,
            CucinaS,
            PresDipS,
            PresBimbiS
        }

        /// <summary>
        /// Its single value indexes permessiNEText and permessiMEText (0 gives "Accesso") and names
        /// the only node under the "Edu" root.
        /// </summary>
        public enum PermessiEdu
        {
            Accesso
        }

        /// <summary>
        /// Derived from the programUsers tipo column: exactly "Admin" maps to Admin, any other text
        /// maps to User.
        /// </summary>
        public enum UserType
        {
            Admin,
            User
        }

        /// <summary>
        /// Session fields are written only through setCurrentUser. A null currentId means nobody is
        /// logged in, and the getters and checks test it first.
        /// </summary>
        private static string currentId = null;
        private static UserType currentType = UserType.User;
        /// <summary>
        /// Raw priv column of the logged-in user, in the "%%%" / "$$$" format parsed by
        /// checkPermessoCurr.
        /// </summary>
        private static string currentPriv = null;
        /// <summary>
        /// Null when the user's row has no linked adult.
        /// </summary>
        private static string currentAdultoID = null;

        /// <summary>
        /// Maps the running edition to the value of the asilo column. The three VER_INFONIDO_*
        /// constants give "Nido"; any other edition gives "Materna".
        /// </summary>
        public static string getAsiloVersionString()
        {
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN
                || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU
                || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                return "Nido";
            }
            else
            {
                return "Materna";
            }
        }

        /// <summary>
        /// Queries the database on every call instead of caching the name. Returns it lowercased,
        /// or null when logged out or when the id no longer has a row.
        /// </summary>
        public static string getCurrentUser(InfoNidoDB database)
        {
            if (currentId == null) return null;
            MySqlCommand selectCmd = new MySqlCommand("SELECT user FROM programUsers WHERE id=?id");
            selectCmd.Parameters.AddWithValue("?id", currentId);
            InfoNidoResult selectRes = database.getResult(selectCmd);
            if (selectRes.dataTable.Rows.Count > 0)
            {
                return selectRes.dataTable.Rows[0]["user"].ToString().ToLower();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Single writer of the four session fields; executeLogout passes nulls and User to reset
        /// them together.
        /// </summary>
        private static void setCurrentUser(string id, UserType type, string priv, string adultoID)
        {
            currentId = id;
            currentType = type;
            currentPriv = priv;
            currentAdultoID = adultoID;
        }

        public static string getCurrentAdultoID()
        {
            return currentAdultoID;
        }

        /// <summary>
        /// Re-reads type, privileges and linked adult for the current id, keeping the id itself. If
        /// no row comes back, nothing is written and the old session values stay.
        /// </summary>
        public static void reloadCurrentUser(InfoNidoDB database)
        {
            if (currentId == null) return;
            MySqlCommand selectCmd = new MySqlCommand("SELECT tipo, priv, adultoID FROM programUsers WHERE id=?id");
            selectCmd.Parameters.AddWithValue("?id", currentId);
            InfoNidoResult selectRes = database.getResult(selectCmd);
            if (selectRes.dataTable.Rows.Count > 0)
            {
                // Only the exact text "Admin" yields UserType.Admin; any other value, including a
                // different letter case, yields User.
                if (selectRes.dataTable.Rows[0]["tipo"].ToString().CompareTo("Admin") == 0)
                {
                    setCurrentUser(currentId, UserType.Admin, selectRes.dataTable.Rows[0]["priv"].ToString(),
                     selectRes.dataTable.Rows[0].IsNull("adultoID") ? null : selectRes.dataTable.Rows[0]["adultoID"].ToString());
                }
                else
                {
                    setCurrentUser(currentId, UserType.User, selectRes.dataTable.Rows[0]["priv"].ToString(),
                     selectRes.dataTable.Rows[0].IsNull("adultoID") ? null : selectRes.dataTable.Rows[0]["adultoID"].ToString());
                }
            }
        }
        
        /// <summary>
        /// True only while someone is logged in and the stored type is Admin.
        /// </summary>
        public static bool checkCurrAdmin()
        {
            if (currentId == null || currentType == UserType.User) return false;
            else return true;
        }

        /// <summary>
        /// Looks for a row matching the edition, the username and the MD5 of the password. On a
        /// match it stores the row's id, type, privileges and linked adult as the session and
        /// returns true. When nothing matches it returns false and leaves any previous session
        /// unchanged.
        /// </summary>
        public static bool executeLogin(InfoNidoDB database, string username, string password)
        {
            // Edu editions add a join with adulti. A row qualifies if it is an admin, or if its
            // linked adult is an Educatore whose dipAsilo is this edition's asilo or
            // "NidoMaterna". The LEFT OUTER JOIN keeps admin rows that have no linked adult.
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU
                || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_EDU)
            {
                MySqlCommand selectCmd = new MySqlCommand("SELECT u.id, u.tipo, u.priv, u.adultoID " +
                    "FROM programUsers u LEFT OUTER JOIN adulti a " +
                    "ON u.adultoID=a.ID " +
                    "WHERE u.asilo=?asilo " +
                    "AND u.user=?user " +
                    "AND u.pass=?pass " +
                    "AND (u.tipo='Admin' OR (a.tipo='Educatore' " +
                    "AND (a.dipAsilo=?asilo OR a.dipAsilo='NidoMaterna')))");
                selectCmd.Parameters.AddWithValue("?asilo", getAsiloVersionString());
                selectCmd.Parameters.AddWithValue("?user", username);
                // The hash comes from CodLicenzeUtils.getMD5 with ASCII encoding, the same call
                // newUserAdmin uses when storing. Both places must stay identical or stored
                // passwords stop matching.
                selectCmd.Parameters.AddWithValue("?pass", CodLicenzeUtils.getMD5(password, System.Text.Encoding.ASCII));
                InfoNidoResult execRes = database.getResult(selectCmd);
                if (execRes.dataTable.Rows.Count > 0)
                {
                    // When several rows match, only the first one is used.
                    if (execRes.dataTable.Rows[0]["tipo"].ToString().CompareTo("Admin") == 0)
                    {
                        setCurrentUser(execRes.dataTable.Rows[0]["id"].ToString(), UserType.Admin, execRes.dataTable.Rows[0]["priv"].ToString(),
                            execRes.dataTable.Rows[0].IsNull("adultoID") ? null : execRes.dataTable.Rows[0]["adultoID"].ToString());
                    }
                    else
                    {
                        setCurrentUser(execRes.dataTable.Rows[0]["id"].ToString(), UserType.User, execRes.dataTable.Rows[0]["priv"].ToString(),
                            execRes.dataTable.Rows[0].IsNull("adultoID") ? null : execRes.dataTable.Rows[0]["adultoID"].ToString());
                    }
                    return true;
                }
            }
            else
            {
                // Non-edu editions check only asilo, user and password, with no condition on the
                // linked adult.
                MySqlCommand selectCmd = new MySqlCommand("SELECT id, tipo, priv, adultoID FROM programUsers WHERE asilo=?asilo AND user=?user AND pass=?pass");
                selectCmd.Parameters.AddWithValue("?asilo", getAsiloVersionString());
                selectCmd.Parameters.AddWithValue("?user", username);
                selectCmd.Parameters.AddWithValue("?pass", CodLicenzeUtils.getMD5(password, System.Text.Encoding.ASCII));
                InfoNidoResult execRes = database.getResult(selectCmd);
                if (execRes.dataTable.Rows.Count > 0)
                {
                    if (execRes.dataTable.Rows[0]["tipo"].ToString().CompareTo("Admin") == 0)
                    {
                        setCurrentUser(execRes.dataTable.Rows[0]["id"].ToString(), UserType.Admin, execRes.dataTable.Rows[0]["priv"].ToString(),
                            execRes.dataTable.Rows[0].IsNull("adultoID") ? null : execRes.dataTable.Rows[0]["adultoID"].ToString());
                    }
                    else
                    {
                        setCurrentUser(execRes.dataTable.Rows[0]["id"].ToString(), UserType.User, execRes.dataTable.Rows[0]["priv"].ToString(),
                            execRes.dataTable.Rows[0].IsNull("adultoID") ? null : execRes.dataTable.Rows[0]["adultoID"].ToString());
                    }
                    return true;
                }
            }
            return false;
        }

        public static void executeLogout()
        {
            setCurrentUser(null, UserType.User, null, null);
        }

        /// <summary>
        /// NotSet marks a cached flag that has not yet been read from preferences.
        /// </summary>
        public enum loginEnableState
        {
            NotSet,
            Enable,
            Disable,
        }

        /// <summary>
        /// Per-process caches of the Login_Admin and Login_Edu preferences. The getters read each
        /// one once, and the setters keep them in step.
        /// </summary>
        private static loginEnableState loginEnableAdmin = loginEnableState.NotSet;
        private static loginEnableState loginEnableEdu = loginEnableState.NotSet;

        /// <summary>
        /// Picks the flag for the running edition. An edition that is neither admin nor edu reports
        /// login as disabled, and checkPermessoCurr then grants every permission.
        /// </summary>
        public static bool getLoginEnable(InfoNidoDB database)
        {
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN
                || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN)
            {
                return getLoginEnableAdmin(database);
            }
            else if(SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU
                || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_EDU)
            {
                return getLoginEnableEdu(database);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A missing preference (null) or the text "1" counts as enabled; any other text, such as
        /// "0", disables login. Once cached, the value is not re-read for the rest of the process,
        /// so only setLoginEnableAdmin changes it.
        /// </summary>
        public static bool getLoginEnableAdmin(InfoNidoDB database)
        {
            if (loginEnableAdmin == loginEnableState.NotSet)
            {
                string e = PreferenzeUtils.getValoreText("Login_Admin", database);
                loginEnableAdmin = (e == null || e.CompareTo("1") == 0) ? loginEnableState.Enable : loginEnableState.Disable;
            }
            return loginEnableAdmin == loginEnableState.Enable;
        }

        /// <summary>
        /// Same rule and caching as getLoginEnableAdmin, applied to the Login_Edu key.
        /// </summary>
        public static bool getLoginEnableEdu(InfoNidoDB database)
        {
            if (loginEnableEdu == loginEnableState.NotSet)
            {
                string e = PreferenzeUtils.getValoreText("Login_Edu", database);
                loginEnableEdu = (e == null || e.CompareTo("1") == 0) ? loginEnableState.Enable : loginEnableState.Disable;
            }
            return loginEnableEdu == loginEnableState.Enable;
        }

        /// <summary>
        /// Writes "1" or "0" to the preference and updates the cache, so the getters agree without
        /// reading the preference again.
        /// </summary>
        public static void setLoginEnableAdmin(InfoNidoDB database, bool enable)
        {
            PreferenzeUtils.setValoreText(enable ? "1" : "0", "Login_Admin", database);
            loginEnableAdmin = enable ? loginEnableState.Enable : loginEnableState.Disable;
        }

        /// <summary>
        /// Edu counterpart of setLoginEnableAdmin, writing the Login_Edu key and its cache.
        /// </summary>
        public static void setLoginEnableEdu(InfoNidoDB database, bool enable)
        {
            PreferenzeUtils.setValoreText(enable ? "1" : "0", "Login_Edu", database);
            loginEnableEdu = enable ? loginEnableState.Enable : loginEnableState.Disable;
        }

        /// <summary>
        /// Returns full programUsers rows for this edition's asilo. Edu editions apply the same
        /// admin-or-Educatore filter as executeLogin, so the list holds the same users who can log
        /// in there.
        /// </summary>
        public static InfoNidoResult loadUsers(InfoNidoDB database)
        {
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU
                || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_EDU)
            {
                MySqlCommand selectCmd = new MySqlCommand("SELECT u.* " +
                    "FROM programUsers u LEFT OUTER JOIN adulti a " +
                    "ON u.adultoID=a.ID " +
                    "WHERE u.asilo=?asilo " +
                    "AND (u.tipo='Admin' OR (a.tipo='Educatore' " +
                    "AND (a.dipAsilo=?asilo OR a.dipAsilo='NidoMaterna')))");
                selectCmd.Parameters.AddWithValue("?asilo", getAsiloVersionString());
                return database.getResult(selectCmd);
            }
            else
            {
                MySqlCommand selectCmd = new MySqlCommand("SELECT * FROM programUsers WHERE asilo=?asilo");
                selectCmd.Parameters.AddWithValue("?asilo", getAsiloVersionString());
                return database.getResult(selectCmd);
            }
        }

        /// <summary>
        /// True when this edition's asilo has at least one user with tipo 'Admin'.
        /// </summary>
        public static bool adminExists(InfoNidoDB database)
        {
            MySqlCommand selectCmd = new MySqlCommand("SELECT id FROM programUsers WHERE asilo=?asilo AND tipo='Admin'");
            selectCmd.Parameters.AddWithValue("?asilo", getAsiloVersionString());
            InfoNidoResult selectRes = database.getResult(selectCmd);
            if (selectRes.dataTable.Rows.Count > 0) return true;
            return false;
        }

        public enum NewUserRet
        {
            Ok,
            UserPresent,
            Error
        }

        /// <summary>
        /// If the name already exists for this asilo, returns UserPresent and writes nothing.
        /// Otherwise inserts an Admin with privilege "*" and the given linked adult, returning
        /// Error if the insert fails.
        /// </summary>
        public static NewUserRet newUserAdmin(InfoNidoDB database, string username, string password, string adultoID)
        {
            MySqlCommand selectCmd = new MySqlCommand("SELECT id FROM programUsers WHERE asilo=?asilo AND user LIKE ?user");
            selectCmd.Parameters.AddWithValue("?asilo", getAsiloVersionString());
            selectCmd.Parameters.AddWithValue("?user", username);
            InfoNidoResult selectRes = database.getResult(selectCmd);
            if (selectRes.dataTable.Rows.Count > 0) return NewUserRet.UserPresent;

            // Positional insert of seven values in the table's column order, with null passed for
            // the first column.
            MySqlCommand insertCmd = new MySqlCommand("INSERT INTO programUsers VALUES(null, ?asilo, ?tipo, ?user, ?pass, ?priv, ?adultoID)");
            insertCmd.Parameters.AddWithValue("?asilo", getAsiloVersionString());
            insertCmd.Parameters.AddWithValue("?tipo", "Admin");
            insertCmd.Parameters.AddWithValue("?user", username.ToLower());
            insertCmd.Parameters.AddWithValue("?pass", CodLicenzeUtils.getMD5(password, System.Text.Encoding.ASCII));
            // "*" is the all-permissions admin part, the same value permessiTreeToStr produces
            // when every admin node is checked. No "%%%" edu part is stored.
            insertCmd.Parameters.AddWithValue("?priv", "*");
            insertCmd.Parameters.AddWithValue("?adultoID", adultoID);
            if (!database.insert(insertCmd))
            {
                return NewUserRet.Error;
            }
            return NewUserRet.Ok;
        }

        /// <summary>
        /// Labels indexed by (int)PermessiAdmin, so both arrays must keep 30 entries in enum order.
        /// They differ only at index 12: "Gruppi" here and "Sezioni" in permessiMAText.
        /// </summary>
        public static string[] permessiNAText = { "Wizard", "Bimbi", "Adulti", "Pediatri", "Clienti/Fornitori", "Contratti", "Moduli", "Servizi", "Documenti fiscali", "Pagamenti", "Ricariche", "Prima nota", "Gruppi", "Cucina", "Presenze dipendenti", "Presenze bambini", "Personalizzazione stampe", "SMS", "Email", "Web", "Notifiche", "Stampa", "Esporta", "Backup database di sistema", "Restore e svuotamento database di sistema", "Gestione flussi disposizioni", "Gestione tag RFID", "Opzioni", "Gestione sedi", "Gestione ragioni sociali" };
        public static string[] permessiMAText = { "Wizard", "Bimbi", "Adulti", "Pediatri", "Clienti/Fornitori", "Contratti", "Moduli", "Servizi", "Documenti fiscali", "Pagamenti", "Ricariche", "Prima nota", "Sezioni", "Cucina", "Presenze dipendenti", "Presenze bambini", "Personalizzazione stampe", "SMS", "Email", "Web", "Notifiche", "Stampa", "Esporta", "Backup database di sistema", "Restore e svuotamento database di sistema", "Gestione flussi disposizioni", "Gestione tag RFID", "Opzioni", "Gestione sedi", "Gestione ragioni sociali" };
        /// <summary>
        /// Edu labels indexed by (int)PermessiEdu.
        /// </summary>
        public static string[] permessiNEText = { "Accesso" };
        public static string[] permessiMEText = { "Accesso" };

        /// <summary>
        /// Rebuilds the permission editor tree from scratch. The "Admin" root gets one child per
        /// PermessiAdmin value, keyed by its enum name, and the first sixteen of those get
        /// PermessiAdminSec children. The "Edu" root gets the PermessiEdu nodes. These keys are the
        /// names permessiTreeToStr writes and loadPermessiTree matches.
        /// </summary>
        public static TreeNodeCollection getPermessiTree(TreeNodeCollection tree)
        {
            tree.Clear();

            HiddenCheckBoxTreeNode adminNode = new HiddenCheckBoxTreeNode((SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "InfoNido Admin" : "InfoMaterna Admin"));
            // "Admin" is the key that loadPermessiTree and permessiTreeToStr look up. Those
            // methods scan only its descendants, so the root itself never appears in a privilege
            // string.
            adminNode.Name = "Admin";
            tree.Add(adminNode);
            TreeNodeCollection nodesAdmin = adminNode.Nodes;

            foreach (PermessiAdmin p in Enum.GetValues(typeof(PermessiAdmin)))
            {
                // Children are added only for the two admin editions, with labels taken from the
                // edition's text array.
                if(SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                {
                    nodesAdmin.Add(p.ToString(), permessiNAText[(int)p]);
                }
                else if(SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN)
                {
                    nodesAdmin.Add(p.ToString(), permessiMAText[(int)p]);
                }
            }

            // Sub-nodes are found by the parent's enum name, so they must be added after the loop
            // above has created the parents.
            nodesAdmin[PermessiAdmin.Wizard.ToString()].Nodes.Add(PermessiAdminSec.WizardIscrizioneBimbo.ToString(), "Iscrivi nuovo bambino");
            nodesAdmin[PermessiAdmin.Wizard.ToString()].Nodes.Add(PermessiAdminSec.WizardVerificaIscrizioneBimbo.ToString(), "Verifica iscrizione");
            nodesAdmin[PermessiAdmin.Bimbi.ToString()].Nodes.Add(PermessiAdminSec.BimbiS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Adulti.ToString()].Nodes.Add(PermessiAdminSec.AdultiS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Pediatri.ToString()].Nodes.Add(PermessiAdminSec.PediatriS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.ClientiFornitori.ToString()].Nodes.Add(PermessiAdminSec.ClientiFornitoriS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Contratti.ToString()].Nodes.Add(PermessiAdminSec.ContrattiS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Moduli.ToString()].Nodes.Add(PermessiAdminSec.ModuliS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Servizi.ToString()].Nodes.Add(PermessiAdminSec.ServiziS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.DocFiscali.ToString()].Nodes.Add(PermessiAdminSec.DocFiscaliS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Pagamenti.ToString()].Nodes.Add(PermessiAdminSec.PagamentiS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Ricariche.ToString()].Nodes.Add(PermessiAdminSec.RicaricheS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.PrimaNota.ToString()].Nodes.Add(PermessiAdminSec.PrimaNotaS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Sezioni.ToString()].Nodes.Add(PermessiAdminSec.SezioniS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.Cucina.ToString()].Nodes.Add(PermessiAdminSec.CucinaS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.PresDip.ToString()].Nodes.Add(PermessiAdminSec.PresDipS.ToString(), "Salvataggio modifiche");
            nodesAdmin[PermessiAdmin.PresBimbi.ToString()].Nodes.Add(PermessiAdminSec.PresBimbiS.ToString(), "Salvataggio modifiche");


            HiddenCheckBoxTreeNode eduNode = new HiddenCheckBoxTreeNode((SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN ? "InfoNido Edu" : "InfoMaterna Edu"));
            eduNode.Name = "Edu";
            tree.Add(eduNode);
            TreeNodeCollection nodesEdu = eduNode.Nodes;

            // The edu section follows the same pattern and edition test as the admin loop.
            foreach (PermessiEdu p in Enum.GetValues(typeof(PermessiEdu)))
            {
                if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                {
                    nodesEdu.Add(p.ToString(), permessiNEText[(int)p]);
                }
                else if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN)
                {
                    nodesEdu.Add(p.ToString(), permessiMEText[(int)p]);
                }
            }

            return tree;
        }

        /// <summary>
        /// Applies a stored privilege string to a tree built by getPermessiTree. The part before
        /// "%%%" drives the nodes under "Admin", and the part after it drives the nodes under
        /// "Edu". A part equal to "*" checks and expands all of its nodes. Any other part first
        /// unchecks every node, then checks each node whose Name equals a "$$$" token and expands
        /// that node's ancestors. Example: "Bimbi$$$BimbiS$$$%%%*" checks Bimbi and BimbiS plus
        /// every Edu node.
        /// </summary>
        public static TreeNodeCollection loadPermessiTree(TreeNodeCollection tree, string perm)
        {
            const string SEP0 = "%%%";
            const string SEP = "$$$";

            // Split always returns at least one element, so the admin part is always applied. A
            // string without "%%%", such as the "*" stored by newUserAdmin, leaves the Edu nodes
            // as they were.
            string[] parts = perm.Split(new string[] { SEP0 }, StringSplitOptions.None);
            if (parts.Length > 0)
            {
                System.Collections.ArrayList nodes = scanNodes(new System.Collections.ArrayList(), tree["Admin"].Nodes);
                string adminString = parts[0];

                foreach (TreeNode node in nodes)
                {
                    // Collapsing every node first means that only ancestors of checked nodes end
                    // up expanded (or all nodes, for "*").
                    node.Collapse();
                    
                    if (adminString.CompareTo("*") == 0)
                    {
                        node.Checked = true;
                        node.Expand();
                    }
                    else
                    {
                        node.Checked = false;
                    }
                }

                if (adminString.CompareTo("*") != 0)
                {
                    // RemoveEmptyEntries drops the empty piece left after the trailing "$$$".
                    // Tokens that match no node are ignored.
                    string[] parts1 = adminString.Split(new string[] { SEP }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in parts1)
                    {
                        foreach (TreeNode node in nodes)
                        {
                            if (node.Name.CompareTo(s) == 0)
                            {
                                node.Checked = true;
                                for (TreeNode p = node.Parent; p != null; p = p.Parent)
                                {
                                    p.Expand();
                                }
                            }
                        }
                    }
                }
            }

            if (parts.Length > 1)
            {
                System.Collections.ArrayList nodes = scanNodes(new System.Collections.ArrayList(), tree["Edu"].Nodes);
                string eduString = parts[1];

                foreach (TreeNode node in nodes)
                {
                    node.Collapse();

                    if (eduString.CompareTo("*") == 0)
                    {
                        node.Checked = true;
                        node.Expand();
                    }
                    else
                    {
                        node.Checked = false;
                    }
                }

                if (eduString.CompareTo("*") != 0)
                {
                    string[] parts1 = eduString.Split(new string[] { SEP }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in parts1)
                    {
                        foreach (TreeNode node in nodes)
                        {
                            if (node.Name.CompareTo(s) == 0)
                            {
                                node.Checked = true;
                                for (TreeNode p = node.Parent; p != null; p = p.Parent)
                                {
                                    p.Expand();
                                }
                            }
                        }
                    }
                }
            }

            return tree;
        }

        /// <summary>
        /// Inverse of loadPermessiTree. Each section lists the Names of its checked nodes, each
        /// followed by "$$$", and becomes "*" when every node is checked or the section has no
        /// nodes. The sections are joined as admin + "%%%" + edu. Example: only Bimbi and BimbiS
        /// checked under Admin and Accesso checked under Edu gives "Bimbi$$$BimbiS$$$%%%*".
        /// </summary>
        public static string permessiTreeToStr(TreeNodeCollection tree)
        {
            const string SEP0 = "%%%";
            const string SEP = "$$$";

            string adminString = "";
            {
                System.Collections.ArrayList nodes = scanNodes(new System.Collections.ArrayList(), tree["Admin"].Nodes);
                bool admin = true;
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                    {
                        adminString += node.Name + SEP;
                    }
                    else
                    {
                        admin = false;
                    }
                }
                if (admin) adminString = "*";
            }

            string eduString = "";
            {
                System.Collections.ArrayList nodes = scanNodes(new System.Collections.ArrayList(), tree["Edu"].Nodes);
                bool edu = true;
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                    {
                        eduString += node.Name + SEP;
                    }
                    else
                    {
                        edu = false;
                    }
                }
                if (edu) eduString = "*";
            }

            // When neither section has a checked node, the result is "" rather than "%%%".
            return (adminString.Length == 0 && eduString.Length == 0) ? "" : adminString + SEP0 + eduString;
        }

        /// <summary>
        /// Answers whether the session may use one permission. It returns true when login is
        /// disabled for this edition, false when nobody is logged in, and true for admins.
        /// Otherwise it takes the admin part of currentPriv in admin editions or the edu part in
        /// edu editions. If that part is "*" it grants everything; otherwise it looks for a token
        /// equal to permesso.ToString(). Only the name is compared, so any enum works:
        /// PermessiAdminSec.BimbiS matches the token "BimbiS".
        /// </summary>
        public static bool checkPermessoCurr(InfoNidoDB database, Enum permesso)
        {
            if(!getLoginEnable(database)) return true;
            if(currentId == null) return false;
            if(checkCurrAdmin()) return true;

            // Admin editions always get parts[0]. Edu editions need a "%%%" in the string to find
            // their part.
            string[] parts = currentPriv.Split(new string[] { "%%%" }, StringSplitOptions.None);
            string parts1 = "";
            if((SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN
                || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN)
                && parts.Length > 0)
            {
                parts1 = parts[0];
            }
            else if((SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU
                || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_EDU)
                && parts.Length > 1)
            {
                parts1 = parts[1];
            }
            else
            {
                // Reached when an edu edition's privilege string has no part after "%%%"; the
                // other editions have already returned above.
                return false;
            }

            string[] parts2 = parts1.Split(new string[] { "$$$" }, StringSplitOptions.RemoveEmptyEntries);
            if (parts1.CompareTo("*") == 0 || checkCurrAdmin()) return true;
            foreach (string s in parts2)
            {
                if(s.CompareTo(permesso.ToString()) == 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Pre-order, depth-first flattening: each node is appended before its children into the
        /// list passed in, which is also returned. Callers pass a root's Nodes, so the root itself
        /// is excluded. For the admin tree the order starts Wizard, WizardIscrizioneBimbo,
        /// WizardVerificaIscrizioneBimbo, Bimbi, BimbiS.
        /// </summary>
        public static System.Collections.ArrayList scanNodes(System.Collections.ArrayList list, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                list.Add(node);
                if (node.Nodes.Count > 0)
                {
                    scanNodes(list, node.Nodes);
                }
            }
            return list;
        }
    }
}
