/*
 * Runs each print case as a separate Mono program and checks the text of the PDF it produces.
 * Esegui loads the schema once per test process. It then emits a small executable into the test
 * output folder whose Main calls one public static Stampa* method, runs it with the schema and a
 * result-file path, and splits that file into pages. Each Stampa* method connects and inserts its
 * rows through Inserisci. It then builds an RTF template from text runs and placeholder pictures,
 * or reads the seed's template, renders it with ParserRtf, and hands the PDF to Esito. Esito
 * writes the drawn strings of every page, separated by form feeds.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using InfoAsiloStamp;
using InfoNido;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// Printing (008): an RTF template with placeholder pictures turned into a PDF by ParserRtf, as
    /// StampeSelect prints it, on the project's schema loaded by .ci/db-load.
    /// </summary>
    public class StampTests
    {
        /// <summary>
        /// The per-checkout schema name; Esegui passes it to the child program as args[0], so
        /// Connetti opens the same schema LoadSchema filled.
        /// </summary>
        static readonly string Schema = Suite.Schema("infoasilo_stamp");
        /// <summary>
        /// caricamento guards caricato, so LoadSchema runs at most once per test process even if
        /// two facts reach Esegui together.
        /// </summary>
        static readonly object caricamento = new object();
        static bool caricato;

        [Fact]
        public void Il_modello_di_un_bambino_diventa_un_pdf_con_i_suoi_dati()
        {
            string[] pagine = Esegui(nameof(StampaBambino));
            Assert.Single(pagine);
            Assert.Contains("Bambino: Rossi Giulia", pagine[0]);
            // Bambino stores 2021-03-05 as the birth date, and the 0166 placeholder is expected to
            // print it as the short date of this process's culture.
            Assert.Contains("nata il " + new DateTime(2021, 3, 5).ToShortDateString(), pagine[0]);
            Assert.Contains("Padre: Rossi Marco", pagine[0]);
            // no placeholder picture is left as text
            Assert.DoesNotContain("89504e47", pagine[0]);
        }

        [Fact]
        public void La_stampa_multipla_ha_una_pagina_per_ogni_bambino()
        {
            string[] pagine = Esegui(nameof(StampaMultipla));
            // getMultiplePdf is expected to give one page per BambinoParam, in the order of the
            // param array.
            Assert.Equal(2, pagine.Length);
            Assert.Contains("Bambino: Rossi Giulia", pagine[0]);
            Assert.Contains("Bambino: Bianchi Luca", pagine[1]);
        }

        [Fact]
        public void Il_documento_fiscale_stampa_le_due_righe_e_il_totale()
        {
            // Pages are joined with newlines, so the assertions hold wherever the page breaks
            // fall.
            string pagina = string.Join("\n", Esegui(nameof(StampaDocFiscale)));
            Assert.Contains("Retta di marzo", pagina);
            Assert.Contains("Mensa di marzo", pagina);
            // 150.00 is the sum of the two rows StampaDocFiscale inserts, 100.00 and 50.00.
            Assert.Contains("150.00", pagina);
            // The annotation holds &, < and >, and must come out as the same characters rather
            // than as RTF or XML escapes.
            Assert.Contains("Acqua & sapone <bio>", pagina);
        }

        [Fact]
        public void Il_modulo_1_2_stampa_le_annotazioni_come_scritte()
        {
            string pagina = string.Join("\n", Esegui(nameof(StampaDocFiscaleV1_2)));
            Assert.Contains("Retta di marzo", pagina);
            Assert.Contains("Pannolini & salviette", pagina);
        }

        [Fact]
        public void Il_modello_del_seed_stampa_una_fattura_RID_con_il_nome_dell_asilo()
        {
            string pagina = string.Join("\n", Esegui(nameof(StampaFatturaRid)));
            Assert.Contains("Asilo Girasole", pagina);
            Assert.Contains("Retta di aprile", pagina);
            Assert.Contains("RID", pagina);
        }

        // ---- run as a program whose entry assembly sits beside the Stamp folder ----

        public static int StampaBambino(string[] args)
        {
            InfoNidoDB db = Connetti(args[0]);
            string id = Bambino(db, "Rossi", "Giulia", "Marco");
            // Attributes are empty; when the parser is not created, null reaches Esito, which
            // throws, and the child exits nonzero.
            ParserRtf parser = new ParserRtf(Stamp.Bambino, ModelloBambino(), "", db);
            Esito(parser.parserCreated ? parser.getPdf(new BambinoParam(id)) : null, args[1]);
            db.Disconnect();
            return 0;
        }

        public static int StampaMultipla(string[] args)
        {
            InfoNidoDB db = Connetti(args[0]);
            // Both children are inserted before printing, and their IDs wrap in BambinoParam in
            // the order of the array.
            object[] param = { new BambinoParam(Bambino(db, "Rossi", "Giulia", "Marco")), new BambinoParam(Bambino(db, "Bianchi", "Luca", "Paolo")) };
            ParserRtf parser = new ParserRtf(Stamp.Bambino, ModelloBambino(), "", db);
            Esito(parser.getMultiplePdf(param), args[1]);
            db.Disconnect();
            return 0;
        }

        public static int StampaDocFiscale(string[] args)
        {
            InfoNidoDB db = Connetti(args[0]);
            // The adult goes in first, because each intestatari row needs its ID as adulto1ID.
            string adulto = Inserisci(db, "INSERT INTO adulti (tipo, cognome, nome, indirizzo, cap, citta, prov) VALUES ('Accompagnatore', 'Verdi', 'Anna', 'Via Roma 1', '10100', 'Torino', 'TO')");
            string doc = Inserisci(db, "INSERT INTO docFiscali (tipo, data, numero, asilo, annotazioni, testoLibero) VALUES ('R', '2024-03-31', 7, 'Nido', 'Acqua & sapone <bio>', '')");
            // Each pair is a description and a price; the price is spliced into the SQL unquoted
            // as a number.
            foreach (string[] riga in new[] { new[] { "Retta di marzo", "100.00" }, new[] { "Mensa di marzo", "50.00" } })
            {
                string pag = Inserisci(db, "INSERT INTO pagamenti (asilo, tipo, qta, prezzo, scontoPerc, scontoFisso, iva, dataInizio, dataFine) VALUES ('Nido', 'PB', 1, " + riga[1] + ", 0, 0, 0, '2024-03-01', '2024-03-31')");
                // Links payment, document and adult at 100 percent with the default payment method
                // value.
                Inserisci(db, "INSERT INTO intestatari (pagamentoID, docID, adulto1ID, perc, fisso, prezzoTotale, metodoPag, descrizione) VALUES (" + pag + ", " + doc + ", " + adulto + ", 100, 0, " + riga[1] + ", '" + MetodiPagUtils.defaultDBValue() + "', '" + riga[0] + "')");
            }
            // The template holds only placeholder 0001 of DocFiscaleIcon and no text of its own.
            ParserRtf parser = new ParserRtf(Stamp.DocFiscale, Modello("", Pict("DocFiscaleIcon", "0001")), "", db);
            Esito(parser.getPdf(new DocFiscaleParam(doc, null)), args[1]);
            db.Disconnect();
            return 0;
        }

        /// <summary>A receipt printed on the v1.2 form (placeholder 0002).</summary>
        public static int StampaDocFiscaleV1_2(string[] args)
        {
            InfoNidoDB db = Connetti(args[0]);
            string adulto = Inserisci(db, "INSERT INTO adulti (tipo, cognome, nome) VALUES ('Accompagnatore', 'Verdi', 'Anna')");
            string doc = Inserisci(db, "INSERT INTO docFiscali (tipo, data, numero, asilo, annotazioni, testoLibero) VALUES ('R', '2024-03-31', 8, 'Nido', 'Pannolini & salviette', '')");
            string pag = Inserisci(db, "INSERT INTO pagamenti (asilo, tipo, qta, prezzo, scontoPerc, scontoFisso, iva, dataInizio, dataFine) VALUES ('Nido', 'PB', 1, 100, 0, 0, 0, '2024-03-01', '2024-03-31')");
            Inserisci(db, "INSERT INTO intestatari (pagamentoID, docID, adulto1ID, perc, fisso, prezzoTotale, metodoPag, descrizione) VALUES (" + pag + ", " + doc + ", " + adulto + ", 100, 0, 100, '" + MetodiPagUtils.defaultDBValue() + "', 'Retta di marzo')");
            ParserRtf parser = new ParserRtf(Stamp.DocFiscale, Modello("", Pict("DocFiscaleIcon", "0002")), "", db);
            Esito(parser.getPdf(new DocFiscaleParam(doc, null)), args[1]);
            db.Disconnect();
            return 0;
        }

        /// <summary>An invoice paid by RID printed with the fiscal-document template the seed ships, as StampeSelect reads it.</summary>
        public static int StampaFatturaRid(string[] args)
        {
            InfoNidoDB db = Connetti(args[0]);
            // Stored before parsing, so the template's name field reads "Asilo Girasole".
            PreferenzeUtils.setValoreText("Asilo Girasole", "nomeAsilo", db);
            string adulto = Inserisci(db, "INSERT INTO adulti (tipo, cognome, nome) VALUES ('Accompagnatore', 'Neri', 'Carla')");
            string doc = Inserisci(db, "INSERT INTO docFiscali (tipo, data, numero, asilo, annotazioni, testoLibero) VALUES ('F', '2024-04-30', 3, 'Nido', '', '')");
            string pag = Inserisci(db, "INSERT INTO pagamenti (asilo, tipo, qta, prezzo, scontoPerc, scontoFisso, iva, dataInizio, dataFine) VALUES ('Nido', 'PB', 1, 100, 0, 0, 0, '2024-04-01', '2024-04-30')");
            Inserisci(db, "INSERT INTO intestatari (pagamentoID, docID, adulto1ID, perc, fisso, prezzoTotale, metodoPag, descrizione) VALUES (" + pag + ", " + doc + ", " + adulto + ", 100, 0, 100, 'RID', 'Retta di aprile')");
            // Rows[0] throws if the seed has no single-print fiscal template for "Nido", which
            // fails the child with a nonzero exit.
            DataRow modello = db.getResult(new MySqlCommand("SELECT * FROM stampe WHERE categoria='DocFiscali' AND tipo='Stampa singola' AND asilo='Nido'")).dataTable.Rows[0];
            ParserRtf parser = new ParserRtf(Stamp.DocFiscale, modello["rtf"].ToString(), modello["attributi"].ToString(), db);
            Esito(parser.getPdf(new DocFiscaleParam(doc, null)), args[1]);
            db.Disconnect();
            return 0;
        }

        static string ModelloBambino()
        {
            // Labels are raw RTF: \par breaks the line, and \b ... \b0 bolds "Padre:".
            return Modello("Bambino: ", Pict("BambinoIcon", "0151"), " ", Pict("BambinoIcon", "0150"), "\\par nata il ", Pict("BambinoIcon", "0166"),
                "\\par\\b Padre:\\b0  ", Pict("BambinoIcon", "0002"), " ", Pict("BambinoIcon", "0001"));
        }

        /// <summary>A template as the editor saves it: text runs and the placeholders' pictures.</summary>
        static string Modello(params string[] parti)
        {
            // A header with one Arial font and a one-colour table, followed by the parts as given
            // and a closing \par}.
            return "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fswiss Arial;}}{\\colortbl ;\\red0\\green0\\blue0;}\\viewkind4\\uc1\\pard\\f0\\fs22 "
                + string.Concat(parti) + "\\par}";
        }

        /// <summary>The placeholder picture the editor inserts (the .iap preview shipped with the program).</summary>
        static string Pict(string cartella, string codice)
        {
            // In the child program BaseDirectory is the test output folder where the exe was
            // saved, so Stamp resolves there; a missing file throws.
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Stamp", cartella, "Pict", codice + ".iap"));
        }

        static string Bambino(InfoNidoDB db, string cognome, string nome, string padre)
        {
            // The fixed birth date here is the one the first fact asserts.
            string id = Inserisci(db, "INSERT INTO bimbi (cognome, nome, dataNascita) VALUES ('" + cognome + "', '" + nome + "', '2021-03-05')");
            string adulto = Inserisci(db, "INSERT INTO adulti (tipo, cognome, nome) VALUES ('Accompagnatore', '" + cognome + "', '" + padre + "')");
            // The 'Padre' relation is what lets the template's father placeholders find this
            // adult.
            Inserisci(db, "INSERT INTO parentele (adultoID, bimboID, tipo) VALUES (" + adulto + ", " + id + ", 'Padre')");
            return id;
        }

        static string Inserisci(InfoNidoDB db, string sql)
        {
            // LAST_INSERT_ID runs in the same command, so it gives the ID of this insert; the code
            // reads the "id" column of the first row of the returned table.
            MySqlCommand cmd = new MySqlCommand(sql + "; SELECT LAST_INSERT_ID() AS id");
            return db.getResult(cmd).dataTable.Rows[0]["id"].ToString();
        }

        static InfoNidoDB Connetti(string schema)
        {
            InfoNidoDB db = new InfoNidoDB();
            // Fixed local credentials; a failed connect throws with the status, so the child exits
            // nonzero and Esegui shows its stderr.
            if (!db.Connect("127.0.0.1", "infoasilo", "infoasilo", schema))
                throw new InvalidOperationException("connessione a " + schema + ": " + db.LastConnectResultStatus);
            return db;
        }

        /// <summary>Writes the text of each page of the PDF (the strings its content draws) to esito.</summary>
        static void Esito(string pdf, string esito)
        {
            // Null comes from getPdf or from a parser that was not created.
            if (pdf == null)
                throw new InvalidOperationException("nessun PDF");
            // The string overload of PdfReader opens pdf as a file path.
            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            var pagine = new string[reader.NumberOfPages];
            // PdfReader numbers pages from 1, while pagine is 0-based.
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                // Windows-1252 maps each content-stream byte to one character, so the literal
                // strings stay readable.
                string contenuto = Encoding.GetEncoding(1252).GetString(reader.GetPageContent(i));
                var sb = new StringBuilder();
                // Matches only literal string operands of Tj, for example "(Padre: Rossi Marco)
                // Tj" gives "Padre: Rossi Marco"; escaped parentheses and backslashes are then
                // unescaped. TJ arrays and hex strings are not read.
                foreach (Match m in Regex.Matches(contenuto, @"\(((?:\\.|[^\\)])*)\)\s*Tj"))
                    sb.Append(m.Groups[1].Value.Replace("\\(", "(").Replace("\\)", ")").Replace("\\\\", "\\"));
                pagine[i - 1] = sb.ToString();
            }
            reader.Close();
            // The form feed separator is what Esegui splits on.
            File.WriteAllText(esito, string.Join("\f", pagine));
        }

        /// <summary>
        /// Loads the schema once, then runs metodo as a program whose entry assembly is saved in the
        /// test output folder, where the build copied the Stamp data the engine reads beside the
        /// program, and returns the text of the pages printed.
        /// </summary>
        static string[] Esegui(string metodo)
        {
            lock (caricamento)
            {
                if (!caricato)
                {
                    // If loading fails the flag stays false, so a later test tries again.
                    Assert.Equal(0, Suite.LoadSchema(Schema));
                    caricato = true;
                }
            }
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Each method gets its own executable name, rewritten on every run.
            string nome = "stampa_" + metodo;
            // the admin program's title and version (005 assemblyInfo): the connection and the
            // preferences the prints read depend on them
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(nome) { Version = new Version(1, 6, 2, 0) }, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "InfoNido Admin" }));
            TypeBuilder tb = ab.DefineDynamicModule(nome, nome + ".exe").DefineType("Entry", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            // Main pushes its args, calls the named method and returns its int as the exit code.
            il.Emit(OpCodes.Ldarg_0);
            // GetMethod finds only public methods, so each Stampa* method must stay public static
            // int(string[]).
            il.Emit(OpCodes.Call, typeof(StampTests).GetMethod(metodo));
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            // Saved in the output folder, beside the Stamp data and the referenced assemblies.
            ab.Save(nome + ".exe");

            // A fresh temporary folder per run, so an earlier run's result can never be read.
            string esito = Path.Combine(Suite.TempDir(), "esito.txt");
            // The arguments are the schema and the result path, which the Stampa* methods read as
            // args[0] and args[1].
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, nome + ".exe") + "\" " + Schema + " \"" + esito + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                WorkingDirectory = dir,
            };
            // Lets Mono resolve paths case-insensitively and with backslashes.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                // Reading stderr to the end before waiting keeps the child from blocking on a full
                // pipe.
                string errore = p.StandardError.ReadToEnd();
                // After 120 seconds the child is killed and the test fails with a timeout.
                if (!p.WaitForExit(120000)) { p.Kill(); throw new TimeoutException(nome); }
                // A nonzero exit shows the child's stderr as the failure message.
                Assert.True(p.ExitCode == 0, errore);
            }
            return File.ReadAllText(esito).Split('\f');
        }
    }
}
