using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using InfoAsiloComponents;
using InfoNido;
using MySql.Data.MySqlClient;

[assembly: AssemblyTitle("InfoNido Admin")]
[assembly: AssemblyVersion("1.6.2.0")]

// Child program of ComponentsTests, titled as the admin program so that the library reads the
// options file and checks the database as it does there. "CompChild SCENARIO SCHEMA" runs one
// scenario of 004's components on the schema (for "stampe", on a PDF file) and exits 0, or
// prints what failed and exits 1.
static class Program
{
    static int Main(string[] args)
    {
        string schema = args[1];
        try
        {
            switch (args[0])
            {
                case "autoconfig": return AutoConfig(schema);
                case "sceltasede": return SceltaSede(schema);
                case "stampe": return StampeScen(args[1]);
                default:
                    InfoNidoDB db = new InfoNidoDB();
                    if (!db.Connect("localhost", "infoasilo", "infoasilo", schema))
                        return Fail("connessione: " + db.LastConnectResultStatus);
                    int r = args[0] == "selezione" ? Selezione(db) : args[0] == "sedibox" ? SediBoxScen(db)
                          : args[0] == "liste" ? Liste(db) : args[0] == "listemodale" ? ListeModale(db) : args[0] == "login" ? LoginScen(db)
                          : args[0] == "rfid" ? Rfid(db) : args[0] == "presenze" ? PresenzeScen(db) : args[0] == "erogazione" ? ErogazioneScen(db) : Fail("scenario?");
                    db.Disconnect();
                    return r;
            }
        }
        catch (Exception e) { return Fail(e.ToString()); }
    }

    static int Fail(string why) { Console.WriteLine(why); return 1; }

    static Button Bottone(Control c, string nome) { return (Button)c.Controls.Find(nome, true)[0]; }

    // First start: AutoConfigDB finds the database on this machine with the options' account and
    // writes the host it used into the options file.
    static int AutoConfig(string schema)
    {
        OpzioniUtils.setValue("database", "host", "");
        OpzioniUtils.setValue("database", "user", "infoasilo");
        OpzioniUtils.setValue("database", "pass", "infoasilo");
        OpzioniUtils.setValue("database", "schema", schema);
        if (!new AutoConfigDB().getConnection(true))
            return Fail("getConnection false");
        string host = OpzioniUtils.getValue("database", "host");
        InfoNidoDB db = new InfoNidoDB();
        bool ok = db.Connect(host, OpzioniUtils.getValue("database", "user"), OpzioniUtils.getValue("database", "pass"), OpzioniUtils.getValue("database", "schema"));
        db.Disconnect();
        return ok ? 0 : Fail("host salvato: " + host);
    }

    // Start with several sites (option database/select): the site chosen in DatabaseSelectForm
    // is connected to and becomes the options' database.
    static int SceltaSede(string schema)
    {
        OpzioniUtils.setValue("database", "schema", "altro");
        OpzioniUtils.setValue("database", "selectList", "<databaseList><list><Nome>Sede di prova</Nome><Host>localhost</Host><Database>" + schema
            + "</Database><Username>infoasilo</Username><Password>infoasilo</Password></list></databaseList>");
        DatabaseSelectForm form = new DatabaseSelectForm();
        form.Show();
        Application.DoEvents();
        DataGridView lista = (DataGridView)form.Controls.Find("databaseList", true)[0];
        lista.Rows[0].Selected = true;
        Bottone(form, "connettiButton").PerformClick();
        if (OpzioniUtils.getValue("database", "schema") != schema || OpzioniUtils.getValue("database", "host") != "localhost")
            return Fail("opzioni: " + OpzioniUtils.getValue("database", "host") + "/" + OpzioniUtils.getValue("database", "schema"));
        return OpzioniUtils.getValue("database", "selectList").Contains("Sede di prova") ? 0 : Fail("elenco sedi perso");
    }

