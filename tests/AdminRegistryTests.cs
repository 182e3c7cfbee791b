/*
 * Drives the admin Windows Forms screens against the database returned by Database() and checks
 * each outcome twice: once by querying the tables directly, and once through the screen's own
 * search or result grid. Each [Fact] only passes its class and the name of a static twin method to
 * RunAsAdmin, and the twin holds the actual steps. Every twin follows the same order: bind the
 * form with setDatabase, show it, pump messages, switch it to its new-record state, fill controls
 * by name and call the save or next handlers. Message boxes are answered through Answering, which
 * returns the texts that the asserts inspect. The only state these tests share is the static
 * MainForm.moduliAttivi flags, which are set once by the static constructor.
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
    /// Admin registries and enrolment: each screen saves through its own code on the
    /// seeded schema and finds the record again through its own search.
    /// </summary>
    [Collection("Admin screens")]
    public class AdminRegistryTests
    {
        /// <summary>
        /// A static constructor runs once, before the class is first used, so the flags are set
        /// before any twin method opens a screen; nothing in this class sets them back afterwards.
        /// </summary>
        static AdminRegistryTests()
        {
            // The trial licence enables every module (LicenseRegMode).
            MainForm.moduliAttivi.anagrafiche = true;
            MainForm.moduliAttivi.contrattualistica = true;
            MainForm.moduliAttivi.gestEconomica = true;
        }

        /// <summary>
        /// Types the text into the search box, runs executeSearch and returns the result grid's
        /// DataSource. The cast throws if the grid is bound to anything other than a DataTable; one
        /// caller ignores the returned rows and relies only on the grid being filled so that a row
        /// can be selected.
        /// </summary>
        static DataTable Found(SchedeSearch search, string text)
        {
            Text(search, "searchBox", text);
            search.executeSearch();
            return (DataTable)Get<DataGridView>(search, "resultDataGrid").DataSource;
        }

        /// <summary>
        /// Fills the child fields these tests use and leaves only the surname to the caller. An
        /// empty surname takes the required-fields path and a real one takes the save path. Setting
        /// SelectedIndex to 0 picks the first sex entry, so the combo must hold at least one item.
        /// </summary>
        static void FillChild(bambiniInsert ins, string cognome)
        {
            Text(ins, "cognome", cognome);
            Text(ins, "nome", "Luca");
            Get<ComboBox>(ins, "sesso").SelectedIndex = 0;
            Text(ins, "cittaNascita", "Torino");
            Text(ins, "provNascita", "TO");
            Text(ins, "indirizzo", "Via Roma 1");
            Text(ins, "cap", "10100");
            Text(ins, "citta", "Torino");
            Text(ins, "prov", "TO");
        }

        /// <summary>
        /// The twin is found by its name through nameof, so renaming the twin also updates this
        /// call; every other [Fact] here follows the same pattern.
        /// </summary>
        [Fact]
        public void A_child_saved_in_Bambini_is_found_by_its_search_and_an_empty_required_field_stops_the_save() { RunAsAdmin(GetType(), nameof(A_child_saved_in_Bambini_is_found_by_its_search_and_an_empty_required_field_stops_the_save_)); }

        public static void A_child_saved_in_Bambini_is_found_by_its_search_and_an_empty_required_field_stops_the_save_()
        {
            InfoNidoDB db = Database();
            var form = new Bambini();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            // The insert control has to be fetched after the form switches to STATE_NEW, because
            // the assertions below work on that control.
            form.formControl(Bambini.Form_State.STATE_NEW, "");
            var ins = Get<bambiniInsert>(form, "bambiniInsert");

            // Error path: no surname, no save and the required-fields message.
            FillChild(ins, "");
            // Starting at true makes Assert.False prove that newInsert really returned false,
            // rather than the lambda never running.
            bool saved = true;
            List<string> shown = Answering(DialogResult.OK, () => saved = ins.newInsert());
            Assert.False(saved);
            Assert.Contains(AdminText("saveNewCampiObbligatori"), shown);

            FillChild(ins, "Rossini");
            Answering(DialogResult.Yes, () => saved = ins.newInsert());
            Assert.True(saved);
            Assert.Equal("Luca", Scalar(db, "SELECT nome FROM bimbi WHERE cognome=?p0", "Rossini"));

            // The search control is fetched only after the switch to STATE_SEARCH, mirroring the
            // insert step above.
            form.formControl(Bambini.Form_State.STATE_SEARCH, "");
            DataTable rows = Found(Get<bambiniSearch>(form, "bambiniSearch"), "Rossini");
            Assert.Single(rows.Rows);
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void An_adult_chosen_in_the_picker_is_listed_by_name_among_the_authorised() { RunAsAdmin(GetType(), nameof(An_adult_chosen_in_the_picker_is_listed_by_name_among_the_authorised_)); }

        public static void An_adult_chosen_in_the_picker_is_listed_by_name_among_the_authorised_()
        {
            InfoNidoDB db = Database();
            // From the asserts below, ids[1] is the adult Paola Neri; the enrolment test uses
            // ids[0] as a child.
            string[] ids = Seed(db);
            var form = new Bambini();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(Bambini.Form_State.STATE_NEW, "");
            var ins = Get<bambiniInsert>(form, "bambiniInsert");
            // The second action clicks the add-authorised button, and the first works the
            // AdultiSelect picker: it searches for Neri so the grid holds that adult, selects
            // ids[1] and presses the select button.
            Driving<AdultiSelect>(sel =>
            {
                var search = Get<adultiSearch>(sel, "adultiSearch");
                Found(search, "Neri");
                search.selectID(ids[1]);
                Call(sel, "selezionaButton_Click", null, EventArgs.Empty);
            }, () => Call(ins, "aggiungiAutorizzatoButton_Click", null, EventArgs.Empty));
            var autorizzati = Get<DataGridView>(ins, "autorizzati");
            // The first row of the authorised grid gets the adult's ID, and its display column
            // shows the first name before the surname.
            Assert.Equal(ids[1], autorizzati["adultoID", 0].Value);
            Assert.Equal("Paola Neri", autorizzati["nomeCognome", 0].Value);
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void An_adult_saved_in_Adulti_with_its_IBAN_is_found_and_one_without_a_name_or_with_a_wrong_IBAN_is_refused() { RunAsAdmin(GetType(), nameof(An_adult_saved_in_Adulti_with_its_IBAN_is_found_and_one_without_a_name_or_with_a_wrong_IBAN_is_refused_)); }

        public static void An_adult_saved_in_Adulti_with_its_IBAN_is_found_and_one_without_a_name_or_with_a_wrong_IBAN_is_refused_()
        {
            InfoNidoDB db = Database();
            var form = new Adulti();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(Adulti.Form_State.STATE_NEW, "");
            var ins = Get<adultiInsert>(form, "insert");
            // The private campi dictionary maps each field name to its input control, so the
            // fields are filled by key rather than by control name.
            var campi = Get<Dictionary<string, Control>>(ins, "campi");

            campi["cognome"].Text = "Verdi";
            // With only the surname filled, the save must show the required-fields text and leave
            // no Verdi row in adulti.
            List<string> shown = Answering(DialogResult.OK, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            Assert.Contains(AdminText("saveNewCampiObbligatori"), shown);
            Assert.Null(Scalar(db, "SELECT ID FROM adulti WHERE cognome=?p0", "Verdi"));

            campi["nome"].Text = "Anna";
            campi["email"].Text = "anna.verdi@example.org";
            campi["banca"].Text = "Banca Sella";
            campi["IBAN"].Text = "IT60X0542811101000000123457";     // a wrong check digit
            shown = Answering(DialogResult.OK, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            // Comparing against a one-element array proves the IBAN check-digit error is the only
            // message, so the required fields now pass and the IBAN alone blocks the save.
            Assert.Equal(new[] { AdminText("opzSistemaIbanCheckDigitError") }, shown);
            Assert.Null(Scalar(db, "SELECT ID FROM adulti WHERE cognome=?p0", "Verdi"));

            // This IBAN differs from the refused one only in its last digit; the asserts show it
            // is accepted and stored exactly as typed.
            campi["IBAN"].Text = "IT60X0542811101000000123456";
            Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            Assert.Equal("anna.verdi@example.org", Scalar(db, "SELECT email FROM adulti WHERE cognome=?p0 AND nome=?p1", "Verdi", "Anna"));
            // The debtor's bank and IBAN, which the RID flow reads (RIDUtils, Error 012).
            Assert.Equal("Banca Sella", Scalar(db, "SELECT banca FROM adulti WHERE cognome=?p0", "Verdi"));
            Assert.Equal("IT60X0542811101000000123456", Scalar(db, "SELECT IBAN FROM adulti WHERE cognome=?p0", "Verdi"));
            DataTable rows = Found(Get<SchedeSearch>(form, "search"), "Verdi");
            Assert.Single(rows.Rows);
            // The search grid exposes the first name in a column named Nome.
            Assert.Equal("Anna", rows.Rows[0]["Nome"]);
            form.Close();
        }

        [Fact]
        public void A_paediatrician_saved_in_Pediatri_is_found_by_its_search() { RunAsAdmin(GetType(), nameof(A_paediatrician_saved_in_Pediatri_is_found_by_its_search_)); }

        public static void A_paediatrician_saved_in_Pediatri_is_found_by_its_search_()
        {
            InfoNidoDB db = Database();
            var form = new Pediatri();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(Pediatri.Form_State.STATE_NEW, "");
            var ins = Get<pediatriInsert>(form, "insert");
            Text(ins, "cognome", "Bianchi");
            Text(ins, "nome", "Carlo");
            Text(ins, "indirizzo", "Corso Francia 2");
            Text(ins, "cap", "10138");
            Text(ins, "citta", "Torino");
            Text(ins, "prov", "TO");
            // The filled fields are enough for a save; success is shown only through the search
            // finding a single Bianchi row.
            Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            Assert.Single(Found(Get<SchedeSearch>(form, "search"), "Bianchi").Rows);
            form.Close();
        }

        [Fact]
        public void A_customer_saved_in_ClientiFornitori_is_found_under_the_customers_filter() { RunAsAdmin(GetType(), nameof(A_customer_saved_in_ClientiFornitori_is_found_under_the_customers_filter_)); }

        public static void A_customer_saved_in_ClientiFornitori_is_found_under_the_customers_filter_()
        {
            InfoNidoDB db = Database();
            var form = new ClientiFornitori();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(ClientiFornitori.Form_State.STATE_NEW, "");
            var ins = Get<clientiFornitoriInsert>(form, "insert");
            Text(ins, "ragioneSociale", "Mensa Sole srl");
            Text(ins, "indirizzo", "Via Po 3");
            Text(ins, "cap", "10123");
            Text(ins, "citta", "Torino");
            Text(ins, "prov", "TO");
            // SelectedItem changes only if "Cliente" is one of the combo's items; otherwise the
            // type stays unset.
            Get<ComboBox>(ins, "tipo").SelectedItem = "Cliente";
            Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            Assert.NotNull(Scalar(db, "SELECT ID FROM clientiFornitori WHERE ragioneSociale=?p0", "Mensa Sole srl"));

            var search = Get<clientiFornitoriSearch>(form, "search");
            // This filter restricts results to customers. The search text "Mensa Sole" is only the
            // start of the saved name, so the assert also relies on the search matching part of a
            // name.
            search.setFilter(clientiFornitoriSearch.filterType.CLIENTI, false, false, false);
            Assert.Single(Found(search, "Mensa Sole").Rows);
            form.Close();
        }

        [Fact]
        public void The_enrolment_check_flags_a_child_without_an_active_contract_and_not_once_it_has_one() { RunAsAdmin(GetType(), nameof(The_enrolment_check_flags_a_child_without_an_active_contract_and_not_once_it_has_one_)); }

        public static void The_enrolment_check_flags_a_child_without_an_active_contract_and_not_once_it_has_one_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            var check = new WizardVerificaIscrizioneBimbo();
            check.setDatabase(db);
            check.Show();
            Application.DoEvents();
            // The child picker hands its choice to this handler.
            var picker = new Form();
            // The event args carry ids[0] both as the chosen ID and as the only entry in the list.
            Call(check, "bambino_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(ids[0], new[] { ids[0] }, picker));
            // Right after seeding, the child has no contract, so the check lists a Contratti
            // warning.
            Assert.Contains("Contratti", Warnings(check));

            // The contract runs from yesterday to a year ahead, so today falls inside it whatever
            // day the test runs; ?p0 and ?p1 take the child and the adult who signs.
            Exec(db, "INSERT INTO contratti (asilo, ragSocialeID, bimboID, sottoscrittoreID, dataSottoscrizione, dataInizio, dataFine, perc1, perc2, cauzione) " +
                "VALUES ('Nido', 1, ?p0, ?p1, CURDATE(), CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 YEAR, 100, 0, 0)", ids[0], ids[1]);
            // The refresh reruns the check. The Gruppi warning stays, which shows the list was
            // rebuilt rather than just cleared.
            Call(check, "refreshButton_Click", null, EventArgs.Empty);
            Assert.DoesNotContain("Contratti", Warnings(check));
            Assert.Contains("Gruppi", Warnings(check));
            check.Close();
        }

        [Fact]
        public void The_wizard_enrols_a_child_with_father_mother_section_and_a_contract_signed_by_the_mother() { RunAsAdmin(GetType(), nameof(The_wizard_enrols_a_child_with_father_mother_section_and_a_contract_signed_by_the_mother_)); }

        public static void The_wizard_enrols_a_child_with_father_mother_section_and_a_contract_signed_by_the_mother_()
        {
            InfoNidoDB db = Database();
            Exec(db, "INSERT INTO sezioni (asilo, nome, dataInizio, dataFine, gruppiXML) VALUES ('Nido', 'Api', CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 YEAR, '')");
            // MAX(ID) assumes the section inserted just above has the highest ID in the table.
            string sezione = Scalar(db, "SELECT MAX(ID) FROM sezioni").ToString();
            // The wizard runs as a window of the program's main window, as MainForm opens it.
            var main = new Form { Name = "MainForm", IsMdiContainer = true, Width = 1200, Height = 900 };
            main.Show();
            // The wizard's MdiParent needs the form above to be an MDI container.
            var wizard = new WizardIscrizioneBimbo { MdiParent = main };
            wizard.setDatabase(db);
            wizard.Show();
            Application.DoEvents();
            // The pages are private fields of the wizard's uc object, which is read untyped;
            // bimbo, padre, madre and contrattoSezione are fetched from it.
            object uc = Get<object>(wizard, "uc");
            var bimbo = Get<WizardIscrizioneBimboBimbo>(uc, "bimbo");
            bimbo.cognome.Text = "Gialli";
            bimbo.nome.Text = "Marco";
            bimbo.sesso.SelectedIndex = 0;
            bimbo.cittaNascita.Text = "Asti";
            bimbo.provNascita.Text = "AT";
            bimbo.indirizzo.Text = "Via Verdi 5";
            bimbo.cap.Text = "14100";
            bimbo.citta.Text = "Asti";
            bimbo.prov.Text = "AT";
            // Both checkboxes are needed for the two authorised Padre and Madre rows in parentele
            // that the later count expects.
            bimbo.autPadre.Checked = true;
            bimbo.autMadre.Checked = true;
            Answering(DialogResult.No, () => Call(wizard, "avantiButton_Click", null, EventArgs.Empty));
            // Each triple gives the page field, the first name and the sex item. The father comes
            // before the mother because each Avanti click moves one page forward.
            foreach (string[] genitore in new[] { new[] { "padre", "Piero", "Maschile" }, new[] { "madre", "Rita", "Femminile" } })
            {
                var adulto = Get<WizardIscrizioneBimboAdulto>(uc, genitore[0]);
                adulto.cognome.Text = "Gialli";
                adulto.nome.Text = genitore[1];
                adulto.sesso.SelectedItem = genitore[2];
                adulto.cittaNascita.Text = "Asti";
                adulto.provNascita.Text = "AT";
                Answering(DialogResult.No, () => Call(wizard, "avantiButton_Click", null, EventArgs.Empty));
            }
            var contrattoSezione = Get<WizardIscrizioneBimboContrattoSezione>(uc, "contrattoSezione");
            contrattoSezione.creaContratto.Checked = true;
            // Index 1 is expected to be the mother, as the later check of sottoscrittoreID against
            // madreID confirms.
            contrattoSezione.sottoscrittore.SelectedIndex = 1;
            contrattoSezione.iscrizioneSezione.Checked = true;
            var picker = new Form();
            Call(contrattoSezione, "sezione_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(sezione, new[] { sezione }, picker));
            List<string> shown = Answering(DialogResult.No, () => Call(wizard, "fineButton_Click", null, EventArgs.Empty));

            // The ToString calls on these Scalar results throw if the wizard saved no matching
            // row, which fails the test early.
            string bimboID = Scalar(db, "SELECT ID FROM bimbi WHERE cognome='Gialli' AND nome='Marco'").ToString();
            Assert.Equal(2L, Convert.ToInt64(Scalar(db, "SELECT COUNT(*) FROM parentele WHERE bimboID=?p0 AND autorizzato='1' AND tipo IN ('Padre', 'Madre')", bimboID)));
            Assert.Equal(sezione, Scalar(db, "SELECT sezioneID FROM bimbiSezioni WHERE bimboID=?p0", bimboID).ToString());
            string madreID = Scalar(db, "SELECT adultoID FROM parentele WHERE bimboID=?p0 AND tipo='Madre'", bimboID).ToString();

            // The wizard hands the child and the mother to a new contract in Contratti.
            Contratti contratti = null;
            // The wizard hands the contract to a Contratti window opened among the main form's MDI
            // children, so it is found by type there.
            foreach (Form f in main.MdiChildren)
                if (f is Contratti) contratti = (Contratti)f;
            Assert.NotNull(contratti);
            var ins = Get<contrattiInsert>(contratti, "contrattiInsert");
            Assert.Equal(bimboID, ins.getBimboID());
            bool saved = false;
            shown = Answering(DialogResult.OK, () => saved = ins.newInsert());
            // The shown messages are joined into the failure text, so a refused save reports why.
            Assert.True(saved, string.Join(" | ", shown));
            Assert.Equal(madreID, Scalar(db, "SELECT sottoscrittoreID FROM contratti WHERE bimboID=?p0", bimboID).ToString());
            // Closing the main form also closes its MDI children, including the wizard and
            // Contratti.
            Answering(DialogResult.Yes, () => main.Close());
        }

        /// <summary>
        /// Collects the first cell of each row in the check's error grid; ToString throws if that
        /// cell holds null.
        /// </summary>
        static List<string> Warnings(Form check)
        {
            var list = new List<string>();
            foreach (DataGridViewRow r in Get<DataGridView>(check, "error").Rows)
                list.Add(r.Cells[0].Value.ToString());
            return list;
        }
    }
}
