using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using InfoNido;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>The schema and seed of 003_InfoNido/sql, loaded by .ci/db-load, as each program's start connects to them.</summary>
    public class SchemaTests
    {
        static readonly string Schema = Suite.Schema("infoasilo_schematest");

        [Fact]
        public void Each_built_program_connects_to_the_seeded_database_its_buffer_copy_and_the_update_database()
        {
            var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(Suite.Root, ".ci", "db-load") + "\" " + Schema) { UseShellExecute = false };
            using (var p = Process.Start(psi))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
            foreach (string title in new[] { "InfoNido Admin", "InfoMaterna Edu", "InfoNido View", "InfoAsilo Sync" })
            {
                string exe = Path.Combine(Suite.Bin, title + ".exe");
                if (File.Exists(exe))
                    Assert.Equal(title + ": OK", RunAs(title, AssemblyName.GetAssemblyName(exe).Version));
            }
        }

        /// <summary>
        /// Runs Connect in an AppDomain whose entry assembly has the program's AssemblyTitle and
        /// version (InfoNidoDB.Connect checks them; the test host has no entry assembly). Another
        /// body (a static int M(string[])) may run in its place with its own argument.
        /// </summary>
        internal static string RunAs(string title, Version version, MethodInfo body = null, string arg = null)
        {
            string dir = Suite.TempDir();
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("entry") { Version = version }, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { title }));
            TypeBuilder tb = ab.DefineDynamicModule("entry", "entry.exe").DefineType("Entry", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, body ?? typeof(SchemaTests).GetMethod(nameof(Connetti)));
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("entry.exe");
            AppDomain domain = AppDomain.CreateDomain(title, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.ExecuteAssembly(Path.Combine(dir, "entry.exe"), new[] { arg ?? Schema });
                return title + ": " + domain.GetData("esito");
            }
            // A domain that has run WinForms stays loaded: Mono crashes unloading it.
            finally { if (body == null) AppDomain.Unload(domain); }
        }

        public static int Connetti(string[] args)
        {
            string esito = "";
            var db = new InfoNidoDB();
            if (!db.Connect("127.0.0.1", "infoasilo", "infoasilo", args[0]))
                esito += " principale " + db.LastConnectResultStatus;
            else
            {
                // The admin's start closes when dbVer is outside the "Database" window.
                string[] window = AggiornamentiUtils.getCompatibility(db, "Database");
                if (window == null || new Version(window[0]) > db.DatabaseVersion || new Version(window[1]) < db.DatabaseVersion)
                    esito += " dbVer fuori dalla finestra Database";
                db.Disconnect();
            }
            var buffer = new InfoNidoDB();
            if (!buffer.Connect("127.0.0.1", "infoasilo", "infoasilo", args[0] + "_tampone", InfoNidoDB.DatabaseType.TAMPONE))
                esito += " tampone " + buffer.LastConnectResultStatus;
            buffer.Disconnect();
            var update = new InfoNidoDB();
            if (!update.Connect("127.0.0.1", "infoasilo", "infoasilo", "infoasilo_update"))
                esito += " infoasilo_update " + update.LastConnectResultStatus;
            update.Disconnect();
            AppDomain.CurrentDomain.SetData("esito", esito.Length == 0 ? "OK" : esito.Trim());
            return 0;
        }
    }
}
