/*
 * Exercises the licence rules of CodLicenzeUtils. The static setup loads a schema of its own,
 * copies the LicenceChild build and SolreLor.exe into a temp folder, and asks the child for the
 * demo serial. Tests call CodLicenzeUtils directly for pure code checks. They run the child
 * process for anything that touches the entry assembly, the folder, the registry or the database.
 * Run passes the schema name and a private Mono registry folder to the child through environment
 * variables. Tests that register serials first empty the licenze table, since all of them share
 * one schema.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using InfoNido;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// The licence rules the programs' start rests on, through CodLicenzeUtils on the schema
    /// infoasilo_licence. CodLicenzeUtils runs as in a program (entry assembly with product "NA",
    /// its folder, the registry, the database) in LicenceChild, installed in a folder of its own
    /// with SolreLor.exe beside it; the code checks run in-process.
    /// </summary>
    public class LicenceTests
    {
        static readonly string Schema = Suite.Schema("infoasilo_licence");
        static readonly string Dir = Install();
        static readonly string Registry = Suite.TempDir();
        /// <summary>
        /// Static initialisers run in declaration order, so the schema is loaded and Dir and
        /// Registry are set before Demo starts the child that needs them.
        /// </summary>
        static readonly string Demo = Run("getDemoSerial");

        static string Install()
        {
            Suite.LoadSchema(Schema);
            string dir = Suite.TempDir();
            // The child's Debug output must already be built, and every file in it is copied so
            // the child resolves its own dependencies from Dir.
            foreach (string f in Directory.GetFiles(Path.Combine(Suite.Root, "tests", "LicenceChild", "bin", "Debug")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.Copy(Path.Combine(Suite.Bin, "SolreLor.exe"), Path.Combine(dir, "SolreLor.exe"));
            return dir;
        }

        // Output of LicenceChild METHOD ARGS (one line, or one line per table row).
        static string Run(params string[] args)
        {
            // The child runs under mono with Dir as its working directory, so the program folder
            // the licence code sees is the install folder.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "LicenceChild.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Dir,
            };
            // Points Mono's registry at one temp folder, so registry writes made by one child run
            // are visible to later runs in this class.
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Registry;
            psi.EnvironmentVariables["INFOASILO_SCHEMA"] = Schema;
            using (var p = Process.Start(psi))
            {
                // Output is read fully before WaitForExit so a full pipe cannot stall the child,
                // and Trim removes the trailing newline so single results compare as-is.
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return output;
            }
        }

        static void EmptyLicences()
        {
            using (var conn = new MySqlConnection("server=127.0.0.1;port=41110;user id=infoasilo;password=infoasilo;database=" + Schema))
            {
                conn.Open();
                new MySqlCommand("DELETE FROM licenze", conn).ExecuteNonQuery();
            }
        }

        static string Alter(string code, int i)
        {
            // Flips the character at i between 'A' and 'B' (any character other than 'A' becomes
            // 'A'), giving a string of the same length that differs in exactly one place; e.g.
            // Alter("XYZ", 0) is "AYZ".
            return code.Substring(0, i) + (code[i] == 'A' ? 'B' : 'A') + code.Substring(i + 1);
        }

        [Fact]
        public void Trial_registration_as_LicenseRegMode_makes_it_passes_the_start_checks()
        {
            EmptyLicences();
            Assert.Equal("XX002", CodLicenzeUtils.getCodCliente(Demo));
            Assert.Equal("NA", Demo.Substring(7, 2));
            // The machine and activation codes are produced inside the child, the way a
            // registration in the program would produce them.
            string machine = Run("genCodiceMacchina", Demo);
            string code = Run("genCodiceAttivazione", Demo, machine);
            Assert.Equal("True", Run("setWinRegSerial", Demo));
            // "@db" becomes the child's connection to Schema, and the module list is passed as one
            // comma-separated string.
            Assert.Equal("True", Run("setDatabaseProgrSerial", "@db", Demo, machine, code, "anag,cont,econ,pres"));
            Assert.Equal("True", Run("setLocalSerial", Demo));

            string cpu = Run("getProcessorID");
            // The expected line is LicenceChild's one-row table format: the serial paired with the
            // processor id that getProcessorID reported.
            Assert.Equal("seriale=" + Demo + ";cpu=" + cpu, Run("getLocalSerial"));
            Assert.Equal("True", Run("checkLocalDemo"));
            // getWinRegSerial may print several rows, and each line is trimmed of a trailing
            // carriage return. Only one row has to pair the demo serial with the install folder.
            Assert.Contains("seriale=" + Demo + ";directory=" + Dir, Run("getWinRegSerial").Split('\n').Select(l => l.Trim()));
            Assert.Equal(Demo, Run("getDatabaseSerialInfo", "@db", Demo, "codici", "seriale"));
            Assert.Equal(cpu, Run("getDatabaseSerialInfo", "@db", Demo, "codici", "cpu"));
            // A fresh registration is expected to start with blocco and startParz both at 0.
            Assert.Equal("0", Run("getDatabaseSerialInfo", "@db", Demo, "stato", "blocco"));
            Assert.Equal("0", Run("getDatabaseSerialInfo", "@db", Demo, "contatori", "startParz"));
            Assert.Equal("True", Run("checkCodiceAttivazione", Demo, machine, code));
        }

        [Fact]
        public void Activation_code_is_refused_for_another_machine_a_tampered_code_or_serial()
        {
            string machine = CodLicenzeUtils.genCodiceMacchina(Demo);
            string code = CodLicenzeUtils.genCodiceAttivazione(Demo, machine);
            Assert.True(CodLicenzeUtils.checkCodiceAttivazione(Demo, machine, code));
            // Changing a single character of either the code or the machine id must be enough for
            // the check to fail.
            Assert.False(CodLicenzeUtils.checkCodiceAttivazione(Demo, machine, Alter(code, 5)));
            Assert.False(CodLicenzeUtils.checkCodiceAttivazione(Demo, Alter(machine, 0), code));
            // The same serial for another product (View) fails the serial's own check.
            string view = Demo.Substring(0, 7) + "NV" + Demo.Substring(9);
            Assert.False(CodLicenzeUtils.checkSeriale(view));
            Assert.False(CodLicenzeUtils.checkCodiceAttivazione(view, machine, code));
        }

        [Fact]
        public void Registering_the_trial_again_keeps_its_start_count_and_block()
        {
            EmptyLicences();
            string machine = CodLicenzeUtils.genCodiceMacchina(Demo);
            string code = CodLicenzeUtils.genCodiceAttivazione(Demo, machine);
            Assert.Equal("True", Run("setDatabaseProgrSerial", "@db", Demo, machine, code, "anag,cont,econ,pres"));
            // The counter and block are moved off their defaults so that the second registration
            // can be seen not to reset them.
            Assert.Equal("True", Run("refreshDatabaseSerial", "@db", Demo, "contatori", "startParz", "41"));
            Assert.Equal("True", Run("refreshDatabaseSerial", "@db", Demo, "stato", "blocco", "1"));

            Assert.Equal("True", Run("setDatabaseProgrSerial", "@db", Demo, machine, code, "anag,cont,econ,pres"));
            Assert.Equal("41", Run("getDatabaseSerialInfo", "@db", Demo, "contatori", "startParz"));
            Assert.Equal("1", Run("getDatabaseSerialInfo", "@db", Demo, "stato", "blocco"));
        }

        [Fact]
        public void Web_serial_list_selects_by_product_and_by_active_sheet_sync()
        {
            EmptyLicences();
            Assert.Equal("True", Run("setDatabaseProgrSerial", "@db", Demo, "m", "a", "anag"));
            Assert.Equal("True", Run("setDatabaseWebSerial", "@db", "WEB1-01NW-0001", "m", "a", "0", "1", "dominio", "cp", "nome"));
            Assert.Equal("True", Run("setDatabaseWebSerial", "@db", "WEB2-01MW-0002", "m", "a", "0", "0", "dominio", "cp", "nome"));
            Assert.Equal("True", Run("setDatabaseWebSerial", "@db", "WEB3-01NW-0003", "m", "a", "1", "1", "dominio", "cp", "nome"));
            // Keeps only the first field of each printed row, so a list reads as "seriale=..."
            // items joined by commas; an empty table gives "".
            Func<string, string, string> seriali = (tipo, attive) =>
                string.Join(",", Run("getDatabaseWebSerialList", "@db", tipo, attive).Split('\n').Where(l => l.Length > 0).Select(l => l.Split(';')[0]));
            // WEB1 and WEB3 carry NW in the product position and WEB2 carries MW. The INFONIDOWEB
            // list with False takes both NW serials. The sync list with True takes only WEB1, the
            // NW serial registered with flag arguments "0","1".
            Assert.Equal("seriale=WEB1-01NW-0001", seriali("SYNC_ASILI_SCHEDEBIMBI", "True"));
            Assert.Equal("seriale=WEB1-01NW-0001,seriale=WEB3-01NW-0003", seriali("INFONIDOWEB", "False"));
            Assert.Equal("", seriali("INFOMATERNAWEB", "True"));
        }
    }
}
