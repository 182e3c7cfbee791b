// 005 is referenced with the alias Admin: 006 and 011 link its licence screens too.
extern alias Admin;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using InfoAsiloComponents;
using InfoNido;
using Admin::InfoNido_Admin;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// The admin program (005) on the schema infoasilo_adminstart loaded by .ci/db-load: the trial
    /// registration of the first start, backup/restore/empty, sites, users and login. Each body
    /// runs in an AppDomain whose entry assembly carries the program's title and product ("InfoNido
    /// Admin", "NA1"), as the program's own screens see it; its message boxes are answered as they
    /// open and their texts collected.
    /// </summary>
    public class AdminStartTests
    {
        /// <summary>
        /// Name of the schema that Open, Exec and Scalar all use. Each body, run in its own
        /// AppDomain, reaches the same tables through it, so what one body leaves in them is what
        /// the next one finds.
        /// </summary>
        static readonly string Schema = Suite.Schema("infoasilo_adminstart");
        /// <summary>
        /// Static fields are set up again in each AppDomain. RunAsAdmin sets the "figlio" data on
        /// each child domain before it runs, so there the || stops at the first test and Load is
        /// skipped. As a result the schema is loaded once, in the host domain, and not again by
        /// every body.
        /// </summary>
        static readonly bool Loaded = AppDomain.CurrentDomain.GetData("figlio") != null || Load();

        static bool Load()
        {
            // The outcome of LoadSchema is not checked here; the method only has to yield true, so
            // that the initializer of Loaded can call it inside the || expression.
            Suite.LoadSchema(Schema);
            return true;
        }

        // ---------------------------------------------------------------- start

        [Fact]
        public void The_first_start_registers_the_trial_with_all_modules_and_its_renewal_is_refused()
        {
            // The licence server stand-in (stubs/SyncServer), which refuses every activation.
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Listening on port 0 makes the system pick a free port. It is read from LocalEndpoint
            // and the listener is stopped at once, so the port is free again for SyncServer to
            // bind.
            l.Start();
            string prefix = "http://127.0.0.1:" + ((System.Net.IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            var server = new SyncServer.SyncServer(prefix, Suite.TempDir());
            server.Start();
            // Environment variables belong to the whole process, so the child AppDomain that
            // RunAsAdmin creates sees this prefix too.
            Environment.SetEnvironmentVariable("INFOASILO_URL_SYNC", prefix);
            // The server is stopped in the finally, so it also goes away when the body's failure
            // comes back from RunAsAdmin as a failed assert.
            try { RunAsAdmin(nameof(Prova)); }
            finally { server.Stop(); }
        }

        /// <summary>
        /// Public and static so that Enter can find it by name in the child domain. Pulisci runs in
        /// the finally, so the files copied beside the host are deleted even when an assert fails.
        /// </summary>
        public static void Prova()
        {
            try { ProvaERinnovo(); }
            finally { Pulisci(); }
        }

        static void ProvaERinnovo()
        {
            InfoNidoDB db = Open();
            // Emptying the licence table makes the trial registration start from a database that
            // holds no licence.
            Exec("DELETE FROM licenze");
            // The registry is written by SolreLor.exe beside the program, into a registry of the test's own.
            File.Copy(Path.Combine(Suite.Bin, "SolreLor.exe"), Path.Combine(Application.StartupPath, "SolreLor.exe"), true);
            // Each test points the variable at a folder of its own, so registry entries written by
            // an earlier test are not read back.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Suite.TempDir());
            var reg = new LicenseRegMode();
            reg.setDatabase(db);
            reg.Show();
            // The params array becomes { null, EventArgs.Empty }, i.e. the sender and the args of
            // the click handler. Every message box that opens while the click runs is closed with
            // OK, and its text is recorded.
            List<string> testi = Answering(DialogResult.OK, () => Call(reg, "demoButton_Click", null, EventArgs.Empty));
            Assert.True(reg.Result.regOk);
            // StartsWith rather than Equal, because the box shown may add more text after the
            // resource message.
            Assert.Contains(testi, t => t.StartsWith(Testo("licenzaRegistrazioneDemoOk")));

            // What the next start reads: the local serial is the trial's, with all four modules.
            string seriale = CodLicenzeUtils.getLocalSerial().Rows[0]["seriale"].ToString();
            Assert.True(CodLicenzeUtils.checkLocalDemo());
            // Checks the two characters at index 7 and 8 of the serial just registered.
            Assert.Equal("NA", seriale.Substring(7, 2));
            // Asked for the "codici"/"moduli" info, the serial yields its modules as one
            // comma-joined string; all four must be there.
            Assert.Equal("anag,cont,econ,pres", CodLicenzeUtils.getDatabaseSerialInfo(db, seriale, "codici", "moduli"));

            // Renewal (?-> Rinnova licenza) over the Internet: the server refuses, nothing changes.
            var rinnovo = new AttivazioneLicenza();
            rinnovo.setDatabase(db);
            // The close mode and the type are set before Show, so the dialog opens as the renewal
            // and not as a first activation.
            rinnovo.setClose(AttivazioneLicenza.close.CURRENT);
            rinnovo.setType(AttivazioneLicenza.type.RINNOVO);
            rinnovo.Show();
            testi = Answering(DialogResult.OK, () => Call(rinnovo, "regInternetButton_Click", null, EventArgs.Empty));
            // Comparing whole arrays also proves that only one box was shown, the one for a serial
            // the server does not know.
            Assert.Equal(new[] { Testo("licenzaInternetSerialeInesistente") }, testi);
            Assert.Equal(seriale, CodLicenzeUtils.getLocalSerial().Rows[0]["seriale"].ToString());
            Assert.Equal("anag,cont,econ,pres", CodLicenzeUtils.getDatabaseSerialInfo(db, seriale, "codici", "moduli"));
        }

        /// <summary>
        /// The three bodies run in order, each in a fresh AppDomain, and each relies on what the
        /// one before it left. PrimoAvvio registers the trial, which gives start count 1.
        /// AvvioSuccessivo gives count 2. AvvioOltreLaProva then pushes the counter past the limit.
        /// </summary>
        [Fact]
        public void The_first_start_and_a_later_start_reach_the_main_window_with_the_trial()
        {
            // Done in the host domain before any child runs: the licence rows are cleared, and the
            // registry path is set once for the whole process, so all three children see the same
            // registry.
            Exec("DELETE FROM licenze");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Suite.TempDir());
            try
            {
                RunAsAdmin(nameof(PrimoAvvio));
                RunAsAdmin(nameof(AvvioSuccessivo));
                RunAsAdmin(nameof(AvvioOltreLaProva));
            }
            finally { RunAsAdmin(nameof(Pulisci)); }
        }

        /// <summary>
        /// The program keeps its licence file and SolreLor.exe beside itself (Application.StartupPath):
        /// in a test that is the test host's folder, cleaned here.
        /// </summary>
        public static void Pulisci()
        {
            // File.Delete does not throw when the file is absent, so Pulisci can run whether or
            // not the body got far enough to create these files.
            File.Delete(Path.Combine(Application.StartupPath, "SolreLor.exe"));
            // The licence file takes the name of the running executable, with its extension
            // replaced by ".lic".
            File.Delete(Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".lic"));
            File.Delete(Path.Combine(Application.StartupPath, "fs.ias"));
        }

        public static void PrimoAvvio()
        {
            File.Copy(Path.Combine(Suite.Bin, "SolreLor.exe"), Path.Combine(Application.StartupPath, "SolreLor.exe"), true);
            // A first start needs both no licence file beside the program and an fs.ias file
            // there.
            File.Delete(Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".lic"));
            File.WriteAllText(Path.Combine(Application.StartupPath, "fs.ias"), "");   // left by the installer
            // Maps dialog type names to what the user does with each one: the welcome window is
            // closed, and the registration window takes the trial.
            var visti = Avvia(new Dictionary<string, Action<Form>>
            {
                { "Benvenuto", f => f.Close() },
                { "LicenseRegMode", f => Call(f, "demoButton_Click", null, EventArgs.Empty) },
            }, out MainForm main);
            // Avvia records dialogs in the order they first became visible, so this also checks
            // that welcome comes before registration.
            Assert.Equal(new[] { "Benvenuto", "LicenseRegMode" }, visti);
            // The start is expected to remove fs.ias once it has run.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "fs.ias")));
            // "1" is the trial's start counter after this first start.
            Principale(main, "1");
        }

        public static void AvvioSuccessivo()
        {
            var visti = Avvia(new Dictionary<string, Action<Form>>
            {
                { "AvviiRimanentiDemo", f => f.Close() },
            }, out MainForm main);
            // The registration dialog is not expected here, because the licence written by
            // PrimoAvvio is read back.
            Assert.Equal(new[] { "AvviiRimanentiDemo" }, visti);                   // trial starts left
            // The counter has gone from 1 to 2 with this second start.
            Principale(main, "2");
        }

        // After the 40 starts of the trial the start stops at MaxAvviiDemo and the program ends.
        public static void AvvioOltreLaProva()
        {
            string seriale = CodLicenzeUtils.getLocalSerial().Rows[0]["seriale"].ToString();
            // Writes "41" into the startParz counter of the stored serial, so the start that
            // follows finds the trial already used up.
            Assert.True(CodLicenzeUtils.refreshDatabaseSerial(Open(), seriale, "contatori", "startParz", "41"));
            bool limite = false;
            // The out MainForm is not used; all that matters is whether the limit dialog showed,
            // which the handler records in limite.
            try { Avvia(new Dictionary<string, Action<Form>> { { "MaxAvviiDemo", f => { limite = true; f.Close(); } } }, out MainForm main); }
            catch (NullReferenceException) { }                                      // Mono: the title set on the window Application.Exit closed
            Assert.True(limite);
            // Program.exitRun is read through reflection on the admin assembly. True means the
            // start asked the program to end.
            Assert.True((bool)typeof(MainForm).Assembly.GetType("InfoNido_Admin.Program").GetField("exitRun").GetValue(null));
        }

        // A later start without the admin's own licence (fs.ias was taken by the Edu's first start
        // in the same folder): "licence not valid", the trial, and the modules open at once.
        [Fact]
        public void A_start_without_its_licence_registers_the_trial_and_opens_the_modules()
        {
            Exec("DELETE FROM licenze");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Suite.TempDir());
            try { RunAsAdmin(nameof(AvvioSenzaLicenza)); }
            finally { RunAsAdmin(nameof(Pulisci)); }
        }

        public static void AvvioSenzaLicenza()
        {
            // Called directly in the child domain: it removes any licence file and fs.ias left
            // beside the host, so this start has neither of them.
            Pulisci();                                                              // no licence file, no fs.ias
            File.Copy(Path.Combine(Suite.Bin, "SolreLor.exe"), Path.Combine(Application.StartupPath, "SolreLor.exe"), true);
            var visti = Avvia(new Dictionary<string, Action<Form>>
            {
                { "LicenseRegMode", f => Call(f, "demoButton_Click", null, EventArgs.Empty) },
                { "AvviiRimanentiDemo", f => f.Close() },
            }, out MainForm main);
            // With no fs.ias there is no welcome window; registration comes first, then the count
            // of trial starts left.
            Assert.Equal(new[] { "LicenseRegMode", "AvviiRimanentiDemo" }, visti);
            Principale(main, "1");
            // The menu item can be used at once, which shows the modules were turned on in this
            // same start.
            Assert.True(Get<ToolStripMenuItem>(main, "presenzeBambiniToolStripMenuItem").Enabled);
        }

        /// <summary>
        /// Starts MainForm as Program.Main does, with Sync already running (its mutex held) and the
        /// options pointing at the test schema; the dialogs of the start are handled as they open.
        /// Returns the names of the dialogs seen.
        /// </summary>
        static List<string> Avvia(Dictionary<string, Action<Form>> dialoghi, out MainForm main)
        {
            // The connection is dropped; the call is made for its side effect, writing the options
            // file that MainForm will connect from.
            Open();
            // Created with initiallyOwned true, so this thread holds the named mutex for as long
            // as the body runs.
            var sync = new System.Threading.Mutex(true, "InfoAsilo Sync 0909198513041985");
            var visti = new List<string>();
            // The timer only ticks while messages are pumped: inside the DoEvents loops below, and
            // inside the message loop of each modal dialog that the start opens.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // Application.OpenForms is copied first, because closing a form changes the
                // collection while it is being walked.
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    if (!f.Visible) continue;
                    string nome = f.GetType().Name;
                    // Message boxes are answered OK and are not recorded; only named dialogs go
                    // into the list that is returned.
                    if (nome.Contains("MessageBox")) { f.DialogResult = DialogResult.OK; f.Close(); }
                    else if (nome != "MainForm" && !visti.Contains(nome))
                    {
                        // A name is handled only the first time it is seen. For example, if
                        // AvviiRimanentiDemo opened twice, the second one would be left alone by
                        // this tick.
                        visti.Add(nome);                                            // an unexpected dialog is closed, and shows in the list
                        Form dialogo = f;
                        Action<Form> azione = dialoghi.ContainsKey(nome) ? dialoghi[nome] : (d => d.Close());
                        // BeginInvoke posts the action and returns, so the tick does not block.
                        // The action then runs from the dialog's own message loop, even when it
                        // opens a further modal window.
                        f.BeginInvoke((Action)(() => azione(dialogo)));             // the tick returns; the dialog's own loop runs it
                    }
                }
            };
            timer.Start();
            main = new MainForm();
            main.Show();
            // Waits for the private database field to be set, pumping messages in the meantime: at
            // most 100 × 50 ms, that is 5 seconds.
            for (int i = 0; i < 100 && Get<InfoNidoDB>(main, "database") == null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            // After that, a further 20 × 50 ms = 1 second of pumping, so that dialogs opened after
            // the connection are handled too.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            timer.Stop();
            return visti;
        }

        /// <summary>The main window after the start: database, site and company set, modules on, trial counted.</summary>
        static void Principale(MainForm main, string avvii)
        {
            // The start did not ask to exit; the rest checks the state that MainForm set up.
            Assert.False((bool)typeof(MainForm).Assembly.GetType("InfoNido_Admin.Program").GetField("exitRun").GetValue(null));
            Assert.True(Get<InfoNidoDB>(main, "database").isConnect());
            Assert.NotEmpty(Get<SediSelectionBox>(main, "sediSelectionBox").Items);
            Assert.NotNull(Get<RagSocialiSelectionBox>(main, "ragSocialiSelectionBox"));
            // All four module flags in MainForm's static moduliAttivi must be on, as the trial
            // grants.
            Assert.True(MainForm.moduliAttivi.anagrafiche && MainForm.moduliAttivi.contrattualistica && MainForm.moduliAttivi.gestEconomica && MainForm.moduliAttivi.presenze);
            Assert.EndsWith("Versione DEMO", main.Text);
            string seriale = CodLicenzeUtils.getLocalSerial().Rows[0]["seriale"].ToString();
            // avvii is the expected startParz counter of the local serial, as a string, e.g. "1"
            // after the first start.
            Assert.Equal(avvii, CodLicenzeUtils.getDatabaseSerialInfo(Get<InfoNidoDB>(main, "database"), seriale, "contatori", "startParz"));
        }

        // ---------------------------------------------------------------- backup, restore, empty

        [Fact]
        public void A_backup_restores_the_child_an_emptying_removed() { RunAsAdmin(nameof(BackupRestore)); }

        public static void BackupRestore()
        {
            InfoNidoDB db = Open();
            Exec("DELETE FROM bimbi");
            Exec("INSERT INTO bimbi (ID, cognome, nome) VALUES (7, 'Rossi', 'Anna')");
            // Kept as an object, so the count after emptying can be compared with it directly.
            object sedi = Scalar("SELECT COUNT(*) FROM sedi");
            string file = Path.Combine(Suite.TempDir(), "backup.iab");

            var backup = new BackupDatabase();
            backup.setDatabase(db);
            backup.Show();
            // The path is typed straight into the text box, which avoids the file dialog.
            Get<TextBox>(backup, "fileTBox").Text = file;
            List<string> testi = Answering(DialogResult.OK, () => Call(backup, "eseguiButton_Click", null, EventArgs.Empty));
            Assert.Equal(new[] { Testo("backupDatabaseOk") }, testi);
            // The client's surname must not appear as plain text in the file.
            Assert.DoesNotContain("Rossi", File.ReadAllText(file));           // the file is encrypted
            // The preference records the date of the last backup in short-date form; here it must
            // be today's.
            Assert.Equal(DateTime.Now.ToShortDateString(), PreferenzeUtils.getValoreText("backupDBDataLastBackup", "ND", db));

            var svuota = new SvuotamentoDatabase();
            svuota.setDatabase(db);
            svuota.Show();
            // Yes confirms the emptying that the screen asks about.
            Answering(DialogResult.Yes, () => Call(svuota, "eseguiButton_Click", null, EventArgs.Empty));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM bimbi")));
            Assert.Equal(sedi, Scalar("SELECT COUNT(*) FROM sedi"));                      // kept
            // Emptying leaves exactly one softwareInfo row behind.
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM softwareInfo")));

            var restore = new RestoreDatabase();
            restore.setDatabase(db);
            restore.Show();
            Get<TextBox>(restore, "fileTBox").Text = file;
            testi = Answering(DialogResult.OK, () => Call(restore, "eseguiButton_Click", null, EventArgs.Empty));
            Assert.Equal(new[] { Testo("restoreDatabaseOk") }, testi);
            // The row with ID 7 is back, read from the file written before the emptying.
            Assert.Equal("Rossi", Scalar("SELECT cognome FROM bimbi WHERE ID=7"));
        }

        [Fact]
        public void A_restore_refuses_a_missing_or_foreign_file_and_changes_nothing() { RunAsAdmin(nameof(RestoreErrato)); }

        public static void RestoreErrato()
        {
            InfoNidoDB db = Open();
            Exec("DELETE FROM bimbi");
            Exec("INSERT INTO bimbi (ID, cognome, nome) VALUES (8, 'Verdi', 'Luca')");
            string dir = Suite.TempDir();
            string estraneo = Path.Combine(dir, "estraneo.iab");
            File.WriteAllText(estraneo, "non è un backup");

            var restore = new RestoreDatabase();
            restore.setDatabase(db);
            restore.Show();
            // Both attempts run inside one Answering, so the two messages come back in the order
            // the attempts were made.
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Get<TextBox>(restore, "fileTBox").Text = Path.Combine(dir, "manca.iab");
                Call(restore, "eseguiButton_Click", null, EventArgs.Empty);
                Get<TextBox>(restore, "fileTBox").Text = estraneo;
                Call(restore, "eseguiButton_Click", null, EventArgs.Empty);
            });
            // A file that does not exist gives the first message; a file that is not a backup
            // fails at decryption and gives the second.
            Assert.Equal(new[] { Testo("restoreDatabaseFileNotExist"), Testo("restoreDatabaseDecryptError") }, testi);
            // The row inserted before the attempts is still there, so neither failed restore
            // touched the data.
            Assert.Equal("Verdi", Scalar("SELECT cognome FROM bimbi WHERE ID=8"));
        }

        // ---------------------------------------------------------------- sites

        [Fact]
        public void A_site_saved_is_offered_by_the_picker_and_filters_the_children() { RunAsAdmin(nameof(Sedi)); }

        public static void Sedi()
        {
            InfoNidoDB db = Open();
            // Only the site with ID 1 is kept, so the grid starts with the main site alone.
            Exec("DELETE FROM sedi WHERE sedeID<>1");
            var gest = new GestioneSedi();
            gest.setDatabase(db);
            gest.Show();
            Application.DoEvents();
            // Two sites added with the add button, their names typed in the cells.
            var griglia = Get<DataGridView>(gest, "sediDGView");
            foreach (string[] sede in new[] { new[] { "Sede Nord", "Nord" }, new[] { "Sede Sud", "Sud" } })
            {
                Call(gest, "aggiungiButton_Click", null, EventArgs.Empty);
                // The add button leaves the current cell on the new row; its index is where the
                // typed names go.
                int riga = griglia.CurrentCell.RowIndex;
                for (int c = 0; c < 2; c++)
                {
                    // Moving CurrentCell ends the edit of the cell before, which commits the name
                    // typed there before the short name is typed.
                    griglia.CurrentCell = griglia[c == 0 ? "nome" : "nomeBreve", riga];
                    griglia.BeginEdit(true);
                    griglia.EditingControl.Text = sede[c];
                }
            }
            // Ticked before saving; the saved preference SediEnable is checked below.
            Get<CheckBox>(gest, "abilitaPiuSedi").Checked = true;
            List<string> testi = Answering(DialogResult.OK, () => Call(gest, "salvaButton_Click", null, EventArgs.Empty));
            // No message boxes means the save was accepted without warnings.
            Assert.Empty(testi);
            // Reopened, the second is deleted.
            gest = new GestioneSedi();
            gest.setDatabase(db);
            gest.Show();
            Application.DoEvents();
            griglia = Get<DataGridView>(gest, "sediDGView");
            // The grid's last row. The list of names below shows that it was "Sede Sud" that got
            // removed.
            griglia.CurrentCell = griglia["nome", griglia.Rows.Count - 1];
            testi = Answering(DialogResult.Yes, () => Call(gest, "eliminaButton_Click", null, EventArgs.Empty));
            // Deleting asks for one confirmation, answered Yes.
            Assert.Single(testi);
            testi = Answering(DialogResult.OK, () => Call(gest, "salvaButton_Click", null, EventArgs.Empty));
            Assert.Empty(testi);
            // Ordered by sedeID, the names left are the main site and the first one added.
            Assert.Equal("Sede principale,Sede Nord", Scalar("SELECT GROUP_CONCAT(nome ORDER BY sedeID) FROM sedi").ToString());
            Assert.True(PreferenzeUtils.getValoreBool("SediEnable", false, "ND", db));
            string nord = Scalar("SELECT sedeID FROM sedi WHERE nome='Sede Nord'").ToString();

            // The static site lists are reloaded from the database before the picker rebuilds its
            // items, or the new site would be missing from them.
            SediUtils.setListeSedi(db);
            var picker = new SediSelectionBox();
            picker.setDatabase(db);
            picker.aggiornaLista();
            objSedeItem scelta = null;
            foreach (objSedeItem item in picker.Items)
                if (item.ToString() == "Nord") scelta = item;                       // short name
            Assert.NotNull(scelta);

            // Used as a filter: only the child of the chosen site comes back.
            Exec("DELETE FROM bimbi"); Exec("DELETE FROM sediBimbi");
            Exec("INSERT INTO bimbi (ID, cognome, nome) VALUES (1, 'Rossi', 'Anna'), (2, 'Verdi', 'Luca')");
            // Child 1 belongs to the main site and child 2 to Nord, so the filter has to drop
            // exactly one of them.
            Exec("INSERT INTO sediBimbi (rifID, sedeID) VALUES (1, 1), (2, " + nord + ")");
            picker.selectItem(scelta);
            InfoNidoResult res = db.getResult(new MySqlCommand("SELECT b.cognome FROM bimbi AS b "
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") + " WHERE " + SediUtils.queryCondition(false, false, scelta)));
            Assert.Single(res.dataTable.Rows);
            Assert.Equal("Verdi", res.dataTable.Rows[0]["cognome"]);
        }

        // ---------------------------------------------------------------- companies

        // The companies dialog of the economic module, with no login asked.
        static GestioneRagioniSociali ApriRagioniSociali(InfoNidoDB db)
        {
            // With admin login turned off, opening the dialog does not ask for credentials. The
            // economic module flag is also forced on in MainForm's static state.
            LoginUtils.setLoginEnableAdmin(db, false);
            MainForm.moduliAttivi.gestEconomica = true;
            var gest = new GestioneRagioniSociali();
            gest.setDatabase(db);
            return gest;
        }

        [Fact]
        public void A_company_checks_its_IBAN_and_is_offered_by_the_picker_once_saved() { RunAsAdmin(nameof(RagioniSociali)); }

        public static void RagioniSociali()
        {
            InfoNidoDB db = Open();
            Exec("DELETE FROM ragSociali WHERE ragSocialeID<>1");
            var gest = ApriRagioniSociali(db);
            // Show runs inside Answering as well, so any box that opens while the screen loads is
            // answered too.
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                gest.Show();
                Application.DoEvents();
                Get<CheckBox>(gest, "abilitaPiuRagioneSociali").Checked = true;
                Call(gest, "addButton_Click", null, EventArgs.Empty);
                var grid = Get<DataGridView>(gest, "rsDGView");
                // Setting CurrentCell on the new row selects it, as a click would; the next assert
                // checks that exactly one row is selected.
                grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells["nomeBreve"];   // the new row, as a click picks it
                Assert.Single(grid.SelectedRows);
                Get<TextBox>(gest, "nome").Text = "Cooperativa Girasole";
                Get<TextBox>(gest, "nomeBreve").Text = "Girasole";
                var iban = Get<TextBox>(gest, "IBAN");
                var tip = Get<ToolTip>(gest, "tip");
                var icona = Get<PictureBox>(gest, "ibanPBox");
                iban.Text = "IT61X0542811101000000123456";                          // wrong check digits
                // The check is run through the Leave handler, as leaving the box would; the
                // tooltip of the icon then shows the check-digit error.
                Call(gest, "IBAN_Leave", iban, EventArgs.Empty);
                Assert.Equal(Testo("opzSistemaIbanCheckDigitError"), tip.GetToolTip(icona));
                // Only the check digits differ from the IBAN above. The tooltip changes without a
                // further Leave, so setting the text alone triggers the check.
                iban.Text = "IT60X0542811101000000123456";
                Assert.Equal(Testo("opzSistemaIbanCorretto"), tip.GetToolTip(icona));
                Call(gest, "salvaButton_Click", null, EventArgs.Empty);
            });
            Assert.Empty(testi);
            // The corrected IBAN is the one stored.
            Assert.Equal("IT60X0542811101000000123456", Scalar("SELECT IBAN FROM ragSociali WHERE nomeBreve='Girasole'"));

            // The company joins the main site in GestioneSedi; the picker offers the companies of
            // the chosen site, as MainForm sets the site first.
            var gestSedi = new GestioneSedi();
            gestSedi.setDatabase(db);
            gestSedi.Show();
            Application.DoEvents();
            var griglia = Get<DataGridView>(gestSedi, "sediDGView");
            // Row 0 is the main site; selecting it loads its companies into the checked list.
            griglia.CurrentCell = griglia.Rows[0].Cells["nome"];                     // Sede principale
            var elenco = Get<CheckedListBox>(gestSedi, "ragSocialiCLBox");
            for (int i = 0; i < elenco.Items.Count; i++)
                if (elenco.Items[i].ToString() == "Girasole") elenco.SetItemChecked(i, true);
            testi = Answering(DialogResult.OK, () => Call(gestSedi, "salvaButton_Click", null, EventArgs.Empty));
            Assert.Empty(testi);
            // The site lists are refreshed before the company lists, the same order MainForm uses,
            // because the company picker offers the companies of the chosen site.
            SediUtils.setListeSedi(db);
            var sedi = new SediSelectionBox();
            sedi.setDatabase(db);
            sedi.aggiornaLista();
            RagSocialiUtils.setListeRagSociali(db);
            var picker = new RagSocialiSelectionBox();
            picker.setDatabase(db);
            picker.aggiornaLista();
            var offerte = new List<string>();
            foreach (object item in picker.Items) offerte.Add(item.ToString());
            Assert.Contains("Girasole", offerte);
        }

        [Fact]
        public void A_stored_company_is_deleted_once_confirmed() { RunAsAdmin(nameof(RagioneSocialeCancellata)); }

        public static void RagioneSocialeCancellata()
        {
            InfoNidoDB db = Open();
            Exec("DELETE FROM ragSociali WHERE ragSocialeID<>1");
            Exec("INSERT INTO ragSociali (nome, nomeBreve) VALUES ('Cooperativa Girasole', 'Girasole')");
            var gest = ApriRagioniSociali(db);
            List<string> testi = Answering(DialogResult.Yes, () =>
            {
                gest.Show();
                Application.DoEvents();
                Get<CheckBox>(gest, "abilitaPiuRagioneSociali").Checked = true;
                var grid = Get<DataGridView>(gest, "rsDGView");
                foreach (DataGridViewRow r in grid.Rows)
                    if (r.Cells["nomeBreve"].Value.ToString() == "Girasole") grid.CurrentCell = r.Cells["nomeBreve"];
                Call(gest, "delButton_Click", null, EventArgs.Empty);
                Call(gest, "salvaButton_Click", null, EventArgs.Empty);
            });
            // The single box is the delete confirmation (answered Yes); the save that follows
            // shows no message.
            Assert.Equal(new[] { Testo("ragSocialiDeleteConferma") }, testi);
            // Scalar returns null when the query yields no row, so this proves the company was
            // deleted.
            Assert.Null(Scalar("SELECT ragSocialeID FROM ragSociali WHERE nomeBreve='Girasole'"));
        }

        [Fact]
        public void A_new_company_saved_before_the_accounts_editor_is_stored_once() { RunAsAdmin(nameof(RagioneSocialeSalvataPrimaDeiConti)); }

        public static void RagioneSocialeSalvataPrimaDeiConti()
        {
            InfoNidoDB db = Open();
            Exec("DELETE FROM ragSociali WHERE ragSocialeID<>1");
            var gest = ApriRagioniSociali(db);
            gest.Show();
            Application.DoEvents();
            Get<CheckBox>(gest, "abilitaPiuRagioneSociali").Checked = true;
            Call(gest, "addButton_Click", null, EventArgs.Empty);
            var grid = Get<DataGridView>(gest, "rsDGView");
            grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells["nomeBreve"];
            Get<TextBox>(gest, "nome").Text = "Cooperativa Girasole";
            Get<TextBox>(gest, "nomeBreve").Text = "Girasole";
            // "Conti..." answered Yes saves first (saveModify) and keeps the dialog open; then Salva.
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                // saveModify is called directly and must return true. The dialog stays open, so
                // the Salva that follows is a second save of the same row.
                Assert.True((bool)Call(gest, "saveModify"));
                Call(gest, "salvaButton_Click", null, EventArgs.Empty);
            });
            Assert.Empty(testi);
            // A count of one means the second save updated the row from the first one, and did not
            // insert it again.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM ragSociali WHERE nomeBreve='Girasole'"));
        }

        [Fact]
        public void A_payment_method_added_with_its_commission_is_stored_with_the_company() { RunAsAdmin(nameof(RagioneSocialeMetodoPag)); }

        public static void RagioneSocialeMetodoPag()
        {
            InfoNidoDB db = Open();
            Exec("DELETE FROM ragSociali WHERE ragSocialeID<>1");
            // With dfMetodiPag cleared, row 0 of the grid below is sure to be the method added
            // now.
            Exec("UPDATE ragSociali SET dfMetodiPag=NULL WHERE ragSocialeID=1");
            var gest = ApriRagioniSociali(db);
            gest.Show();
            Application.DoEvents();
            // "Aggiungi metodo", then the method, the VAT rate and the commission entered in the row.
            Call(gest, "DfAddMetodoPagButton_Click", null, EventArgs.Empty);
            var riga = Get<DataGridView>(gest, "DfMetodiPagDGView").Rows[0];
            riga.Cells[0].Value = "Contanti";
            // Values are typed as text, as the grid cells would take them.
            riga.Cells["ivaMetodo"].Value = "22";
            riga.Cells["speseCommissioni"].Value = "2";
            List<string> testi = Answering(DialogResult.OK, () => Call(gest, "salvaButton_Click", null, EventArgs.Empty));
            Assert.Empty(testi);
            // Reads the methods stored for company 1, the one kept by the delete above.
            DataRow metodo = RagSocialiUtils.getDfMetodiPag("1", db).Rows[0];
            Assert.Equal("Contanti", metodo["metodoPag"]);
            Assert.Equal("22", metodo["ivaMetodo"]);
            // Parsed as a decimal, so the check holds whatever the number of decimals the stored
            // text carries.
            Assert.Equal(2m, decimal.Parse(metodo["speseCommissioni"].ToString()));
        }

        // ---------------------------------------------------------------- users and login

        [Fact]
        public void A_user_with_limited_permissions_logs_in_and_is_refused_the_rest() { RunAsAdmin(nameof(Utenti)); }

        public static void Utenti()
        {
            InfoNidoDB db = Open();
            // No users left, so the two created here are the only ones.
            Exec("DELETE FROM programUsers");
            var gest = new GestioneUtenti();
            gest.setDatabase(db);
            gest.Show();
            Application.DoEvents();
            // The user editor is a private control inside the dialog; every user step goes through
            // it.
            var uc = Get<GestioneUtentiUC>(gest, "gestioneUtentiUC");
            // Yes answers whatever confirmations the adds and the save ask for.
            List<string> testi = Answering(DialogResult.Yes, () =>
            {
                Nuovo(uc, "direzione", 0, "segreta1");
                Nuovo(uc, "maestra", 1, "maestra1");
                var permessi = Get<TreeView>(uc, "permessi");
                // scanNodes flattens the permission tree, so a node can be found by name at any
                // depth.
                foreach (TreeNode n in LoginUtils.scanNodes(new System.Collections.ArrayList(), permessi.Nodes))
                    if (n.Name == LoginUtils.PermessiAdmin.Bimbi.ToString()) n.Checked = true;
                // Turns on login for the admin program; the save stores it, as getLoginEnableAdmin
                // then shows.
                Get<CheckBox>(gest, "loginAdminCBox").Checked = true;
                Call(gest, "salvaButton_Click", null, EventArgs.Empty);
            });
            Assert.Empty(testi);
            Assert.True(LoginUtils.getLoginEnableAdmin(db));

            Assert.False(LoginUtils.executeLogin(db, "maestra", "sbagliata"));   // wrong password
            Assert.True(LoginUtils.executeLogin(db, "maestra", "maestra1"));
            // The logged-in user has the one permission ticked, Bimbi, and not Pagamenti.
            Assert.True(LoginUtils.checkPermessoCurr(db, LoginUtils.PermessiAdmin.Bimbi));
            Assert.False(LoginUtils.checkPermessoCurr(db, LoginUtils.PermessiAdmin.Pagamenti));
            // Type index 1 does not make an administrator; only the user created with index 0
            // would be one.
            Assert.False(LoginUtils.checkCurrAdmin());
            LoginUtils.executeLogout();
            // Logs out and turns login back off, so the schema goes back to the state the other
            // bodies open it in.
            LoginUtils.setLoginEnableAdmin(db, false);
        }

        static void Nuovo(GestioneUtentiUC uc, string nome, int tipo, string password)
        {
            Call(uc, "addButton_Click", null, EventArgs.Empty);
            Get<TextBox>(uc, "username").Text = nome;
            Get<ComboBox>(uc, "tipo").SelectedIndex = tipo;
            // Ticked before the two password boxes are filled in; both of them get the same text.
            Get<CheckBox>(uc, "passwordM").Checked = true;
            Get<TextBox>(uc, "password").Text = password;
            Get<TextBox>(uc, "passwordV").Text = password;
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>Connects as the program does, with the options file pointing at the test schema.</summary>
        static InfoNidoDB Open()
        {
            // The connection settings go into the program's options file first, so screens that
            // connect from those options reach the test schema too.
            OpzioniUtils.setValue("database", "host", "127.0.0.1");
            OpzioniUtils.setValue("database", "user", "infoasilo");
            OpzioniUtils.setValue("database", "pass", "infoasilo");
            OpzioniUtils.setValue("database", "schema", Schema);
            var db = new InfoNidoDB();
            Assert.True(db.Connect("127.0.0.1", "infoasilo", "infoasilo", Schema));
            return db;
        }

        /// <summary>
        /// Runs SQL straight on the test schema through Suite, with no connection of the program.
        /// </summary>
        static void Exec(string sql) { Suite.Exec(Schema, sql); }

        static object Scalar(string sql) { return Suite.Scalar(Schema, sql); }

        /// <summary>A message of the program's resources.</summary>
        static string Testo(string key)
        {
            // The resource set is looked up in the assembly that defines BackupDatabase, i.e. the
            // admin program.
            return new System.Resources.ResourceManager("InfoNido_Admin.Properties.Resources", typeof(Admin::InfoNido_Admin.BackupDatabase).Assembly).GetString(key);
        }

        static T Get<T>(object o, string name)
        {
            // Walks up to base types, because GetField does not return private fields declared in
            // a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        static object Call(object o, string name, params object[] args)
        {
            // Only the concrete type is searched. If no method matches, GetMethod returns null and
            // the Invoke throws a NullReferenceException.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Runs an action answering each message box it opens; returns their texts.</summary>
        static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            // The timer ticks only while messages are pumped, in practice inside the modal loop of
            // each message box. So a box is closed within about 100 ms of opening.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    if (!f.GetType().Name.Contains("MessageBox") || !f.Visible) continue;
                    // A box's text is taken to be the longest string among its title and its
                    // non-public string fields, since the message itself is not exposed.
                    string best = f.Text;
                    foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                        if (fi.FieldType == typeof(string) && fi.GetValue(f) is string s && s.Length > best.Length) best = s;
                    texts.Add(best);
                    // The DialogResult is set before Close, so the code that showed the box gets
                    // this answer back.
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        static IEnumerable<Form> OpenForms()
        {
            // Yields lazily from the live collection; callers copy the result into a list before
            // closing anything.
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>
        /// Runs a body in an AppDomain whose entry assembly is titled "InfoNido Admin" with the
        /// program's product (SoftwareUtils, CodLicenzeUtils and OpzioniUtils read them).
        /// </summary>
        static void RunAsAdmin(string body)
        {
            // Reading Loaded makes sure the type initializer has loaded the schema in this domain
            // before any child starts.
            Assert.True(Loaded);
            string dir = Suite.TempDir();
            // The assembly is built only to be saved to disk and run. Its version, Title and
            // Product attributes are what the screens read from the entry assembly.
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("entry") { Version = new Version(1, 6, 2, 0) }, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "InfoNido Admin" }));
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyProductAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "NA1" }));
            TypeBuilder tb = ab.DefineDynamicModule("entry", "entry.exe").DefineType("Entry", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            // Main passes its string[] on to Enter and returns Enter's int, so the test code runs
            // inside the new domain.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(AdminStartTests).GetMethod(nameof(Enter)));
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("entry.exe");
            // ApplicationBase is the test host's folder, so the child domain can load the test and
            // program assemblies.
            AppDomain domain = AppDomain.CreateDomain(body, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            // Set before anything runs in the child, so that there the Loaded initializer skips
            // Load.
            domain.SetData("figlio", "1");
            try
            {
                domain.ExecuteAssembly(Path.Combine(dir, "entry.exe"), new[] { body });
                // "OK" is stored only when the body ran without throwing; otherwise the text of
                // the body's exception is stored, and it shows up as the failure message.
                Assert.Equal("OK", domain.GetData("esito"));
            }
            finally { AppDomain.Unload(domain); }
        }

        public static int Enter(string[] args)
        {
            string esito = "OK";
            // The body is a public static method of this class, found by its name in args[0].
            // Reflection wraps what it throws in a TargetInvocationException, so the inner
            // exception is what gets reported.
            try { typeof(AdminStartTests).GetMethod(args[0]).Invoke(null, null); }
            catch (TargetInvocationException e) { esito = e.InnerException.ToString(); }
            // Forms left open by the body are disposed before the outcome is stored and the domain
            // is unloaded.
            foreach (Form f in new List<Form>(OpenForms())) f.Dispose();
            AppDomain.CurrentDomain.SetData("esito", esito);
            return 0;
        }
    }
}
