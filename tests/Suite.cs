using System;
using System.Diagnostics;
using System.IO;

// The tests share one MariaDB server and the programs' bin/ folder: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace InfoAsilo.Tests
{
    /// <summary>Where the suite's programs are built, and how a test runs one under Mono.</summary>
    public static class Suite
    {
        public static readonly string Root = FindRoot();
        public static readonly string Bin = Path.Combine(Root, "bin");

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Directory.Build.props")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>Runs a program of bin/ as a process under Mono and returns its exit code.</summary>
        public static int Run(string exe, string arguments, string workDir = null, string registry = null, int timeoutMs = 60000)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = workDir ?? Bin,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (registry != null)
                psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (var p = Process.Start(psi))
            {
                if (!p.WaitForExit(timeoutMs)) { p.Kill(); throw new TimeoutException(exe); }
                return p.ExitCode;
            }
        }

        /// <summary>A schema name of this checkout's own, so that runs from other checkouts on the
        /// same MariaDB server do not reload or empty each other's data.</summary>
        public static string Schema(string name)
        {
            return name + "_" + new string(Array.FindAll(Path.GetFileName(Root).ToLowerInvariant().ToCharArray(), char.IsLetterOrDigit));
        }

        /// <summary>Loads the project's schema and seed into the given schema with .ci/db-load; returns its exit code.</summary>
        public static int LoadSchema(string schema)
        {
            using (var p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Root, ".ci", "db-load") + "\" " + schema) { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>Runs one statement on a test schema of the suite's MariaDB server.</summary>
        public static void Exec(string schema, string sql)
        {
            using (var conn = new MySql.Data.MySqlClient.MySqlConnection("server=127.0.0.1;port=41110;user id=infoasilo;password=infoasilo;database=" + schema))
            {
                conn.Open();
                new MySql.Data.MySqlClient.MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>The first value a query gives on a test schema (null for none or NULL).</summary>
        public static object Scalar(string schema, string sql)
        {
            using (var conn = new MySql.Data.MySqlClient.MySqlConnection("server=127.0.0.1;port=41110;user id=infoasilo;password=infoasilo;database=" + schema))
            {
                conn.Open();
                object o = new MySql.Data.MySqlClient.MySqlCommand(sql, conn).ExecuteScalar();
                return o is DBNull ? null : o;
            }
        }

        /// <summary>Runs a print; the first page of the PDF it made in the programs' temp folder.</summary>
        public static string PaginaStampata(Action stampa)
        {
            string cartella = Path.Combine(Path.GetTempPath(), "InfoNido");
            var prima = new System.Collections.Generic.HashSet<string>(Directory.Exists(cartella) ? Directory.GetFiles(cartella, "*.pdf") : new string[0]);
            stampa();
            string pdf = null;
            foreach (string f in Directory.GetFiles(cartella, "*.pdf"))
                if (!prima.Contains(f)) pdf = f;
            Xunit.Assert.NotNull(pdf);
            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            string pagina = System.Text.Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
            reader.Close();
            return pagina;
        }

        public static string TempDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "infoasilo-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
