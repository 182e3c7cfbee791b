/*
 * Drives the admin program's contract, module, service, prima nota, fiscal document, payment,
 * top-up and bank flow screens end to end against a database, then asserts on the rows each screen
 * writes. Each xUnit fact only hands RunAsAdmin this type and the name of a matching public static
 * worker, taken with nameof, and that worker does the work. Workers share one pattern: get a
 * database from Database, usually fill it with Seed (as used here, its array gives the child, the
 * mother, a module and a service at indexes 0 to 3), show a form, reach its private controls and
 * handlers by field or method name through Get and Call, and wrap every step that raises dialogs
 * in Answering or Driving. Shared helpers open the contract, prima nota, fiscal document and
 * payment screens in the state the workers need. The module flags are switched on in the static
 * constructor, which the runtime runs before any static method of the class.
 */
extern alias Admin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using InfoNido;
using Admin::InfoNido_Admin;
using Xunit;
using static InfoAsilo.Tests.AdminScreens;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// Admin contracts, modules, fees and accounting: each screen works through its
    /// own code on the seeded schema.
    /// </summary>
    [Collection("Admin screens")]
    public class AdminAccountingTests
    {
        /// <summary>
        /// The flags are static fields of MainForm, so setting them once holds for every screen
        /// opened afterwards in the same process, whichever worker opens it.
        /// </summary>
        static AdminAccountingTests()
        {
            // The trial licence enables every module (LicenseRegMode).
            MainForm.moduliAttivi.anagrafiche = true;
            MainForm.moduliAttivi.contrattualistica = true;
            MainForm.moduliAttivi.gestEconomica = true;
        }

        /// <summary>
        /// Opens a screen of type T on the database and puts it in new-entry state. Show followed
        /// by Application.DoEvents lets the form's pending window messages be handled before
        /// formControl runs, so STATE_NEW is applied to a shown form; the empty string is the id
        /// passed with that state. The caller owns the returned form and must close it.
        /// </summary>
        static T Open<T>(InfoNidoDB db) where T : SchedeForm, new()
        {
            var form = new T();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(SchedeForm.Form_State.STATE_NEW, "");
            return form;
        }

        /// <summary>
        /// Runs the screen's own search for text and returns what its result grid shows. The
        /// SchedeSearch control is found under the field name "search", its box is filled and
        /// executeSearch fills resultDataGrid; the cast requires that grid's DataSource to be a
        /// DataTable, so callers can count matching rows.
        /// </summary>
        static DataTable Found(SchedeForm form, string text)
        {
            var search = Get<SchedeSearch>(form, "search");
            Text(search, "searchBox", text);
            search.executeSearch();
            return (DataTable)Get<DataGridView>(search, "resultDataGrid").DataSource;
        }

        /// <summary>
        /// Each fact is only a named entry point: RunAsAdmin receives this type and the worker's
        /// name, and nameof keeps the two in step if the worker is renamed.
        /// </summary>
        [Fact]
        public void A_contract_with_a_module_and_a_service_is_saved_with_its_fees_and_one_without_subscriber_is_refused()
        {
            RunAsAdmin(GetType(), nameof(A_contract_with_a_module_and_a_service_is_saved_with_its_fees_and_one_without_subscriber_is_refused_));
        }

        /// <summary>
        /// Saves a contract twice through contrattiInsert.newInsert: first with no subscriber,
        /// which must return false and raise the subscriber message, then with the mother as
        /// subscriber plus the seeded module and service, after which the contract, its module link
        /// and its service fee are read back from the database.
        /// </summary>
        public static void A_contract_with_a_module_and_a_service_is_saved_with_its_fees_and_one_without_subscriber_is_refused_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            Contratti form = NuovoContratto(db, ids[0], out contrattiInsert ins);

            // The dialog answered OK here is the refusal; the assertion below looks in the
            // returned list for the text AdminText gives for the key saveContrattiSottoscrittore.
            List<string> shown = Answering(DialogResult.OK, () => Assert.False(ins.newInsert()));
            Assert.Contains(AdminText("saveContrattiSottoscrittore"), shown);

            // The subscriber is set on the same insert control, so the second save retries the
            // very contract that was just refused.
            ins.setSottoscrittore(ids[1]);
            // A plain Form, never shown, serves as the sender the selection handlers receive; each
            // SelectEventArgs carries the chosen id both on its own and as a one-element list.
            var picker = new Form();
            // The module and service pickers hand their choice to these handlers.
            Call(ins, "modulo_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(ids[2], new[] { ids[2] }, picker));
            // The service handler belongs to the contrattiServMod control nested inside the insert
            // control, not to contrattiInsert itself, so that control is fetched by its field name
            // first.
            var serv = Get<contrattiServMod>(ins, "contrattiServ");
            Call(serv, "servizio_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(ids[3], new[] { ids[3] }, picker));
            bool saved = false;
            // The lambda assigns to saved because newInsert's result is needed after Answering
            // returns; on failure the joined messages become the assertion text, so a refused save
            // reports why.
            shown = Answering(DialogResult.OK, () => saved = ins.newInsert());
            Assert.True(saved, string.Join(" | ", shown));

            // The contract is looked up by child alone, which relies on this save having written
            // the only contract for ids[0]; its ID then keys the subscriber, module and service
            // checks.
            string contratto = Scalar(db, "SELECT ID FROM contratti WHERE bimboID=?p0", ids[0]).ToString();
            Assert.Equal(ids[1], Scalar(db, "SELECT sottoscrittoreID FROM contratti WHERE ID=?p0", contratto).ToString());
            Assert.Equal(ids[2], Scalar(db, "SELECT moduloID FROM contrattiModuli WHERE contrattoID=?p0", contratto).ToString());
            // tipo='PB' picks the service's monthly row in contrattiServizi; the value is compared
            // as the decimal 80.00, so Scalar must return the column as a decimal for Assert.Equal
            // to match.
            Assert.Equal(80.00m, Scalar(db, "SELECT prezzo FROM contrattiServizi WHERE contrattoID=?p0 AND servizioID=?p1 AND tipo='PB'", contratto, ids[3]));
            // Close raises a question that is answered No, so the form closes while the worker
            // runs without anyone at the screen.
            Answering(DialogResult.No, () => form.Close());
        }

        /// <summary>The contracts screen with a new contract for the child.</summary>
        static Contratti NuovoContratto(InfoNidoDB db, string bimbo, out contrattiInsert ins)
        {
            // Contratti is built by hand rather than through Open, and its new-entry state uses
            // Contratti.Form_State; the same show, DoEvents and formControl order is kept.
            var form = new Contratti();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(Contratti.Form_State.STATE_NEW, "");
            // The insert control is fetched only after formControl has put the form in new-entry
            // state; the child is set on it here, and callers add the subscriber and services
            // afterwards.
            ins = Get<contrattiInsert>(form, "contrattiInsert");
            ins.setBimbo(bimbo);
            return form;
        }

        [Fact]
        public void A_time_module_and_a_service_are_saved_and_found_and_a_service_without_type_is_refused()
        {
            RunAsAdmin(GetType(), nameof(A_time_module_and_a_service_are_saved_and_found_and_a_service_without_type_is_refused_));
        }

        /// <summary>
        /// Saves a time module with a name and description, expects the database to record it under
        /// asilo "Nido" and the screen's search to find it once; then tries a service with a name
        /// only, which must be refused with a message and leave no row, and finally saves the
        /// service with a type and both descriptions.
        /// </summary>
        public static void A_time_module_and_a_service_are_saved_and_found_and_a_service_without_type_is_refused_()
        {
            InfoNidoDB db = Database();
            Moduli moduli = Open<Moduli>(db);
            var mod = Get<moduliInsert>(moduli, "insert");
            Text(mod, "nome", "Tempo pieno");
            Text(mod, "descDF", "Retta tempo pieno");
            // saveButton_Click is a private handler, so Call invokes it by name; its confirmation
            // is answered Yes.
            Answering(DialogResult.Yes, () => Call(moduli, "saveButton_Click", null, EventArgs.Empty));
            // asilo is never typed on the screen, so "Nido" is the value the save itself writes.
            Assert.Equal("Nido", Scalar(db, "SELECT asilo FROM moduli WHERE nome=?p0", "Tempo pieno"));
            // Single also shows the name was not saved twice.
            Assert.Single(Found(moduli, "Tempo pieno").Rows);

            Servizi servizi = Open<Servizi>(db);
            var serv = Get<serviziInsert>(servizi, "insert");
            Text(serv, "nome", "Laboratorio musica");
            // No type has been chosen yet; any message at all counts as the refusal, and the null
            // lookup below confirms no servizi row was written.
            List<string> shown = Answering(DialogResult.OK, () => Call(servizi, "saveButton_Click", null, EventArgs.Empty));
            Assert.NotEmpty(shown);
            Assert.Null(Scalar(db, "SELECT ID FROM servizi WHERE nome=?p0", "Laboratorio musica"));

            // Index 1 of tipologiaCoBox selects a type; which type it is does not matter to the
            // assertions. descDFSingolo is filled alongside descDFBase before the second save.
            Get<ComboBox>(serv, "tipologiaCoBox").SelectedIndex = 1;
            Text(serv, "descDFBase", "Laboratorio musica");
            Text(serv, "descDFSingolo", "Pasti");
            Answering(DialogResult.Yes, () => Call(servizi, "saveButton_Click", null, EventArgs.Empty));
            Assert.Single(Found(servizi, "Laboratorio musica").Rows);
        }

        [Fact]
        public void A_discount_typed_on_a_contract_fee_is_rounded_and_saved()
        {
            RunAsAdmin(GetType(), nameof(A_discount_typed_on_a_contract_fee_is_rounded_and_saved_));
        }

        /// <summary>
        /// A discount typed as "10,4" into the contract's service grid is rewritten in its cell as
        /// "10" before saving, and the saved contrattiServizi row of type PB holds 10 as
        /// scontoPerc.
        /// </summary>
        public static void A_discount_typed_on_a_contract_fee_is_rounded_and_saved_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            Contratti form = NuovoContratto(db, ids[0], out contrattiInsert ins);
            ins.setSottoscrittore(ids[1]);
            var picker = new Form();
            // Only a service is picked, no module, so row 0 of the service grid is that service
            // and its sconto cell is the one edited.
            var serv = Get<contrattiServMod>(ins, "contrattiServ");
            Call(serv, "servizio_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(ids[3], new[] { ids[3] }, picker));
            var grid = Get<DataGridView>(serv, "servizi");
            // The typed discount is corrected in its own cell, which raises the same event again.
            grid["sconto", 0].Value = "10,4";
            // The rewrite is checked right after the assignment, with no message pumping, because
            // it happens synchronously inside the cell-value event; the typed 10,4 ends as the
            // whole number 10.
            Assert.Equal("10", grid["sconto", 0].Value);
            bool saved = false;
            List<string> shown = Answering(DialogResult.OK, () => saved = ins.newInsert());
            Assert.True(saved, string.Join(" | ", shown));
            // The cell holds the string "10" while the saved column holds the decimal 10, so the
            // same rounded value reaches the database.
            Assert.Equal(10m, Scalar(db, "SELECT scontoPerc FROM contrattiServizi WHERE servizioID=?p0 AND tipo='PB'", ids[3]));
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void The_add_band_button_of_a_new_time_module_lies_inside_its_window() { RunAsAdmin(GetType(), nameof(The_add_band_button_of_a_new_time_module_lies_inside_its_window_)); }

        /// <summary>
        /// Opens a new time module and checks with Dentro that the add-band button of its bands
        /// control lies inside the window. The extra DoEvents after Open lets layout caused by the
        /// new-entry state settle before bounds are compared.
        /// </summary>
        public static void The_add_band_button_of_a_new_time_module_lies_inside_its_window_()
        {
            InfoNidoDB db = Database();
            var form = Open<Moduli>(db);
            Application.DoEvents();
            // fasceViewInsert sits inside the moduliInsert control, so two lookups by field name
            // are needed to reach the button.
            var fasce = Get<Control>(Get<moduliInsert>(form, "insert"), "fasceViewInsert");
            Dentro(form, Get<Button>(fasce, "aggiungiFasciaButton"));
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_prima_nota_entry_is_saved_with_its_account_and_cost_centre() { RunAsAdmin(GetType(), nameof(A_prima_nota_entry_is_saved_with_its_account_and_cost_centre_)); }

        /// <summary>
        /// Adds a prima nota entry through the grid, checks that an empty entry is refused, fills
        /// it cell by cell and saves it with an account and a cost centre; then opens and closes
        /// the accounts editor, edits the reloaded entry and saves again.
        /// </summary>
        public static void A_prima_nota_entry_is_saved_with_its_account_and_cost_centre_()
        {
            InfoNidoDB db = Database();
            // Account and cost centre are inserted directly; MAX(ID) read right after each insert
            // is that row's id, as long as nothing else inserts into the table in between.
            Exec(db, "INSERT INTO conti (nome, descrizione, asilo) VALUES ('Cassa', '', 'NidoMaterna')");
            string conto = Scalar(db, "SELECT MAX(ID) FROM conti").ToString();
            Exec(db, "INSERT INTO centriCosto (nome, descrizione, asilo) VALUES ('Cucina', '', 'NidoMaterna')");
            string centro = Scalar(db, "SELECT MAX(ID) FROM centriCosto").ToString();
            // The screen is shown without formControl; the entries control and its grid come back
            // through the out parameters.
            var pn = ApriPrimaNota(db, out PrimaNota form, out DataGridView grid);

            // The add button appends a row, so the last row index is the new entry that every
            // later step works on.
            Call(pn, "addOpButton_Click", null, EventArgs.Empty);
            int riga = grid.Rows.Count - 1;
            // An entry without description and amount keeps its errors and is not saved.
            List<string> shown = Answering(DialogResult.OK, () => Assert.False(pn.saveModify()));
            // The expected text is read from the ResourcePrimaNota resources under errorDGView, so
            // the check follows the resource rather than a literal.
            Assert.Contains(ResourceText("InfoNido_Admin.Prima_Nota.ResourcePrimaNota", "errorDGView"), shown);

            // Description and amount typed in their cells, each cell then left.
            foreach (var cella in new[] { new[] { "operazione", "Spesa alimentare" }, new[] { "uscite", "120,50" } })
            {
                // CurrentCell plus BeginEdit(true) opens the cell's editing control with its text
                // selected; the text goes into that control, and clearing CurrentCell ends the
                // edit and commits the value into the cell. Without that last step the text would
                // stay in the editor and the row would not hold it at save time.
                grid.CurrentCell = grid[cella[0], riga];
                grid.BeginEdit(true);
                grid.EditingControl.Text = cella[1];
                grid.CurrentCell = null;
            }
            // The account picker writes the account as the cell's combo does.
            grid["contoID", riga].Value = conto;
            // The id goes into contoID and the name into contoNome, two separate columns; the id
            // is what the saved row's contoID is compared with.
            grid["contoNome", riga].Value = "Cassa";
            // Driving runs the second action, a click on the new row's centriCosto cell, and works
            // the CentriCosto window it opens with the first: every listed centre is ticked,
            // including the one inserted above, and the choice is saved.
            Driving<InfoAsiloComponents.CentriCosto>(cc =>
            {
                foreach (ListViewItem item in Get<ListView>(cc, "listView").Items) item.Checked = true;
                cc.saveButton_Click(null, EventArgs.Empty);
            }, () => Call(pn, "opDGView_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["centriCosto"].Index, riga)));
            bool saved = false;
            // The second save must succeed where the first failed, with description, amount,
            // account and cost centre all set.
            shown = Answering(DialogResult.OK, () => saved = pn.saveModify());
            Assert.True(saved, string.Join(" | ", shown));

            // The entry is found by the description typed into the grid.
            string id = Scalar(db, "SELECT ID FROM primaNota WHERE descrizione='Spesa alimentare'").ToString();
            Assert.Equal(conto, Scalar(db, "SELECT contoID FROM primaNota WHERE ID=?p0", id).ToString());
            // segno -1 follows from the amount having been typed in the uscite column, and the
            // text 120,50 comes back as the decimal 120.50 in imponibile.
            Assert.Equal(-1m, Scalar(db, "SELECT segno FROM primaNota WHERE ID=?p0", id));
            Assert.Equal(120.50m, Scalar(db, "SELECT imponibile FROM primaNota WHERE ID=?p0", id));
            // The cost centre is linked in cCostoPrimaNota, whose rifID points at the entry.
            Assert.Equal(centro, Scalar(db, "SELECT cCostoID FROM cCostoPrimaNota WHERE rifID=?p0", id).ToString());

            // "Modifica lista..." of the Conto column opens the accounts editor; closing it reloads
            // the entries, and the reloaded entry keeps its date when the grid's edit ends.
            Answering(DialogResult.No, () => Driving<InfoAsiloComponents.ListeEdit>(le => { Assert.Equal("Conti", le.Text); le.Close(); },
                () => Call(pn, "contiButton_Click", null, EventArgs.Empty)));
            // Row 0 is taken as the saved entry after the reload; the edit uses the same begin,
            // type and leave steps as before.
            grid.CurrentCell = grid["operazione", 0];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "Spesa alimentare di ottobre";
            grid.CurrentCell = null;
            // Once that edit ends, the date cell must still hold today's date as a short date
            // string, so the reload and the edit leave the date in place.
            Assert.Equal(DateTime.Now.ToShortDateString(), grid["data", 0].Value);
            shown = Answering(DialogResult.OK, () => saved = pn.saveModify());
            Assert.True(saved, string.Join(" | ", shown));
            // The second save updates the row found by id rather than adding a new one.
            Assert.Equal("Spesa alimentare di ottobre", Scalar(db, "SELECT descrizione FROM primaNota WHERE ID=?p0", id));
            form.Close();
        }

        [Fact]
        public void A_prima_nota_entry_only_clicked_leaves_no_change_to_save() { RunAsAdmin(GetType(), nameof(A_prima_nota_entry_only_clicked_leaves_no_change_to_save_)); }

        /// <summary>
        /// Starts from a primaNota table holding one entry, opens the screen and checks that
        /// putting the description cell into edit does not by itself count as a pending change,
        /// while typing new text into it does.
        /// </summary>
        public static void A_prima_nota_entry_only_clicked_leaves_no_change_to_save_()
        {
            InfoNidoDB db = Database();
            // Deleting every entry first leaves the inserted one as the grid's only row, so index
            // 0 is that entry.
            Exec(db, "DELETE FROM primaNota");
            // The row is written directly with today's date passed as ?p0 and the amount as an
            // expense with segno -1.
            Exec(db, "INSERT INTO primaNota (ragSocialeID, data, descrizione, asilo, segno, imponibile, iva, pagato) VALUES (1, ?p0, 'Cancelleria', 'NidoMaterna', -1, 45.20, 0, '0')", DateTime.Today);
            var pn = ApriPrimaNota(db, out PrimaNota form, out DataGridView grid);

            // A click on the description puts it in edit (EditOnEnter); ending that edit is no change.
            grid.CurrentCell = grid["operazione", 0];
            // The first BeginEdit only opens the editor on the current text, so insertState stays
            // false. The second call comes while already editing, the text then changes, and
            // insertState reports a pending change; the worker closes without saving.
            grid.BeginEdit(true);
            Assert.False(pn.insertState());
            grid.BeginEdit(true);
            grid.EditingControl.Text = "Cancelleria ufficio";
            Assert.True(pn.insertState());
            Answering(DialogResult.No, () => form.Close());
        }

        /// <summary>The Prima nota window shown on the database; its entries control and grid.</summary>
        static primaNotaSearchInsert ApriPrimaNota(InfoNidoDB db, out PrimaNota form, out DataGridView grid)
        {
            // Unlike Open, no formControl call is made: PrimaNota is used in the state it shows
            // itself in, and the entries control and grid are handed back so workers can drive the
            // grid and call the control's save.
            form = new PrimaNota();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            var pn = Get<primaNotaSearchInsert>(form, "primaNotaSearchInsert");
            grid = Get<DataGridView>(pn, "opDGView");
            return pn;
        }

        [Fact]
        public void A_fiscal_document_for_a_child_with_two_lines_is_numbered_and_totalled() { RunAsAdmin(GetType(), nameof(A_fiscal_document_for_a_child_with_two_lines_is_numbered_and_totalled_)); }

        /// <summary>
        /// Creates an invoice for the child made out to the mother, adds two generic lines and
        /// saves; the document must be of type F with number 1, carry two payments whose payer rows
        /// name the mother, and total 440.00.
        /// </summary>
        public static void A_fiscal_document_for_a_child_with_two_lines_is_numbered_and_totalled_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            // An invoice for the child, made out to the mother, of the seeded company.
            DocFiscali form = NuovaFattura(db, ids[0], ids[1], DateTime.MinValue, "CONT", out docFiscaliInsert ins);
            // aggiungiVoceGenerica gets a description, a quantity, a unit price and a fourth
            // value: here 1 x 350.00 with 0, and 20 x 4.50 with 4.
            ins.aggiungiVoceGenerica("Retta di settembre", 1m, 350.00m, 0);
            ins.aggiungiVoceGenerica("Pasti", 20m, 4.50m, 4);
            List<string> shown = Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));

            // The ID is read with no filter, which relies on this being the only document; null
            // means nothing was saved, and the messages from the save are reported.
            object doc = Scalar(db, "SELECT ID FROM docFiscali");
            Assert.True(doc != null, string.Join(" | ", shown));
            Assert.Equal("F", Scalar(db, "SELECT tipo FROM docFiscali WHERE ID=?p0", doc));
            // Number 1 follows from this being the first document.
            Assert.Equal(1, Convert.ToInt32(Scalar(db, "SELECT numero FROM docFiscali WHERE ID=?p0", doc)));
            // Each line becomes its own payment: two pagamenti are reached through the document's
            // intestatari rows.
            Assert.Equal(2L, Convert.ToInt64(Scalar(db, "SELECT COUNT(*) FROM pagamenti WHERE ID IN (SELECT pagamentoID FROM intestatari WHERE docID=?p0)", doc)));
            // DISTINCT leaves a single value only if both lines name the same adult, and that
            // value must be the mother.
            Assert.Equal(ids[1], Scalar(db, "SELECT DISTINCT adulto1ID FROM intestatari WHERE docID=?p0", doc).ToString());
            // 350.00 + 20 x 4.50 (net of VAT)
            Assert.Equal(440.00m, Scalar(db, "SELECT SUM(prezzoTotale) FROM intestatari WHERE docID=?p0", doc));
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_quantity_typed_on_a_fiscal_document_line_is_rounded_and_totalled() { RunAsAdmin(GetType(), nameof(A_quantity_typed_on_a_fiscal_document_line_is_rounded_and_totalled_)); }

        /// <summary>
        /// A quantity of 12.345 typed into the last line of the invoice grid becomes 12.34 in the
        /// cell, and the saved total is 12.34 x 4.50 = 55.53.
        /// </summary>
        public static void A_quantity_typed_on_a_fiscal_document_line_is_rounded_and_totalled_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            DocFiscali form = NuovaFattura(db, ids[0], ids[1], DateTime.MinValue, "CONT", out docFiscaliInsert ins);
            ins.aggiungiVoceGenerica("Pasti", 20m, 4.50m, 4);
            // The typed quantity is rounded in its own cell, which raises the same event again.
            var voci = Get<DataGridView>(ins, "vociDGView");
            // The typed text and the expected text are both formatted with the current culture, so
            // the check holds whatever decimal separator that culture uses.
            voci["qta", voci.Rows.Count - 1].Value = (12.345m).ToString();
            Assert.Equal((12.34m).ToString("0.00"), voci["qta", voci.Rows.Count - 1].Value);
            List<string> shown = Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            object doc = Scalar(db, "SELECT ID FROM docFiscali");
            Assert.True(doc != null, string.Join(" | ", shown));
            // 12.34 x 4.50 = 55.53 exactly, while 12.345 would give 55.5525, so this total shows
            // the rounded quantity is what reached the save.
            Assert.Equal(55.53m, Scalar(db, "SELECT SUM(prezzoTotale) FROM intestatari WHERE docID=?p0", doc));
            Answering(DialogResult.No, () => form.Close());
        }

        /// <summary>
        /// The fiscal documents screen with a new invoice of the seeded company for the child, made
        /// out to one adult, as the new-document dialog and the child picker hand it on.
        /// </summary>
        static DocFiscali NuovaFattura(InfoNidoDB db, string bimbo, string adulto, DateTime scadenza, string metodoPag, out docFiscaliInsert ins)
        {
            // Builds the parameters for a child invoice dated today, with start and end today, the
            // caller's due date and payment method, and the company data of ragSociale "1"
            // prepared for document generation. formControl_New then receives the child, the adult
            // as first payer and these parameters, and the dialog it raises is answered OK.
            var form = new DocFiscali();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            // The invoice workers pass DateTime.MinValue as due date, while Invoice passes ten
            // days ahead; cancel is set to false explicitly.
            var param = new NewDocFiscaleParam
            {
                tipologia = TipoInsDocFiscale.Bambino,
                docFiscale = DocFiscale.Fattura,
                data = DateTime.Today,
                dataScadenza = scadenza,
                dataInizio = DateTime.Today,
                dataFine = DateTime.Today,
                ragSociale = new RagSocialiUtils.DatiRagSociale("1", RagSocialiUtils.TipoDati.GenerazioneDF, db),
                metodoPagDBValue = metodoPag,
                cancel = false,
            };
            Answering(DialogResult.OK, () => Call(form, "formControl_New", bimbo, new NewClienteBimboParam(adulto, null, null) { cancel = false }, param));
            ins = Get<docFiscaliInsert>(form, "docFiscaliInsert");
            return form;
        }

        /// <summary>An invoice for the child made out to one adult, through the fiscal documents screen.</summary>
        static void Invoice(InfoNidoDB db, string bimbo, string adulto, string metodoPag, string servizio)
        {
            // The parameters carry no payment method here; the CONT, RID or MAV value the caller
            // passes reaches the document only through the combo below. Every invoice made by this
            // helper is due ten days from today.
            DocFiscali form = NuovaFattura(db, bimbo, adulto, DateTime.Today.AddDays(10), null, out docFiscaliInsert ins);
            // The child's monthly fee of the service, as the add-line dialog adds it, and the
            // payment method picked on the document.
            ins.aggiungiVoceNuovoPagamento(bimbo, servizio, null, "PB");
            // The combo is given the display text MetodiPagUtils.DBValueToString makes from the
            // database value, the text the combo lists for that method.
            Get<ComboBox>(ins, "metodoPagComboBox").Text = MetodiPagUtils.DBValueToString(metodoPag);
            // The save is confirmed with Yes and the screen closed with No, so each call leaves
            // one saved document and no form of its own open.
            Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_payment_date_typed_on_a_fiscal_document_is_rewritten_short() { RunAsAdmin(GetType(), nameof(A_payment_date_typed_on_a_fiscal_document_is_rewritten_short_)); }

        /// <summary>
        /// Saves one invoice, reopens the fiscal documents screen, lists the documents and types
        /// "3/2/2027" as the payment date of the first row; the cell must then read "03/02/27", day
        /// and month padded to two digits and the year cut to two.
        /// </summary>
        public static void A_payment_date_typed_on_a_fiscal_document_is_rewritten_short_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            Invoice(db, ids[0], ids[1], "CONT", ids[3]);
            var form = new DocFiscali();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            var search = Get<docFiscaliSearch>(form, "docFiscaliSearch");
            // executeSearch fills docFiscaliDGView; row 0 is taken as the invoice saved above, the
            // only one made in this database.
            search.executeSearch();
            // The typed date is rewritten in its own cell, which raises the same event again.
            var grid = Get<DataGridView>(search, "docFiscaliDGView");
            // The assertion right after the assignment works because the rewrite happens inside
            // the cell's value event.
            grid["dataPagamento", 0].Value = "3/2/2027";
            Assert.Equal("03/02/27", grid["dataPagamento", 0].Value);
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_RID_flow_for_two_invoices_carries_their_amounts_and_debtors_and_a_wrong_IBAN_stops_it() { RunAsAdmin(GetType(), nameof(A_RID_flow_for_two_invoices_carries_their_amounts_and_debtors_and_a_wrong_IBAN_stops_it_)); }

        /// <summary>
        /// Creates two RID invoices, one to the mother and one to a second adult with an IBAN, and
        /// walks the flow generator: flow type, reason and collection type, first page, start date,
        /// documents, generation. The mother's IBAN is first refused with error 012 naming her;
        /// once it is replaced, generating again must give a flow with both debits, both debtors,
        /// each debtor's bank and the total.
        /// </summary>
        public static void A_RID_flow_for_two_invoices_carries_their_amounts_and_debtors_and_a_wrong_IBAN_stops_it_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            // The school's creditor data (Opzioni di sistema) and two debtors with their IBANs.
            Exec(db, "INSERT INTO preferenze (chiave, valoreText, asilo) VALUES ('codiceSiaAsilo', 'A1B2C', 'Nido'), ('ibanAsilo', 'IT60X0542811101000000123456', 'Nido'), ('nomeAsilo', 'Nido Arcobaleno', 'Nido')");
            // The mother gets an address and the IBAN that fails the generator's check below,
            // while the adult inserted next has an address and an IBAN that pass.
            Exec(db, "UPDATE adulti SET indirizzo='Via Po 1', cap='10123', citta='Torino', prov='TO', IBAN='IT00X0306909606100000012345' WHERE ID=?p0", ids[1]);
            Exec(db, "INSERT INTO adulti (tipo, dipAsilo, cognome, nome, sesso, cittadinanza, tipoDoc, indirizzo, cap, citta, prov, IBAN, condizione, bannato) " +
                "VALUES ('Accompagnatore', 'ND', 'Neri', 'Ugo', 'Maschile', 'Italiana', 'Nessuno', 'Via Po 1', '10123', 'Torino', 'TO', 'IT56L0542811101000000654321', 'Altro', '0')");
            // MAX(ID) right after the insert is the new adult's id, which is then linked to sede 1
            // in sediAdulti.
            string padre = Scalar(db, "SELECT MAX(ID) FROM adulti").ToString();
            Exec(db, "INSERT INTO sediAdulti (rifID, sedeID) VALUES (?p0, 1)", padre);
            // Both invoices are for the same child and service and differ only in the adult they
            // are made out to, so the flow holds two debits of equal amount.
            Invoice(db, ids[0], ids[1], "RID", ids[3]);
            Invoice(db, ids[0], padre, "RID", ids[3]);
            var gen = new DocFiscaliFlussiGenerator();
            gen.setDatabase(db);
            gen.Show();
            Application.DoEvents();
            // Index 2 of the flow type combo is used for RID here, index 1 for MAv in the MAv
            // workers.
            Get<ComboBox>(gen, "tipologiaFlussoCBox").SelectedIndex = 2;
            Text(gen, "causaleRIDTBox", "Rette");
            Get<ComboBox>(gen, "tipoIncassoRIDCBox").SelectedIndex = 0;
            // The first avantiButton_Click leaves the options page; the start date is typed only
            // after it, then aggiungiDocFiscaliButton_Click lists the documents from that date,
            // two here. Messages from every step are gathered in shown for the failure text.
            List<string> shown = Answering(DialogResult.OK, () => Call(gen, "avantiButton_Click", null, EventArgs.Empty));
            Text(gen, "dataInizioTBox", DateTime.Today.ToString("dd/MM/yyyy"));
            shown.AddRange(Answering(DialogResult.OK, () => Call(gen, "aggiungiDocFiscaliButton_Click", null, EventArgs.Empty)));
            Assert.Equal(2, Get<DataGridView>(gen, "docFiscaliDGView").Rows.Count);
            // The second avantiButton_Click is the step that generates and checks the flow.
            shown.AddRange(Answering(DialogResult.OK, () => Call(gen, "avantiButton_Click", null, EventArgs.Empty)));
            // The mother's IBAN fails the check: no flow, and the error names her.
            Assert.Equal("", Get<string>(gen, "flussoGenerato"));
            Assert.Contains("Error 012", Get<TextBox>(gen, "erroriTBox").Text);
            Assert.Contains("Neri Paola", Get<TextBox>(gen, "erroriTBox").Text);

            // The IBAN is replaced in the database and the private generaFlussoEControllaErrori is
            // called directly, so the documents already listed are generated again without walking
            // back through the pages.
            Exec(db, "UPDATE adulti SET IBAN='IT61X0306909606100000012345' WHERE ID=?p0", ids[1]);
            Call(gen, "generaFlussoEControllaErrori");
            string flusso = Get<string>(gen, "flussoGenerato");
            // Splitting on the amount field "000000008320-" yields one more piece than it has
            // occurrences, so Length - 1 counts the debits: 83.20 written in cents and padded to
            // twelve digits.
            Assert.True(flusso.Length > 0, string.Join(" | ", shown) + Get<TextBox>(gen, "erroriTBox").Text);
            // Two debits of 83.20 (the service's 80.00 monthly fee plus 4% VAT), each to its
            // debtor and the debtor's bank (ABI of each IBAN), and their total in the trailer.
            Assert.Equal(2, flusso.Split(new[] { "000000008320-" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Neri Paola", flusso);
            Assert.Contains("Neri Ugo", flusso);
            Assert.Contains("603069 ", flusso);
            Assert.Contains("605428 ", flusso);
            // 2 x 83.20 = 166.40, which appears as 16640 in cents padded to fifteen digits.
            Assert.Contains("000000000016640", flusso);
            // Closing the generator raises a question, answered Yes.
            Answering(DialogResult.Yes, () => gen.Close());
        }

        /// <summary>
        /// Pagamenti shown for the seeded child, under a contract of the mother, with a new payment
        /// of the seeded service (of the given type, if any) picked in the new-payment dialog.
        /// </summary>
        static pagamentiSearchInsert NuovoPagamento(InfoNidoDB db, string[] ids, Pagamenti_form form, string tipo = null)
        {
            // The contract is inserted directly, active from yesterday for a year, with the mother
            // as subscriber and first payer at 100 percent by CONT; no contrattiServizi row is
            // added to it here.
            Exec(db, "INSERT INTO contratti (asilo, ragSocialeID, bimboID, sottoscrittoreID, dataSottoscrizione, dataInizio, dataFine, dfAdulto1, perc1, metodoPag1, perc2, cauzione) " +
                "VALUES ('Nido', 1, ?p0, ?p1, CURDATE(), CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 YEAR, ?p1, 100, 'CONT', 0, 0)", ids[0], ids[1]);
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            var pag = Get<pagamentiSearchInsert>(form, "pagamentiSearchInsert");
            // Selects the child's row and deselects every other, so insertPagamento works on that
            // child; reading Cells["ID"].Value assumes each row has an ID.
            foreach (DataGridViewRow r in Get<DataGridView>(pag, "bimbiDataGrid").Rows)
                r.Selected = r.Cells["ID"].Value.ToString() == ids[0];
            // Driving works the PagamentiNewInsert dialog that insertPagamento opens: it picks the
            // type item of the seeded service, also matching the requested type when one is given,
            // presses select and closes the dialog. If several items match, the last one in the
            // list stays selected, since each match overwrites SelectedItem.
            Driving<PagamentiNewInsert>(d =>
            {
                var tipi = Get<ComboBox>(d, "tipoCoBox");
                foreach (objTipoPagItem t in tipi.Items)
                    if (t.servizioID == ids[3] && (tipo == null || t.tipo == tipo)) tipi.SelectedItem = t;
                Call(d, "selezionaButton_Click", null, EventArgs.Empty);
                d.Close();
            }, () => pag.insertPagamento());
            // The payment is only prepared on screen; callers save it with saveModify.
            return pag;
        }

        [Fact]
        public void A_payment_recorded_for_a_child_is_split_between_mother_and_father() { RunAsAdmin(GetType(), nameof(A_payment_recorded_for_a_child_is_split_between_mother_and_father_)); }

        /// <summary>
        /// Records a payment for the child and checks it is made out to the mother, then splits it
        /// half and half with a second adult in the payers' dialog and saves, so each payer row
        /// holds 50 percent; a single click on the paid box then marks both payer rows paid.
        /// </summary>
        public static void A_payment_recorded_for_a_child_is_split_between_mother_and_father_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            // A second adult is added with only these fields and linked to sede 1; it becomes the
            // second payer of the split.
            Exec(db, "INSERT INTO adulti (tipo, dipAsilo, cognome, nome, sesso, cittadinanza, tipoDoc, condizione, bannato) VALUES ('Accompagnatore', 'ND', 'Neri', 'Ugo', 'Maschile', 'Italiana', 'Nessuno', 'Altro', '0')");
            string padre = Scalar(db, "SELECT MAX(ID) FROM adulti").ToString();
            Exec(db, "INSERT INTO sediAdulti (rifID, sedeID) VALUES (?p0, 1)", padre);
            var form = new Pagamenti_form();
            var pag = NuovoPagamento(db, ids, form);
            bool saved = false;
            List<string> shown = Answering(DialogResult.OK, () => saved = pag.saveModify());
            Assert.True(saved, string.Join(" | ", shown));
            // The payment is found by child and service, and its payer row names the mother, the
            // contract's first payer.
            string pagamento = Scalar(db, "SELECT ID FROM pagamenti WHERE bimboID=?p0 AND servizioID=?p1", ids[0], ids[3]).ToString();
            Assert.Equal(ids[1], Scalar(db, "SELECT adulto1ID FROM intestatari WHERE pagamentoID=?p0", pagamento).ToString());

            // Split: the father pays half, in the payers' dialog.
            var grid = Get<DataGridView>(pag, "pagamentiDataGrid");
            // Exactly row 0 is selected, so the payers' menu item acts on that payment.
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Driving<PagamentiSplitInsert>(d =>
            {
                var split = Get<pagamentiSplit>(d, "split");
                // The second adult is handed to the dialog through the adulto2 button's Tag;
                // ticking splitDividiAdulti and putting 50 for the first adult leaves 100 - 50 =
                // 50 to the second, as the two reads below confirm.
                Get<Button>(split, "adulto2").Tag = padre;
                Get<CheckBox>(split, "splitDividiAdulti").Checked = true;
                Get<NumericUpDown>(split, "splitPercAdulto1").Value = 50;
                shown.AddRange(Answering(DialogResult.OK, () => Call(d, "salvaButton_Click", null, EventArgs.Empty)));
                // The dialog may already have closed on a good save; it is closed here only if
                // still shown.
                if (d.Visible) d.Close();
            }, () => Call(pag, "modificaIntestatariTSMenuItem_Click", null, EventArgs.Empty));
            shown.AddRange(Answering(DialogResult.OK, () => saved = pag.saveModify()));
            Assert.True(saved, string.Join(" | ", shown));
            Assert.Equal(50m, Convert.ToDecimal(Scalar(db, "SELECT perc FROM intestatari WHERE pagamentoID=?p0 AND adulto1ID=?p1", pagamento, ids[1])));
            Assert.Equal(50m, Convert.ToDecimal(Scalar(db, "SELECT perc FROM intestatari WHERE pagamentoID=?p0 AND adulto1ID=?p1", pagamento, padre)));

            // The reloaded P box of the split payment shows it unpaid; a click on it pays both
            // payers, and the reload after saving shows it paid.
            Assert.Equal(CheckState.Unchecked, grid["pagato", 0].FormattedValue);
            // CurrentCell is set first so the click acts on the current row; the unpaid state
            // checked just above is read from the reloaded grid.
            grid.CurrentCell = grid["pagato", 0];
            // OnCellContentClick is the grid's protected method, invoked by name with the pagato
            // column index and row 0, the event a click on the box's content raises.
            shown.AddRange(Answering(DialogResult.OK, () => Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(grid.Columns["pagato"].Index, 0))));
            shown.AddRange(Answering(DialogResult.OK, () => saved = pag.saveModify()));
            Assert.True(saved, string.Join(" | ", shown));
            // One click pays both split rows: two intestatari of the payment are paid.
            Assert.Equal(2L, Convert.ToInt64(Scalar(db, "SELECT COUNT(*) FROM intestatari WHERE pagamentoID=?p0 AND pagato='1'", pagamento)));
            // The formatted value of the pagato cell is compared with CheckState values, here
            // after the save has reloaded the grid.
            Assert.Equal(CheckState.Checked, grid["pagato", 0].FormattedValue);
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_payment_date_typed_on_a_payment_is_rewritten_short_and_saved() { RunAsAdmin(GetType(), nameof(A_payment_date_typed_on_a_payment_is_rewritten_short_and_saved_)); }

        /// <summary>
        /// Saves a new payment, types "3/2/2027" into its payment date cell, sees it rewritten as
        /// "03/02/27", saves again and reads back 3 February 2027, which fixes the order as day,
        /// then month.
        /// </summary>
        public static void A_payment_date_typed_on_a_payment_is_rewritten_short_and_saved_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            var form = new Pagamenti_form();
            var pag = NuovoPagamento(db, ids, form);
            // The first save creates the payment, so row 0 of the grid is a saved payment whose
            // date can be edited.
            Answering(DialogResult.OK, () => pag.saveModify());

            // The typed date is rewritten in its own cell, which raises the same event again.
            var grid = Get<DataGridView>(pag, "pagamentiDataGrid");
            // The typed text is rewritten in the same event that received it, so the assertion
            // follows the assignment with no message pumping.
            grid["dataPagamento", 0].Value = "3/2/2027";
            Assert.Equal("03/02/27", grid["dataPagamento", 0].Value);
            bool saved = false;
            List<string> shown = Answering(DialogResult.OK, () => saved = pag.saveModify());
            Assert.True(saved, string.Join(" | ", shown));
            string pagamento = Scalar(db, "SELECT ID FROM pagamenti WHERE bimboID=?p0 AND servizioID=?p1", ids[0], ids[3]).ToString();
            // The saved date is read from intestatari, the payer table, not from pagamenti, and
            // comes back as a DateTime.
            Assert.Equal(new DateTime(2027, 2, 3), Scalar(db, "SELECT dataPagamento FROM intestatari WHERE pagamentoID=?p0", pagamento));
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_price_typed_over_the_shown_one_on_a_payment_is_saved() { RunAsAdmin(GetType(), nameof(A_price_typed_over_the_shown_one_on_a_payment_is_saved_)); }

        /// <summary>
        /// On a payment screen narrowed to 900 pixels, checks that two buttons stay inside their
        /// containers, then types 7 over the 80,00 shown as the payment's price in the advanced
        /// view and checks that the save stores 7 in pagamenti.
        /// </summary>
        public static void A_price_typed_over_the_shown_one_on_a_payment_is_saved_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            var form = new Pagamenti_form();
            // Opened at the main window's free width beside its side menu: narrower than designed.
            form.Size = new System.Drawing.Size(900, form.Size.Height);
            // Type PB picks the monthly fee item of the seeded service, so the price shown later
            // is its 80.00 fee.
            var pag = NuovoPagamento(db, ids, form, "PB");
            Dentro(Get<TableLayoutPanel>(form, "tableLayoutPanel"), Get<Button>(form, "mostraAvanzateButton"));
            Answering(DialogResult.OK, () => pag.saveModify());

            // Mostra avanzate shows the chosen payment's 80,00; 7 is typed over it, and reading Value
            // takes it as leaving the box does.
            Call(form, "mostraAvanzateButton_Click", null, EventArgs.Empty);
            var grid = Get<DataGridView>(pag, "pagamentiDataGrid");
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            // The Altre Opzioni button, the way to the split, lies in the panel's sight.
            Dentro(Get<Panel>(pag, "pagamentiPanel"), Get<Button>(pag, "opzAvanzateButton"));
            var prezzo = Get<NumericUpDown>(pag, "vociPrezzoUDown");
            Assert.Equal(80m, prezzo.Value);
            // Only the TextBox child among the up-down's controls receives the text; the arrow
            // buttons are skipped.
            foreach (Control c in prezzo.Controls)
                if (c is TextBox) c.Text = "7";
            Assert.Equal(7m, prezzo.Value);
            bool saved = false;
            List<string> shown = Answering(DialogResult.OK, () => saved = pag.saveModify());
            Assert.True(saved, string.Join(" | ", shown));
            // The price is converted to decimal before comparing with 7.
            Assert.Equal(7m, Convert.ToDecimal(Scalar(db, "SELECT prezzo FROM pagamenti WHERE bimboID=?p0 AND servizioID=?p1", ids[0], ids[3])));
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_service_delivery_is_recorded_for_the_children_with_an_active_contract_on_the_date() { RunAsAdmin(GetType(), nameof(A_service_delivery_is_recorded_for_the_children_with_an_active_contract_on_the_date_)); }

        /// <summary>
        /// Records deliveries of the per-delivery service for today through serviziAutoInsert: the
        /// child whose contract covers today is listed and gets quantity 2 at 2 x 4.50 = 9.00,
        /// while the child whose contract ended yesterday is neither listed nor charged.
        /// </summary>
        public static void A_service_delivery_is_recorded_for_the_children_with_an_active_contract_on_the_date_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            // prezzoSingolo is set to 4.50, the same price written on both contracts' PS rows
            // below.
            Exec(db, "UPDATE servizi SET prezzoSingolo=4.50 WHERE ID=?p0", ids[3]);
            // Giulia's contract is active today and holds the service per delivery; Sara's ended.
            Exec(db, "INSERT INTO contratti (asilo, ragSocialeID, bimboID, sottoscrittoreID, dataSottoscrizione, dataInizio, dataFine, dfAdulto1, perc1, perc2, cauzione) " +
                "VALUES ('Nido', 1, ?p0, ?p1, CURDATE(), CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 YEAR, ?p1, 100, 0, 0)", ids[0], ids[1]);
            // MAX(ID) in the subquery ties the service row to the contract inserted just before
            // it.
            Exec(db, "INSERT INTO contrattiServizi (contrattoID, servizioID, tipo, prezzo, scontoPerc, scontoFisso) VALUES ((SELECT MAX(ID) FROM contratti), ?p0, 'PS', 4.50, 0, 0)", ids[3]);
            // The second child is inserted and linked to sede 1, so only the dates of its contract
            // keep it off the list.
            Exec(db, "INSERT INTO bimbi (cognome, nome, sesso, cittadinanza, dataNascita, cittaNascita, provNascita, codFiscale, indirizzo, cap, citta, prov, gruppoSang, consensoFoto) " +
                "VALUES ('Blu', 'Sara', 'Femminile', 'Italiana', '2023-05-01', 'Torino', 'TO', '', 'Via Po 2', '10123', 'Torino', 'TO', 'Non specificato', '0')");
            string sara = Scalar(db, "SELECT MAX(ID) FROM bimbi").ToString();
            Exec(db, "INSERT INTO sediBimbi (rifID, sedeID) VALUES (?p0, 1)", sara);
            // This contract runs from a year ago to yesterday, so it is over on today's date.
            Exec(db, "INSERT INTO contratti (asilo, ragSocialeID, bimboID, sottoscrittoreID, dataSottoscrizione, dataInizio, dataFine, dfAdulto1, perc1, perc2, cauzione) " +
                "VALUES ('Nido', 1, ?p0, ?p1, CURDATE() - INTERVAL 1 YEAR, CURDATE() - INTERVAL 1 YEAR, CURDATE() - INTERVAL 1 DAY, ?p1, 100, 0, 0)", sara, ids[1]);
            Exec(db, "INSERT INTO contrattiServizi (contrattoID, servizioID, tipo, prezzo, scontoPerc, scontoFisso) VALUES ((SELECT MAX(ID) FROM contratti), ?p0, 'PS', 4.50, 0, 0)", ids[3]);

            var form = new serviziAutoInsert();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            var servizio = Get<ComboBox>(form, "servizio");
            // Index 1 of the service combo picks the service; the list of children is built only
            // by updateListaButton_Click.
            servizio.SelectedIndex = 1;
            // Executing with no child listed does nothing; the list is loaded first.
            Answering(DialogResult.OK, () => Call(form, "updateListaButton_Click", null, EventArgs.Empty));
            var bimbi = Get<DataGridView>(form, "bimbiDGView");
            // One row, the first child: the ended contract keeps the second child out.
            Assert.Single(bimbi.Rows);
            Assert.Equal(ids[0], bimbi["bimboID", 0].Value.ToString());

            // impostaNumRButton applies one fixed number to every listed child, the number taken
            // from impInt.
            Get<RadioButton>(form, "impostaNumRButton").Checked = true;
            // 2 typed over the 0 the box shows: its text box takes the keystroke.
            foreach (Control c in Get<NumericUpDown>(form, "impInt").Controls)
                if (c is TextBox) c.Text = "2";
            // The quantity goes only to the children listed, so only the first child gets a row.
            List<string> shown = Answering(DialogResult.OK, () => Call(form, "executeButton_Click", null, EventArgs.Empty));
            // qta is compared with the string "2"; the price is converted to decimal and must be 2
            // x 4.50 = 9.00.
            Assert.Equal("2", Scalar(db, "SELECT qta FROM bimbiServizi WHERE bimboID=?p0 AND servizioID=?p1 AND data=CURDATE()", ids[0], ids[3]));
            Assert.Equal(9.00m, Convert.ToDecimal(Scalar(db, "SELECT prezzo FROM bimbiServizi WHERE bimboID=?p0 AND servizioID=?p1", ids[0], ids[3])));
            // Null means there is no bimbiServizi row at all for the second child.
            Assert.Null(Scalar(db, "SELECT qta FROM bimbiServizi WHERE bimboID=?p0", sara));
            Answering(DialogResult.Yes, () => form.Close());
        }

        [Fact]
        public void A_meal_recorded_for_a_past_day_is_charged_to_the_holder_of_that_day_s_contract() { RunAsAdmin(GetType(), nameof(A_meal_recorded_for_a_past_day_is_charged_to_the_holder_of_that_day_s_contract_)); }

        /// <summary>
        /// Two successive contracts cover the child's past: the mother's from 60 to 20 days ago and
        /// the father's from 19 days ago onward. A meal recorded 30 days ago falls in the mother's
        /// period, so the payment made for it must name her.
        /// </summary>
        public static void A_meal_recorded_for_a_past_day_is_charged_to_the_holder_of_that_day_s_contract_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            Exec(db, "UPDATE servizi SET prezzoSingolo=4.50 WHERE ID=?p0", ids[3]);
            Exec(db, "INSERT INTO adulti (tipo, dipAsilo, cognome, nome, sesso, cittadinanza, tipoDoc, condizione, bannato) VALUES ('Accompagnatore', 'ND', 'Neri', 'Ugo', 'Maschile', 'Italiana', 'Nessuno', 'Altro', '0')");
            string padre = Scalar(db, "SELECT MAX(ID) FROM adulti").ToString();
            // The mother held the contract until 20 days ago, the father holds the one after it.
            Exec(db, "INSERT INTO contratti (asilo, ragSocialeID, bimboID, sottoscrittoreID, dataSottoscrizione, dataInizio, dataFine, dfAdulto1, perc1, perc2, cauzione) " +
                "VALUES ('Nido', 1, ?p0, ?p1, CURDATE() - INTERVAL 60 DAY, CURDATE() - INTERVAL 60 DAY, CURDATE() - INTERVAL 20 DAY, ?p1, 100, 0, 0)", ids[0], ids[1]);
            // vecchio keeps the mother's contract id for its service row, while the father's
            // contract is reached through MAX(ID) instead.
            string vecchio = Scalar(db, "SELECT MAX(ID) FROM contratti").ToString();
            Exec(db, "INSERT INTO contrattiServizi (contrattoID, servizioID, tipo, prezzo, scontoPerc, scontoFisso) VALUES (?p0, ?p1, 'PS', 4.50, 0, 0)", vecchio, ids[3]);
            Exec(db, "INSERT INTO contratti (asilo, ragSocialeID, bimboID, sottoscrittoreID, dataSottoscrizione, dataInizio, dataFine, dfAdulto1, perc1, perc2, cauzione) " +
                "VALUES ('Nido', 1, ?p0, ?p1, CURDATE() - INTERVAL 19 DAY, CURDATE() - INTERVAL 19 DAY, CURDATE() + INTERVAL 1 YEAR, ?p1, 100, 0, 0)", ids[0], padre);
            Exec(db, "INSERT INTO contrattiServizi (contrattoID, servizioID, tipo, prezzo, scontoPerc, scontoFisso) VALUES ((SELECT MAX(ID) FROM contratti), ?p0, 'PS', 4.50, 0, 0)", ids[3]);

            // One meal recorded for a day 30 days ago.
            var form = new serviziAutoInsert();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            // Moving the date picker back 30 days makes both the list and the charge use that day.
            Get<DateTimePicker>(form, "dataTBox").Value = DateTime.Today.AddDays(-30);
            Get<ComboBox>(form, "servizio").SelectedIndex = 1;
            Answering(DialogResult.OK, () => Call(form, "updateListaButton_Click", null, EventArgs.Empty));
            // One row: the child holds a contract on that day.
            Assert.Single(Get<DataGridView>(form, "bimbiDGView").Rows);
            Get<RadioButton>(form, "impostaNumRButton").Checked = true;
            foreach (Control c in Get<NumericUpDown>(form, "impInt").Controls)
                if (c is TextBox) c.Text = "1";
            List<string> shown = Answering(DialogResult.OK, () => Call(form, "executeButton_Click", null, EventArgs.Empty));
            // The charge of that day goes to the mother, who held the contract then.
            object pagamento = Scalar(db, "SELECT ID FROM pagamenti WHERE bimboID=?p0 AND tipo='PS' AND dataInizio=CURDATE() - INTERVAL 30 DAY", ids[0]);
            // The payment is found by type PS and dataInizio equal to the chosen day; null means
            // no payment was made, and the messages are reported.
            Assert.True(pagamento != null, string.Join(" | ", shown));
            Assert.Equal(ids[1], Scalar(db, "SELECT adulto1ID FROM intestatari WHERE pagamentoID=?p0", pagamento).ToString());
            Answering(DialogResult.Yes, () => form.Close());
        }

        [Fact]
        public void The_automatic_generation_invoices_the_fees_of_a_contract_for_the_period() { RunAsAdmin(GetType(), nameof(The_automatic_generation_invoices_the_fees_of_a_contract_for_the_period_)); }

        /// <summary>
        /// Saves a contract with the monthly service through Contratti, then runs automatic invoice
        /// generation for the current month and expects one document, number 1, made out to the
        /// mother, totalling the month's fee of 80.00.
        /// </summary>
        public static void The_automatic_generation_invoices_the_fees_of_a_contract_for_the_period_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            // A contract with the monthly service, saved in Contratti: its fees are due payments.
            var contratti = new Contratti();
            // Unlike NuovoContratto, the child and subscriber are both set here before the service
            // is picked.
            contratti.setDatabase(db);
            contratti.Show();
            Application.DoEvents();
            contratti.formControl(Contratti.Form_State.STATE_NEW, "");
            var ins = Get<contrattiInsert>(contratti, "contrattiInsert");
            ins.setBimbo(ids[0]);
            ins.setSottoscrittore(ids[1]);
            var picker = new Form();
            Call(Get<contrattiServMod>(ins, "contrattiServ"), "servizio_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(ids[3], new[] { ids[3] }, picker));
            // newInsert must succeed; it runs inside Answering so its confirmation is answered OK.
            Answering(DialogResult.OK, () => Assert.True(ins.newInsert()));
            Answering(DialogResult.No, () => contratti.Close());

            var form = new DocFiscali();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            // mese is the first day of the current month, and AddMonths(1).AddDays(-1) gives its
            // last day, day 30 of a 30-day month.
            DateTime mese = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            var param = new NewDocFiscaleParam
            {
                tipologia = TipoInsDocFiscale.Automatico,
                docFiscale = DocFiscale.Fattura,
                data = DateTime.Today,
                dataScadenza = DateTime.MinValue,
                dataInizio = mese,
                dataFine = mese.AddMonths(1).AddDays(-1),
                ragSociale = new RagSocialiUtils.DatiRagSociale("1", RagSocialiUtils.TipoDati.GenerazioneDF, db),
                cancel = false,
            };
            // The automatic window is given the database, the fiscal documents screen's search and
            // insert controls and that screen as MDI parent before setForm receives the parameters
            // and the window is shown.
            var auto = new docFiscaliAutoInsert();
            auto.setDatabase(db);
            auto.setUserControlSearch(Get<docFiscaliSearch>(form, "docFiscaliSearch"));
            auto.setUserControlInsert(Get<docFiscaliInsert>(form, "docFiscaliInsert"));
            auto.setMdiParent(form);
            List<string> shown = Answering(DialogResult.OK, () => { auto.setForm(param); auto.Show(); Application.DoEvents(); });
            // Exactly one row is listed for the one contract saved above.
            Assert.Single(Get<DataGridView>(auto, "docDGView").Rows);
            shown.AddRange(Answering(DialogResult.OK, () => Call(auto, "generaButton_Click", null, EventArgs.Empty)));

            object doc = Scalar(db, "SELECT ID FROM docFiscali");
            Assert.True(doc != null, string.Join(" | ", shown));
            Assert.Equal(1, Convert.ToInt32(Scalar(db, "SELECT numero FROM docFiscali WHERE ID=?p0", doc)));
            Assert.Equal(ids[1], Scalar(db, "SELECT DISTINCT adulto1ID FROM intestatari WHERE docID=?p0", doc).ToString());
            // The month's fee of the service (amounts are stored net of VAT).
            Assert.Equal(80.00m, Convert.ToDecimal(Scalar(db, "SELECT SUM(prezzoTotale) FROM intestatari WHERE docID=?p0", doc)));
            // Both windows are closed, each with its question answered.
            Answering(DialogResult.OK, () => auto.Close());
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_top_up_is_sold_to_a_child_and_invoiced() { RunAsAdmin(GetType(), nameof(A_top_up_is_sold_to_a_child_and_invoiced_)); }

        /// <summary>
        /// Adds a prepaid service to an active contract, sells a 50.00 top-up from the top-ups
        /// window, checks its PR payment has no expiry, then issues an invoice for it from the
        /// top-ups grid and saves it as a document of type F.
        /// </summary>
        public static void A_top_up_is_sold_to_a_child_and_invoiced_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            // A prepaid service (top-up) in the child's active contract.
            Exec(db, "UPDATE servizi SET nome='Pasti prepagati', ricarica='1', prezzoSingolo=5.00 WHERE ID=?p0", ids[3]);
            // The contract is active from yesterday with the mother as subscriber by CONT; the
            // service row added next is of type PR with price 0.
            Exec(db, "INSERT INTO contratti (asilo, ragSocialeID, bimboID, sottoscrittoreID, dataSottoscrizione, dataInizio, dataFine, dfAdulto1, perc1, metodoPag1, perc2, cauzione) " +
                "VALUES ('Nido', 1, ?p0, ?p1, CURDATE(), CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 YEAR, ?p1, 100, 'CONT', 0, 0)", ids[0], ids[1]);
            Exec(db, "INSERT INTO contrattiServizi (contrattoID, servizioID, tipo, prezzo, scontoPerc, scontoFisso, perc, fisso, metodoPag) VALUES ((SELECT MAX(ID) FROM contratti), ?p0, 'PR', 0, 0, 0, 0, 0, 'CONT')", ids[3]);
            // The top-ups window runs in the program's main window, where the invoice opens too.
            var main = new Form { Name = "MainForm", IsMdiContainer = true, Width = 1200, Height = 900 };
            main.Show();
            // A plain Form named MainForm and made an MDI container hosts the top-ups window; the
            // invoice the window opens is later found among its MdiChildren.
            var form = new Ricariche_form { MdiParent = main };
            form.setDatabase(db);
            form.Show();
            // The static inizializzazioneInCorso flag is cleared before executeSearch; as a static
            // field it keeps that value for the rest of the process.
            ricaricheSearchInsert.inizializzazioneInCorso = false;
            form.executeSearch();
            Application.DoEvents();
            var search = Get<ricaricheSearchInsert>(form, "ricaricheSearchInsert");
            // Selecting the child makes the new top-up belong to that child.
            search.selectBimboID(ids[0]);
            Application.DoEvents();

            // Sold: a new top-up of 50.00 for the prepaid service.
            List<string> shown = new List<string>();
            // The window is found afterwards by type among Application.OpenForms, the last match
            // winning.
            Call(form, "nuovaButton_Click", null, EventArgs.Empty);   // the top-up window is not modal
            Application.DoEvents();
            RicaricheInsert ricarica = null;
            foreach (Form f in Application.OpenForms)
                if (f is RicaricheInsert) ricarica = (RicaricheInsert)f;
            Get<NumericUpDown>(ricarica, "importoNUDown").Value = 50.00m;
            shown.AddRange(Answering(DialogResult.Yes, () => Call(ricarica, "saveButton_Click", null, EventArgs.Empty)));
            // The window may already have closed on saving; it is closed here only if still shown.
            if (ricarica.Visible) ricarica.Close();
            object pagamento = Scalar(db, "SELECT ID FROM pagamenti WHERE bimboID=?p0 AND servizioID=?p1 AND tipo='PR'", ids[0], ids[3]);
            Assert.True(pagamento != null, string.Join(" | ", shown));
            // The payer row's prezzoTotale is the 50.00 typed into importoNUDown; the expiry read
            // next is DBNull.Value, meaning the row exists with an empty dataScadenza.
            Assert.Equal(50.00m, Convert.ToDecimal(Scalar(db, "SELECT prezzoTotale FROM intestatari WHERE pagamentoID=?p0", pagamento)));
            // The expiry box is left unticked, as a new top-up opens: no expiry is stored.
            Assert.Equal(DBNull.Value, Scalar(db, "SELECT dataScadenza FROM pagamenti WHERE ID=?p0", pagamento));

            // Invoiced: the document column of the top-up row, "Fattura" in the choice dialog.
            var righe = Get<DataGridView>(search, "ricaricheDGView");
            int riga = -1;
            // Top-up rows carry an ID made of R and the payment id, so the row is found by that
            // text; riga stays -1 if none matches.
            foreach (DataGridViewRow r in righe.Rows)
                if (r.Cells["ID"].Value.ToString() == "R" + pagamento) riga = r.Index;
            Assert.True(riga >= 0);
            // emettiDocFiscale is called with the row; the choice dialog it opens gets
            // DialogResult Yes, which closes it with that answer, and the document screen that
            // follows is looked for among the main window's MDI children.
            Driving<RicaricheEmettiFattRic>(scelta => { scelta.DialogResult = DialogResult.Yes; },
                () => Answering(DialogResult.OK, () => Call(search, "emettiDocFiscale", righe.Rows[riga])));
            DocFiscali docFiscali = null;
            foreach (Form f in main.MdiChildren)
                if (f is DocFiscali) docFiscali = (DocFiscali)f;
            Assert.NotNull(docFiscali);
            shown = Answering(DialogResult.Yes, () => Call(docFiscali, "saveButton_Click", null, EventArgs.Empty));
            // The invoice is tied to the top-up through intestatari.docID; both null and DBNull
            // count as not invoiced.
            object doc = Scalar(db, "SELECT docID FROM intestatari WHERE pagamentoID=?p0", pagamento);
            Assert.True(doc != null && doc != DBNull.Value, string.Join(" | ", shown));
            Assert.Equal("F", Scalar(db, "SELECT tipo FROM docFiscali WHERE ID=?p0", doc));
            // Closing the MDI container also closes its child windows.
            Answering(DialogResult.No, () => main.Close());
        }

        [Fact]
        public void Removing_a_service_from_a_contract_previews_the_payments_that_stay_and_drops_the_others() { RunAsAdmin(GetType(), nameof(Removing_a_service_from_a_contract_previews_the_payments_that_stay_and_drops_the_others_)); }

        /// <summary>
        /// Saves a contract with the monthly service, marks its first fee paid, reopens the
        /// contract, removes the service and saves; the preview raised by the save must list only
        /// the paid fee, and afterwards only that payment and no service row remain.
        /// </summary>
        public static void Removing_a_service_from_a_contract_previews_the_payments_that_stay_and_drops_the_others_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            Contratti form = NuovoContratto(db, ids[0], out contrattiInsert ins);
            ins.setSottoscrittore(ids[1]);
            var picker = new Form();
            Call(Get<contrattiServMod>(ins, "contrattiServ"), "servizio_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(ids[3], new[] { ids[3] }, picker));
            Answering(DialogResult.OK, () => Assert.True(ins.newInsert()));
            string contratto = Scalar(db, "SELECT ID FROM contratti WHERE bimboID=?p0", ids[0]).ToString();
            // The first monthly fee has been paid; the others are still due.
            string pagato = Scalar(db, "SELECT MIN(ID) FROM pagamenti WHERE contrattoID=?p0", contratto).ToString();
            // MIN(ID) is taken as the first fee, and its payer rows are marked paid directly in
            // the database.
            Exec(db, "UPDATE intestatari SET pagato='1' WHERE pagamentoID=?p0", pagato);
            // More than one payment is needed, so that removing the service has due payments to
            // drop.
            Assert.True(Convert.ToInt64(Scalar(db, "SELECT COUNT(*) FROM pagamenti WHERE contrattoID=?p0", contratto)) > 1);

            // The contract is opened again and its service removed.
            form.formControl(Contratti.Form_State.STATE_EDIT, contratto);
            // STATE_EDIT with the contract id loads it into the same form still open from the
            // insert.
            var serv = Get<contrattiServMod>(Get<contrattiInsert>(form, "contrattiInsert"), "contrattiServ");
            var righe = Get<DataGridView>(serv, "servizi");
            righe.ClearSelection();
            righe.Rows[0].Selected = true;
            // The removal asks for confirmation, answered Yes; the payments are checked only after
            // the save below.
            Answering(DialogResult.Yes, () => Call(serv, "cancellaServizioButton_Click", null, EventArgs.Empty));
            var anteprima = new List<string>();
            // The preview opens during saveModify, which receives the form's form_result object;
            // its grid IDs are collected before avantiButton_Click lets the save go on.
            Driving<ContrattiPreviewUpdate>(preview =>
            {
                foreach (DataGridViewRow r in Get<DataGridView>(preview, "anteprimaDGView").Rows)
                    anteprima.Add(r.Cells["ID"].Value.ToString());
                Call(preview, "avantiButton_Click", null, EventArgs.Empty);
            }, () => Answering(DialogResult.OK, () => Assert.True(Get<contrattiInsert>(form, "contrattiInsert").saveModify(Get<InfoNidoResult>(form, "form_result")))));
            // The preview showed the paid fee, the one payment that stays; the due ones are gone.
            Assert.Equal(new[] { "E" + pagato }, anteprima.ToArray());
            // The preview listed E followed by the paid payment's id. GROUP_CONCAT joins every
            // remaining payment id with commas, so equality with a single id shows exactly one
            // payment remains.
            Assert.Equal(pagato, Scalar(db, "SELECT GROUP_CONCAT(ID) FROM pagamenti WHERE contrattoID=?p0", contratto).ToString());
            Assert.Null(Scalar(db, "SELECT servizioID FROM contrattiServizi WHERE contrattoID=?p0", contratto));
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_MAv_return_file_marks_the_paid_document_paid_and_leaves_the_returned_one() { RunAsAdmin(GetType(), nameof(A_MAv_return_file_marks_the_paid_document_paid_and_leaves_the_returned_one_)); }

        /// <summary>
        /// Issues two MAv invoices, generates their MAv request, rewrites it into a bank return
        /// where the first disposition is paid and the second returned unpaid, writes it to a file
        /// and reads it through DocFiscaliFlussiReader, which must mark one document paid today and
        /// leave the other unpaid.
        /// </summary>
        public static void A_MAv_return_file_marks_the_paid_document_paid_and_leaves_the_returned_one_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            Exec(db, "INSERT INTO preferenze (chiave, valoreText, asilo) VALUES ('codiceSiaAsilo', 'A1B2C', 'Nido'), ('ibanAsilo', 'IT60X0542811101000000123456', 'Nido'), ('nomeAsilo', 'Nido Arcobaleno', 'Nido')");
            Exec(db, "UPDATE adulti SET indirizzo='Via Po 1', cap='10123', citta='Torino', prov='TO' WHERE ID=?p0", ids[1]);
            // Both invoices use the MAV method, and the mother was given an address just before.
            Invoice(db, ids[0], ids[1], "MAV", ids[3]);
            Invoice(db, ids[0], ids[1], "MAV", ids[3]);

            // The MAv request for both documents, as the generator writes it.
            var gen = new DocFiscaliFlussiGenerator();
            gen.setDatabase(db);
            gen.Show();
            Application.DoEvents();
            Get<ComboBox>(gen, "tipologiaFlussoCBox").SelectedIndex = 1;
            Text(gen, "causaleMAvTBox", "Rette");
            Get<ComboBox>(gen, "tipoBollettinoMAvCBox").SelectedIndex = 0;
            Answering(DialogResult.OK, () => Call(gen, "avantiButton_Click", null, EventArgs.Empty));
            Text(gen, "dataInizioTBox", DateTime.Today.ToString("dd/MM/yyyy"));
            Answering(DialogResult.OK, () => Call(gen, "aggiungiDocFiscaliButton_Click", null, EventArgs.Empty));
            // For MAv the flow is read right after adding the documents, with no second
            // avantiButton_Click as in the RID worker.
            string richiesta = Get<string>(gen, "flussoGenerato");
            Assert.True(richiesta.Length > 0, Get<TextBox>(gen, "erroriTBox").Text);
            Answering(DialogResult.Yes, () => gen.Close());

            // The bank's return: sender and receiver swapped in head and tail, the first disposition
            // paid (causale 07000), the second returned unpaid (07006).
            string[] righe = richiesta.Split('\n');
            // Splitting on '\n' keeps any '\r' at the end of each line, and the later join with
            // "\n" restores the original line ends.
            int disposizioni = 0;
            // Every rewrite below keeps each line's length: two equal fields swapped on head and
            // tail lines, characters 69 to 78 of each order line replaced by a copy of characters
            // 47 to 56, a five-character causale on the second order, and six date characters from
            // 109 to 114 on lines starting " 51".
            for (int i = 0; i < righe.Length; i++)
            {
                // Characters 3 to 7 and 8 to 12 change places; the record type before them and the
                // rest of the line after them are kept.
                if (righe[i].StartsWith(" IM") || righe[i].StartsWith(" EF"))
                    righe[i] = righe[i].Substring(0, 3) + righe[i].Substring(8, 5) + righe[i].Substring(3, 5) + righe[i].Substring(13);
                // The collecting bank (the same one) before the issuing bank's ABI/CAB.
                if (righe[i].StartsWith(" 14"))
                    righe[i] = righe[i].Substring(0, 69) + righe[i].Substring(47, 10) + righe[i].Substring(79);
                // The counter rises only on lines starting " 14", since && skips the increment
                // otherwise; the second such line gets 07006 in characters 28 to 32, and the first
                // keeps its generated causale.
                if (righe[i].StartsWith(" 14") && ++disposizioni == 2)
                    righe[i] = righe[i].Substring(0, 28) + "07006" + righe[i].Substring(33);
                // The date the bank collected the payment.
                if (righe[i].StartsWith(" 51"))
                    righe[i] = righe[i].Substring(0, 109) + DateTime.Today.ToString("ddMMyy") + righe[i].Substring(115);
            }
            // Two order lines are expected, one per document.
            Assert.Equal(2, disposizioni);
            // The file goes into the suite's temporary directory under a fixed name.
            string file = System.IO.Path.Combine(Suite.TempDir(), "ritorno.cbi");
            System.IO.File.WriteAllText(file, string.Join("\n", righe));

            var reader = new DocFiscaliFlussiReader();
            reader.setDatabase(db);
            reader.setForm();
            reader.Show();
            Application.DoEvents();
            // The file is picked in the open-file dialog.
            var dialog = Get<OpenFileDialog>(reader, "openFileDialog");
            dialog.FileName = file;
            // Driving presses the accept button of the window found under the name "DialogForm"
            // while apriButton_Click shows it; the FileName set beforehand is what the reader then
            // shows in fileTBox.
            Driving<Form>(f => f.AcceptButton.PerformClick(), () => Call(reader, "apriButton_Click", null, EventArgs.Empty), "DialogForm");
            Assert.Equal(file, Get<TextBox>(reader, "fileTBox").Text);
            // The first avantiButton_Click reads the file into two dispositions; the second
            // applies them to the documents.
            List<string> shown = Answering(DialogResult.OK, () => Call(reader, "avantiButton_Click", null, EventArgs.Empty));
            Assert.Equal(2, Get<DataGridView>(reader, "dispMAvDGView").Rows.Count);
            shown.AddRange(Answering(DialogResult.OK, () => Call(reader, "avantiButton_Click", null, EventArgs.Empty)));
            // The document of the first disposition is paid on the bank's date, the other is not.
            Assert.Equal(1L, Convert.ToInt64(Scalar(db, "SELECT COUNT(*) FROM docFiscali WHERE pagato='1' AND dataPagamento=CURDATE()")));
            // Exactly one document each way: one paid with today's date, one unpaid.
            Assert.Equal(1L, Convert.ToInt64(Scalar(db, "SELECT COUNT(*) FROM docFiscali WHERE pagato='0'")));
            // Documenti fiscali shows it paid: its intestatari carry the payment.
            Assert.Equal(1L, Convert.ToInt64(Scalar(db, "SELECT COUNT(DISTINCT docID) FROM intestatari WHERE pagato='1' AND dataPagamento=CURDATE()")));
            Answering(DialogResult.Yes, () => reader.Close());
        }

        [Fact]
        public void A_MAv_return_file_with_an_accounting_note_between_its_orders_is_read_whole() { RunAsAdmin(GetType(), nameof(A_MAv_return_file_with_an_accounting_note_between_its_orders_is_read_whole_)); }

        /// <summary>
        /// Builds a MAv return as above but leaves causali and dates as generated, inserts a bank
        /// accounting note between the two orders and parses the text directly with
        /// MAvUtils.parseFlussoDiRitorno, which must report no error, both dispositions and one
        /// accounting note.
        /// </summary>
        public static void A_MAv_return_file_with_an_accounting_note_between_its_orders_is_read_whole_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            Exec(db, "INSERT INTO preferenze (chiave, valoreText, asilo) VALUES ('codiceSiaAsilo', 'A1B2C', 'Nido'), ('ibanAsilo', 'IT60X0542811101000000123456', 'Nido'), ('nomeAsilo', 'Nido Arcobaleno', 'Nido')");
            Exec(db, "UPDATE adulti SET indirizzo='Via Po 1', cap='10123', citta='Torino', prov='TO' WHERE ID=?p0", ids[1]);
            Invoice(db, ids[0], ids[1], "MAV", ids[3]);
            Invoice(db, ids[0], ids[1], "MAV", ids[3]);
            var gen = new DocFiscaliFlussiGenerator();
            gen.setDatabase(db);
            gen.Show();
            Application.DoEvents();
            Get<ComboBox>(gen, "tipologiaFlussoCBox").SelectedIndex = 1;
            Text(gen, "causaleMAvTBox", "Rette");
            Get<ComboBox>(gen, "tipoBollettinoMAvCBox").SelectedIndex = 0;
            Answering(DialogResult.OK, () => Call(gen, "avantiButton_Click", null, EventArgs.Empty));
            Text(gen, "dataInizioTBox", DateTime.Today.ToString("dd/MM/yyyy"));
            Answering(DialogResult.OK, () => Call(gen, "aggiungiDocFiscaliButton_Click", null, EventArgs.Empty));
            string richiesta = Get<string>(gen, "flussoGenerato");
            Assert.True(richiesta.Length > 0, Get<TextBox>(gen, "erroriTBox").Text);
            Answering(DialogResult.Yes, () => gen.Close());

            // The bank's return: sender and receiver swapped in head and tail, the collecting bank
            // in the orders, and the bank's accounting note (records 10 and 70) between them.
            string[] righe = richiesta.Split('\n');
            // Same rewrite of head, tail and order lines as the previous worker, without the
            // causale or date changes.
            for (int i = 0; i < righe.Length; i++)
            {
                if (righe[i].StartsWith(" IM") || righe[i].StartsWith(" EF"))
                    righe[i] = righe[i].Substring(0, 3) + righe[i].Substring(8, 5) + righe[i].Substring(3, 5) + righe[i].Substring(13);
                if (righe[i].StartsWith(" 14"))
                    righe[i] = righe[i].Substring(0, 69) + righe[i].Substring(47, 10) + righe[i].Substring(79);
            }
            string ritorno = string.Join("\n", righe);
            // The note's fields are set through the record's properties and written with
            // toStringLine; its record 70 carries only the same progressive number 3.
            var nota = new MAv_R_10 { numeroProgressivo_o_V = 3, dataCreazione_o_F = DateTime.Today, dataValuta_o_F = DateTime.Today, causale_o_V = 7000,
                importo_o_F = 16640, segno_o_V = "+", codiceDivisa_o_V = "E", riferimento_o_N = "", contoCreditore_o_F = "123456" };
            // The inner IndexOf finds the first order's line break and searching again from the
            // next character finds the second's, so the note is inserted between the two orders.
            ritorno = ritorno.Insert(ritorno.IndexOf("\r\n 14", ritorno.IndexOf("\r\n 14") + 1), nota.toStringLine() + new MAv_R_70 { numeroProgressivo_o_V = 3 }.toStringLine());
            // Parsing works on the text alone; no file or window is used.
            FlussoDiRitornoMAv flusso = MAvUtils.parseFlussoDiRitorno(ritorno, db);
            Assert.True(string.IsNullOrEmpty(flusso.error), flusso.error);
            Assert.Equal(2, flusso.disposizioni.Length);
            // The note is counted apart from the dispositions, which stay two.
            Assert.Single(flusso.promemoriaContabile);
        }
    }
}
