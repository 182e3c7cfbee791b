/*
 * Runs the console programs through Suite.Run and checks what they leave behind. The SolreLor
 * tests give Mono's registry a temporary folder and look there for the written value. The
 * InstallBase tests copy the installer into a temporary folder, together with TestChild copies
 * named after the programs to start, and after a pause compare the run.txt log in update/ with the
 * expected start order.
 */
using System.IO;
using Xunit;

namespace InfoAsilo.Tests
{
    public class ConsoleProgramsTests
    {
        [Fact]
        public void SolreLor_writes_the_registry_value()
        {
            string reg = Suite.TempDir();
            Assert.Equal(0, Suite.Run("SolreLor.exe", "\"InfoAsilo Sync\" /opt/infoasilo", registry: reg));
            // Mono keeps its emulated registry as folders of values.xml files. A match needs both
            // a path containing the key name and a file holding the folder argument.
            string[] values = Directory.GetFiles(reg, "values.xml", SearchOption.AllDirectories);
            Assert.Contains(values, f => f.ToLowerInvariant().Contains("infoasilo") && File.ReadAllText(f).Contains("/opt/infoasilo"));
        }

        [Fact]
        public void SolreLor_wrong_argument_count_exits_10()
        {
            Assert.Equal(10, Suite.Run("SolreLor.exe", "onlyOne", registry: Suite.TempDir()));
        }
    
        // InstallBase runs in a folder of its own, with an update/ folder of TestChild copies.
        static string InstallFolder(params string[] children)
        {
            string dir = Suite.TempDir();
            File.Copy(Path.Combine(Suite.Bin, "InfoAsilo InstallBase.exe"), Path.Combine(dir, "InfoAsilo InstallBase.exe"));
            Directory.CreateDirectory(Path.Combine(dir, "update"));
            string child = Path.Combine(Suite.Root, "tests", "Child", "bin", "Debug", "TestChild.exe");
            foreach (string c in children)
                File.Copy(child, Path.Combine(dir, "update", c + ".exe"));
            return dir;
        }

        static string RunLog(string dir)
        {
            string f = Path.Combine(dir, "update", "run.txt");
            // A missing log reads as empty, so a run that started nothing fails on the comparison
            // rather than with a file error.
            return File.Exists(f) ? File.ReadAllText(f) : "";
        }

        [Fact]
        public void InstallBase_mode0_starts_the_programs_in_order_in_the_update_folder()
        {
            string dir = InstallFolder("first", "last");
            // first.sleep is aimed at the copy named first. The expected log, first then last,
            // therefore shows that last did not overtake it.
            File.WriteAllText(Path.Combine(dir, "update", "first.sleep"), "1500");
            Assert.Equal(0, Suite.Run(Path.Combine(dir, "InfoAsilo InstallBase.exe"), "0 \"" + Path.Combine(dir, "update", "first.exe") + "\" \"" + Path.Combine(dir, "update", "last.exe") + "\"", workDir: dir));
            // The pause gives the started copies time to write their lines before the log is read.
            System.Threading.Thread.Sleep(3000);
            Assert.Equal("first \nlast \n", RunLog(dir));
        }

        [Fact]
        public void InstallBase_mode1_runs_package_then_dbInstaller_and_stops_when_it_fails()
        {
            string dir = InstallFolder("db", "dbInstaller", "prg");
            string args = "1 \"" + Path.Combine(dir, "update", "db.exe") + "\" dbhost dbschema \"" + Path.Combine(dir, "update", "prg.exe") + "\"";
            // The exit code is not checked. Only the log counts, and it must show dbInstaller,
            // from update/, getting the host and schema between the other two programs.
            Suite.Run(Path.Combine(dir, "InfoAsilo InstallBase.exe"), args, workDir: dir);
            System.Threading.Thread.Sleep(2000);
            Assert.Equal("db \ndbInstaller dbhost dbschema\nprg \n", RunLog(dir));

            File.Delete(Path.Combine(dir, "update", "run.txt"));
            // With dbInstaller.exit holding 3, the second run must stop after the installer: prg
            // is missing from the log, and the installer's own log reports code 3.
            File.WriteAllText(Path.Combine(dir, "update", "dbInstaller.exit"), "3");
            Suite.Run(Path.Combine(dir, "InfoAsilo InstallBase.exe"), args, workDir: dir);
            System.Threading.Thread.Sleep(2000);
            Assert.Equal("db \ndbInstaller dbhost dbschema\n", RunLog(dir));
            Assert.Contains("codice di errore: 3", File.ReadAllText(Path.Combine(dir, "InfoAsilo InstallBase.exe_log.txt")));
        }
    }
}
