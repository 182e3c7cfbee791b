/*
 * Runs each component scenario as its own Mono process of CompChild and fails when that process
 * exits non-zero, with what it printed as the message. Database scenarios go through Scenario,
 * which forces the one-time schema load, checks that it returned 0, and passes the scenario name
 * and schema name as the child's arguments. The print test skips the schema and gives the child a
 * PDF path and a registry folder of its own.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// Jobs of the shared components (004) on a database loaded by the project's schema: each test
    /// runs one scenario of tests/CompChild, a program titled as the admin program.
    /// </summary>
    public class ComponentsDbTests
    {
        // One schema per checkout, so that test runs of several checkouts on one server do not
        // reload each other's data.
        static readonly string Schema = Suite.Schema("infoasilo_comp");

        /// <summary>
        /// Lazy runs LoadSchema at most once, however many tests call Scenario. In its default
        /// thread-safe mode a concurrent caller waits for the first load, and a load that throws is
        /// cached, so every later scenario fails with the same exception.
        /// </summary>
        static readonly Lazy<int> caricamento = new Lazy<int>(() => Suite.LoadSchema(Schema));

        static readonly string Child = Path.Combine(Suite.Root, "tests", "CompChild", "bin", "Debug", "CompChild.exe");

        /// <summary>Runs the child under Mono; a failure shows what the child printed.</summary>
        static void Run(string arguments, string registry = null)
        {
            // The child path is quoted so that a root with spaces stays one argument. The scenario
            // arguments follow unquoted, so a scenario or schema name must not contain spaces.
            var psi = new ProcessStartInfo("mono", "\"" + Child + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(Child),
            };
            // MONO_IOMAP=all lets Mono resolve Windows-style paths that use backslashes or a
            // different letter case.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (registry != null)
                psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (var p = Process.Start(psi))
            {
                // Output is read to its end before WaitForExit, because waiting first could hang
                // once the child fills the pipe buffer.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, arguments + ": " + output);
            }
        }

        static void Scenario(string nome)
        {
            // Reading Value forces the load and stops the test before the child starts if the load
            // returned anything but 0.
            Assert.Equal(0, caricamento.Value);
            Run(nome + " " + Schema);
        }

        [Fact]
        public void AutoConfigDB_finds_the_database_and_writes_it_into_the_options()
        {
            Scenario("autoconfig");
        }

        [Fact]
        public void DatabaseSelectForm_connects_to_the_chosen_site_and_writes_it_into_the_options()
        {
            Scenario("sceltasede");
        }

        [Fact]
        public void Stampe_opens_each_print_in_a_tab_of_the_viewer()
        {
            // Needs no database: one empty key folder is made under LocalMachine in a fresh
            // registry folder, and a file holding only a PDF header line is passed, quoted, as the
            // print to open.
            string reg = Suite.TempDir();
            Directory.CreateDirectory(Path.Combine(reg, "LocalMachine", "software", "adobe", "acrobat reader"));
            string pdf = Path.Combine(Suite.TempDir(), "elenco.pdf");
            File.WriteAllText(pdf, "%PDF-1.4\n");
            Run("stampe \"" + pdf + "\"", reg);
        }

        [Fact]
        public void Site_and_company_pickers_fill_from_the_database_and_report_the_choice()
        {
            Scenario("selezione");
        }

        [Fact]
        public void SediBox_links_a_new_record_to_the_chosen_sites_and_saves_the_dialog_changes()
        {
            Scenario("sedibox");
        }

        [Fact]
        public void ListeEdit_saves_a_new_account()
        {
            Scenario("liste");
        }

        [Fact]
        public void ListeEdit_opened_modal_saves_a_new_account_once_linked_to_the_chosen_company()
        {
            Scenario("listemodale");
        }

        [Fact]
        public void RFIDForm_links_each_read_tag_to_the_next_selected_adult()
        {
            Scenario("rfid");
        }

        [Fact]
        public void GestPresenzeBimboForm_lists_the_stay_of_the_day_with_its_entry_time_and_saves_the_companion_picked_also_after_Tab_into_the_companion_cells()
        {
            Scenario("presenze");
        }

        [Fact]
        public void GestPresenzeBimboForm_saving_a_stay_on_the_contract_s_last_day_records_the_service_delivered_at_entry()
        {
            Scenario("erogazione");
        }

        [Fact]
        public void Login_creates_the_first_administrator_then_checks_the_password()
        {
            Scenario("login");
        }
    }
}
