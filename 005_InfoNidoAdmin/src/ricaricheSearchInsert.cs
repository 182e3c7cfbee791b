/*
 * Lists children with rechargeable contracts on the left and, for the selected child and the
 * chosen module or service, shows its prepaid recharges and the consumptions charged against each
 * one. executeSearch fills the child grid from the filter radios and the search text. Selecting a
 * child rebuilds serviziCoBox from that child's active and expired contracts, and selecting an
 * item, or changing the period controls, runs serviziCoBox_SelectedIndexChanged, which queries
 * recharges and consumptions, walks them in date order to compute running balances and adds the
 * grid rows. The first letter of each row's hidden ID cell tells its kind apart (R recharge, E
 * consumption, A notice), and the painter, click and hover handlers all branch on that letter.
 * setDatabase must be called before any search, and the static inizializzazioneInCorso flag keeps
 * the handlers idle while it is true.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using InfoNido_Admin.Ricariche;

using InfoNido;

namespace InfoNido_Admin {

    public partial class ricaricheSearchInsert : UserControl {
        /// <summary>
        /// Caption used by every message box this control shows.
        /// </summary>
        private const string titoloForm = "Ricariche";
        /// <summary>
        /// Static, so it is shared by every instance of this control. While it is true,
        /// executeSearch, the filter handlers, bimbiDataGrid_SelectionChanged and
        /// serviziCoBox_SelectedIndexChanged return early, so designer defaults and initial values
        /// set in code raise no queries. In this file it is only ever set to true, in the
        /// constructor.
        /// </summary>
        public static bool inizializzazioneInCorso = true;
        /// <summary>
        /// Row background colours by index: 0 and 1 alternate between successive recharges through
        /// i%2, and 0 is also used for notices. 2 (MistyRose) marks consumptions not covered by a
        /// valid recharge, and 3 (Yellow) marks module presences whose totals report an alert or
        /// error. The click and hover handlers compare row colours with entries 2 and 3, so
        /// changing a colour here also changes which rows are treated as warnings.
        /// </summary>
        private Color[] backColorArray = new Color[]{Color.White, Color.Azure, Color.MistyRose, Color.Yellow};
        /// <summary>
        /// Read by getEuroString to choose VAT-inclusive amounts; nothing in this file sets it to
        /// anything but true.
        /// </summary>
        private bool importiIvati = true;
        private InfoNidoDB database;
        /// <summary>
        /// Write permission for recharges, read in setDatabase; it decides whether the modifica and
        /// elimina icons are shown and whether clicks on them act.
        /// </summary>
        private bool permessoScritturaRicariche;
        /// <summary>
        /// Write permission for fiscal documents; without it the docFiscale column is hidden and
        /// clicks on it never issue a document.
        /// </summary>
        private bool permessoScritturaDocFiscali;
        /// <summary>
        /// True while executeSearch rebinds bimbiDataGrid, so any SelectionChanged raised by the
        /// rebinding is ignored and the recharge list is built only once, after the rebinding ends.
        /// </summary>
        private bool ricercaInCorso;
        /// <summary>
        /// ID of the child whose recharges are shown. bimbiDataGrid_SelectionChanged sets it, or
        /// sets it to null when no child is selected, and it feeds every recharge query, the
        /// deletion check, the new-recharge parameters and the print parameters.
        /// </summary>
        private string selBimboID;
        /// <summary>
        /// Running balance used while the rows are built, then replaced with the balance returned
        /// by RicaricheUtils for the selected item and shown in saldoLabel.
        /// </summary>
        private decimal saldo;

        public ricaricheSearchInsert() {
            InitializeComponent();
            // Set again right after InitializeComponent, so the handlers raised by the assignments
            // below (period combo index, start date) find it true and return; no query can run
            // before setDatabase supplies a database.
            inizializzazioneInCorso = true;
            // Index 1 is "Ultime 3 ricariche", so by default the list starts from the third most
            // recent recharge.
            periodoComboBox.SelectedIndex = 1;
            // The "Dal" date defaults to one month back; the "al" picker keeps its default of the
            // current date.
            dalDTPicker.Value = DateTime.Now.AddMonths(-1);
            // The tooltip refers to the yellow rows that addErogModulo creates for presences with
            // an alert or error, and it shows only when those rows have made warningPBox visible.
            new ToolTip(){IsBalloon=false, ToolTipIcon=ToolTipIcon.None}.SetToolTip(warningPBox, "Si sono verificati degli errori durante il calcolo del saldo. Verifica le righe evidenziate in giallo.");
        }

        /// <summary>
        /// Stores the database connection, reads both write permissions for the current user and
        /// restores the last child filter. The docFiscale column is hidden outright without the
        /// fiscal-document permission, while the modifica and elimina icons are blanked row by row
        /// in addRicarica.
        /// </summary>
        public void setDatabase(InfoNidoDB db) {
            database = db;
            permessoScritturaRicariche=LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.RicaricheS);
            permessoScritturaDocFiscali = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.DocFiscaliS);
            if(!permessoScritturaDocFiscali) {
                ricaricheDGView.Columns["docFiscale"].Visible=false;
            }
            // No serviziCoBox item exists yet, so the threshold in the filter label is formatted
            // as a plain price.
            aggiornaTestoFiltroNotifiche();
            // The saved value is the code written by Filter_CheckedChanged: 0 all children, 1
            // balance problem, 2 active contract. A missing or empty value keeps the designer
            // default, tuttiFilter checked; int.Parse throws on text that is not a number, and
            // numbers other than 0, 1 or 2 are ignored. Checking a radio here raises
            // Filter_CheckedChanged, which returns at once while inizializzazioneInCorso is true.
            string cond=PreferenzeUtils.getValoreText("ricariche_lastSearch", database);
            if(cond!=null && cond.Length>0) {
                switch(int.Parse(cond)) {
                case 0:
                    tuttiFilter.Checked=true;
                    return;
                case 1:
                    eccedentiFilter.Checked=true;
                    return;
                case 2:
                    contrattoAttFilter.Checked=true;
                    return;
                }
            }
        }

        /// <summary>
        /// Reloads the child grid from the filter radios and the search text, then, through
        /// bimbiDataGrid_SelectionChanged and selectBimboID, the recharge list for the child shown
        /// before.
        /// </summary>
        public void executeSearch() {
            // Captured before the grid is rebound so that selectBimboID can reselect the same
            // child afterwards. This local variable is separate from the selBimboID field, and it
            // holds the text "null" when nothing is selected.
            string selBimboID=getSelectedBimboID();
            MySql.Data.MySqlClient.MySqlCommand cmd=null;
            // Returns before changing any control, so nothing is searched during initialization.
            if(inizializzazioneInCorso) {
                return;
            }
            ricercaInCorso=true;
            warningPBox.Visible=false;
            // All three queries return DISTINCT child rows whose name, surname or city contains
            // the search text and that have a contract for the current school type with at least
            // one module or service marked ricarica='1', plus the site restrictions from
            // SediUtils. The active-contract filter also requires the contract to cover today's
            // date.
            if(contrattoAttFilter.Checked) {
                cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT b.ID, b.cognome, b.nome, b.citta, b.dataNascita "
                        +"FROM bimbi AS b "+SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID")
                        +" JOIN contratti AS c ON b.ID=c.bimboID WHERE "+SediUtils.queryCondition(false, true)
                        +" (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta) "
                        +"AND c.dataInizio<=CURRENT_DATE AND CURRENT_DATE<=c.dataFine AND c.asilo=?asilo "
                        +"AND ((c.ID IN (SELECT DISTINCT cs.contrattoID FROM contrattiServizi AS cs "
                        +"JOIN servizi AS s ON cs.servizioID=s.ID WHERE s.ricarica='1')) OR "
                        +"     (c.ID IN (SELECT DISTINCT cm.contrattoID FROM contrattiModuli AS cm "
                        +"JOIN moduli AS m ON cm.moduloID=m.ID WHERE m.ricarica='1'))) "
                        +"ORDER BY b.cognome ASC, b.nome ASC");
            } else if(eccedentiFilter.Checked) {
                // The balance-problem filter starts from every child with a rechargeable module or
                // service, through two queries joined by UNION, one for modules and one for
                // services. Children in good standing are removed below, after the query.
                cmd=new MySql.Data.MySqlClient.MySqlCommand("(SELECT DISTINCT  b.ID, b.cognome, b.nome, b.citta, b.dataNascita "
                        +"FROM contratti AS c JOIN contrattiModuli AS cm ON c.ID=cm.contrattoID "
                        +"JOIN moduli AS m ON cm.moduloID=m.ID JOIN bimbi AS b ON c.bimboID=b.ID "
                        +SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID")
                        +"WHERE "+SediUtils.queryCondition(false, true)+" c.asilo=?asilo "
                        +"AND m.ricarica='1' AND (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta) ) "
                        +"UNION (SELECT DISTINCT  b.ID, b.cognome, b.nome, b.citta, b.dataNascita "
                        +"FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID "
                        +"JOIN servizi AS s ON cs.servizioID=s.ID "
                        +"JOIN bimbi AS b ON c.bimboID=b.ID "
                        +SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID")
                        +"WHERE "+SediUtils.queryCondition(false, true)+" c.asilo=?asilo AND s.ricarica='1' "
                        +"AND (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta)) "
                        +"ORDER BY cognome ASC, nome ASC");
            } else {
                // "Tutti" is the active-contract query without the date condition, so children
                // whose only rechargeable contracts have expired are listed too.
                cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT b.ID, b.cognome, b.nome, b.citta, b.dataNascita "
                        +"FROM bimbi AS b "+SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID")
                        +" JOIN contratti AS c ON b.ID=c.bimboID WHERE "+SediUtils.queryCondition(false, true)
                        +" (b.nome LIKE ?nome OR b.cognome LIKE ?cognome OR b.citta LIKE ?citta) AND c.asilo=?asilo "
                        +"AND ((c.ID IN (SELECT DISTINCT cs.contrattoID FROM contrattiServizi AS cs "
                        +"JOIN servizi AS s ON cs.servizioID=s.ID WHERE s.ricarica='1')) OR "
                        +"     (c.ID IN (SELECT DISTINCT cm.contrattoID FROM contrattiModuli AS cm "
                        +"JOIN moduli AS m ON cm.moduloID=m.ID WHERE m.ricarica='1'))) "
                        +"ORDER BY b.cognome ASC, b.nome ASC");
            }
            // The same search text, wrapped in % wildcards, fills all three LIKE parameters; an
            // empty search box becomes "%%" and matches every non-null name, surname or city.
            cmd.Parameters.AddWithValue("?nome", "%"+searchBox.Text+"%");
            cmd.Parameters.AddWithValue("?cognome", "%"+searchBox.Text+"%");
            cmd.Parameters.AddWithValue("?citta", "%"+searchBox.Text+"%");
            // The contract school type follows the program edition: "Nido" when SoftwareUtils
            // reports VER_INFONIDO_ADMIN, "Materna" otherwise. bimbiDataGrid_SelectionChanged
            // makes the same choice for its contract queries.
            if(SoftwareUtils.checkVersion()==SoftwareUtils.VER_INFONIDO_ADMIN) {
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            } else {
                cmd.Parameters.AddWithValue("?asilo", "Materna");
            }
            InfoNidoResult res=database.getResult(cmd);
            // RicaricheUtils decides for each child whether it is in good standing as of the
            // database's forced current time, and those rows are dropped so that only children
            // with a balance problem remain. The loop runs from the last row down so that RemoveAt
            // never shifts a row that has not been checked yet.
            if(eccedentiFilter.Checked) {
                DateTime currData=database.getCurrentForcedTime();
                for(int i=res.dataTable.Rows.Count-1; i>=0; i--) {
                    if(RicaricheUtils.isBambinoInRegola(res.dataTable.Rows[i]["ID"].ToString(), currData, database)) {
                        res.dataTable.Rows.RemoveAt(i);
                    }
                }
            }
            // The grid is bound to the result table; any SelectionChanged raised by the rebinding
            // is ignored while ricercaInCorso is true.
            bimbiDataGrid.DataSource=res.dataTable;
            bimbiDataGrid.Columns["ID"].Visible=false;
            bimbiDataGrid.Columns["nome"].HeaderText="Nome";
            bimbiDataGrid.Columns["cognome"].HeaderText="Cognome";
            bimbiDataGrid.Columns["citta"].HeaderText="Città";
            bimbiDataGrid.Columns["dataNascita"].HeaderText="Data di nascita";
            // With no children the recharge grid is disabled so it cannot be clicked; the notice
            // row explaining the empty list is still added below.
            if(res.dataTable.Rows.Count==0) {
                ricaricheDGView.Enabled=false;
            } else {
                ricaricheDGView.Enabled=true;
            }
            ricercaInCorso=false;
            //selezione automatica del primo bimbo in caso di nuova ricerca
            bimbiDataGrid_SelectionChanged(bimbiDataGrid, new EventArgs());
            // With no selected child, bimbiDataGrid_SelectionChanged has just cleared
            // ricaricheDGView and left it empty, so a notice row names the filter that produced
            // the empty list.
            if(bimbiDataGrid.Rows.Count==0 && ricaricheDGView.Rows.Count==0) {
                if(contrattoAttFilter.Checked) {
                    addAvviso(ResourceRicariche.listaContrattoAttBimbiVuota, backColorArray[0]);
                } else if(eccedentiFilter.Checked) {
                    addAvviso(ResourceRicariche.listaEccedentiBimbiVuota, backColorArray[0]);
                } else {
                    addAvviso(ResourceRicariche.listaTuttiBimbiVuota, backColorArray[0]);
                }
            }
            // Reselects the child shown before the search if it is still listed. The selection
            // change now runs with ricercaInCorso false, so that child's recharges are loaded. An
            // ID that is no longer listed leaves the selection as it is.
            selectBimboID(selBimboID);
            // The count is taken after the balance-problem pruning, so it matches the rows
            // actually shown.
            totLabel.Text=bimbiDataGrid.Rows.Count.ToString();
        }

        /// <summary>
        /// Rebuilds the recharge rows for the item already selected in serviziCoBox, for example
        /// after a recharge has been deleted.
        /// </summary>
        public void aggiornaListaRicariche() {
            serviziCoBox_SelectedIndexChanged(serviziCoBox, new EventArgs());
        }

        /// <summary>
        /// Selects the given item and rebuilds its list. The explicit call rebuilds even when the
        /// index does not change and therefore raises no SelectedIndexChanged.
        /// </summary>
        public void aggiornaListaRicariche(int selectedIndexServizio) {
            serviziCoBox.SelectedIndex=selectedIndexServizio;
            serviziCoBox_SelectedIndexChanged(serviziCoBox, new EventArgs());
        }

        /// <summary>
        /// Scrolls so that the recharge row with the given database ID is the first one displayed.
        /// Recharge rows carry the ID with an R prefix, so "42" matches "R42". A null or empty ID,
        /// or an ID with no matching row, leaves the scroll position unchanged.
        /// </summary>
        public void showRicaricaID(string ricaricaID) {
            if(ricaricaID!=null && ricaricaID.Length>0) {
                foreach(DataGridViewRow row in ricaricheDGView.Rows) {
                    if(row.Cells["ID"].Value.ToString().CompareTo("R"+ricaricaID)==0) {
                        ricaricheDGView.FirstDisplayedScrollingRowIndex=row.Index;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ID of the row that holds the first selected cell, or the text "null" (not a
        /// null reference) when nothing is selected.
        /// </summary>
        public string getSelectedBimboID() {
            if(bimbiDataGrid.SelectedCells.Count==0) {
                return "null";
            }
            int id=bimbiDataGrid.SelectedCells[0].RowIndex;
            return bimbiDataGrid.Rows[id].Cells["id"].Value.ToString();
        }

        /// <summary>
        /// Clears the selection and selects the row whose ID equals bimboID. A null argument does
        /// nothing, and an ID that is not in the grid leaves the current selection untouched,
        /// because the clearing happens only when a row matches.
        /// </summary>
        public void selectBimboID(string bimboID) {
            if(bimboID==null) {
                return;
            }
            foreach(DataGridViewRow row in bimbiDataGrid.Rows) {
                if(row.Cells["ID"].Value.ToString().CompareTo(bimboID)==0) {
                    bimbiDataGrid.ClearSelection();
                    bimbiDataGrid.Rows[row.Index].Selected=true;
                }
            }
        }

        /// <summary>
        /// Packs the selected child, a copy of every serviziCoBox item in an array, the items
        /// collection itself and the current index for the new-recharge form. Separator and
        /// placeholder items, whose module and service IDs are both null, are included as they are.
        /// </summary>
        public ricaricheNewParam getNewParam() {
            ricaricheNewParam param=new ricaricheNewParam();
            param.bimboID=selBimboID;
            param.objRicaricaItems=new objRicaricaItem[serviziCoBox.Items.Count];
            for(int i=0; i<serviziCoBox.Items.Count; i++) {
                param.objRicaricaItems[i]=(objRicaricaItem) serviziCoBox.Items[i];
            }
            param.selectedIndex=serviziCoBox.SelectedIndex;
            param.items=serviziCoBox.Items;
            return param;
        }

        /// <summary>
        /// Fills option.singleParam with what the summary print needs: a table of the rows
        /// currently visible in ricaricheDGView, the period filter, the selected item and its unit,
        /// and the balance text with the date it was computed for. Collapsed consumption rows are
        /// hidden, so they are left out of the print.
        /// </summary>
        public StampOption getStampOption_StampaRiepilogativa(StampOption option) {
            DataTable ricaricheData=new DataTable("operazioni");
            bool stampaPresente=false;
            // Columns are created only if at least one row is visible, so an empty or fully
            // collapsed list yields a table with no columns and no rows.
            if(ricaricheDGView.Rows.Count>0) {
                foreach(DataGridViewRow row in ricaricheDGView.Rows) {
                    if(row.Visible) {
                        stampaPresente=true;
                        break;
                    }
                }
            }
            if(stampaPresente) {
                // One column per grid column, named after it and in grid order, so the loop below
                // can copy cell values by index.
                foreach(DataGridViewColumn col in ricaricheDGView.Columns) {
                    ricaricheData.Columns.Add(col.Name);
                }
                foreach(DataGridViewRow row in ricaricheDGView.Rows) {
                    if(row.Visible) {
                        DataRow dataRow=ricaricheData.NewRow();
                        for(int i=0; i<row.Cells.Count; i++) {
                            dataRow[i]=row.Cells[i].Value;
                        }
                        // Notice rows keep their message in the Tag of the info cell, not in its
                        // Value, so the Tag text replaces the blank value in the printed row.
                        if(row.Cells["info"].Tag!=null) {
                            dataRow["info"]=row.Cells["info"].Tag.ToString();
                        }
                        ricaricheData.Rows.Add(dataRow);
                    }
                }
            }
            RicaricheUtils._searchParam searchParam=new RicaricheUtils._searchParam(){};
            // Maps the period controls to a filter: combo index 1 gives three recharges, 2 one
            // recharge and 0 everything. With the Dal radio checked, the picker values are passed
            // as they are, including their time of day.
            if(periodoRButton.Checked) {
                if(periodoComboBox.SelectedIndex==1) {
                    searchParam.filtro=RicaricheUtils.ricaricheFilter.TreRicariche;
                } else if(periodoComboBox.SelectedIndex==2) {
                    searchParam.filtro=RicaricheUtils.ricaricheFilter.UnaRicarica;
                } else {
                    searchParam.filtro=RicaricheUtils.ricaricheFilter.Tutto;
                }
            } else {
                searchParam.filtro=RicaricheUtils.ricaricheFilter.DalAl;
                searchParam.daDTPicker=dalDTPicker.Value;
                searchParam.aDTPicker=alDTPicker.Value;
            }
            // With no item selected, the module or service ID stays null and the unit empty.
            string selModuloServizioID=null;
            string um="";
            if(serviziCoBox.SelectedItem!=null) {
                selModuloServizioID=((objRicaricaItem)serviziCoBox.SelectedItem).ToString();
                um=((objRicaricaItem)serviziCoBox.SelectedItem).um;
            }
            // saldoLabel.Tag holds the balance date once serviziCoBox_SelectedIndexChanged has
            // built a list; until then the balance is passed as null with DateTime.MinValue.
            if(saldoLabel.Tag!=null) {
                option.singleParam=new InfoAsiloStamp.RicaricheParam(selBimboID, selModuloServizioID,
                                                                        searchParam, ricaricheData, um,
                                                                        // inizio riga per saldo
                                                                        saldoLabel.Text, (DateTime)saldoLabel.Tag
                                                                    );
            } else {
                option.singleParam=new InfoAsiloStamp.RicaricheParam(selBimboID, selModuloServizioID,
                                                                        searchParam, ricaricheData, um,
                                                                        // inizio riga per saldo
                                                                        null, DateTime.MinValue
                                                                    );
            }
            return option;
        }

        /// <summary>
        /// Formats an amount with the VAT rate of the selected item: when importiIvati is set and
        /// PagamentiUtils returns a non-empty VAT-inclusive string, that string is used, otherwise
        /// the plain price string. The painter looks for a minus sign in these strings to colour
        /// negative balances, so the format matters downstream.
        /// </summary>
        private string getEuroString(decimal euro, decimal iva) {
            string ivato=PagamentiUtils.getTotaleIvatoString(euro, iva, true, false, false);
            if(importiIvati && ivato !="") {
                return ivato;
            }
            return PagamentiUtils.getPrezzoString(euro, true, false, false, false);
        }

        /// <summary>
        /// Appends one service consumption row. Its ID is E followed by the recharge ID it counts
        /// against, "-1" when no recharge covers it, or X plus the ID when it falls after that
        /// recharge's expiry. The toggle in ricaricheDGView_CellClick only hides or shows rows
        /// whose ID is E plus the plain recharge ID. saldoProgressivo is the running balance after
        /// this consumption, and the row starts hidden when visible is false.
        /// </summary>
        private void addErogServizio(DataRow row, string ricaricaID, decimal saldoProgressivo, bool visible, Color backColor) {
            int index=ricaricheDGView.Rows.Add();
            ricaricheDGView["ID", index].Value="E"+ricaricaID;
            ricaricheDGView["dataEmissione", index].Value=row["data"];
            ricaricheDGView["dataScadenza", index].Value="";
            ricaricheDGView["qta", index].Value=row["qta"].ToString();
            ricaricheDGView["importo", index].Value=getEuroString(Decimal.Parse(row["prezzo"].ToString()), ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
            ricaricheDGView["saldoIniziale", index].Value="";
            ricaricheDGView["saldoProgressivo",index].Value=getEuroString(saldoProgressivo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
            ricaricheDGView["saldoFinale", index].Value="";
            // A transparent image fills each image column, so consumption rows show no action
            // icons.
            ricaricheDGView["freccia", index].Value=Properties.Resources.cat_trasparent_10x; //freccia
            ricaricheDGView["freccia", index].Tag="";
            ricaricheDGView["info", index].Value="";
            ricaricheDGView["modifica", index].Value=Properties.Resources.cat_trasparent_10x; //modifica
            ricaricheDGView["docFiscale", index].Value=Properties.Resources.cat_trasparent_10x; //docfiscale
            ricaricheDGView["elimina", index].Value=Properties.Resources.cat_trasparent_10x; //elimina
            ricaricheDGView.Rows[index].Visible=visible;
            // Uncovered ("-1") and post-expiry (X) rows are always MistyRose, whatever backColor
            // is passed; the callers already pass entry 2 for them.
            if(ricaricaID.CompareTo("-1")==0 || ricaricaID.Substring(0, 1).CompareTo("X")==0) {
                ricaricheDGView.Rows[index].DefaultCellStyle.BackColor=backColorArray[2];
            } else {
                ricaricheDGView.Rows[index].DefaultCellStyle.BackColor=backColor;
            }
        }

        /// <summary>
        /// Appends one module presence row, built like addErogServizio, except that the quantity is
        /// the length of the presence in minutes and the Tag of the elimina cell holds the presence
        /// totals from DocFiscaliUtils. That Tag is what the click and hover handlers use to
        /// recognise a presence row and to fill the totals dialog.
        /// </summary>
        private void addErogModulo(DataRow row, string ricaricaID, decimal saldoProgressivo, DocFiscaliUtils.TotPresenze tot, bool visible, Color backColor) {
            int index=ricaricheDGView.Rows.Add();
            ricaricheDGView["ID", index].Value="E"+ricaricaID;
            ricaricheDGView["dataEmissione", index].Value=row["inData"];
            ricaricheDGView["dataScadenza", index].Value="";
            // Minutes between entry and exit, formatted with no decimals: entry at 08:00 and exit
            // at 12:30 give "270", matching the "min" unit of module items.
            ricaricheDGView["qta", index].Value=((DateTime)row["outData"]).Subtract((DateTime)row["inData"]).TotalMinutes.ToString("0");
            ricaricheDGView["importo", index].Value=getEuroString(Decimal.Parse(row["prezzo"].ToString()), ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
            ricaricheDGView["saldoIniziale", index].Value="";
            ricaricheDGView["saldoProgressivo",index].Value=getEuroString(saldoProgressivo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
            ricaricheDGView["saldoFinale", index].Value="";
            ricaricheDGView["freccia", index].Value=Properties.Resources.cat_trasparent_10x; //freccia
            ricaricheDGView["freccia", index].Tag="";
            ricaricheDGView["info", index].Value="";
            ricaricheDGView["modifica", index].Value=Properties.Resources.cat_trasparent_10x; //modifica
            ricaricheDGView["docFiscale", index].Value=Properties.Resources.cat_trasparent_10x; //docfiscale
            ricaricheDGView["elimina", index].Value=Properties.Resources.cat_trasparent_10x;
            ricaricheDGView["elimina", index].Tag=tot;
            // A presence with an alert or error shows the warning icon and makes warningPBox
            // visible; otherwise a grey magnifier marks that its details can be opened.
            if(tot.allert || tot.error) {
                ricaricheDGView["elimina", index].Value=Properties.Resources.Warning_smallp;
                warningPBox.Visible=true;
            } else {
                ricaricheDGView["elimina", index].Value=Properties.Resources.Lente_gray_smallp;
            }
            ricaricheDGView.Rows[index].Visible=visible;
            // Yellow for problem presences takes precedence over the MistyRose used for uncovered
            // and post-expiry rows, so a problem presence is yellow even when no recharge covers
            // it.
            if(tot.allert || tot.error) {
                ricaricheDGView.Rows[index].DefaultCellStyle.BackColor=backColorArray[3];
            } else if(ricaricaID.CompareTo("-1")==0 || ricaricaID.Substring(0, 1).CompareTo("X")==0) {
                ricaricheDGView.Rows[index].DefaultCellStyle.BackColor=backColorArray[2];
            } else {
                ricaricheDGView.Rows[index].DefaultCellStyle.BackColor=backColor;
            }
        }

        /// <summary>
        /// Appends a recharge header row whose ID is R plus the payment ID, and returns its index
        /// so the caller can later store the balance after its consumptions in saldoProgressivo. At
        /// first both saldoProgressivo and saldoFinale hold the starting balance. mostraContenuto
        /// chooses the down or right arrow, and the OPEN or CLOSE Tag of freccia is what CellClick
        /// reads to toggle the rows.
        /// </summary>
        private int addRicarica(DataRow row, bool mostraContenuto, Color backColor) {
            int index=ricaricheDGView.Rows.Add();
            ricaricheDGView["ID", index].Value="R"+row["ID"].ToString();
            // A null company ID stays null, and emettiDocFiscale then refuses to issue a document
            // for this recharge.
            ricaricheDGView["ragSocialeID", index].Value=row.IsNull("ragSocialeID")?null:row["ragSocialeID"].ToString();
            ricaricheDGView["dataEmissione", index].Value=row["dataEmissione"];
            // A missing expiry is stored as null; the painter then skips the Scadenza line and
            // emettiDocFiscale passes DateTime.MinValue.
            if(row["dataScadenza"]!=DBNull.Value) {
                ricaricheDGView["dataScadenza", index].Value=row["dataScadenza"];
            } else {
                ricaricheDGView["dataScadenza", index].Value=null;
            }
            ricaricheDGView["qta", index].Value="";
            ricaricheDGView["importo", index].Value=getEuroString(Decimal.Parse(row["importo"].ToString()), ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
            ricaricheDGView["saldoIniziale", index].Value=getEuroString(Decimal.Parse(row["saldoIniziale"].ToString()), ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
            ricaricheDGView["saldoProgressivo", index].Value=ricaricheDGView["saldoIniziale", index].Value;
            ricaricheDGView["saldoFinale", index].Value=ricaricheDGView["saldoIniziale", index].Value;
            if(mostraContenuto) {
                ricaricheDGView["freccia", index].Value=Properties.Resources._1downarrow_smallp; //freccia
                ricaricheDGView["freccia", index].Tag="OPEN";
            } else {
                ricaricheDGView["freccia", index].Value=Properties.Resources._1rightarrow_smallp; //freccia
                ricaricheDGView["freccia", index].Tag="CLOSE";
            }
            ricaricheDGView["info", index].Value="";
            // docDaEmettere counts the holders that have no document yet. Zero means every holder
            // is covered and the Tag becomes V (already issued), otherwise X. emettiDocFiscale and
            // the hover handlers read this Tag, not the image.
            ricaricheDGView["docFiscale", index].Value=(Int32.Parse(row["docDaEmettere"].ToString())==0?
                                                        Properties.Resources.documents_vv_smallig: //docfiscale v
                                                        Properties.Resources.documents_smallig); //docfiscale
            ricaricheDGView["docFiscale", index].Tag=(Int32.Parse(row["docDaEmettere"].ToString())==0?
                                                        "V": //docfiscale v
                                                        "X"); //docfiscale
            // Without permission the icons are blanked but the columns remain; CellClick checks
            // the same flags before acting.
            if(!permessoScritturaDocFiscali) {
                ricaricheDGView["docFiscale", index].Value=Properties.Resources.cat_trasparent_10x;//docfiscale
            }
            if(!permessoScritturaRicariche) {
                ricaricheDGView["modifica", index].Value=Properties.Resources.cat_trasparent_10x;//modifica
                ricaricheDGView["elimina", index].Value=Properties.Resources.cat_trasparent_10x; //elimina
            }
            // The taller row leaves room for the two lines of text drawn by
            // ricaricheDGView_RowPostPaint.
            ricaricheDGView.Rows[index].Height=44;
            ricaricheDGView.Rows[index].DefaultCellStyle.BackColor=backColor;
            return index;
        }

        /// <summary>
        /// Appends a notice row with ID A. Its message is kept in the Tag of the info cell and is
        /// drawn across the whole row by the painter. dataEmissione gets DateTime.MinValue because
        /// the painter casts that cell to DateTime for every row.
        /// </summary>
        private void addAvviso(string messaggio, Color backColor) {
            int index=ricaricheDGView.Rows.Add();
            ricaricheDGView["ID", index].Value="A";
            ricaricheDGView["dataEmissione", index].Value=DateTime.MinValue;
            ricaricheDGView["dataScadenza", index].Value=null;
            ricaricheDGView["qta", index].Value="";
            ricaricheDGView["importo", index].Value="";
            ricaricheDGView["saldoIniziale", index].Value="";
            ricaricheDGView["saldoProgressivo",index].Value=0;
            ricaricheDGView["saldoFinale", index].Value="";
            ricaricheDGView["freccia", index].Value=Properties.Resources.cat_trasparent_10x; //freccia
            ricaricheDGView["freccia", index].Tag="";
            ricaricheDGView["info", index].Value="";
            ricaricheDGView["info", index].Tag=messaggio;
            ricaricheDGView["modifica", index].Value=Properties.Resources.cat_trasparent_10x; //modifica
            ricaricheDGView["docFiscale", index].Value=Properties.Resources.cat_trasparent_10x; //docfiscale
            ricaricheDGView["elimina", index].Value=Properties.Resources.cat_trasparent_10x; //elimina
            ricaricheDGView.Rows[index].Height=44;
            ricaricheDGView.Rows[index].DefaultCellStyle.BackColor=backColor;
        }

        /// <summary>
        /// True if an item in serviziCoBox already holds this module ID; separator and placeholder
        /// items have a null module ID and never match.
        /// </summary>
        private bool moduloPres(string moduloID) {
            foreach(object objRicItem in serviziCoBox.Items) {
                if(((objRicaricaItem)objRicItem).moduloID!=null && ((objRicaricaItem)objRicItem).moduloID.CompareTo(moduloID)==0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if an item in serviziCoBox already holds this service ID; items without a service
        /// ID are skipped.
        /// </summary>
        private bool servizioPres(string servizioID) {
            foreach(object objRicItem in serviziCoBox.Items) {
                if(((objRicaricaItem)objRicItem).servizioID!=null && ((objRicaricaItem)objRicItem).servizioID.CompareTo(servizioID)==0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the rechargeable module of a contract and its rechargeable services to
        /// serviziCoBox, each item tagged with the contract ID, its dates and the attivo flag. An
        /// item already present from an earlier call is skipped, so when the same module or service
        /// appears in several contracts the first one added keeps its contract data: the active
        /// contract first, then expired ones in ascending start date.
        /// </summary>
        private void addModuliServizi(string contrattoID, DateTime dataInizio, DateTime dataFine, bool attivo) {
            MySql.Data.MySqlClient.MySqlCommand cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT m.ID, m.nome, m.tipo, m.iva "
                +"FROM moduli AS m "
                +"JOIN contratti AS c ON m.ID=c.moduloID "
                +SediUtils.queryJoin(SediBoxUtils.TipoTabella.Moduli, "c.moduloID")
                +"WHERE c.ID=?contrattoID AND m.ricarica='1'"+SediUtils.queryCondition(true, false));
            cmd.Parameters.AddWithValue("?contrattoID", contrattoID);
            InfoNidoResult res=database.getResult(cmd);
            foreach(DataRow row in res.dataTable.Rows) {
                if(!moduloPres(row["ID"].ToString())) {
                    // Module items carry the unit "min", which matches the minute quantities of
                    // addErogModulo, and no service ID.
                    serviziCoBox.Items.Add(new objRicaricaItem(row["nome"].ToString(), null, row["ID"].ToString(), row["tipo"].ToString(), "min", Decimal.Parse(row["iva"].ToString()), contrattoID, dataInizio, dataFine, attivo));
                }
            }
            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT s.ID, s.nome, s.um, s.iva "
                +"FROM servizi AS s "
                +"JOIN contrattiServizi AS cs ON s.ID=cs.servizioID "
                +SediUtils.queryJoin(SediBoxUtils.TipoTabella.Servizi, "cs.servizioID")
                +"WHERE cs.contrattoID=?contrattoID AND s.ricarica='1'"+SediUtils.queryCondition(true, false));
            cmd.Parameters.AddWithValue("?contrattoID", contrattoID);
            res=database.getResult(cmd);
            foreach(DataRow row in res.dataTable.Rows) {
                if(!servizioPres(row["ID"].ToString())) {
                    // Service items carry the service's own unit and no module ID or module type.
                    serviziCoBox.Items.Add(new objRicaricaItem(row["nome"].ToString(), row["ID"].ToString(), null, null, row["um"].ToString(), Decimal.Parse(row["iva"].ToString()), contrattoID, dataInizio, dataFine, attivo));
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then deletes one recharge payment. The message depends on whether
        /// the child has other recharges for the same module or service starting after this one's
        /// emission date. Returns false when the user answers No; otherwise it runs the DELETE and
        /// returns true, also after showing the delete-error message, so the caller rebuilds the
        /// list in both cases.
        /// </summary>
        private bool delRicarica(string ricaricaID, string bimboID, DateTime dataEmissione) {
            string cond="";
            // The check is restricted to the selected service when the item has one, otherwise to
            // its module.
            if(((objRicaricaItem)serviziCoBox.SelectedItem).servizioID!=null) {
                cond=" AND servizioID=?servizioID";
            } else {
                cond=" AND moduloID=?moduloID";
            }
            MySql.Data.MySqlClient.MySqlCommand cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM pagamenti "
                +"WHERE tipo='PR' AND ID<>?ricaricaID AND bimboID=?bimboID AND dataInizio>?data"+cond);
            cmd.Parameters.AddWithValue("?ricaricaID", ricaricaID);
            cmd.Parameters.AddWithValue("?bimboID", bimboID);
            // Only the date part of the emission date is sent, formatted as yyyy-MM-dd.
            cmd.Parameters.AddWithValue("?data", dataEmissione.ToString("yyyy-MM-dd"));
            if(((objRicaricaItem)serviziCoBox.SelectedItem).servizioID!=null) {
                cmd.Parameters.AddWithValue("?servizioID", ((objRicaricaItem)serviziCoBox.SelectedItem).servizioID);
            } else {
                cmd.Parameters.AddWithValue("?moduloID", ((objRicaricaItem)serviziCoBox.SelectedItem).moduloID);
            }
            InfoNidoResult res=database.getResult(cmd);
            if(res.dataTable.Rows.Count>0) {
                DialogResult dres=MessageBox.Show(ResourceRicariche.delDataPrecedenteError, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if(dres==DialogResult.No) {
                    return false;
                }
            } else {
                DialogResult dres=MessageBox.Show(ResourceRicariche.delAvviso, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if(dres==DialogResult.No) {
                    return false;
                }
            }
            // The DELETE removes only the payment row with this ID.
            cmd=new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM pagamenti WHERE ID=?ricaricaID");
            cmd.Parameters.AddWithValue("?ricaricaID", ricaricaID);
            if(!database.delete(cmd)) {
                MessageBox.Show(ResourceRicariche.databaseDeleteError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        /// <summary>
        /// Opens the fiscal-document form prefilled for one recharge row. Three checks each show a
        /// message and stop: a document already issued (Tag V), a missing company ID or one that is
        /// not in use, and no holder without a document among the permitted sites.
        /// </summary>
        private void emettiDocFiscale(DataGridViewRow ricaricaRow) {
            if(ricaricaRow.Cells["docFiscale"].Tag.ToString()=="V") {
                MessageBox.Show(ResourceRicariche.docFiscaleGiaEmesso, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if(ricaricaRow.Cells["ragSocialeID"].Value==null || !RagSocialiUtils.isRagSocialeInUso(ricaricaRow.Cells["ragSocialeID"].Value.ToString())) {
                MessageBox.Show(ResourceRicariche.docFiscaleRagSocialeNonInUso, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MySql.Data.MySqlClient.MySqlCommand cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT adulto1ID, adulto2ID, clienteID FROM intestatari "
                +SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "adulto1ID", "sediAdulti1")
                +SediUtils.queryJoin(SediBoxUtils.TipoTabella.Adulti, "adulto2ID", "sediAdulti2")
                +SediUtils.queryJoin(SediBoxUtils.TipoTabella.ClientiFornitori, "clienteID", "sediClienti")
                +"WHERE pagamentoID=?ricaricaID AND docID IS NULL"
                +SediUtils.queryCondition(true, false, "sediAdulti1")
                +SediUtils.queryCondition(true, false, "sediAdulti2")
                +SediUtils.queryCondition(true, false, "sediClienti"));
            // Substring(1) strips the R prefix of the row ID, leaving the payment ID.
            cmd.Parameters.AddWithValue("?ricaricaID", ricaricaRow.Cells["ID"].Value.ToString().Substring(1));
            InfoNidoResult res=database.getResult(cmd);
            if(res.dataTable.Rows.Count<=0) {
                MessageBox.Show(ResourceRicariche.docFiscaleSediIntestatari, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The control is expected to sit in a form whose parent is the main MDI form named
            // MainForm; with any other parent the method ends without a message.
            Form tempForm=this.ParentForm.ParentForm; //Cerco la form principale del programma
            if(tempForm.Name.CompareTo("MainForm")!=0) {
                return; //Questo non dovrebbe mai succedere
            }
            InfoAsiloComponents.Attesa att=new InfoAsiloComponents.Attesa();
            att.Show(); att.Refresh();
            DocFiscali docFiscali=null;
            // Reuses a DocFiscali window already open as an MDI child, restoring it to normal
            // size, so only one is used; otherwise a new one is created, attached to the main form
            // and given the same database.
            foreach(Form fm in tempForm.MdiChildren) { //cerco se la finestra che mi interessa è già aperta
                if(fm is DocFiscali) {
                    docFiscali=((DocFiscali)fm);
                    fm.WindowState=FormWindowState.Normal;
                    break;
                }
            }
            if(docFiscali==null) { //creo la gestione dei documenti fiscali
                docFiscali=new DocFiscali();
                docFiscali.MdiParent=tempForm;
                docFiscali.setDatabase(database);
            }
            // If that form holds data being entered, the user is told and the form is brought
            // forward without passing it the new document.
            if(docFiscali.Edit_State) { //avvisa se ci sono dati in inserimento
                att.Close();
                MessageBox.Show(ResourceRicariche.docFiscaleGiaApertoInModifica, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                docFiscali.Show(); docFiscali.Activate();
                return;
            }
            docFiscali.Show();
            docFiscali.Activate();
            att.Close();
            NewDocFiscaleParam param=new NewDocFiscaleParam(){};
            // The document date is the database's forced current time; the expiry is filled in
            // from the row further down.
            param.data=database.getCurrentForcedTime(); param.dataScadenza=DateTime.MinValue;
            param.tipologia=TipoInsDocFiscale.Bambino;
            // The choice dialog returns Abort to cancel, Yes for an invoice (Fattura) and any
            // other result for a receipt (Ricevuta).
            DialogResult dresTipoDoc=new RicaricheEmettiFattRic().ShowDialog();
            if(dresTipoDoc==DialogResult.Abort) {
                return;
            }
            param.docFiscale=dresTipoDoc==DialogResult.Yes?DocFiscale.Fattura:DocFiscale.Ricevuta;
            // Both the start and the end of the document period are the recharge's emission date.
            param.dataInizio=(DateTime)ricaricaRow.Cells["dataEmissione"].Value;
            param.dataFine=(DateTime)ricaricaRow.Cells["dataEmissione"].Value;
            param.dataScadenza=(ricaricaRow.Cells["dataScadenza"].Value==null || ricaricaRow.Cells["dataScadenza"].Value.ToString().Length==0)?
                                DateTime.MinValue:(DateTime)ricaricaRow.Cells["dataScadenza"].Value;
            param.ricaricaID=ricaricaRow.Cells["ID"].Value.ToString().Substring(1);
            // Company data is loaded for document generation using the row's company ID, which the
            // check above has shown is not null.
            param.ragSociale=new RagSocialiUtils.DatiRagSociale(ricaricaRow.Cells["ragSocialeID"].Value.ToString(), RagSocialiUtils.TipoDati.GenerazioneDF, database);
            docFiscali.formControl_New_Ricarica(selBimboID, param);
        }

        /// <summary>
        /// Labels the balance-problem radio with the notification threshold from the options. A
        /// missing option counts as 0 and gives "Saldo negativo"; a threshold of 10 gives "Saldo
        /// &lt; " followed by 10 formatted as a price, VAT-inclusive through getEuroString when an
        /// item is selected. Decimal.Parse uses the current culture.
        /// </summary>
        private void aggiornaTestoFiltroNotifiche() {
            decimal sogliaExp=Decimal.Parse(OpzioniUtils.getValue("notifiche", "ricaricheSoglia")??"0");
            if(sogliaExp!=0) {
                if(serviziCoBox.SelectedItem==null) {
                    eccedentiFilter.Text="Saldo < "+PagamentiUtils.getPrezzoString(sogliaExp, true, false, false, false);
                } else {
                    eccedentiFilter.Text="Saldo < "+getEuroString(sogliaExp, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
                }
            } else {
                eccedentiFilter.Text="Saldo negativo";
            }
        }

        /// <summary>
        /// Shared by the three filter radios. Changing the checked radio raises CheckedChanged both
        /// on the one turned off and on the one turned on, so only the newly checked one saves its
        /// code, the one setDatabase reads back, and reruns the search once.
        /// </summary>
        private void Filter_CheckedChanged(object sender, EventArgs e) {
            if(inizializzazioneInCorso) {
                return;
            }
            if(!(sender as RadioButton).Checked) {//inizialmente sono falsi tutti tranne tuttiFilter
                return;
            }
            aggiornaTestoFiltroNotifiche();
            if(sender.Equals(tuttiFilter)) {
                PreferenzeUtils.setValoreText("0", "ricariche_lastSearch", database);
            } else if(sender.Equals(eccedentiFilter)) {
                PreferenzeUtils.setValoreText("1", "ricariche_lastSearch", database);
            } else if(sender.Equals(contrattoAttFilter)) {
                PreferenzeUtils.setValoreText("2", "ricariche_lastSearch", database);
            }
            executeSearch();
        }

        /// <summary>
        /// Reruns the child search when SearchTextBox raises its delayed text-change event;
        /// TextChangedDelayTimer is set to 900 in the designer.
        /// </summary>
        private void searchBox_TextChangedDelay(object sender, EventArgs e) {
            executeSearch();
        }

        /// <summary>
        /// Clears the right side and rebuilds serviziCoBox for the newly selected child. Selecting
        /// an item at the end raises serviziCoBox_SelectedIndexChanged, which fills the recharge
        /// grid. Ignored during initialization and while executeSearch is rebinding the grid.
        /// </summary>
        private void bimbiDataGrid_SelectionChanged(object sender, EventArgs e) {
            if(inizializzazioneInCorso || ricercaInCorso) {
                return;
            }
            serviziCoBox.Items.Clear();
            contrattoLabel.Text="";
            saldoLabel.Text="";
            warningPBox.Visible=false;
            ricaricheDGView.Rows.Clear();
            selBimboID=null;
            // With no selected child the combo is disabled and the recharge grid stays empty.
            if(bimbiDataGrid.SelectedRows.Count==0) { //Ho azzerato la selezione della griglia bimbi
                serviziCoBox.Enabled=false;
                return;
            }
            serviziCoBox.Enabled=true;
            // Taken from the first selected row; MultiSelect is off in the designer, so there is
            // at most one.
            selBimboID=bimbiDataGrid.SelectedRows[0].Cells["ID"].Value.ToString();
            // Active contract covering today; a contract counts as rechargeable if one of its
            // services or its own module has ricarica='1'.
            MySql.Data.MySqlClient.MySqlCommand cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT c.ID, c.dataInizio, c.dataFine "
                    +"FROM contratti AS c "
                    +"WHERE c.bimboID=?bimboID AND c.dataInizio<=CURRENT_DATE AND CURRENT_DATE<=c.dataFine AND c.asilo=?asilo "
                    +"AND ((c.ID IN (SELECT DISTINCT cs.contrattoID FROM contrattiServizi AS cs "
                    +"JOIN servizi AS s ON cs.servizioID=s.ID WHERE s.ricarica='1')) OR "
                    +"    (c.moduloID IN (SELECT DISTINCT m.ID FROM moduli AS m WHERE m.ricarica='1')))");
            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
            if(SoftwareUtils.checkVersion()==SoftwareUtils.VER_INFONIDO_ADMIN) {
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            } else {
                cmd.Parameters.AddWithValue("?asilo", "Materna");
            }
            InfoNidoResult res=database.getResult(cmd);
            // Items are added only when exactly one active contract matches; with none or several,
            // only expired contracts supply items.
            if(res.dataTable.Rows.Count==1) {
                addModuliServizi(res.dataTable.Rows[0]["ID"].ToString(),
                                    (DateTime)res.dataTable.Rows[0]["dataInizio"], (DateTime)res.dataTable.Rows[0]["dataFine"], true);
            }
            //prendo eventuali contratti scaduti
            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT c.ID, c.dataInizio, c.dataFine "
                    +"FROM contratti AS c "
                    +"WHERE c.bimboID=?bimboID AND CURRENT_DATE>c.dataFine AND c.asilo=?asilo "
                    +"AND ((c.ID IN (SELECT DISTINCT cs.contrattoID FROM contrattiServizi AS cs "
                    +"JOIN servizi AS s ON cs.servizioID=s.ID WHERE s.ricarica='1')) OR "
                    +"    (c.moduloID IN (SELECT DISTINCT m.ID FROM moduli AS m WHERE m.ricarica='1'))) "
                    +"ORDER BY c.dataInizio ASC");
            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
            if(SoftwareUtils.checkVersion()==SoftwareUtils.VER_INFONIDO_ADMIN) {
                cmd.Parameters.AddWithValue("?asilo", "Nido");
            } else {
                cmd.Parameters.AddWithValue("?asilo", "Materna");
            }
            res=database.getResult(cmd);
            if(res.dataTable.Rows.Count>0) {
                // A separator item with no module or service ID heads the items taken from expired
                // contracts.
                serviziCoBox.Items.Add(new objRicaricaItem("--- Contratti scaduti ---", null, null, null, null, 0, null, DateTime.MinValue, DateTime.MinValue, false));
                foreach(DataRow row in res.dataTable.Rows) {
                    addModuliServizi(row["ID"].ToString(), (DateTime)row["dataInizio"], (DateTime)row["dataFine"], false);
                }
                // If the separator is still the last item, no expired contract added anything new
                // (none qualified or all items were already present), so it is removed.
                if(((objRicaricaItem)serviziCoBox.Items[serviziCoBox.Items.Count-1]).moduloID==null
                    && ((objRicaricaItem)serviziCoBox.Items[serviziCoBox.Items.Count-1]).servizioID==null) { //nessun contratto scaduto con ricaricheSi
                    serviziCoBox.Items.RemoveAt(serviziCoBox.Items.Count-1);
                }
            }
            // With no items at all, a single placeholder keeps the combo from being empty.
            if(serviziCoBox.Items.Count==0) {
                serviziCoBox.Items.Add(new objRicaricaItem("--- Nessun servizio su ricarica ---", null, null, null, null, 0, null, DateTime.MinValue, DateTime.MinValue, false));
            }
            // When item 0 is a separator or placeholder, the first real item after it is selected
            // if there is one, otherwise index 0. Example: no active contract and one expired
            // service give [separator, service], so index 1 is chosen. Items.Clear above reset the
            // index to -1, so this assignment always changes it and raises SelectedIndexChanged.
            if(((objRicaricaItem)serviziCoBox.Items[0]).moduloID==null
                            && ((objRicaricaItem)serviziCoBox.Items[0]).servizioID==null) { //Non ci sono moduli o servizi attivi
                if(serviziCoBox.Items.Count>1) {
                    serviziCoBox.SelectedIndex=1;
                } else {
                    serviziCoBox.SelectedIndex=0;
                }
            } else {
                serviziCoBox.SelectedIndex=0;
            }
        }

        /// <summary>
        /// Builds the recharge list for the selected child and item. It derives a date window from
        /// the period controls, then, for a service or a module, lists recharges in date order with
        /// the consumptions charged to each while computing running balances, and finally shows the
        /// balance from RicaricheUtils. Separator and placeholder items match neither branch, so
        /// they show a zero balance and a notice.
        /// </summary>
        private void serviziCoBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Runs before the initialization check so the threshold label follows the selected
            // item's VAT rate even during setup.
            aggiornaTestoFiltroNotifiche();
            if(inizializzazioneInCorso) {
                return;
            }
            if(serviziCoBox.SelectedItem==null) { //Non dovrebbe succedere
                return;
            }
            InfoAsiloComponents.Attesa att=new InfoAsiloComponents.Attesa();
            att.Show(); att.Refresh();
            ricaricheDGView.Rows.Clear();
            warningPBox.Visible=false;
            saldo=0;
            MySql.Data.MySqlClient.MySqlCommand cmd;
            InfoNidoResult res;
            // Current date from the database when it returns one, else the local date. It decides
            // whether an expired recharge's remaining credit is dropped, dates the final balance
            // and is stored in saldoLabel.Tag for printing.
            DateTime currData=DateTime.Now.Date;
            object oCurrData=database.getCurrentTime();
            if(oCurrData!=null) {
                currData=(DateTime)oCurrData;
            }
            // Window applied to recharge emission dates and consumption dates when deciding which
            // rows to add. Balances are still computed over every consumption, so earlier rows
            // outside the window still count toward later ones.
            DateTime dataInizio=DateTime.MinValue, dataFine=DateTime.MaxValue;
            if(periodoRButton.Checked) {
                if(periodoComboBox.SelectedIndex==0) { //Elenco completo
                    dataInizio=DateTime.MinValue;
                    dataFine=DateTime.MaxValue;
                } else if(((objRicaricaItem)serviziCoBox.SelectedItem).servizioID!=null) { //Non stanno visualizzando tutti i movimenti
                    string servizioID=((objRicaricaItem)serviziCoBox.SelectedItem).servizioID;
                    cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT ID, dataInizio AS dataEmissione FROM pagamenti "
                            +"WHERE tipo='PR' AND bimboID=?bimboID AND servizioID=?servizioID ORDER BY dataInizio DESC LIMIT 3");
                    cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                    cmd.Parameters.AddWithValue("?servizioID", servizioID);
                    InfoNidoResult boundResult=database.getResult(cmd);
                    if(periodoComboBox.SelectedIndex==1 && boundResult.dataTable.Rows.Count==3) { //Ultime 3 ricariche
                        dataInizio=(DateTime)boundResult.dataTable.Rows[2]["dataEmissione"];
                    } else if(periodoComboBox.SelectedIndex==2 && boundResult.dataTable.Rows.Count>=1) { //Ultima ricarica
                        dataInizio=(DateTime)boundResult.dataTable.Rows[0]["dataEmissione"];
                    }
                } else if(((objRicaricaItem)serviziCoBox.SelectedItem).moduloID!=null) { //Non stanno visualizzando tutti i movimenti
                    string moduloID=((objRicaricaItem)serviziCoBox.SelectedItem).moduloID;
                    cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT ID, dataInizio AS dataEmissione FROM pagamenti "
                            +"WHERE tipo='PR' AND bimboID=?bimboID AND moduloID=?moduloID ORDER BY dataInizio DESC LIMIT 3");
                    cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                    cmd.Parameters.AddWithValue("?moduloID", moduloID);
                    InfoNidoResult boundResult=database.getResult(cmd);
                    if(periodoComboBox.SelectedIndex==1 && boundResult.dataTable.Rows.Count==3) { //Ultime 3 ricariche
                        dataInizio=(DateTime)boundResult.dataTable.Rows[2]["dataEmissione"];
                    } else if(periodoComboBox.SelectedIndex==2 && boundResult.dataTable.Rows.Count>=1) { //Ultima ricarica
                        dataInizio=(DateTime)boundResult.dataTable.Rows[0]["dataEmissione"];
                    }
                }
            } else {
                // Explicit range; the time of day in the pickers is dropped and both ends are
                // included by the comparisons below.
                dataInizio=dalDTPicker.Value.Date;
                dataFine=alDTPicker.Value.Date;
            }
            contrattoLabel.Text=((objRicaricaItem)serviziCoBox.SelectedItem).datiContratto();
            if(((objRicaricaItem)serviziCoBox.SelectedItem).servizioID!=null) { //Pagamento per servizio
                string selServizioID=((objRicaricaItem)serviziCoBox.SelectedItem).servizioID;
                // Each recharge is a pagamenti row of type PR for this child and service, joined
                // to its holders, with the COUNT giving how many holders still lack a document.
                // Because the JOIN is inner, a recharge with no holder rows is not listed.
                cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT p.ID, p.bimboID, p.ragSocialeID, p.servizioID, p.moduloID, "
                        +"p.dataInizio AS dataEmissione, p.dataScadenza, p.prezzo AS importo, p.saldoIniziale, "
                        +"COUNT(IF(i.docID IS NOT NULL, NULL, '1')) AS docDaEmettere "
                        +"FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID "
                        +"WHERE p.tipo='PR' AND p.bimboID=?bimboID AND p.servizioID=?servizioID "
                        +"GROUP BY p.ID ORDER BY p.dataInizio ASC");
                cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                cmd.Parameters.AddWithValue("?servizioID", selServizioID);
                InfoNidoResult ricariche=database.getResult(cmd);
                // With no recharges at all, every consumption is listed as uncovered ("-1") and
                // the balance falls from zero: prices of 5 and 3 give -5, then -8.
                if(ricariche.dataTable.Rows.Count==0) {
                    saldo=0;
                    cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID "
                            +"ORDER BY data ASC");
                    cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                    cmd.Parameters.AddWithValue("?servizioID", selServizioID);
                    res=database.getResult(cmd);
                    foreach(DataRow row in res.dataTable.Rows) {
                        saldo-=Decimal.Parse(row["prezzo"].ToString());
                        DateTime currErogRowData=(DateTime) row["data"];
                        // Each consumption reduces the balance, but a row is added only when its
                        // date lies inside the display window.
                        if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                            addErogServizio(row, "-1", saldo, true, backColorArray[2]);
                        }
                    }
                }
                // Consumptions dated before the first recharge are also listed as uncovered, with
                // a balance starting from zero.
                if(ricariche.dataTable.Rows.Count>0) { //inizio righe
                    saldo=0;
                    DateTime prec_data=(DateTime)ricariche.dataTable.Rows[0]["dataEmissione"];
                    cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID "
                            +"AND data<?data ORDER BY data ASC");
                    cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                    cmd.Parameters.AddWithValue("?servizioID", selServizioID);
                    cmd.Parameters.AddWithValue("?data", prec_data);
                    res=database.getResult(cmd);
                    foreach(DataRow row in res.dataTable.Rows) {
                        saldo-=Decimal.Parse(row["prezzo"].ToString());
                        DateTime currErogRowData=(DateTime) row["data"];
                        if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                            addErogServizio(row, "-1", saldo, true, backColorArray[2]);
                        }
                    }
                }
                // Walks the recharges oldest first. For each one the balance restarts from its
                // stored saldoIniziale, and consumptions are subtracted up to the next recharge or
                // the expiry. A recharge dated outside the window adds no header, and its
                // consumptions inside the window are then added visible, since no header exists to
                // expand them.
                for(int i=0; i<ricariche.dataTable.Rows.Count; i++) {
                    if(i<ricariche.dataTable.Rows.Count-1) { //non è l'ultimo
                        DateTime dataRicarica=(DateTime) ricariche.dataTable.Rows[i]["dataEmissione"];
                        DateTime dataScadRicarica=DateTime.MaxValue;
                        if(ricariche.dataTable.Rows[i]["dataScadenza"]!=DBNull.Value) {
                            dataScadRicarica=(DateTime) ricariche.dataTable.Rows[i]["dataScadenza"];
                        }
                        DateTime nextDataRicarica=(DateTime) ricariche.dataTable.Rows[i+1]["dataEmissione"];
                        // Because saldoIniziale is read from the payment row, the running figure
                        // of the previous recharge does not carry into this one.
                        saldo=Decimal.Parse(ricariche.dataTable.Rows[i]["saldoIniziale"].ToString());
                        int ricaricaIndex=-1;
                        bool mostraContenutoRicarica=false;
                        if(dataInizio.CompareTo(dataRicarica)<=0 && dataRicarica.CompareTo(dataFine)<=0) {
                            ricaricaIndex=addRicarica(ricariche.dataTable.Rows[i], false, backColorArray[i%2]);
                        } else {
                            mostraContenutoRicarica=true;
                        }
                        // When the expiry is at least the day before the next recharge, this
                        // recharge covers every consumption up to the next emission date,
                        // excluded. Example: issued 1 Mar, expiring 14 Apr, next recharge 15 Apr:
                        // 14 Apr >= 14 Apr, so consumptions from 1 Mar to 14 Apr count against it.
                        if(dataScadRicarica.CompareTo(nextDataRicarica.AddDays(-1))>=0) {
                            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID "
                                    +"AND ?dataInizio<=data AND data<?dataFine ORDER BY data ASC");
                            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                            cmd.Parameters.AddWithValue("?servizioID", selServizioID);
                            cmd.Parameters.AddWithValue("?dataInizio", dataRicarica);
                            cmd.Parameters.AddWithValue("?dataFine", nextDataRicarica);
                            res=database.getResult(cmd);
                            foreach(DataRow row in res.dataTable.Rows) {
                                saldo-=Decimal.Parse(row["prezzo"].ToString());
                                DateTime currErogRowData=(DateTime) row["data"];
                                if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                    addErogServizio(row, ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, mostraContenutoRicarica, backColorArray[i%2]);
                                }
                            }
                            // The header's Saldo finale becomes the balance after its last covered
                            // consumption.
                            if(ricaricaIndex>=0) {
                                ricaricheDGView["saldoProgressivo", ricaricaIndex].Value=getEuroString(saldo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
                            }
                        } else {
                            // Otherwise the recharge expires before the next one starts:
                            // consumptions from emission to expiry, both included, count against
                            // it, followed by those strictly after expiry and before the next
                            // recharge. Example: issued 1 Mar, expiring 31 Mar, next 15 Apr: 1 to
                            // 31 Mar are covered, 1 to 14 Apr are post-expiry.
                            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID "
                                    +"AND ?dataInizio<=data AND data<=?dataFine ORDER BY data ASC");
                            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                            cmd.Parameters.AddWithValue("?servizioID", selServizioID);
                            cmd.Parameters.AddWithValue("?dataInizio", dataRicarica);
                            cmd.Parameters.AddWithValue("?dataFine", dataScadRicarica);
                            res=database.getResult(cmd);
                            foreach(DataRow row in res.dataTable.Rows) {
                                saldo-=Decimal.Parse(row["prezzo"].ToString());
                                DateTime currErogRowData=(DateTime) row["data"];
                                if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                    addErogServizio(row, ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, mostraContenutoRicarica, backColorArray[i%2]);
                                }
                            }
                            if(ricaricaIndex>=0) {
                                ricaricheDGView["saldoProgressivo", ricaricaIndex].Value=getEuroString(saldo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
                            }
                            // Consumptions strictly between the expiry and the next recharge.
                            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID "
                                    +"AND ?dataInizio<data AND data<?dataFine ORDER BY data ASC");
                            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                            cmd.Parameters.AddWithValue("?servizioID", selServizioID);
                            cmd.Parameters.AddWithValue("?dataInizio", dataScadRicarica);
                            cmd.Parameters.AddWithValue("?dataFine", nextDataRicarica);
                            res=database.getResult(cmd);
                            // Credit does not outlive the expiry: a non-negative balance drops to
                            // 0 when there are post-expiry consumptions, or when there are none
                            // and today is past the expiry. A negative balance is kept. Example:
                            // saldoIniziale 50 and covered consumptions of 10 and 10 leave 30; one
                            // post-expiry consumption of 5 resets it to 0 and ends at -5.
                            if(res.dataTable.Rows.Count>0) {
                                if(saldo>=0) {
                                    saldo=0;
                                }
                            } else if(currData.CompareTo(dataScadRicarica)>0 && saldo>=0) {
                                saldo=0;
                            }
                            foreach(DataRow row in res.dataTable.Rows) {
                                saldo-=Decimal.Parse(row["prezzo"].ToString());
                                DateTime currErogRowData=(DateTime) row["data"];
                                if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                    // Post-expiry rows are always visible, MistyRose and tagged X,
                                    // so the header toggle never hides them.
                                    addErogServizio(row, "X"+ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, true, backColorArray[2]);
                                }
                            }
                        }
                    }
                    // Last recharge: with no successor it covers consumptions from its emission up
                    // to its expiry, or with no end when it has none, and its header starts
                    // expanded.
                    if(i==ricariche.dataTable.Rows.Count-1) { //sono all'ultimo
                        DateTime dataRicarica=(DateTime) ricariche.dataTable.Rows[i]["dataEmissione"];
                        DateTime dataScadRicarica=DateTime.MaxValue;
                        string condDataFineScad="";
                        if(ricariche.dataTable.Rows[i]["dataScadenza"]!=DBNull.Value) {
                            dataScadRicarica=(DateTime) ricariche.dataTable.Rows[i]["dataScadenza"];
                            // The upper bound and its parameter are added only when the recharge
                            // has an expiry.
                            condDataFineScad=" AND data<=?dataFine";
                        }
                        saldo=Decimal.Parse(ricariche.dataTable.Rows[i]["saldoIniziale"].ToString());
                        int ricaricaIndex=-1;
                        if(dataInizio.CompareTo(dataRicarica)<=0 && dataRicarica.CompareTo(dataFine)<=0) {
                            ricaricaIndex=addRicarica(ricariche.dataTable.Rows[i], true, backColorArray[i%2]);
                        }
                        cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID "
                                +"AND ?dataInizio<=data"+condDataFineScad+" ORDER BY data ASC");
                        cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                        cmd.Parameters.AddWithValue("?servizioID", selServizioID);
                        cmd.Parameters.AddWithValue("?dataInizio", dataRicarica);
                        if(ricariche.dataTable.Rows[i]["dataScadenza"]!=DBNull.Value) {
                            cmd.Parameters.AddWithValue("?dataFine", dataScadRicarica);
                        }
                        res=database.getResult(cmd);
                        foreach(DataRow row in res.dataTable.Rows) {
                            saldo-=Decimal.Parse(row["prezzo"].ToString());
                            DateTime currErogRowData=(DateTime) row["data"];
                            if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                addErogServizio(row, ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, true, backColorArray[i%2]);
                            }
                        }
                        if(ricaricaIndex>=0) {
                            ricaricheDGView["saldoProgressivo", ricaricaIndex].Value=getEuroString(saldo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
                        }
                        // Consumptions after the last recharge's expiry follow the same reset rule
                        // as above, without an upper date.
                        if(ricariche.dataTable.Rows[i]["dataScadenza"]!=DBNull.Value) {
                            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT data, qta, prezzo FROM bimbiServizi WHERE bimboID=?bimboID AND servizioID=?servizioID "
                                    +"AND ?dataInizio<data ORDER BY data ASC");
                            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                            cmd.Parameters.AddWithValue("?servizioID", selServizioID);
                            cmd.Parameters.AddWithValue("?dataInizio", dataScadRicarica);
                            res=database.getResult(cmd);
                            if(res.dataTable.Rows.Count>0) {
                                if(saldo>=0) {
                                    saldo=0;
                                }
                            } else if(currData.CompareTo(dataScadRicarica)>0 && saldo>=0) {
                                saldo=0;
                            }
                            foreach(DataRow row in res.dataTable.Rows) {
                                saldo-=Decimal.Parse(row["prezzo"].ToString());
                                DateTime currErogRowData=(DateTime) row["data"];
                                if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                    addErogServizio(row, "X"+ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, true, backColorArray[2]);
                                }
                            }
                        }
                    }
                } //fine righe
                // saldoLabel shows the balance RicaricheUtils computes at currData, not the
                // running value of the loop above, which only feeds the row texts.
                saldo=RicaricheUtils.getSaldoServizio(selBimboID, selServizioID, false, currData, database);
            }
            // Module recharges follow the same steps as the service branch, with consumptions
            // taken from closed presences (exit time set) whose entry day falls inside one of the
            // child's contracts for this module, compared by calendar date.
            if(((objRicaricaItem)serviziCoBox.SelectedItem).moduloID!=null) { //Pagamento per modulo
                string selModuloID=((objRicaricaItem)serviziCoBox.SelectedItem).moduloID;
                string selTipoModulo=((objRicaricaItem)serviziCoBox.SelectedItem).tipoModulo;
                cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT p.ID, p.bimboID, p.ragSocialeID, p.servizioID, p.moduloID, "
                        +"p.dataInizio AS dataEmissione, p.dataScadenza, p.prezzo AS importo, p.saldoIniziale, "
                        +"COUNT(IF(i.docID IS NOT NULL, NULL, '1')) AS docDaEmettere "
                        +"FROM pagamenti AS p JOIN intestatari AS i ON p.ID=i.pagamentoID "
                        +"WHERE p.tipo='PR' AND p.bimboID=?bimboID AND p.moduloID=?moduloID "
                        +"GROUP BY p.ID ORDER BY p.dataInizio ASC");
                cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                cmd.Parameters.AddWithValue("?moduloID", selModuloID);
                InfoNidoResult ricariche=database.getResult(cmd);
                if(ricariche.dataTable.Rows.Count==0) {
                    saldo=0;
                    // The join to contratti keeps only presences whose entry day lies inside a
                    // contract with this module.
                    cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT pb.inData, pb.outData, pb.prezzo, pb.report FROM presenzeBimbi AS pb "
                                    +"JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine "
                                    +"WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID "
                                    +"ORDER BY pb.inData ASC");
                    cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                    cmd.Parameters.AddWithValue("?moduloID", selModuloID);
                    res=database.getResult(cmd);
                    foreach(DataRow row in res.dataTable.Rows) {
                        saldo-=Decimal.Parse(row["prezzo"].ToString());
                        // The totals built from price and report decide the yellow colour and fill
                        // the detail dialog; a null report is passed as empty text.
                        DocFiscaliUtils.TotPresenze tot=DocFiscaliUtils.presenzaToTotPresenze(Decimal.Parse(row["prezzo"].ToString()), row.IsNull("report")?"":row["report"].ToString());
                        DateTime currErogRowData=((DateTime)row["inData"]).Date;
                        if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                            addErogModulo(row, "-1", saldo, tot, true, backColorArray[2]);
                        }
                    }
                }
                if(ricariche.dataTable.Rows.Count>0) { //inizio righe
                    saldo=0;
                    // Presences before the first recharge's day are listed as uncovered, with a
                    // balance starting from zero.
                    DateTime prec_data=(DateTime)ricariche.dataTable.Rows[0]["dataEmissione"];
                    cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT pb.inData, pb.outData, pb.prezzo, pb.report FROM presenzeBimbi AS pb "
                                    +"JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine "
                                    +"WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID AND DATE(pb.inData)<DATE(?data) "
                                    +"ORDER BY pb.inData ASC");
                    cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                    cmd.Parameters.AddWithValue("?moduloID", selModuloID);
                    cmd.Parameters.AddWithValue("?data", prec_data);
                    res=database.getResult(cmd);
                    foreach(DataRow row in res.dataTable.Rows) {
                        saldo-=Decimal.Parse(row["prezzo"].ToString());
                        DocFiscaliUtils.TotPresenze tot=DocFiscaliUtils.presenzaToTotPresenze(Decimal.Parse(row["prezzo"].ToString()), row.IsNull("report")?"":row["report"].ToString());
                        DateTime currErogRowData=((DateTime)row["inData"]).Date;
                        if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                            addErogModulo(row, "-1", saldo, tot, true, backColorArray[2]);
                        }
                    }
                }
                // Same walk as the service branch, including the expiry split and the credit
                // reset, over presences instead of service consumptions.
                for(int i=0; i<ricariche.dataTable.Rows.Count; i++) {
                    if(i<ricariche.dataTable.Rows.Count-1) { //non è l'ultimo
                        DateTime dataRicarica=(DateTime) ricariche.dataTable.Rows[i]["dataEmissione"];
                        DateTime dataScadRicarica=DateTime.MaxValue;
                        if(ricariche.dataTable.Rows[i]["dataScadenza"]!=DBNull.Value) {
                            dataScadRicarica=(DateTime) ricariche.dataTable.Rows[i]["dataScadenza"];
                        }
                        DateTime nextDataRicarica=(DateTime) ricariche.dataTable.Rows[i+1]["dataEmissione"];
                        saldo=Decimal.Parse(ricariche.dataTable.Rows[i]["saldoIniziale"].ToString());
                        int ricaricaIndex=-1;
                        bool mostraContenutoRicarica=false;
                        if(dataInizio.CompareTo(dataRicarica)<=0 && dataRicarica.CompareTo(dataFine)<=0) {
                            ricaricaIndex=addRicarica(ricariche.dataTable.Rows[i], false, backColorArray[i%2]);
                        } else {
                            mostraContenutoRicarica=true;
                        }
                        if(dataScadRicarica.CompareTo(nextDataRicarica.AddDays(-1))>=0) {
                            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT pb.inData, pb.outData, pb.prezzo, pb.report FROM presenzeBimbi AS pb "
                                    +"JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine "
                                    +"WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID "
                                    +"AND DATE(?dataInizio)<=DATE(pb.inData) AND DATE(pb.inData)<DATE(?dataFine) "
                                    +"ORDER BY pb.inData ASC");
                            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                            cmd.Parameters.AddWithValue("?moduloID", selModuloID);
                            cmd.Parameters.AddWithValue("?dataInizio", dataRicarica);
                            cmd.Parameters.AddWithValue("?dataFine", nextDataRicarica);
                            res=database.getResult(cmd);
                            foreach(DataRow row in res.dataTable.Rows) {
                                saldo-=Decimal.Parse(row["prezzo"].ToString());
                                DocFiscaliUtils.TotPresenze tot=DocFiscaliUtils.presenzaToTotPresenze(Decimal.Parse(row["prezzo"].ToString()), row.IsNull("report")?"":row["report"].ToString());
                                // A presence with an alert or error forces the recharge open: the
                                // arrow turns down, the Tag becomes OPEN and every row added after
                                // the header is made visible, so the recharge's later presences
                                // are added visible too. This happens only when a header exists,
                                // because without one mostraContenutoRicarica is already true.
                                if(tot.allert || tot.error) {
                                    if(!mostraContenutoRicarica) {
                                        mostraContenutoRicarica=true;
                                        ricaricheDGView["freccia", ricaricaIndex].Value=Properties.Resources._1downarrow_smallp; //freccia
                                        ricaricheDGView["freccia", ricaricaIndex].Tag="OPEN";
                                        for(int iDGView=ricaricaIndex+1; iDGView<ricaricheDGView.Rows.Count; iDGView++) {
                                            ricaricheDGView.Rows[iDGView].Visible=true;
                                        }
                                    }
                                }
                                DateTime currErogRowData=((DateTime)row["inData"]).Date;
                                if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                    addErogModulo(row, ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, tot, mostraContenutoRicarica, backColorArray[i%2]);
                                }
                            }
                            if(ricaricaIndex>=0) {
                                ricaricheDGView["saldoProgressivo", ricaricaIndex].Value=getEuroString(saldo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
                            }
                        } else {
                            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT pb.inData, pb.outData, pb.prezzo, pb.report FROM presenzeBimbi AS pb "
                                    +"JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine "
                                    +"WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID "
                                    +"AND DATE(?dataInizio)<=DATE(pb.inData) AND DATE(pb.inData)<=DATE(?dataFine) ORDER BY pb.inData ASC");
                            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                            cmd.Parameters.AddWithValue("?moduloID", selModuloID);
                            cmd.Parameters.AddWithValue("?dataInizio", dataRicarica);
                            cmd.Parameters.AddWithValue("?dataFine", dataScadRicarica);
                            res=database.getResult(cmd);
                            foreach(DataRow row in res.dataTable.Rows) {
                                saldo-=Decimal.Parse(row["prezzo"].ToString());
                                DocFiscaliUtils.TotPresenze tot=DocFiscaliUtils.presenzaToTotPresenze(Decimal.Parse(row["prezzo"].ToString()), row.IsNull("report")?"":row["report"].ToString());
                                // Same forced expansion for a problem presence before the expiry.
                                if(tot.allert || tot.error) {
                                    if(!mostraContenutoRicarica) {
                                        mostraContenutoRicarica=true;
                                        ricaricheDGView["freccia", ricaricaIndex].Value=Properties.Resources._1downarrow_smallp; //freccia
                                        ricaricheDGView["freccia", ricaricaIndex].Tag="OPEN";
                                        for(int iDGView=ricaricaIndex+1; iDGView<ricaricheDGView.Rows.Count; iDGView++) {
                                            ricaricheDGView.Rows[iDGView].Visible=true;
                                        }
                                    }
                                }
                                DateTime currErogRowData=((DateTime)row["inData"]).Date;
                                if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                    addErogModulo(row, ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, tot, mostraContenutoRicarica, backColorArray[i%2]);
                                }
                            }
                            if(ricaricaIndex>=0) {
                                ricaricheDGView["saldoProgressivo", ricaricaIndex].Value=getEuroString(saldo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
                            }
                            // Presences strictly between the expiry and the next recharge,
                            // compared by date.
                            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT pb.inData, pb.outData, pb.prezzo, pb.report FROM presenzeBimbi AS pb "
                                    +"JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine "
                                    +"WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID "
                                    +"AND DATE(?dataInizio)<DATE(pb.inData) AND DATE(pb.inData)<DATE(?dataFine) "
                                    +"ORDER BY pb.inData ASC");
                            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                            cmd.Parameters.AddWithValue("?moduloID", selModuloID);
                            cmd.Parameters.AddWithValue("?dataInizio", dataScadRicarica);
                            cmd.Parameters.AddWithValue("?dataFine", nextDataRicarica);
                            res=database.getResult(cmd);
                            // Same credit reset as in the service branch.
                            if(res.dataTable.Rows.Count>0) {
                                if(saldo>=0) {
                                    saldo=0;
                                }
                            } else if(currData.CompareTo(dataScadRicarica)>0 && saldo>=0) {
                                saldo=0;
                            }
                            foreach(DataRow row in res.dataTable.Rows) {
                                saldo-=Decimal.Parse(row["prezzo"].ToString());
                                DocFiscaliUtils.TotPresenze tot=DocFiscaliUtils.presenzaToTotPresenze(Decimal.Parse(row["prezzo"].ToString()), row.IsNull("report")?"":row["report"].ToString());
                                DateTime currErogRowData=((DateTime)row["inData"]).Date;
                                if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                    addErogModulo(row, "X"+ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, tot, true, backColorArray[2]);
                                }
                            }
                        }
                    }
                    // Last module recharge: covers presences from its emission to its expiry, or
                    // with no end, and starts expanded.
                    if(i==ricariche.dataTable.Rows.Count-1) { //sono all'ultimo
                        DateTime dataRicarica=(DateTime) ricariche.dataTable.Rows[i]["dataEmissione"];
                        DateTime dataScadRicarica=DateTime.MaxValue;
                        string condDataFineScad="";
                        if(ricariche.dataTable.Rows[i]["dataScadenza"]!=DBNull.Value) {
                            dataScadRicarica=(DateTime) ricariche.dataTable.Rows[i]["dataScadenza"];
                            condDataFineScad=" AND DATE(pb.inData)<=DATE(?dataFine)";
                        }
                        saldo=Decimal.Parse(ricariche.dataTable.Rows[i]["saldoIniziale"].ToString());
                        int ricaricaIndex=-1;
                        if(dataInizio.CompareTo(dataRicarica)<=0 && dataRicarica.CompareTo(dataFine)<=0) {
                            ricaricaIndex=addRicarica(ricariche.dataTable.Rows[i], true, backColorArray[i%2]);
                        }
                        cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT pb.inData, pb.outData, pb.prezzo, pb.report FROM presenzeBimbi AS pb "
                                +"JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine "
                                +"WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID "
                                +"AND DATE(?dataInizio)<=DATE(pb.inData)"+condDataFineScad+" ORDER BY pb.inData ASC");
                        cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                        cmd.Parameters.AddWithValue("?moduloID", selModuloID);
                        cmd.Parameters.AddWithValue("?dataInizio", dataRicarica);
                        if(ricariche.dataTable.Rows[i]["dataScadenza"]!=DBNull.Value) {
                            cmd.Parameters.AddWithValue("?dataFine", dataScadRicarica);
                        }
                        res=database.getResult(cmd);
                        foreach(DataRow row in res.dataTable.Rows) {
                            saldo-=Decimal.Parse(row["prezzo"].ToString());
                            DocFiscaliUtils.TotPresenze tot=DocFiscaliUtils.presenzaToTotPresenze(Decimal.Parse(row["prezzo"].ToString()), row.IsNull("report")?"":row["report"].ToString());
                            DateTime currErogRowData=((DateTime)row["inData"]).Date;
                            if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                addErogModulo(row, ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, tot, true, backColorArray[i%2]);
                            }
                        }
                        if(ricaricaIndex>=0) {
                            ricaricheDGView["saldoProgressivo", ricaricaIndex].Value=getEuroString(saldo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
                        }
                        // Presences after the last recharge's expiry, with the same reset rule and
                        // no upper date.
                        if(ricariche.dataTable.Rows[i]["dataScadenza"]!=DBNull.Value) {
                            cmd=new MySql.Data.MySqlClient.MySqlCommand("SELECT pb.inData, pb.outData, pb.prezzo, pb.report FROM presenzeBimbi AS pb "
                                    +"JOIN contratti AS c ON pb.bimboID=c.bimboID AND DATE(pb.inData)>=c.dataInizio AND DATE(pb.inData)<=c.dataFine "
                                    +"WHERE pb.outData IS NOT NULL AND pb.bimboID=?bimboID AND c.moduloID=?moduloID "
                                    +"AND DATE(?dataInizio)<DATE(pb.inData) ORDER BY pb.inData ASC");
                            cmd.Parameters.AddWithValue("?bimboID", selBimboID);
                            cmd.Parameters.AddWithValue("?moduloID", selModuloID);
                            cmd.Parameters.AddWithValue("?dataInizio", dataScadRicarica);
                            res=database.getResult(cmd);
                            if(res.dataTable.Rows.Count>0) {
                                if(saldo>=0) {
                                    saldo=0;
                                }
                            } else if(currData.CompareTo(dataScadRicarica)>0 && saldo>=0) {
                                saldo=0;
                            }
                            foreach(DataRow row in res.dataTable.Rows) {
                                saldo-=Decimal.Parse(row["prezzo"].ToString());
                                DocFiscaliUtils.TotPresenze tot=DocFiscaliUtils.presenzaToTotPresenze(Decimal.Parse(row["prezzo"].ToString()), row.IsNull("report")?"":row["report"].ToString());
                                DateTime currErogRowData=((DateTime)row["inData"]).Date;
                                if(dataInizio.CompareTo(currErogRowData)<=0 && currErogRowData.CompareTo(dataFine)<=0) {
                                    addErogModulo(row, "X"+ricariche.dataTable.Rows[i]["ID"].ToString(), saldo, tot, true, backColorArray[2]);
                                }
                            }
                        }
                    }
                } //fine righe
                // The module balance also depends on the module type, taken from the selected
                // item.
                saldo=RicaricheUtils.getSaldoModulo(selBimboID, selModuloID, selTipoModulo, false, currData, database);
            }
            // Green for a balance of zero or more, dark red for a negative one.
            saldoLabel.Text=getEuroString(saldo, ((objRicaricaItem)serviziCoBox.SelectedItem).iva);
            saldoLabel.Tag=currData;
            if(saldo>=0) {
                saldoLabel.ForeColor=Color.ForestGreen;
            } else {
                saldoLabel.ForeColor=Color.DarkRed;
            }
            // With no rows at all, the notice depends on whether the complete list was requested
            // or a period filter was in force.
            if(ricaricheDGView.Rows.Count==0) {
                if(periodoRButton.Checked && periodoComboBox.SelectedIndex==0) {
                    addAvviso(ResourceRicariche.listaVuotaSenzaFiltriVisualizzazione, backColorArray[0]);
                } else {
                    addAvviso(ResourceRicariche.listaVuotaConFiltriVisualizzazione, backColorArray[0]);
                }
            }
            att.Close();
        }

        /// <summary>
        /// Draws the visible content of each row on top of the grid, since the data columns are
        /// hidden and the info column is blank. The layout follows the row's ID prefix: R rows get
        /// dates and three amount blocks, E rows one line with quantity, price and running balance,
        /// A rows the notice text. Horizontal positions scale with the width of the grid.
        /// </summary>
        private void ricaricheDGView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            StringFormat format=new StringFormat();
            format.Trimming=StringTrimming.EllipsisCharacter;
            SolidBrush big_sb_date=new SolidBrush(Color.Black);
            SolidBrush small_sb_date=new SolidBrush(Color.Gray);
            // The text of the selected row is drawn white; ricaricheDGView_SelectionChanged clears
            // any selection as soon as it appears.
            if(ricaricheDGView.SelectedRows.Count>0 && ricaricheDGView.SelectedRows[0].Index==e.RowIndex) { //riga selezionata
                big_sb_date.Color=Color.White;
                small_sb_date.Color=Color.White;
            }
            // Every row kind must hold a DateTime in dataEmissione for this cast, which is why
            // addAvviso stores DateTime.MinValue.
            string str_dataEmissione=((DateTime)ricaricheDGView["dataEmissione", e.RowIndex].Value).ToShortDateString();
            if(ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(0, 1).CompareTo("R")==0) { //primaRiga
                RectangleF rect_dataEmissione, rect_descDataScadenza, rect_dataScadenza;
                rect_dataEmissione=new RectangleF(24, e.RowBounds.Y+4, 130, 20);
                rect_descDataScadenza=new RectangleF(24, e.RowBounds.Y+24, 55, 17);
                rect_dataScadenza=new RectangleF(79, e.RowBounds.Y+24, 75, 17);
                e.Graphics.DrawString(str_dataEmissione,
                            new Font("Tahoma", 11, FontStyle.Bold), big_sb_date, rect_dataEmissione, format);
                if(ricaricheDGView["dataScadenza", e.RowIndex].Value!=null) {
                    string str_dataScadenza=((DateTime)ricaricheDGView["dataScadenza", e.RowIndex].Value).ToShortDateString();
                    e.Graphics.DrawString("Scadenza:", new Font("Tahoma", 8, FontStyle.Regular), small_sb_date, rect_descDataScadenza, format);
                    e.Graphics.DrawString(str_dataScadenza, new Font("Tahoma", 9, FontStyle.Regular), big_sb_date, rect_dataScadenza, format);
                }
                // Amount blocks start at 29% of the grid width, each 17% wide and 2 pixels apart.
                // With the designer width of 569: importo at 165, saldo iniziale at 263 and saldo
                // finale at 361, each 96 wide.
                int size=ricaricheDGView.Size.Width*29/100;
                int size2=ricaricheDGView.Size.Width*17/100;
                RectangleF rect_desc_importo, rect_importo, rect_desc_saldo_iniziale, rect_saldo_iniziale, rect_desc_saldo_finale, rect_saldo_finale;
                rect_desc_importo=new RectangleF(size, e.RowBounds.Y+4, size2, 15);
                rect_importo=new RectangleF(size, e.RowBounds.Y+19, size2, 22);
                string str_importo=ricaricheDGView["importo", e.RowIndex].Value.ToString();
                e.Graphics.DrawString("Importo:", new Font("Tahoma", 8, FontStyle.Regular), small_sb_date, rect_desc_importo, format);
                e.Graphics.DrawString(str_importo, new Font("Tahoma", 12, FontStyle.Regular), big_sb_date, rect_importo, format);
                size+=2+size2;
                rect_desc_saldo_iniziale=new RectangleF(size, e.RowBounds.Y+4, size2, 15);
                rect_saldo_iniziale=new RectangleF(size, e.RowBounds.Y+19, size2, 22);
                string str_saldo_iniziale=ricaricheDGView["saldoIniziale", e.RowIndex].Value.ToString();
                e.Graphics.DrawString("Saldo iniziale:", new Font("Tahoma", 8, FontStyle.Regular), small_sb_date, rect_desc_saldo_iniziale, format);
                e.Graphics.DrawString(str_saldo_iniziale, new Font("Tahoma", 12, FontStyle.Regular), big_sb_date, rect_saldo_iniziale, format);
                size+=2+size2;
                rect_desc_saldo_finale=new RectangleF(size, e.RowBounds.Y+4, size2, 15);
                rect_saldo_finale=new RectangleF(size, e.RowBounds.Y+19, size2, 22);
                // Saldo finale reads saldoProgressivo, which the list builder updates after the
                // recharge's covered consumptions.
                string str_saldo_finale=ricaricheDGView["saldoProgressivo", e.RowIndex].Value.ToString();
                e.Graphics.DrawString("Saldo finale:", new Font("Tahoma", 8, FontStyle.Regular), small_sb_date, rect_desc_saldo_finale, format);
                // The colour of the final balance depends on a minus sign in the formatted text;
                // on a selected row it is white.
                if(big_sb_date.Color==Color.White) {
                    e.Graphics.DrawString(str_saldo_finale, new Font("Tahoma", 12, FontStyle.Bold), new SolidBrush(Color.White), rect_saldo_finale, format);
                } else if(str_saldo_finale.Contains("-")) {
                    e.Graphics.DrawString(str_saldo_finale, new Font("Tahoma", 12, FontStyle.Bold), new SolidBrush(Color.DarkRed), rect_saldo_finale, format);
                } else {
                    e.Graphics.DrawString(str_saldo_finale, new Font("Tahoma", 12, FontStyle.Bold), new SolidBrush(Color.ForestGreen), rect_saldo_finale, format);
                }
            } else if(ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(0, 1).CompareTo("E")==0) { //dettaglio erogazione servizio
                RectangleF rect_dataEmissione, rect_desc_qta, rect_qta, rect_desc_importo, rect_importo, rect_desc_saldo, rect_saldo;
                // Uncovered and post-expiry rows start at the left edge; rows belonging to a
                // recharge are indented 20 pixels under its header.
                if(ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(1).CompareTo("-1")==0 ||
                    ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(1, 1).CompareTo("X")==0) {
                    rect_dataEmissione=new RectangleF(4, e.RowBounds.Y+3, 75, 15);
                } else {
                    rect_dataEmissione=new RectangleF(24, e.RowBounds.Y+3, 75, 15);
                }
                e.Graphics.DrawString(str_dataEmissione, new Font("Tahoma", 9, FontStyle.Regular), big_sb_date, rect_dataEmissione, format);
                // With width 569: quantity caption at 142 and value at 172; price caption at 268
                // (142+35+91) and value at 308; balance caption at 416 (569-62-91) and value at
                // 453.
                int size=ricaricheDGView.Size.Width*25/100;
                int size2=ricaricheDGView.Size.Width*16/100;
                rect_desc_qta=new RectangleF(size, e.RowBounds.Y+3, 30, 15);
                rect_qta=new RectangleF(size+30, e.RowBounds.Y+3, size2, 15);
                // The quantity caption is the selected item's unit followed by a colon, "min:" for
                // module presences.
                string str_desc_qta=((objRicaricaItem)serviziCoBox.SelectedItem).um+":";
                string str_qta=ricaricheDGView["qta", e.RowIndex].Value.ToString();
                e.Graphics.DrawString(str_desc_qta, new Font("Tahoma", 8, FontStyle.Regular), small_sb_date, rect_desc_qta, format);
                e.Graphics.DrawString(str_qta, new Font("Tahoma", 9, FontStyle.Regular), big_sb_date, rect_qta, format);
                size=size+35+size2;
                rect_desc_importo=new RectangleF(size, e.RowBounds.Y+3, 40, 15);
                rect_importo=new RectangleF(size+40, e.RowBounds.Y+3, size2, 15);
                string str_importo=ricaricheDGView["importo", e.RowIndex].Value.ToString();
                e.Graphics.DrawString("Prezzo:", new Font("Tahoma", 8, FontStyle.Regular), small_sb_date, rect_desc_importo, format);
                e.Graphics.DrawString(str_importo, new Font("Tahoma", 9, FontStyle.Regular), big_sb_date, rect_importo, format);
                size=ricaricheDGView.Size.Width-62-size2;
                rect_desc_saldo=new RectangleF(size, e.RowBounds.Y+3, 37, 15);
                rect_saldo=new RectangleF(size+37, e.RowBounds.Y+3, size2, 15);
                string str_saldo_progressivo=ricaricheDGView["saldoProgressivo", e.RowIndex].Value.ToString();
                e.Graphics.DrawString("Saldo:", new Font("Tahoma", 8, FontStyle.Regular), small_sb_date, rect_desc_saldo, format);
                if(str_saldo_progressivo.Contains("-")) {
                    e.Graphics.DrawString(str_saldo_progressivo, new Font("Tahoma", 9, FontStyle.Bold), new SolidBrush(Color.DarkRed), rect_saldo, format);
                } else {
                    e.Graphics.DrawString(str_saldo_progressivo, new Font("Tahoma", 9, FontStyle.Regular), new SolidBrush(Color.Black), rect_saldo, format);
                }
            } else if(ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(0, 1).CompareTo("A")==0) { //Avviso riga vuota
                RectangleF rect_info;
                rect_info=new RectangleF(4, e.RowBounds.Y+4, e.RowBounds.Width-8, e.RowBounds.Height-10);
                e.Graphics.DrawString((string)ricaricheDGView["info", e.RowIndex].Tag, new Font("Tahoma", 9, FontStyle.Regular), big_sb_date, rect_info, format);
            }
        }

        /// <summary>
        /// Keeps the grid without a visible selection; clicks are handled cell by cell in
        /// ricaricheDGView_CellClick.
        /// </summary>
        private void ricaricheDGView_SelectionChanged(object sender, EventArgs e) {
            if(ricaricheDGView.SelectedRows.Count>0) {
                ricaricheDGView.ClearSelection();
            }
        }

        /// <summary>
        /// Dispatches a click by row kind and column. Non-recharge rows react only when they are
        /// module presences (totals in the elimina Tag) and are yellow or clicked in the elimina
        /// column, opening the totals dialog. On a recharge row, elimina deletes, docFiscale issues
        /// a document and modifica opens the edit form, each only with its permission; any other
        /// column, including one whose permission is missing, toggles the recharge's consumption
        /// rows.
        /// </summary>
        private void ricaricheDGView_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Rules out the header row (index -1).
            if(e.RowIndex<0 || e.RowIndex>=ricaricheDGView.Rows.Count) {
                return;
            }
            if(ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(0, 1).CompareTo("R")!=0) {
                if(ricaricheDGView["elimina", e.RowIndex].Tag!=null) {
                    if(ricaricheDGView.Rows[e.RowIndex].DefaultCellStyle.BackColor==backColorArray[3] ||
                        ricaricheDGView.Columns[e.ColumnIndex].Name.CompareTo("elimina")==0) {
                        TotPresenzeServiziView totFrm=new TotPresenzeServiziView();
                        totFrm.formType=TotPresenzeServiziView.FormType.Presenze;
                        totFrm.reportData=DocFiscaliUtils.totPresenzeStructToDS((DocFiscaliUtils.TotPresenze)ricaricheDGView["elimina", e.RowIndex].Tag);
                        // The name in the dialog comes from the selected child row, or is "..."
                        // unless exactly one child is selected.
                        if(bimbiDataGrid.SelectedRows.Count!=1) {
                            totFrm.nomeCognome="...";
                        } else {
                            totFrm.nomeCognome=bimbiDataGrid.Rows[bimbiDataGrid.SelectedRows[0].Index].Cells["nome"].Value.ToString()
                                                +" "+bimbiDataGrid.Rows[bimbiDataGrid.SelectedRows[0].Index].Cells["cognome"].Value.ToString();
                        }
                        totFrm.dataStart=DateTime.MinValue;
                        totFrm.dataStop=DateTime.MinValue;
                        totFrm.mainForm=this.ParentForm.MdiParent;
                        totFrm.setIva(((objRicaricaItem)serviziCoBox.SelectedItem).iva);
                        totFrm.ShowDialog();
                    }
                }
                return;
            }
            if(permessoScritturaRicariche && e.ColumnIndex==ricaricheDGView.Columns["elimina"].Index){
                // After a confirmed deletion the list is rebuilt for the same item.
                if(delRicarica(ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(1), selBimboID, (DateTime)ricaricheDGView["dataEmissione", e.RowIndex].Value)) {
                    aggiornaListaRicariche();
                }
            } else if(permessoScritturaDocFiscali && e.ColumnIndex==ricaricheDGView.Columns["docFiscale"].Index){
                emettiDocFiscale(ricaricheDGView.Rows[e.RowIndex]);
            } else if(permessoScritturaRicariche && e.ColumnIndex==ricaricheDGView.Columns["modifica"].Index){
                // The edit form receives the payment ID without its R prefix, the selected item
                // and this control.
                RicaricheInsert form=new RicaricheInsert();
                form.setDatabase(database);
                form.setModify(ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(1), (objRicaricaItem)serviziCoBox.SelectedItem, this);
                form.Show();
            } else {
                // Toggling changes only rows whose ID is exactly E plus this recharge's ID, so
                // uncovered (-1) and post-expiry (X) rows stay visible. The Tag flips between OPEN
                // and CLOSE and the arrow image follows it.
                if(ricaricheDGView["freccia", e.RowIndex].Tag.ToString().CompareTo("OPEN")==0) { //Nascondo il contenuto della ricarica
                    foreach(DataGridViewRow row in ricaricheDGView.Rows) {
                        if(row.Cells["ID"].Value.ToString().CompareTo("E"+ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(1))==0) {
                            row.Visible=false;
                        }
                    }
                    ricaricheDGView["freccia", e.RowIndex].Value=Properties.Resources._1rightarrow_smallp; //freccia
                    ricaricheDGView["freccia", e.RowIndex].Tag="CLOSE";
                } else if(ricaricheDGView["freccia", e.RowIndex].Tag.ToString().CompareTo("CLOSE")==0) { //mostro il contenuto della ricarica
                    foreach(DataGridViewRow row in ricaricheDGView.Rows) {
                        if(row.Cells["ID"].Value.ToString().CompareTo("E"+ricaricheDGView["ID", e.RowIndex].Value.ToString().Substring(1))==0) {
                            row.Visible=true;
                        }
                    }
                    ricaricheDGView["freccia", e.RowIndex].Value=Properties.Resources._1downarrow_smallp; //freccia
                    ricaricheDGView["freccia", e.RowIndex].Tag="OPEN";
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor wherever a click does something: anywhere on a recharge row, and on
        /// presence rows that are yellow or under the elimina column; everywhere else the arrow.
        /// </summary>
        private void ricaricheDGView_MouseMove(object sender, MouseEventArgs e) {
            int rowIndex=ricaricheDGView.HitTest(e.X, e.Y).RowIndex;
            int colIndex=ricaricheDGView.HitTest(e.X, e.Y).ColumnIndex;
            if(rowIndex>=0 && rowIndex<ricaricheDGView.Rows.Count) {
                if(ricaricheDGView["ID", rowIndex].Value.ToString().Substring(0, 1).CompareTo("R")==0) { //ricarica
                    this.Cursor=Cursors.Hand;
                    return;
                } else if(ricaricheDGView["elimina", rowIndex].Tag!=null) { //avviso
                    if(ricaricheDGView.Rows[rowIndex].DefaultCellStyle.BackColor==backColorArray[3] ||
                        ricaricheDGView.Columns[colIndex].Name.CompareTo("elimina")==0) {
                        this.Cursor=Cursors.Hand;
                        return;
                    }
                }
            }
            this.Cursor=Cursors.Arrow;
        }

        private void ricaricheDGView_MouseLeave(object sender, EventArgs e) {
            this.Cursor=Cursors.Arrow;
        }

        /// <summary>
        /// On recharge rows, replaces the grey icon of the hovered action column with its coloured
        /// version and sets its tooltip, only where the matching permission exists; CellMouseLeave
        /// puts the grey icon back. The docFiscale icon and tooltip depend on its V or X Tag.
        /// </summary>
        private void ricaricheDGView_CellMouseEnter(object sender, DataGridViewCellEventArgs e) {
            if(e.ColumnIndex<0 || e.RowIndex<0) {
                return;
            }
            DataGridView dataGridView=(DataGridView) sender;
            if(dataGridView==null || e.RowIndex>=dataGridView.Rows.Count) {
                return;
            }
            if(dataGridView["ID", e.RowIndex].Value.ToString().Substring(0, 1).CompareTo("R")==0) { //ricarica
                switch(dataGridView.Columns[e.ColumnIndex].Name) {
                case "modifica":
                    if(permessoScritturaRicariche) {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value=Properties.Resources.Edit_small;
                        dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText="Modifica dati ricarica";
                    }
                    break;
                case "docFiscale":
                    if(permessoScritturaDocFiscali) {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value=
                            (dataGridView[e.ColumnIndex, e.RowIndex].Tag.ToString()=="V"?
                            Properties.Resources.documents_v_smalli:Properties.Resources.documents_smalli);
                        dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText=
                            (dataGridView[e.ColumnIndex, e.RowIndex].Tag.ToString()=="V"?
                            "Fattura/ricevuta già emessa":"Emetti fattura/ricevuta");
                    }
                    break;
                case "elimina":
                    if(permessoScritturaRicariche) {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value=Properties.Resources.Clear_small;
                        dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText="Elimina ricarica";
                    }
                    break;
                }
            } else if(dataGridView["elimina", e.RowIndex].Tag!=null && dataGridView.Columns[e.ColumnIndex].Name.CompareTo("elimina")==0 && dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor!=backColorArray[3]) { //avviso errore verde
                dataGridView["elimina", e.RowIndex].Value=Properties.Resources.Lente_smallp;
                dataGridView["elimina", e.RowIndex].ToolTipText="Vedi dettaglio";
            } else if(dataGridView["elimina", e.RowIndex].Tag!=null && dataGridView.Columns[e.ColumnIndex].Name.CompareTo("elimina")==0 && dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor!=backColorArray[2]) { //avviso errore giallo
                dataGridView["elimina", e.RowIndex].ToolTipText="Vedi dettaglio errore";
            }
        }

        /// <summary>
        /// Undoes the icon swaps of ricaricheDGView_CellMouseEnter when the pointer leaves a cell.
        /// </summary>
        private void ricaricheDGView_CellMouseLeave(object sender, DataGridViewCellEventArgs e) {
            if(e.ColumnIndex<0 || e.RowIndex<0) {
                return;
            }
            DataGridView dataGridView=(DataGridView) sender;
            if(dataGridView==null || e.RowIndex>=dataGridView.Rows.Count) {
                return;
            }
            if(dataGridView["ID", e.RowIndex].Value.ToString().Substring(0, 1).CompareTo("R")==0) { //ricarica
                switch(dataGridView.Columns[e.ColumnIndex].Name) {
                case "modifica":
                    if(permessoScritturaRicariche) {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value=Properties.Resources.Edit_smallg;
                    }
                    break;
                case "docFiscale":
                    if(permessoScritturaDocFiscali) {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value=
                            (dataGridView[e.ColumnIndex, e.RowIndex].Tag.ToString()=="V"?
                            Properties.Resources.documents_vv_smallig:Properties.Resources.documents_smallig);
                    }
                    break;
                case "elimina":
                    if(permessoScritturaRicariche) {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value=Properties.Resources.Clear_smallg;
                    }
                    break;
                }
            } else if(dataGridView["elimina", e.RowIndex].Tag!=null && dataGridView.Columns[e.ColumnIndex].Name.CompareTo("elimina")==0 && dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor!=backColorArray[3]) { //avviso
                dataGridView["elimina", e.RowIndex].Value=Properties.Resources.Lente_gray_smallp;
            }
        }

        /// <summary>
        /// Shared by the period combo, the period radio and both date pickers: a change rebuilds
        /// only the recharge list for the current item, not the child list.
        /// </summary>
        private void rieseguiRicerca_FilterChanged(object sender, EventArgs e) {
            if(inizializzazioneInCorso) {
                return;
            }
            aggiornaListaRicariche();
        }

        /// <summary>
        /// The two period radios share a parent, so checking Dal unchecks periodoRButton, whose
        /// handler rebuilds the list; this handler only switches which controls can be used. The
        /// NascondiLabel labels, in the control background colour, lie in front of the date text of
        /// the pickers and are shown while the pickers are disabled.
        /// </summary>
        private void dalAlRButton_CheckedChanged(object sender, EventArgs e) {
            if(dalAlRButton.Checked) {
                dalNascondiLabel.Visible=false;
                alNascondiLabel.Visible=false;
                dalDTPicker.Enabled=true;
                alDTPicker.Enabled=true;
                periodoComboBox.Enabled=false;
            } else {
                dalNascondiLabel.Visible=true;
                alNascondiLabel.Visible=true;
                dalDTPicker.Enabled=false;
                alDTPicker.Enabled=false;
                periodoComboBox.Enabled=true;
            }
        }

        /// <summary>
        /// Shared by the dropdown combos: every key is marked as suppressed, so it is not processed
        /// further by the combo.
        /// </summary>
        private void comboBox_KeyDown(object sender, KeyEventArgs e) {    //E' necessario implementare questo evento per ogni combo box
            e.SuppressKeyPress=true;        //In questo modo ignoriamo il tasto (es per disabilitare backspace)
        }

    }

}
