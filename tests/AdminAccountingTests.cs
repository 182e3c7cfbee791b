using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin;
using Xunit;
using static InfoAsilo.Tests.AdminScreens;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// Admin contracts, modules, fees and accounting (jobs 7-15): each screen works through its
    /// own code on the seeded schema.
    /// </summary>
    [Collection("Admin screens")]
    public class AdminAccountingTests
    {
        static AdminAccountingTests()
        {
            // The trial licence enables every module (LicenseRegMode).
            MainForm.moduliAttivi.anagrafiche = true;
            MainForm.moduliAttivi.contrattualistica = true;
            MainForm.moduliAttivi.gestEconomica = true;
        }

        static T Open<T>(InfoNidoDB db) where T : SchedeForm, new()
        {
            var form = new T();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(SchedeForm.Form_State.STATE_NEW, "");
            return form;
        }

        static DataTable Found(SchedeForm form, string text)
        {
            var search = Get<SchedeSearch>(form, "search");
            Text(search, "searchBox", text);
            search.executeSearch();
            return (DataTable)Get<DataGridView>(search, "resultDataGrid").DataSource;
        }

        [Fact]
        public void A_contract_with_a_module_and_a_service_is_saved_with_its_fees_and_one_without_subscriber_is_refused()
        {
            RunAsAdmin(GetType(), nameof(A_contract_with_a_module_and_a_service_is_saved_with_its_fees_and_one_without_subscriber_is_refused_));
        }

        public static void A_contract_with_a_module_and_a_service_is_saved_with_its_fees_and_one_without_subscriber_is_refused_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            var form = new Contratti();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            form.formControl(Contratti.Form_State.STATE_NEW, "");
            var ins = Get<contrattiInsert>(form, "contrattiInsert");
            ins.setBimbo(ids[0]);

            List<string> shown = Answering(DialogResult.OK, () => Assert.False(ins.newInsert()));
            Assert.Contains(AdminText("saveContrattiSottoscrittore"), shown);

            ins.setSottoscrittore(ids[1]);
            var picker = new Form();
            // The module and service pickers hand their choice to these handlers.
            Call(ins, "modulo_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(ids[2], new[] { ids[2] }, picker));
            var serv = Get<contrattiServMod>(ins, "contrattiServ");
            Call(serv, "servizio_selezionaId", picker, new InfoAsiloComponents.SelectEventArgs(ids[3], new[] { ids[3] }, picker));
            bool saved = false;
            shown = Answering(DialogResult.OK, () => saved = ins.newInsert());
            Assert.True(saved, string.Join(" | ", shown));

            string contratto = Scalar(db, "SELECT ID FROM contratti WHERE bimboID=?p0", ids[0]).ToString();
            Assert.Equal(ids[1], Scalar(db, "SELECT sottoscrittoreID FROM contratti WHERE ID=?p0", contratto).ToString());
            Assert.Equal(ids[2], Scalar(db, "SELECT moduloID FROM contrattiModuli WHERE contrattoID=?p0", contratto).ToString());
            Assert.Equal(80.00m, Scalar(db, "SELECT prezzo FROM contrattiServizi WHERE contrattoID=?p0 AND servizioID=?p1 AND tipo='PB'", contratto, ids[3]));
            Answering(DialogResult.No, () => form.Close());
        }

        [Fact]
        public void A_time_module_and_a_service_are_saved_and_found_and_a_service_without_type_is_refused()
        {
            RunAsAdmin(GetType(), nameof(A_time_module_and_a_service_are_saved_and_found_and_a_service_without_type_is_refused_));
        }

        public static void A_time_module_and_a_service_are_saved_and_found_and_a_service_without_type_is_refused_()
        {
            InfoNidoDB db = Database();
            Moduli moduli = Open<Moduli>(db);
            var mod = Get<moduliInsert>(moduli, "insert");
            Text(mod, "nome", "Tempo pieno");
            Text(mod, "descDF", "Retta tempo pieno");
            Answering(DialogResult.Yes, () => Call(moduli, "saveButton_Click", null, EventArgs.Empty));
            Assert.Equal("Nido", Scalar(db, "SELECT asilo FROM moduli WHERE nome=?p0", "Tempo pieno"));
            Assert.Single(Found(moduli, "Tempo pieno").Rows);

            Servizi servizi = Open<Servizi>(db);
            var serv = Get<serviziInsert>(servizi, "insert");
            Text(serv, "nome", "Laboratorio musica");
            List<string> shown = Answering(DialogResult.OK, () => Call(servizi, "saveButton_Click", null, EventArgs.Empty));
            Assert.NotEmpty(shown);
            Assert.Null(Scalar(db, "SELECT ID FROM servizi WHERE nome=?p0", "Laboratorio musica"));

            Get<ComboBox>(serv, "tipologiaCoBox").SelectedIndex = 1;
            Text(serv, "descDFBase", "Laboratorio musica");
            Text(serv, "descDFSingolo", "Pasti");
            Answering(DialogResult.Yes, () => Call(servizi, "saveButton_Click", null, EventArgs.Empty));
            Assert.Single(Found(servizi, "Laboratorio musica").Rows);
        }

        [Fact]
        public void A_prima_nota_entry_is_saved_with_its_account_and_cost_centre() { RunAsAdmin(GetType(), nameof(A_prima_nota_entry_is_saved_with_its_account_and_cost_centre_)); }

        public static void A_prima_nota_entry_is_saved_with_its_account_and_cost_centre_()
        {
            InfoNidoDB db = Database();
            Exec(db, "INSERT INTO conti (nome, descrizione, asilo) VALUES ('Cassa', '', 'NidoMaterna')");
            string conto = Scalar(db, "SELECT MAX(ID) FROM conti").ToString();
            Exec(db, "INSERT INTO centriCosto (nome, descrizione, asilo) VALUES ('Cucina', '', 'NidoMaterna')");
            string centro = Scalar(db, "SELECT MAX(ID) FROM centriCosto").ToString();
            var form = new PrimaNota();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            var pn = Get<primaNotaSearchInsert>(form, "primaNotaSearchInsert");
            var grid = Get<DataGridView>(pn, "opDGView");

            Call(pn, "addOpButton_Click", null, EventArgs.Empty);
            int riga = grid.Rows.Count - 1;
            // An entry without description and amount keeps its errors and is not saved.
            List<string> shown = Answering(DialogResult.OK, () => Assert.False(pn.saveModify()));
            Assert.Contains(ResourceText("InfoNido_Admin.Prima_Nota.ResourcePrimaNota", "errorDGView"), shown);

            grid["operazione", riga].Value = "Spesa alimentare";
            grid["uscite", riga].Value = "120,50";
            // The account picker writes the account as the cell's combo does.
            grid["contoID", riga].Value = conto;
            grid["contoNome", riga].Value = "Cassa";
            Call(pn, "controlOperazione", riga);
            Call(pn, "controlUscite", riga);
            Driving<InfoAsiloComponents.CentriCosto>(cc =>
            {
                foreach (ListViewItem item in Get<ListView>(cc, "listView").Items) item.Checked = true;
                cc.saveButton_Click(null, EventArgs.Empty);
            }, () => Call(pn, "opDGView_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["centriCosto"].Index, riga)));
            bool saved = false;
            shown = Answering(DialogResult.OK, () => saved = pn.saveModify());
            Assert.True(saved, string.Join(" | ", shown));

            string id = Scalar(db, "SELECT ID FROM primaNota WHERE descrizione='Spesa alimentare'").ToString();
            Assert.Equal(conto, Scalar(db, "SELECT contoID FROM primaNota WHERE ID=?p0", id).ToString());
            Assert.Equal(-1m, Scalar(db, "SELECT segno FROM primaNota WHERE ID=?p0", id));
            Assert.Equal(120.50m, Scalar(db, "SELECT imponibile FROM primaNota WHERE ID=?p0", id));
            Assert.Equal(centro, Scalar(db, "SELECT cCostoID FROM cCostoPrimaNota WHERE rifID=?p0", id).ToString());
            form.Close();
        }

        [Fact]
        public void A_fiscal_document_for_a_child_with_two_lines_is_numbered_and_totalled() { RunAsAdmin(GetType(), nameof(A_fiscal_document_for_a_child_with_two_lines_is_numbered_and_totalled_)); }

        public static void A_fiscal_document_for_a_child_with_two_lines_is_numbered_and_totalled_()
        {
            InfoNidoDB db = Database();
            string[] ids = Seed(db);
            var form = new DocFiscali();
            form.setDatabase(db);
            form.Show();
            Application.DoEvents();
            // What the new-document dialog and the child picker hand on: an invoice for the child,
            // made out to the mother, of the seeded company.
            var param = new NewDocFiscaleParam
            {
                tipologia = TipoInsDocFiscale.Bambino,
                docFiscale = DocFiscale.Fattura,
                data = DateTime.Today,
                dataScadenza = DateTime.MinValue,
                dataInizio = DateTime.Today,
                dataFine = DateTime.Today,
                ragSociale = new RagSocialiUtils.DatiRagSociale("1", RagSocialiUtils.TipoDati.GenerazioneDF, db),
                metodoPagDBValue = "CONT",
                cancel = false,
            };
            var intestatario = new NewClienteBimboParam(ids[1], null, null) { cancel = false };
            Answering(DialogResult.OK, () => Call(form, "formControl_New", ids[0], intestatario, param));
            var ins = Get<docFiscaliInsert>(form, "docFiscaliInsert");
            ins.aggiungiVoceGenerica("Retta di settembre", 1m, 350.00m, 0);
            ins.aggiungiVoceGenerica("Pasti", 20m, 4.50m, 4);
            List<string> shown = Answering(DialogResult.Yes, () => Call(form, "saveButton_Click", null, EventArgs.Empty));

            object doc = Scalar(db, "SELECT ID FROM docFiscali");
            Assert.True(doc != null, string.Join(" | ", shown));
            Assert.Equal("F", Scalar(db, "SELECT tipo FROM docFiscali WHERE ID=?p0", doc));
            Assert.Equal(1, Convert.ToInt32(Scalar(db, "SELECT numero FROM docFiscali WHERE ID=?p0", doc)));
            Assert.Equal(2L, Convert.ToInt64(Scalar(db, "SELECT COUNT(*) FROM pagamenti WHERE ID IN (SELECT pagamentoID FROM intestatari WHERE docID=?p0)", doc)));
            Assert.Equal(ids[1], Scalar(db, "SELECT DISTINCT adulto1ID FROM intestatari WHERE docID=?p0", doc).ToString());
            // 350.00 + 20 x 4.50 (VAT included)
            Assert.Equal(440.00m, Scalar(db, "SELECT SUM(prezzoTotale) FROM intestatari WHERE docID=?p0", doc));
            Answering(DialogResult.No, () => form.Close());
        }
    }
}
