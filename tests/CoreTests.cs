/*
 * Tests the core library by running CoreChild from a fresh copy of its build folder, one Mono
 * process per call, and reading its output and exit code. Before each connection check, the
 * helpers write the softwareInfo row directly over a MySQL connection. That way the child's
 * Connect status can be matched against a known closed flag and version window. The site-filter
 * test builds its own bimbi and sediBimbi tables in the same schema.
 */
using System.Diagnostics;
using System.IO;
using InfoNido;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>The core library (003) as the programs call it.</summary>
    public class CoreTests
    {
        static readonly string Schema = Suite.Schema("infoasilo_coretest");
        /// <summary>
        /// Format slot {1} becomes the software version and {0} the compatibility version, so
        /// verMin lands in compatibilita and verMax in software.
        /// </summary>
        const string Compat = "<licenza><software><nome>InfoNido Admin</nome><ver>{1}</ver></software>"
            + "<compatibilita><nome>InfoNido Admin</nome><ver>{0}</ver></compatibilita></licenza>";

        // CoreChild (title "InfoNido Admin", version 2.0.0.0), copied into a folder of its own so
        // that its options file (opt.dll beside the program) is the test's own.
        static string ChildFolder()
        {
            string dir = Suite.TempDir();
            foreach (string f in Directory.GetFiles(Path.Combine(Suite.Root, "tests", "CoreChild", "bin", "Debug")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            return dir;
        }

        /// <summary>
        /// Starts the copied CoreChild with its own folder as working directory. It returns the
        /// exit code and hands back everything printed on standard output.
        /// </summary>
        static int Child(string dir, string arguments, out string output)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "CoreChild.exe") + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        static void Sql(string sql)
        {
            // The connection names no database, so each statement string must create or USE its
            // schema itself. Pooling is off, so every call really opens and closes.
            using (var c = new MySqlConnection("server=127.0.0.1;port=41110;user id=infoasilo;password=infoasilo;pooling=false"))
            {
                c.Open();
                new MySqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        // softwareInfo as Connect reads it: one row, dbClose flag, program versions window.
        static void SoftwareInfo(string dbClose, string verMin, string verMax)
        {
            // DELETE before INSERT keeps softwareInfo at a single row, however often a test calls
            // this.
            Sql("CREATE DATABASE IF NOT EXISTS " + Schema + "; USE " + Schema + ";"
                + "CREATE TABLE IF NOT EXISTS softwareInfo (dbClose CHAR(1), dbVer VARCHAR(20), infoAggXML TEXT, demoDate DATETIME NULL);"
                + "CREATE TABLE IF NOT EXISTS preferenze (chiave VARCHAR(64), valoreText TEXT, valoreBlob BLOB, asilo VARCHAR(20));"
                + "DELETE FROM softwareInfo; INSERT INTO softwareInfo VALUES ('" + dbClose + "', '1.0.0.0', '"
                + string.Format(Compat, verMin, verMax) + "', NULL);");
        }

        static string Connect(string dir)
        {
            string status;
            // Only the printed status is returned; the child's exit code is ignored here.
            Child(dir, "connect 127.0.0.1 infoasilo infoasilo " + Schema, out status);
            return status;
        }

        [Fact]
        public void Options_are_saved_and_read_back_by_the_next_start()
        {
            string dir = ChildFolder();
            string output;
            // set and get run as two separate processes, so the value must come back from opt.dll
            // in the folder. That file must not show the host as plain text.
            Assert.Equal(0, Child(dir, "set database host dbserver.local", out output));
            Child(dir, "get database host", out output);
            Assert.Equal("dbserver.local", output);
            Assert.DoesNotContain("dbserver.local", File.ReadAllText(Path.Combine(dir, "opt.dll")));
        }

        [Fact]
        public void Connect_opens_a_database_whose_window_holds_the_program_version()
        {
            SoftwareInfo("0", "1.0.0.0", "3.0.0.0");
            Assert.Equal("OK", Connect(ChildFolder()));
        }

        [Fact]
        public void Connect_refuses_a_closed_database_and_a_program_version_outside_the_window()
        {
            string dir = ChildFolder();
            SoftwareInfo("1", "1.0.0.0", "3.0.0.0");
            Assert.Equal("DBCLOSE", Connect(dir));
            SoftwareInfo("0", "2.5.0.0", "3.0.0.0");
            Assert.Equal("VERSIONMIN", Connect(dir));
            SoftwareInfo("0", "1.0.0.0", "1.5.0.0");
            Assert.Equal("VERSIONMAX", Connect(dir));
        }

        [Fact]
        public void Iban_check_tells_each_fault()
        {
            // One valid 27-character Italian IBAN and four variants that each break one rule:
            // check digits 61 for 60, an inserted space, a German country code, and one digit
            // fewer (26 characters).
            Assert.Equal(resultIBAN.Corretto, ControlUtils.validateIBAN("IT60X0542811101000000123456"));
            Assert.Equal(resultIBAN.CheckDigitErrato, ControlUtils.validateIBAN("IT61X0542811101000000123456"));
            Assert.Equal(resultIBAN.ContieneCaratteriNonAmmessi, ControlUtils.validateIBAN("IT60 X0542811101000000123456"));
            Assert.Equal(resultIBAN.CodicePaeseEstero, ControlUtils.validateIBAN("DE89370400440532013000"));
            Assert.Equal(resultIBAN.LunghezzaNonValida, ControlUtils.validateIBAN("IT60X054281110100000012345"));
        }

        [Fact]
        public void Site_filter_passes_the_selected_sites_and_records_without_a_site()
        {
            // Child 1 is linked to site 7, child 2 to site 8, and child 3 to no site.
            Sql("CREATE DATABASE IF NOT EXISTS " + Schema + "; USE " + Schema + ";"
                + "DROP TABLE IF EXISTS bimbi, sediBimbi;"
                + "CREATE TABLE bimbi (ID INT, nome VARCHAR(50), cognome VARCHAR(50));"
                + "CREATE TABLE sediBimbi (rifID INT, sedeID INT);"
                + "INSERT INTO bimbi VALUES (1, 'Anna', 'Rossi'), (2, 'Luca', 'Bianchi'), (3, 'Sara', 'Verdi');"
                + "INSERT INTO sediBimbi VALUES (1, 7), (2, 8);");
            string dir = ChildFolder(), found;
            Assert.Equal(0, Child(dir, "sedi 127.0.0.1 infoasilo infoasilo " + Schema + " 7", out found));
            // With site 7 selected the search finds child 1 and the siteless child 3. With no site
            // selected, only child 3 passes.
            Assert.Equal("1 3 ", found);
            Assert.Equal(0, Child(dir, "sedi 127.0.0.1 infoasilo infoasilo " + Schema + " -", out found));
            Assert.Equal("3 ", found);
        }
    }
}
