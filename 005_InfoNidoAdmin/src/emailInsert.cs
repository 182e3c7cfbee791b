/*
 * Implements an email composer control with three tabs: recipients, subject and message, and
 * attachments. Recipients and attachments are kept in two DataTables that setListaDestinatari and
 * setListaAllegati build and bind to the two grids. Because of that, setDatabase and then setNew
 * must run before any addDest* or addStampeAllegate call. The addDest* methods look up a child,
 * adult, client/supplier, contract or fiscal document, check the address, optionally reject
 * duplicates and append a row; the list wrappers gather their messages into one message box.
 * inviaEmail validates the fields and addresses, asks whether to resend to recipients already
 * reached, passes both tables to the EmailInvio dialog, and saves subject and message as
 * preferences keyed by the attached print type.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using InfoAsiloComponents;
using InfoAsiloStamp;
using MySql.Data.MySqlClient;

using InfoNido;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin {
    public partial class emailInsert : UserControl {
        public emailInsert() {
            this.InitializeComponent();
            // Mono's grids build their bound columns again when their handles are made (first
            // display), losing the hidden columns, headers and sizes set when the lists are
            // filled: under Mono the handles are made before.
            if (Type.GetType("Mono.Runtime") != null) { IntPtr h = destDGView.Handle; h = allegatiDGView.Handle; }

            // Icons stay steady rather than blinking. The same provider flags the subject,
            // message, sender box and recipient grid from controlErrors, delBox and inviaEmail.
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // Finds the recharge-balance entry by its designer text and rewords it from the
            // "ricaricheSoglia" option. A missing option counts as 0 and gives the "negativo"
            // wording. A threshold of 5 gives "... < 5,00 €" or "5.00 €", depending on the current
            // culture's separators. addDestButton_Click recognises this entry only by its first 27
            // characters, which both wordings keep.
            for (int i = 0; i < addDestCBox.Items.Count; ++i) {
                if (addDestCBox.Items[i].ToString() == "Bambini con saldo ricariche in esaurimento/negativo") {
                    decimal ricaricheSoglia = decimal.Parse(OpzioniUtils.getValue("notifiche", "ricaricheSoglia") ?? "0");
                    if (ricaricheSoglia == 0.0m) addDestCBox.Items[i] = "Bambini con saldo ricariche negativo";
                    else addDestCBox.Items[i] = "Bambini con saldo ricariche < " + ricaricheSoglia.ToString("#,##0.00 €");
                }
            }
        }

        /// <summary>
        /// Caption for every message box this control shows.
        /// </summary>
        public string titoloForm = "Email";

        InfoNidoDB database;
        /// <summary>
        /// Dirty flag. Text edits, grid edits, deletions and several picker callbacks set it;
        /// callers read it through Insert, and only resetCheckInsert sets it back to false.
        /// </summary>
        bool insert = false;
        public bool Insert {
            get { return insert; }
        }

        ErrorProvider error;

        /// <summary>
        /// Set to null in delBox and setNew; exposed read-only through OpenID.
        /// </summary>
        string openID;
        public string OpenID {
            get { return openID; }
        }

        /// <summary>
        /// Starts at "0", is put back to "0" by delBox and setNew, and is exposed read-only.
        /// </summary>
        string statoInvio = "0";
        public string StatoInvio {
            get { return statoInvio; }
        }

        ///////////////////////////////////////////////////////////////

        string asiloString;

        /// <summary>
        /// Must be called before delBox, setNew, the addDest* lookups by ID and inviaEmail, since
        /// they all use the stored database. It also picks the school label: "Materna" when the
        /// version check returns the Materna admin value, "Nido" otherwise. That label is used both
        /// in the combo texts and as the ?asilo query parameter.
        /// </summary>
        public void setDatabase(InfoNidoDB db) {
            this.database = db;

            asiloString = "Nido";
            if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN) asiloString = "Materna";

            // Needs asiloString set just above, because setAsilo chooses its wording from it.
            setAsilo();
        }

        void setAsilo() {
            // Fills the "---" placeholder of the entry "Bambini di ---" with "un gruppo" for Nido
            // or "una sezione" otherwise. addDestButton_Click tests for exactly these two results.
            // A second call finds no placeholder left and changes nothing.
            if (asiloString.CompareTo("Nido") == 0) {
                for (int i = 0; i < addDestCBox.Items.Count; i++) {
                    addDestCBox.Items[i] = addDestCBox.Items[i].ToString().Replace("---", "un gruppo");
                }
            }
            else {
                for (int i = 0; i < addDestCBox.Items.Count; i++) {
                    addDestCBox.Items[i] = addDestCBox.Items[i].ToString().Replace("---", "una sezione");
                }
            }
        }

        /// <summary>
        /// Text assigned from code in delBox and addStampeAllegate raises TextChanged and sets the
        /// flag. A reset after such loading is what makes the flag reflect user edits only.
        /// </summary>
        public void resetCheckInsert() {
            insert = false;
        }

        /// <summary>
        /// Resets the header fields, counters and sent state, but leaves the recipient and
        /// attachment tables as they are; setNew also rebuilds those.
        /// </summary>
        public void delBox() {
            openID = null;
            statoInvio = "0";
            // Drops earlier icons first, so only the sender problem found now is shown.
            error.Clear();

            // A failed load of the mail options flags the sender box. The sender description is
            // shown in either case.
            if (!EmailUtils.LoadMailOpt()) error.SetError(mittenteTBox, "Impostare o correggere i dati per l'invio nelle Opzioni");
            mittenteTBox.Text = EmailUtils.getDescrizioneMittente();

            // Setting the index from code does not raise SelectionChangeCommitted, so this does
            // not start an add through addDestButton_Click.
            addDestCBox.SelectedIndex = 0;
            destLabel.Text = "0";
            inviatiLabel.Text = "0";
            // Subject and message come from preferences keyed by a prefix plus the text of
            // tipoStampaAllegata. inviaEmail writes back to the same keys, so each print type
            // keeps its last text. A missing preference gives an empty box.
            oggettoTBox.Text = PreferenzeUtils.getValoreText("EmailOgg_" + tipoStampaAllegata.ToString(), database) ?? "";
            messaggioTBox.Text = PreferenzeUtils.getValoreText("EmailMes_" + tipoStampaAllegata.ToString(), database) ?? "";
        }

        public void setNew() {
            // Order matters. delBox runs first. The two lists are then rebuilt from an empty
            // string, which creates the destDT and allegatiDT that every add method, counter and
            // inviaEmail work on.
            delBox();
            openID = null;
            statoInvio = "0";

            setListaDestinatari("");
            setListaAllegati("");
        }

        public void goToMessaggio() {
            tabControl.SelectedTab = tabMessaggio;
        }

        ////////////////////////////////////////////////////////////////////

        #region DESTINATARI
        DataSet listaDest = null;
        /// <summary>
        /// Table "lista" of listaDest, bound to destDGView. bimboID and adultoID identify the
        /// recipient; client/supplier IDs carry a "C" prefix. b holds the child's name, a the
        /// recipient's name and e the address. paramStampa is kept per row, and i is "1" for rows
        /// counted as sent and "0" otherwise.
        /// </summary>
        DataTable destDT = null;

        private string filtroDestinatario(DataRow dest) {
            return "bimboID='" + dest["bimboID"].ToString().Replace("'", "''") + "' AND adultoID='" + dest["adultoID"].ToString().Replace("'", "''") + "' AND e='" + dest["e"].ToString().Replace("'", "''") + "'";
        }

        // Se esiste alcun errore o già inserito restituiscono un messaggio d'errore, altrimenti restituiscono null
        public string addDestAdulto(string adultoID, paramStampaAllegata paramStampa, bool checkDoppioni) {
            MySqlCommand cmd = new MySqlCommand("SELECT nome, cognome, email FROM adulti WHERE ID=?adultoID");
            cmd.Parameters.AddWithValue("?adultoID", adultoID);

            // An ID with no matching row adds nothing and still returns null, so unknown IDs pass
            // silently.
            InfoNidoResult dbres = database.getResult(cmd);

            if (dbres.dataTable.Rows.Count == 1) {
                DataRow dr = dbres.dataTable.Rows[0];                
                // A non-null empty address is reported as missing. Otherwise the address must pass
                // checkFormatoEmail, so a cell may hold several addresses split by ";" or "," as
                // long as each is valid.
                if (dr["email"] != DBNull.Value && dr["email"].ToString().Length == 0) { return dr["cognome"].ToString() + " " + dr["nome"].ToString() + " (Email mancante)"; }
                if (!checkFormatoEmail(dr["email"].ToString())) { return dr["cognome"].ToString() + " " + dr["nome"].ToString() + " (Email non valida)"; }
                    
                DataRow newDest = destDT.NewRow();
                // Adult-only recipient: the child fields are empty, and the display name is
                // "Cognome Nome".
                newDest["bimboID"] = "";
                newDest["adultoID"] = adultoID;
                newDest["b"] = "";
                newDest["a"] = dr["cognome"].ToString() + " " + dr["nome"].ToString();
                newDest["e"] = dr["email"].ToString();
                newDest["paramStampa"] = paramStampa;
                newDest["i"] = 0;

                // The duplicate check runs before Rows.Add, so a repeat is never inserted. Instead
                // its name comes back with the "già presente" note.
                if (checkDoppioni) {
                    DataRow[] drD = destDT.Select(filtroDestinatario(newDest));
                    if (drD.Length > 0) return newDest["a"] + " (destinatario già presente)";
                }

                destDT.Rows.Add(newDest);
            }

            // Refreshes the tab title and counters after the add.
            updateContatoriDest();
            return null;
        }

        public string addDestClienteFornitore(string clienteFornitoreID, paramStampaAllegata paramStampa, bool checkDoppioni) {
            MySqlCommand cmd = new MySqlCommand("SELECT ragioneSociale, nome, cognome, email FROM clientiFornitori WHERE ID=?clienteFornitoreID");
            cmd.Parameters.AddWithValue("?clienteFornitoreID", clienteFornitoreID);

            InfoNidoResult dbres = database.getResult(cmd);

            if (dbres.dataTable.Rows.Count == 1) {
                DataRow dr = dbres.dataTable.Rows[0];

                DataRow newDest = destDT.NewRow();
                newDest["bimboID"] = "";
                // The "C" prefix keeps client IDs apart from adult IDs in the same column and in
                // the duplicate filter. Client 12 becomes "C12", which can never equal adult "12".
                newDest["adultoID"] = "C" + clienteFornitoreID;
                newDest["b"] = "";

                // Uses the company name when it is present and non-empty, otherwise surname and
                // name. The name is set before the address checks so that their messages can use
                // it.
                if (dr["ragioneSociale"] != DBNull.Value && dr["ragioneSociale"].ToString().Length > 0) {
                    newDest["a"] = dr["ragioneSociale"].ToString();
                } else {
                    newDest["a"] = dr["cognome"].ToString() + " " + dr["nome"].ToString();
                }

                if (dr["email"] != DBNull.Value && dr["email"].ToString().Length == 0) { return newDest["a"] + " (Email mancante)"; }
                if (!checkFormatoEmail(dr["email"].ToString())) { return newDest["a"] + " (Email non valida)"; }

                newDest["e"] = dr["email"].ToString();
                newDest["paramStampa"] = paramStampa;
                newDest["i"] = 0;

                if (checkDoppioni) {
                    DataRow[] drD = destDT.Select(filtroDestinatario(newDest));
                    if (drD.Length > 0) return newDest["a"] + " (destinatario già presente)";
                }

                destDT.Rows.Add(newDest);
            }

            updateContatoriDest();
            return null;
        }

        // Se esiste alcun errore o già inserito restituiscono un messaggio d'errore, altrimenti restituiscono null
        public string addDestBimbo(string bimboID, paramStampaAllegata paramStampa, bool checkDoppioni) {
            // The LEFT OUTER JOIN on adultoSMS still returns the child when no adult is linked,
            // leaving adultoEmail null. The first check below turns that into the "nessun adulto
            // associato" message.
            MySqlCommand cmd = new MySqlCommand(
                "SELECT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, "+
                "a.cognome AS adultoCognome, a.email AS adultoEmail "+
                "FROM bimbi AS b LEFT OUTER JOIN  adulti AS a ON b.adultoSMS=a.ID WHERE b.ID=?bimboID");
            cmd.Parameters.AddWithValue("?bimboID", bimboID);

            InfoNidoResult dbres = database.getResult(cmd);

            if (dbres.dataTable.Rows.Count == 1) {
                DataRow dr = dbres.dataTable.Rows[0];
                // Checks run in a fixed order: no linked adult (null address), adult with an empty
                // address, invalid format. Each message names the child, not the adult.
                if (dr["adultoEmail"] == DBNull.Value) { return dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString() + " (nessun adulto associato per le comunicazioni)"; }
                if (dr["adultoEmail"] != DBNull.Value && dr["adultoEmail"].ToString().Length == 0) { return dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString() + " (adulto associato senza indirizzo Email)"; }
                if (!checkFormatoEmail(dr["adultoEmail"].ToString())) { return dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString() + " (Email dell'adulto associato non valida)"; }

                DataRow newDest = destDT.NewRow();
                newDest["bimboID"] = dr["bimboID"].ToString();
                newDest["adultoID"] = dr["adultoID"].ToString();
                newDest["b"] = dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString();
                newDest["a"] = dr["adultoCognome"].ToString() + " " + dr["adultoNome"].ToString();
                newDest["e"] = dr["adultoEmail"].ToString();
                newDest["paramStampa"] = paramStampa;
                newDest["i"] = 0;

                if (checkDoppioni) {
                    DataRow[] drD = destDT.Select(filtroDestinatario(newDest));
                    if (drD.Length > 0) return newDest["a"] + " (destinatario già presente)";
                }

                destDT.Rows.Add(newDest);
            }

            updateContatoriDest();
            return null;
        }

        // Se esiste alcun errore o già inserito restituiscono un messaggio d'errore, altrimenti restituiscono null
        public string addDestBimbo(DataRow bimboRow, paramStampaAllegata paramStampa, bool checkDoppioni) {
            // Expects a row with the same aliased columns as the ID overload's query: bimboID,
            // bimboNome, bimboCognome, adultoID, adultoNome, adultoCognome and adultoEmail. A null
            // row adds nothing and returns null.
            if (bimboRow != null) {
                DataRow dr = bimboRow;
                if (dr["adultoEmail"] == DBNull.Value) { return dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString() + " (nessun adulto associato per le comunicazioni)"; }
                if (dr["adultoEmail"] != DBNull.Value && dr["adultoEmail"].ToString().Length == 0) { return dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString() + " (adulto associato senza indirizzo Email)"; }
                if (!checkFormatoEmail(dr["adultoEmail"].ToString())) { return dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString() + " (Email dell'adulto associato non valida)"; }

                DataRow newDest = destDT.NewRow();
                newDest["bimboID"] = dr["bimboID"].ToString();
                newDest["adultoID"] = dr["adultoID"].ToString();
                newDest["b"] = dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString();
                newDest["a"] = dr["adultoCognome"].ToString() + " " + dr["adultoNome"].ToString();
                newDest["e"] = dr["adultoEmail"].ToString();
                newDest["paramStampa"] = paramStampa;
                newDest["i"] = 0;

                if (checkDoppioni) {
                    DataRow[] drD = destDT.Select(filtroDestinatario(newDest));
                    if (drD.Length > 0) return newDest["a"] + " (destinatario già presente)";
                }

                destDT.Rows.Add(newDest);
            }

            updateContatoriDest();
            return null;
        }

        // Se esiste alcun errore o già inserito restituiscono un messaggio d'errore, altrimenti restituiscono null
        public string addDestContratto(string contrattoID, paramStampaAllegata paramStampa, bool checkDoppioni) {
            // Both tables have ID, nome and cognome. The code reads the second occurrences as ID1,
            // nome1 and cognome1, so the plain names are the child's and the suffixed ones are the
            // adult's.
            MySqlCommand cmd = new MySqlCommand(
                "SELECT b.ID, a.ID, b.nome, b.cognome, a.nome, a.cognome, a.email "+
                "FROM (bimbi AS b LEFT OUTER JOIN  adulti AS a ON b.adultoSMS=a.ID) JOIN contratti AS c ON c.bimboID = b.ID WHERE c.ID=?contrattoID");
            cmd.Parameters.AddWithValue("?contrattoID", contrattoID);

            InfoNidoResult dbres = database.getResult(cmd);

            if (dbres.dataTable.Rows.Count == 1) {
                DataRow dr = dbres.dataTable.Rows[0];
                // Only the adult supplies email, so the address checks use it, while the messages
                // name the child through the plain columns.
                if (dr["email"] == DBNull.Value) { return dr["cognome"].ToString() + " " + dr["nome"].ToString() + " (nessun adulto associato per le comunicazioni)"; }
                if (dr["email"] != DBNull.Value && dr["email"].ToString().Length == 0) { return dr["cognome"].ToString() + " " + dr["nome"].ToString() + " (adulto associato senza indirizzo Email)"; }
                if (!checkFormatoEmail(dr["email"].ToString())) { return dr["cognome"].ToString() + " " + dr["nome"].ToString() + " (Email dell'adulto associato non valida)"; }

                    
                DataRow newDest = destDT.NewRow();
                // The child comes from the plain columns and the adult from the "1" columns.
                newDest["bimboID"] = dr["ID"].ToString();
                newDest["adultoID"] = dr["ID1"].ToString();
                newDest["b"] = dr["cognome"].ToString() + " " + dr["nome"].ToString();
                newDest["a"] = dr["cognome1"].ToString() + " " + dr["nome1"].ToString();
                newDest["e"] = dr["email"].ToString();
                newDest["paramStampa"] = paramStampa;
                newDest["i"] = 0;

                if (checkDoppioni) {
                    DataRow[] drD = destDT.Select(filtroDestinatario(newDest));
                    if (drD.Length > 0) return newDest["a"] + " (destinatario già presente)";
                }

                destDT.Rows.Add(newDest);
            }

            updateContatoriDest();
            return null;
        }

        // Se esiste alcun errore o già inserito restituiscono un messaggio d'errore, altrimenti restituiscono null
        public string addDestDocFiscale(string docID, paramStampaAllegata paramStampa, bool checkDoppioni) {
            // Appends the WHERE and GROUP BY to the shared document select. The code then reads
            // numero, bimboID, child names, two adult holders, a client holder and ragioneSociale
            // from it.
            MySqlCommand cmd = new MySqlCommand(DocFiscaliUtils.selectDocFiscali +
                "WHERE f.ID=?docID GROUP BY f.ID");
            cmd.Parameters.AddWithValue("?docID", docID);
            
            InfoNidoResult dbres = database.getResult(cmd);

            // Problems with holders are collected rather than returned at the first one. A
            // document whose first holder is valid and second is not adds one recipient and
            // reports the other.
            string errori = "";

            if (dbres.dataTable.Rows.Count == 1) {
                DataRow dr = dbres.dataTable.Rows[0];

                string prefisso = "";
                // A document numbered 37 prefixes each message with "Num. 37 - ", so the user can
                // tell which document it came from.
                if (dr["numero"] != DBNull.Value && dr["numero"].ToString().Length > 0) { prefisso = "Num. " + dr["numero"].ToString() + " - "; }

                string bimboID = "";
                if (dr["bimboID"] != DBNull.Value && dr["bimboID"].ToString().Length > 0) {
                    bimboID = dr["bimboID"].ToString();
                }
                
                string bimboNome = "";
                if (dr["bimboID"] != DBNull.Value && dr["bimboID"].ToString().Length > 0) {
                    bimboNome = dr["bimboCognome"].ToString() + " " + dr["bimboNome"].ToString();
                }

                // Each of up to three holders is handled on its own: adult 1, adult 2 and the
                // client. Every valid one becomes a recipient tied to the document's child.
                if (dr["adulto1ID"] != DBNull.Value && dr["adulto1ID"].ToString().Length > 0) {
                    if (dr["adulto1Email"] != DBNull.Value && dr["adulto1Email"].ToString().Length == 0) { errori += prefisso + dr["adulto1Cognome"].ToString() + " " + dr["adulto1Nome"].ToString() + " (adulto intestatario senza indirizzo Email)"; }
                    else if (!checkFormatoEmail(dr["adulto1Email"].ToString())) { errori += prefisso + dr["adulto1Cognome"].ToString() + " " + dr["adulto1Nome"].ToString() + " (Email dell'adulto intestatario non valida)"; }
                    else {
                        DataRow newDest = destDT.NewRow();
                        newDest["bimboID"] = bimboID;
                        newDest["adultoID"] = dr["adulto1ID"].ToString();
                        newDest["b"] = bimboNome;
                        newDest["a"] = dr["adulto1Cognome"].ToString() + " " + dr["adulto1Nome"].ToString();
                        newDest["e"] = dr["adulto1Email"].ToString();
                        newDest["paramStampa"] = paramStampa;
                        newDest["i"] = 0;

                        if (checkDoppioni) {
                            DataRow[] drD = destDT.Select(filtroDestinatario(newDest));
                            // A duplicate returns straight away with only its own message, so
                            // holders after it are not examined.
                            if (drD.Length > 0) return newDest["a"] + " (destinatario già presente)";
                        }

                        destDT.Rows.Add(newDest);
                    }
                }

                if (dr["adulto2ID"] != DBNull.Value && dr["adulto2ID"].ToString().Length > 0) {
                    if (dr["adulto2Email"] != DBNull.Value && dr["adulto2Email"].ToString().Length == 0) { errori += prefisso + dr["adulto2Cognome"].ToString() + " " + dr["adulto2Nome"].ToString() + " (adulto intestatario senza indirizzo Email)"; }
                    else if (!checkFormatoEmail(dr["adulto2Email"].ToString())) { errori += prefisso + dr["adulto2Cognome"].ToString() + " " + dr["adulto2Nome"].ToString() + " (Email dell'adulto intestatario non valida)"; }
                    else {
                        DataRow newDest = destDT.NewRow();
                        newDest["bimboID"] = bimboID;
                        newDest["adultoID"] = dr["adulto2ID"].ToString();
                        newDest["b"] = bimboNome;
                        newDest["a"] = dr["adulto2Cognome"].ToString() + " " + dr["adulto2Nome"].ToString();
                        newDest["e"] = dr["adulto2Email"].ToString();
                        newDest["paramStampa"] = paramStampa;
                        newDest["i"] = 0;

                        if (checkDoppioni) {
                            DataRow[] drD = destDT.Select(filtroDestinatario(newDest));
                            if (drD.Length > 0) return newDest["a"] + " (destinatario già presente)";
                        }

                        destDT.Rows.Add(newDest);
                    }
                }

                if (dr["clienteID"] != DBNull.Value && dr["clienteID"].ToString().Length > 0) {
                    string clienteNome = "";
                    if (dr["ragioneSociale"] != DBNull.Value && dr["ragioneSociale"].ToString().Length > 0) {
                        clienteNome = dr["ragioneSociale"].ToString();
                    } else {
                        clienteNome = dr["clienteCognome"].ToString() + " " + dr["clienteNome"].ToString();
                    }

                    if (dr["clienteEmail"] != DBNull.Value && dr["clienteEmail"].ToString().Length == 0) { errori += prefisso + clienteNome + " (cliente intestatario senza indirizzo Email)"; }
                    else if (!checkFormatoEmail(dr["clienteEmail"].ToString())) { errori += prefisso + clienteNome + " (Email del cliente intestatario non valida)"; }
                    else {
                        DataRow newDest = destDT.NewRow();
                        newDest["bimboID"] = bimboID;
                        // Same "C" prefix as addDestClienteFornitore, so client rows from
                        // documents match client rows added directly.
                        newDest["adultoID"] = "C" + dr["clienteID"].ToString();
                        newDest["b"] = bimboNome;
                        newDest["a"] = clienteNome;
                        newDest["e"] = dr["clienteEmail"].ToString();
                        newDest["paramStampa"] = paramStampa;
                        newDest["i"] = 0;

                        if (checkDoppioni) {
                            DataRow[] drD = destDT.Select(filtroDestinatario(newDest));
                            if (drD.Length > 0) return newDest["a"] + " (destinatario già presente)";
                        }

                        destDT.Rows.Add(newDest);
                    }
                }
            }

            updateContatoriDest();
            // Null when every holder was added or skipped silently; otherwise the collected
            // messages, joined with no separator.
            return (errori.Length == 0) ? null : errori;
        }

        public bool addDestListaAdulti(string[] adultiID) {
            // Shows a wait window that stays open while the IDs are resolved one query at a time.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            string errori = "";
            string errore;
            foreach (string id in adultiID) {
                errore = addDestAdulto(id, new paramStampaAllegata(), true);
                if (errore != null) {
                    // Caps the list shown. Each message adds one "\n", so after k messages Split
                    // gives k+1 parts. Messages 1 to 14 are appended. The 15th, seen at 15 parts,
                    // appends " [...]" and raises the count to 16, after which nothing more is
                    // added.
                    if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15) errori += "\r\n- " + errore;
                    else if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15) errori += "\r\n [...]";
                }
            }

            attesa.Close();
            if (errori.Length > 0) MessageBox.Show(Resources.stampeInvioEmailError.Replace("###", errori), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // True when the table holds any recipient at all, including ones that were there
            // before this call.
            return (destDT.Rows.Count > 0);
        }

        /// <summary>
        /// Same flow as addDestListaAdulti, resolving each child through its linked adult.
        /// </summary>
        public bool addDestListaBimbi(string[] bimbiID) {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            string errori = "";
            string errore;
            foreach (string id in bimbiID) {
                errore = addDestBimbo(id, new paramStampaAllegata(), true);
                if (errore != null) {
                    if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15) errori += "\r\n- " + errore;
                    else if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15) errori += "\r\n [...]";
                }
            }

            attesa.Close();
            if (errori.Length > 0) MessageBox.Show(Resources.stampeInvioEmailError.Replace("###", errori), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return (destDT.Rows.Count > 0);
        }

        /// <summary>
        /// Has no wait window of its own, because the callers in addDestButton_Click show and close
        /// one around their query. Rows with a null bimboID are skipped.
        /// </summary>
        public bool addDestListaBimbi(DataTable bimbiDT) {
            string errori = "";
            string errore;
            foreach (DataRow dr in bimbiDT.Rows) {
                if (!dr.IsNull("bimboID")) {
                    errore = addDestBimbo(dr, new paramStampaAllegata(), true);
                    if (errore != null) {
                        if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15) errori += "\r\n- " + errore;
                        else if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15) errori += "\r\n [...]";
                    }
                }
            }

            if (errori.Length > 0) MessageBox.Show(Resources.stampeInvioEmailError.Replace("###", errori), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return (destDT.Rows.Count > 0);
        }

        /// <summary>
        /// Same flow as addDestListaAdulti, for client/supplier IDs.
        /// </summary>
        public bool addDestListaClientiFornitori(string[] clientiFornitoriID) {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            string errori = "";
            string errore;
            foreach (string id in clientiFornitoriID) {
                errore = addDestClienteFornitore(id, new paramStampaAllegata(), true);
                if (errore != null) {
                    if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15) errori += "\r\n- " + errore;
                    else if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15) errori += "\r\n [...]";
                }
            }

            attesa.Close();
            if (errori.Length > 0) MessageBox.Show(Resources.stampeInvioEmailError.Replace("###", errori), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return (destDT.Rows.Count > 0);
        }

        /// <summary>
        /// Same flow, with each contract resolved to its child and linked adult.
        /// </summary>
        public bool addDestContratto(string[] contrattiID) {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            string errori = "";
            string errore;
            foreach (string id in contrattiID) {
                errore = addDestContratto(id, new paramStampaAllegata(), true);
                if (errore != null) {
                    if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15) errori += "\r\n- " + errore;
                    else if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15) errori += "\r\n [...]";
                }
            }

            attesa.Close();
            if (errori.Length > 0) MessageBox.Show(Resources.stampeInvioEmailError.Replace("###", errori), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return (destDT.Rows.Count > 0);
        }

        /// <summary>
        /// Same flow. Each document can add up to three recipients, and its joined messages count
        /// as one entry in the cap.
        /// </summary>
        public bool addDestDocFiscale(string[] docFicaliID) {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            string errori = "";
            string errore;
            foreach (string id in docFicaliID) {
                errore = addDestDocFiscale(id, new paramStampaAllegata(), true);
                if (errore != null) {
                    if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length < 15) errori += "\r\n- " + errore;
                    else if (errori.Split(new string[] { "\n" }, StringSplitOptions.None).Length == 15) errori += "\r\n [...]";
                }
            }

            attesa.Close();
            if (errori.Length > 0) MessageBox.Show(Resources.stampeInvioEmailError.Replace("###", errori), titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return (destDT.Rows.Count > 0);
        }
        #endregion /* DESTINATARI */

        ////////////////////////////////////////////////////////////////////

        #region ALLEGATI

        #region StampeAllegate

        Stamp tipoStampaAllegata;

        public void addStampeAllegate(stampaAllegata[] stampeAllegate) {
            // Hides the recipient pickers, so the recipients stay as the caller sets them.
            addDestLabel.Visible = false;
            addDestCBox.Visible = false;
            addDestButton.Visible = false;

            // Needs at least one element. The first element's print type picks the subject and
            // message preference keys, both here and when inviaEmail saves them.
            tipoStampaAllegata = stampeAllegate[0].tipoStampa;

            oggettoTBox.Text = PreferenzeUtils.getValoreText("EmailOgg_" + tipoStampaAllegata.ToString(), database) ?? "";
            messaggioTBox.Text = PreferenzeUtils.getValoreText("EmailMes_" + tipoStampaAllegata.ToString(), database) ?? "";

            DataRow newAllegato;
            foreach (stampaAllegata stampa in stampeAllegate) {
                // Needs allegatiDT, created by setNew. Each print becomes a "Stampa" row, with the
                // object itself kept in the hidden stampaAllegata column.
                newAllegato = allegatiDT.NewRow();
                newAllegato["tipo"] = "Stampa";
                newAllegato["titolo"] = stampa.titolo;
                newAllegato["stampaAllegata"] = stampa;
                allegatiDT.Rows.Add(newAllegato);
            }
            updateContatoriAllegati();
        }
        #endregion /* StampeAllegate */

        DataSet listaAllegati = null;
        DataTable allegatiDT = null;
        #endregion /* ALLEGATI */

        ////////////////////////////////////////////////////////////////////

        // Se non restituisce nessun errore restituisce un null
        public string controlErrors() {
            // Validates in stages and returns the first failing stage's text, or null when nothing
            // fails.
            error.Clear();

            bool OK = true;
            // Subject and message are checked together before returning, so both icons can show at
            // once.
            if (oggettoTBox.Text.Length == 0) {
                OK = false; error.SetIconAlignment(this.oggettoTBox, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                error.SetError(this.oggettoTBox, "Il campo \"Oggetto\" è obbligatorio");
            }
            if (messaggioTBox.Text.Length == 0) {
                OK = false; error.SetIconAlignment(this.messaggioTBox, System.Windows.Forms.ErrorIconAlignment.BottomRight);
                error.SetError(this.messaggioTBox, "Il campo \"Messaggio\" è obbligatorio");
            }
            if (!OK) return Resources.saveNewCampiObbligatori;

            string errore = "";
            foreach (DataRow dr in destDT.Rows) {
                // Lists by name every recipient with a null or empty address. Two manual rows
                // named A and B give "\n- A\n- B" in place of "***".
                if (dr.IsNull("e") || dr["e"].ToString().Length == 0) errore += "\n- " + dr["a"].ToString();
            }
            if (errore.Length > 0) {
                this.error.SetIconAlignment(this.destDGView, System.Windows.Forms.ErrorIconAlignment.BottomRight);
                this.error.SetError(this.destDGView, "Il campo \"Email\" è obbligatorio");
                return Email.ResourceEmail.errDestSenzaEmail.Replace("***", errore);
            }

            return null;
        }

        /// <summary>
        /// True when any row has i equal to "1". ToString makes a stored number 1 and the text "1"
        /// compare alike.
        /// </summary>
        public bool destReceived() {
            foreach (DataRow dr in destDT.Rows) {
                if (dr["i"].ToString().CompareTo("1") == 0) return true;
            }

            return false;
        }

        /// <summary>
        /// True when any row still has i equal to "0".
        /// </summary>
        public bool destNotReceived() {
            foreach (DataRow dr in destDT.Rows) {
                if (dr["i"].ToString().CompareTo("0") == 0) return true;
            }

            return false;
        }

        public void inviaEmail() {
            // Steps run in order: required fields, address format, the resend question, a
            // non-empty target set, mail options, and only then the send dialog.
            string errori = controlErrors();
            if (errori != null) {
                MessageBox.Show(errori, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Also strips spaces from every grid address before sending.
            if (!checkFormatoEmailDest()) {
                MessageBox.Show(Email.ResourceEmail.errFormatoEmailInvio, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Stays true unless some rows are already sent and the user answers No. False means
            // only rows with i "0" count, which is why with no such row there is nothing to send.
            bool nonInviate_Tutti = true;
            if (destReceived()) {
                DialogResult res = MessageBox.Show(Email.ResourceEmail.invioEmailDestRicevuti, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                nonInviate_Tutti = (res == DialogResult.Yes);
            }

            // Stops when the table is empty, or when only unsent rows count and none remain.
            if (destDT.Rows.Count == 0 || (!nonInviate_Tutti && !destNotReceived())) {
                MessageBox.Show(Email.ResourceEmail.errZeroDestinatari, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Controlla le opzioni per l'invio
            if (!EmailUtils.LoadMailOpt()) {
                this.error.SetError(this.mittenteTBox, "Impostare o correggere i dati per l'invio nelle Opzioni");
                this.mittenteTBox.Text = EmailUtils.getDescrizioneMittente();
                MessageBox.Show(Email.ResourceEmail.errMittenteInvio, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Refreshes the sender description after a successful load of the mail options.
            mittenteTBox.Text = EmailUtils.getDescrizioneMittente();

            EmailInvio send = new EmailInvio();
            send.setDatabase(database);
            send.oggetto = this.oggettoTBox.Text;
            send.messaggio = this.messaggioTBox.Text;
            // Passes the control's own DataTable objects to the dialog.
            send.destDT = this.destDT;
            send.nonInviate_Tutti = nonInviate_Tutti;
            send.allegatiDT = this.allegatiDT;

            send.ShowDialog();
            // Recounts after the dialog closes, so the sent counter reads the i column as it now
            // stands.
            updateContatoriDest();

            // Saves subject and message under the print-type keys after the dialog closes,
            // whatever its outcome, so delBox reloads them next time.
            PreferenzeUtils.setValoreText(oggettoTBox.Text, "EmailOgg_" + tipoStampaAllegata.ToString(), database);
            PreferenzeUtils.setValoreText(messaggioTBox.Text, "EmailMes_" + tipoStampaAllegata.ToString(), database);

            // The sent counter stays hidden until the first send attempt.
            inviatiTitoloLabel.Visible = true;
            inviatiLabel.Visible = true;
        }
        
        public bool checkFormatoEmailDest() {
            bool OK = true;

            for (int r = 0; r < destDGView.Rows.Count; r++) {
                destDGView.Rows[r].Cells["e"].Value = destDGView.Rows[r].Cells["e"].Value.ToString().Replace(" ", "");
                if (!checkFormatoEmail(destDGView.Rows[r].Cells["e"].Value.ToString())) { OK = false; }
            }
            destDGView.ClearSelection();

            return OK;
        }

        #region CONTROLLI LISTA INVIO

        private void setListaDestinatari(string destXML) {
            // Parses the stored recipient XML into a DataSet. The code relies on its "lista" table
            // having the bimboID, adultoID, a, e, b, paramStampa and i columns named below.
            listaDest = EmailUtils.DestinatariToDataSet( destXML );
            destDT = listaDest.Tables["lista"];

            // Clearing the columns before rebinding lets the grid regenerate the bound columns;
            // the image column added afterwards always ends up last.
            destDGView.Columns.Clear();
            destDGView.DataSource = listaDest.Tables["lista"];

            destDGView.Columns["bimboID"].Visible = false;
            destDGView.Columns["adultoID"].Visible = false;
            destDGView.Columns["a"].Visible = true;
            destDGView.Columns["e"].Visible = true;
            destDGView.Columns["b"].Visible = true;
            destDGView.Columns["paramStampa"].Visible = false;
            destDGView.Columns["i"].Visible = false;

            destDGView.Columns["a"].HeaderText = "Destinatario";
            destDGView.Columns["a"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            destDGView.Columns["e"].HeaderText = "Email";
            destDGView.Columns["e"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            destDGView.Columns["b"].HeaderText = "Bambino";
            destDGView.Columns["b"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The "Elimina" column shows an X in every row. destDGView_CellClick finds it by name
            // to delete the row clicked.
            DataGridViewImageColumn nonInvioC = new DataGridViewImageColumn();
            nonInvioC.HeaderText = ""; nonInvioC.Name = "Elimina";
            nonInvioC.Image = Resources.X_15x;
            nonInvioC.ImageLayout = DataGridViewImageCellLayout.Normal;
            destDGView.Columns.Add(nonInvioC);
            destDGView.Columns["Elimina"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None; destDGView.Columns["Elimina"].Width = 22;

            // InitializeComponent makes rows read-only through RowTemplate. Here only manual
            // recipients, with both IDs empty, are unlocked for typing.
            foreach (DataGridViewRow dr in destDGView.Rows) {
                if (dr.Cells["adultoID"].Value.ToString().CompareTo("") == 0 && dr.Cells["bimboID"].Value.ToString().CompareTo("") == 0) {
                    dr.ReadOnly = false;
                }
            }
            destDGView.ClearSelection();

            updateContatoriDest();
        }

        private void updateContatoriDest() {
            // 12 rows give "12" here and the tab title "  Destinatari (12)  ", since the "0"
            // placeholder takes the whole number. With no rows the plain title is restored.
            this.destLabel.Text = destDGView.Rows.Count.ToString();

            if (destDGView.Rows.Count == 0) { this.tabDestinatari.Text = "   Destinatari   "; }
            else this.tabDestinatari.Text = destDGView.Rows.Count.ToString("  Destinatari (0)  ");

            // The sent count comes from the table and counts rows whose i is "1".
            DataRow[] dr = destDT.Select("i='1'");
            this.inviatiLabel.Text = dr.Length.ToString();
        }

        private void setListaAllegati(string destXML) {
            // Same pattern as setListaDestinatari, for the columns tipo, titolo, stampaAllegata
            // and percorsoFile.
            listaAllegati = EmailUtils.AllegatiToDataSet(destXML);
            allegatiDT = listaAllegati.Tables["lista"];

            allegatiDGView.Columns.Clear();
            allegatiDGView.DataSource = listaAllegati.Tables["lista"];

            allegatiDGView.Columns["tipo"].Visible = true;
            allegatiDGView.Columns["titolo"].Visible = true;
            allegatiDGView.Columns["stampaAllegata"].Visible = false;
            allegatiDGView.Columns["percorsoFile"].Visible = false;

            allegatiDGView.Columns["tipo"].HeaderText = "Tipologia";
            // The type column keeps a fixed width of 100 pixels, and the description column fills
            // the rest.
            allegatiDGView.Columns["tipo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet; allegatiDGView.Columns["tipo"].Width = 100; allegatiDGView.Columns["tipo"].MinimumWidth = 100;

            allegatiDGView.Columns["titolo"].HeaderText = "Descrizione";
            allegatiDGView.Columns["titolo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewImageColumn nonInvioC = new DataGridViewImageColumn();
            nonInvioC.HeaderText = ""; nonInvioC.Name = "Elimina";
            nonInvioC.Image = Resources.X_15x;
            nonInvioC.ImageLayout = DataGridViewImageCellLayout.Normal;
            allegatiDGView.Columns.Add(nonInvioC);
            allegatiDGView.Columns["Elimina"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None; allegatiDGView.Columns["Elimina"].Width = 22;

            allegatiDGView.ClearSelection();

            updateContatoriAllegati();
        }

        private void updateContatoriAllegati() {
            // An empty format string gives the plain number.
            this.allegatiLabel.Text = allegatiDGView.Rows.Count.ToString("");

            if (allegatiDGView.Rows.Count == 0) { this.tabAllegati.Text = "   Allegati   "; }
            else this.tabAllegati.Text = allegatiDGView.Rows.Count.ToString("  Allegati (0)  ");
        }
        #endregion /* CONTROLLI LISTA INVIO */

        ////////////////////////////////////////////////////////////////////

        Regex re_Email = new Regex(@"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// The pattern uses the IgnoreCase option, so capital letters are accepted. The
        /// top-level domain needs at least two letters.
        /// </summary>
        private bool checkFormatoEmail(string email) {
            bool ret = true;
            foreach (string s in email.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)) {
                ret &= re_Email.IsMatch(s.TrimStart(' ').TrimEnd(' '));
            }
            return ret;
        }

        /// <summary>
        /// Shared by subject and message. Any change, including text set from code, marks the
        /// control as changed.
        /// </summary>
        private void TBox_TextChanged(object sender, EventArgs e) {
            insert = true;
        }

        private void destDGView_CellClick(object sender, DataGridViewCellEventArgs e) {
            // A negative row index is a header click and is ignored.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == destDGView.Columns["Elimina"].Index) {
                // Removing a row from the bound grid also removes it from destDT, and the counters
                // are then recomputed.
                destDGView.Rows.RemoveAt(e.RowIndex);
                updateContatoriDest();
                insert = true;
            }
	    }

        private void destDGView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            // Colours by priority: an invalid address shows bisque even when sent, sent rows show
            // green, and the rest show white.
            if (!checkFormatoEmail(destDGView.Rows[e.RowIndex].Cells["e"].Value.ToString())) { destDGView.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Bisque; }
            else if (destDGView.Rows[e.RowIndex].Cells["i"].Value.ToString().CompareTo("1") == 0) { destDGView.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen; }
            else destDGView.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
        }

        private void destDGView_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            insert = true;

            // The flag is set for any cell change, but only address edits go further.
            if (e.RowIndex < 0 || e.ColumnIndex != destDGView.Columns["e"].Index) return;
            // An edited address has not yet received the message, so its row goes back to unsent.
            // This change of i raises this handler again, where the column test above stops it.
            if (destDGView["i", e.RowIndex].Value.ToString().CompareTo("1") == 0) { destDGView["i", e.RowIndex].Value = "0"; }
        }

        private void DellAllDestButton_Click(object sender, EventArgs e) {
            // Does nothing on an empty list, and otherwise asks for confirmation. Clearing destDT
            // empties the bound grid as well.
            if (destDGView.Rows.Count == 0) return;

            DialogResult res = MessageBox.Show(Email.ResourceEmail.delDestConfirm, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes) {
                destDT.Rows.Clear();
                updateContatoriDest();
                insert = true;
            }
        }

        private void delAllAllegatiButton_Click(object sender, EventArgs e) {
            // Same flow as the recipient version, for the attachment table.
            if (allegatiDGView.Rows.Count == 0) return;

            DialogResult res = MessageBox.Show(Email.ResourceEmail.delAllegatiConfirm, titoloForm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes) {
                allegatiDT.Rows.Clear();
                updateContatoriAllegati();
                insert = true;
            }
        }

        private void allegatiDGView_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Header clicks are ignored; the X column deletes the row, and the deletion reaches
            // allegatiDT through the binding.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == allegatiDGView.Columns["Elimina"].Index) {
                allegatiDGView.Rows.RemoveAt(e.RowIndex);
                updateContatoriAllegati();
                insert = true;
            }
        }

        private void llButton_Click(object sender, EventArgs e) {
            // Opens the label picker with messaggioTBox as its target. win_resultClick handles
            // each pick.
            LoadLabel win = new LoadLabel(false,false);
            win.setEmailLabel();
            win.SenderObj = messaggioTBox;
            win.resultClick += new EventHandler(win_resultClick);

            win.ShowDialog();
        }

        private void win_resultClick(object sender, EventArgs e) {
            // Marks the control as changed, then lets LoadLabel.loadTextBox put the pick into the
            // target box.
            insert = true;
            LoadLabel.loadTextBox(sender, e);
        }

        private void addAllegatoButton_Click(object sender, EventArgs e) {
            // A picked file becomes a "File" row titled with its name, while the full path goes to
            // the hidden percorsoFile column. Cancelling adds nothing, and the counters are still
            // refreshed.
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                DataRow newAllegato = allegatiDT.NewRow();
                newAllegato["tipo"] = "File";
                newAllegato["titolo"] = Path.GetFileName(openFileDialog.FileName);
                newAllegato["percorsoFile"] = openFileDialog.FileName;
                allegatiDT.Rows.Add(newAllegato);
            }
            updateContatoriAllegati();
        }

        private void addDestButton_Click(object sender, EventArgs e) {
            // Each entry has its own if block matched by exact text, except the recharge entry,
            // which is matched by prefix. Only the entry currently selected runs.
            if (addDestCBox.SelectedItem == null) return;

            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini con contratto attivo") == 0) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                // Children with a contract for this school whose date range includes today.
                // DISTINCT keeps a child with several such contracts to one row, and the SediUtils
                // join and condition narrow the result by site.
                MySqlCommand cmd = new MySqlCommand(
                    "SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, a.nome AS adultoNome, "+
                    "a.cognome AS adultoCognome, a.email AS adultoEmail "+
                    "FROM (bimbi AS b LEFT OUTER JOIN  adulti AS a ON b.adultoSMS=a.ID) "+
                    "JOIN contratti AS c ON c.bimboID=b.ID "+
                    SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
                    "WHERE "+SediUtils.queryCondition(false, true)+" c.asilo = ?asilo AND CURDATE() >= c.dataInizio AND CURDATE() <= c.dataFine");
                cmd.Parameters.AddWithValue("?asilo", asiloString);

                InfoNidoResult dbres = database.getResult(cmd);

                attesa.Close();
                addDestListaBimbi(dbres.dataTable);
            }

            // Matches both wordings that setAsilo can produce. The picker's selection goes to
            // sezione_selezionaId.
            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini di un gruppo") == 0 ||
                addDestCBox.SelectedItem.ToString().CompareTo("Bambini di una sezione") == 0
            ) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                SezioniSelect win = new SezioniSelect();
                win.setDatabase(database);
                win.selezionaId += new EventHandler(sezione_selezionaId);

                attesa.Close();
                win.ShowDialog();
            }

            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini con fatture/ricevute in sospeso") == 0) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                // Documents older than the "dataInizio" notice option are ignored. A missing
                // option falls back to the text "01/01/2000".
                DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");

                // Documents for this school, or marked 'ND', with at least one holder row where
                // pagato is '0'. The resulting table goes through addDestListaBimbi(DataTable).
                MySqlCommand cmd = new MySqlCommand(
                    DocFiscaliUtils.selectDocFiscali_comunicazioni +
                    "WHERE " + DocFiscaliUtils.queryConditionSediERagSociale(false, false, true) +
                    " f.ID IN (SELECT DISTINCT i2.docID FROM intestatari AS i2 WHERE i2.pagato='0') " +
                    "AND (f.asilo=?asilo OR f.asilo='ND') AND f.data>=DATE(?dataInizio) " +
                    "GROUP BY f.ID " +
                    "ORDER BY f.data DESC, f.numero DESC");
                cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
                cmd.Parameters.AddWithValue("?asilo", asiloString);
                InfoNidoResult dbres = database.getResult(cmd);

                attesa.Close();
                addDestListaBimbi(dbres.dataTable);
            }

            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini con fatture/ricevute scadute") == 0) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");

                MySqlCommand cmd = new MySqlCommand(
                    DocFiscaliUtils.selectDocFiscali_comunicazioni +
                    "WHERE " + DocFiscaliUtils.queryConditionSediERagSociale(false, false, true) +
                    " f.ID IN (SELECT DISTINCT i2.docID FROM intestatari AS i2 WHERE i2.pagato='0') " +
                    "AND (f.asilo=?asilo OR f.asilo='ND') AND f.data>=DATE(?dataInizio) " +
                    " AND ((f.dataScadenza IS NOT NULL AND f.dataScadenza < CURRENT_DATE) OR (f.dataScadenza IS NULL AND f.data < CURRENT_DATE)) " +
                    "GROUP BY f.ID " +
                    "ORDER BY f.data DESC, f.numero DESC");
                cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
                cmd.Parameters.AddWithValue("?asilo", asiloString);
                InfoNidoResult dbres = database.getResult(cmd);

                attesa.Close();
                addDestListaBimbi(dbres.dataTable);
            }

            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini con pagamenti in sospeso") == 0) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");
                // Day windows for upcoming payments. A missing option means 0 days, so only
                // payments due by today are included.
                decimal pagAntGiorni = decimal.Parse(OpzioniUtils.getValue("notifiche", "pagAntGiorni") ?? "0");
                decimal pagPostGiorni = decimal.Parse(OpzioniUtils.getValue("notifiche", "pagPostGiorni") ?? "0");

                MySqlCommand cmd = new MySqlCommand(
                    "SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, "+
                    "a.nome AS adultoNome, a.cognome AS adultoCognome, a.email AS adultoEmail FROM (bimbi AS b " +
                    SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
                    " JOIN pagamenti AS p ON b.ID=p.bimboID) JOIN intestatari AS i ON p.ID=i.pagamentoID " +
                    "LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID WHERE " + SediUtils.queryCondition(false,true) +
                    RagSocialiUtils.queryCondition_inTable(true, "p.ragSocialeID", false, true) +
                    " p.asilo=?asilo AND i.pagato='0' "+
                    "AND ((p.modalita='Anticipato' AND p.dataInizio<=DATE_ADD(CURRENT_DATE, INTERVAL ?pagAntGiorni DAY) AND p.dataInizio>=DATE(?dataInizio)) OR "+
                    "(p.modalita='Posticipato' AND p.dataFine<=DATE_ADD(CURRENT_DATE, INTERVAL ?pagPostGiorni DAY) AND p.dataFine>=DATE(?dataInizio))) " +
                    "ORDER BY b.cognome ASC, b.nome ASC");
                cmd.Parameters.AddWithValue("?pagAntGiorni", pagAntGiorni);
                cmd.Parameters.AddWithValue("?pagPostGiorni", pagPostGiorni);
                cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
                cmd.Parameters.AddWithValue("?asilo", asiloString);
                InfoNidoResult dbres = database.getResult(cmd);

                attesa.Close();
                addDestListaBimbi(dbres.dataTable);
            }

            // Matches by the first 27 characters because the constructor rewords this entry after
            // the threshold.
            if (addDestCBox.SelectedItem.ToString().Length >= 27 && addDestCBox.SelectedItem.ToString().Substring(0, 27).CompareTo("Bambini con saldo ricariche") == 0) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                // Balances are computed at the database's forced current time, not at the local
                // clock.
                DateTime currenttime = database.getCurrentForcedTime();
                DateTime dataInizio = DateTime.Parse(OpzioniUtils.getValue("notifiche", "dataInizio") ?? "01/01/2000");
                decimal ricaricheSoglia = decimal.Parse(OpzioniUtils.getValue("notifiche", "ricaricheSoglia") ?? "0");

                /* Questo codice serve solo per visualizzare il nome dell'adulto nel dataTable senza fare le query lunghe. */
                MySqlCommand cmd = new MySqlCommand(
                    "SELECT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, "+
                    "a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, "+
                    "a.email AS adultoEmail FROM bimbi AS b LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID LIMIT 1");
                // The LIMIT 1 query supplies the column layout. Clone copies only that layout, so
                // the merged table starts empty.
                InfoNidoResult dbres = database.getResult(cmd);

                InfoNidoResult mergeddbres = new InfoNidoResult();
                mergeddbres.dataTable = dbres.dataTable.Clone();
                // Contracts for this school using a recharge module (ricarica '1') that end on or
                // after dataInizio. Each row carries the module ID and tipo that are needed for
                // its balance.
                cmd = new MySqlCommand(
                    "SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, " +
                    "a.nome AS adultoNome, a.cognome AS adultoCognome, " +
                    "a.email AS adultoEmail, m.ID, m.tipo, m.nome AS moduloNome FROM " +
                    "contratti AS c JOIN moduli AS m ON c.moduloID=m.ID JOIN bimbi AS b ON c.bimboID=b.ID " +
                    "LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID " +
                    SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
                    "WHERE "+SediUtils.queryCondition(false,true)+" c.asilo=?asilo AND m.ricarica='1' "+
                    "AND c.dataFine>=?dataInizio ORDER BY b.cognome ASC, b.nome ASC"
                );
                cmd.Parameters.AddWithValue("?asilo", asiloString);
                cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
                InfoNidoResult dbresModuli = database.getResult(cmd);

                decimal saldo;
                foreach (DataRow dr in dbresModuli.dataTable.Rows) {
                    saldo = RicaricheUtils.getSaldoModulo(dr["bimboID"].ToString(), dr["ID"].ToString(), dr["tipo"].ToString(), false, currenttime, database);
                    
                    // The comparison is strict. With a threshold of 0, a balance of -3 is included
                    // and a balance of exactly 0 is not.
                    if (saldo < ricaricheSoglia) {
                        // Values are added by position, so their order must match the seven
                        // columns of the LIMIT 1 query.
                        mergeddbres.dataTable.Rows.Add(new object[] { dr["bimboID"], dr["bimboNome"], dr["bimboCognome"], dr["adultoID"], dr["adultoNome"], dr["adultoCognome"], dr["adultoEmail"] });
                    }
                }

                // Same idea for services linked to contracts with tipo 'PR'. This query uses the
                // in-use site condition and takes its balance from getSaldoServizio.
                cmd = new MySqlCommand(
                    "SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, a.ID AS adultoID, " +
                    "a.nome AS adultoNome, a.cognome AS adultoCognome, " +
                    "a.email AS adultoEmail, s.ID, s.nome AS servizioNome FROM " +
                    "contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID JOIN servizi AS s ON cs.servizioID=s.ID " +
                    "JOIN bimbi AS b ON c.bimboID=b.ID " +
                    "LEFT OUTER JOIN adulti AS a ON b.adultoSMS=a.ID " +
                    SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "b.ID") +
                    "WHERE "+SediUtils.queryCondition_SediInUso(false,true)+" c.asilo=?asilo AND cs.tipo='PR' "+
                    "AND c.dataFine>=?dataInizio ORDER BY b.cognome ASC, b.nome ASC");
                cmd.Parameters.AddWithValue("?asilo", asiloString);
                cmd.Parameters.AddWithValue("?dataInizio", dataInizio);
                InfoNidoResult dbresServizi = database.getResult(cmd);

                foreach (DataRow dr in dbresServizi.dataTable.Rows) {
                    saldo = RicaricheUtils.getSaldoServizio(dr["bimboID"].ToString(), dr["ID"].ToString(), false, currenttime, database);

                    if (saldo < ricaricheSoglia) {
                        mergeddbres.dataTable.Rows.Add(new object[] { dr["bimboID"], dr["bimboNome"], dr["bimboCognome"], dr["adultoID"], dr["adultoNome"], dr["adultoCognome"], dr["adultoEmail"] });
                    }
                }

                // A child low on both a module and a service, or on two modules, would appear more
                // than once. The distinct copy over the seven columns keeps one row each.
                mergeddbres.dataTable = mergeddbres.dataTable.DefaultView.ToTable(true, new string[] { "bimboID", "bimboNome", "bimboCognome", "adultoID", "adultoNome", "adultoCognome", "adultoEmail" });
                attesa.Close();
                addDestListaBimbi(mergeddbres.dataTable);
            }
            
            if (addDestCBox.SelectedItem.ToString().CompareTo("Bambini") == 0) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                // Opens a multi-select picker; the chosen IDs go to bambino_selezionaId. The
                // Adulti and Clienti/Fornitori branches below follow the same pattern.
                BambiniSelect win = new BambiniSelect();
                win.setDatabase(database);
                win.setMultipleSelection();
                win.selezionaId += new EventHandler(bambino_selezionaId);

                attesa.Close();
                win.ShowDialog();
            }

            if (addDestCBox.SelectedItem.ToString().CompareTo("Adulti") == 0) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                AdultiSelect win = new AdultiSelect();
                win.setDatabase(database);
                win.setMultipleSelection();
                win.selezionaId += new EventHandler(adulti_selezionaId);

                attesa.Close();
                win.ShowDialog();
            }

            if (addDestCBox.SelectedItem.ToString().CompareTo("Clienti/Fornitori") == 0) {
                Attesa attesa = new Attesa();
                attesa.Show();
                attesa.Refresh();

                ClientiFornitoriSelect win = new ClientiFornitoriSelect();
                win.setDatabase(database);
                win.setMultipleSelection();
                win.selezionaId += new EventHandler(clientiFornitori_selezionaId);

                attesa.Close();
                win.ShowDialog();
            }

            if (addDestCBox.SelectedItem.ToString().CompareTo("Nuovo destinatario") == 0) {
                // Adds an empty manual recipient, with no IDs and unsent. paramStampa is left
                // unset.
                DataRow newDest = destDT.NewRow();
                newDest["bimboID"] = "";
                newDest["adultoID"] = "";
                newDest["b"] = "";
                newDest["a"] = "";
                newDest["e"] = "";
                newDest["i"] = 0;
                destDT.Rows.Add(newDest);

                destDGView.ClearSelection();
                // The new row is taken to be the grid's last; it is selected and unlocked so its
                // name and address can be typed in.
                destDGView.Rows[destDGView.Rows.Count - 1].Selected = true;
                destDGView.Rows[destDGView.Rows.Count - 1].ReadOnly = false;
                updateContatoriDest();
            }
        }

        private void addDestCBox_SelectionChangeCommitted(object sender, EventArgs e) {
            // Choosing an entry starts the add at once. The button re-runs whichever entry is
            // already selected.
            addDestButton.PerformClick();
        }

        private void sezione_selezionaId(object sender, EventArgs e) {
            // Closes the picker before querying, then adds every child linked to the chosen
            // section through bimbiSezioni.
            SelectEventArgs arg = (SelectEventArgs)e;
            string sezioneID = arg.id;
            arg.window.Close();

            MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT b.ID AS bimboID, b.nome AS bimboNome, b.cognome AS bimboCognome, "+
                "a.ID AS adultoID, a.nome AS adultoNome, a.cognome AS adultoCognome, a.email AS adultoEmail "+
                "FROM (bimbi AS b LEFT OUTER JOIN  adulti AS a ON b.adultoSMS=a.ID) "+
                "JOIN bimbiSezioni AS bs ON b.ID=bs.bimboID "+
                "WHERE bs.sezioneID=?sezioneID");
            cmd.Parameters.AddWithValue("?sezioneID", sezioneID);

            InfoNidoResult dbres = database.getResult(cmd);
            addDestListaBimbi(dbres.dataTable);
        }

        private void bambino_selezionaId(object sender, EventArgs e) {
            this.insert = true;
            // Uses the ids array of the multi-select picker, not the single id.
            SelectEventArgs arg = (SelectEventArgs)e;
            string[] bambiniIDs = arg.ids;
            arg.window.Close();
            addDestListaBimbi(bambiniIDs);
        }

        private void adulti_selezionaId(Object sender, EventArgs e) {
            this.insert = true;
            SelectEventArgs arg = (SelectEventArgs)e;
            string[] adultiIDs = arg.ids;
            arg.window.Close();
            addDestListaAdulti(adultiIDs);
        }

        private void clientiFornitori_selezionaId(Object sender, EventArgs e) {
            this.insert = true;
            SelectEventArgs arg = (SelectEventArgs)e;
            string[] clientiFornitoriIDs = arg.ids;
            arg.window.Close();
            addDestListaClientiFornitori(clientiFornitoriIDs);
        }

        private void comboBox_KeyDown(object sender, KeyEventArgs e) {
            // Discards every key pressed on the list, so the keyboard neither changes the
            // selection nor starts an add.
            e.SuppressKeyPress = true;
        }
    }
}
