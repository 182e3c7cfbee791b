extern alias view;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using view::InfoAsilo;
using InfoNido;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// The kiosk's web server (011: IAWebServer serving bin/web, IAViewEngine on /virtual-view/)
    /// answering HTTP requests on the schema infoasilo_viewtest loaded by .ci/db-load, with a
    /// parent (two children in a section today, a third without a contract) and a staff member.
    /// Each body runs in an AppDomain whose entry assembly carries the program's title and version,
    /// as in the program; the port is INFOASILO_VIEW_PORT or the program's 41111.
    /// </summary>
    public class ViewTests
    {
        static readonly string Schema = Suite.Schema("infoasilo_viewtest");
        static bool loaded;
        static readonly int Port = int.TryParse(Environment.GetEnvironmentVariable("INFOASILO_VIEW_PORT"), out int p) ? p : 41111;

        static bool Load()
        {
            Suite.LoadSchema(Schema);
            Exec("INSERT INTO sezioni (ID, asilo, nome, dataInizio, dataFine) VALUES (1, 'Nido', 'Pulcini', '2000-01-01', '2099-12-31')");
            Exec("INSERT INTO bimbi (ID, cognome, nome) VALUES (1, 'Rossi', 'Luca'), (2, 'Rossi', 'Anna'), (3, 'Rossi', 'Marco')");
            Exec("INSERT INTO bimbiSezioni (bimboID, sezioneID, gruppo) VALUES (1, 1, ''), (2, 1, ''), (3, 1, '')");
            Exec("INSERT INTO contratti (asilo, bimboID, dataInizio, dataFine) VALUES ('Nido', 1, '2000-01-01', '2099-12-31'), ('Nido', 2, '2000-01-01', '2099-12-31'), ('Nido', 3, '2000-01-01', '2001-12-31')");
            Exec("INSERT INTO adulti (ID, tipo, cognome, nome, username, password) VALUES (1, 'Genitore', 'Rossi', 'Mario', 'mario', 'segreta'), (2, 'Dipendente', 'Bianchi', 'Sara', 'sara', 'pw2')");
            Exec("INSERT INTO parentele (adultoID, bimboID, tipo, friendly, autorizzato) VALUES (1, 1, 'Padre', 'papà', '1'), (1, 2, 'Padre', 'papà', '1'), (1, 3, 'Padre', 'papà', '1')");
            Exec("INSERT INTO rfid (codice, adultoID) VALUES ('TAG-SARA', 2)");
            return true;
        }

        static object Exec(string sql)
        {
            using (var conn = new MySqlConnection("server=127.0.0.1;port=41110;user id=infoasilo;password=infoasilo;database=" + Schema))
            {
                conn.Open();
                return new MySqlCommand(sql, conn).ExecuteScalar();
            }
        }

        // ---------------------------------------------------------------- start

        [Fact]
        public void The_kiosk_starts_its_server_on_41111_stops_at_the_licence_check_and_ends_on_its_exit_route()
        {
            loaded = loaded || Load();
            // A copy of the program's folder: its options, log and licence files are the test's own.
            string dir = Suite.TempDir();
            foreach (string f in Directory.GetFiles(Suite.Bin))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            foreach (string f in Directory.GetFiles(Path.Combine(Suite.Bin, "web"), "*", SearchOption.AllDirectories))
            {
                string copia = Path.Combine(dir, f.Substring(Suite.Bin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copia));
                File.Copy(f, copia);
            }
            RunAsView(nameof(Opzioni), dir);
            // HKLM\SOFTWARE\InfoAsilo "InfoAsilo Sync": the folder the start launches Sync from.
            string reg = Path.Combine(dir, "registry", "LocalMachine", "software", "infoasilo");
            Directory.CreateDirectory(reg);
            File.WriteAllText(Path.Combine(reg, "values.xml"), "<values><value name=\"InfoAsilo Sync\" type=\"string\">" + dir + "</value></values>");

            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "InfoNido View.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry");
            Process view = Process.Start(psi);
            // The pids of the processes the kiosk launched (its Sync).
            Func<string> figli = () => Process.Start(new ProcessStartInfo("ps", "-o pid= --ppid " + view.Id) { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
            string sync = "";
            try
            {
                string log = Path.Combine(dir, "InfoNido View.exe_log.txt"), testo = "";
                for (int i = 0; i < 120 && !testo.Contains("verifica locale della licenza"); i++)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (File.Exists(log)) testo = File.ReadAllText(log);
                }
                // No licence on this machine: the start stops at the registration (the trial waits to be chosen).
                Assert.Contains("START ROUTINE: Errore durante la verifica locale della licenza.", testo);
                Assert.False(view.HasExited);
                Assert.Contains("view.js", Get("/", 41111).Body);
                Assert.StartsWith("HTTP/1.1 200", Get("/virtual-view/refreshClock.xml", 41111).Status);
                // The Sync it launched; then the exit route (the kiosk's own exit button) ends the program.
                sync = figli();
                using (var client = new TcpClient("127.0.0.1", 41111))
                {
                    byte[] req = Encoding.ASCII.GetBytes("GET /virtual-view/exitProgram.xml HTTP/1.1\r\nHost: localhost\r\n\r\n");
                    client.GetStream().Write(req, 0, req.Length);
                    Assert.True(view.WaitForExit(30000));
                }
                // Ended by its exit, not by a crash in the finalizer of the notice it stops at, a dialog its window owns.
                Assert.Equal(0, view.ExitCode);
                Assert.DoesNotContain("APPLICAZIONE: Eccezione", File.ReadAllText(log));
            }
            finally
            {
                // The program and the Sync it launched.
                foreach (string pid in (sync + figli()).Split(new[] { '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    try { Process.GetProcessById(int.Parse(pid)).Kill(); } catch (Exception) { }
                if (!view.HasExited) view.Kill();
            }
        }

        public static void Opzioni()
        {
            Assert.True(OpzioniUtils.setValue("database", "host", "127.0.0.1") && OpzioniUtils.setValue("database", "user", "infoasilo")
                && OpzioniUtils.setValue("database", "pass", "infoasilo") && OpzioniUtils.setValue("database", "schema", Schema)
                && OpzioniUtils.setValue("infoView", "suggerimenti", "0"));
        }

        // ---------------------------------------------------------------- route groups

        [Fact]
        public void Banner_and_clock_come_from_the_database() { RunAsView(nameof(BannerClock)); }

        public static void BannerClock()
        {
            string banner = Get("/virtual-view/loadBanner.xml").Body;
            Assert.Contains("<riga1>InfoAsilo</riga1><riga2>il software per le scuole dell'infanzia</riga2>", banner);
            var clock = Get("/virtual-view/refreshClock.xml");
            Assert.StartsWith("HTTP/1.1 200", clock.Status);
            Assert.Contains("Content-Type: text/xml", clock.Headers);
            Assert.Contains("<h>" + Convert.ToDateTime(Exec("SELECT NOW()")).ToString("HH") + "</h>", clock.Body);
        }

        [Fact]
        public void Staff_logs_in_and_checks_in() { RunAsView(nameof(Personale)); }

        public static void Personale()
        {
            string login = Get("/virtual-view/loginAndRegAdulti.xml?method=code&code1=sara&code2=pw2").Body;
            Assert.Contains("<tipo>personale</tipo>", login);
            Assert.Contains("<presente>0</presente>", login);
            Assert.Contains("<esito>1</esito>", login);
            // The password the page gets is no bare hash of the stored one.
            Assert.NotEqual(CodLicenzeUtils.getMD5("pw2", Encoding.ASCII), Tag(login, "password"));

            string reg = Get("/virtual-view/loginAndRegAdulti.xml?method=regPersonale&code1=2&code2=" + Tag(login, "password") + "&code3=" + Tag(login, "token")).Body;
            Assert.Matches("<regDipendente>\\d\\d:\\d\\d</regDipendente>", reg);
            Assert.Equal(1L, Convert.ToInt64(Exec("SELECT COUNT(*) FROM presenzeDipendenti WHERE adultoID=2 AND outData IS NULL AND DATE(inData)=CURRENT_DATE")));

            // The tag of the card finds the same person.
            Assert.Contains("<nomeCognome>Sara Bianchi</nomeCognome><saluto>", Get("/virtual-view/loginAndRegAdulti.xml?method=rfid&code1=TAG-SARA").Body);

            // So do the same fields sent as a form by POST, plain or multipart.
            string form = "method=code&code1=sara&code2=pw2";
            Assert.Contains("<nomeCognome>Sara Bianchi</nomeCognome>", Request("POST /virtual-view/loginAndRegAdulti.xml HTTP/1.1\r\nHost: localhost\r\nContent-Type: application/x-www-form-urlencoded\r\nContent-Length: " + form.Length + "\r\n\r\n" + form).Body);
            form = "--b\r\nContent-Disposition: form-data; name=\"method\"\r\n\r\nrfid\r\n--b\r\nContent-Disposition: form-data; name=\"code1\"\r\n\r\nTAG-SARA\r\n--b--\r\n";
            Assert.Contains("<nomeCognome>Sara Bianchi</nomeCognome>", Request("POST /virtual-view/loginAndRegAdulti.xml HTTP/1.1\r\nHost: localhost\r\nContent-Type: multipart/form-data; boundary=b\r\nContent-Length: " + form.Length + "\r\n\r\n" + form).Body);
        }

        [Fact]
        public void A_parent_registers_a_child_in() { RunAsView(nameof(RegistraBimbo)); }

        public static void RegistraBimbo()
        {
            string login = Get("/virtual-view/loginAndRegAdulti.xml?method=code&code1=mario&code2=segreta").Body;
            string query = "/virtual-view/regBimbi.xml?adultoId=1&token=" + Tag(login, "token") + "&bimboId=1&password=";

            // A wrong password, the bare hash of the stored one, or no token is refused and writes nothing.
            Assert.Contains("<esito>0</esito>", Get(query + "x").Body);
            Assert.Contains("<esito>0</esito>", Get(query + CodLicenzeUtils.getMD5("segreta", Encoding.ASCII)).Body);
            Assert.Contains("<esito>0</esito>", Get("/virtual-view/regBimbi.xml?adultoId=1&bimboId=1&password=" + Tag(login, "password")).Body);
            Assert.Equal(0L, Convert.ToInt64(Exec("SELECT COUNT(*) FROM presenzeBimbi WHERE bimboID=1")));

            string reg = Get(query + Tag(login, "password")).Body;
            Assert.Contains("<presente>0</presente>", reg);
            Assert.Contains("<esito>1</esito>", reg);
            Assert.Contains("<nome>Rossi Luca</nome>", reg);
            Assert.Equal(1L, Convert.ToInt64(Exec("SELECT COUNT(*) FROM presenzeBimbi WHERE bimboID=1 AND inAdultoID=1 AND sezioneID=1 AND outData IS NULL AND DATE(inData)=CURRENT_DATE")));
        }

        [Fact]
        public void The_child_sheet_tells_the_day() { RunAsView(nameof(SchedaBimbo)); }

        public static void SchedaBimbo()
        {
            Exec("DELETE FROM presenzeBimbi WHERE bimboID=2; INSERT INTO presenzeBimbi (bimboID, inAdultoID, inData, sezioneID, gruppo) VALUES (2, 1, CONCAT(CURRENT_DATE, ' 08:15:00'), 1, '')");
            DateTime oggi = Convert.ToDateTime(Exec("SELECT CURRENT_DATE"));
            string query = "/virtual-view/schedaBimbo.xml?bimboId=2&adultoId=1&date=" + oggi.ToString("dd-MM-yyyy");
            // Without the password and token of the father's login the sheet tells nothing.
            Assert.Contains("<testo></testo><esito>0</esito>", Get(query).Body);
            string scheda = Get(query + Credenziali("mario", "segreta")).Body;
            Assert.Contains("<day>" + oggi.Day + "</day><month>" + oggi.Month + "</month><year>" + oggi.Year + "</year>", scheda);
            Assert.Contains("Ciao papà", scheda);
            Assert.Contains("%%%ds08:15%%%dt", scheda);
            Assert.Contains("<esito>1</esito>", scheda);

            // The day before has no presence.
            Assert.DoesNotContain("08:15", Get("/virtual-view/schedaBimbo.xml?bimboId=2&adultoId=1&date=" + oggi.AddDays(-1).ToString("dd-MM-yyyy") + Credenziali("mario", "segreta")).Body);
        }

        [Fact]
        public void The_print_sheet_route_makes_a_pdf_of_the_child_s_day_through_the_shipped_template()
        {
            // A domain that has run WinForms stays loaded (SchemaTests.RunAs): Mono crashes unloading it.
            loaded = loaded || Load();
            Version version = AssemblyName.GetAssemblyName(Path.Combine(Suite.Bin, "InfoNido View.exe")).Version;
            Assert.Equal("InfoNido View: OK", SchemaTests.RunAs("InfoNido View", version, typeof(ViewTests).GetMethod(nameof(Enter)), nameof(StampaScheda)));
        }

        public static void StampaScheda()
        {
            // The print engine reads its field files from Stamp beside the program.
            Process.Start("ln", "-sfn \"" + Path.Combine(Suite.Bin, "Stamp") + "\" \"" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Stamp") + "\"").WaitForExit();
            var db = new InfoNidoDB();
            Assert.True(db.Connect("127.0.0.1", "infoasilo", "infoasilo", Schema));
            // The main window as its start leaves it: connected, the print handler on the route's event.
            var main = new view::InfoAsilo_View.MainForm();
            typeof(view::InfoAsilo_View.MainForm).GetField("database", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, db);
            EventHandler stampa = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "webServer_stampaSchedaBimbo");
            IAViewEngine.stampaSchedaBimbo += stampa;
            IntPtr handle = main.Handle;
            Response risposta = null;
            string pagina = Suite.PaginaStampata(() =>
            {
                var richiesta = new System.Threading.Thread(() => risposta = Get("/virtual-view/stampaSchedaBimbo.xml?bimboId=1&adultoId=1&data=" + DateTime.Today.ToString("yyyy-MM-dd")));
                richiesta.Start();
                while (richiesta.IsAlive) System.Windows.Forms.Application.DoEvents();
            });
            IAViewEngine.stampaSchedaBimbo -= stampa;
            Assert.StartsWith("HTTP/1.1 200", risposta.Status);
            Assert.Contains("Scheda giornaliera di Luca Rossi", pagina);
        }

        [Fact]
        public void The_children_list_holds_the_children_with_a_contract_today_and_their_photos() { RunAsView(nameof(ElencoBimbi)); }

        public static void ElencoBimbi()
        {
            // Without the password and token of the father's login the list tells nothing.
            Assert.StartsWith("HTTP/1.1 403", Get("/virtual-view/elencoBimbi.xml?id=1").Status);
            string elenco = Get("/virtual-view/elencoBimbi.xml?id=1" + Credenziali("mario", "segreta")).Body;
            Assert.Contains("<bimbo><id>1</id><nome>Luca Rossi</nome><presente>", elenco);
            Assert.Contains("<bimbo><id>2</id><nome>Anna Rossi</nome><presente>", elenco);
            Assert.DoesNotContain("Marco", elenco);
            Assert.EndsWith("<response></response>", Get("/virtual-view/elencoBimbi.xml?id=2" + Credenziali("sara", "pw2")).Body);

            // The page shows each child's photo: the stored picture, or 500 when there is none.
            Exec("UPDATE bimbi SET foto=0xFFD8FFE0 WHERE ID=1");
            var foto = Get("/virtual-view/fotoBimbo.jpg?id=1");
            Assert.StartsWith("HTTP/1.1 200", foto.Status);
            Assert.Contains("Content-Type: image/jpeg\r\n", foto.Headers);
            Assert.Contains("Content-Length: 4\r\n", foto.Headers);
            Assert.StartsWith("HTTP/1.1 500", Get("/virtual-view/fotoBimbo.jpg?id=2").Status);
            // A page elsewhere on the network gets it with the login of an adult of the child only.
            Assert.StartsWith("HTTP/1.1 403", Get("/virtual-view/fotoBimbo.jpg?id=1", "127.0.0.2").Status);
            Assert.StartsWith("HTTP/1.1 403", Get("/virtual-view/fotoBimbo.jpg?id=1&adultoId=2" + Credenziali("sara", "pw2"), "127.0.0.2").Status);
            Assert.StartsWith("HTTP/1.1 200", Get("/virtual-view/fotoBimbo.jpg?id=1&adultoId=1" + Credenziali("mario", "segreta"), "127.0.0.2").Status);
        }

        // ---------------------------------------------------------------- error paths

        [Fact]
        public void Unknown_pages_wrong_logins_and_methods_are_refused() { RunAsView(nameof(Errori)); }

        public static void Errori()
        {
            var index = Get("/");
            Assert.StartsWith("HTTP/1.1 200", index.Status);
            Assert.Contains("view.js", index.Body);

            var page = Get("/manca.html");
            Assert.StartsWith("HTTP/1.1 404", page.Status);
            Assert.Contains("Pagina non trovata", page.Body);

            var route = Get("/virtual-view/manca.xml");
            Assert.StartsWith("HTTP/1.1 404", route.Status);
            Assert.Equal("", route.Body);

            string login = Get("/virtual-view/loginAndRegAdulti.xml?method=code&code1=mario&code2=sbagliata").Body;
            Assert.Contains("<esito>0</esito>", login);
            Assert.DoesNotContain("<id>", login);

            var patch = Request("PATCH /index.html HTTP/1.1\r\nHost: localhost\r\n\r\n");
            Assert.StartsWith("HTTP/1.1 405", patch.Status);
            Assert.Contains("Allow: GET, POST, PUT, DELETE, OPTIONS", patch.Headers);

            // A database the routes cannot reach gives the internal error.
            IAViewEngine.opzioni.dbSchema = Schema + "_manca";
            var clock = Get("/virtual-view/refreshClock.xml");
            Assert.StartsWith("HTTP/1.1 500", clock.Status);
            Assert.Equal("", clock.Body);
        }

        // ---------------------------------------------------------------- plumbing

        class Response { public string Status, Headers, Body; }

        static Response Get(string path, int port = 0) { return Request("GET " + path + " HTTP/1.1\r\nHost: localhost\r\n\r\n", port); }

        /// <summary>A GET from another address of the machine (as from elsewhere on the network).</summary>
        static Response Get(string path, string from) { return Request("GET " + path + " HTTP/1.1\r\nHost: localhost\r\n\r\n", 0, from); }

        static Response Request(string request, int port = 0, string from = null)
        {
            using (var client = new TcpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(from ?? "127.0.0.1"), 0)) { ReceiveTimeout = 30000 })
            {
                client.Connect("127.0.0.1", port == 0 ? Port : port);
                NetworkStream stream = client.GetStream();
                byte[] req = Encoding.ASCII.GetBytes(request);
                stream.Write(req, 0, req.Length);
                var buffer = new MemoryStream();
                stream.CopyTo(buffer);          // Connection: close
                string text = Encoding.UTF8.GetString(buffer.ToArray());
                int head = text.IndexOf("\r\n\r\n");
                int line = text.IndexOf("\r\n");
                return new Response { Status = text.Substring(0, line), Headers = text.Substring(line + 2, head - line), Body = text.Substring(head + 4).TrimStart('\uFEFF') };
            }
        }

        /// <summary>The password and token that the login of the user gives, as the page sends them.</summary>
        static string Credenziali(string utente, string password)
        {
            string login = Get("/virtual-view/loginAndRegAdulti.xml?method=code&code1=" + utente + "&code2=" + password).Body;
            return "&password=" + Tag(login, "password") + "&token=" + Tag(login, "token");
        }

        static string Tag(string xml, string tag)
        {
            int start = xml.IndexOf("<" + tag + ">") + tag.Length + 2;
            return xml.Substring(start, xml.IndexOf("</" + tag + ">") - start);
        }

        /// <summary>
        /// Runs a body in an AppDomain whose entry assembly is titled "InfoNido View" with the
        /// program's product and version (InfoNidoDB.Connect checks them), with the test database in
        /// the server's options and the server started on the program's web folder; given a folder,
        /// the entry assembly stands there (the options file goes beside it) and no server starts.
        /// </summary>
        static void RunAsView(string body, string dir = null)
        {
            loaded = loaded || Load();
            Version version = AssemblyName.GetAssemblyName(Path.Combine(Suite.Bin, "InfoNido View.exe")).Version;
            bool serve = dir == null;
            dir = dir ?? Suite.TempDir();
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("entry") { Version = version }, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "InfoNido View" }));
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyProductAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "NV1" }));
            TypeBuilder tb = ab.DefineDynamicModule("entry", "entry.exe").DefineType("Entry", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(ViewTests).GetMethod(nameof(Enter)));
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("entry.exe");
            AppDomain domain = AppDomain.CreateDomain(body, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.ExecuteAssembly(Path.Combine(dir, "entry.exe"), serve ? new[] { body } : new[] { body, "" });
                Assert.Equal("OK", domain.GetData("esito"));
            }
            finally { AppDomain.Unload(domain); }
        }

        public static int Enter(string[] args)
        {
            IAViewEngine.opzioni.dbHost = "127.0.0.1";
            IAViewEngine.opzioni.dbUser = "infoasilo";
            IAViewEngine.opzioni.dbPass = "infoasilo";
            IAViewEngine.opzioni.dbSchema = Schema;
            var server = new IAWebServer();
            string esito = "OK";
            try
            {
                if (args.Length == 1)
                    Assert.True(server.Init(Port, Path.Combine(Suite.Bin, "web")) && server.Start());
                typeof(ViewTests).GetMethod(args[0]).Invoke(null, null);
            }
            catch (TargetInvocationException e) { esito = e.InnerException.ToString(); }
            catch (Exception e) { esito = e.ToString(); }
            finally { server.Stop(); }
            AppDomain.CurrentDomain.SetData("esito", esito);
            return 0;
        }
    }
}
