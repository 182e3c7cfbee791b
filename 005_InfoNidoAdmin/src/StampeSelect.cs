/*
 * Lists print templates read from the stampe table, grouped by category, and lets the user check
 * them. The checked items are then either rendered to PDF and shown in a Stampe MDI child, or,
 * after setInvioMail, attached to a message in an Email_form. Callers set the database and MDI
 * parent first, then add groups through the addCategoria methods. Each ListViewItem stores its
 * template body, print parameter, attributes and single/multiple flag in named sub-item Tags. The
 * click handlers read those Tags back and use the group key to choose the Stamp type.
 */
using System;
using System.Data;
using System.Windows.Forms;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public partial class StampeSelect : Form
    {
        /// <summary>
        /// Runs the template queries and is passed on to each ParserRtf and to any Email_form
        /// created here. setDatabase must be called before any addCategoria method, since they all
        /// use it.
        /// </summary>
        private InfoNido.InfoNidoDB database;
        /// <summary>
        /// MDI parent whose children are searched for an open Stampe or Email_form. viewStampa
        /// casts it to the MainForm type to place new windows, so the form given to setMdiParent
        /// must be of that type.
        /// </summary>
        private Form MainForm;

        /// <summary>
        /// Caption for every message box. It stays "Selezione stampe" even after setInvioMail
        /// changes the window title.
        /// </summary>
        private string titoloForm = "Selezione stampe";

        /// <summary>
        /// Set only by setInvioMail. It changes the header text of groups added by the two Multiple
        /// methods, so setInvioMail has to be called before them.
        /// </summary>
        private bool invioMail;

        public StampeSelect()
        {
            InitializeComponent();

            // Tooltips go to the print and cancel buttons only; selezionaButton, shown in mail
            // mode, gets none.
            ToolTip toolTip = new ToolTip();
            toolTip.IsBalloon = false;
            toolTip.ToolTipIcon = ToolTipIcon.None;
            toolTip.SetToolTip(this.stampButton, "Stampa i documenti selezionati");
            toolTip.SetToolTip(this.backButton, "Annulla");
        }

        public void setDatabase(InfoNido.InfoNidoDB db)
        {
            this.database = db;
        }

        public void setMdiParent(Form _MdiParent)
        {
            this.MainForm = _MdiParent;
        }

        /// <summary>
        /// Switches the dialog to mail mode. stampButton, which renders PDFs, is hidden and
        /// selezionaButton, hidden by the designer, is shown, so a confirm click leads to
        /// preparaMail instead of viewStampa.
        /// </summary>
        public void setInvioMail()
        {
            this.invioMail = true;
            this.Text = "Invia Email";
            this.stampButton.Visible = false;
            this.selezionaButton.Visible = true;
        }

        /// <summary>
        /// Adds one group of single-record templates. If the running version is neither a Nido nor
        /// a Materna edition, the method returns before querying and adds no group and no items.
        /// Hidden templates (attributi 'Nascosto') are left out. Each item's multiple flag is
        /// "False", so stampButton_Click passes param to getPdf as a single object.
        /// </summary>
        public void addCategoria(string categoria, object param)
        {
            MySql.Data.MySqlClient.MySqlCommand command;
            InfoNido.InfoNidoResult result;
            string asilo;

            /* Definisco l'asilo */
            int version = InfoNido.SoftwareUtils.checkVersion();
            // "Nido" for the InfoNido editions and "Materna" for the InfoMaterna ones; the value
            // filters the asilo column of stampe.
            if (version == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || version == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || version == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
            {
                asilo = "Nido";
            }
            else if (version == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || version == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || version == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                asilo = "Materna";
            }
            else return;

            // Category and asilo are bound as ?-named parameters rather than joined into the SQL
            // text; only the sede join and condition fragments come from SediUtils.
            command = new MySql.Data.MySqlClient.MySqlCommand(
                "SELECT DISTINCT stampe.* FROM stampe " + 
                InfoNido.SediUtils.queryJoin(InfoNido.SediBoxUtils.TipoTabella.Stampe, "stampe.ID") +
                "WHERE " + InfoNido.SediUtils.queryCondition(false, true) + " categoria=?categoria AND asilo=?asilo AND attributi!='Nascosto'");
            command.Parameters.AddWithValue("?categoria", categoria);
            command.Parameters.AddWithValue("?asilo", asilo);

            result = this.database.getResult(command);

            // Database category codes become the display strings used as both group key and
            // header. The two click handlers switch on these strings, so a renamed category here
            // needs the same string there. Example: "DocFiscali" becomes group "Documenti
            // fiscali", which maps to Stamp.DocFiscale.
            if (categoria.CompareTo("DocFiscali") == 0) categoria = "Documenti fiscali";
            if (categoria.CompareTo("PrimaNota") == 0) categoria = "Prima nota";

            if (categoria.CompareTo("PresDipendenti") == 0) categoria = "Presenze dipendenti";
            if (categoria.CompareTo("PresBambini") == 0) categoria = "Presenze bambini";

            // Groups.Add(key, header) stores the string as the group Name, which the click
            // handlers later read through item.Group.Name.
            ListViewGroup group = this.listView.Groups.Add(categoria, categoria);

            foreach (System.Data.DataRow row in result.dataTable.Rows)
            {
                ListViewItem item;
                // Templates whose predefinita column is "1" are pre-checked and get "
                // (Predefinita)" appended. That suffixed text later becomes the print title and
                // the attachment name.
                if (row["predefinita"].ToString().CompareTo("1") == 0)
                {
                    item = this.listView.Items.Add(row["nome"].ToString() + " (Predefinita)");
                    item.Checked = true;
                }
                else
                {
                    item = this.listView.Items.Add(row["nome"].ToString());
                }
                item.Group = group;
                // Sub-item 1 fills the "Tipo" column. The named sub-items after it lie beyond the
                // two columns and only hold Tags, read by name later: rtf is the template body,
                // param the record(s) to print, attributi the attributes, and multiple is "False"
                // or "True" as a string.
                item.SubItems.Add(row["tipo"].ToString());
                item.SubItems.Add("rtf").Name = "rtf";
                item.SubItems["rtf"].Tag = row["rtf"];
                // item.Tag keeps the caller's param even where the param sub-item holds something
                // else, as in addCategoriaTipo.
                item.Tag = param;
                item.SubItems.Add("param").Name = "param";
                item.SubItems["param"].Tag = param;
                item.SubItems.Add("attributi").Name = "attributi";
                item.SubItems["attributi"].Tag = row["attributi"];
                item.SubItems.Add("multiple").Name = "multiple";
                item.SubItems["multiple"].Tag = "False";
            }
        }

        /// <summary>
        /// Same as addCategoria but also filters on the template's tipo column, with one special
        /// case for list templates.
        /// </summary>
        public void addCategoriaTipo(string categoria, string tipo, object param)
        {
            MySql.Data.MySqlClient.MySqlCommand command;
            InfoNido.InfoNidoResult result;
            string asilo;

            /* Definisco l'asilo */
            int version = InfoNido.SoftwareUtils.checkVersion();
            if (version == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || version == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || version == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
            {
                asilo = "Nido";
            }
            else if (version == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || version == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || version == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                asilo = "Materna";
            }
            else return;

            command = new MySql.Data.MySqlClient.MySqlCommand(
                "SELECT DISTINCT stampe.* FROM stampe " +
                InfoNido.SediUtils.queryJoin(InfoNido.SediBoxUtils.TipoTabella.Stampe, "stampe.ID") +
                "WHERE " + InfoNido.SediUtils.queryCondition(false, true) + " categoria=?categoria AND tipo=?tipo AND asilo=?asilo AND attributi!='Nascosto'");
            command.Parameters.AddWithValue("?categoria", categoria);
            command.Parameters.AddWithValue("?tipo", tipo);
            command.Parameters.AddWithValue("?asilo", asilo);

            result = this.database.getResult(command);

            if (categoria.CompareTo("DocFiscali") == 0) categoria = "Documenti fiscali";
            if (categoria.CompareTo("PrimaNota") == 0) categoria = "Prima nota";

            if (categoria.CompareTo("PresDipendenti") == 0) categoria = "Presenze dipendenti";
            if (categoria.CompareTo("PresBambini") == 0) categoria = "Presenze bambini";

            ListViewGroup group;

            // Type "Elenco" goes into a group keyed "ElencoBambini" whatever the category.
            // stampButton_Click maps that key to Stamp.ElencoBambini, while selezionaButton_Click
            // has no case for it.
            if (tipo.CompareTo("Elenco") == 0) group = this.listView.Groups.Add("ElencoBambini", "Elenchi bambini");
            else group = this.listView.Groups.Add(categoria, categoria);

            foreach (System.Data.DataRow row in result.dataTable.Rows)
            {
                ListViewItem item;
                if (row["predefinita"].ToString().CompareTo("1") == 0)
                {
                    item = this.listView.Items.Add(row["nome"].ToString() + " (Predefinita)");
                    item.Checked = true;
                }
                else
                {
                    item = this.listView.Items.Add(row["nome"].ToString());
                }
                item.Group = group;
                item.SubItems.Add(row["tipo"].ToString());
                item.SubItems.Add("rtf").Name = "rtf";
                item.SubItems["rtf"].Tag = row["rtf"];
                item.Tag = param;
                item.SubItems.Add("param").Name = "param";
                // For list templates the print parameter is built per row from asilo and the row's
                // elencoXML, so the parser does not receive the caller's param.
                if (tipo.CompareTo("Elenco") == 0)
                {
                    item.SubItems["param"].Tag = new InfoAsiloStamp.ElencoBambiniParam(asilo, row["elencoXML"].ToString());
                }
                else
                {
                    item.SubItems["param"].Tag = param;
                }
                item.SubItems.Add("attributi").Name = "attributi";
                item.SubItems["attributi"].Tag = row["attributi"];
                item.SubItems.Add("multiple").Name = "multiple";
                item.SubItems["multiple"].Tag = "False";
            }
        }

        /// <summary>
        /// Adds templates that print several records at once. Both click handlers read param back
        /// as object[], so callers must pass an array or the cast fails on click. Unlike the single
        /// variants, this query does not exclude 'Nascosto' templates.
        /// </summary>
        public void addCategoriaMultiple(string categoria, object param)
        {
            MySql.Data.MySqlClient.MySqlCommand command;
            InfoNido.InfoNidoResult result;
            string asilo;

            /* Definisco l'asilo */
            int version = InfoNido.SoftwareUtils.checkVersion();
            if (version == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || version == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || version == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
            {
                asilo = "Nido";
            }
            else if (version == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || version == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || version == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                asilo = "Materna";
            }
            else return;

            command = new MySql.Data.MySqlClient.MySqlCommand(
                "SELECT DISTINCT stampe.* FROM stampe " +
                InfoNido.SediUtils.queryJoin(InfoNido.SediBoxUtils.TipoTabella.Stampe, "stampe.ID") +
                "WHERE " + InfoNido.SediUtils.queryCondition(false, true) + " categoria=?categoria AND asilo=?asilo");
            command.Parameters.AddWithValue("?categoria", categoria);
            command.Parameters.AddWithValue("?asilo", asilo);

            result = this.database.getResult(command);

            if (categoria.CompareTo("DocFiscali") == 0) categoria = "Documenti fiscali";
            if (categoria.CompareTo("PrimaNota") == 0) categoria = "Prima nota";

            if (categoria.CompareTo("PresDipendenti") == 0) categoria = "Presenze dipendenti";
            if (categoria.CompareTo("PresBambini") == 0) categoria = "Presenze bambini";

            // The key stays the plain category so the type switches still match; only the header
            // carries the suffix. For example, key "Bambini" gets header "Bambini (Stampe
            // cumulative)", or "Bambini (Invio multiplo)" in mail mode.
            ListViewGroup group;
            if(this.invioMail)
                group = this.listView.Groups.Add(categoria, categoria + " (Invio multiplo)");
            else
                group = this.listView.Groups.Add(categoria, categoria + " (Stampe cumulative)");

            foreach (System.Data.DataRow row in result.dataTable.Rows)
            {
                ListViewItem item;
                if (row["predefinita"].ToString().CompareTo("1") == 0)
                {
                    item = this.listView.Items.Add(row["nome"].ToString() + " (Predefinita)");
                    item.Checked = true;
                }
                else
                {
                    item = this.listView.Items.Add(row["nome"].ToString());
                }
                item.Group = group;
                item.SubItems.Add(row["tipo"].ToString());
                item.SubItems.Add("rtf").Name = "rtf";
                item.SubItems["rtf"].Tag = row["rtf"];
                item.Tag = param;
                item.SubItems.Add("param").Name = "param";
                item.SubItems["param"].Tag = param;
                item.SubItems.Add("attributi").Name = "attributi";
                item.SubItems["attributi"].Tag = row["attributi"];
                item.SubItems.Add("multiple").Name = "multiple";
                // "True" sends the param array to getMultiplePdf in stampButton_Click and makes
                // selezionaButton_Click use the array as the recipient list.
                item.SubItems["multiple"].Tag = "True";
            }
        }

        /// <summary>
        /// Combines the tipo filter of addCategoriaTipo with the array param and grouping of
        /// addCategoriaMultiple. There is no "Elenco" special case here, and hidden templates are
        /// not excluded.
        /// </summary>
        public void addCategoriaTipoMultiple(string categoria, string tipo, object param)
        {
            MySql.Data.MySqlClient.MySqlCommand command;
            InfoNido.InfoNidoResult result;
            string asilo;

            /* Definisco l'asilo */
            int version = InfoNido.SoftwareUtils.checkVersion();
            if (version == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || version == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || version == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
            {
                asilo = "Nido";
            }
            else if (version == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || version == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || version == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                asilo = "Materna";
            }
            else return;

            command = new MySql.Data.MySqlClient.MySqlCommand(
                "SELECT DISTINCT stampe.* FROM stampe " +
                InfoNido.SediUtils.queryJoin(InfoNido.SediBoxUtils.TipoTabella.Stampe, "stampe.ID") +
                "WHERE " + InfoNido.SediUtils.queryCondition(false, true) + " categoria=?categoria AND tipo=?tipo AND asilo=?asilo");
            command.Parameters.AddWithValue("?categoria", categoria);
            command.Parameters.AddWithValue("?tipo", tipo);
            command.Parameters.AddWithValue("?asilo", asilo);

            result = this.database.getResult(command);

            if (categoria.CompareTo("DocFiscali") == 0) categoria = "Documenti fiscali";
            if (categoria.CompareTo("PrimaNota") == 0) categoria = "Prima nota";

            if (categoria.CompareTo("PresDipendenti") == 0) categoria = "Presenze dipendenti";
            if (categoria.CompareTo("PresBambini") == 0) categoria = "Presenze bambini";

            ListViewGroup group;
            if(this.invioMail)
                group = this.listView.Groups.Add(categoria, categoria + " (Invio multiplo)");
            else
                group = this.listView.Groups.Add(categoria, categoria + " (Stampe cumulative)");

            foreach (System.Data.DataRow row in result.dataTable.Rows)
            {
                ListViewItem item;
                if (row["predefinita"].ToString().CompareTo("1") == 0)
                {
                    item = this.listView.Items.Add(row["nome"].ToString() + " (Predefinita)");
                    item.Checked = true;
                }
                else
                {
                    item = this.listView.Items.Add(row["nome"].ToString());
                }
                item.Group = group;
                item.SubItems.Add(row["tipo"].ToString());
                item.SubItems.Add("rtf").Name = "rtf";
                item.SubItems["rtf"].Tag = row["rtf"];
                item.Tag = param;
                item.SubItems.Add("param").Name = "param";
                item.SubItems["param"].Tag = param;
                item.SubItems.Add("attributi").Name = "attributi";
                item.SubItems["attributi"].Tag = row["attributi"];
                item.SubItems.Add("multiple").Name = "multiple";
                item.SubItems["multiple"].Tag = "True";
            }
        }

        /// <summary>
        /// Shows a generated file in the Stampe viewer. Every open Stampe child found is restored,
        /// activated and told to open the file. Only if none exists is a new MDI child created, at
        /// the position GetNewChildLocation returns.
        /// </summary>
        private void viewStampa(string title, string stampa)
        {
            bool trovato = false;
            Form[] MdiChildren = this.MainForm.MdiChildren;
            foreach (Form FormaLista in MdiChildren)
            {
                if (FormaLista is InfoAsiloComponents.Stampe)
                {
                    FormaLista.WindowState = FormWindowState.Normal;
                    FormaLista.Activate();
                    InfoAsiloComponents.Stampe presenti = (InfoAsiloComponents.Stampe)FormaLista;
                    presenti.openFile(stampa, title);
                    trovato = true;
                }
            }

            if (!trovato)
            {
                InfoAsiloComponents.Stampe nuovo = new InfoAsiloComponents.Stampe();
                nuovo.MdiParent = this.MainForm;
                nuovo.StartPosition = FormStartPosition.Manual;
                nuovo.Location = ((MainForm)MainForm).GetNewChildLocation();
                nuovo.openFile(stampa, title);
                nuovo.Show();
            }
        }

        /// <summary>
        /// Opens the mail editor prefilled with the chosen templates as attachments and one
        /// recipient per element of param. tipoStampa decides how each element is cast, which ID
        /// field names the recipient and which addDest method adds it.
        /// </summary>
        private void preparaMail(InfoAsiloStamp.Stamp tipoStampa, object[] param, InfoNido.stampaAllegata[] stampeAllegate)
        {
            // Refresh makes the wait window paint before the blocking work below; it is closed on
            // both branches.
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();

            /* cerco se la form è aperta e la riporto allo stato normale */
            Email_form emailForm = null;
            // The first Email_form child found is reused and restored. Otherwise a new one is
            // created and given the database, and it is shown only at the end.
            Form[] MdiChildren = this.MainForm.MdiChildren;
            foreach (Form FormaLista in MdiChildren)
            {
                if (FormaLista is Email_form)
                {
                    emailForm = (Email_form)FormaLista;
                    FormaLista.WindowState = FormWindowState.Normal;
                    break;
                }
            }
            if (emailForm == null)
            {
                emailForm = new Email_form();
                emailForm.MdiParent = this.MainForm;
                emailForm.setDatabase(this.database);
            }

            // While the editor is in edit state, its current message is left alone: the user is
            // told, the form is brought forward, and nothing is added.
            if (emailForm.Edit_State)
            {
                attesa.Close();
                MessageBox.Show(Properties.Resources.stampeInvioEmailGiaAperta, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                emailForm.Show();
                emailForm.Activate();
            }
            else
            {
                // The form is reset to a new message and moved to the message page before
                // attachments and recipients are added, so they land in the fresh message.
                emailForm.formControl(Email_form.Form_State.STATE_NEW, null);
                emailForm.goToMessaggio();

                emailForm.addStampeAllegate(stampeAllegate);

                string listaError = "";
                string error;
                foreach (object par in param)
                {
                    error = null;
                    // Each recipient is paired with a paramStampaAllegata of the same type and
                    // element, so its attachment can be generated for that recipient. Pagamenti,
                    // Ricariche and PresBambini address a child through bimboID, and
                    // FoglioPresenze addresses an adult. Any other type, such as Nessuna, adds
                    // nothing and reports no error.
                    switch (tipoStampa)
                    {
                        case InfoAsiloStamp.Stamp.Adulto:
                            error = emailForm.addDestAdulto(((InfoAsiloStamp.AdultoParam)par).adultoID,
                                new InfoNido.paramStampaAllegata(tipoStampa, par));
                            break;

                        case InfoAsiloStamp.Stamp.Bambino:
                            error = emailForm.addDestBimbo(((InfoAsiloStamp.BambinoParam)par).bambinoID,
                                new InfoNido.paramStampaAllegata(tipoStampa, par));
                            break;

                        case InfoAsiloStamp.Stamp.Contratto:
                            error = emailForm.addDestContratto(((InfoAsiloStamp.ContrattoParam)par).contrattoID,
                                new InfoNido.paramStampaAllegata(tipoStampa, par));
                            break;

                        case InfoAsiloStamp.Stamp.DocFiscale:
                            error = emailForm.addDestDocFiscale(((InfoAsiloStamp.DocFiscaleParam)par).docID,
                                new InfoNido.paramStampaAllegata(tipoStampa, par));
                            break;

                        case InfoAsiloStamp.Stamp.Pagamenti:
                            error = emailForm.addDestBimbo(((InfoAsiloStamp.PagamentiParam)par).bimboID,
                                new InfoNido.paramStampaAllegata(tipoStampa, par));
                            break;

                        case InfoAsiloStamp.Stamp.Ricariche:
                            error = emailForm.addDestBimbo(((InfoAsiloStamp.RicaricheParam)par).bimboID,
                                new InfoNido.paramStampaAllegata(tipoStampa, par));
                            break;

                        case InfoAsiloStamp.Stamp.FoglioPresenze:
                            error = emailForm.addDestAdulto(((InfoAsiloStamp.FoglioPresDipParam)par).adultoID,
                                new InfoNido.paramStampaAllegata(tipoStampa, par));
                            break;

                        case InfoAsiloStamp.Stamp.PresBambini:
                            error = emailForm.addDestBimbo(((InfoAsiloStamp.PresBambiniParam)par).bimboID,
                                new InfoNido.paramStampaAllegata(tipoStampa, par));
                            break;
                    }
                    if (error != null)
                    {
                        // Caps the listed errors. Each entry starts with "\r\n", so splitting on
                        // "\n" gives one piece more than the entries added: after k errors the
                        // count is k+1. Errors are added while the count is below 15, so the first
                        // 14 appear. At the 15th error the count is 15, so " [...]" is appended
                        // instead; the count then becomes 16 and later errors are dropped.
                        if (listaError.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15)
                            listaError = listaError + "\r\n" + "- " + error;
                        else if (listaError.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15)
                            listaError += "\r\n" + " [...]";
                    }
                }
                if (listaError.Length > 0)
                {
                    // The collected lines, each starting with a line break, replace the "###"
                    // marker in the resource text.
                    MessageBox.Show(Properties.Resources.stampeInvioEmailError.Replace("###", listaError), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                emailForm.Show();
                emailForm.Activate();
                attesa.Close();
            }
        }

        /* EVENTI **********************************/

        private void stampButton_Click(object sender, EventArgs e)
        {
            // Renders each checked template. The group key picks the Stamp type, ParserRtf builds
            // a PDF from the rtf body and attributi, and each result opens in the viewer. The
            // dialog closes at the end whatever happened.
            string title = "";
            string pdf = "";
            InfoAsiloStamp.Stamp tipo = InfoAsiloStamp.Stamp.Nessuna;

            if (this.listView.CheckedItems.Count == 0)
            {
                MessageBox.Show(Properties.Resources.stampeSelectNessunaStampaSelezionata, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();

            bool errore = false;
            foreach (ListViewItem item in listView.CheckedItems)
            {
                // The group key, not the header, decides the type. Keys with no case, such as an
                // unlisted category, give Nessuna, and that item is skipped with no message.
                switch (item.Group.Name)
                {
                    case "Adulti": tipo = InfoAsiloStamp.Stamp.Adulto; break;
                    case "Bambini": tipo = InfoAsiloStamp.Stamp.Bambino; break;
                    case "ElencoBambini": tipo = InfoAsiloStamp.Stamp.ElencoBambini; break;
                    case "Contratti": tipo = InfoAsiloStamp.Stamp.Contratto; break;
                    case "Documenti fiscali": tipo = InfoAsiloStamp.Stamp.DocFiscale; break;
                    case "Pagamenti": tipo = InfoAsiloStamp.Stamp.Pagamenti; break;
                    case "Ricariche": tipo = InfoAsiloStamp.Stamp.Ricariche; break;
                    case "Prima nota": tipo = InfoAsiloStamp.Stamp.PrimaNota; break;
                    case "Sezioni": tipo = InfoAsiloStamp.Stamp.Sezione; break;
                    case "Cucina": tipo = InfoAsiloStamp.Stamp.Menu; break;
                    case "Presenze dipendenti": tipo = InfoAsiloStamp.Stamp.FoglioPresenze; break;
                    case "Presenze bambini": tipo = InfoAsiloStamp.Stamp.PresBambini; break;
                    default: tipo = InfoAsiloStamp.Stamp.Nessuna; break;
                }
                if (tipo != InfoAsiloStamp.Stamp.Nessuna)
                {
                    title = item.Text;

                    InfoAsiloStamp.ParserRtf parser = new InfoAsiloStamp.ParserRtf(
                        tipo, (string)item.SubItems["rtf"].Tag, (string)item.SubItems["attributi"].Tag, database);

                    // A parser that fails to build only sets errore; one message covering all such
                    // items follows after the wait window closes.
                    if (parser.parserCreated)
                    {
                        // "False" passes the param Tag as one object; any other value casts it to
                        // object[] for getMultiplePdf.
                        if(((string)item.SubItems["multiple"].Tag).CompareTo("False") == 0)
                        {
                            pdf = parser.getPdf(item.SubItems["param"].Tag);
                        }
                        else
                        {
                            pdf = parser.getMultiplePdf((object[])item.SubItems["param"].Tag);
                        }

                        // A null PDF is reported for that item by its title, and the loop goes on
                        // with the remaining items.
                        if (pdf != null)
                        {
                            viewStampa(title, pdf);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.stampeSelectStampaError + " \"" + title + "\".",
                                titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        errore = true;
                    }
                }
            }
            attesa.Close();
            if (errore)
            {
                MessageBox.Show(Properties.Resources.stampeSelectParserStampaError,
                       titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            Close();
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void selezionaButton_Click(object sender, EventArgs e)
        {
            // Collects the checked templates as mail attachments and hands them to preparaMail;
            // this handler is reachable only in mail mode.
            InfoAsiloStamp.Stamp tipoStampa = InfoAsiloStamp.Stamp.Nessuna;
            if (this.listView.CheckedItems.Count == 0)
            {
                MessageBox.Show(Properties.Resources.stampeSelectNessunaStampaSelezionata, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();

            // The array has one slot per checked item; i fills the slots in CheckedItems order.
            InfoNido.stampaAllegata[] stampe = new InfoNido.stampaAllegata[this.listView.CheckedItems.Count];
            object[] param = new object[0];

            int i = 0;
            foreach (ListViewItem item in listView.CheckedItems)
            {
                // Only types that preparaMail can address are listed. ElencoBambini, Prima nota,
                // Sezioni and Cucina fall to Nessuna, and their attachment is still created with
                // that type.
                switch (item.Group.Name)
                {
                    case "Adulti": tipoStampa = InfoAsiloStamp.Stamp.Adulto; break;
                    case "Bambini": tipoStampa = InfoAsiloStamp.Stamp.Bambino; break;
                    case "Contratti": tipoStampa = InfoAsiloStamp.Stamp.Contratto; break;
                    case "Documenti fiscali": tipoStampa = InfoAsiloStamp.Stamp.DocFiscale; break;
                    case "Pagamenti": tipoStampa = InfoAsiloStamp.Stamp.Pagamenti; break;
                    case "Ricariche": tipoStampa = InfoAsiloStamp.Stamp.Ricariche; break;
                    case "Presenze dipendenti": tipoStampa = InfoAsiloStamp.Stamp.FoglioPresenze; break;
                    case "Presenze bambini": tipoStampa = InfoAsiloStamp.Stamp.PresBambini; break;
                    default: tipoStampa = InfoAsiloStamp.Stamp.Nessuna; break;
                }

                stampe[i++] = new InfoNido.stampaAllegata(item.Text, tipoStampa, null, (string)item.SubItems["rtf"].Tag, (string)item.SubItems["attributi"].Tag);

                // tipoStampa and param are reassigned on every pass. preparaMail therefore
                // receives the type and parameters of the last checked item, while stampe holds
                // one entry per checked item.
                if (((string)item.SubItems["multiple"].Tag).CompareTo("False") == 0)
                {
                    param = new object[] { item.SubItems["param"].Tag };
                }
                else
                {
                    param = (object[])item.SubItems["param"].Tag;
                }

            }
            // preparaMail runs only with at least one checked item and a non-empty parameter
            // array; otherwise the dialog just closes.
            if (this.listView.CheckedItems.Count > 0 && param.Length > 0)
            {
                preparaMail(tipoStampa, param, stampe);
            }
            attesa.Close();
            Close();
        }
    }
}