    // A print shown in Stampe: with a PDF viewer present (the Reader key in the registry) the
    // file gets its tab, and a second print of the same title a numbered one.
    static int StampeScen(string pdf)
    {
        Stampe stampe = new Stampe();
        stampe.openFile(pdf, "Elenco bambini");
        stampe.openFile(pdf, "Elenco bambini");
        stampe.Show();
        Application.DoEvents();
        TabControl tab = (TabControl)stampe.Controls.Find("stampeTab", true)[0];
        if (tab.TabPages.Count != 2 || tab.TabPages[1].Text != "Elenco bambini_1")
            return Fail("schede: " + tab.TabPages.Count);
        AxAcroPDFLib.AxAcroPDF viewer = (AxAcroPDFLib.AxAcroPDF)tab.TabPages[0].Controls[0];
        return viewer.FileName == pdf ? 0 : Fail("file: " + viewer.FileName);
    }

    // Site and company pickers: filled from the sites/companies in use; the choice is the
    // static itemAttuale the library reads.
    static int Selezione(InfoNidoDB db)
    {
        SediUtils.setListeSedi(db);
        SediSelectionBox sedi = new SediSelectionBox();
        sedi.setDatabase(db);
        sedi.aggiornaLista();
        RagSocialiUtils.setListeRagSociali(db);
        RagSocialiSelectionBox rs = new RagSocialiSelectionBox();
        rs.setDatabase(db);
        rs.aggiornaLista();
        string atteso = ScalarText(db, "SELECT GROUP_CONCAT(sedeID ORDER BY nome) FROM sedi");
        if (string.Join(",", SediSelectionBox.itemAttuale.ID) != atteso)
            return Fail("sede attuale: " + string.Join(",", SediSelectionBox.itemAttuale.ID) + " attesa " + atteso);
        if (RagSocialiSelectionBox.itemAttuale.ID.Length == 0 || sedi.getSelectedItem() != SediSelectionBox.itemAttuale)
            return Fail("ragione sociale attuale vuota");
        return 0;
    }

    // A site box of a new record: proposes the chosen sites, the dialog changes them, and the
    // links are saved under the record's new ID.
    static int SediBoxScen(InfoNidoDB db)
    {
        db.insert(new MySqlCommand("INSERT INTO sedi (nome, nomeBreve) SELECT 'Seconda sede', 'Sede2' FROM DUAL WHERE (SELECT COUNT(*) FROM sedi) < 2"));
        db.delete(new MySqlCommand("DELETE FROM sediPediatri WHERE rifID=7001"));
        SediUtils.setListeSedi(db);
        SediSelectionBox sel = new SediSelectionBox();
        sel.setDatabase(db);
        sel.aggiornaLista();
        SediBox box = new SediBox();
        box.setDatabase(db);
        box.setParam(SediBoxUtils.TipoTabella.Pediatri, true);
        box.replaceRifID("7001");
        if (!box.saveToDB())
            return Fail("saveToDB");
        string salvate = ScalarText(db, "SELECT GROUP_CONCAT(sedeID ORDER BY sedeID) FROM sediPediatri WHERE rifID=7001");
        string[] scelte = (string[])SediSelectionBox.itemAttuale.ID.Clone();
        Array.Sort(scelte);
        string attese = string.Join(",", scelte);
        if (salvate != attese)
            return Fail("sediPediatri " + salvate + " attese " + attese);
        box.setParam(SediBoxUtils.TipoTabella.Pediatri, "7001");
        Sedi_RagSociali dialogo = new Sedi_RagSociali();
        dialogo.setParam_Sedi(box.param);
        dialogo.setDatabase(db, true);
        dialogo.Show();
        ListView lista = (ListView)dialogo.Controls.Find("listView", true)[0];
        // The first site is unticked: only the others stay linked.
        lista.Items[0].Checked = false;
        string tolta = lista.Items[0].Tag.ToString();
        Bottone(dialogo, "saveButton").PerformClick();
        if (!box.Insert || !box.saveToDB())
            return Fail("modifica non salvata");
        string dopo = ScalarText(db, "SELECT GROUP_CONCAT(sedeID ORDER BY sedeID) FROM sediPediatri WHERE rifID=7001");
        string atteseDopo = string.Join(",", Array.FindAll(scelte, id => id != tolta));
        return dopo == atteseDopo ? 0 : Fail("dopo il dialogo " + dopo + " attese " + atteseDopo);
    }

