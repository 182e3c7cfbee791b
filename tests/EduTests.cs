/*
 * Drives the educators' program's forms directly against a test schema and checks what they store
 * or show. Each fact passes the name of a public static body to RunAsEdu, which fills the schema
 * once and hands Enter and that name to SchemaTests.RunAs. Enter runs the body under the Italian
 * culture, stores OK or the exception text as the domain's esito, and disposes every open form.
 * Bodies connect with Open, reach private controls and handlers through Get and Call, dock user
 * controls in a shown form with Host, and let Answering close and collect their message boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using InfoMaterna_Edu;
using InfoNido_Admin;
using InfoNido;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// The educators' program (006) on the schema infoasilo_edu loaded by .ci/db-load, with one
    /// section of two children (and a child of another section) for today, written as the admin
    /// (InfoNido Admin) writes them, asilo 'Nido'. Each body runs in an
    /// AppDomain whose entry assembly carries the program's title and product, as the program's
    /// own screens see it; its message boxes are answered as they open.
    /// </summary>
    public class EduTests
    {
        static readonly string Schema = Suite.Schema("infoasilo_edu");
        /// <summary>
        /// Set by the first RunAsEdu call, so the schema is loaded and filled only once for all the
        /// bodies.
        /// </summary>
        static bool caricato;

        /// <summary>
        /// Reloads the schema, then adds sections 1 and 2, both open over a span that covers the
        /// test days. Children 1 and 2 go into section 1 with groups A and B, child 3 into section
        /// 2, and each child gets a Nido contract. Returns true so the result can go straight into
        /// caricato.
        /// </summary>
        static bool Load()
        {
            Suite.LoadSchema(Schema);
            Exec("INSERT INTO sezioni (ID, asilo, nome, dataInizio, dataFine) VALUES (1, 'Nido', 'Girasoli', '2000-01-01', '2099-12-31'), (2, 'Nido', 'Tulipani', '2000-01-01', '2099-12-31')");
            Exec("INSERT INTO bimbi (ID, cognome, nome) VALUES (1, 'Rossi', 'Anna'), (2, 'Verdi', 'Luca'), (3, 'Bianchi', 'Sara')");
            Exec("INSERT INTO bimbiSezioni (bimboID, sezioneID, gruppo) VALUES (1, 1, 'A'), (2, 1, 'B'), (3, 2, '')");
            Exec("INSERT INTO contratti (asilo, bimboID, dataInizio, dataFine) VALUES ('Nido', 1, '2000-01-01', '2099-12-31'), ('Nido', 2, '2000-01-01', '2099-12-31'), ('Nido', 3, '2000-01-01', '2099-12-31')");
            return true;
        }

        static void Exec(string sql) { Suite.Exec(Schema, sql); }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void A_child_sheet_item_is_saved_and_read_back() { RunAsEdu(nameof(SchedaBimbo)); }

        public static void SchedaBimbo()
        {
            InfoNidoDB db = Open();
            var gest = new GestSchede();
            // Every message box raised while the sheet page is loaded, filled and saved is
            // answered No. The read-back must then show Pittura for child 1 and nothing for the
            // untouched child 2.
            Answering(DialogResult.No, () =>
            {
                gest.setDatabase(db);
                gest.loadOpzioni();
                gest.selScheda(GestSchede.Page.Attivita);
                Host(gest);
                AggiungiPittura(gest);
                gest.saveModify();
            });
            DataSet letta = SchedeUtils.GetSchedaBimboDSetInData("1", MainForm.date, "Nido", db);
            Assert.Contains(letta.Tables["a"].Rows.Cast(), r => r["d"].ToString() == "Pittura");
            Assert.Equal(0, SchedeUtils.GetSchedaBimboDSetInData("2", MainForm.date, "Nido", db).Tables["a"].Rows.Count);
        }

        [Fact]
        public void Giorno_precedente_to_a_day_with_no_section_stores_no_sheet_under_it() { RunAsEdu(nameof(GiornoSenzaSezione)); }

        public static void GiornoSenzaSezione()
        {
            InfoNidoDB db = Open();
            // The day after this date has no section, so pressing the previous-day button must
            // raise exactly one box. It must also store the pending Pittura under the day being
            // left, and nothing under the day before.
            MainForm.date = new DateTime(2000, 1, 1);              // the sections start that day
            var main = new MainForm();
            // The private database field is set by reflection so the form's day buttons query the
            // test connection. gestSchede is the form's own sheet manager, so the button acts on
            // the page filled here.
            typeof(MainForm).GetField("database", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, db);
            var gest = Get<GestSchede>(main, "gestSchede");
            var testi = Answering(DialogResult.OK, () =>
            {
                gest.setDatabase(db);
                gest.loadOpzioni();
                gest.selScheda(GestSchede.Page.Attivita);
                main.Show();
                AggiungiPittura(gest);
                Call(main, "giornoPrecButton_Click", null, EventArgs.Empty);
                main.Close();
            });
            Assert.Single(testi);                                   // no section or group that day
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM schedeBimbi WHERE data='1999-12-31'")));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM schedeBimbi WHERE data='2000-01-01' AND bimboID=1")));
        }

        /// <summary>On the Attivita page, "Pittura" added to the first child of the list (Rossi Anna).</summary>
        static void AggiungiPittura(GestSchede gest)
        {
            var ass = Get<assTipiUC>(gest, "assTipiUC");
            // Row 0 is child 1, because the list holds only section 1, in the order ListaSezione
            // checks.
            Get<DataGridView>(Get<listaBimbi>(ass, "listaBimbi"), "bambiniDGView").Rows[0].Selected = true;
            Get<Button>(ass, "addButton").PerformClick();
            var voci = Get<DataGridView>(Get<attivita>(ass, "attivita"), "vociDGView");
            // Any cell edit still open is ended before the description goes into the grid's last
            // row.
            voci.EndEdit();
            voci["d", voci.Rows.Count - 1].Value = "Pittura";
            // The second EndEdit commits the cell, and EndCurrentEdit on the currency manager
            // pushes the row into the bound data source.
            voci.EndEdit();
            voci.BindingContext[voci.DataSource].EndCurrentEdit();
        }

        [Fact]
        public void The_children_list_shows_the_section_of_the_day_only() { RunAsEdu(nameof(ListaSezione)); }

        public static void ListaSezione()
        {
            // Open has set the section to 1 and the day to today, so the list must hold only that
            // section's children, IDs 1 and 2.
            assTipiUC ass = ListaAttivita(Open());
            var grid = Get<DataGridView>(Get<listaBimbi>(ass, "listaBimbi"), "bambiniDGView");
            var ids = new List<string>();
            foreach (DataGridViewRow r in grid.Rows) ids.Add(r.Cells["ID"].Value.ToString());
            Assert.Equal(new[] { "1", "2" }, ids);                 // Rossi, Verdi; not Bianchi (Tulipani)
        }

        [Fact]
        public void A_child_ticked_by_hand_in_the_assign_dialog_is_assigned() { RunAsEdu(nameof(AssegnaA)); }

        public static void AssegnaA()
        {
            assTipiUC ass = ListaAttivita(Open());
            var distribuzioni = new DataTable();
            var fm = new AssPopupAvanzato();
            // The dialog gets the rows of the children list and an empty table. Saving must fill
            // the table with one row per child carrying an assegna value.
            fm.impostazioni(Get<DataGridView>(Get<listaBimbi>(ass, "listaBimbi"), "bambiniDGView").Rows, distribuzioni, false);
            fm.Show();
            // OnCellContentClick is protected, so it is called by reflection to raise
            // CellContentClick as a click would. The arguments mean column 0 and row 1.
            Call(Get<DataGridView>(fm, "bambiniDGView"), "OnCellContentClick", new DataGridViewCellEventArgs(0, 1));   // Verdi's box clicked
            Call(fm, "salvaButton_Click", null, EventArgs.Empty);
            var assegna = new List<string>();
            foreach (DataRow r in distribuzioni.Rows) assegna.Add(r["assegna"].ToString());
            Assert.Equal(new[] { "false", "true" }, assegna);      // both absent: Rossi not, Verdi ticked
        }

        [Fact]
        public void The_notes_list_and_the_assign_dialog_s_items_show_only_their_visible_columns_from_the_first_display() { RunAsEdu(nameof(ColonneNascoste)); }

        public static void ColonneNascoste()
        {
            InfoNidoDB db = Open();
            var note = new NoteEdit();                             // both filled before they show, as the program opens them
            note.setDatabase(db);
            note.setForm("1");
            note.Show();
            var fm = new AssPopupAvanzato();
            fm.setSchedaTipo(SchedeUtils.SchedaToDataSet("", "Nido"), TipoEdit.Attivita, false);
            fm.Show();
            // DoEvents lets both forms handle their pending messages, so column visibility is read
            // as it stands after the first display.
            Application.DoEvents();
            var visibili = new List<string>();
            foreach (DataGridView g in new[] { Get<DataGridView>(note, "noteDGView"), Get<DataGridView>(Get<attivita>(fm, "attivita"), "vociDGView") })
                foreach (DataGridViewColumn c in g.Columns)
                    if (c.Visible) visibili.Add(c.HeaderText);
            // Names are gathered grid by grid, notes list first, each in column order. Any extra
            // shown column, or a missing one, makes the arrays differ.
            Assert.Equal(new[] { "Data e ora", "Nota", "Inizio", "Fine", "Descrizione", "Note", "Gruppo" }, visibili.ToArray());
        }

        [Fact]
        public void A_note_is_saved_and_deleted_and_a_bad_date_or_duplicate_is_refused() { RunAsEdu(nameof(Note)); }

        public static void Note()
        {
            InfoNidoDB db = Open();
            var note = new NoteEdit();
            note.Show();
            // Every box is answered OK and its text kept, so the refusals can be compared with the
            // program's own resource strings below.
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                note.setDatabase(db);
                note.setForm("1");
                Get<RadioButton>(note, "nuovoRButton").Checked = true;
                Get<TextBox>(note, "dataTBox").Text = DateTime.Today.ToString("yyyy-MM-dd");   // not dd/mm/yyyy: refused
                Get<TextBox>(note, "oreTBox").Text = "10:30";
                Get<TextBox>(note, "editTBox").Text = "Ha mangiato poco";
                Call(note, "salvaButton_Click", null, EventArgs.Empty);
                // The refused save must leave no note for child 1; the absence checks expect null
                // when no row matches.
                Assert.Null(Scalar("SELECT testo FROM note WHERE bimboID=1"));
                // Under the it-IT culture that Enter sets, the short date reads day/month/year,
                // the form that is accepted.
                Get<TextBox>(note, "dataTBox").Text = DateTime.Today.ToShortDateString();
                Call(note, "salvaButton_Click", null, EventArgs.Empty);
                // New is still checked, so this is a second note at the same date and time. It
                // must be refused as a duplicate and leave the first text in place.
                Get<TextBox>(note, "editTBox").Text = "Di nuovo";
                Call(note, "salvaButton_Click", null, EventArgs.Empty);
            });
            Assert.Equal("Ha mangiato poco", Scalar("SELECT testo FROM note WHERE bimboID=1"));
            Assert.Equal(new[] { NoteText("dateFormatError"), NoteText("noteSaveDuplicate") }, testi);
            Answering(DialogResult.OK, () =>
            {
                var grid = Get<DataGridView>(note, "noteDGView");
                // The only note is selected and deleted, with the box this raises answered OK.
                grid.Rows[0].Selected = true;
                Call(note, "eliminaButton_Click", null, EventArgs.Empty);
            });
            Assert.Null(Scalar("SELECT testo FROM note WHERE bimboID=1"));
        }

        [Fact]
        public void A_note_edited_in_the_grid_sorted_by_its_header_changes_that_note_only() { RunAsEdu(nameof(NoteOrdinate)); }

        public static void NoteOrdinate()
        {
            // Two notes for child 3 are inserted before the form opens: Prima at 08:00 and Seconda
            // at 09:00.
            Exec("INSERT INTO note (bimboID, dataOra, testo) VALUES (3, CONCAT(CURRENT_DATE, ' 08:00:00'), 'Prima'), (3, CONCAT(CURRENT_DATE, ' 09:00:00'), 'Seconda')");
            InfoNidoDB db = Open();
            var note = new NoteEdit();
            note.Show();
            Answering(DialogResult.OK, () =>
            {
                note.setDatabase(db);
                note.setForm("3");
                var grid = Get<DataGridView>(note, "noteDGView");
                grid.Sort(grid.Columns["dataOra"], System.ComponentModel.ListSortDirection.Ascending);   // header clicked: 08:00 first
                grid.Rows[0].Selected = true;
                // The edit box must follow the selected row after the sort. The save must then
                // change that row's note only, which the two asserts check by time.
                Assert.Equal("Prima", Get<TextBox>(note, "editTBox").Text);
                Get<TextBox>(note, "editTBox").Text = "Prima, corretta";
                Call(note, "salvaButton_Click", null, EventArgs.Empty);
            });
            Assert.Equal("Prima, corretta", Scalar("SELECT testo FROM note WHERE bimboID=3 AND TIME(dataOra)='08:00:00'"));
            Assert.Equal("Seconda", Scalar("SELECT testo FROM note WHERE bimboID=3 AND TIME(dataOra)='09:00:00'"));
        }

        [Fact]
        public void The_replace_dialog_closed_by_its_close_box_answers_no_and_yes_to_all_stays_cancel() { RunAsEdu(nameof(SostChiusa)); }

        public static void SostChiusa()
        {
            // ListaBimbi reads Cancel as "Sì, a tutti": every remaining entry is replaced.
            Assert.Equal(DialogResult.No, ChiudiSost(s => s.Close()));
            Assert.Equal(DialogResult.Cancel, ChiudiSost(s => Get<Button>(s, "tuttiButton").PerformClick()));
        }

        /// <summary>
        /// ShowDialog blocks in its own message loop. The timer ticks inside that loop after 200
        /// ms, stops itself so it fires once, and runs the closing action; ShowDialog then returns
        /// the dialog's result.
        /// </summary>
        static DialogResult ChiudiSost(Action<SostMessageBox> chiusura)
        {
            var smb = new SostMessageBox();
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate { timer.Stop(); chiusura(smb); };
            timer.Start();
            return smb.ShowDialog();
        }

        [Fact]
        public void A_selected_note_prints_to_a_pdf_through_the_shipped_diary_template() { RunAsEdu(nameof(StampaNote)); }

        public static void StampaNote()
        {
            // The print engine reads its field files from Stamp beside the program.
            Process.Start("ln", "-sfn \"" + Path.Combine(Suite.Bin, "Stamp") + "\" \"" + Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Stamp") + "\"").WaitForExit();
            InfoNidoDB db = Open();
            var note = new NoteEdit();
            note.Show();
            // PaginaStampata gives the printed text of the action. A note is saved for child 2,
            // selected and printed, so the page must hold the diary title with that child's name
            // and the note text.
            string pagina = Suite.PaginaStampata(() => Answering(DialogResult.OK, () =>
            {
                note.setDatabase(db);
                note.setForm("2");
                Get<RadioButton>(note, "nuovoRButton").Checked = true;
                Get<TextBox>(note, "dataTBox").Text = DateTime.Today.ToShortDateString();
                Get<TextBox>(note, "oreTBox").Text = "09:15";
                Get<TextBox>(note, "editTBox").Text = "Ha dormito bene";
                Call(note, "salvaButton_Click", null, EventArgs.Empty);
                Get<DataGridView>(note, "noteDGView").Rows[0].Selected = true;
                Call(note, "stampaButton_Click", null, EventArgs.Empty);
            }));
            Assert.Contains("Diario interno di Luca Verdi", pagina);
            Assert.Contains("Ha dormito bene", pagina);
        }

        [Fact]
        public void A_type_added_to_the_types_list_is_stored_renamed_and_deleted() { RunAsEdu(nameof(Tipi)); }

        public static void Tipi()
        {
            InfoNidoDB db = Open();
            var ass = new assTipiUC();
            Answering(DialogResult.OK, () =>
            {
                ass.setDatabase(db);
                ass.setTipo(TipoEdit.Attivita);
                Host(ass);
                var tipi = Get<TipiUC>(ass, "tipiUC");
                // A new type is saved by checking New, typing the name and calling the save
                // handler, with the control already hosted in a shown form.
                Get<RadioButton>(tipi, "nuovoRButton").Checked = true;
                Get<TextBox>(tipi, "editTBox").Text = "Canto";
                Call(tipi, "salvaButton_Click", null, EventArgs.Empty);
            });
            Assert.Equal("Canto", Scalar("SELECT nome FROM tipi WHERE tipo='Attivita' AND nome='Canto'"));
            var lista = Get<DataGridView>(Get<TipiUC>(ass, "tipiUC"), "tipiDGView");
            Assert.False(lista.Columns["ID"].Visible || lista.Columns["tipo"].Visible);   // the reloaded list shows the names only
            Answering(DialogResult.OK, () =>
            {
                var tipi = Get<TipiUC>(ass, "tipiUC");
                Get<RadioButton>(tipi, "modificaRButton").Checked = true;
                var grid = Get<DataGridView>(tipi, "tipiDGView");
                // ClearSelection, then one pass that selects only the row named Canto, leaves
                // exactly that row selected for the rename.
                grid.ClearSelection();
                foreach (DataGridViewRow r in grid.Rows)
                    r.Selected = r.Cells["nome"].Value.ToString() == "Canto";
                Get<TextBox>(tipi, "editTBox").Text = "Canto corale";
                Call(tipi, "salvaButton_Click", null, EventArgs.Empty);        // selects the renamed row again
                Assert.Equal("Canto corale", Scalar("SELECT nome FROM tipi WHERE tipo='Attivita' AND nome LIKE 'Canto%'"));
                // The delete acts on the row the rename reselected, with its box answered OK.
                // Afterwards no Canto type may remain.
                Call(tipi, "eliminaButton_Click", null, EventArgs.Empty);
            });
            Assert.Null(Scalar("SELECT nome FROM tipi WHERE tipo='Attivita' AND nome LIKE 'Canto%'"));
        }

        [Fact]
        public void Options_saved_hide_a_sheet_page() { RunAsEdu(nameof(OpzioniSchede)); }

        public static void OpzioniSchede()
        {
            InfoNidoDB db = Open();
            var opzioni = new Opzioni();
            opzioni.setType(Opzioni.Type.NORMAL);
            opzioni.setDatabase(db);
            opzioni.Show();
            Answering(DialogResult.OK, () =>
            {
                // Unchecking pranzo and saving must store False under schede/pranzo in the
                // options.
                Get<CheckBox>(opzioni, "pranzoCBox").Checked = false;
                Call(opzioni, "salvaButton_Click", null, EventArgs.Empty);
            });
            Assert.Equal("False", OpzioniUtils.getValue("schede", "pranzo"));
            var gest = new GestSchede();
            // A ToolStripButton reports Visible true only when both it and its strip are
            // displayed. The manager is therefore hosted first, so a false reading means the
            // option hid the button.
            Answering(DialogResult.OK, () => { gest.setDatabase(db); gest.loadOpzioni(); Host(gest); });
            Assert.False(Get<ToolStripButton>(gest, "pranzoTSButton").Visible);
        }

        [Fact]
        public void Past_the_trial_starts_leaving_MaxAvviiDemo_ends_the_start_uncounted() { RunAsEdu(nameof(OltreLaProva)); }

        public static void OltreLaProva()
        {
            // The .lic file takes the program's executable name in its startup folder. It and the
            // copied SolreLor are removed in finally so later bodies start without them.
            string lic = Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".lic");
            string solreLor = Path.Combine(Application.StartupPath, "SolreLor.exe");
            // MONO_REGISTRY_PATH is set to a fresh temporary folder in this process's environment
            // before the demo is registered.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Suite.TempDir());
            try
            {
                InfoNidoDB db = Open();
                Exec("DELETE FROM licenze");
                File.Copy(Path.Combine(Suite.Bin, "SolreLor.exe"), solreLor, true);
                var reg = new LicenseRegMode();
                reg.setDatabase(db);
                reg.Show();
                // The demo button registers the trial, with its box answered OK. The local serial
                // this leaves is then used to set the database counter startParz to 41.
                Answering(DialogResult.OK, () => Call(reg, "demoButton_Click", null, EventArgs.Empty));
                string seriale = CodLicenzeUtils.getLocalSerial().Rows[0]["seriale"].ToString();
                Assert.True(CodLicenzeUtils.refreshDatabaseSerial(db, seriale, "contatori", "startParz", "41"));

                // The start as Program.Main runs it: MaxAvviiDemo is left with Esci (its question answered).
                var visti = new List<string>();
                var timer = new Timer { Interval = 200 };
                // Each tick answers visible message boxes with OK. Any other visible form has its
                // type name recorded once and is closed through BeginInvoke, so Close runs from
                // the form's message loop after the tick returns.
                timer.Tick += delegate
                {
                    foreach (Form f in new List<Form>(OpenForms()))
                    {
                        if (!f.Visible) continue;
                        if (f.GetType().Name.Contains("MessageBox")) { f.DialogResult = DialogResult.OK; f.Close(); }
                        else if (!visti.Contains(f.GetType().Name)) { visti.Add(f.GetType().Name); Form d = f; f.BeginInvoke((Action)(() => d.Close())); }
                    }
                };
                timer.Start();
                // The timer is stopped in finally so it cannot act on forms opened after the
                // start.
                try { new MainForm().programInit(); }
                finally { timer.Stop(); }
                // Only MaxAvviiDemo may have appeared, the program's static exitRun flag must be
                // set, and the counter must still read 41, so the start was not counted.
                Assert.Equal(new[] { "MaxAvviiDemo" }, visti);
                Assert.True((bool)typeof(MainForm).Assembly.GetType("InfoMaterna_Edu.Program").GetField("exitRun").GetValue(null));
                Assert.Equal("41", CodLicenzeUtils.getDatabaseSerialInfo(db, seriale, "contatori", "startParz"));
            }
            finally
            {
                File.Delete(lic);
                File.Delete(solreLor);
            }
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>Connects as the program does, with the options file pointing at the test schema.</summary>
        static InfoNidoDB Open()
        {
            // The options are written before connecting so that program code reading them finds
            // the test schema. The three personalizzazioni keys are turned off and section sheets
            // are enabled.
            OpzioniUtils.setValue("database", "host", "127.0.0.1");
            OpzioniUtils.setValue("database", "user", "infoasilo");
            OpzioniUtils.setValue("database", "pass", "infoasilo");
            OpzioniUtils.setValue("database", "schema", Schema);
            foreach (string k in new[] { "fotoBimbi", "viewOnlyPres", "presRealTime" })
                OpzioniUtils.setValue("personalizzazioni", k, "False");
            OpzioniUtils.setValue("schedaSezione", "enable", "True");
            // These static fields hold the section and day the lists are built for; section 1 and
            // today match the rows Load writes.
            MainForm.sezID = "1";
            MainForm.date = DateTime.Today;
            var db = new InfoNidoDB();
            Assert.True(db.Connect("127.0.0.1", "infoasilo", "infoasilo", Schema));
            return db;
        }

        /// <summary>The activity types with the children list of the section and day, as the sheets show them.</summary>
        static assTipiUC ListaAttivita(InfoNidoDB db)
        {
            // Loads the options, picks the activity type, and fills the children list and sheets
            // before hosting, with any box answered OK.
            var ass = new assTipiUC();
            Answering(DialogResult.OK, () =>
            {
                ass.setDatabase(db);
                ass.loadOpzioni();
                ass.setTipo(TipoEdit.Attivita);
                ass.aggListaBambiniESchede();
                Host(ass);
            });
            return ass;
        }

        static object Scalar(string sql) { return Suite.Scalar(Schema, sql); }

        static string NoteText(string key)
        {
            // Reads the text from the program's ResourceNote resources for the current UI culture,
            // so the expected refusals are the program's own strings.
            return new System.Resources.ResourceManager("InfoMaterna_Edu.ResourceNote", typeof(NoteEdit).Assembly).GetString(key);
        }

        static T Get<T>(object o, string name)
        {
            // Walks up the base types, because GetField with NonPublic does not return private
            // fields declared on a base class. If no level has the field, it throws
            // MissingFieldException naming the object's type.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        static object Call(object o, string name, params object[] args)
        {
            // The method is looked up by name alone, so the name must not be overloaded on the
            // type. For handlers, the arguments are the sender and the event args.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        static Form Host(Control c)
        {
            // A 1000 by 750 form filled by the control, shown and given one DoEvents pass to load
            // and lay out.
            var f = new Form { Width = 1000, Height = 750 };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>Runs an action answering each message box it opens; returns their texts.</summary>
        static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            // A WinForms timer ticks on the UI thread, so it only runs while the action pumps
            // messages, for example in a message box's modal loop or in DoEvents.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // OpenForms is copied to a list first, because closing a form changes the
                // collection being walked.
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    if (!f.GetType().Name.Contains("MessageBox") || !f.Visible) continue;
                    // The caption is replaced by the box's longest private string field, so the
                    // message wins over a shorter title.
                    string best = f.Text;
                    foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                        if (fi.FieldType == typeof(string) && fi.GetValue(f) is string s && s.Length > best.Length) best = s;
                    texts.Add(best);
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            // The timer is stopped and disposed even when the action throws, so it cannot answer
            // boxes from later steps.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>
        /// Loads the schema once, then runs a body as the program, with the title and product of the
        /// built 006 assembly (SchemaTests.RunAs): its edition must read the rows the admin writes.
        /// </summary>
        static void RunAsEdu(string body)
        {
            if (!caricato)
                caricato = Load();
            // Title and product come from the built program assembly, so the body runs as that
            // edition; the version passed is 1.0.0.0.
            Assembly edu = typeof(MainForm).Assembly;
            string title = ((AssemblyTitleAttribute)edu.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;
            string product = ((AssemblyProductAttribute)edu.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            string esito = SchemaTests.RunAs(title, new Version(1, 0, 0, 0), typeof(EduTests).GetMethod(nameof(Enter)), body, product);
            // The result must read the title followed by ": OK"; otherwise the assertion message
            // is the body's exception text.
            Assert.True(esito == title + ": OK", esito);
        }

        public static int Enter(string[] args)
        {
            string esito = "OK";
            // The program's dates and times are Italian (dd/MM/yyyy), as on the PCs it runs on;
            // the thread goes back to the test host with its own culture.
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
            // Reflection wraps the body's exceptions, failed asserts included, in
            // TargetInvocationException, and the inner exception's text becomes esito.
            try { typeof(EduTests).GetMethod(args[0]).Invoke(null, null); }
            catch (TargetInvocationException e) { esito = e.InnerException.ToString(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
            // Every form still open is disposed so the next body starts without windows. The
            // result is left as esito in the domain data, and the return value is always 0.
            foreach (Form f in new List<Form>(OpenForms())) f.Dispose();
            AppDomain.CurrentDomain.SetData("esito", esito);
            return 0;
        }
    }

    static class DataRowsExtensions
    {
        /// <summary>
        /// DataRowCollection is only a non-generic IEnumerable; this gives the typed sequence that
        /// Assert.Contains with a predicate needs.
        /// </summary>
        public static IEnumerable<DataRow> Cast(this DataRowCollection rows)
        {
            foreach (DataRow r in rows) yield return r;
        }
    }
}
