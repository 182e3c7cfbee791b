/*
 * Runs the jobs of the InfoAsilo Sync program against a local SyncServer and a per-checkout
 * MariaDB schema with its "_tampone" buffer schema. The constructor reloads the schema before each
 * test, starts the server on a free loopback port and sets INFOASILO_URL_SYNC to its prefix;
 * Dispose stops the server and restores the variable. Each test calls InSync, which writes an
 * entry.exe titled "InfoAsilo Sync" and runs it in a new AppDomain. Entry and Esegui then run
 * inside that domain: they write the database options, load the real Sync exe, drive one job by
 * reflection and hand back a result string through the domain data "esito". A result starting with
 * "ERRORE" fails the test.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using InfoNido;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// The jobs of 010 InfoAsilo Sync (bin/InfoAsilo Sync.exe) against the sync server stand-in
    /// (stubs/SyncServer) and the schema infoasilo_sync. Each job runs in an AppDomain whose entry
    /// assembly is titled "InfoAsilo Sync" and sits in a folder "InfoAsilo Sync" beside an
    /// "InfoNido Admin" folder whose opt.dll names the schema, as DBUtils.getDatabaseList finds it.
    /// </summary>
    public class SyncTests : IDisposable
    {
        /// <summary>
        /// Static, so the Sync domain computes it again; it gets the same value because that domain
        /// shares the test's base directory, from which Suite.Root is found.
        /// </summary>
        static readonly string Schema = Suite.Schema("infoasilo_sync");
        const string Licenza = "XXXX-XXNA-1XXX";   // segnaposto Admin di DBUtils.getDatabaseList
        /// <summary>
        /// Registered as the web serial in the schede job; the server files what it receives under
        /// a folder named after it.
        /// </summary>
        const string LicenzaWeb = "XXXX-XXNW-1XXX";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own empty data folder
        /// for the server.
        /// </summary>
        readonly string dati = Suite.TempDir();
        readonly SyncServer.SyncServer server;
        /// <summary>
        /// Kept so that Dispose can restore it; a null value makes SetEnvironmentVariable remove
        /// the variable.
        /// </summary>
        readonly string urlSync = Environment.GetEnvironmentVariable("INFOASILO_URL_SYNC");

        public SyncTests()
        {
            // Each test starts from the seed again, since tests insert fixed IDs such as bimbi 1.
            Suite.LoadSchema(Schema);
            // Binding port 0 lets the OS choose a free port; the listener is stopped at once so
            // the SyncServer can take that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            server = new SyncServer.SyncServer(prefix, dati);
            server.Start();
            // Environment variables belong to the whole process, so code in the domain that InSync
            // creates sees this value too.
            Environment.SetEnvironmentVariable("INFOASILO_URL_SYNC", prefix);
        }

        public void Dispose()
        {
            server.Stop();
            Environment.SetEnvironmentVariable("INFOASILO_URL_SYNC", urlSync);
        }

        [Fact]
        public void Licence_validation_refused_by_the_server_blocks_the_licence()
        {
            // The action returns "before -> after" of stato/blocco: the licence is not blocked
            // before ConvalidaLicenze runs and is blocked after it.
            Assert.Equal("0 -> 1", InSync("convalida"));
        }

        [Fact]
        public void Daily_sheets_upload_reaches_the_server()
        {
            // The action returns the parentele text for the web licence, and exactly one received
            // anagrafiche file must hold that same text.
            string anagrafiche = InSync("schede");
            string[] ricevuti = Directory.GetFiles(Path.Combine(dati, "schede", LicenzaWeb), "*_fileAnagrafiche.iad");
            Assert.Single(ricevuti);
            Assert.Equal(anagrafiche, File.ReadAllText(ricevuti[0]));
        }

        [Fact]
        public void Daily_sheets_uploaded_are_marked_sent()
        {
            // Due bambini con accesso web: il server risolve la IN (SELECT ...) con una tabella temporanea
            Query(Schema, "INSERT INTO bimbi (ID, nome, cognome) VALUES (1, 'Luca', 'Rossi'), (2, 'Sara', 'Bianchi'); " +
                "INSERT INTO adulti (ID, nome, cognome, username, password) VALUES (1, 'Anna', 'Rossi', 'annarossi', 'segreta1'), (2, 'Paolo', 'Bianchi', 'paolobianchi', 'segreta2'); " +
                "INSERT INTO parentele (adultoID, bimboID, webAccess) VALUES (1, 1, '1'), (2, 2, '1'); " +
                "INSERT INTO contratti (bimboID, dataInizio, dataFine, asilo) VALUES (1, CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 DAY, 'Nido'), (2, CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 DAY, 'Nido'); " +
                "INSERT INTO presenzeBimbi (bimboID, inData, webSync) VALUES (1, NOW() - INTERVAL 1 HOUR, '1'), (2, NOW() - INTERVAL 1 HOUR, '1'); " +
                "INSERT INTO schedeBimbi (bimboID, data, asilo, datiXML) VALUES (1, CURDATE(), 'Nido', '<scheda><info><web>1</web></info></scheda>'), (2, CURDATE(), 'Nido', '<scheda><info><web>1</web></info></scheda>')");
            // After this, the rows flagged for the web must have been sent and their flags
            // cleared.
            InSync("schede");
            Assert.Single(Directory.GetFiles(Path.Combine(dati, "schede", LicenzaWeb), "*_fileSchede.iad"));
            // A count of zero means each presence that had webSync '1' was reset.
            Assert.Equal("0", Query(Schema, "SELECT COUNT(*) FROM presenzeBimbi WHERE webSync='1'").ToString());
            Assert.Equal("0", Query(Schema, "SELECT COUNT(*) FROM schedeBimbi WHERE datiXML LIKE '%<web>1</web>%'").ToString());
        }

        [Fact]
        public void Update_offered_by_the_server_is_requested_downloaded_and_stored()
        {
            // Next id after the largest, for example 7 gives 8 and an empty table gives 1.
            // infoasilo_update is shared by every checkout, so the finally block removes what this
            // test adds.
            int id = Convert.ToInt32(Query("infoasilo_update", "SELECT IFNULL(MAX(id), 0) FROM aggiornamenti")) + 1;
            string cartella = Path.Combine(dati, "aggiornamenti", id.ToString());
            Directory.CreateDirectory(cartella);
            // The GUID makes the package bytes, and so their MD5, differ on each run.
            byte[] pacchetto = Encoding.ASCII.GetBytes("pacchetto di prova " + Guid.NewGuid());
            File.WriteAllBytes(Path.Combine(cartella, "sync.exe"), pacchetto);
            // The server offers the update from aggiornamenti/<id>.xml and the file from
            // aggiornamenti/<id>/sync.exe.
            File.WriteAllText(Path.Combine(dati, "aggiornamenti", id + ".xml"),
                "<aggiornamento><software><nome>SyncTest</nome><ver>9.9.9.9</ver><file>sync.exe</file></software>" +
                "<compatibilita><nome>SyncTest</nome><ver>1.0.0.0</ver></compatibilita></aggiornamento>");
            try
            {
                // An equal MD5 shows that the exec blob stored in install holds exactly the bytes
                // the server served.
                Assert.Equal("OK " + CodLicenzeUtils.getMD5(pacchetto), InSync("aggiornamento", id.ToString()));
            }
            finally
            {
                Query("infoasilo_update", "DELETE FROM install WHERE aggiornamentoID=" + id);
                Query("infoasilo_update", "DELETE FROM aggiornamenti WHERE id=" + id);
            }
        }

        [Fact]
        public void Update_list_skips_an_update_stored_without_its_xml()
        {
            // The oldest id, so that the newest update stays whatever another run stored.
            int id = Convert.ToInt32(Query("infoasilo_update", "SELECT IFNULL(MIN(id), 1) - 1 FROM aggiornamenti"));
            // A row with an empty second column and no matching xml on the server. With a smallest
            // id of 5 it gets 4; with an empty table it gets 0.
            Query("infoasilo_update", "INSERT INTO aggiornamenti VALUES (" + id + ", '')");
            try
            {
                // A one-row database list that names this test's schema.
                var databases = new DataTable("database");
                foreach (string c in new[] { "host", "user", "pass", "schema" })
                    databases.Columns.Add(c);
                databases.Rows.Add("127.0.0.1", "infoasilo", "infoasilo", Schema);
                // The extra row must add no entry to the list.
                Assert.Single(AggiornamentiUtils.getInstallFileList(databases, null));
            }
            finally
            {
                Query("infoasilo_update", "DELETE FROM aggiornamenti WHERE id=" + id);
            }
        }

        [Fact]
        public void Buffer_sync_copies_the_main_database_into_the_buffer()
        {
            Query(Schema, "INSERT INTO sedi (sedeID, nome, nomeBreve) VALUES (2, 'Sede di prova', 'Prova')");
            // Checked before the sync, so the count of 1 afterwards can only come from the sync.
            Assert.Equal("0", Query(Schema + "_tampone", "SELECT COUNT(*) FROM sedi WHERE nome='Sede di prova'").ToString());
            InSync("tampone");
            Assert.Equal("1", Query(Schema + "_tampone", "SELECT COUNT(*) FROM sedi WHERE nome='Sede di prova'").ToString());
        }

        [Fact]
        public void Buffer_sync_brings_a_check_in_made_on_the_buffer_into_the_main_database()
        {
            // Come la scrive il chiosco sul tampone (BambiniUtils, ingresso)
            Query(Schema + "_tampone", "INSERT INTO presenzeBimbi (bimboID, inAdultoID, inData, inManuale, sezioneID, gruppo, webSync) VALUES (1, 1, NOW(), '0', 1, '', '1')");
            InSync("tampone");
            // The check-in written on the buffer must show up on the main schema as an open
            // presence.
            Assert.Equal("1", Query(Schema, "SELECT COUNT(*) FROM presenzeBimbi WHERE bimboID=1 AND outData IS NULL").ToString());
        }

        [Fact]
        public void Buffer_sync_copies_a_child_with_a_site_when_no_buffer_site_is_set()
        {
            // Come lo iscrive la procedura guidata dell'Admin: contratto e riga sediBimbi della sede
            Query(Schema, "INSERT INTO bimbi (ID, nome, cognome) VALUES (1, 'Luca', 'Rossi'); INSERT INTO sediBimbi (rifID, sedeID) VALUES (1, 1); " +
                "INSERT INTO contratti (bimboID, dataInizio, dataFine, asilo) VALUES (1, CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 DAY, 'Nido')");
            InSync("tampone");
            Assert.Equal("1", Query(Schema + "_tampone", "SELECT COUNT(*) FROM bimbi WHERE ID=1").ToString());
        }

        [Fact]
        public void Buffer_sync_keeps_the_ban_and_start_count_of_a_kiosk_licence_in_the_main_database()
        {
            const string LicenzaView = "XXXX-XXNV-1XXX";
            var db = new InfoNidoDB();
            // A connection from the test's own domain, used to set and read the licence rows
            // directly.
            Assert.True(db.ConnectIgnoreCloseVersion("127.0.0.1", "infoasilo", "infoasilo", Schema));
            CodLicenzeUtils.setDatabaseProgrSerial(db, LicenzaView, "M", "A", "");
            // La copia della riga nel tampone, come la lascia l'ultima sincronizzazione
            Query(Schema + "_tampone", "INSERT INTO licenze SELECT * FROM " + Schema + ".licenze");
            // Un avvio del chiosco sul principale, poi il blocco della licenza
            foreach (string campo in new[] { "startParz", "startTot" })
                CodLicenzeUtils.refreshDatabaseSerial(db, LicenzaView, "contatori", campo, "1");
            // The buffer now keeps the older copy of the row, taken before the start counts and
            // the block.
            CodLicenzeUtils.refreshDatabaseSerial(db, LicenzaView, "stato", "blocco", "1");
            InSync("tampone");
            // The main schema keeps its own values, so the buffer's older row must not overwrite
            // them.
            Assert.Equal("1", CodLicenzeUtils.getDatabaseSerialInfo(db, LicenzaView, "stato", "blocco"));
            Assert.Equal("1", CodLicenzeUtils.getDatabaseSerialInfo(db, LicenzaView, "contatori", "startParz"));
            db.Disconnect();
        }

        [Fact]
        public void Listener_answers_a_CONNETTI_request_of_RFIDConnection()
        {
            Assert.Equal("OK", InSync("rfid"));
        }

        /// <summary>
        /// Returns the raw scalar, so counts are compared through ToString. A batch of INSERTs
        /// returns null.
        /// </summary>
        static object Query(string schema, string sql)
        {
            using (var conn = new MySqlConnection("server=127.0.0.1;port=41110;user id=infoasilo;password=infoasilo;database=" + schema))
            {
                conn.Open();
                return new MySqlCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>Runs Esegui(azione) in a domain whose entry assembly is "InfoAsilo Sync".</summary>
        string InSync(params string[] args)
        {
            // A fresh folder named "InfoAsilo Sync" each call, so the entry assembly's folder has
            // that name and Esegui can create an "InfoNido Admin" folder beside it.
            string dir = Path.Combine(Suite.TempDir(), "InfoAsilo Sync");
            Directory.CreateDirectory(dir);
            // The entry assembly takes the real exe's version.
            Version version = AssemblyName.GetAssemblyName(Path.Combine(Suite.Bin, "InfoAsilo Sync.exe")).Version;
            // Save access writes the assembly to disk in dir.
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("entry") { Version = version }, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "InfoAsilo Sync" }));
            TypeBuilder tb = ab.DefineDynamicModule("entry", "entry.exe").DefineType("Entry", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            // Main passes its args to Entry and returns Entry's int.
            il.Emit(OpCodes.Ldarg_0);
            // Called by name, which is why Entry is public and static.
            il.Emit(OpCodes.Call, typeof(SyncTests).GetMethod(nameof(Entry)));
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            // Saved to disk so that ExecuteAssembly can run it as the domain's entry assembly.
            ab.Save("entry.exe");
            // The test's base directory lets the new domain load the test and library assemblies
            // from the same folder.
            AppDomain domain = AppDomain.CreateDomain("InfoAsilo Sync", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // Inside the domain, Assembly.GetEntryAssembly now returns entry.exe from dir.
                domain.ExecuteAssembly(Path.Combine(dir, "entry.exe"), args);
                // Statics are separate for each domain, so the result comes back through domain
                // data.
                string esito = (string)domain.GetData("esito");
                // Any failure in Esegui arrives as "ERRORE ..." text and is shown as the failure
                // message.
                Assert.False(esito.StartsWith("ERRORE"), esito);
                return esito;
            }
            finally { AppDomain.Unload(domain); }
        }

        /// <summary>
        /// Catches every exception, so only a string crosses back to the test domain; it always
        /// returns 0.
        /// </summary>
        public static int Entry(string[] args)
        {
            string esito;
            try { esito = Esegui(args); }
            catch (Exception ex) { esito = "ERRORE " + ex; }
            AppDomain.CurrentDomain.SetData("esito", esito);
            return 0;
        }

        // Inside the Sync domain: options, database rows, then the job through 010's own class.
        static string Esegui(string[] args)
        {
            // The temp folder named "InfoAsilo Sync" that InSync made.
            string dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // Each "key=value" is split on '=' and stored in the "database" section. No value
            // holds another '=', so [1] is the whole value.
            foreach (var o in new[] { "host=127.0.0.1", "user=infoasilo", "pass=infoasilo", "schema=" + Schema, "sistemaTamponeAbilitato=1",
                "hostTampone=127.0.0.1", "userTampone=infoasilo", "passTampone=infoasilo", "schemaTampone=" + Schema + "_tampone" })
                OpzioniUtils.setValue("database", o.Split('=')[0], o.Split('=')[1]);
            string admin = Path.Combine(Path.GetDirectoryName(dir), "InfoNido Admin");
            Directory.CreateDirectory(admin);
            // Copied after the options are written, so the Admin copy holds them. The folder is
            // new on each call, so File.Copy never finds a file already there.
            File.Copy(Path.Combine(dir, "opt.dll"), Path.Combine(admin, "opt.dll"));

            Assembly sync = Assembly.LoadFrom(Path.Combine(Suite.Bin, "InfoAsilo Sync.exe"));
            // true lets Activator use a non-public constructor of the job class.
            Func<string, object> job = name => Activator.CreateInstance(sync.GetType("InfoAsilo_Sync." + name), true);
            // Finds a public method by name on the runtime type; null is passed for methods
            // without parameters.
            Action<object, string, object[]> call = (o, m, a) => o.GetType().GetMethod(m).Invoke(o, a);
            var db = new InfoNidoDB();
            if (!db.Connect("127.0.0.1", "infoasilo", "infoasilo", Schema))
                return "ERRORE connessione " + db.LastConnectResultStatus;
            try
            {
                switch (args[0])
                {
                    case "convalida":
                        // Registered first, so "prima" is the licence's starting blocco value.
                        CodLicenzeUtils.setDatabaseProgrSerial(db, Licenza, "M", "A", "");
                        string prima = CodLicenzeUtils.getDatabaseSerialInfo(db, Licenza, "stato", "blocco");
                        call(job("ConvalidaLicenze"), "DoRoutine", null);
                        return prima + " -> " + CodLicenzeUtils.getDatabaseSerialInfo(db, Licenza, "stato", "blocco");
                    case "schede":
                        CodLicenzeUtils.setDatabaseWebSerial(db, LicenzaWeb, "", "", "0", "1", "asilo.example", "", "Asilo");
                        call(job("SchedeBimbiSync"), "DoRoutine", null);
                        // Gives the text the test compares with the uploaded anagrafiche file.
                        return BambiniUtils.parenteleToString(db, true, LicenzaWeb);
                    case "aggiornamento":
                        CodLicenzeUtils.setDatabaseProgrSerial(db, Licenza, "M", "A", "");
                        call(job("RichiestaAggiornamenti"), "DoRoutine", null);
                        object download = job("DownloadAggiornamenti");
                        // The download job gets a new DownloadAggControl before either DoRoutine
                        // call.
                        call(download, "setDownloadAggControl", new object[] { Activator.CreateInstance(sync.GetType("InfoAsilo_Sync.DownloadAggControl")) });
                        call(download, "DoRoutine", null);   // prima lettura dell'elenco
                        call(download, "DoRoutine", null);   // avvia il download
                        var upd = new InfoNidoDB();
                        upd.Connect("127.0.0.1", "infoasilo", "infoasilo", "infoasilo_update");
                        // Polls for up to 300 × 100 ms, about 30 seconds, for the install row to
                        // reach status OK.
                        for (int i = 0; i < 300; i++)
                        {
                            var cmd = new MySqlCommand("SELECT status, exec FROM install WHERE aggiornamentoID=?id");
                            cmd.Parameters.AddWithValue("?id", args[1]);
                            DataTable t = upd.getResult(cmd).dataTable;
                            // Exactly one install row for this id, with status OK.
                            if (t.Rows.Count == 1 && t.Rows[0]["status"].ToString() == "OK")
                            {
                                upd.Disconnect();
                                return "OK " + CodLicenzeUtils.getMD5((byte[])t.Rows[0]["exec"]);
                            }
                            Thread.Sleep(100);
                        }
                        upd.Disconnect();
                        // The loop ran out before the download finished.
                        return "ERRORE download non completato";
                    case "tampone":
                        object tampone = job("SistemaTampone");
                        Type form = sync.GetType("InfoAsilo_Sync.MainForm");
                        object config = Activator.CreateInstance(form.GetNestedType("DatabaseConfig"));
                        // Fills the main and buffer fields in pairs: host is the local server,
                        // schema is the test schema or its "_tampone" schema, and user and pass
                        // are the suite's account.
                        foreach (var o in new[] { "host", "schema", "user", "pass" })
                        {
                            form.GetNestedType("DatabaseConfig").GetField(o).SetValue(config, o == "host" ? "127.0.0.1" : o == "schema" ? Schema : "infoasilo");
                            form.GetNestedType("DatabaseConfig").GetField(o + "Tampone").SetValue(config, o == "host" ? "127.0.0.1" : o == "schema" ? Schema + "_tampone" : "infoasilo");
                        }
                        // Empty site lists, which is the case where no buffer site is set.
                        form.GetNestedType("DatabaseConfig").GetField("sediTampone").SetValue(config, new objSedeItem(new string[0], new string[0], new string[0]));
                        call(tampone, "SetDatabaseConfig", new[] { config });
                        call(tampone, "SetTimbratureConfig", new[] { Activator.CreateInstance(form.GetNestedType("TimbratureConfig")) });
                        call(tampone, "DoRoutine", null);
                        // The buffer tests check the databases instead of a returned value.
                        return "";
                    case "rfid":
                        object main = Activator.CreateInstance(sync.GetType("InfoAsilo_Sync.MainForm"));
                        // The test then connects to the fixed port; the form is disposed whatever
                        // happens.
                        call(main, "programInit", null);
                        try
                        {
                            // Come RFIDConnection.richiestaRemota: invio, chiusura in scrittura, lettura fino alla chiusura
                            using (var client = new TcpClient("127.0.0.1", 41115))
                            {
                                byte[] req = Encoding.ASCII.GetBytes("CONNETTI:COM9");
                                client.GetStream().Write(req, 0, req.Length);
                                // Closing the sending side marks the end of the request; ReadToEnd
                                // returns once the listener closes the connection.
                                client.Client.Shutdown(SocketShutdown.Send);
                                return new StreamReader(client.GetStream(), Encoding.ASCII).ReadToEnd();
                            }
                        }
                        finally { ((IDisposable)main).Dispose(); }
                }
                // Reached only for an action the switch does not know.
                return "ERRORE azione " + args[0];
            }
            finally { db.Disconnect(); }
        }
    }
}
