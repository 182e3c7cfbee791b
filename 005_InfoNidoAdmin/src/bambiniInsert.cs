/*
 * Shows and edits one child's record in a Windows Forms user control. The record covers personal
 * data, residence and domicile, a photo, the linked father, mother, pediatrician and SMS adult,
 * family members, contacts, vaccinations, food intolerances and authorized adults. setDatabase
 * must run before delBox, boxDataBind, resetCheckInsert or relationRefresh, because all of them
 * query the database or pass it to sediBox. delBox resets every field to an empty new-record
 * state, while boxDataBind fills the fields from the first row of a query result and loads related
 * rows with further queries. Both store the linked IDs in form_rel and then call relationRefresh,
 * which turns those IDs into the names shown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoAsiloComponents;
using InfoNido;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    public partial class bambiniInsert : UserControl
    {
        /// <summary>
        /// Pixel width given to the "Data di nascita" column of the family grid, with autosizing
        /// turned off, each time that grid gets a new data source.
        /// </summary>
        private const int dataNascitaWidth = 85;

        /// <summary>
        /// Connection used by every query here; it is null until setDatabase is called.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// Set to false by resetCheckInsert; the Insert property reports it together with
        /// sediBox.Insert.
        /// </summary>
        private bool insert;
        /// <summary>
        /// Created in the constructor and cleared at the end of both delBox and boxDataBind.
        /// </summary>
        private ErrorProvider error;
        /// <summary>
        /// relationRefresh reads Length on each of these fields, so delBox and boxDataBind always
        /// assign a string to all four (empty meaning no link) before calling it.
        /// </summary>
        private _form_rel form_rel;
        /// <summary>
        /// ID of the child on display, taken from the "ID" column in boxDataBind; null after delBox
        /// or when the result had no rows.
        /// </summary>
        private string openID;

        private IContainer components;

        /// <summary>
        /// ID delle schede collegate al bambino (padre, madre, pediatra, adulto per SMS)
        /// </summary>
        private struct _form_rel
        {
            public string id_padre;
            public string id_madre;
            public string id_pediatra;
            /// <summary>
            /// Read from the child row's adultoSMS column; relationRefresh also shows this adult's
            /// cellulare and email.
            /// </summary>
            public string id_adultoSMS;
        }

        public bambiniInsert()
        {
            InitializeComponent();
            // When sedi are disabled, the sede group is hidden and the further-info group is moved
            // and resized into the space it leaves, using fixed pixel values.
            if (SediUtils.sediEnable == false)
            {
                sedeGroupBox.Visible = false;

                ulterioriInfoGroupBox.Location = new System.Drawing.Point(289, 12);

                ulterioriInfoGroupBox.Size = new System.Drawing.Size(277, 288);
            }

            error = new ErrorProvider();
            // NeverBlink keeps the error icons steady instead of flashing when an error is set.
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // Tool tip
            ToolTip toolTip = new ToolTip();
            // A single ToolTip serves every button below, shown as plain text without a balloon or
            // icon.
            toolTip.IsBalloon = false;
            toolTip.ToolTipIcon = ToolTipIcon.None;
            toolTip.SetToolTip(catturaImageButton, "Cattura immagine da webcam");
            toolTip.SetToolTip(cancellaImageButton, "Cancella immagine corrente");

            toolTip.SetToolTip(gestionePadreButton, "Apri anagrafica Adulti");
            toolTip.SetToolTip(aggiungiPadreButton, "Seleziona padre");
            toolTip.SetToolTip(cancellaPadreButton, "Cancella padre selezionato");

            toolTip.SetToolTip(gestioneMadreButton, "Apri anagrafica Adulti");
            toolTip.SetToolTip(aggiungiMadreButton, "Seleziona madre");
            toolTip.SetToolTip(cancellaMadreButton, "Cancella madre selezionata");

            toolTip.SetToolTip(aggiungiNucleoFamButton, "Aggiungi componente al nucleo familiare");
            toolTip.SetToolTip(cancellaNucleoFamButton, "Cancella componente selezionato");

            toolTip.SetToolTip(aggiungiRecapitoButton, "Aggiungi recapito");
            toolTip.SetToolTip(cancellaRecapitoButton, "Cancella recapito selezionato");

            toolTip.SetToolTip(gestionePediatraButton, "Apri anagrafica Pediatri");
            toolTip.SetToolTip(aggiungiPediatraButton, "Seleziona pediatra");
            toolTip.SetToolTip(cancellaPediatraButton, "Cancella pediatra selezionato");
            toolTip.SetToolTip(gestioneTipiVaccinazioniButton, "Modifica elenco Vaccinazioni");
            toolTip.SetToolTip(aggiungiVaccinazioneButton, "Aggiungi vaccinazione");
            toolTip.SetToolTip(cancellaVaccinazioneButton, "Cancella vaccinazione selezionata");

            toolTip.SetToolTip(aggiungiIntolleranzaButton, "Aggiungi intolleranza");
            toolTip.SetToolTip(cancellaIntolleranzaButton, "Cancella intolleranza selezionata");

            toolTip.SetToolTip(gestioneAutorizzatoButton, "Apri anagrafica Adulti");
            toolTip.SetToolTip(aggiungiAutorizzatoButton, "Aggiungi autorizzato");
            toolTip.SetToolTip(cancellaAutorizzatoButton, "Cancella autorizzato selezionato");
        }

        /// <summary>
        /// Also passes the connection on to sediBox, so call this before any method that loads or
        /// resets data.
        /// </summary>
        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            sediBox.setDatabase(database);
        }

        /// <summary>
        /// The same collection backs both the residence city and the birth city fields.
        /// </summary>
        public void setAutoCompleteCollectionCitta(AutoCompleteStringCollection coll)
        {
            citta.AutoCompleteCustomSource = coll;
            cittaNascita.AutoCompleteCustomSource = coll;
        }

        /// <summary>
        /// Clears the local insert flag and reinitialises sediBox: with the open record's ID when
        /// one is shown, otherwise with the same true argument that delBox uses for a new record.
        /// </summary>
        public void resetCheckInsert()
        {
            insert = false;
            if (openID != null)
            {
                sediBox.setParam(SediBoxUtils.TipoTabella.Bimbi, openID);
            }
            else
            {
                sediBox.setParam(SediBoxUtils.TipoTabella.Bimbi, true);
            }
        }

        // Svuota
        public void delBox()
        {
            // Cleared first so OpenID reports that no stored record is open.
            openID = null;

            // Torna alla prima scheda
            tabControl.SelectedIndex = 0;

            nome.Text = "";
            cognome.Text = "";
            sesso.Text = "";
            // SelectedIndex -1 leaves the combo box with no item selected, not just with empty
            // text.
            sesso.SelectedIndex = -1;
            cittadinanza.Text = "Italiana";
            // The default birth date is two years before today, and .Date removes the time part so
            // it falls at midnight.
            dataNascita.Value = DateTime.Now.AddYears(-2).Date;
            cittaNascita.Text = "";
            provNascita.Text = "";
            codFiscale.Text = "";
            indirizzo.Text = "";
            cap.Text = "";
            citta.Text = "";
            prov.Text = "";

            domIndirizzo.Text = "";
            domCap.Text = "";
            domCitta.Text = "";
            domProv.Text = "";

            // The default photo is the boy image, with Tag null; boxDataBind sets Tag to true when
            // the row carries photo data.
            foto.Image = Resources.photoUserBimbo;
            foto.Tag = null;
            consensoFoto.Checked = false;

            noteLibere.Text = "";

            gruppoSang.Text = "Non specificato";

            padreNucleoFam.Checked = false;
            madreNucleoFam.Checked = false;

            sediBox.setParam(SediBoxUtils.TipoTabella.Bimbi, true);

            // DataSource is detached before Rows.Clear, because a data-bound DataGridView does not
            // allow its rows to be cleared directly.
            nucleoFam.DataSource = null;
            nucleoFam.Rows.Clear();

            // Empty table named "man" with the six columns the family grid shows; the column names
            // become the grid headers.
            DataTable dataTableNucFam = new DataTable();
            dataTableNucFam.TableName = "man";
            dataTableNucFam.Columns.Add("Parentela");
            dataTableNucFam.Columns.Add("Nome");
            dataTableNucFam.Columns.Add("Cognome");
            dataTableNucFam.Columns.Add("Data di nascita");
            dataTableNucFam.Columns.Add("Città di nascita");
            dataTableNucFam.Columns.Add("Codice fiscale");
            nucleoFam.DataSource = dataTableNucFam;
            // The width is applied again after each DataSource change, because binding a new table
            // regenerates the columns.
            nucleoFam.Columns["Data di nascita"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            nucleoFam.Columns["Data di nascita"].Width = dataNascitaWidth;

            recapiti.DataSource = null;
            recapiti.Rows.Clear();
            // An empty string is passed where boxDataBind passes the record's recapitiXML, giving
            // the grid the columns that the next lines hide or configure.
            recapiti.DataSource = BambiniUtils.recapitiToDataSet("", database).Tables["elenco"];
            recapiti.Columns["adultoID"].Visible = false;
            recapiti.Columns["tipo"].Visible = false;
            recapiti.Columns["Riferimento"].SortMode = DataGridViewColumnSortMode.NotSortable;
            recapiti.Columns["Recapito"].SortMode = DataGridViewColumnSortMode.NotSortable;
            
            vaccinazioni.DataSource = null;
            vaccinazioni.Rows.Clear();
            // The combo items are rebuilt from the tipi rows whose tipo is "Vaccinazione".
            DataGridViewComboBoxColumn comboCol = (DataGridViewComboBoxColumn)vaccinazioni.Columns["Vaccinazione"];
            comboCol.Items.Clear();
            MySqlCommand comm1 = new MySqlCommand("SELECT nome FROM tipi WHERE tipo=?tipo");
            comm1.Parameters.AddWithValue("?tipo", "Vaccinazione");
            InfoNidoResult result1 = database.getResult(comm1);
            for (int i = 0; i < result1.dataTable.Rows.Count; i++)
            {
                comboCol.Items.Add(result1.dataTable.Rows[i]["nome"].ToString());
            }
            
            // Adds one unchecked row per known vaccination type, reusing the same array and
            // changing only the name; with types A and B the rows become {false, A, ""} and
            // {false, B, ""}.
            object[] nuovaVacc = new object[3] { false, "", "" };
            for (int t = 0; t < result1.dataTable.Rows.Count; t++)
            {
                nuovaVacc[1] = result1.dataTable.Rows[t]["nome"].ToString();
                vaccinazioni.Rows.Add(nuovaVacc);
            } 

            intolleranze.DataSource = null;
            intolleranze.Rows.Clear();
            // Empty intolleranze table named "elenco" with the Alimento and Note columns, matching
            // the layout boxDataBind loads.
            DataTable db_intoll = new DataTable();
            db_intoll.TableName = "elenco";
            db_intoll.Columns.Add("Alimento");
            db_intoll.Columns.Add("Note");
            intolleranze.DataSource = db_intoll;
            intolleranze.Columns["Alimento"].SortMode = DataGridViewColumnSortMode.NotSortable;
            intolleranze.Columns["Note"].SortMode = DataGridViewColumnSortMode.NotSortable;

            // autorizzati never gets a table here; boxDataBind fills it row by row.
            autorizzati.DataSource = null;
            autorizzati.Rows.Clear();

            // Empty IDs make relationRefresh clear and disable all four name fields and set the
            // SMS contact labels to "---".
            form_rel.id_padre = "";
            form_rel.id_madre = "";
            form_rel.id_pediatra = "";
            form_rel.id_adultoSMS = "";
            relationRefresh();

            conviventePadre.Checked = false;
            conviventeMadre.Checked = false;

            error.Clear();
        }

        /// <summary>
        /// True when either this control or sediBox reports an insert.
        /// </summary>
        public bool Insert
        {
            get
            {
                return (insert || sediBox.Insert);
            }
        }

        public string OpenID
        {
            get
            {
                return openID;
            }
        }

        /// <summary>
        /// Only the first row of result is used, and an empty result is handled as a reset through
        /// delBox. Text boxes are bound to result.dataTable with formatting enabled, so their edits
        /// flow back into that table.
        /// </summary>
        public void boxDataBind(InfoNidoResult result)
        {
            if (result.dataTable.Rows.Count > 0)
            {
                openID = result.dataTable.Rows[0]["ID"].ToString();
            }
            else
            {
                openID = null;
                delBox();
                return;
            }

            // Torna alla prima scheda
            tabControl.SelectedIndex = 0;

            // Each control's bindings are cleared before a new one is added, because adding a
            // second binding for the same property raises an ArgumentException.
            nome.DataBindings.Clear(); nome.DataBindings.Add("Text", result.dataTable, "nome", true);
            cognome.DataBindings.Clear(); cognome.DataBindings.Add("Text", result.dataTable, "cognome", true);
            sesso.DataBindings.Clear(); sesso.DataBindings.Add("Text", result.dataTable, "sesso", true);
            cittadinanza.DataBindings.Clear(); cittadinanza.DataBindings.Add("Text", result.dataTable, "cittadinanza", true);
            // Birth date, birth city and province, and residence city, province and cap are copied
            // once as values rather than bound, so editing them does not change result.dataTable.
            dataNascita.Value = (DateTime)(result.dataTable.Rows[0]["dataNascita"]);
            cittaNascita.Text = result.dataTable.Rows[0]["cittaNascita"].ToString();
            provNascita.Text = result.dataTable.Rows[0]["provNascita"].ToString();
            codFiscale.DataBindings.Clear(); codFiscale.DataBindings.Add("Text", result.dataTable, "codFiscale", true);
            indirizzo.DataBindings.Clear(); indirizzo.DataBindings.Add("Text", result.dataTable, "indirizzo", true);
            citta.Text = result.dataTable.Rows[0]["citta"].ToString();
            prov.Text = result.dataTable.Rows[0]["prov"].ToString();
            cap.Text = result.dataTable.Rows[0]["cap"].ToString();
            domIndirizzo.DataBindings.Clear(); domIndirizzo.DataBindings.Add("Text", result.dataTable, "domIndirizzo", true);
            domCap.DataBindings.Clear(); domCap.DataBindings.Add("Text", result.dataTable, "domCap", true);
            domCitta.DataBindings.Clear(); domCitta.DataBindings.Add("Text", result.dataTable, "domCitta", true);
            domProv.DataBindings.Clear(); domProv.DataBindings.Add("Text", result.dataTable, "domProv", true);


            // The father is looked up in parentele by child ID and tipo "Padre". Only the first
            // matching row is used, and conviventePadre is checked only when convivente's text is
            // exactly "1".
            form_rel.id_padre = "";
            MySqlCommand comm1 = new MySqlCommand("SELECT a.ID, p.convivente FROM parentele AS p LEFT OUTER JOIN adulti AS a ON p.adultoID=a.ID WHERE p.bimboID=?bid AND p.tipo=?ptipo");
            comm1.Parameters.AddWithValue("?bid", result.dataTable.Rows[0]["ID"]);
            comm1.Parameters.AddWithValue("?ptipo", "Padre");
            InfoNidoResult result1 = database.getResult(comm1);
            conviventePadre.Checked = false;
            if (result1.dataTable.Rows.Count > 0)
            {
                form_rel.id_padre = result1.dataTable.Rows[0]["ID"].ToString();
                if (result1.dataTable.Rows[0]["convivente"].ToString().CompareTo("1") == 0)
                {
                    conviventePadre.Checked = true;
                }
            }

            form_rel.id_madre = "";
            // The same query with tipo "Madre" fills the mother's ID and conviventeMadre.
            comm1 = new MySqlCommand("SELECT a.ID, p.convivente FROM parentele AS p LEFT OUTER JOIN adulti AS a ON p.adultoID=a.ID WHERE p.bimboID=?bid AND p.tipo=?ptipo");
            comm1.Parameters.AddWithValue("?bid", result.dataTable.Rows[0]["ID"]);
            comm1.Parameters.AddWithValue("?ptipo", "Madre");
            result1 = database.getResult(comm1);
            conviventeMadre.Checked = false;
            if (result1.dataTable.Rows.Count > 0)
            {
                form_rel.id_madre = result1.dataTable.Rows[0]["ID"].ToString();
                if (result1.dataTable.Rows[0]["convivente"].ToString().CompareTo("1") == 0)
                {
                    conviventeMadre.Checked = true;
                }
            }

            // These links come straight from the child row; a DBNull value becomes "" through
            // ToString, so a missing link shows as a cleared, disabled field.
            form_rel.id_pediatra = result.dataTable.Rows[0]["pediatraID"].ToString();
            
            form_rel.id_adultoSMS = result.dataTable.Rows[0]["adultoSMS"].ToString();

            relationRefresh();

            // Foto
            Image defaultFoto = Resources.photoUserBimba;
            // The boy image is the fallback only when sesso is non-null and exactly "Maschile"; a
            // null or any other value falls back to the girl image.
            if ((result.dataTable.Rows[0]["sesso"] is System.DBNull == false) && result.dataTable.Rows[0]["sesso"].ToString().CompareTo("Maschile") == 0)
            {
                defaultFoto = Resources.photoUserBimbo;
            }

            // The stored bytes are decoded into an Image, and the default photo is used if
            // decoding throws. Tag is set to true in finally, whenever the column held data,
            // whether or not decoding worked.
            if (result.dataTable.Rows[0]["foto"] is System.DBNull == false)
            {
                try
                {
                    System.IO.MemoryStream stream = new System.IO.MemoryStream((byte[])result.dataTable.Rows[0]["foto"]);
                    foto.Image = Image.FromStream(stream);
                }
                catch (Exception)
                {
                    foto.Image = defaultFoto;
                }
                finally
                {
                    foto.Tag = true;
                }
            }
            else
            {
                foto.Image = defaultFoto;
            }

            // Sedi
            sediBox.setParam(SediBoxUtils.TipoTabella.Bimbi, openID);

            consensoFoto.DataBindings.Clear();
            // Format runs boolToCheck when the column value is pushed to the check box, and Parse
            // runs checkToBool when the check state is written back to the table.
            Binding binding1 = new Binding("Checked", result.dataTable, "consensoFoto");
            binding1.Format += new ConvertEventHandler(boolToCheck);
            binding1.Parse += new ConvertEventHandler(checkToBool);
            consensoFoto.DataBindings.Add(binding1);

            noteLibere.DataBindings.Clear(); noteLibere.DataBindings.Add("Text", result.dataTable, "noteLibere", true);

            // The family data set is built from the child ID and nucleoFamXML. Its "db" table sets
            // the father and mother check boxes if any row's tipo is exactly "Padre" or "Madre",
            // and its "man" table is what the grid shows.
            DataSet nucFamDataSet = BambiniUtils.nucleoFamToDataSet(database, result.dataTable.Rows[0]["ID"].ToString(), result.dataTable.Rows[0]["nucleoFamXML"].ToString());
            bool padre = false; bool madre = false;
            for (int i = 0; i < nucFamDataSet.Tables["db"].Rows.Count; i++)
            {
                if (((string)nucFamDataSet.Tables["db"].Rows[i]["tipo"]).CompareTo("Padre") == 0)
                {
                    padre = true;
                }
                if (((string)nucFamDataSet.Tables["db"].Rows[i]["tipo"]).CompareTo("Madre") == 0)
                {
                    madre = true;
                }
            }
            padreNucleoFam.Checked = padre;
            madreNucleoFam.Checked = madre;
            nucleoFam.DataSource = nucFamDataSet.Tables["man"];
            nucleoFam.Columns["Data di nascita"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            nucleoFam.Columns["Data di nascita"].Width = dataNascitaWidth;

            // Contacts come from the record's recapitiXML, with the same hidden columns and sort
            // settings as in delBox.
            DataSet recapitiDataSet = BambiniUtils.recapitiToDataSet(result.dataTable.Rows[0]["recapitiXML"].ToString(), database);
            recapiti.DataSource = recapitiDataSet.Tables["elenco"];
            recapiti.Columns["adultoID"].Visible = false;
            recapiti.Columns["tipo"].Visible = false;
            recapiti.Columns["Riferimento"].SortMode = DataGridViewColumnSortMode.NotSortable;
            recapiti.Columns["Recapito"].SortMode = DataGridViewColumnSortMode.NotSortable;

            gruppoSang.DataBindings.Clear(); gruppoSang.DataBindings.Add("Text", result.dataTable, "gruppoSang", true);

            // The combo is rebuilt from tipi as in delBox, but only saved vaccinations become
            // rows, all checked. A saved name missing from tipi is first appended to the combo
            // items so the cell can hold it; for example "X" with date D gives the row {true, "X",
            // D}.
            vaccinazioni.Rows.Clear();
            DataGridViewComboBoxColumn comboColVacc = (DataGridViewComboBoxColumn)vaccinazioni.Columns["Vaccinazione"];
            comboColVacc.Items.Clear();
            comm1 = new MySqlCommand("SELECT nome FROM tipi WHERE tipo=?tipo");
            comm1.Parameters.AddWithValue("?tipo", "Vaccinazione");
            result1 = database.getResult(comm1);
            foreach (DataRow row in result1.dataTable.Rows)
            {
                comboColVacc.Items.Add(row["nome"].ToString());
            }
            DataSet vaccinazioniDataSet = BambiniUtils.vaccinazioniToDataSet(result.dataTable.Rows[0]["vaccinazioniXML"].ToString());
            for (int i = 0; i < vaccinazioniDataSet.Tables["elenco"].Rows.Count; i++)
            {
                if (comboColVacc.Items.Contains(vaccinazioniDataSet.Tables["elenco"].Rows[i]["Vaccinazione"]) == false)
                {
                    comboColVacc.Items.Add(vaccinazioniDataSet.Tables["elenco"].Rows[i]["Vaccinazione"]);
                }
                object[] nuovaVacc = new object[3] { true, vaccinazioniDataSet.Tables["elenco"].Rows[i]["Vaccinazione"].ToString(), vaccinazioniDataSet.Tables["elenco"].Rows[i]["Data"].ToString() };
                vaccinazioni.Rows.Add(nuovaVacc);
            }

            // Intolleranze are read from intolleranzeXML into an "elenco" table, and sorting is
            // disabled on both columns.
            DataSet intolleranzeDataSet = BambiniUtils.intolleranzeToDataSet(result.dataTable.Rows[0]["intolleranzeXML"].ToString());
            intolleranze.DataSource = intolleranzeDataSet.Tables["elenco"];
            intolleranze.Columns["Alimento"].SortMode = DataGridViewColumnSortMode.NotSortable;
            intolleranze.Columns["Note"].SortMode = DataGridViewColumnSortMode.NotSortable;


            // Loads the parentele rows of this child where autorizzato or webAccess is '1', joined
            // to the adult's name.
            autorizzati.Rows.Clear();
            comm1 = new MySqlCommand("SELECT a.ID, a.nome, a.cognome, p.tipo, p.tipoDescrizione, p.friendly, p.autorizzato, p.webAccess FROM parentele AS p LEFT OUTER JOIN adulti AS a ON p.adultoID=a.ID WHERE p.bimboID=?bid AND (p.autorizzato='1' OR p.webAccess='1')");
            comm1.Parameters.AddWithValue("?bid", result.dataTable.Rows[0]["ID"]);
            result1 = database.getResult(comm1);
            foreach (DataRow row in result1.dataTable.Rows)
            {
                // Cell order: adult ID, full name, tipo, tipoDescrizione, friendly, autorizzato
                // flag, webAccess flag. A null description or friendly value becomes "", and each
                // flag is true only when the column's text is exactly "1".
                object[] New = new object[7];
                New[0] = row["ID"].ToString();
                New[1] = row["nome"].ToString() + " " + row["cognome"].ToString();
                New[2] = row["tipo"].ToString();
                if (row.IsNull("tipoDescrizione") == false)
                {
                    New[3] = row["tipoDescrizione"].ToString();
                }
                else
                {
                    New[3] = "";
                }

                if (row.IsNull("friendly") == false)
                {
                    New[4] = row["friendly"].ToString();
                }
                else
                {
                    New[4] = "";
                }

                New[5] = false;
                if (row["autorizzato"].ToString().CompareTo("1") == 0)
                {
                    New[5] = true;
                }

                New[6] = false;
                if (row["webAccess"].ToString().CompareTo("1") == 0)
                {
                    New[6] = true;
                }

                // Rows.Add returns the new row's index, which is used to store the adult's first
                // name alone in the Tag of the friendly cell.
                int index = autorizzati.Rows.Add(New);
                autorizzati["friendly", index].Tag = row["nome"].ToString();
            }

            error.Clear();
        }

        /// <summary>
        /// For each of the four links, an empty ID clears and disables the name box; otherwise the
        /// box is enabled and filled with "nome cognome" from adulti, or from pediatri for the
        /// pediatrician. If the lookup finds no row, the box keeps its previous text.
        /// </summary>
        private void relationRefresh()
        {
            if (form_rel.id_padre.Length == 0)
            {
                nomeCognomePadre.Text = "";
                nomeCognomePadre.Enabled = false;
            }
            else
            {
                nomeCognomePadre.Enabled = true;
                MySqlCommand comm = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?id");
                comm.Parameters.AddWithValue("?id", form_rel.id_padre);
                InfoNidoResult result = database.getResult(comm);
                if (result.dataTable.Rows.Count > 0)
                {
                    nomeCognomePadre.Text = result.dataTable.Rows[0]["nome"].ToString() + " " + result.dataTable.Rows[0]["cognome"].ToString();
                }
            }

            if (form_rel.id_madre.Length == 0)
            {
                nomeCognomeMadre.Enabled = false;
                nomeCognomeMadre.Text = "";
            }
            else
            {
                nomeCognomeMadre.Enabled = true;
                MySqlCommand comm = new MySqlCommand("SELECT nome, cognome FROM adulti WHERE ID=?id");
                comm.Parameters.AddWithValue("?id", form_rel.id_madre);
                InfoNidoResult result = database.getResult(comm);
                if (result.dataTable.Rows.Count > 0)
                {
                    nomeCognomeMadre.Text = result.dataTable.Rows[0]["nome"].ToString() + " " + result.dataTable.Rows[0]["cognome"].ToString();
                }
            }

            if (form_rel.id_pediatra.Length == 0)
            {
                nomeCognomePediatra.Enabled = false;
                nomeCognomePediatra.Text = "";
            }
            else
            {
                nomeCognomePediatra.Enabled = true;
                MySqlCommand comm = new MySqlCommand("SELECT nome, cognome FROM pediatri WHERE ID=?id");
                comm.Parameters.AddWithValue("?id", form_rel.id_pediatra);
                InfoNidoResult result = database.getResult(comm);
                if (result.dataTable.Rows.Count > 0)
                {
                    nomeCognomePediatra.Text = result.dataTable.Rows[0]["nome"].ToString() + " " + result.dataTable.Rows[0]["cognome"].ToString();
                }
            }

            // The SMS adult also fills the phone and email labels; "---" marks no link, and with a
            // link but no matching row the labels keep their previous values.
            if (form_rel.id_adultoSMS.Length == 0)
            {
                nomeCognomeAdultoSms.Text = "";
                nomeCognomeAdultoSms.Enabled = false;
                cellulareLabel.Text = "---";
                emailLabel.Text = "---";
            }
            else
            {
                nomeCognomeAdultoSms.Enabled = true;
                MySqlCommand comm = new MySqlCommand("SELECT nome, cognome, cellulare, email FROM adulti WHERE ID=?id");
                comm.Parameters.AddWithValue("?id", form_rel.id_adultoSMS);
                InfoNidoResult result = database.getResult(comm);
                if (result.dataTable.Rows.Count > 0)
                {
                    nomeCognomeAdultoSms.Text = result.dataTable.Rows[0]["nome"].ToString() + " " + result.dataTable.Rows[0]["cognome"].ToString();
                    cellulareLabel.Text = result.dataTable.Rows[0]["cellulare"].ToString();
                    emailLabel.Text = result.dataTable.Rows[0]["email"].ToString();
                }
            }
        }
    }
}