    // Accounts list: a row added in ListeEdit is saved into conti.
    static int Liste(InfoNidoDB db)
    {
        int prima = int.Parse(ScalarText(db, "SELECT COUNT(*) FROM conti WHERE nome='Conto di prova'"));
        ListeEdit liste = new ListeEdit();
        liste.setTipo(ListeEdit.TipoTabella.Conti);
        liste.setDatabase(db);
        liste.Show();
        Bottone(liste, "addButton").PerformClick();
        TextBox nome = (TextBox)liste.Controls.Find("nomeTBox", true)[0];
        nome.Text = "Conto di prova";
        DataGridView griglia = (DataGridView)liste.Controls.Find("contiMenuDGView", true)[0];
        griglia.SelectedRows[0].Cells["nome"].Value = "Conto di prova";
        Bottone(liste, "saveButton").PerformClick();
        if (liste.DialogResult != DialogResult.OK)
            return Fail("DialogResult " + liste.DialogResult);
        return ScalarText(db, "SELECT COUNT(*) FROM conti WHERE nome='Conto di prova'") == (prima + 1).ToString() ? 0 : Fail("conto non salvato");
    }

    // Accounts list opened as MainForm opens it (modal), message boxes answered Yes: a new account
    // added beside an existing one and saved with Salva is stored once, under the name typed, and
    // linked to the chosen company.
    static int ListeModale(InfoNidoDB db)
    {
        SediUtils.setListeSedi(db);
        new SediSelectionBox().aggiornaLista();
        RagSocialiUtils.setListeRagSociali(db);
        new RagSocialiSelectionBox().aggiornaLista();
        db.update(new MySqlCommand("INSERT INTO conti (nome, descrizione, asilo) VALUES ('Conto esistente', '', '" + LoginUtils.getAsiloVersionString() + "')"));
        ListeEdit liste = new ListeEdit();
        liste.setTipo(ListeEdit.TipoTabella.Conti);
        liste.setDatabase(db);
        Timer risposte = new Timer { Interval = 100 }, utente = new Timer { Interval = 300 };
        risposte.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
                if (f.GetType().Name.Contains("MessageBox") && f.Visible) { f.DialogResult = DialogResult.Yes; f.Close(); return; }
        };
        utente.Tick += delegate
        {
            utente.Stop();
            Bottone(liste, "addButton").PerformClick();
            liste.Controls.Find("nomeTBox", true)[0].Text = "Conto modale";
            Bottone(liste, "saveButton").PerformClick();
        };
        risposte.Start();
        utente.Start();
        DialogResult esito = liste.ShowDialog();
        risposte.Stop();
        string dopo = ScalarText(db, "SELECT COUNT(*) FROM conti WHERE nome='Conto modale'");
        if (esito != DialogResult.OK || int.Parse(dopo) != 1)
            return Fail(esito + ": 'Conto modale' salvato " + dopo + " volte");
        string legami = ScalarText(db, "SELECT GROUP_CONCAT(ragSocialeID) FROM ragSocialiConti WHERE rifID=(SELECT MAX(ID) FROM conti)");
        return legami == string.Join(",", RagSocialiSelectionBox.itemAttuale.ID) ? 0 : Fail("ragioni sociali del conto: " + legami);
    }

    // Login with no administrator yet: the dialog creates it and logs in with it; then the same
    // credentials log in, and a wrong password does not.
    static int LoginScen(InfoNidoDB db)
    {
        Login login = new Login();
        login.setDatabase(db);
        login.Show();
        ((TextBox)login.Controls.Find("userBox", true)[0]).Text = "direttrice";
        ((TextBox)login.Controls.Find("passBox", true)[0]).Text = "segreta";
        ((TextBox)login.Controls.Find("confermaPassBox", true)[0]).Text = "segreta";
        Bottone(login, "accediButton").PerformClick();
        if (login.DialogResult != DialogResult.OK || !LoginUtils.checkCurrAdmin())
            return Fail("primo accesso: " + login.DialogResult);
        LoginUtils.executeLogout();
        if (LoginUtils.executeLogin(db, "direttrice", "sbagliata") || !LoginUtils.executeLogin(db, "direttrice", "segreta"))
            return Fail("credenziali");
        return 0;
    }

    // RFID tags in keyboard-emulation mode (the default reader setting): a code typed by the
    // reader and Enter is linked to the selected adult; a code read again moves to the next one.
    static int Rfid(InfoNidoDB db)
    {
        db.insert(new MySqlCommand("INSERT INTO adulti (tipo, cognome, nome) VALUES ('Genitore', 'Rossi', 'Anna'), ('Genitore', 'Bianchi', 'Luca')"));
        string[] adulti = ScalarText(db, "SELECT GROUP_CONCAT(ID ORDER BY ID) FROM (SELECT ID FROM adulti ORDER BY ID DESC LIMIT 2) AS a").Split(',');
        // As 005 MainForm opens it for the adults selected in the registry.
        RFIDForm form = new RFIDForm();
        form.setDatabase(db);
        form.Soggetto = RFIDSoggetto.Adulti;
        form.setManageMode(adulti);
        form.Show();
        Application.DoEvents();
        if (!form.Visible)
            return Fail("maschera chiusa (lettore o permessi)");
        TextBox codice = (TextBox)form.Controls.Find("codiceTBox", true)[0];
        MethodInfo tasto = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (string tag in new string[] { "00000000000777", "00000000000888" })
        {
            codice.Text = tag;
            tasto.Invoke(codice, new object[] { new KeyEventArgs(Keys.Enter) });
        }
        string primo = ScalarText(db, "SELECT adultoID FROM rfid WHERE codice='00000000000777'");
        string secondo = ScalarText(db, "SELECT adultoID FROM rfid WHERE codice='00000000000888'");
        return primo == adulti[0] && secondo == adulti[1] ? 0 : Fail("tag: " + primo + "," + secondo);
    }

    // A child's day with a stay entered at 08:30: the presence dialog lists it with its entry time,
    // which stays when the edit of the first cell ends; the authorised adult then picked in the
    // entry companion's list is saved with Salva, also after Tab into the companion cells (the
    // exit's, showing none, saves none).
    static int PresenzeScen(InfoNidoDB db)
    {
        db.insert(new MySqlCommand("INSERT INTO bimbi (cognome, nome) VALUES ('Neri', 'Ada')"));
        string bimbo = ScalarText(db, "SELECT MAX(ID) FROM bimbi");
        db.insert(new MySqlCommand("INSERT INTO adulti (cognome, nome) VALUES ('Neri', 'Piero')"));
        string adulto = ScalarText(db, "SELECT MAX(ID) FROM adulti");
        MySqlCommand parente = new MySqlCommand("INSERT INTO parentele (adultoID, bimboID, tipo, autorizzato) VALUES (?adultoID, ?bimboID, 'Padre', '1')");
        parente.Parameters.AddWithValue("?adultoID", adulto);
        parente.Parameters.AddWithValue("?bimboID", bimbo);
        db.insert(parente);
        MySqlCommand cmd = new MySqlCommand("INSERT INTO presenzeBimbi (bimboID, inData, inManuale, outManuale) VALUES (?bimboID, ?inData, '1', '1')");
        cmd.Parameters.AddWithValue("?bimboID", bimbo);
        cmd.Parameters.AddWithValue("?inData", DateTime.Today.AddHours(8.5));
        db.insert(cmd);
        GestPresenzeBimboForm form = new GestPresenzeBimboForm();
        form.setDatabase(db);
        form.BimboID = bimbo;
        form.Data = DateTime.Today;
        form.SelType = GestPresenzeBimboForm.SelectionType.NEW_OUT;
        form.Show();
        Application.DoEvents();
        DataGridView presenze = (DataGridView)form.Controls.Find("presenze", true)[0];
        presenze.EndEdit();                                                     // as a click on the exit cell does
        string entrata = presenze.Rows.Count == 1 ? presenze["inData", 0].Value as string : null;
        if (entrata != "08:30")
            return Fail("righe " + presenze.Rows.Count + ", entrata [" + entrata + "]");
        presenze.CurrentCell = presenze["inAdulto", 0];
        presenze.BeginEdit(false);
        ((ComboBox)presenze.EditingControl).SelectedIndex = 1;                  // Piero Neri (Padre)
        presenze.EndEdit();
        foreach (string colonna in new[] { "inAdulto", "outAdulto" })          // Tab into each companion's cell, then Salva
        {
            presenze.CurrentCell = presenze[colonna, 0];
            presenze.BeginEdit(false);
            presenze.EndEdit();
        }
        Bottone(form, "salvaButton").PerformClick();
        string accompagnatore = ScalarText(db, "SELECT CONCAT_WS('|', inAdultoID, IFNULL(outAdultoID, '-')) FROM presenzeBimbi WHERE bimboID=" + bimbo);
        return accompagnatore == adulto + "|-" ? 0 : Fail("accompagnatori salvati [" + accompagnatore + "]");
    }

    // A stay at 08:30 on the last day of the child's contract: saving the presence dialog records
    // the service the contract delivers at each entry.
    static int ErogazioneScen(InfoNidoDB db)
    {
        db.insert(new MySqlCommand("INSERT INTO bimbi (cognome, nome) VALUES ('Verdi', 'Ugo')"));
        string bimbo = ScalarText(db, "SELECT MAX(ID) FROM bimbi");
        db.insert(new MySqlCommand("INSERT INTO servizi (asilo, nome, prezzoSingolo, um, iva, autoErog, inOutType) VALUES ('Nido', 'Merenda', 1.50, 'nr', 0, 'Pres', 'In')"));
        string servizio = ScalarText(db, "SELECT MAX(ID) FROM servizi");
        db.insert(new MySqlCommand("INSERT INTO adulti (cognome, nome) VALUES ('Verdi', 'Rita')"));
        MySqlCommand cmd = new MySqlCommand("INSERT INTO contratti (asilo, ragSocialeID, bimboID, sottoscrittoreID, dataInizio, dataFine, dfAdulto1, perc1, perc2) " +
            "VALUES ('Nido', 1, ?bimboID, ?adultoID, CURDATE() - INTERVAL 1 MONTH, CURDATE(), ?adultoID, 100, 0)");
        cmd.Parameters.AddWithValue("?bimboID", bimbo);
        cmd.Parameters.AddWithValue("?adultoID", ScalarText(db, "SELECT MAX(ID) FROM adulti"));
        db.insert(cmd);
        cmd = new MySqlCommand("INSERT INTO contrattiServizi (contrattoID, servizioID, tipo, prezzo, scontoPerc, scontoFisso) VALUES ((SELECT MAX(ID) FROM contratti), ?servizioID, 'PS', 1.50, 0, 0)");
        cmd.Parameters.AddWithValue("?servizioID", servizio);
        db.insert(cmd);
        cmd = new MySqlCommand("INSERT INTO presenzeBimbi (bimboID, inData, inManuale, outManuale) VALUES (?bimboID, ?inData, '1', '1')");
        cmd.Parameters.AddWithValue("?bimboID", bimbo);
        cmd.Parameters.AddWithValue("?inData", DateTime.Today.AddHours(8.5));
        db.insert(cmd);
        GestPresenzeBimboForm form = new GestPresenzeBimboForm();
        form.setDatabase(db);
        form.BimboID = bimbo;
        form.Data = DateTime.Today;
        form.SelType = GestPresenzeBimboForm.SelectionType.NEW_OUT;
        form.Show();
        Application.DoEvents();
        Bottone(form, "salvaButton").PerformClick();
        string erogato = ScalarText(db, "SELECT CONCAT(qta, '|', prezzo) FROM bimbiServizi WHERE data=CURDATE() AND bimboID=" + bimbo + " AND servizioID=" + servizio);
        return erogato == "1|1.50" ? 0 : Fail("erogazione [" + erogato + "]");
    }

    static string ScalarText(InfoNidoDB db, string sql)
    {
        DataTable t = db.getResult(new MySqlCommand(sql)).dataTable;
        return t.Rows.Count == 0 ? null : t.Rows[0][0].ToString();
    }
}
