using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin;
using Xunit;
using static InfoAsilo.Tests.AdminScreens;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// Admin registries and enrolment (jobs 2-6): each screen saves through its own code on the
    /// seeded schema and finds the record again through its own search.
    /// </summary>
    [Collection("Admin screens")]
    public class AdminRegistryTests
    {
        static AdminRegistryTests()
        {
            // The trial licence enables every module (LicenseRegMode).
            MainForm.moduliAttivi.anagrafiche = true;
            MainForm.moduliAttivi.contrattualistica = true;
            MainForm.moduliAttivi.gestEconomica = true;
        }

        static DataTable Found(SchedeSearch search, string text)
        {
            Text(search, "searchBox", text);
            search.executeSearch();
            return (DataTable)Get<DataGridView>(search, "resultDataGrid").DataSource;
        }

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

        [Fact]
        public void A_child_saved_in_Bambini_is_found_by_its_search_and_an_empty_required_field_stops_the_save() { RunAsAdmin(GetType(), nameof(A_child_saved_in_Bambini_is_found_by_its_search_and_an_empty_required_field_stops_the_save_)); }

        public static void A_child_saved_in_Bambini_is_found_by_its_search_and_an_empty_required_field_stops_the_save_()
        {
            InfoNidoDB db = Database();
            var form = new Bambini();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(Bambini.Form_State.STATE_NEW, "");
            var ins = Get<bambiniInsert>(form, "bambiniInsert");

            // Error path: no surname, no save and the required-fields message.
            FillChild(ins, "");
            bool saved = true;
            List<string> shown = Answering(DialogResult.OK, () => saved = ins.newInsert());
            Assert.False(saved);
            Assert.Contains(AdminText("saveNewCampiObbligatori"), shown);

            FillChild(ins, "Rossini");
            Answering(DialogResult.Yes, () => saved = ins.newInsert());
            Assert.True(saved);
            Assert.Equal("Luca", Scalar(db, "SELECT nome FROM bimbi WHERE cognome=?p0", "Rossini"));

            form.formControl(Bambini.Form_State.STATE_SEARCH, "");
            DataTable rows = Found(Get<bambiniSearch>(form, "bambiniSearch"), "Rossini");
            Assert.Single(rows.Rows);
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void An_adult_saved_in_Adulti_is_found_and_one_without_a_name_is_refused() { RunAsAdmin(GetType(), nameof(An_adult_saved_in_Adulti_is_found_and_one_without_a_name_is_refused_)); }

        public static void An_adult_saved_in_Adulti_is_found_and_one_without_a_name_is_refused_()
        {
            InfoNidoDB db = Database();
            var form = new Adulti();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(Adulti.Form_State.STATE_NEW, "");
            var ins = Get<adultiInsert>(form, "insert");
            var campi = Get<Dictionary<string, Control>>(ins, "campi");

            campi["cognome"].Text = "Verdi";
            List<string> shown = Answering(DialogResult.OK, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            Assert.Contains(AdminText("saveNewCampiObbligatori"), shown);
            Assert.Null(Scalar(db, "SELECT ID FROM adulti WHERE cognome=?p0", "Verdi"));

            campi["nome"].Text = "Anna";
            campi["email"].Text = "anna.verdi@example.org";
            Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            Assert.Equal("anna.verdi@example.org", Scalar(db, "SELECT email FROM adulti WHERE cognome=?p0 AND nome=?p1", "Verdi", "Anna"));
            DataTable rows = Found(Get<SchedeSearch>(form, "search"), "Verdi");
            Assert.Single(rows.Rows);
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
            Get<ComboBox>(ins, "tipo").SelectedItem = "Cliente";
            Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));
            Assert.NotNull(Scalar(db, "SELECT ID FROM clientiFornitori WHERE ragioneSociale=?p0", "Mensa Sole srl"));

            var search = Get<clientiFornitoriSearch>(form, "search");
            search.setFilter(clientiFornitoriSearch.filterType.CLIENTI, false, false, false);
            Assert.Single(Found(search, "Mensa Sole").Rows);
            form.Close();
        }
    }
}
