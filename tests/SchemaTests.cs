/*
 * Checks the seeded database against the code that uses it. The first test builds a throwaway
 * entry assembly for each program whose executable was built, with that program's title and
 * version. It runs Connetti in a fresh AppDomain under that assembly and reads the outcome back
 * from the domain data slot "esito". The other tests share a second schema, opened through Apri.
 * They replay the screens' own insert, select and saveResult statements on the tables for
 * children, adults, contracts, payments and fiscal documents, and check values read back, partly
 * through the library's utility methods. Emetti sets up the service, adult and payment that the
 * payment and fiscal document tests read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Data;
using InfoNido;
using MySql.Data.MySqlClient;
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
            // A zero result from LoadSchema is required before any program is tried; if no
            // executable exists, the test ends after the load.
            Assert.Equal(0, Suite.LoadSchema(Schema));
            foreach (string title in new[] { "InfoNido Admin", "InfoNido Edu", "InfoNido View", "InfoAsilo Sync" })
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
        internal static string RunAs(string title, Version version, MethodInfo body = null, string arg = null, string product = null)
        {
            string dir = Suite.TempDir();
            // The dynamic assembly is only saved to a fresh temp folder, never run in this domain;
            // it is executed later from the file.
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("entry") { Version = version }, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { title }));
            // The product attribute is added only when a caller passes one; the connection test
            // leaves it absent.
            if (product != null)
                ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyProductAttribute).GetConstructor(new[] { typeof(string) }), new object[] { product }));
            TypeBuilder tb = ab.DefineDynamicModule("entry", "entry.exe").DefineType("Entry", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            // Main only forwards its argument: ldarg.0 pushes the string[] and the call's int
            // result is returned. The body must therefore be static, take one string[] and return
            // int.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, body ?? typeof(SchemaTests).GetMethod(nameof(Connetti)));
            il.Emit(OpCodes.Ret);
            // The type is created before the entry point is set and the file saved, and Save uses
            // the file name given to DefineDynamicModule.
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("entry.exe");
            // ApplicationBase is the test host's folder, so the new domain resolves InfoNido and
            // this test assembly from there while entry.exe loads from the temp folder.
            AppDomain domain = AppDomain.CreateDomain(title, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // The argument defaults to this class's schema name, which Connetti uses as the
                // main database name.
                domain.ExecuteAssembly(Path.Combine(dir, "entry.exe"), new[] { arg ?? Schema });
                // If the body never sets "esito", the result is the title followed by ": " and
                // nothing else.
                return title + ": " + domain.GetData("esito");
            }
            // A domain that has run WinForms stays loaded: Mono crashes unloading it.
            finally { if (body == null) AppDomain.Unload(domain); }
        }

        // ---- A save and a read of one record of each main table, as the screens do them ----

        static readonly string SchemaDati = Suite.Schema("infoasilo_schemadati");
        /// <summary>
        /// Set after the first successful load, so later tests reuse SchemaDati without loading it
        /// again.
        /// </summary>
        static bool caricato;

        /// <summary>The schema loaded once by .ci/db-load; the raw connection the screens' queries run on.</summary>
        static InfoNidoDB Apri()
        {
            if (!caricato)
            {
                Assert.Equal(0, Suite.LoadSchema(SchemaDati));
                caricato = true;
            }
            var db = new InfoNidoDB();
            // Opens with ConnectIgnoreCloseVersion rather than Connect, and a failed connection
            // fails the calling test right here.
            Assert.True(db.ConnectIgnoreCloseVersion("127.0.0.1", "infoasilo", "infoasilo", SchemaDati));
            return db;
        }

        static MySqlCommand Comando(string sql, params object[] nomiValori)
        {
            var cmd = new MySqlCommand(sql);
            // Arguments alternate name and value, so i steps by 2; e.g. ("?id", 5) adds one
            // parameter ?id with value 5.
            for (int i = 0; i < nomiValori.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nomiValori[i], nomiValori[i + 1]);
            return cmd;
        }

        [Fact]
        public void A_child_saved_by_the_enrolment_wizard_reads_back_and_its_edit_saves_through_saveResult()
        {
            InfoNidoDB db = Apri();
            // WizardIscrizioneBimboBimbo's positional INSERT.
            MySqlCommand ins = Comando("INSERT INTO bimbi VALUES(NULL, ?cognome, ?nome, ?sesso, ?cittadinanza, ?dataNascita, ?cittaNascita, ?provNascita, ?codFiscale, ?indirizzo, ?cap, ?citta, ?prov, '', '', '', '', '', '', 'Non specificato', NULL, '', '', '', ?foto, '0', null)",
                "?cognome", "Rossi", "?nome", "Anna", "?sesso", "Femminile", "?cittadinanza", "Italiana", "?dataNascita", new DateTime(2023, 4, 5),
                "?cittaNascita", "Torino", "?provNascita", "TO", "?codFiscale", "RSSNNA23D45L219X", "?indirizzo", "Via Po 1", "?cap", "10100",
                "?citta", "Torino", "?prov", "TO", "?foto", new byte[] { 1, 2, 3 });
            Assert.True(db.insert(ins));
            string id = ins.LastInsertedId.ToString();
            // Bambini's edit state: SELECT * and saveResult on the same result.
            InfoNidoResult scheda = db.getResult(Comando("SELECT * FROM bimbi WHERE ID=@id", "@id", id));
            // consensoFoto was inserted as '0', so reading '1' back below shows that saveResult
            // wrote the edited row to the database.
            scheda.dataTable.Rows[0]["consensoFoto"] = "1";
            scheda.dataTable.Rows[0]["cognome"] = "Bianchi";
            Assert.Equal(InfoNidoDB.SaveResultStatus.OK, db.saveResult(scheda));
            // The name is read back as surname then first name, so it shows the edited surname.
            Assert.Equal("Bianchi Anna", BambiniUtils.getNomeBimbo(id, db));
            DataRow riletta = db.getResult(Comando("SELECT * FROM bimbi WHERE ID=@id", "@id", id)).dataTable.Rows[0];
            Assert.Equal("1", riletta["consensoFoto"].ToString());
            // The date of birth must come through insert and update unchanged.
            Assert.Equal(new DateTime(2023, 4, 5), (DateTime)riletta["dataNascita"]);
            db.Disconnect();
        }

        [Fact]
        public void An_adult_saved_by_the_enrolment_wizard_reads_back_as_an_accompanying_adult()
        {
            InfoNidoDB db = Apri();
            // WizardIscrizioneBimboAdulto's positional INSERT (33 columns).
            MySqlCommand ins = Comando("INSERT INTO adulti VALUES("
                + "NULL, 'Accompagnatore', 'ND',"
                + " ?cognome, ?nome, ?sesso, ?cittadinanza, ?dataNascita, ?cittaNascita, ?provNascita, ?codFiscale,"
                + " 'Nessuno', '', ?indirizzo, ?cap, ?citta, ?prov, ?telCasa, ?telLavoro, ?cellulare, ?email,"
                + " '', '', 'Altro', '', '', '', NULL, '', ?foto, '0', ?username, ?password)",
                "?cognome", "Verdi", "?nome", "Paola", "?sesso", "Femminile", "?cittadinanza", "Italiana", "?dataNascita", new DateTime(1990, 1, 2),
                "?cittaNascita", "Torino", "?provNascita", "TO", "?codFiscale", "VRDPLA90A42L219X", "?indirizzo", "Via Po 1", "?cap", "10100",
                "?citta", "Torino", "?prov", "TO", "?telCasa", "011", "?telLavoro", "", "?cellulare", "333", "?email", "paola@example.org",
                "?foto", new byte[] { 1 }, "?username", "pverdi", "?password", "segreta");
            Assert.True(db.insert(ins));
            string id = ins.LastInsertedId.ToString();
            Assert.Equal("Verdi Paola", AdultiUtils.getNomeAdulto(id, db));
            // The type was stored as "Accompagnatore" and is read back lowercased.
            Assert.Equal("accompagnatore", AdultiUtils.getTipoAdulto(id, db));
            Assert.Equal("paola@example.org", db.getResult(Comando("SELECT * FROM adulti WHERE ID=?id", "?id", id)).dataTable.Rows[0]["email"]);
            db.Disconnect();
        }

        [Fact]
        public void A_contract_saved_by_its_screen_reads_back_and_its_edit_saves_through_saveResult()
        {
            InfoNidoDB db = Apri();
            // contrattiInsert.newInsert's positional INSERT (18 columns).
            MySqlCommand ins = Comando("INSERT INTO contratti VALUES(null, ?asilo, ?ragSocialeID, ?moduloID, ?bimboID, ?sottoscrittoreID, ?dataSottoscrizione, ?dataInizio, ?dataFine, ?dfAdulto1, ?perc1, ?metodoPag1, ?contoID1, ?dfAdulto2, ?perc2, ?metodoPag2, ?contoID2, ?cauzione)",
                "?asilo", "Nido", "?ragSocialeID", "1", "?moduloID", null, "?bimboID", "1", "?sottoscrittoreID", "1",
                "?dataSottoscrizione", new DateTime(2024, 8, 1), "?dataInizio", new DateTime(2024, 9, 1), "?dataFine", new DateTime(2025, 7, 31),
                "?dfAdulto1", "1", "?perc1", 60m, "?metodoPag1", "CONT", "?contoID1", null,
                "?dfAdulto2", "2", "?perc2", 40m, "?metodoPag2", "RID", "?contoID2", null, "?cauzione", 150.50m);
            Assert.True(db.insert(ins));
            // Cast to int so the contrattoID parameter below is bound as an integer.
            int id = (int)ins.LastInsertedId;
            // contrattiInsert's edit: SELECT * FROM contratti, boxDataBind's parse, saveResult.
            InfoNidoResult result = db.getResult(Comando("SELECT * FROM contratti WHERE ID=?contrattoID", "?contrattoID", id));
            // perc2 goes through its string form and decimal.Parse, the way the screen's binding
            // reads it, and must come back as 40.
            Assert.Equal(40m, decimal.Parse(result.dataTable.Rows[0]["perc2"].ToString()));
            result.dataTable.Rows[0]["dataFine"] = new DateTime(2025, 6, 30);
            result.dataTable.Rows[0]["metodoPag2"] = "CONT";
            // EndEdit closes the row's pending edit before saveResult writes it.
            result.dataTable.Rows[0].EndEdit();
            Assert.Equal(InfoNidoDB.SaveResultStatus.OK, db.saveResult(result));
            DataRow riletta = db.getResult(Comando("SELECT * FROM contratti WHERE ID=?contrattoID", "?contrattoID", id)).dataTable.Rows[0];
            Assert.Equal(new DateTime(2025, 6, 30), (DateTime)riletta["dataFine"]);
            Assert.Equal("CONT", riletta["metodoPag2"]);
            // The deposit of 150.50 must come back exactly, so the column keeps both decimals.
            Assert.Equal(150.50m, (decimal)riletta["cauzione"]);
            db.Disconnect();
        }

        /// <summary>A payment of a service as RicaricheInsert emits it through PagamentiUtils.</summary>
        static string Emetti(InfoNidoDB db, decimal prezzo)
        {
            // Inserts a service with the given price and VAT 22 and an adult with only type, names
            // and email. It then emits one payment that charges the whole amount (100%, CONT) to
            // that adult, with no child or contract, and returns the new payment id.
            MySqlCommand serv = Comando("INSERT INTO servizi (asilo, nome, prezzoBase, um, iva) VALUES (?asilo, ?nome, ?prezzo, ?um, ?iva)",
                "?asilo", "Nido", "?nome", "Mensa", "?prezzo", prezzo, "?um", "Pasto", "?iva", 22);
            Assert.True(db.insert(serv));
            MySqlCommand adulto = Comando("INSERT INTO adulti (tipo, cognome, nome, email) VALUES ('Accompagnatore', ?cognome, ?nome, ?email)",
                "?cognome", "Neri", "?nome", "Carla", "?email", "carla@example.org");
            Assert.True(db.insert(adulto));
            var dati = new PagamentiUtils.DatiPagamenti
            {
                ragSocialeID = "1", asilo = "Nido", bimboID = null, contrattoID = null,
                dfAdulto1 = adulto.LastInsertedId.ToString(), a1Perc = 100, a1MetodoPag = "CONT",
                modServ = PagamentiUtils.TipoPagamento.Servizio, servizioID = serv.LastInsertedId.ToString(),
                tipo = "PR", prezzo = prezzo, modalita = "Anticipata",
            };
            // The same day is passed as both of the first two dates.
            DateTime giorno = new DateTime(2024, 10, 1);
            string id = PagamentiUtils.emettiPagamento_ReturnID(dati, giorno, giorno, false, DateTime.MinValue, PagamentiUtils.getDTAnteprima(), true, db);
            // A null id means the emission failed, which fails the calling test here.
            Assert.NotNull(id);
            return id;
        }

        [Fact]
        public void A_payment_emitted_by_PagamentiUtils_reads_back_with_its_holder_through_getContentPag()
        {
            InfoNidoDB db = Apri();
            string id = Emetti(db, 50m);
            rowPagContent pag;
            Assert.True(PagamentiUtils.getContentPag(id, out pag, db));
            DataRow p = pag.getRowPagamento();
            Assert.Equal(50m, (decimal)p["prezzo"]);
            Assert.Equal("22", p["iva"].ToString());
            Assert.Equal("Neri", pag.rowA1_M["adulto1Cognome"]);
            // The total with VAT is the price plus 22%: 50 × 1.22 = 61.
            Assert.Equal(61m, (decimal)pag.rowA1_M["prezzoTotaleIvato"]);
            // A freshly emitted payment reads as unpaid, '0'.
            Assert.Equal("0", pag.rowA1_M["pagato"].ToString());
            db.Disconnect();
        }

        [Fact]
        public void A_fiscal_document_saved_by_its_screen_reads_back_through_selectDocFiscali_and_numbers_the_next()
        {
            InfoNidoDB db = Apri();
            // A price of 80 makes this payment distinct from the one in the payment test, though
            // both share the same schema.
            string pagamento = Emetti(db, 80m);
            // docFiscaliInsert.saveModify_ErrorString's upsert, then the voce linked to it.
            MySqlCommand ins = Comando("INSERT INTO docFiscali " +
                                        "(ID, tipo, data, dataScadenza, dataInizio, dataFine, numero, asilo, " +
                                            "annotazioni, testoLibero, noteInterne) " +
                                        "VALUES " +
                                        "(?ID, ?tipo, ?data, ?dataScadenza, ?dataInizio, ?dataFine, ?numero, " +
                                            "?asilo, ?annotazioni, ?testoLibero, ?noteInterne) " +
                                        "ON DUPLICATE KEY UPDATE " +
                                            "ID=VALUES(ID), tipo=VALUES(tipo), data=VALUES(data), " +
                                            "dataScadenza=VALUES(dataScadenza), dataInizio=VALUES(dataInizio), dataFine=VALUES(dataFine), " +
                                            "numero=VALUES(numero), asilo=VALUES(asilo), " +
                                            "annotazioni=VALUES(annotazioni), testoLibero=VALUES(testoLibero), noteInterne=VALUES(noteInterne)",
                "?ID", null, "?tipo", "R", "?data", new DateTime(2024, 10, 31), "?dataScadenza", null,
                "?dataInizio", new DateTime(2024, 10, 1), "?dataFine", new DateTime(2024, 10, 31), "?numero", 41m, "?asilo", "Nido",
                "?annotazioni", "", "?testoLibero", "", "?noteInterne", "nota");
            Assert.True(db.insert(ins));
            string doc = ins.LastInsertedId.ToString();
            // Linking the payment's intestatari row to the new document is what lets the list
            // query find the holder's surname.
            Assert.True(db.update(Comando("UPDATE intestatari SET docID=?docID WHERE pagamentoID=?pagamentoID", "?docID", doc, "?pagamentoID", pagamento)));
            // docFiscaliSearch's list query.
            DataTable elenco = db.getResult(Comando(DocFiscaliUtils.selectDocFiscali + "WHERE f.ID=?docID GROUP BY f.ID", "?docID", doc)).dataTable;
            Assert.Equal(1, elenco.Rows.Count);
            Assert.Equal(41, Convert.ToInt32(elenco.Rows[0]["numero"]));
            Assert.Equal("Neri", elenco.Rows[0]["adulto1Cognome"]);
            // With receipt number 41 already stored, the next receipt number expected for a later
            // date is 42.
            Assert.Equal(42, DocFiscaliUtils.getNumNuovoDocFiscale(DocFiscale.Ricevuta, new DateTime(2024, 11, 30), "1", null, db));
            db.Disconnect();
        }

        /// <summary>
        /// Runs inside the domain RunAs creates, so Connect sees the emitted entry assembly. It
        /// tries three databases: the main one named by args[0], its "_tampone" copy opened as
        /// TAMPONE, and infoasilo_update. For each failure it appends a label and
        /// LastConnectResultStatus. The method must be public, because RunAs finds it with
        /// GetMethod(name), which returns only public methods.
        /// </summary>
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
                // Fails when no window comes back or the version lies outside
                // window[0]..window[1], both ends included; e.g. a window from 1.2 to 1.5 accepts
                // 1.2 and 1.5 but not 1.6.
                if (window == null || new Version(window[0]) > db.DatabaseVersion || new Version(window[1]) < db.DatabaseVersion)
                    esito += " dbVer fuori dalla finestra Database";
                db.Disconnect();
            }
            var buffer = new InfoNidoDB();
            if (!buffer.Connect("127.0.0.1", "infoasilo", "infoasilo", args[0] + "_tampone", InfoNidoDB.DatabaseType.TAMPONE))
                esito += " tampone " + buffer.LastConnectResultStatus;
            // Unlike the main connection, the buffer and update connections are disconnected
            // whether or not Connect succeeded.
            buffer.Disconnect();
            var update = new InfoNidoDB();
            if (!update.Connect("127.0.0.1", "infoasilo", "infoasilo", "infoasilo_update"))
                esito += " infoasilo_update " + update.LastConnectResultStatus;
            update.Disconnect();
            // The outcome goes into this domain's data, where RunAs reads it after
            // ExecuteAssembly; the returned 0 is not checked.
            AppDomain.CurrentDomain.SetData("esito", esito.Length == 0 ? "OK" : esito.Trim());
            return 0;
        }
    }
}
