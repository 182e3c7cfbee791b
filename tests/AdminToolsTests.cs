/*
 * Runs the admin program's screens end to end against a MySQL test schema. Each [Fact] passes the
 * name of a public static body to RunAsAdmin. RunAsAdmin writes a small entry executable and runs
 * it in a new AppDomain, whose Enter method invokes the body and reports the outcome back through
 * AppDomain data. A body starts the program with Avvio, drives its event handlers and private
 * fields by reflection through Call and Get, and lets Answering and Con close the modal windows
 * those handlers open. The outcome is then asserted on the database, the captured message texts,
 * the SMTP and SMS servers, or the printed page. All bodies share one schema and one options file,
 * so each body inserts its own rows after Avvio has emptied the tables.
 */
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
using Email_form = Admin::InfoAsiloComponents.Email_form;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// The admin program's (005) attendance, sections, kitchen, notifications, e-mail, SMS, web,
    /// print templates, printing, export and import screens on the schema
    /// infoasilo_admintools (of this checkout) loaded by .ci/db-load. Each body runs behind the program's own trial (the
    /// licence's modules read by MainForm), in an AppDomain whose entry assembly carries the
    /// program's title and product; message boxes are answered as they open and their texts kept.
    /// </summary>
    public class AdminToolsTests
    {
        /// <summary>
        /// Declared before Loaded on purpose: static initializers run in textual order, and Load
        /// needs this schema name.
        /// </summary>
        static readonly string Schema = Suite.Schema("infoasilo_admintools");
        /// <summary>
        /// The child AppDomain has "figlio" set by RunAsAdmin, so the schema is loaded only once,
        /// in the test host's domain, and never again inside each body's domain.
        /// </summary>
        static readonly bool Loaded = AppDomain.CurrentDomain.GetData("figlio") != null || Load();

        /// <summary>
        /// Returns true so that the Loaded initializer can be written as a single boolean
        /// expression.
        /// </summary>
        static bool Load()
        {
            Suite.LoadSchema(Schema);
            return true;
        }

        // ---------------------------------------------------------------- child attendance

        [Fact]
        public void A_child_s_attendance_shows_by_day_and_its_services_are_saved_with_their_price() { RunAsAdmin(nameof(PresenzeBambini)); }

        /// <summary>
        /// Public and static because Enter finds bodies with GetMethod(name) using the default
        /// public binding.
        /// </summary>
        public static void PresenzeBambini()
        {
            MainForm main = Avvio();
            // First day of the current month: on the 17th, AddDays(1 - 17) moves back 16 days to
            // the 1st.
            DateTime primo = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            Exec("INSERT INTO bimbi (ID, cognome, nome) VALUES (9, 'Bianchi', 'Marta')");
            Exec(string.Format("INSERT INTO presenzeBimbi (bimboID, inAccompagnatore, inData, outData) VALUES (9, 'Madre', '{0:yyyy-MM-dd} 08:30', '{0:yyyy-MM-dd} 16:00')", primo));
            // With Pasto as the only service it is item 0 in the service combo, which the asserts
            // below rely on.
            Exec("DELETE FROM servizi");
            Exec("INSERT INTO servizi (ID, asilo, nome, prezzoSingolo, um, iva) VALUES (1, 'Nido', 'Pasto', 4.50, 'nr', 0)");
            // Every message box is answered OK and its text is kept, so the check after the block
            // can prove that no save error was shown.
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "presenzeBambiniButton_Click", null, EventArgs.Empty);
                var form = (Admin::InfoNido_Admin.PresenzeBambini)Aperta(main, typeof(Admin::InfoNido_Admin.PresenzeBambini));
                var uc = Get<presenzeBambiniSearchInsert>(form, "presenzeBambiniSearchInsert");
                var griglia = Get<DataGridView>(uc, "bimbiDataGrid");
                // Avvio emptied bimbi, so child 9 is the only row.
                Assert.Single(griglia.Rows);
                griglia.Rows[0].Selected = true;
                // Pumps the messages so the selection's handlers fill the day blocks before they
                // are read.
                Application.DoEvents();
                var servizio = Get<ComboBox>(uc, "servizio");
                Assert.Equal("Pasto", servizio.Items[0].ToString());
                servizio.SelectedIndex = 0;
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
                // handler is called as a user's pick would call it.
                Call(uc, "servizio_SelectionChangeCommitted", servizio, EventArgs.Empty);
                // Read as object and cast to Array because its element type is not used by name
                // here; each element is a day of the month in order.
                var giorni = (Array)Get<object>(uc, "dayBlock");
                // Reads a public field of the i-th day block by reflection; index 0 is the 1st of
                // the month and index 1 is the 2nd.
                Func<int, string, object> campo = (i, nome) => giorni.GetValue(i).GetType().GetField(nome).GetValue(giorni.GetValue(i));
                Assert.Contains("08:30", ((RichTextBox)campo(0, "elenco")).Text);          // the day's entry
                // 1 typed over the 0 the first day shows, and the box left for the next day's.
                var giorno1 = (NumericUpDown)campo(0, "servizioInt");
                // The focus and the pumping let the NumericUpDown set up its inner text box before
                // it is typed into.
                giorno1.Focus();
                Application.DoEvents();
                // The text goes into the NumericUpDown's inner TextBox, as keystrokes would; the
                // Value is committed only when the focus leaves.
                foreach (Control c in giorno1.Controls)
                    if (c is TextBox) c.Text = "1";
                ((NumericUpDown)campo(1, "servizioInt")).Focus();
                // Moving the focus to day 2 commits the "1" typed into day 1.
                Application.DoEvents();
                ((NumericUpDown)campo(1, "servizioInt")).Value = 2;
                // Both edits have to put the form in edit state, or the save below would have
                // nothing to write.
                Assert.True(form.Edit_State);
                // No contract says who pays the services: the program asks, the test declines.
                Con<PagamentiSplitInsert>(split => Call(split, "annullaButton_Click", null, EventArgs.Empty),
                    () => Call(form, "salvaButton_Click", null, EventArgs.Empty));
            });
            // Testo reads the text from the program's resources, so the check follows the shown
            // message rather than a copied string.
            Assert.DoesNotContain(Testo("presenzeBambiniSaveServiziError"), testi);
            // One row for day 1 (quantity 1) and one for day 2 (quantity 2): two rows in all.
            Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM bimbiServizi WHERE bimboID=9 AND servizioID=1")));
            // The price is quantity times unit price: 2 × 4.50 = 9.00 on the 2nd of the month.
            Assert.Equal(9.00m, Convert.ToDecimal(Scalar(string.Format("SELECT prezzo FROM bimbiServizi WHERE bimboID=9 AND data='{0:yyyy-MM-dd}'", primo.AddDays(1)))));
            // 4.50 for day 1 plus 9.00 for day 2 gives 13.50.
            Assert.Equal(13.50m, Convert.ToDecimal(Scalar("SELECT SUM(prezzo) FROM bimbiServizi WHERE bimboID=9")));
        }

        // ---------------------------------------------------------------- sections

        [Fact]
        public void A_group_keeps_its_children_and_its_educator() { RunAsAdmin(nameof(Gruppi)); }

        public static void Gruppi()
        {
            // Avvio empties bimbi, adulti, sezioni and their link tables, so IDs 1, 2 and 10 are
            // free.
            MainForm main = Avvio();
            Exec("INSERT INTO bimbi (ID, cognome, nome, dataNascita) VALUES (1, 'Rossi', 'Anna', '2024-03-01'), (2, 'Verdi', 'Luca', '2024-05-10')");
            Exec("INSERT INTO adulti (ID, cognome, nome, tipo) VALUES (10, 'Bianchi', 'Carla', 'Educatore')");
            // Kept outside the lambda because the database checks after Answering need the new
            // section's ID.
            string id = null;
            sezioniSearchInsert uc = null;
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "sezioniButton_Click", null, EventArgs.Empty);
                var sezioni = (Sezioni)Aperta(main, typeof(Sezioni));
                Assert.Equal("Gruppi", sezioni.Text);                               // InfoNido: groups
                // Starts a new section and returns the ID the later queries filter on.
                id = sezioni.nuovaSezione();
                uc = Get<sezioniSearchInsert>(sezioni, "sezioniSearchInsert");
                Get<TextBox>(uc, "nomeBox").Text = "Coccinelle";
                // Scelta builds the event args a select dialog returns; with a single ID it fills
                // both id and ids.
                Call(uc, "bambino_selezionaId", null, Scelta("1"));
                Call(uc, "bambino_selezionaId", null, Scelta("2"));
                // Educator 10 is the adult inserted above with tipo 'Educatore'.
                Call(uc, "educatore_selezionaId", null, Scelta("10"));
                Assert.True(sezioni.Edit_State);
                // saveModify returns whether the save went through; here it must be true.
                Assert.True(uc.saveModify());
            });
            // A successful save shows no message at all.
            Assert.Empty(testi);
            Assert.Equal("Coccinelle", Scalar("SELECT nome FROM sezioni WHERE ID=" + id));
            // The school written is Nido, as the test never set one.
            Assert.Equal("Nido", Scalar("SELECT asilo FROM sezioni WHERE ID=" + id));
            Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM bimbiSezioni WHERE sezioneID=" + id)));
            // Converted to string so the check does not depend on which numeric type the driver
            // returns for eduID.
            Assert.Equal("10", Scalar("SELECT eduID FROM eduSez WHERE sezID=" + id).ToString());

            // An empty name is refused and nothing is written.
            testi = Answering(DialogResult.OK, () =>
            {
                // Reuses the user control of the saved section, so the refusal has to leave the
                // stored name intact.
                Get<TextBox>(uc, "nomeBox").Text = "";
                Assert.False(uc.saveModify());
            });
            // Exactly one message, the empty-name one.
            Assert.Equal(new[] { Testo("gruppiNomeEmpty") }, testi);
            // The stored name is still the one from the first save.
            Assert.Equal("Coccinelle", Scalar("SELECT nome FROM sezioni WHERE ID=" + id));
        }

        [Fact]
        public void A_new_subgroup_of_a_group_gets_a_row_to_name() { RunAsAdmin(nameof(Sottogruppo)); }

        public static void Sottogruppo()
        {
            MainForm main = Avvio();
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "sezioniButton_Click", null, EventArgs.Empty);
                var sezioni = (Sezioni)Aperta(main, typeof(Sezioni));
                // The new section's ID is not needed here: only the subgroup grid is checked.
                sezioni.nuovaSezione();
                var uc = Get<sezioniSearchInsert>(sezioni, "sezioniSearchInsert");
                // Under Mono the new row is entered before its value is set.
                Call(uc, "addSottogruppiButton_Click", null, EventArgs.Empty);
                // A single row means the add handler inserted exactly one row to name.
                Assert.Single(Get<DataGridView>(uc, "sottogruppi").Rows);
            });
            Assert.Empty(testi);
        }

        [Fact]
        public void A_group_reopened_and_saved_keeps_its_subgroups() { RunAsAdmin(nameof(SottogruppiRiaperti)); }

        public static void SottogruppiRiaperti()
        {
            MainForm main = Avvio();
            // Its dates span today (yesterday to a year on) and its subgroup XML holds one name,
            // Piccoli.
            Exec("INSERT INTO sezioni (ID, asilo, nome, dataInizio, dataFine, gruppiXML) VALUES (5, 'Nido', 'Api', CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 YEAR, '<gruppi><elenco><Nome>Piccoli</Nome></elenco></gruppi>')");
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "sezioniButton_Click", null, EventArgs.Empty);
                var sezioni = (Sezioni)Aperta(main, typeof(Sezioni));
                var uc = Get<sezioniSearchInsert>(sezioni, "sezioniSearchInsert");
                var griglia = Get<DataGridView>(uc, "sottogruppi");
                // Focusing the grid and then the name box makes the grid end any edit, as a user
                // leaving it would.
                griglia.Focus();
                Application.DoEvents();
                Get<TextBox>(uc, "nomeBox").Focus();
                Application.DoEvents();
                // The reopened section shows its stored subgroup in the first cell.
                Assert.Equal("Piccoli", griglia.Rows[0].Cells[0].Value);
                // Saving without changes must not lose the subgroup.
                Assert.True(uc.saveModify());
            });
            Assert.Empty(testi);
            // Contains rather than Equal, as only the subgroup element is checked and not the
            // whole XML string.
            Assert.Contains("<Nome>Piccoli</Nome>", Scalar("SELECT gruppiXML FROM sezioni WHERE ID=5").ToString());
        }

        [Fact]
        public void A_site_change_declined_over_an_unsaved_group_keeps_the_stored_and_the_active_site() { RunAsAdmin(nameof(CambioSedeAnnullato)); }

        public static void CambioSedeAnnullato()
        {
            // A second site, so the site box has an entry other than the active one.
            Exec("INSERT INTO sedi (sedeID, nome, nomeBreve) VALUES (2, 'Sede Nord', 'Nord')");
            try
            {
                MainForm main = Avvio();
                var box = Get<SediSelectionBox>(main, "sediSelectionBox");
                // The active site list and the stored preference are kept so they can be compared
                // after the declined change.
                string attiva = SediSelectionBox.getListaSediSelezionate();
                object salvata = Scalar("SELECT valoreText FROM preferenze WHERE chiave='Sede_listaID'");
                // No answers the warning about unsaved data, which declines the site change.
                List<string> testi = Answering(DialogResult.No, () =>
                {
                    Call(main, "sezioniButton_Click", null, EventArgs.Empty);
                    var sezioni = (Sezioni)Aperta(main, typeof(Sezioni));
                    sezioni.nuovaSezione();
                    Get<TextBox>(Get<sezioniSearchInsert>(sezioni, "sezioniSearchInsert"), "nomeBox").Text = "Coccinelle";
                    // The unsaved name puts the form in edit state, which is what makes the
                    // warning appear.
                    Assert.True(sezioni.Edit_State);
                    // Sede Nord picked, the warning of unsaved data answered No.
                    for (int i = 0; i < box.Items.Count; i++)
                        if (box.Items[i].ToString() == "Nord") box.SelectedIndex = i;
                    // Calls the protected OnSelectionChangeCommitted, as the selection set in code
                    // does not raise it.
                    Call(box, "OnSelectionChangeCommitted", EventArgs.Empty);
                });
                // The only message is the unsaved-data warning.
                Assert.Single(testi);
                // Declining leaves both the active sites and the stored preference as they were.
                Assert.Equal(attiva, SediSelectionBox.getListaSediSelezionate());
                Assert.Equal(salvata, Scalar("SELECT valoreText FROM preferenze WHERE chiave='Sede_listaID'"));
            }
            finally
            {
                // Runs even on failure, so that later bodies on the same schema start with site 1
                // only and with no site preference.
                Exec("DELETE FROM sedi WHERE sedeID<>1");
                Exec("UPDATE preferenze SET valoreText=NULL WHERE chiave LIKE 'Sede_lista%'");
            }
        }

        [Fact]
        public void The_reader_option_of_Options_names_the_virtual_COM_mode_it_turns_on() { RunAsAdmin(nameof(OpzioniRfid)); }

        public static void OpzioniRfid()
        {
            MainForm main = Avvio();
            // Built directly rather than from the main window, given the main window's database
            // and opened in the NORMAL type.
            var form = new Admin::InfoNido_Admin.Opzioni();
            form.setDatabase(Get<InfoNidoDB>(main, "database"));
            form.setType(Admin::InfoNido_Admin.Opzioni.Type.NORMAL);
            form.Show();
            Application.DoEvents();
            // Checked, the option stores keyboard_vcom=1, which RFIDConnection reads as the
            // virtual COM port; unchecked, the reader types its tags (keyboard mode).
            var box = (CheckBox)Array.Find(Get<Control[]>(form, "controlli"), c => c.Text == "Lettore su porta COM virtuale");
            // The checkbox is found by its visible text among the form's option controls.
            box.Checked = true;
            // Answering also closes any confirmation that the save shows.
            Answering(DialogResult.OK, () => Call(form, "salvaButton_Click", null, EventArgs.Empty));
            // OpzioniUtils reads the options file shared by every body in this schema.
            Assert.Equal("1", OpzioniUtils.getValue("RFID", "keyboard_vcom"));
        }

        [Fact]
        public void The_school_s_SIA_code_and_IBAN_set_in_Options_are_the_preferences_the_bank_flows_read_and_a_wrong_IBAN_is_refused() { RunAsAdmin(nameof(OpzioniBanca)); }

        public static void OpzioniBanca()
        {
            MainForm main = Avvio();
            InfoNidoDB db = Get<InfoNidoDB>(main, "database");
            var form = new Admin::InfoNido_Admin.Opzioni();
            form.setDatabase(db);
            form.setType(Admin::InfoNido_Admin.Opzioni.Type.NORMAL);
            form.Show();
            Application.DoEvents();
            // The static option table of Opzioni; column 2 of each row holds the preference key.
            var opzioni = (object[,])typeof(Admin::InfoNido_Admin.Opzioni).GetField("opzioni", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Control[] controlli = Get<Control[]>(form, "controlli");
            // Maps a key to its control by row index, as the table rows and the controls array run
            // in the same order. An unknown key gives null.
            Func<string, Control> campo = chiave =>
            {
                for (int i = 0; i < opzioni.GetLength(0); i++)
                    if ((string)opzioni[i, 2] == chiave) return controlli[i];
                return null;
            };
            campo("nomeAsilo").Text = "Nido Arcobaleno";
            campo("codiceSiaAsilo").Text = "A1B2C";
            // Only the last digit differs from the IBAN accepted below.
            campo("ibanAsilo").Text = "IT60X0542811101000000123457";   // a wrong check digit
            List<string> testi = Answering(DialogResult.OK, () => Call(form, "salvaButton_Click", null, EventArgs.Empty));
            // The wrong IBAN shows only the check-digit error.
            Assert.Equal(new[] { Testo("opzSistemaIbanCheckDigitError") }, testi);
            // The SIA code typed with it is not stored either: the preference is still empty.
            Assert.Equal("", PreferenzeUtils.getValoreText("codiceSiaAsilo", db));

            // The corrected IBAN; the other fields keep the values typed above.
            campo("ibanAsilo").Text = "IT60X0542811101000000123456";
            testi = Answering(DialogResult.OK, () => Call(form, "salvaButton_Click", null, EventArgs.Empty));
            Assert.Empty(testi);
            // All three preferences are written together, and no message is shown.
            Assert.Equal("Nido Arcobaleno", PreferenzeUtils.getValoreText("nomeAsilo", db));
            Assert.Equal("A1B2C", PreferenzeUtils.getValoreText("codiceSiaAsilo", db));
            Assert.Equal("IT60X0542811101000000123456", PreferenzeUtils.getValoreText("ibanAsilo", db));
        }

        // ---------------------------------------------------------------- notifications

        [Fact]
        public void An_overdue_payment_shows_in_the_notifications() { RunAsAdmin(nameof(NotificaPagamento)); }

        public static void NotificaPagamento()
        {
            MainForm main = Avvio();
            Exec("INSERT INTO bimbi (ID, cognome, nome) VALUES (3, 'Neri', 'Marco')");
            // The period ended yesterday and started 20 days ago, so it is overdue as of today.
            Exec("INSERT INTO pagamenti (ID, bimboID, asilo, modalita, dataInizio, dataFine, ragSocialeID) VALUES (1, 3, 'Nido', 'Anticipato', DATE_SUB(CURRENT_DATE, INTERVAL 20 DAY), DATE_SUB(CURRENT_DATE, INTERVAL 1 DAY), 1)");
            // pagato '0' marks the holder's share as unpaid.
            Exec("INSERT INTO intestatari (pagamentoID, pagato) VALUES (1, '0')");
            // A static flag of MainForm; it is set here so the payments tab is searched.
            MainForm.pagamenti_Abilitata = true;
            List<string> testi = Answering(DialogResult.OK, () => Call(main, "notificheButton_Click", null, EventArgs.Empty));
            Assert.Empty(testi);
            var notifiche = (Notifiche)Aperta(main, typeof(Notifiche));
            // The payments tab of the notifications window, by its key "pag".
            var pagamenti = Get<TabControl>(notifiche, "tabControl").TabPages["pag"];
            // The grid on that tab is bound to a DataTable, whose rows are read directly.
            var righe = (DataTable)((DataGridView)pagamenti.Controls[0]).DataSource;
            Assert.Single(righe.Rows);
            Assert.Equal("Neri Marco", righe.Rows[0]["nome"]);
            // The text for an overdue payment, as the window builds it.
            Assert.Equal("Presenta un pagamento arretrato", righe.Rows[0]["notifica"]);

            // Paid, it leaves the list at the next search.
            Exec("UPDATE intestatari SET pagato='1'");
            // Searches again after the payment is marked paid.
            notifiche.executeSearch();
            // The tab page is fetched again from the tab control before its grid is read.
            pagamenti = Get<TabControl>(notifiche, "tabControl").TabPages["pag"];
            Assert.Empty(((DataTable)((DataGridView)pagamenti.Controls[0]).DataSource).Rows);
        }

        [Fact]
        public void Counting_the_notifications_leaves_no_connection_open() { RunAsAdmin(nameof(ContaNotifiche)); }

        public static void ContaNotifiche()
        {
            MainForm main = Avvio();
            // Counts the server connections that use this schema.
            Func<long> connessioni = () => Convert.ToInt64(Scalar("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE DB='" + Schema + "'"));
            long prima = connessioni();
            main.refreshNotificheCount();
            main.refreshNotificheCount();
            // Waits, up to Attendi's 20 seconds, until the count falls back to the one before the
            // two refreshes.
            Attendi(() => connessioni() == prima);
        }

        // ---------------------------------------------------------------- e-mail

        [Fact]
        public void An_email_to_two_adults_reaches_the_smtp_server_with_its_attachment() { RunAsAdmin(nameof(Email)); }

        public static void Email()
        {
            MainForm main = Avvio();
            // Two adults with an address and one (22) without, for the refusal checked later.
            Exec("INSERT INTO adulti (ID, cognome, nome, email) VALUES (20, 'Rossi', 'Mario', 'mario.rossi@example.org'), " +
                "(21, 'Verdi', 'Giulia', 'giulia.verdi@example.org'), (22, 'Neri', 'Paolo', NULL)");
            // Its port is read back from sink.Port when the options are written.
            var sink = new SmtpSink.SmtpSink(0, Suite.TempDir());
            sink.Start();
            // Points the program's e-mail options at the sink's port on 127.0.0.1.
            OpzioniEmail(sink);
            // A real file, because the attachment row below carries its full path.
            string allegato = Path.Combine(Suite.TempDir(), "circolare.txt");
            File.WriteAllText(allegato, "Calendario delle chiusure");
            try
            {
                // Both are kept outside the lambda because the later sendings reuse the same form
                // and control.
                Email_form form = null;
                emailInsert uc = null;
                List<string> testi = Answering(DialogResult.OK, () =>
                {
                    Call(main, "emailButton_Click", null, EventArgs.Empty);
                    form = (Email_form)Aperta(main, typeof(Email_form));
                    uc = Get<emailInsert>(form, "emailInsert");
                    // Adds the recipients as the adult picker would; it returns true on success.
                    Assert.True(form.addDestListaAdulti(new[] { "20", "21" }));
                    Get<TextBox>(uc, "oggettoTBox").Text = "Chiusure";
                    Get<TextBox>(uc, "messaggioTBox").Text = "In allegato il calendario.";
                    DataTable allegati = Get<DataTable>(uc, "allegatiDT");               // as "Aggiungi allegato" adds a file
                    // A row in the column order the attachment table uses: kind, name, an empty
                    // value, path.
                    allegati.Rows.Add("File", "circolare.txt", null, allegato);
                    // Sends through the form's send button handler.
                    Call(form, "inviaButton_Click", null, EventArgs.Empty);
                });
                Assert.Empty(testi);
                // One message for each recipient: two in all.
                Assert.Equal(2, sink.Messaggi.Count);
                var destinatari = new List<string>();
                foreach (var m in sink.Messaggi)
                {
                    destinatari.AddRange(m.destinatari);
                    Assert.Equal("segreteria@example.org", m.mittente);
                    Assert.Contains("Subject: Chiusure", m.dati);
                    Assert.Contains("circolare.txt", m.dati);                               // the attachment
                }
                // Ordinal sort, so "giulia…" comes before "mario…" whatever order the messages
                // arrived in.
                Assert.Equal(new[] { "giulia.verdi@example.org", "mario.rossi@example.org" }, Ordinati(destinatari));
                foreach (DataRow r in Get<DataTable>(uc, "destDT").Rows)
                    Assert.Equal("1", r["i"].ToString());                                   // marked as received
                // The label counts the messages sent.
                Assert.Equal("2", Get<Control>(uc, "inviatiLabel").Text);                   // the "Inviate" counter

                // A recipient without an address stops the sending before anything goes out.
                testi = Answering(DialogResult.OK, () =>
                {
                    // Resets the form to a new message before adding adult 22.
                    form.formControl(Email_form.Form_State.STATE_NEW, null);
                    form.addDestListaAdulti(new[] { "22" });
                    Get<TextBox>(uc, "oggettoTBox").Text = "Chiusure";
                    Get<TextBox>(uc, "messaggioTBox").Text = "In allegato il calendario.";
                    form.inviaEmail();
                });
                // The resource text has "***" in place of the list of recipients without an
                // address.
                Assert.Equal(new[] { TestoEmail("errDestSenzaEmail").Replace("***", "\n- Neri Paolo") }, testi);
                // Still two: nothing went out for the refused sending.
                Assert.Equal(2, sink.Messaggi.Count);

                // An address stored with capital letters is a valid one: it is added and reached.
                Exec("UPDATE adulti SET email='Paolo.Neri@Example.org' WHERE ID=22");
                testi = Answering(DialogResult.OK, () =>
                {
                    form.formControl(Email_form.Form_State.STATE_NEW, null);
                    Assert.True(form.addDestListaAdulti(new[] { "22" }));
                    Get<TextBox>(uc, "oggettoTBox").Text = "Chiusure";
                    Get<TextBox>(uc, "messaggioTBox").Text = "In allegato il calendario.";
                    form.inviaEmail();
                });
                Assert.Empty(testi);
                // The third message received (index 2) goes to the address exactly as stored.
                Assert.Equal(new[] { "Paolo.Neri@Example.org" }, sink.Messaggi[2].destinatari);
            }
            finally { sink.Stop(); }
        }

        // ---------------------------------------------------------------- SMS

        [Fact]
        public void An_sms_sent_takes_its_cost_from_the_gateway_credits() { RunAsAdmin(nameof(Sms)); }

        public static void Sms()
        {
            // Port 0 makes the system pick a free port; the listener is stopped so the gateway can
            // listen on that port.
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            string prefix = "http://127.0.0.1:" + ((System.Net.IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            // Starts with 3 credits and the password that the program's sms options are set to
            // below.
            var gateway = new SmsGateway.SmsGateway(prefix, Suite.TempDir(), 3, "segreta1");
            gateway.Start();
            // The program reads the gateway URL from this environment variable.
            Environment.SetEnvironmentVariable("INFOASILO_URL_SMS", prefix);
            try
            {
                MainForm main = Avvio();
                // Must match the password given to the gateway.
                OpzioniUtils.setValue("sms", "password", "segreta1");
                Exec("INSERT INTO adulti (ID, cognome, nome, cellulare) VALUES (30, 'Rossi', 'Mario', '+39 333 1112222'), (31, 'Verdi', 'Giulia', '3334445555')");
                // Each child's adultoSMS links it to an adult with a mobile number.
                Exec("INSERT INTO bimbi (ID, cognome, nome, adultoSMS) VALUES (4, 'Rossi', 'Anna', 30), (5, 'Verdi', 'Luca', 31)");
                // The customer code under which the gateway counts the credits.
                string cliente = CodLicenzeUtils.getCodCliente();
                SMS_form form = null;
                // Yes confirms the cost question; the success notice is answered the same way.
                List<string> testi = Answering(DialogResult.Yes, () =>
                {
                    Call(main, "smsButton_Click", null, EventArgs.Empty);
                    form = (SMS_form)Aperta(main, typeof(SMS_form));
                    // The credit query on opening runs on another thread, so Attendi pumps the
                    // messages until the label shows 3.
                    Attendi(() => Get<System.Windows.Forms.Label>(form, "creditiLabel").Text == "3");             // credits asked at opening
                    Call(form, "newButton_Click", null, EventArgs.Empty);
                    var uc = Get<smsInsert>(form, "smsInsert");
                    // Both children are picked at once, so the message goes to their two adults.
                    Call(uc, "bambino_selezionaId", null, Scelta("4", "5"));
                    Get<ComboBox>(uc, "mittenteCBox").Text = "Nido";
                    Get<TextBox>(uc, "testoTBox").Text = "Domani il nido resta chiuso.";
                    Call(form, "sendButton_Click", null, EventArgs.Empty);
                    // Two recipients cost 2 credits: 3 − 2 = 1.
                    Attendi(() => Get<System.Windows.Forms.Label>(form, "creditiLabel").Text == "1");
                });
                // The cost question with "***" replaced by "2 crediti", and then the success
                // notice.
                Assert.Equal(new[] { TestoSms("invioMessCreditiNecessari").Replace("***", "2 crediti"), TestoSms("invioEffettuato") }, testi);
                Assert.Single(gateway.Inviati);
                // The first number is sent without its spaces; the second is sent as stored.
                Assert.Equal(new[] { "+393331112222", "3334445555" }, gateway.Inviati[0].destinatari);
                Assert.Equal("Domani il nido resta chiuso.", gateway.Inviati[0].testo);
                // The gateway's own count agrees with the label.
                Assert.Equal(1, gateway.Crediti(cliente));
                // The message is stored as sent.
                Assert.Equal("1", Scalar("SELECT inviato FROM sms").ToString());

                // With one credit left the same message is refused by the gateway: nothing sent,
                // the failure kept with the message.
                string insufficienti = TestoSms("errCreditiInsufficienti").Replace("***", "1");
                // The insufficient-credits message is answered No; every other message gets Yes.
                testi = Answering(t => t == insufficienti ? DialogResult.No : DialogResult.Yes, () =>   // No: no shop page
                {
                    // Forwards the sent message as a new one with the same recipients and text.
                    Call(form, "forwardButton_Click", null, EventArgs.Empty);
                    Call(form, "sendButton_Click", null, EventArgs.Empty);
                });
                // The last message shown is the insufficient-credits one, with 1 in place of
                // "***".
                Assert.Equal(insufficienti, testi[testi.Count - 1]);
                Assert.Single(gateway.Inviati);
                Assert.Equal(1, gateway.Crediti(cliente));
                // The refusal is stored as the message's outcome, and its prefix is checked.
                Assert.StartsWith("Mx08", Scalar("SELECT esito FROM sms ORDER BY ID DESC LIMIT 1").ToString());
            }
            finally { gateway.Stop(); }
        }

        // ---------------------------------------------------------------- kitchen

        [Fact]
        public void The_foods_list_and_the_e_mail_grids_show_only_their_visible_columns_from_the_first_display() { RunAsAdmin(nameof(ColonneNascoste)); }

        public static void ColonneNascoste()
        {
            MainForm main = Avvio();
            // One food, so the food grid has a row to lay out.
            Exec("INSERT INTO tipi (tipo, nome) VALUES ('Alimento', 'Minestrone')");
            var visibili = new List<string>();
            Answering(DialogResult.OK, () =>
            {
                Call(main, "cucinaButton_Click", null, EventArgs.Empty);
                Call(main, "emailButton_Click", null, EventArgs.Empty);
                var uc = Get<emailInsert>(Aperta(main, typeof(Email_form)), "emailInsert");
                // Tab 2 is shown so the attachment grid is laid out too.
                Get<TabControl>(uc, "tabControl").SelectedIndex = 2;                   // Allegati shown too
                Application.DoEvents();
                // Collects the headers of the visible columns of the food grid, then the recipient
                // grid, then the attachment grid, in column order.
                foreach (DataGridView g in new[] { Get<DataGridView>(Get<TipiUC>(Aperta(main, typeof(Cucina)), "tipiUC"), "tipiDGView"),
                    Get<DataGridView>(uc, "destDGView"), Get<DataGridView>(uc, "allegatiDGView") })
                    foreach (DataGridViewColumn c in g.Columns)
                        if (c.Visible) visibili.Add(c.HeaderText);
            });
            // Empty strings are columns that are visible but have no header text.
            Assert.Equal(new[] { "nome", "Destinatario", "Bambino", "Email", "", "Tipologia", "Descrizione", "" }, visibili.ToArray());
        }

        [Fact]
        public void A_food_renamed_in_the_list_sorted_by_name_is_the_one_selected() { RunAsAdmin(nameof(RinominaAlimento)); }

        public static void RinominaAlimento()
        {
            MainForm main = Avvio();
            // Only two foods exist, so the sorted order is known.
            Exec("DELETE FROM tipi WHERE tipo='Alimento'");
            Exec("INSERT INTO tipi (tipo, nome) VALUES ('Alimento', 'Minestrone'), ('Alimento', 'Pasta')");
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "cucinaButton_Click", null, EventArgs.Empty);
                var tipi = Get<TipiUC>(Aperta(main, typeof(Cucina)), "tipiUC");
                var griglia = Get<DataGridView>(tipi, "tipiDGView");
                // Descending by name puts Pasta before Minestrone.
                griglia.Sort(griglia.Columns["nome"], System.ComponentModel.ListSortDirection.Descending);
                griglia.ClearSelection();
                griglia.Rows[0].Selected = true;                                        // Pasta, shown first
                // Checking modify loads the selected row's name into the edit box.
                Get<RadioButton>(tipi, "modificaRButton").Checked = true;
                Assert.Equal("Pasta", Get<TextBox>(tipi, "editTBox").Text);
                Get<TextBox>(tipi, "editTBox").Text = "Pasta al pomodoro";
                // Saves the new name for the selected food.
                Call(tipi, "salvaButton_Click", null, EventArgs.Empty);
            });
            Assert.Empty(testi);
            // Minestrone is unchanged, so the rename went to the row selected in the sorted view.
            Assert.Equal("Minestrone,Pasta al pomodoro", Scalar("SELECT GROUP_CONCAT(nome ORDER BY nome) FROM tipi WHERE tipo='Alimento'"));
        }

        [Fact]
        public void A_week_menu_saved_is_copied_into_the_next_week() { RunAsAdmin(nameof(Cucina)); }

        public static void Cucina()
        {
            MainForm main = Avvio();
            // Without a menu the week copy is refused.
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "cucinaButton_Click", null, EventArgs.Empty);
                var vuota = (Cucina)Aperta(main, typeof(Cucina));
                // With no menu in the database the week copy shows cucinaSelMenu.
                Call(vuota, "recuperaWeekButton_Click", null, EventArgs.Empty);
                // Closed and disposed so the next click opens a new window, which then sees the
                // menu.
                vuota.Close();
                vuota.Dispose();
            });
            // Only the refusal message is shown.
            Assert.Equal(new[] { Testo("cucinaSelMenu") }, testi);

            // Menu 1 of the Nido, the one the kitchen shows.
            Exec("INSERT INTO menu (ID, nome, descrizione, asilo) VALUES (1, 'Menu invernale', 'Piatti caldi', 'Nido')");
            DateTime lunedi = DateTime.MinValue;
            testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "cucinaButton_Click", null, EventArgs.Empty);
                var cucina = (Cucina)Aperta(main, typeof(Cucina));
                var giorni = Get<DataGridView[]>(cucina, "dayDGView");
                var note = Get<RichTextBox[]>(cucina, "dayNoteRTBox");
                // The first day of the shown week; the dates checked below count from it.
                lunedi = Get<DateTime[]>(cucina, "dayDateTime")[0].Date;
                // A food added to Monday's grid, as a drop would add it.
                int r = giorni[0].Rows.Add();
                giorni[0].Rows[r].Cells["Alimento"].Value = "Pasta al pomodoro";        // a food dropped on Monday
                // Makes the meal cell current so that the edit below opens on it.
                giorni[0].CurrentCell = giorni[0]["Pasto", r];                          // its meal chosen in the cell
                giorni[0].BeginEdit(true);
                // The text goes into the cell's editing control, as typed.
                giorni[0].EditingControl.Text = "Pranzo";
                // The Enter and KeyPress handlers are driven as typing into Wednesday's note
                // (index 2) would drive them.
                Call(cucina, "noteRTBox_Enter", note[2], EventArgs.Empty);
                note[2].Text = "Festa di compleanno";
                Call(cucina, "noteRTBox_KeyPress", note[2], new KeyPressEventArgs('a'));
                Call(cucina, "saveButton_Click", null, EventArgs.Empty);

                // Moves to the next week, whose grids are empty.
                Call(cucina, "piùSettTSButton_Click", null, EventArgs.Empty);           // the next week, empty
                Assert.Equal(0, giorni[0].Rows.Count);
                // RecuperaWeek opens modally; its date is set and its button clicked from within
                // the open dialog.
                Con<RecuperaWeek>(rw =>
                {
                    // Thursday of the saved week: any day of it selects that week.
                    Get<DateTimePicker>(rw, "dataPicker").Value = lunedi.AddDays(3);     // any day of the week to copy
                    Call(rw, "recuperaButton_Click", null, EventArgs.Empty);
                }, () => Call(cucina, "recuperaWeekButton_Click", null, EventArgs.Empty));
                Assert.Equal("Pasta al pomodoro", giorni[0].Rows[0].Cells["Alimento"].Value);
                Call(cucina, "saveButton_Click", null, EventArgs.Empty);
            });
            Assert.Empty(testi);
            string settimana = "SELECT {0} FROM calMenu WHERE menuID=1 AND data='{1:yyyy-MM-dd}'";
            // Monday of the next week, seven days after the saved one.
            string copiato = Scalar(string.Format(settimana, "alimentiXML", lunedi.AddDays(7))).ToString();
            Assert.Contains("Pasta al pomodoro", copiato);
            Assert.Contains("<p>Pranzo</p>", copiato);                                  // with its meal
            // The note moves with the week: Wednesday is lunedi + 2, and next Wednesday is lunedi
            // + 9.
            Assert.Equal("Festa di compleanno", Scalar(string.Format(settimana, "note", lunedi.AddDays(9))));
            // The note of the source week is still stored.
            Assert.Equal("Festa di compleanno", Scalar(string.Format(settimana, "note", lunedi.AddDays(2))));

            // File -> Stampa with the kitchen open: the shown menu's name, description and meals.
            OpzioniUtils.setValue("integrazione", "primaNota", "0");    // the test's options file has no integrazione group yet
            OpzioniUtils.setValue("integrazione", "cucina", "0");
            // A template whose RTF is three fields taken from the MenuIcon folder.
            Modello("Cucina", "Stampa menu", "Menu settimana", "{\\rtf1\\pard " + Pict("0010", "MenuIcon") + Pict("0011", "MenuIcon") + Pict("0001", "MenuIcon") + "}");
            // PaginaStampata returns the text of the page that the action prints.
            string pagina = Suite.PaginaStampata(() => Answering(DialogResult.OK, () =>
            {
                // Activating the kitchen makes it the window that File -> Stampa prints from.
                Aperta(main, typeof(Cucina)).Activate();
                StampaModello(main, "Menu settimana");
            }));
            Assert.Contains("pomodoro", pagina);
            Assert.Contains("Menu invernale", pagina);
            Assert.Contains("Piatti caldi", pagina);
        }

        // ---------------------------------------------------------------- window menu

        [Fact]
        public void Windows_reduced_to_icons_are_restored_to_their_size() { RunAsAdmin(nameof(Finestre)); }

        public static void Finestre()
        {
            MainForm main = Avvio();
            // Opens two MDI children: the kitchen and the sections.
            Answering(DialogResult.OK, () =>
            {
                Call(main, "cucinaButton_Click", null, EventArgs.Empty);
                Call(main, "sezioniButton_Click", null, EventArgs.Empty);
                Application.DoEvents();
            });
            var dimensioni = new List<string>();
            // Their sizes before they are reduced to icons.
            foreach (Form f in main.MdiChildren) dimensioni.Add(f.Size.ToString());
            // Reduce all to icons, then restore all: the sizes have to come back.
            Call(main, "riduciTutteAIconaToolStripMenuItem_Click", null, EventArgs.Empty);
            Application.DoEvents();
            Call(main, "ripristinaTutteInAltoToolStripMenuItem_Click", null, EventArgs.Empty);
            Application.DoEvents();
            var ripristinate = new List<string>();
            foreach (Form f in main.MdiChildren) ripristinate.Add(f.Size.ToString());
            // Guards against an empty comparison: both windows were really opened.
            Assert.Equal(2, dimensioni.Count);
            Assert.Equal(dimensioni, ripristinate);
        }

        // ---------------------------------------------------------------- staff attendance

        [Fact]
        public void A_staff_member_s_clockings_are_exported_to_payroll_with_their_hours() { RunAsAdmin(nameof(PresenzeDipendenti)); }

        public static void PresenzeDipendenti()
        {
            MainForm main = Avvio();
            // Same first-of-month computation as in the child attendance test.
            DateTime primo = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            Exec("INSERT INTO adulti (ID, cognome, nome, tipo, dipAsilo) VALUES (40, 'Gialli', 'Sara', 'Dipendente', 'Nido')");
            // Day 1: 08:00–12:30 is 4.5 hours and 13:30–16:00 is 2.5 hours, 7 hours in all.
            Exec(string.Format("INSERT INTO presenzeDipendenti (adultoID, inData, outData) VALUES (40, '{0:yyyy-MM-dd} 08:00', '{0:yyyy-MM-dd} 12:30'), " +
                "(40, '{0:yyyy-MM-dd} 13:30', '{0:yyyy-MM-dd} 16:00')", primo));
            OpzioniUtils.setValue("presDip", "arr", "15");                                 // clockings rounded down to 15 minutes
            string file = Path.Combine(Suite.TempDir(), "PresenzeDipendenti.txt");
            // Yes answers the questions that the hours calculation asks.
            List<string> testi = Answering(DialogResult.Yes, () =>
            {
                Call(main, "presenzeDipendentiButton_Click", null, EventArgs.Empty);
                var form = (Admin::InfoNido_Admin.PresenzeDipendenti)Aperta(main, typeof(Admin::InfoNido_Admin.PresenzeDipendenti));
                var uc = Get<presenzeDipendentiSearchInsert>(form, "presenzeDipendentiSearchInsert");
                var griglia = Get<DataGridView>(uc, "dipendentiDataGrid");
                Assert.Single(griglia.Rows);
                griglia.Rows[0].Selected = true;
                // The second day's clocking entered in the day's sheet (a click on the day).
                object giorno2 = ((Array)Get<object>(uc, "dayBlock")).GetValue(1);
                // Clicking the day opens the day's sheet modally; a clocking is added to it and
                // saved there.
                Con<PresenzeDipendentiEdit>(foglio =>
                {
                    Call(foglio, "aggiungiTimbraturaButton_Click", null, EventArgs.Empty);
                    var timbrature = Get<DataGridView>(foglio, "timbrature");
                    // The last row is the one just added.
                    timbrature.Rows[timbrature.Rows.Count - 1].Cells["Entrata"].Value = "08:00";
                    timbrature.Rows[timbrature.Rows.Count - 1].Cells["Uscita"].Value = "13:45";
                    Call(foglio, "salvaButton_Click", null, EventArgs.Empty);
                }, () => Call(uc, "dayBlock_MouseUp", giorno2.GetType().GetField("day").GetValue(giorno2), EventArgs.Empty));
                // Called directly, as it is public on the form.
                form.calcoloOrdinarieButton_Click(null, EventArgs.Empty);               // ordinary hours of the month's sheets
                // The attendance form is made active so that the export works on it.
                form.Activate();
                Con<Esporta>(esporta =>
                {
                    Assert.Equal("TRRIPA Zucchetti (*.txt)", Get<ComboBox>(esporta, "formatList").SelectedItem.ToString());
                    // Writes the export to the given file without going through a file dialog.
                    Call(esporta, "executeExport", file);
                    esporta.Close();
                }, () => Call(main, "esportaToolStripMenuItem_Click", null, EventArgs.Empty));
            });
            // The two messages of the ordinary-hours calculation, in order.
            Assert.Equal(new[] { Testo("presenzeDipendentiAggCalcoloOreOrdinarie"), Testo("presenzeDipendentiCalcOrdinarieAuto") }, testi);
            // Two clockings inserted plus the one from the day sheet gives 3.
            Assert.Equal(3L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM presenzeDipendenti WHERE adultoID=40")));
            // Three 100-character records: a header (2 + 21 + 8 + 4 + 65) and one for each of the
            // first two days (26 + 74).
            string atteso = "00" + "40".PadLeft(21, '0') + new string(' ', 8) + "000N" + new string(' ', 65)
                + "01     01" + primo.ToString("yyyyMMdd") + "070000  0" + new string(' ', 74)
                + "01     01" + primo.AddDays(1).ToString("yyyyMMdd") + "054575  0" + new string(' ', 74);
            string testo = File.ReadAllText(file);
            // The first 300 characters are the header and the records of day 1 and day 2.
            Assert.Equal(atteso, testo.Substring(0, 300));
            // The calculation writes a sheet for every day of the month: the other days at 0 hours.
            Assert.Equal(100 * (1 + DateTime.DaysInMonth(primo.Year, primo.Month)), testo.Length);
            // Offset 300 is the third record, day 3, with no clockings.
            Assert.Equal("01     01" + primo.AddDays(2).ToString("yyyyMMdd") + "000000  0", testo.Substring(300, 26));
        }

        // ---------------------------------------------------------------- export

        [Fact]
        public void The_children_exported_to_xml_are_read_back() { RunAsAdmin(nameof(EsportaBambini)); }

        public static void EsportaBambini()
        {
            MainForm main = Avvio();
            // Two children, both listed by the registry search.
            Exec("INSERT INTO bimbi (ID, cognome, nome, dataNascita) VALUES (6, 'Rossi', 'Anna', '2024-03-01'), (7, 'Verdi', 'Luca', '2024-05-10')");
            string file = Path.Combine(Suite.TempDir(), "Bambini.xml");
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "bambiniButton_Click", null, EventArgs.Empty);
                var bambini = (Bambini)Aperta(main, typeof(Bambini));
                var griglia = Get<DataGridView>(Get<bambiniSearch>(bambini, "bambiniSearch"), "resultDataGrid");
                Assert.Equal(2, griglia.Rows.Count);
                // Every row is selected, so the export writes both children.
                griglia.SelectAll();
                // Activated so that the File menu's export applies to the registry.
                bambini.Activate();
                Con<Esporta>(esporta =>
                {
                    Call(esporta, "executeExport", file);
                    esporta.Close();
                }, () => Call(main, "esportaToolStripMenuItem_Click", null, EventArgs.Empty));
            });
            Assert.Empty(testi);
            var letto = new DataSet();
            // The file is read back as a DataSet, independent of the program.
            letto.ReadXml(file);
            // The root element and each child's element name are checked.
            Assert.Equal("bambini", letto.DataSetName);
            var nomi = new List<string>();
            foreach (DataRow r in letto.Tables["bambino"].Rows)
                nomi.Add(r["cognome"] + " " + r["nome"]);
            // Sorted, so the check does not depend on the order of the export.
            Assert.Equal(new[] { "Rossi Anna", "Verdi Luca" }, Ordinati(nomi));
        }

        [Fact]
        public void The_prima_nota_shown_is_exported_and_printed_from_the_file_menu() { RunAsAdmin(nameof(EsportaStampaPrimaNota)); }

        public static void EsportaStampaPrimaNota()
        {
            MainForm main = Avvio();
            // Emptied because Avvio does not clear primaNota.
            Exec("DELETE FROM primaNota");
            // One entry dated today, so it is shown in the prima nota.
            Exec(string.Format("INSERT INTO primaNota (data, descrizione, asilo, segno, imponibile, iva) VALUES ('{0:yyyy-MM-dd}', 'Spesa alimentare', 'NidoMaterna', -1, 120.50, 0)", DateTime.Today));
            // A summary template with the table of the entries shown.
            Modello("PrimaNota", "Stampa riepilogativa", "Riepilogo", "{\\rtf1 " + Pict("0002", "PrimaNotaIcon") + "}");
            string file = Path.Combine(Suite.TempDir(), "PrimaNota.xml");
            string pagina = Suite.PaginaStampata(() => Answering(DialogResult.OK, () =>
            {
                Call(main, "primaNotaButton_Click", null, EventArgs.Empty);
                Aperta(main, typeof(PrimaNota)).Activate();
                // The DropDownOpening handler is what enables or disables the File menu's items
                // for the active window.
                Call(main, "fileToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
                Assert.True(Get<ToolStripMenuItem>(main, "esportaToolStripMenuItem").Enabled);
                Assert.True(Get<ToolStripMenuItem>(main, "stampaToolStripMenuItem").Enabled);
                // Export and then print, from the same active window.
                Con<Esporta>(esporta =>
                {
                    Call(esporta, "executeExport", file);
                    esporta.Close();
                }, () => Call(main, "esportaToolStripMenuItem_Click", null, EventArgs.Empty));
                StampaModello(main, "Riepilogo");
            }));
            // The exported file and the printed page both contain the entry.
            Assert.Contains("Spesa alimentare", File.ReadAllText(file));
            Assert.Contains("Spesa alimentare", pagina);
        }

        [Fact]
        public void The_top_ups_shown_are_printed_from_the_file_menu() { RunAsAdmin(nameof(StampaRicariche)); }

        public static void StampaRicariche()
        {
            MainForm main = Avvio();
            // servizi and contrattiServizi are not cleared by Avvio, so they are emptied here.
            Exec("DELETE FROM servizi");
            Exec("DELETE FROM contrattiServizi");
            Exec("INSERT INTO bimbi (ID, cognome, nome) VALUES (10, 'Neri', 'Giulia')");
            // ricarica '1' makes the service prepaid, so it is topped up.
            Exec("INSERT INTO servizi (ID, asilo, nome, ricarica, prezzoSingolo, um, iva) VALUES (2, 'Nido', 'Pasti prepagati', '1', 5.00, 'nr', 4)");
            Exec("INSERT INTO contratti (ID, asilo, ragSocialeID, bimboID, dataInizio, dataFine) VALUES (10, 'Nido', 1, 10, CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 YEAR)");
            // The contract links the service to child 10 with type PR.
            Exec("INSERT INTO contrattiServizi (contrattoID, servizioID, tipo) VALUES (10, 2, 'PR')");
            // A top-up of 50.00 as RicaricheInsert saves it.
            Exec("INSERT INTO pagamenti (ID, contrattoID, bimboID, ragSocialeID, asilo, dataInizio, dataFine, dataScadenza, servizioID, tipo, qta, prezzo, saldoIniziale, iva) " +
                "VALUES (10, 10, 10, 1, 'Nido', CURDATE(), CURDATE(), CURDATE() + INTERVAL 1 YEAR, 2, 'PR', 1, 50.00, 50.00, 4)");
            // The one holder pays 100% of the 50.00.
            Exec("INSERT INTO intestatari (pagamentoID, perc, prezzoTotale, metodoPag) VALUES (10, 100, 50.00, 'CONT')");
            // A summary template with the table of the top-ups shown.
            Modello("Ricariche", "Stampa riepilogativa", "Riepilogo", "{\\rtf1 " + Pict("0002", "RicaricheIcon") + "}");
            string pagina = Suite.PaginaStampata(() => Answering(DialogResult.OK, () =>
            {
                Call(main, "ricaricheButton_Click", null, EventArgs.Empty);
                // Selecting the child loads its top-ups into the window.
                Get<ricaricheSearchInsert>(Aperta(main, typeof(Ricariche_form)), "ricaricheSearchInsert").selectBimboID("10");
                // Lets the selection take effect before the File menu is opened.
                Application.DoEvents();
                Call(main, "fileToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
                Assert.True(Get<ToolStripMenuItem>(main, "stampaToolStripMenuItem").Enabled);
                StampaModello(main, "Riepilogo");
            }));
            // The printed row of the top-up.
            Assert.Contains("Ricarica del", pagina);
        }

        [Fact]
        public void A_child_s_print_is_mailed_to_its_adult_as_a_pdf() { RunAsAdmin(nameof(StampaPerEmail)); }

        public static void StampaPerEmail()
        {
            MainForm main = Avvio();
            Exec("INSERT INTO adulti (ID, cognome, nome, email) VALUES (51, 'Rossi', 'Mario', 'mario.rossi@example.org')");
            // adultoSMS links the child to the adult with the address.
            Exec("INSERT INTO bimbi (ID, cognome, nome, adultoSMS) VALUES (8, 'Rossi', 'Giulia', 51)");
            // The child's template with its surname and name fields.
            ModelloBambino();
            var sink = new SmtpSink.SmtpSink(0, Suite.TempDir());
            sink.Start();
            OpzioniEmail(sink);
            try
            {
                List<string> testi = Answering(DialogResult.OK, () =>
                {
                    Call(main, "bambiniButton_Click", null, EventArgs.Empty);
                    var bambini = (Bambini)Aperta(main, typeof(Bambini));
                    // The first row is selected: the only child.
                    Get<DataGridView>(Get<bambiniSearch>(bambini, "bambiniSearch"), "resultDataGrid").Rows[0].Selected = true;
                    bambini.Activate();
                    // In the print picker only "Scheda bambino" is ticked, and then confirmed for
                    // mailing.
                    Con<StampeSelect>(scelta =>
                    {
                        foreach (ListViewItem item in Get<ListView>(scelta, "listView").Items)
                            item.Checked = item.Text == "Scheda bambino";
                        Call(scelta, "selezionaButton_Click", null, EventArgs.Empty);
                    }, () => Call(main, "inviaStampaTramiteMailToolStripMenuItem_Click", null, EventArgs.Empty));
                    // After the picker, the program opens an e-mail form with the PDF already
                    // attached.
                    var form = (Email_form)Aperta(main, typeof(Email_form));
                    var uc = Get<emailInsert>(form, "emailInsert");
                    Get<TextBox>(uc, "oggettoTBox").Text = "Scheda";
                    Get<TextBox>(uc, "messaggioTBox").Text = "In allegato la scheda di Giulia.";
                    form.inviaEmail();
                });
                Assert.Empty(testi);
                Assert.Single(sink.Messaggi);
                // The only recipient is the adult linked to the child.
                Assert.Equal(new[] { "mario.rossi@example.org" }, sink.Messaggi[0].destinatari.ToArray());
                // The attachment is the child's print, made for him.
                string dati = sink.Messaggi[0].dati;
                // The attachment's body begins after the blank line that follows the first ".pdf"
                // in the message.
                int parte = dati.IndexOf("\r\n\r\n", dati.IndexOf(".pdf")) + 4;
                // Its base64 text runs up to the next MIME boundary; the line breaks are removed
                // before decoding.
                byte[] pdf = Convert.FromBase64String(dati.Substring(parte, dati.IndexOf("--", parte) - parte).Replace("\r\n", ""));
                var reader = new iTextSharp.text.pdf.PdfReader(pdf);
                // The page's content stream is decoded as Windows-1252 so the field values can be
                // searched as text.
                string pagina = System.Text.Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
                reader.Close();
                Assert.Contains("Rossi", pagina);
                Assert.Contains("Giulia", pagina);
            }
            finally { sink.Stop(); }
        }

        // ---------------------------------------------------------------- template export and import

        [Fact]
        public void A_template_exported_to_a_file_is_imported_under_a_new_name() { RunAsAdmin(nameof(EsportaImportaModello)); }

        public static void EsportaImportaModello()
        {
            MainForm main = Avvio();
            // The template that is exported and then imported.
            Modello("Bambini", "Stampa singola", "Scheda bambino", "{\\rtf1 Scheda}");
            string file = Path.Combine(Suite.TempDir(), "Scheda bambino.ias");
            stampList lista = null;
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                Call(main, "persStampeButton_Click", null, EventArgs.Empty);
                var edit = (StampEdit)Aperta(main, typeof(StampEdit));
                lista = Get<stampList>(edit, "stampList");
                // Shows the Bambini / Stampa singola list before anything is selected.
                Call(lista, "selectCategoriaTipo", "Bambini", "Stampa singola");
                // Nothing chosen: the export is refused.
                Call(main, "esportaToolStripMenuItem_Click", null, EventArgs.Empty);
                // Now the template is selected, so the export goes through.
                lista.selectStampItem("Scheda bambino");
                // Activated so that the File menu works on the editor.
                edit.Activate();
                // Con<Form> matches any form; Scegli acts only on the save dialog's own window.
                Con<Form>(dialogo => Scegli(dialogo, Get<FileDialog>(lista, "saveFileDialog"), file),
                    () => Call(main, "esportaToolStripMenuItem_Click", null, EventArgs.Empty));
                // The import reads back the file just exported.
                Con<Form>(dialogo => Scegli(dialogo, Get<FileDialog>(lista, "openFileDialog"), file),
                    () => Call(main, "importaToolStripMenuItem_Click", null, EventArgs.Empty));
            });
            // The first message refuses the export made with nothing selected.
            Assert.Equal(Testo("stampeEspSelecterError"), testi[0]);
            // The name exists, so the import stores it as "Scheda bambino 01" and reports the
            // category and that name.
            Assert.Equal(Testo("stampeImpOk").Replace("***1", "Bambini - Stampa singola").Replace("***2", "Scheda bambino 01"), testi[1]);
            Assert.Equal("{\\rtf1 Scheda}", Scalar("SELECT rtf FROM stampe WHERE nome='Scheda bambino 01'"));
            // Imported into the category already shown, it is listed and selected.
            var scelti = Get<ListView>(lista, "stampListView").SelectedItems;
            // One item is selected in the list: the imported one.
            Assert.Equal(1, scelti.Count);
            Assert.Equal("Scheda bambino 01", scelti[0].Text);
        }

        // ---------------------------------------------------------------- web area

        [Fact]
        public void The_web_area_does_not_open_without_a_web_licence() { RunAsAdmin(nameof(WebSenzaLicenza)); }

        public static void WebSenzaLicenza()
        {
            MainForm main = Avvio();
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                // Pumped so that a window opened by the click would be created and shown.
                Call(main, "webButton_Click", null, EventArgs.Empty);
                Application.DoEvents();
            });
            Assert.Equal(new[] { Testo("webNoLicense") }, testi);
            // A Web window that exists but is hidden is allowed; a visible one is not.
            foreach (Form f in main.MdiChildren)
                Assert.False(f is Web && f.Visible);
        }

        // ---------------------------------------------------------------- print templates and printing

        [Fact]
        public void A_template_is_saved_by_the_editor_and_a_child_printed_to_pdf() { RunAsAdmin(nameof(Modelli)); }

        public static void Modelli()
        {
            MainForm main = Avvio();
            Exec("INSERT INTO bimbi (ID, cognome, nome, dataNascita) VALUES (8, 'Rossi', 'Giulia', '2021-03-05')");
            List<string> testi = Answering(DialogResult.OK, () =>
            {
                // The editor: a new template of the children's category, the surname and name
                // fields dragged in from the element tree; an empty title is refused.
                Call(main, "persStampeButton_Click", null, EventArgs.Empty);
                var edit = (StampEdit)Aperta(main, typeof(StampEdit));
                Call(Get<stampList>(edit, "stampList"), "selectCategoriaTipo", "Bambini", "Stampa singola");
                Call(edit, "newButton_Click", null, EventArgs.Empty);
                var editor = Get<stampEditor>(edit, "stampEditor");
                var testo = Get<RichTextBox>(editor, "RtfBox");
                testo.Text = "Scheda di ";
                foreach (string campo in new[] { "0151", "0150" })
                {
                    // Each field is dropped at the end of the text, with a space after it:
                    // surname, then name.
                    Trascina(editor, "\\Stamp\\BambinoIcon\\Pict\\" + campo + ".iap");
                    testo.AppendText(" ");
                }
                // The first save has no title and is refused with stampeTitoloEmpty.
                Call(edit, "saveButton_Click", null, EventArgs.Empty);
                Get<TextBox>(editor, "titoloTBox").Text = "Scheda bambino";
                // The same template, now with its title.
                Call(edit, "saveButton_Click", null, EventArgs.Empty);
            });
            // Only the empty-title message was shown.
            Assert.Equal(new[] { Testo("stampeTitoloEmpty") }, testi);
            string rtf = Scalar("SELECT rtf FROM stampe WHERE nome='Scheda bambino'").ToString();
            Assert.Contains("Scheda di ", rtf);
            // The stored RTF has each field's picture as the element tree inserts it.
            Assert.Contains(Pict("0151"), rtf);
            Assert.Contains(Pict("0150"), rtf);

            // File -> Stampa on the children's registry: the chosen template becomes a PDF.
            string pagina = Suite.PaginaStampata(() => Answering(DialogResult.OK, () =>
            {
                Call(main, "bambiniButton_Click", null, EventArgs.Empty);
                var bambini = (Bambini)Aperta(main, typeof(Bambini));
                Get<DataGridView>(Get<bambiniSearch>(bambini, "bambiniSearch"), "resultDataGrid").Rows[0].Selected = true;
                bambini.Activate();
                StampaModello(main, "Scheda bambino");
            }));
            Assert.Contains("Rossi", pagina);
            Assert.Contains("Giulia", pagina);
        }

        [Fact]
        public void A_children_list_template_prints_the_children_its_options_choose() { RunAsAdmin(nameof(ElencoBambini)); }

        public static void ElencoBambini()
        {
            MainForm main = Avvio();
            Exec("INSERT INTO bimbi (ID, cognome, nome, dataNascita) VALUES (8, 'Rossi', 'Giulia', '2021-03-05'), (9, 'Bianchi', 'Luca', '2022-01-10')");
            // The messages of this setup are answered but not checked.
            Answering(DialogResult.OK, () =>
            {
                // A list of the Bambini/Elenco kind with the list field; its options keep the
                // children born in 2021 and drop the active-contract filter.
                Call(main, "persStampeButton_Click", null, EventArgs.Empty);
                var edit = (StampEdit)Aperta(main, typeof(StampEdit));
                Call(Get<stampList>(edit, "stampList"), "selectCategoriaTipo", "Bambini", "Elenco");
                Call(edit, "newButton_Click", null, EventArgs.Empty);
                var editor = Get<stampEditor>(edit, "stampEditor");
                Get<RichTextBox>(editor, "RtfBox").Text = "Iscritti ";
                Trascina(editor, "\\Stamp\\ElencoBambiniIcon\\Pict\\0001.iap");
                var opzioni = Get<opzElencoBambini>(editor, "opzElencoBambini");
                // Unchecked, the list also takes children without an active contract, as neither
                // inserted child has one.
                Get<CheckBox>(opzioni, "contrattoAttCBox").Checked = false;
                Get<CheckBox>(opzioni, "dataNascitaCBox").Checked = true;
                Get<RadioButton>(opzioni, "annoRButton").Checked = true;
                // The year filter: only children born in 2021 are kept.
                Get<TextBox>(opzioni, "annoTBox").Text = "2021";
                Get<TextBox>(editor, "titoloTBox").Text = "Nati 2021";
                Call(edit, "saveButton_Click", null, EventArgs.Empty);
            });

            // File -> Stampa elenchi bambini.
            string pagina = Suite.PaginaStampata(() => Answering(DialogResult.OK, () => Con<StampeSelect>(scelta =>
            {
                foreach (ListViewItem item in Get<ListView>(scelta, "listView").Items)
                    item.Checked = item.Text == "Nati 2021";
                Call(scelta, "stampButton_Click", null, EventArgs.Empty);
            }, () => Call(main, "stampaElechiBambiniToolStripMenuItem_Click", null, EventArgs.Empty))));
            // Rossi was born in 2021 and is printed.
            Assert.Contains("Rossi", pagina);
            // Bianchi was born in 2022 and is filtered out.
            Assert.DoesNotContain("Bianchi", pagina);
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>A field dragged from the element tree and dropped at the end of the editor's text.</summary>
        static void Trascina(stampEditor editor, string pict)
        {
            // The editor's text box, into which the field is dropped.
            var testo = Get<RichTextBox>(editor, "RtfBox");
            // Puts the caret at the end, where the drop inserts the field.
            testo.Select(testo.TextLength, 0);
            // The dragged element carries the path of the field's .iap file.
            var dato = new DataObject(new DragElement(pict));
            // The drop handler gets the text box as sender, with the Move effect allowed.
            Call(editor, "RtfBox_DragDrop", testo, new DragEventArgs(dato, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
        }


        /// <summary>
        /// The program's start as far as these screens need it: the trial registered by
        /// LicenseRegMode, the main window on the test schema, its modules read from the licence
        /// (MainForm.attivazioneModuli) and its sites and companies set. The tables the tests
        /// fill are emptied.
        /// </summary>
        static MainForm Avvio()
        {
            // Also writes the test schema into the options file.
            InfoNidoDB db = Open();
            // Emptied on every start, so each body inserts its rows under fixed IDs.
            foreach (string t in new[] { "licenze", "bimbi", "adulti", "parentele", "sezioni", "bimbiSezioni", "eduSez", "pagamenti", "intestatari",
                "presenzeBimbi", "presenzeDipendenti", "fogliPresenzeDipendenti", "bimbiServizi", "menu", "calMenu", "sms", "sediSMS", "stampe", "sediStampe", "contratti" })
                Exec("DELETE FROM " + t);
            // Copied beside the test host's executable each time, overwriting an older copy.
            File.Copy(Path.Combine(Suite.Bin, "SolreLor.exe"), Path.Combine(Application.StartupPath, "SolreLor.exe"), true);
            // Mono keeps its registry under this path, so the trial's registration goes into the
            // temporary folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Suite.TempDir());
            var reg = new LicenseRegMode();
            reg.setDatabase(db);
            reg.Show();
            // The demo button registers the trial; its messages are answered OK.
            Answering(DialogResult.OK, () => Call(reg, "demoButton_Click", null, EventArgs.Empty));
            // Result.regOk reports whether the trial registration succeeded.
            Assert.True(reg.Result.regOk);
            reg.Dispose();
            // The main window is built after the registration, so that it reads the licence just
            // written.
            var main = new MainForm();
            main.setDatabase(db);
            // Reads the modules from the licence; the three asserted below are the ones these
            // screens need.
            Call(main, "attivazioneModuli");
            Assert.True(MainForm.moduliAttivi.presenze && MainForm.moduliAttivi.gestEconomica && MainForm.moduliAttivi.contrattualistica);
            // Shown without its start routine (sync service, splash, login, updates).
            main.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "MainForm_Shown");
            // Shown after the Shown handler is removed; the removal works because the delegate
            // built has the same target and method.
            main.Show();
            // Sets the sites and companies that the screens filter on.
            Call(main, "impostaSediERagioniSociali");
            // Lets the window finish its layout before the body uses it.
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Sorts the given list in place and returns it as an array.
        /// </summary>
        static string[] Ordinati(List<string> l)
        {
            // Ordinal, so the order does not depend on the culture.
            l.Sort(StringComparer.Ordinal);
            return l.ToArray();
        }

        /// <summary>The MDI child of the given type that MainForm opened.</summary>
        static Form Aperta(MainForm main, Type tipo)
        {
            // Pumps first so that a child window just opened is already among the MDI children.
            Application.DoEvents();
            // Matches the exact type; a subclass would not match.
            foreach (Form f in main.MdiChildren)
                if (f.GetType() == tipo) return f;
            // Fails with the name of the window that did not open.
            throw new InvalidOperationException(tipo.Name + " non aperta");
        }

        /// <summary>What a select dialog hands back when the user picks the given records.</summary>
        static SelectEventArgs Scelta(params string[] ids)
        {
            // The form the args name as their source.
            var finestra = new Form();
            var e = new SelectEventArgs(finestra);
            // A single pick fills both id and ids; several fill only ids.
            if (ids.Length == 1) e.id = ids[0];
            e.ids = ids;
            return e;
        }

        /// <summary>The e-mail options (Opzioni) pointing at the SMTP stand-in.</summary>
        static void OpzioniEmail(SmtpSink.SmtpSink sink)
        {
            // Address, sender name, server and port, no SSL, empty user and password.
            foreach (var o in new[] { new[] { "mail", "segreteria@example.org" }, new[] { "nome", "Nido Girasole" }, new[] { "smtpAddr", "127.0.0.1" },
                new[] { "smtpPort", sink.Port.ToString() }, new[] { "smtpSsl", "0" }, new[] { "smtpUser", "" }, new[] { "smtpPass", "" } })
                OpzioniUtils.setValue("email", o[0], o[1]);
        }

        /// <summary>A child's template with its surname and name fields, stored as the editor saves it.</summary>
        static void ModelloBambino()
        {
            Modello("Bambini", "Stampa singola", "Scheda bambino",
                "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fswiss Arial;}}\\pard\\f0\\fs22 Bambino: " + Pict("0151") + " " + Pict("0150") + "\\par}");
        }

        /// <summary>A template of the school (Nido) with its RTF, stored as the editor saves it.</summary>
        static void Modello(string categoria, string tipo, string nome, string rtf)
        {
            // Writes straight to the test schema, without the program's database class.
            using (var conn = new MySqlConnection("server=127.0.0.1;port=41110;user id=infoasilo;password=infoasilo;database=" + Schema))
            {
                conn.Open();
                // Parameters keep the RTF's backslashes and braces as they are.
                var cmd = new MySqlCommand("INSERT INTO stampe (categoria, tipo, nome, asilo, rtf, attributi) VALUES (?categoria, ?tipo, ?nome, 'Nido', ?rtf, '')", conn);
                cmd.Parameters.AddWithValue("?categoria", categoria);
                cmd.Parameters.AddWithValue("?tipo", tipo);
                cmd.Parameters.AddWithValue("?nome", nome);
                cmd.Parameters.AddWithValue("?rtf", rtf);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A field's picture as the element tree inserts it (a .iap shipped in bin/Stamp, the child's by default).</summary>
        static string Pict(string codice, string cartella = "BambinoIcon")
        {
            // The field's text as stored in bin/Stamp/<folder>/Pict/<code>.iap.
            return File.ReadAllText(Path.Combine(Suite.Bin, "Stamp", cartella, "Pict", codice + ".iap"));
        }

        /// <summary>Connects as the program does, with the options file pointing at the test schema.</summary>
        static InfoNidoDB Open()
        {
            // The options file gets the same host, user, password and schema that the connection
            // below uses.
            OpzioniUtils.setValue("database", "host", "127.0.0.1");
            OpzioniUtils.setValue("database", "user", "infoasilo");
            OpzioniUtils.setValue("database", "pass", "infoasilo");
            OpzioniUtils.setValue("database", "schema", Schema);
            var db = new InfoNidoDB();
            // Connect returns false when the connection fails.
            Assert.True(db.Connect("127.0.0.1", "infoasilo", "infoasilo", Schema));
            return db;
        }

        /// <summary>
        /// Both helpers run their SQL on this test schema.
        /// </summary>
        static void Exec(string sql) { Suite.Exec(Schema, sql); }

        static object Scalar(string sql) { return Suite.Scalar(Schema, sql); }

        /// <summary>A message of the program's resources.</summary>
        static string Testo(string key)
        {
            // Each text is read from the admin assembly's resources, in the current UI culture.
            return new System.Resources.ResourceManager("InfoNido_Admin.Properties.Resources", typeof(MainForm).Assembly).GetString(key);
        }

        /// <summary>
        /// The e-mail screen's own resource set.
        /// </summary>
        static string TestoEmail(string key)
        {
            return new System.Resources.ResourceManager("InfoNido_Admin.Email.ResourceEmail", typeof(MainForm).Assembly).GetString(key);
        }

        /// <summary>
        /// The SMS screen's own resource set.
        /// </summary>
        static string TestoSms(string key)
        {
            return new System.Resources.ResourceManager("InfoNido_Admin.SMS.ResourceSMS", typeof(MainForm).Assembly).GetString(key);
        }

        /// <summary>Lets the window work (replies of other threads) until the condition holds.</summary>
        static void Attendi(Func<bool> condizione)
        {
            // At most 20 seconds, counted from the call.
            DateTime limite = DateTime.Now.AddSeconds(20);
            while (!condizione())
            {
                // Fails with a message once the limit has passed.
                Assert.True(DateTime.Now < limite, "condizione non raggiunta");
                // Pumping lets the replies of other threads be handled on this thread.
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Walks up the base types, because GetField does not return a base class's private fields.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            // Stops at the first type in the chain that declares the name.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// DeclaredOnly looks only at the methods that each type itself declares, from the most
        /// derived type up.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                // The handler's exceptions come back wrapped in TargetInvocationException.
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>Runs an action answering each message box it opens; returns their texts.</summary>
        static List<string> Answering(DialogResult answer, Action action)
        {
            // The same answer for every message box.
            return Answering(t => answer, action);
        }

        /// <summary>As above, the answer chosen from the message's text.</summary>
        static List<string> Answering(Func<string, DialogResult> answer, Action action)
        {
            // The message texts in the order they were closed.
            var texts = new List<string>();
            // The Windows Forms timer ticks on this thread, inside the message loops of modal
            // boxes, DoEvents and Attendi.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Copied because closing a form changes Application.OpenForms during the loop.
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    // A form counts as a message box when its type name contains "MessageBox" and
                    // it is visible.
                    if (!f.GetType().Name.Contains("MessageBox") || !f.Visible) continue;
                    // The longest string field of the form is taken as the message, as the title
                    // may be shorter.
                    string best = f.Text;
                    foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                        if (fi.FieldType == typeof(string) && fi.GetValue(f) is string s && s.Length > best.Length) best = s;
                    texts.Add(best);
                    // The answer may depend on the text; DialogResult is set before Close so the
                    // caller gets it.
                    f.DialogResult = answer(best);
                    f.Close();
                }
            };
            timer.Start();
            // The timer is stopped and disposed even when the action fails.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>Runs an action; each window of type T that it opens (modal) is handed to azione.</summary>
        /// <summary>File -> Stampa on the active window: the template of that name is ticked and printed.</summary>
        static void StampaModello(MainForm main, string nome)
        {
            // Ticks only the template of that name in the print picker and prints it.
            Con<StampeSelect>(scelta =>
            {
                foreach (ListViewItem item in Get<ListView>(scelta, "listView").Items)
                    item.Checked = item.Text == nome;
                Call(scelta, "stampButton_Click", null, EventArgs.Empty);
            }, () => Call(main, "stampaToolStripMenuItem_Click", null, EventArgs.Empty));
        }

        /// <summary>
        /// The action's modal windows of type T are handed to azione as the timer finds them.
        /// </summary>
        static void Con<T>(Action<T> azione, Action action) where T : Form
        {
            // The windows already handed over, so none is handled twice.
            var fatti = new List<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Copied for the same reason as in Answering.
                foreach (Form f in new List<Form>(OpenForms()))
                    if (f is T && f.Visible && !fatti.Contains(f))
                    {
                        fatti.Add(f);
                        azione((T)f);
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            // At least one window of type T has to have opened, otherwise the test fails with its
            // name.
            Assert.True(fatti.Count > 0, typeof(T).Name + " non aperta");
        }

        /// <summary>Types a path in Mono's open/save dialog and confirms it, as the user does.</summary>
        static void Scegli(Form finestra, FileDialog dialogo, string percorso)
        {
            // Con<Form> hands over every window, so only the dialog's own form is used.
            if (finestra != Get<Form>(dialogo, "form")) return;                          // another window
            // Types the path into the dialog's file name box and confirms with its open/save
            // button.
            Get<ComboBox>(dialogo, "fileNameComboBox").Text = percorso;
            Get<Button>(dialogo, "openSaveButton").PerformClick();
        }

        /// <summary>
        /// Gives Application.OpenForms as an IEnumerable&lt;Form&gt; that can be copied into a
        /// List.
        /// </summary>
        static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>
        /// Runs a body in an AppDomain whose entry assembly is titled "InfoNido Admin" with the
        /// program's product (SoftwareUtils, CodLicenzeUtils and OpzioniUtils read them).
        /// </summary>
        static void RunAsAdmin(string body)
        {
            // Reading Loaded loads the schema in this domain before the first body runs.
            Assert.True(Loaded);
            string dir = Suite.TempDir();
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("entry") { Version = new Version(1, 6, 2, 0) }, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "InfoNido Admin" }));
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyProductAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "NA1" }));
            // A public Entry type whose static Main(string[]) returns an int.
            TypeBuilder tb = ab.DefineDynamicModule("entry", "entry.exe").DefineType("Entry", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            // Main passes its arguments on to Enter and returns Enter's result.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(AdminToolsTests).GetMethod(nameof(Enter)));
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            // Makes Main the executable's entry point before it is saved.
            ab.SetEntryPoint(main);
            ab.Save("entry.exe");
            // The print engine reads its field files from Stamp beside the program, the template
            // editor beside Application.StartupPath (the test host's folder).
            Process.Start("ln", "-s \"" + Path.Combine(Suite.Bin, "Stamp") + "\" \"" + Path.Combine(dir, "Stamp") + "\"").WaitForExit();
            // -sfn replaces a link left there by an earlier run.
            Process.Start("ln", "-sfn \"" + Path.Combine(Suite.Bin, "Stamp") + "\" \"" + Path.Combine(Application.StartupPath, "Stamp") + "\"").WaitForExit();
            // Same base folder as the host, so the test's assemblies load in the new domain.
            AppDomain domain = AppDomain.CreateDomain(body, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            // Makes the new domain skip the schema load.
            domain.SetData("figlio", "1");
            try
            {
                // The only argument is the name of the body to run.
                domain.ExecuteAssembly(Path.Combine(dir, "entry.exe"), new[] { body });
                // "OK" on success; otherwise the exception text, which then shows in the failed
                // assert.
                Assert.Equal("OK", domain.GetData("esito"));
            }
            finally { AppDomain.Unload(domain); }
        }

        /// <summary>
        /// Public, so that the emitted Main can call it.
        /// </summary>
        public static int Enter(string[] args)
        {
            string esito = "OK";
            // Looks the body up by name: it must be public and static.
            try { typeof(AdminToolsTests).GetMethod(args[0]).Invoke(null, null); }
            catch (TargetInvocationException e) { esito = e.InnerException.ToString(); }
            // Disposes every open form; a message box that appears meanwhile is answered No.
            Answering(DialogResult.No, () => { foreach (Form f in new List<Form>(OpenForms())) f.Dispose(); });
            // The parent reads this through domain.GetData after ExecuteAssembly returns.
            AppDomain.CurrentDomain.SetData("esito", esito);
            return 0;
        }
    }
}
