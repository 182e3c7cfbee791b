namespace InfoNido_Admin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using InfoNido;
    using InfoAsiloComponents;
    using MySql.Data.MySqlClient;
    using InfoAsiloStamp;
    using InfoNido_Admin.Documenti_Fiscali;
    using System.Data;
    using System.Windows.Forms;

    public class docFiscaliAutoInsert : System.Windows.Forms.Form
    {
        private enum Form_State { Preparazione, Generazione, Esito };
        private const string titoloForm = "Documenti fiscali";
        private InfoNidoDB database;
        private Form_State formState;
        private NewDocFiscaleParam param;
        private DataTable bimbiDT;
        public String asiloString;
        private docFiscaliSearch docFiscaliSearch;
        private docFiscaliInsert docFiscaliInsert;
        private string erroriText = "";
        public struct OpzSistema
        {
            public Boolean dividiPerMetodoPag;
            public Boolean raggruppaIntestatari;
            public Boolean addPrePost;
            public Boolean addRicariche;
        }
        private OpzSistema opzSistema;
        private DataTable docID_DataTable;
        public Object[] paramArray;
        private Form MainForm;
        private String avvisiString = "";
        private int erroriCount;
        private bool annullaGenerazione;

        public docFiscaliAutoInsert()
        {
            InitializeComponent();

            System.Windows.Forms.ToolTip ToolTipHelp = new System.Windows.Forms.ToolTip();
            ToolTipHelp.IsBalloon = false;
            ToolTipHelp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;
            ToolTipHelp.SetToolTip(generaButton, "Genera i documenti fiscali");
            ToolTipHelp.SetToolTip(searchBimbiButton, "Ricalcola l'elenco dei bambini");
            ToolTipHelp.SetToolTip(annullaButton, "Annulla la procedura");
            ToolTipHelp.SetToolTip(stampButton, "Stampa documenti fiscali generati");
            ToolTipHelp.SetToolTip(chiudiButton, "Chiudi finestra");

            flowLayoutPanel.AutoScroll = false;

            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)
                asiloString = "Nido";
            else
                asiloString = "Materna";

            //creo la struttura dati dove mettere la lista dei bimbi da generare
            bimbiDT = new DataTable("elencoBimbi");
            bimbiDT.Columns.Add("bimboID");
            bimbiDT.Columns.Add("contrattoID");     //NOT USED
            bimbiDT.Columns.Add("splitXML");        //NOT USED
            bimbiDT.Columns.Add("dfAdulto1");       //NOT USED
            bimbiDT.Columns.Add("dfAdulto2");       //NOT USED
            bimbiDT.Columns.Add("dfCliente1");      //NOT USED
            bimbiDT.Columns.Add("dfCliente2");      //NOT USED

        }


        //assegna il database alla Form
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        //metodo publico per assegnare priorità e numero alla form
        public void setForm(NewDocFiscaleParam parameters)
        {
            formControl(Form_State.Preparazione);

            param = parameters;

            if (param.docFiscale == DocFiscale.Fattura)
                docFiscaleLabel.Text = "Fattura";
            else
                docFiscaleLabel.Text = "Ricevuta";

            dataLabel.Text = param.data.ToShortDateString();

            if (param.dataScadenza.CompareTo(DateTime.MinValue) != 0)
                dataScadenzaLabel.Text = param.dataScadenza.ToShortDateString();

            periodoLabel.Text = "Dal " + param.dataInizio.ToString("dd/MM/yy") + " al " + param.dataFine.ToString("dd/MM/yy");
            sezioneLabel.Text = ((param.sezioneID == null) ? "---" : DBUtils.getNomeSezione(param.sezioneID, database));
            metodoPagLabel.Text = ((param.metodoPagDBValue == null) ? "---" : MetodiPagUtils.DBValueToString(param.metodoPagDBValue));

            searchBimbi();
        }

        public void setUserControlSearch(docFiscaliSearch UserControl)
        {
            this.docFiscaliSearch = UserControl;
        }

        public void setUserControlInsert(docFiscaliInsert UserControl)
        {
            this.docFiscaliInsert = UserControl;
        }

        public void setMdiParent(Form _MdiParent)
        {
            this.MainForm = _MdiParent;
        }


        //calcolo l'elenco dei bambini da generare
        private void searchBimbi()
        {
            this.ActiveControl = generaButton;

            Attesa att = new Attesa();
            att.Show();
            att.Refresh();

            docDGView.Rows.Clear();
            erroriTBox.Text = "";

            String queryPeriodo = !param.arretrati ? " AND p.dataInizio>=?dataInizioPeriodo" : "";

            opzSistema.dividiPerMetodoPag = param.ragSociale.dfGA_DividiPerMetodoPag;
            opzSistema.raggruppaIntestatari = param.ragSociale.dfGA_RaggruppaIntestatari;
            opzSistema.addPrePost = param.ragSociale.dfGA_AggTotaliPrePost;
            opzSistema.addRicariche = param.ragSociale.dfGA_AggRicariche;

            //creo query
            MySqlCommand command = new MySqlCommand(
                (opzSistema.dividiPerMetodoPag ? PagamentiUtils.selectPagamenti_genAuto_conMetodoPag : PagamentiUtils.selectPagamenti_genAuto)
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "s.ID", "sediServizi")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "m.ID", "sediModuli")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID", "sediBimbi")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "a1.ID", "sediAdulti1")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "a2.ID", "sediAdulti2")
                + SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "c.ID", "sediClienti")
                + "WHERE p.asilo=?asilo AND i.docID IS NULL " +
                    "AND ((p.modalita='Anticipato' AND p.dataInizio<=?dataFinePeriodo" + queryPeriodo + ") OR (p.modalita='Posticipato' AND p.dataFine<=?dataInizioPeriodo)) " +
                    "AND p.ragSocialeID=?ragSocialeID "
                + SediUtils.queryCondition(true, false, "sediServizi")
                + SediUtils.queryCondition(true, false, "sediModuli")
                + SediUtils.queryCondition(true, false, "sediBimbi")
                + SediUtils.queryCondition(true, false, "sediAdulti1")
                + SediUtils.queryCondition(true, false, "sediAdulti2")
                + SediUtils.queryCondition(true, false, "sediClienti")
                + (param.metodoPagDBValue == null ? "" : "AND i.metodoPag=?metodoPag ")
                + (param.sezioneID == null ? "" : "AND p.bimboID IN (SELECT bs.bimboID FROM bimbiSezioni AS bs WHERE sezioneID=?sezioneID) ")
                + (opzSistema.addPrePost ? "" : "AND (p.moduloID IS NULL OR p.tipo<>'PS' OR m.tipo<>'Anticipi-Ritardi') ")
                + (opzSistema.addRicariche ? "" : "AND p.tipo<>'PR' ")
                + (opzSistema.raggruppaIntestatari ? "ORDER BY i.adulto1ID ASC, i.adulto2ID ASC, clienteID ASC" : "ORDER BY p.bimboID ASC")
                + (opzSistema.dividiPerMetodoPag ? ", i.metodoPag ASC" : "")
            );

            command.Parameters.AddWithValue("?asilo", asiloString);
            command.Parameters.AddWithValue("?dataInizioPeriodo", param.dataInizio.Year.ToString("0000") + "-" + param.dataInizio.Month.ToString("00") + "-" + param.dataInizio.Day.ToString("00"));
            command.Parameters.AddWithValue("?dataFinePeriodo", param.dataFine.Year.ToString("0000") + "-" + param.dataFine.Month.ToString("00") + "-" + param.dataFine.Day.ToString("00"));
            command.Parameters.AddWithValue("?ragSocialeID", param.ragSociale.ragSocialeID);
            if (param.metodoPagDBValue != null)
                command.Parameters.AddWithValue("?metodoPag", param.metodoPagDBValue);
            if (param.sezioneID != null)
                command.Parameters.AddWithValue("?sezioneID", param.sezioneID);

            InfoNidoResult result = database.getResult(command);
            metodoPagNome.Visible = opzSistema.dividiPerMetodoPag;

            foreach (DataRow row in result.dataTable.Rows)
            {
                int rowIndex = docDGView.Rows.Count - 1;
                if (opzSistema.raggruppaIntestatari && docDGView.Rows.Count > 0
                    && ((row.IsNull("adulto1ID") && docDGView["adulto1ID", rowIndex].Value == null) || (!row.IsNull("adulto1ID") && docDGView["adulto1ID", rowIndex].Value != null && row["adulto1ID"].ToString() == docDGView["adulto1ID", rowIndex].Value.ToString()))
                    && ((row.IsNull("adulto2ID") && docDGView["adulto2ID", rowIndex].Value == null) || (!row.IsNull("adulto2ID") && docDGView["adulto2ID", rowIndex].Value != null && row["adulto2ID"].ToString() == docDGView["adulto2ID", rowIndex].Value.ToString()))
                    && ((row.IsNull("clienteID") && docDGView["clienteID", rowIndex].Value == null) || (!row.IsNull("clienteID") && docDGView["clienteID", rowIndex].Value != null && row["clienteID"].ToString() == docDGView["clienteID", rowIndex].Value.ToString()))
                    && (!opzSistema.dividiPerMetodoPag || row["metodoPag"].ToString() == docDGView["metodoPag", rowIndex].Value.ToString())
                    )
                {
                    docDGView["bimboNome", rowIndex].Tag = (int)docDGView["bimboNome", rowIndex].Tag + 1;

                    if ((int)docDGView["bimboNome", rowIndex].Tag <= 2)
                        docDGView["bimboNome", rowIndex].Value += ", " + row["bimboCognome"].ToString() + " " + row["bimboNome"].ToString();
                    else
                        docDGView["bimboNome", rowIndex].Value = docDGView["bimboNome", rowIndex].Tag.ToString() + " bambini";

                    if ((int)docDGView["bimboNome", rowIndex].Tag < 16)
                        docDGView["bimboNome", rowIndex].ToolTipText += "\n" + row["bimboCognome"].ToString() + " " + row["bimboNome"].ToString();
                    else if ((int)docDGView["bimboNome", rowIndex].Tag == 16)
                        docDGView["bimboNome", rowIndex].ToolTipText += "\n...";
                }
                else
                {
                    DataGridViewRow newRow = docDGView.Rows[docDGView.Rows.Add()];
                    newRow.Cells["bimboNome"].Value = row["bimboCognome"].ToString() + " " + row["bimboNome"].ToString();
                    newRow.Cells["bimboNome"].ToolTipText = row["bimboCognome"].ToString() + " " + row["bimboNome"].ToString();
                    newRow.Cells["intestatario"].Value = (!row.IsNull("adulto1ID") ? (row["adulto1Nome"].ToString() + " " + row["adulto1Cognome"].ToString()) : ((!row.IsNull("ragioneSociale") && row["ragioneSociale"].ToString().Length > 0) ? row["ragioneSociale"].ToString() : row["clienteNome"].ToString() + " " + row["clienteCognome"].ToString()));
                    newRow.Cells["intestatario"].Value += (!row.IsNull("adulto2ID") ? (", " + row["adulto2Nome"].ToString() + " " + row["adulto2Cognome"].ToString()) : "");
                    newRow.Cells["metodoPagNome"].Value = (opzSistema.dividiPerMetodoPag ? MetodiPagUtils.DBValueToString(row["metodoPag"].ToString()) : "");
                    newRow.Cells["metodoPag"].Value = (opzSistema.dividiPerMetodoPag ? row["metodoPag"].ToString() : "");
                    newRow.Cells["bimboID"].Value = (opzSistema.raggruppaIntestatari ? "" : row["bimboID"]);
                    newRow.Cells["adulto1ID"].Value = (row.IsNull("adulto1ID") ? null : row["adulto1ID"].ToString());
                    newRow.Cells["adulto2ID"].Value = (row.IsNull("adulto2ID") ? null : row["adulto2ID"].ToString());
                    newRow.Cells["clienteID"].Value = (row.IsNull("clienteID") ? null : row["clienteID"].ToString());
                    newRow.Cells["bimboNome"].Tag = 1;
                }
            }

            controlErrori();            //controllo errori e popolo la textbox

            docDGView.ClearSelection();
            countDocLabel.Text = docDGView.Rows.Count.ToString();

            att.Close();
        }


        private void controlErrori()
        {
            String altriErroriString = "";
            erroriCount = 0;
            erroriText = "";

            //controllo le voci standard
            DataTable dtVoci = RagSocialiUtils.getDfVociStandard(param.ragSociale.ragSocialeID, database);
            if (dtVoci != null)
            {
                Boolean descErrShow = false;
                Boolean quantitaErrShow = false;
                Boolean ivaErrShow = false;
                Boolean prezzoUnitaErrShow = false;

                foreach (DataRow dr in dtVoci.Rows)
                {
                    if (dr["descrizione"].ToString().Length == 0 && descErrShow == false)
                    {
                        altriErroriString += "\r\n- ERRORE: " + ResourceDocFiscali.docFiscaliInsAuto_AltreVociDescError;
                        descErrShow = true;
                        erroriCount++;
                    }
                    if (dr["quantita"].ToString().Length == 0 && quantitaErrShow == false)
                    {
                        altriErroriString += "\r\n- ERRORE: " + ResourceDocFiscali.docFiscaliInsAuto_AltreVociQuantitaError;
                        quantitaErrShow = true;
                        erroriCount++;
                    }
                    String doc_es_iva = OpzioniUtils.getValue("ricevute", "esenzioneIva");
                    if (!(param.docFiscale == DocFiscale.Ricevuta && doc_es_iva != null && doc_es_iva.CompareTo("1") == 0))
                    {
                        if (dr["iva"].ToString().Length == 0 && ivaErrShow == false)
                        {
                            altriErroriString += "\r\n- ERRORE: " + ResourceDocFiscali.docFiscaliInsAuto_AltreVociIvaError;
                            ivaErrShow = true;
                            erroriCount++;
                        }
                    }
                    if (dr["prezzoUnita"].ToString().Length == 0 && prezzoUnitaErrShow == false)
                    {
                        altriErroriString += "\r\n- ERRORE: " + ResourceDocFiscali.docFiscaliInsAuto_AltreVociPrezzoUnitaError;
                        prezzoUnitaErrShow = true;
                        erroriCount++;
                    }
                } 
            }


            erroriText = altriErroriString.Replace("ERRORE: ", "");


            countErroriLabel.Text = erroriCount.ToString();

            if (erroriCount > 0)
            {
                if(avvisiString.Length > 0)
                    erroriTBox.Text = "Ci sono degli errori e degli avvisi. E' necessario correggere gli errori e ricalcolare la lista col pulsante \"Correggi errori\".\n"
                                    + altriErroriString + avvisiString;
                else
                    erroriTBox.Text = "Ci sono degli errori. E' necessario correggerli e ricalcolare la lista dei bambini col pulsante \"Correggi errori\".\r\n"
                                    + altriErroriString;
            }
            else if (avvisiString.Length > 0)
                erroriTBox.Text = "Ci sono degli avvisi. E' possibile continuare comunque o correggerli e ricalcolare la lista dei bambini col pulsante \"Correggi errori\".\n"
                                    + avvisiString;
            else
                erroriTBox.Text = "";
        }


        //metodo che gestisce i controlli nei vari cambiamenti di stato
        private void formControl(Form_State state)
        {
            formState = state;

            switch (state)
            {
                case Form_State.Preparazione:
                    infoGBox.Visible = true;
                    docGBox.Visible = true;
                    generazioneGBox.Visible = false;
                    esitoGBox.Visible = false;
                    generaButton.Visible = true;
                    searchBimbiButton.Visible = true;
                    annullaButton.Visible = true;
                    stampButton.Visible = false;
                    chiudiButton.Visible = false;
                    break;
                case Form_State.Generazione:
                    infoGBox.Visible = false;
                    docGBox.Visible = false;
                    generazioneGBox.Visible = true;
                    esitoGBox.Visible = false;
                    generaButton.Visible = false;
                    searchBimbiButton.Visible = false;
                    annullaButton.Visible = true;
                    stampButton.Visible = false;
                    chiudiButton.Visible = false;
                    generaDocFiscali();
                    break;
                case Form_State.Esito:
                    infoGBox.Visible = false;
                    docGBox.Visible = false;
                    generazioneGBox.Visible = false;
                    esitoGBox.Visible = true;
                    generaButton.Visible = false;
                    searchBimbiButton.Visible = false;
                    annullaButton.Visible = false;
                    stampButton.Visible = true;
                    chiudiButton.Visible = true;
                    break;
            }
        }

        private void generaDocFiscali()
        {
            annullaGenerazione = false;
            String okString = ""; //per memorizzare il numero dei documenti generati
            String errString = ""; //per memorizzare gli errori nella generazione
            String errorMessage = null; //per memorizzare elenco messaggi d'errore
            int nOk = 0;
            int nErr = 0;
            docID_DataTable = new DataTable("DocFiscaliID");
            docID_DataTable.Columns.Add("docID");

            statoGenerazTBox.Text = "";
            progressBar.Minimum = 0;
            progressBar.Maximum = docDGView.Rows.Count;
            progressBar.Value = 0;
            String tBoxTMP = "";

            for (int k = 0; k < docDGView.Rows.Count; k++)
            {
                DataGridViewRow rig = (DataGridViewRow)docDGView.Rows[k];

                if (annullaGenerazione == true)
                    return;

                //identifico il cliente
                NewClienteBimboParam clienteBimbo = new NewClienteBimboParam();
                clienteBimbo.adulto1ID = rig.Cells["adulto1ID"].Value == null ? null : rig.Cells["adulto1ID"].Value.ToString();
                clienteBimbo.adulto2ID = rig.Cells["adulto2ID"].Value == null ? null : rig.Cells["adulto2ID"].Value.ToString();
                clienteBimbo.clienteID = rig.Cells["clienteID"].Value == null ? null : rig.Cells["clienteID"].Value.ToString();

                //se selezionato raggruppa per metodo pag allora modifico l'oggetto parametri mettendo quello del documento da generare
                if (opzSistema.dividiPerMetodoPag)
                    param.metodoPagDBValue = rig.Cells["metodoPag"].Value.ToString();

                //imposto la creazione del documento
                this.docFiscaliInsert.setNew(
                    (opzSistema.raggruppaIntestatari ? null : rig.Cells["bimboID"].Value.ToString()),
                    clienteBimbo,
                    param
                    );

                tBoxTMP = statoGenerazTBox.Text;
                statoGenerazTBox.Text = rig.Cells["bimboNome"].Value.ToString() + " (" + rig.Cells["intestatario"].Value.ToString() + ")   ...\r\n" + tBoxTMP;
                //esegue la generazione del singolo documento

                if (this.docFiscaliInsert.getNumVoci() != 0)
                {
                    if ((errorMessage = this.docFiscaliInsert.saveModify_ErrorString()) != null)
                    {
                        statoGenerazTBox.Text = rig.Cells["bimboNome"].Value.ToString() + " (" + rig.Cells["intestatario"].Value.ToString() + ")   Error\r\n" + tBoxTMP;
                        errString += "\r\n- " + rig.Cells["bimboNome"].Value.ToString() + " (" + rig.Cells["intestatario"].Value.ToString() + "): " + errorMessage.Replace("\r\n", " ") + ".";
                        nErr++;
                    }
                    else
                    {
                        param.numero = param.numero + 1;
                        statoGenerazTBox.Text = rig.Cells["bimboNome"].Value.ToString() + " (" + rig.Cells["intestatario"].Value.ToString() + ")   Ok\r\n" + tBoxTMP;
                        okString += "\r\n- " + rig.Cells["bimboNome"].Value.ToString() + " (" + rig.Cells["intestatario"].Value.ToString() + ")";
                        nOk++;

                        //salvo gli ID dei documenti appena creati
                        docID_DataTable.Rows.Add(new object[] {
                            this.docFiscaliInsert.DocumentoID
                        });
                    }
                }

                progressBar.Value = progressBar.Value + 1;
                Application.DoEvents(); //si refreshano le cose indietro
            }


            if (annullaGenerazione == false)
            {
                if (errString.Length > 0)
                    errString = "Numero dei documenti che non è stato possibile generare: " + nErr.ToString() + "\r\n" + errString;

                okString = "Numero documenti generati: " + nOk.ToString() + "\r\n" + okString + "\r\n\r\nE' possibile generare la stampa di tutti i documenti fiscali generati premendo il pulsante \"Stampa...\".";


                paramArray = new Object[docID_DataTable.Rows.Count];
                for (int rowInt = 0; rowInt < docID_DataTable.Rows.Count; rowInt++)
                {
                    paramArray[rowInt] = new DocFiscaleParam(docID_DataTable.Rows[rowInt]["docID"].ToString(), null);
                }


                esitoBimbiTBox.Text = okString;
                esitoErroriTBox.Text = errString;

                formControl(Form_State.Esito);

                String IDselected = this.docFiscaliSearch.getSelectedID();
                this.docFiscaliSearch.executeSearch();
                this.docFiscaliSearch.selectID(IDselected);

                this.ActiveControl = stampButton;
            }

        }


        private void generaButton_Click(object sender, EventArgs e)
        {
            controlErrori();
            if(erroriCount > 0)
            {
                MessageBox.Show("Per continuare è prima necessario correggere le voci segnalate come \"ERRORE\" nella finestra degli avvisi.\r\n\r\nCorrezioni:"
                    + erroriText, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            formControl(Form_State.Generazione);
        }

        private void annullaButton_Click(object sender, EventArgs e)
        {
            if (formState == Form_State.Generazione)
            {
                annullaGenerazione = true;
                if (docID_DataTable.Rows.Count == 0)
                {
                    this.Close();
                    return;
                }

                if (MessageBox.Show(ResourceDocFiscali.annullaAutoInsertMantenereDocGenerati,
                    titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    //cancello tutti i documenti generati
                    foreach (DataRow dr in docID_DataTable.Rows)
                    {
                        DocFiscaliUtils.deleteDocFiscaleFromDB(dr["docID"].ToString(), database);
                    }
                }
                else
                {
                    //solo reset tabella
                    String IDselected = this.docFiscaliSearch.getSelectedID();
                    this.docFiscaliSearch.executeSearch();
                    this.docFiscaliSearch.selectID(IDselected);
                }
            }

            this.Close();
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        private void stampButton_Click(object sender, EventArgs e)
        {
            StampeSelect stampForm = new StampeSelect();
            stampForm.setDatabase(database);
            stampForm.setMdiParent(MainForm);
            stampForm.addCategoriaTipoMultiple("DocFiscali", "Stampa singola", paramArray);
            stampForm.ShowDialog();
        }

        private void searchBimbiButton_Click(object sender, EventArgs e)
        {
            searchBimbi();
        }

        private void bimbiDGView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == docDGView.Columns["Elimina"].Index)
            {
                docDGView.Rows.RemoveAt(e.RowIndex);
                docDGView.ClearSelection();
                countDocLabel.Text = docDGView.Rows.Count.ToString();
                controlErrori();
            }
        }

        private void bimbiDGView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (docDGView.Columns[e.ColumnIndex].Name.CompareTo("Elimina") == 0 && e.RowIndex >= 0)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                e.Graphics.DrawImage(
                                        InfoNido_Admin.Properties.Resources.Clear_small,
                                        e.CellBounds.Left + 5, e.CellBounds.Top + 5,
                                        e.CellBounds.Width - 10, e.CellBounds.Height - 10);
                e.Handled = true;

            }

        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.message = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titoloLabel = new System.Windows.Forms.Label();
            this.generaButton = new System.Windows.Forms.Button();
            this.annullaButton = new System.Windows.Forms.Button();
            this.infoGBox = new System.Windows.Forms.GroupBox();
            this.metodoPagLabel = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.sezioneLabel = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dataScadenzaLabel = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.periodoLabel = new System.Windows.Forms.Label();
            this.dataLabel = new System.Windows.Forms.Label();
            this.docFiscaleLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.docGBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.countErroriLabel = new System.Windows.Forms.Label();
            this.countDocLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.docDGView = new System.Windows.Forms.DataGridView();
            this.erroriTBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.generazioneGBox = new System.Windows.Forms.GroupBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statoGenerazTBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.esitoGBox = new System.Windows.Forms.GroupBox();
            this.esitoErroriTBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.esitoBimbiTBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.searchBimbiButton = new System.Windows.Forms.Button();
            this.stampButton = new System.Windows.Forms.Button();
            this.chiudiButton = new System.Windows.Forms.Button();
            this.bimboNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.intestatario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.metodoPagNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Elimina = new System.Windows.Forms.DataGridViewButtonColumn();
            this.bimboID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adulto1ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adulto2ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clienteID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.metodoPag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.infoGBox.SuspendLayout();
            this.docGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docDGView)).BeginInit();
            this.flowLayoutPanel.SuspendLayout();
            this.generazioneGBox.SuspendLayout();
            this.esitoGBox.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // message
            // 
            this.message.Location = new System.Drawing.Point(96, 45);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(494, 39);
            this.message.TabIndex = 72;
            this.message.Text = "Questa procedura consente di generare i documenti fiscali per i bambini con pagamenti in sospeso.\r\nRimuovere dalla lista i ducumenti che non si desidera creare in questo momento.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::InfoNido_Admin.Properties.Resources.Documents_Piu;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(77, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 70;
            this.pictureBox1.TabStop = false;
            // 
            // titoloLabel
            // 
            this.titoloLabel.AutoSize = true;
            this.titoloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titoloLabel.Location = new System.Drawing.Point(95, 12);
            this.titoloLabel.Name = "titoloLabel";
            this.titoloLabel.Size = new System.Drawing.Size(324, 20);
            this.titoloLabel.TabIndex = 71;
            this.titoloLabel.Text = "Generazione automatica dei pagamenti";
            // 
            // generaButton
            // 
            this.generaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.generaButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.generaButton.Image = global::InfoNido_Admin.Properties.Resources.Conferma_small;
            this.generaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.generaButton.Location = new System.Drawing.Point(490, 3);
            this.generaButton.Name = "generaButton";
            this.generaButton.Padding = new System.Windows.Forms.Padding(2);
            this.generaButton.Size = new System.Drawing.Size(88, 34);
            this.generaButton.TabIndex = 73;
            this.generaButton.Text = "Genera";
            this.generaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.generaButton.UseVisualStyleBackColor = true;
            this.generaButton.Click += new System.EventHandler(this.generaButton_Click);
            // 
            // annullaButton
            // 
            this.annullaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.annullaButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.annullaButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.annullaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annullaButton.Location = new System.Drawing.Point(278, 3);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Padding = new System.Windows.Forms.Padding(2);
            this.annullaButton.Size = new System.Drawing.Size(88, 34);
            this.annullaButton.TabIndex = 74;
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.annullaButton.UseVisualStyleBackColor = true;
            this.annullaButton.Click += new System.EventHandler(this.annullaButton_Click);
            // 
            // infoGBox
            // 
            this.infoGBox.Controls.Add(this.metodoPagLabel);
            this.infoGBox.Controls.Add(this.label14);
            this.infoGBox.Controls.Add(this.sezioneLabel);
            this.infoGBox.Controls.Add(this.label16);
            this.infoGBox.Controls.Add(this.dataScadenzaLabel);
            this.infoGBox.Controls.Add(this.label12);
            this.infoGBox.Controls.Add(this.periodoLabel);
            this.infoGBox.Controls.Add(this.dataLabel);
            this.infoGBox.Controls.Add(this.docFiscaleLabel);
            this.infoGBox.Controls.Add(this.label3);
            this.infoGBox.Controls.Add(this.label4);
            this.infoGBox.Controls.Add(this.label1);
            this.infoGBox.Location = new System.Drawing.Point(3, 3);
            this.infoGBox.Name = "infoGBox";
            this.infoGBox.Size = new System.Drawing.Size(575, 66);
            this.infoGBox.TabIndex = 1;
            this.infoGBox.TabStop = false;
            this.infoGBox.Text = " Informazioni sulla generazione dei documenti ";
            // 
            // metodoPagLabel
            // 
            this.metodoPagLabel.AutoEllipsis = true;
            this.metodoPagLabel.Location = new System.Drawing.Point(461, 44);
            this.metodoPagLabel.Name = "metodoPagLabel";
            this.metodoPagLabel.Size = new System.Drawing.Size(92, 13);
            this.metodoPagLabel.TabIndex = 13;
            this.metodoPagLabel.Text = "---";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.DimGray;
            this.label14.Location = new System.Drawing.Point(386, 44);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(70, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Metodo pag.:";
            // 
            // sezioneLabel
            // 
            this.sezioneLabel.AutoEllipsis = true;
            this.sezioneLabel.Location = new System.Drawing.Point(461, 26);
            this.sezioneLabel.Name = "sezioneLabel";
            this.sezioneLabel.Size = new System.Drawing.Size(92, 13);
            this.sezioneLabel.TabIndex = 11;
            this.sezioneLabel.Text = "---";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Location = new System.Drawing.Point(408, 26);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 13);
            this.label16.TabIndex = 10;
            this.label16.Text = "Sezione:";
            // 
            // dataScadenzaLabel
            // 
            this.dataScadenzaLabel.AutoEllipsis = true;
            this.dataScadenzaLabel.Location = new System.Drawing.Point(297, 44);
            this.dataScadenzaLabel.Name = "dataScadenzaLabel";
            this.dataScadenzaLabel.Size = new System.Drawing.Size(71, 13);
            this.dataScadenzaLabel.TabIndex = 9;
            this.dataScadenzaLabel.Text = "---";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.DimGray;
            this.label12.Location = new System.Drawing.Point(233, 44);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Scadenza:";
            // 
            // periodoLabel
            // 
            this.periodoLabel.AutoEllipsis = true;
            this.periodoLabel.Location = new System.Drawing.Point(62, 44);
            this.periodoLabel.Name = "periodoLabel";
            this.periodoLabel.Size = new System.Drawing.Size(166, 13);
            this.periodoLabel.TabIndex = 7;
            this.periodoLabel.Text = "Dal 99/99/999 al 99/99/9999";
            // 
            // dataLabel
            // 
            this.dataLabel.AutoEllipsis = true;
            this.dataLabel.Location = new System.Drawing.Point(297, 26);
            this.dataLabel.Name = "dataLabel";
            this.dataLabel.Size = new System.Drawing.Size(71, 13);
            this.dataLabel.TabIndex = 6;
            this.dataLabel.Text = "---";
            // 
            // docFiscaleLabel
            // 
            this.docFiscaleLabel.AutoEllipsis = true;
            this.docFiscaleLabel.Location = new System.Drawing.Point(62, 26);
            this.docFiscaleLabel.Name = "docFiscaleLabel";
            this.docFiscaleLabel.Size = new System.Drawing.Size(111, 13);
            this.docFiscaleLabel.TabIndex = 4;
            this.docFiscaleLabel.Text = "---";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(10, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Periodo:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(234, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Emissione:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(25, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tipo:";
            // 
            // docGBox
            // 
            this.docGBox.Controls.Add(this.label2);
            this.docGBox.Controls.Add(this.countErroriLabel);
            this.docGBox.Controls.Add(this.countDocLabel);
            this.docGBox.Controls.Add(this.label9);
            this.docGBox.Controls.Add(this.docDGView);
            this.docGBox.Controls.Add(this.erroriTBox);
            this.docGBox.Controls.Add(this.label7);
            this.docGBox.Controls.Add(this.label5);
            this.docGBox.Location = new System.Drawing.Point(3, 78);
            this.docGBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.docGBox.Name = "docGBox";
            this.docGBox.Padding = new System.Windows.Forms.Padding(8);
            this.docGBox.Size = new System.Drawing.Size(575, 327);
            this.docGBox.TabIndex = 2;
            this.docGBox.TabStop = false;
            this.docGBox.Text = " Lista documenti ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(464, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Totale errori:";
            // 
            // countErroriLabel
            // 
            this.countErroriLabel.AutoEllipsis = true;
            this.countErroriLabel.ForeColor = System.Drawing.Color.DimGray;
            this.countErroriLabel.Location = new System.Drawing.Point(531, 200);
            this.countErroriLabel.Name = "countErroriLabel";
            this.countErroriLabel.Size = new System.Drawing.Size(33, 13);
            this.countErroriLabel.TabIndex = 10;
            this.countErroriLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // countDocLabel
            // 
            this.countDocLabel.AutoEllipsis = true;
            this.countDocLabel.ForeColor = System.Drawing.Color.DimGray;
            this.countDocLabel.Location = new System.Drawing.Point(531, 21);
            this.countDocLabel.Name = "countDocLabel";
            this.countDocLabel.Size = new System.Drawing.Size(33, 13);
            this.countDocLabel.TabIndex = 7;
            this.countDocLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.DimGray;
            this.label9.Location = new System.Drawing.Point(438, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(92, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Totale documenti:";
            // 
            // docDGView
            // 
            this.docDGView.AllowUserToAddRows = false;
            this.docDGView.AllowUserToDeleteRows = false;
            this.docDGView.AllowUserToResizeRows = false;
            this.docDGView.BackgroundColor = System.Drawing.Color.White;
            this.docDGView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.docDGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.docDGView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.bimboNome,
            this.intestatario,
            this.metodoPagNome,
            this.Elimina,
            this.bimboID,
            this.adulto1ID,
            this.adulto2ID,
            this.clienteID,
            this.metodoPag});
            this.docDGView.Location = new System.Drawing.Point(11, 40);
            this.docDGView.MultiSelect = false;
            this.docDGView.Name = "docDGView";
            this.docDGView.ReadOnly = true;
            this.docDGView.RowHeadersVisible = false;
            this.docDGView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.docDGView.Size = new System.Drawing.Size(553, 149);
            this.docDGView.TabIndex = 5;
            this.docDGView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.bimbiDGView_CellClick);
            this.docDGView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.bimbiDGView_CellPainting);
            // 
            // erroriTBox
            // 
            this.erroriTBox.BackColor = System.Drawing.Color.White;
            this.erroriTBox.Location = new System.Drawing.Point(11, 219);
            this.erroriTBox.Multiline = true;
            this.erroriTBox.Name = "erroriTBox";
            this.erroriTBox.ReadOnly = true;
            this.erroriTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.erroriTBox.Size = new System.Drawing.Size(553, 97);
            this.erroriTBox.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(11, 200);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Avvisi di errore";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(11, 21);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(237, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Elenco dei documento fiscali che verranno creati";
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Controls.Add(this.infoGBox);
            this.flowLayoutPanel.Controls.Add(this.docGBox);
            this.flowLayoutPanel.Controls.Add(this.generazioneGBox);
            this.flowLayoutPanel.Controls.Add(this.esitoGBox);
            this.flowLayoutPanel.Location = new System.Drawing.Point(9, 103);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(581, 408);
            this.flowLayoutPanel.TabIndex = 77;
            // 
            // generazioneGBox
            // 
            this.generazioneGBox.Controls.Add(this.progressBar);
            this.generazioneGBox.Controls.Add(this.statoGenerazTBox);
            this.generazioneGBox.Controls.Add(this.label13);
            this.generazioneGBox.Location = new System.Drawing.Point(3, 411);
            this.generazioneGBox.Name = "generazioneGBox";
            this.generazioneGBox.Padding = new System.Windows.Forms.Padding(8);
            this.generazioneGBox.Size = new System.Drawing.Size(575, 402);
            this.generazioneGBox.TabIndex = 5;
            this.generazioneGBox.TabStop = false;
            this.generazioneGBox.Text = " Generazione ";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(11, 359);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(553, 32);
            this.progressBar.TabIndex = 3;
            // 
            // statoGenerazTBox
            // 
            this.statoGenerazTBox.BackColor = System.Drawing.Color.White;
            this.statoGenerazTBox.Location = new System.Drawing.Point(11, 40);
            this.statoGenerazTBox.Multiline = true;
            this.statoGenerazTBox.Name = "statoGenerazTBox";
            this.statoGenerazTBox.ReadOnly = true;
            this.statoGenerazTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.statoGenerazTBox.Size = new System.Drawing.Size(553, 306);
            this.statoGenerazTBox.TabIndex = 2;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.DimGray;
            this.label13.Location = new System.Drawing.Point(11, 21);
            this.label13.Margin = new System.Windows.Forms.Padding(3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(233, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Informazioni sull'avanzamento della generazione";
            // 
            // esitoGBox
            // 
            this.esitoGBox.Controls.Add(this.esitoErroriTBox);
            this.esitoGBox.Controls.Add(this.label6);
            this.esitoGBox.Controls.Add(this.esitoBimbiTBox);
            this.esitoGBox.Controls.Add(this.label8);
            this.esitoGBox.Location = new System.Drawing.Point(3, 819);
            this.esitoGBox.Name = "esitoGBox";
            this.esitoGBox.Padding = new System.Windows.Forms.Padding(8);
            this.esitoGBox.Size = new System.Drawing.Size(575, 402);
            this.esitoGBox.TabIndex = 3;
            this.esitoGBox.TabStop = false;
            this.esitoGBox.Text = " Esito generazione ";
            // 
            // esitoErroriTBox
            // 
            this.esitoErroriTBox.BackColor = System.Drawing.Color.White;
            this.esitoErroriTBox.Location = new System.Drawing.Point(11, 294);
            this.esitoErroriTBox.Multiline = true;
            this.esitoErroriTBox.Name = "esitoErroriTBox";
            this.esitoErroriTBox.ReadOnly = true;
            this.esitoErroriTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.esitoErroriTBox.Size = new System.Drawing.Size(553, 97);
            this.esitoErroriTBox.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(11, 275);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Avvisi di errore";
            // 
            // esitoBimbiTBox
            // 
            this.esitoBimbiTBox.BackColor = System.Drawing.Color.White;
            this.esitoBimbiTBox.Location = new System.Drawing.Point(11, 40);
            this.esitoBimbiTBox.Multiline = true;
            this.esitoBimbiTBox.Name = "esitoBimbiTBox";
            this.esitoBimbiTBox.ReadOnly = true;
            this.esitoBimbiTBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.esitoBimbiTBox.Size = new System.Drawing.Size(553, 224);
            this.esitoBimbiTBox.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Location = new System.Drawing.Point(11, 21);
            this.label8.Margin = new System.Windows.Forms.Padding(3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(178, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Informazioni sull'esito dell'operazione";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.generaButton);
            this.flowLayoutPanel2.Controls.Add(this.searchBimbiButton);
            this.flowLayoutPanel2.Controls.Add(this.annullaButton);
            this.flowLayoutPanel2.Controls.Add(this.stampButton);
            this.flowLayoutPanel2.Controls.Add(this.chiudiButton);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(9, 518);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(581, 40);
            this.flowLayoutPanel2.TabIndex = 78;
            // 
            // searchBimbiButton
            // 
            this.searchBimbiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBimbiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.searchBimbiButton.Image = global::InfoNido_Admin.Properties.Resources.RotateRight_small;
            this.searchBimbiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.searchBimbiButton.Location = new System.Drawing.Point(372, 3);
            this.searchBimbiButton.Name = "searchBimbiButton";
            this.searchBimbiButton.Padding = new System.Windows.Forms.Padding(2);
            this.searchBimbiButton.Size = new System.Drawing.Size(112, 34);
            this.searchBimbiButton.TabIndex = 77;
            this.searchBimbiButton.Text = "Correggi errori";
            this.searchBimbiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.searchBimbiButton.UseVisualStyleBackColor = true;
            this.searchBimbiButton.Click += new System.EventHandler(this.searchBimbiButton_Click);
            // 
            // stampButton
            // 
            this.stampButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.stampButton.AutoSize = true;
            this.stampButton.Image = global::InfoNido_Admin.Properties.Resources.Stampe_small;
            this.stampButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stampButton.Location = new System.Drawing.Point(184, 3);
            this.stampButton.Name = "stampButton";
            this.stampButton.Padding = new System.Windows.Forms.Padding(2);
            this.stampButton.Size = new System.Drawing.Size(88, 34);
            this.stampButton.TabIndex = 76;
            this.stampButton.Text = "Stampa...";
            this.stampButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stampButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.stampButton.UseVisualStyleBackColor = true;
            this.stampButton.Click += new System.EventHandler(this.stampButton_Click);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chiudiButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.chiudiButton.Image = global::InfoNido_Admin.Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chiudiButton.Location = new System.Drawing.Point(90, 3);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Padding = new System.Windows.Forms.Padding(2);
            this.chiudiButton.Size = new System.Drawing.Size(88, 34);
            this.chiudiButton.TabIndex = 75;
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chiudiButton.UseVisualStyleBackColor = true;
            this.chiudiButton.Click += new System.EventHandler(this.chiudiButton_Click);
            // 
            // bimboNome
            // 
            this.bimboNome.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.bimboNome.HeaderText = "Bambino";
            this.bimboNome.Name = "bimboNome";
            this.bimboNome.ReadOnly = true;
            this.bimboNome.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // intestatario
            // 
            this.intestatario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.intestatario.HeaderText = "Intestatario";
            this.intestatario.MinimumWidth = 150;
            this.intestatario.Name = "intestatario";
            this.intestatario.ReadOnly = true;
            this.intestatario.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // metodoPagNome
            // 
            this.metodoPagNome.HeaderText = "Metodo pag.";
            this.metodoPagNome.Name = "metodoPagNome";
            this.metodoPagNome.ReadOnly = true;
            this.metodoPagNome.Width = 110;
            // 
            // Elimina
            // 
            this.Elimina.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Elimina.HeaderText = "";
            this.Elimina.MinimumWidth = 22;
            this.Elimina.Name = "Elimina";
            this.Elimina.ReadOnly = true;
            this.Elimina.Width = 22;
            // 
            // bimboID
            // 
            this.bimboID.HeaderText = "bimboID";
            this.bimboID.Name = "bimboID";
            this.bimboID.ReadOnly = true;
            this.bimboID.Visible = false;
            // 
            // adulto1ID
            // 
            this.adulto1ID.HeaderText = "adulto1ID";
            this.adulto1ID.Name = "adulto1ID";
            this.adulto1ID.ReadOnly = true;
            this.adulto1ID.Visible = false;
            // 
            // adulto2ID
            // 
            this.adulto2ID.HeaderText = "adulto2ID";
            this.adulto2ID.Name = "adulto2ID";
            this.adulto2ID.ReadOnly = true;
            this.adulto2ID.Visible = false;
            // 
            // clienteID
            // 
            this.clienteID.HeaderText = "clienteID";
            this.clienteID.Name = "clienteID";
            this.clienteID.ReadOnly = true;
            this.clienteID.Visible = false;
            // 
            // metodoPag
            // 
            this.metodoPag.HeaderText = "metodoPag";
            this.metodoPag.Name = "metodoPag";
            this.metodoPag.ReadOnly = true;
            this.metodoPag.Visible = false;
            // 
            // docFiscaliAutoInsert
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(599, 570);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel);
            this.Controls.Add(this.message);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.titoloLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "docFiscaliAutoInsert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inserimento documenti fiscali";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.infoGBox.ResumeLayout(false);
            this.infoGBox.PerformLayout();
            this.docGBox.ResumeLayout(false);
            this.docGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docDGView)).EndInit();
            this.flowLayoutPanel.ResumeLayout(false);
            this.generazioneGBox.ResumeLayout(false);
            this.generazioneGBox.PerformLayout();
            this.esitoGBox.ResumeLayout(false);
            this.esitoGBox.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label message;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label titoloLabel;
        private System.Windows.Forms.Button generaButton;
        private System.Windows.Forms.Button annullaButton;
        private System.Windows.Forms.GroupBox infoGBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label periodoLabel;
        private System.Windows.Forms.Label dataLabel;
        private System.Windows.Forms.Label docFiscaleLabel;
        private System.Windows.Forms.GroupBox docGBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox erroriTBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.GroupBox esitoGBox;
        private System.Windows.Forms.TextBox esitoBimbiTBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button chiudiButton;
        private System.Windows.Forms.Button stampButton;
        private System.Windows.Forms.TextBox esitoErroriTBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button searchBimbiButton;
        private System.Windows.Forms.DataGridView docDGView;
        private System.Windows.Forms.Label countDocLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label dataScadenzaLabel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label countErroriLabel;
        private System.Windows.Forms.GroupBox generazioneGBox;
        private System.Windows.Forms.TextBox statoGenerazTBox;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label metodoPagLabel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label sezioneLabel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DataGridViewTextBoxColumn bimboNome;
        private System.Windows.Forms.DataGridViewTextBoxColumn intestatario;
        private System.Windows.Forms.DataGridViewTextBoxColumn metodoPagNome;
        private System.Windows.Forms.DataGridViewButtonColumn Elimina;
        private System.Windows.Forms.DataGridViewTextBoxColumn bimboID;
        private System.Windows.Forms.DataGridViewTextBoxColumn adulto1ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn adulto2ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clienteID;
        private System.Windows.Forms.DataGridViewTextBoxColumn metodoPag;
    }
}
