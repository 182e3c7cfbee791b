using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace InfoNido_Admin
{
    public class opzElencoBambini : UserControl
    {
        // ***** Metodi e Funzioni *****

        public opzElencoBambini()
        {
            InitializeComponent();
            error = new ErrorProvider();
            error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public bool Modify
        {
            get
            {
                return modify;
            }
        }

        public void setDatabase(InfoNido.InfoNidoDB db)
        {
            database = db;
        }

        public void setTipoAsilo(string tipoAsilo)
        {
            ToolTip t = new ToolTip();
            t.IsBalloon = false;
            t.ToolTipIcon = ToolTipIcon.None;
            if (tipoAsilo.CompareTo("Nido") == 0)
            {
                sezioneCBox.Text = "Gruppo:";
                t.SetToolTip(sezioneAddButton, "Seleziona un gruppo");
            }
            else
            {
                sezioneCBox.Text = "Sezione:";
                t.SetToolTip(sezioneAddButton, "Seleziona una sezione");
            }
            asiloString = tipoAsilo;
        }

        public void setNew()
        {
            dataNascitaCBox.Checked = false;
            annoRButton.Checked = false;
            annoRButton.Enabled = false;
            da_aRButton.Checked = false;
            da_aRButton.Enabled = false;
            annoTBox.Text = "";
            annoTBox.Enabled = false;
            daTBox.Text = "";
            daTBox.Enabled = false;
            aTBox.Text = "";
            aTBox.Enabled = false;
            cittaCBox.Checked = false;
            cittaTBox.Text = "";
            cittaTBox.Enabled = false;
            cittadinanzaCBox.Checked = false;
            cittadinanzaTBox.Text = "";
            cittadinanzaTBox.Enabled = false;
            sezioneCBox.Checked = false;
            sezioneTBox.Text = "";
            sezioneAddButton.Enabled = false;
            contrattoAttCBox.Checked = true;
            contrattoAttDataCBox.Checked = false;
            contrattoAttDataTBox.Text = "";
            contrattoAttDataFineCBox.Checked = false;
            contrattoAttDataFineTBox.Text = "";
            moduloCBox.Checked = false;
            moduloTBox.Text = "";
            moduloAddButton.Enabled = false;
            servizioCBox.Checked = false;
            servizioTBox.Text = "";
            servizioAddButton.Enabled = false;
            dataNascitaCheck.Checked = false;
            codFiscaleCheck.Checked = false;
            sezioneCheck.Checked = false;
            cittaCheck.Checked = false;
            provCheck.Checked = false;
            numerazioneCheck.Checked = false;
            modify = false;
        }

        public void setModify(string elencoXML)
        {
            DataSet data = InfoNido.StampeUtils.elencoToDataSet(elencoXML);

            setNew();

            if (data.Tables.Contains("nascitaAnno") && data.Tables["nascitaAnno"].Rows.Count > 0)
            {
                dataNascitaCBox.Checked = true;
                annoRButton.Checked = true;
                annoTBox.Text = data.Tables["nascitaAnno"].Rows[0]["anno"].ToString(); 
            }
            if (data.Tables.Contains("nascitaDaA") && data.Tables["nascitaDaA"].Rows.Count > 0)
            {
                dataNascitaCBox.Checked = true;
                da_aRButton.Checked = true;
                daTBox.Text = data.Tables["nascitaDaA"].Rows[0]["da"].ToString();
                aTBox.Text = data.Tables["nascitaDaA"].Rows[0]["a"].ToString();
            }
            if (data.Tables.Contains("citta") && data.Tables["citta"].Rows.Count > 0)
            {
                cittaCBox.Checked = true;
                cittaTBox.Text = data.Tables["citta"].Rows[0]["descrizione"].ToString();
            }
            if (data.Tables.Contains("cittadinanza") && data.Tables["cittadinanza"].Rows.Count > 0)
            {
                cittadinanzaCBox.Checked = true;
                cittadinanzaTBox.Text = data.Tables["cittadinanza"].Rows[0]["descrizione"].ToString();
            }
            if (data.Tables.Contains("sezione") && data.Tables["sezione"].Rows.Count > 0)
            {
                sezioneCBox.Checked = true;
                sezioneTBox.Text = data.Tables["sezione"].Rows[0]["nome"].ToString();
            }
            if (data.Tables.Contains("modulo") && data.Tables["modulo"].Rows.Count > 0)
            {
                moduloCBox.Checked = true;
                moduloTBox.Text = data.Tables["modulo"].Rows[0]["nome"].ToString();
                moduloTBox.Tag = data.Tables["modulo"].Rows[0]["id"].ToString();
            }
            if (data.Tables.Contains("servizio") && data.Tables["servizio"].Rows.Count > 0)
            {
                servizioCBox.Checked = true;
                servizioTBox.Text = data.Tables["servizio"].Rows[0]["nome"].ToString();
                servizioTBox.Tag = data.Tables["servizio"].Rows[0]["id"].ToString();
            }
            if (data.Tables.Contains("contrattoAttivo") && data.Tables["contrattoAttivo"].Rows.Count == 1)
            {
                contrattoAttCBox.Checked = Convert.ToBoolean(data.Tables["contrattoAttivo"].Rows[0]["value"].ToString());
                if (data.Tables["contrattoAttivo"].Columns.Contains("data") && data.Tables["contrattoAttivo"].Rows[0]["data"] != null)
                {
                    contrattoAttDataCBox.Checked = true;
                    contrattoAttDataTBox.Text = data.Tables["contrattoAttivo"].Rows[0]["data"].ToString();
                }
                if (data.Tables["contrattoAttivo"].Columns.Contains("dataFine") && data.Tables["contrattoAttivo"].Rows[0]["dataFine"] != null)
                {
                    contrattoAttDataFineCBox.Checked = true;
                    contrattoAttDataFineTBox.Text = data.Tables["contrattoAttivo"].Rows[0]["dataFine"].ToString();
                }
            }
            else
            {
                contrattoAttCBox.Checked = false;
            }

            if (data.Tables.Contains("attributi") && data.Tables["attributi"].Rows.Count == 1)
            {
                DataRow attr = data.Tables["attributi"].Rows[0];
                if (data.Tables["attributi"].Columns.Contains("dataNascita"))
                {
                    dataNascitaCheck.Checked = Convert.ToBoolean(attr["dataNascita"].ToString());
                }
                if (data.Tables["attributi"].Columns.Contains("codFiscale"))
                {
                    codFiscaleCheck.Checked = Convert.ToBoolean(attr["codFiscale"].ToString());
                }
                if (data.Tables["attributi"].Columns.Contains("sezione"))
                {
                    sezioneCheck.Checked = Convert.ToBoolean(attr["sezione"].ToString());
                }
                if (data.Tables["attributi"].Columns.Contains("cittaResidenza"))
                {
                    cittaCheck.Checked = Convert.ToBoolean(attr["cittaResidenza"].ToString());
                }
                if (data.Tables["attributi"].Columns.Contains("provResidenza"))
                {
                    provCheck.Checked = Convert.ToBoolean(attr["provResidenza"].ToString());
                }
                if (data.Tables["attributi"].Columns.Contains("numerazione"))
                {
                    numerazioneCheck.Checked = Convert.ToBoolean(attr["numerazione"].ToString());
                }
            }

            modify = false;
        }

        public string getElencoXML()
        {
            DataSet retSet = new DataSet("elenco");

            if (dataNascitaCBox.Checked)
            {
                if (annoRButton.Checked)
                {
                    retSet.Tables.Add("nascitaAnno");
                    retSet.Tables["nascitaAnno"].Columns.Add("anno");
                    DataRow r = retSet.Tables["nascitaAnno"].NewRow();
                    r["anno"] = annoTBox.Text;
                    retSet.Tables["nascitaAnno"].Rows.Add(r);
                }
                else if (da_aRButton.Checked)
                {
                    retSet.Tables.Add("nascitaDaA");
                    retSet.Tables["nascitaDaA"].Columns.Add("da");
                    retSet.Tables["nascitaDaA"].Columns.Add("a");
                    DataRow r = retSet.Tables["nascitaDaA"].NewRow();
                    r["da"] = daTBox.Text;
                    r["a"] = aTBox.Text;
                    retSet.Tables["nascitaDaA"].Rows.Add(r);
                }
            }
            if (cittaCBox.Checked)
            {
                retSet.Tables.Add("citta");
                retSet.Tables["citta"].Columns.Add("descrizione");
                DataRow r = retSet.Tables["citta"].NewRow();
                r["descrizione"] = cittaTBox.Text;
                retSet.Tables["citta"].Rows.Add(r);
            }
            if (cittadinanzaCBox.Checked)
            {
                retSet.Tables.Add("cittadinanza");
                retSet.Tables["cittadinanza"].Columns.Add("descrizione");
                DataRow r = retSet.Tables["cittadinanza"].NewRow();
                r["descrizione"] = cittadinanzaTBox.Text;
                retSet.Tables["cittadinanza"].Rows.Add(r);
            }
            if (sezioneCBox.Checked)
            {
                retSet.Tables.Add("sezione");
                retSet.Tables["sezione"].Columns.Add("nome");
                DataRow r = retSet.Tables["sezione"].NewRow();
                r["nome"] = sezioneTBox.Text;
                retSet.Tables["sezione"].Rows.Add(r);
            }
            if (moduloCBox.Checked)
            {
                retSet.Tables.Add("modulo");
                retSet.Tables["modulo"].Columns.Add("nome");
                retSet.Tables["modulo"].Columns.Add("id");
                DataRow r = retSet.Tables["modulo"].NewRow();
                r["nome"] = moduloTBox.Text;
                r["id"] = moduloTBox.Tag;
                retSet.Tables["modulo"].Rows.Add(r);
            }
            if (servizioCBox.Checked)
            {
                retSet.Tables.Add("servizio");
                retSet.Tables["servizio"].Columns.Add("nome");
                retSet.Tables["servizio"].Columns.Add("id");
                DataRow r = retSet.Tables["servizio"].NewRow();
                r["nome"] = servizioTBox.Text;
                r["id"] = servizioTBox.Tag;
                retSet.Tables["servizio"].Rows.Add(r);
            }
            if (contrattoAttCBox.Checked)
            {
                retSet.Tables.Add("contrattoAttivo");
                retSet.Tables["contrattoAttivo"].Columns.Add("value");
                retSet.Tables["contrattoAttivo"].Columns.Add("data");
                retSet.Tables["contrattoAttivo"].Columns.Add("dataFine");
                DataRow r = retSet.Tables["contrattoAttivo"].NewRow();
                r["value"] = contrattoAttCBox.Checked.ToString();
                r["data"] = contrattoAttDataCBox.Checked ? contrattoAttDataTBox.Text : null;
                r["dataFine"] = contrattoAttDataFineCBox.Checked ? contrattoAttDataFineTBox.Text : null;
                retSet.Tables["contrattoAttivo"].Rows.Add(r);
            }

            retSet.Tables.Add("attributi");
            retSet.Tables["attributi"].Columns.Add("dataNascita");
            retSet.Tables["attributi"].Columns.Add("codFiscale");
            retSet.Tables["attributi"].Columns.Add("sezione");
            retSet.Tables["attributi"].Columns.Add("cittaResidenza");
            retSet.Tables["attributi"].Columns.Add("provResidenza");
            retSet.Tables["attributi"].Columns.Add("numerazione");
            DataRow attr = retSet.Tables["attributi"].NewRow();
            attr["dataNascita"] = dataNascitaCheck.Checked.ToString();
            attr["codFiscale"] = codFiscaleCheck.Checked.ToString();
            attr["sezione"] = sezioneCheck.Checked.ToString();
            attr["cittaResidenza"] = cittaCheck.Checked.ToString();
            attr["provResidenza"] = provCheck.Checked.ToString();
            attr["numerazione"] = numerazioneCheck.Checked.ToString();
            retSet.Tables["attributi"].Rows.Add(attr);

            return InfoNido.StampeUtils.dataSetToElencoXML(retSet);
        }

        public bool ctrlElenco()
        {
            error.Clear();
            if (dataNascitaCBox.Checked)
            {
                if (annoRButton.Checked)
                {
                    if (annoTBox.Text.Length != 4)
                    {
                        error.SetError(annoTBox, "L'anno deve essere valido ed espresso nel formato \"aaaa\"");
                        MessageBox.Show(Properties.Resources.stampeElencoAnnoControl, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    try
                    {
                        Convert.ToInt32(annoTBox.Text);
                    }
                    catch (Exception)
                    {
                        error.SetError(annoTBox, "L'anno deve essere valido ed espresso nel formato \"aaaa\"");
                        MessageBox.Show(Properties.Resources.stampeElencoAnnoControl, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else if (da_aRButton.Checked)
                {
                    DateTime da;
                    if (InfoNido.ControlUtils.controlDateFormat(daTBox.Text))
                    {
                        da = Convert.ToDateTime(daTBox.Text);
                    }
                    else
                    {
                        error.SetError(daTBox, "La data deve essere valida ed espressa nel formato \"gg/mm/aaaa\"");
                        MessageBox.Show(Properties.Resources.dateFormatError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    DateTime a;
                    if (InfoNido.ControlUtils.controlDateFormat(aTBox.Text))
                    {
                        a = Convert.ToDateTime(aTBox.Text);
                    }
                    else
                    {
                        error.SetError(aTBox, "La data deve essere valida ed espressa nel formato \"gg/mm/aaaa\"");
                        MessageBox.Show(Properties.Resources.dateFormatError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (da.CompareTo(a) > 0)
                    {
                        error.SetError(aTBox, "La data di fine deve essere successiva alla data di inizio");
                        MessageBox.Show(Properties.Resources.stampeElencoDateControl, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            if (cittaCBox.Checked && cittaTBox.Text.Length == 0)
            {
                error.SetError(cittaTBox, "Inserire il nome della citt\u00E0");
                MessageBox.Show(Properties.Resources.stampeElencoCittaEmpty, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (cittadinanzaCBox.Checked && cittadinanzaTBox.Text.Length == 0)
            {
                error.SetError(cittadinanzaTBox, "Inserire la cittadinanza");
                MessageBox.Show(Properties.Resources.stampeElencoCittadinanzaEmpty, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (sezioneCBox.Checked && sezioneTBox.Text.Length == 0)
            {
                if (asiloString.CompareTo("Nido") == 0)
                {
                    error.SetError(sezioneAddButton, "Indicare un gruppo");
                    MessageBox.Show(Properties.Resources.stampeElencoGruppoEmpty, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    error.SetError(sezioneAddButton, "Indicare una sezione");
                    MessageBox.Show(Properties.Resources.stampeElencoSezioneEmpty, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
            if (moduloCBox.Checked && moduloTBox.Text.Length == 0)
            {
                error.SetError(moduloAddButton, "Indicare un modulo");
                MessageBox.Show(Properties.Resources.stampeElencoModuloEmpty, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (servizioCBox.Checked && servizioTBox.Text.Length == 0)
            {
                error.SetError(servizioAddButton, "Indicare un servizio");
                MessageBox.Show(Properties.Resources.stampeElencoServizioEmpty, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (contrattoAttDataCBox.Checked)
            {
                DateTime da;
                if (InfoNido.ControlUtils.controlDateFormat(contrattoAttDataTBox.Text))
                {
                    da = Convert.ToDateTime(contrattoAttDataTBox.Text);
                }
                else
                {
                    error.SetError(contrattoAttDataTBox, "La data deve essere valida ed espressa nel formato \"gg/mm/aaaa\"");
                    MessageBox.Show(Properties.Resources.dateFormatError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (contrattoAttDataFineCBox.Checked)
                {
                    DateTime a;
                    if (InfoNido.ControlUtils.controlDateFormat(contrattoAttDataFineTBox.Text))
                    {
                        a = Convert.ToDateTime(contrattoAttDataFineTBox.Text);
                    }
                    else
                    {
                        error.SetError(contrattoAttDataFineTBox, "La data deve essere valida ed espressa nel formato \"gg/mm/aaaa\"");
                        MessageBox.Show(Properties.Resources.dateFormatError, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (da.CompareTo(a) > 0)
                    {
                        error.SetError(contrattoAttDataFineTBox, "La data di fine deve essere successiva alla data di inizio");
                        MessageBox.Show(Properties.Resources.stampeElencoDateControl, titoloForm, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            return true;
        }

        // ***** Gestione eventi *****

        private void sezione_selezionaId(object sender, EventArgs e)
        {
            InfoAsiloComponents.SelectEventArgs s = (InfoAsiloComponents.SelectEventArgs)e;
            this.sezioneTBox.Text = s.name;
            modify = true;
            s.window.Close();
        }
        private void modulo_selezionaId(object sender, EventArgs e)
        {
            InfoAsiloComponents.SelectEventArgs s = (InfoAsiloComponents.SelectEventArgs)e;
            this.moduloTBox.Text = s.name;
            this.moduloTBox.Tag = s.id;
            modify = true;
            s.window.Close();
        }
        private void servizio_selezionaId(object sender, EventArgs e)
        {
            InfoAsiloComponents.SelectEventArgs s = (InfoAsiloComponents.SelectEventArgs)e;
            this.servizioTBox.Text = s.name;
            this.servizioTBox.Tag = s.id;
            modify = true;
            s.window.Close();
        }

        private void dataNascitaCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (dataNascitaCBox.Checked)
            {
                annoRButton.Checked = true;
                annoRButton.Enabled = true;
                da_aRButton.Checked = false;
                da_aRButton.Enabled = true;
            }
            else
            {
                annoRButton.Checked = false;
                annoRButton.Enabled = false;
                da_aRButton.Checked = false;
                da_aRButton.Enabled = false;
            }
            modify = true;
        }
        private void annoRButton_CheckedChanged(object sender, EventArgs e)
        {
            if (annoRButton.Checked)
            {
                annoTBox.Enabled = true;
                annoTBox.Focus();
            }
            else
            {
                annoTBox.Enabled = false;
            }
            modify = true;
        }
        private void da_aRButton_CheckedChanged(object sender, EventArgs e)
        {
            if (da_aRButton.Checked)
            {
                daTBox.Enabled = true;
                aTBox.Enabled = true;
                daTBox.Focus();
            }
            else
            {
                daTBox.Enabled = false;
                aTBox.Enabled = false;
            }
            modify = true;
        }
        private void cittaCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (cittaCBox.Checked)
            {
                cittaTBox.Enabled = true;
                cittaTBox.Focus();
            }
            else
            {
                cittaTBox.Enabled = false;
            }
            modify = true;
        }
        private void cittadinanzaCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (cittadinanzaCBox.Checked)
            {
                cittadinanzaTBox.Enabled = true;
                cittadinanzaTBox.Focus();
            }
            else
            {
                cittadinanzaTBox.Enabled = false;
            }
            modify = true;
        }
        private void sezioneCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (sezioneCBox.Checked)
            {
                sezioneTBox.BackColor = Color.WhiteSmoke;
                sezioneAddButton.Enabled = true;
                sezioneAddButton.Focus();
            }
            else
            {
                sezioneTBox.BackColor = SystemColors.Control;
                sezioneAddButton.Enabled = false;
            }
            modify = true;
        }
        private void sezioneAddButton_Click(object sender, EventArgs e)
        {
            SezioniSelect select = new SezioniSelect();
            select.setDatabase(database);
            select.selezionaId += new EventHandler(sezione_selezionaId);
            select.ShowDialog();
        }
        private void contrattoAttCBox_CheckedChanged(object sender, EventArgs e)
        {
             if (contrattoAttCBox.Checked)
            {
                contrattoAttDataCBox.Enabled = true;
            }
            else
            {
                contrattoAttDataCBox.Enabled = false;
                contrattoAttDataCBox.Checked = false;
            }
            modify = true;
        }
        private void contrattoAttDataCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (contrattoAttDataCBox.Checked)
            {
                contrattoAttDataFineCBox.Enabled = true;
                contrattoAttDataTBox.Enabled = true;
                contrattoAttDataTBox.Focus();
            }
            else
            {
                contrattoAttDataFineCBox.Enabled = false;
                contrattoAttDataFineCBox.Checked = false;
                contrattoAttDataTBox.Enabled = false;
            }
            modify = true;
        }
        private void contrattoAttDataFineCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (contrattoAttDataFineCBox.Checked)
            {
                contrattoAttDataFineTBox.Enabled = true;
                contrattoAttDataFineTBox.Focus();
            }
            else
            {
                contrattoAttDataFineTBox.Enabled = false;
            }
            modify = true;
        }
        private void moduloCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (moduloCBox.Checked)
            {
                moduloTBox.BackColor = Color.WhiteSmoke;
                moduloAddButton.Enabled = true;
                moduloAddButton.Focus();
            }
            else
            {
                moduloTBox.BackColor = SystemColors.Control;
                moduloAddButton.Enabled = false;
            }
            modify = true;
        }
        private void moduloAddButton_Click(object sender, EventArgs e)
        {
            ModuliSelect select = new ModuliSelect();
            select.setDatabase(database);
            select.selezionaId += new EventHandler(modulo_selezionaId);
            select.ShowDialog();
        }
        private void servizioCBox_CheckedChanged(object sender, EventArgs e)
        {
            if (servizioCBox.Checked)
            {
                servizioTBox.BackColor = Color.WhiteSmoke;
                servizioAddButton.Enabled = true;
                servizioAddButton.Focus();
            }
            else
            {
                servizioTBox.BackColor = SystemColors.Control;
                servizioAddButton.Enabled = false;
            }
            modify = true;
        }
        private void servizioAddButton_Click(object sender, EventArgs e)
        {
            ServiziSelect select = new ServiziSelect();
            select.setDatabase(database);
            select.selezionaId += new EventHandler(servizio_selezionaId);
            select.ShowDialog();
        }
        private void Check_CheckedChanged(object sender, EventArgs e)
        {
            modify = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(opzElencoBambini));
            this.opzioniGroupBox = new System.Windows.Forms.GroupBox();
            this.contrattoAttDataFineTBox = new System.Windows.Forms.TextBox();
            this.contrattoAttDataFineCBox = new System.Windows.Forms.CheckBox();
            this.contrattoAttDataTBox = new System.Windows.Forms.TextBox();
            this.contrattoAttDataCBox = new System.Windows.Forms.CheckBox();
            this.servizioAddButton = new System.Windows.Forms.Button();
            this.servizioTBox = new System.Windows.Forms.TextBox();
            this.servizioCBox = new System.Windows.Forms.CheckBox();
            this.moduloAddButton = new System.Windows.Forms.Button();
            this.moduloTBox = new System.Windows.Forms.TextBox();
            this.moduloCBox = new System.Windows.Forms.CheckBox();
            this.contrattoAttCBox = new System.Windows.Forms.CheckBox();
            this.sezioneAddButton = new System.Windows.Forms.Button();
            this.sezioneTBox = new System.Windows.Forms.TextBox();
            this.annoTBox = new System.Windows.Forms.TextBox();
            this.daTBox = new System.Windows.Forms.TextBox();
            this.sezioneCBox = new System.Windows.Forms.CheckBox();
            this.cittadinanzaTBox = new System.Windows.Forms.TextBox();
            this.cittadinanzaCBox = new System.Windows.Forms.CheckBox();
            this.cittaTBox = new System.Windows.Forms.TextBox();
            this.cittaCBox = new System.Windows.Forms.CheckBox();
            this.aTBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.da_aRButton = new System.Windows.Forms.RadioButton();
            this.annoRButton = new System.Windows.Forms.RadioButton();
            this.dataNascitaCBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numerazioneCheck = new System.Windows.Forms.CheckBox();
            this.sezioneCheck = new System.Windows.Forms.CheckBox();
            this.codFiscaleCheck = new System.Windows.Forms.CheckBox();
            this.provCheck = new System.Windows.Forms.CheckBox();
            this.cittaCheck = new System.Windows.Forms.CheckBox();
            this.dataNascitaCheck = new System.Windows.Forms.CheckBox();
            this.opzioniGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // opzioniGroupBox
            // 
            this.opzioniGroupBox.Controls.Add(this.contrattoAttDataFineTBox);
            this.opzioniGroupBox.Controls.Add(this.contrattoAttDataFineCBox);
            this.opzioniGroupBox.Controls.Add(this.contrattoAttDataTBox);
            this.opzioniGroupBox.Controls.Add(this.contrattoAttDataCBox);
            this.opzioniGroupBox.Controls.Add(this.servizioAddButton);
            this.opzioniGroupBox.Controls.Add(this.servizioTBox);
            this.opzioniGroupBox.Controls.Add(this.servizioCBox);
            this.opzioniGroupBox.Controls.Add(this.moduloAddButton);
            this.opzioniGroupBox.Controls.Add(this.moduloTBox);
            this.opzioniGroupBox.Controls.Add(this.moduloCBox);
            this.opzioniGroupBox.Controls.Add(this.contrattoAttCBox);
            this.opzioniGroupBox.Controls.Add(this.sezioneAddButton);
            this.opzioniGroupBox.Controls.Add(this.sezioneTBox);
            this.opzioniGroupBox.Controls.Add(this.annoTBox);
            this.opzioniGroupBox.Controls.Add(this.daTBox);
            this.opzioniGroupBox.Controls.Add(this.sezioneCBox);
            this.opzioniGroupBox.Controls.Add(this.cittadinanzaTBox);
            this.opzioniGroupBox.Controls.Add(this.cittadinanzaCBox);
            this.opzioniGroupBox.Controls.Add(this.cittaTBox);
            this.opzioniGroupBox.Controls.Add(this.cittaCBox);
            this.opzioniGroupBox.Controls.Add(this.aTBox);
            this.opzioniGroupBox.Controls.Add(this.label1);
            this.opzioniGroupBox.Controls.Add(this.da_aRButton);
            this.opzioniGroupBox.Controls.Add(this.annoRButton);
            this.opzioniGroupBox.Controls.Add(this.dataNascitaCBox);
            this.opzioniGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.opzioniGroupBox.Location = new System.Drawing.Point(0, 0);
            this.opzioniGroupBox.Name = "opzioniGroupBox";
            this.opzioniGroupBox.Size = new System.Drawing.Size(506, 181);
            this.opzioniGroupBox.TabIndex = 0;
            this.opzioniGroupBox.TabStop = false;
            this.opzioniGroupBox.Text = " Opzioni elenco ";
            // 
            // contrattoAttDataFineTBox
            // 
            this.contrattoAttDataFineTBox.Enabled = false;
            this.contrattoAttDataFineTBox.Location = new System.Drawing.Point(352, 156);
            this.contrattoAttDataFineTBox.MaxLength = 10;
            this.contrattoAttDataFineTBox.Name = "contrattoAttDataFineTBox";
            this.contrattoAttDataFineTBox.Size = new System.Drawing.Size(80, 20);
            this.contrattoAttDataFineTBox.TabIndex = 23;
            this.contrattoAttDataFineTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // contrattoAttDataFineCBox
            // 
            this.contrattoAttDataFineCBox.AutoSize = true;
            this.contrattoAttDataFineCBox.Checked = true;
            this.contrattoAttDataFineCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contrattoAttDataFineCBox.Location = new System.Drawing.Point(282, 158);
            this.contrattoAttDataFineCBox.Name = "contrattoAttDataFineCBox";
            this.contrattoAttDataFineCBox.Size = new System.Drawing.Size(72, 17);
            this.contrattoAttDataFineCBox.TabIndex = 22;
            this.contrattoAttDataFineCBox.Text = "Data fine:";
            this.contrattoAttDataFineCBox.UseVisualStyleBackColor = true;
            this.contrattoAttDataFineCBox.CheckedChanged += new System.EventHandler(this.contrattoAttDataFineCBox_CheckedChanged);
            this.contrattoAttDataFineCBox.EnabledChanged += new System.EventHandler(this.contrattoAttDataFineCBox_CheckedChanged);
            // 
            // contrattoAttDataTBox
            // 
            this.contrattoAttDataTBox.Enabled = false;
            this.contrattoAttDataTBox.Location = new System.Drawing.Point(185, 156);
            this.contrattoAttDataTBox.MaxLength = 10;
            this.contrattoAttDataTBox.Name = "contrattoAttDataTBox";
            this.contrattoAttDataTBox.Size = new System.Drawing.Size(80, 20);
            this.contrattoAttDataTBox.TabIndex = 21;
            this.contrattoAttDataTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // contrattoAttDataCBox
            // 
            this.contrattoAttDataCBox.AutoSize = true;
            this.contrattoAttDataCBox.Checked = true;
            this.contrattoAttDataCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contrattoAttDataCBox.Location = new System.Drawing.Point(133, 158);
            this.contrattoAttDataCBox.Name = "contrattoAttDataCBox";
            this.contrattoAttDataCBox.Size = new System.Drawing.Size(52, 17);
            this.contrattoAttDataCBox.TabIndex = 20;
            this.contrattoAttDataCBox.Text = "Data:";
            this.contrattoAttDataCBox.UseVisualStyleBackColor = true;
            this.contrattoAttDataCBox.CheckedChanged += new System.EventHandler(this.contrattoAttDataCBox_CheckedChanged);
            this.contrattoAttDataCBox.EnabledChanged += new System.EventHandler(this.contrattoAttDataCBox_CheckedChanged);
            // 
            // servizioAddButton
            // 
            this.servizioAddButton.AutoSize = true;
            this.servizioAddButton.Enabled = false;
            this.servizioAddButton.Image = ((System.Drawing.Image)(resources.GetObject("servizioAddButton.Image")));
            this.servizioAddButton.Location = new System.Drawing.Point(351, 132);
            this.servizioAddButton.Name = "servizioAddButton";
            this.servizioAddButton.Size = new System.Drawing.Size(22, 22);
            this.servizioAddButton.TabIndex = 19;
            this.servizioAddButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.servizioAddButton.UseVisualStyleBackColor = true;
            this.servizioAddButton.Click += new System.EventHandler(this.servizioAddButton_Click);
            // 
            // servizioTBox
            // 
            this.servizioTBox.Enabled = false;
            this.servizioTBox.Location = new System.Drawing.Point(133, 133);
            this.servizioTBox.MaxLength = 30;
            this.servizioTBox.Name = "servizioTBox";
            this.servizioTBox.Size = new System.Drawing.Size(212, 20);
            this.servizioTBox.TabIndex = 18;
            this.servizioTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // servizioCBox
            // 
            this.servizioCBox.AutoSize = true;
            this.servizioCBox.Location = new System.Drawing.Point(18, 135);
            this.servizioCBox.Name = "servizioCBox";
            this.servizioCBox.Size = new System.Drawing.Size(66, 17);
            this.servizioCBox.TabIndex = 17;
            this.servizioCBox.Text = "Servizio:";
            this.servizioCBox.UseVisualStyleBackColor = true;
            this.servizioCBox.CheckedChanged += new System.EventHandler(this.servizioCBox_CheckedChanged);
            // 
            // moduloAddButton
            // 
            this.moduloAddButton.AutoSize = true;
            this.moduloAddButton.Enabled = false;
            this.moduloAddButton.Image = ((System.Drawing.Image)(resources.GetObject("moduloAddButton.Image")));
            this.moduloAddButton.Location = new System.Drawing.Point(351, 109);
            this.moduloAddButton.Name = "moduloAddButton";
            this.moduloAddButton.Size = new System.Drawing.Size(22, 22);
            this.moduloAddButton.TabIndex = 16;
            this.moduloAddButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.moduloAddButton.UseVisualStyleBackColor = true;
            this.moduloAddButton.Click += new System.EventHandler(this.moduloAddButton_Click);
            // 
            // moduloTBox
            // 
            this.moduloTBox.Enabled = false;
            this.moduloTBox.Location = new System.Drawing.Point(133, 110);
            this.moduloTBox.MaxLength = 30;
            this.moduloTBox.Name = "moduloTBox";
            this.moduloTBox.Size = new System.Drawing.Size(212, 20);
            this.moduloTBox.TabIndex = 15;
            this.moduloTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // moduloCBox
            // 
            this.moduloCBox.AutoSize = true;
            this.moduloCBox.Location = new System.Drawing.Point(18, 112);
            this.moduloCBox.Name = "moduloCBox";
            this.moduloCBox.Size = new System.Drawing.Size(64, 17);
            this.moduloCBox.TabIndex = 14;
            this.moduloCBox.Text = "Modulo:";
            this.moduloCBox.UseVisualStyleBackColor = true;
            this.moduloCBox.CheckedChanged += new System.EventHandler(this.moduloCBox_CheckedChanged);
            // 
            // contrattoAttCBox
            // 
            this.contrattoAttCBox.AutoSize = true;
            this.contrattoAttCBox.Checked = true;
            this.contrattoAttCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contrattoAttCBox.Location = new System.Drawing.Point(18, 158);
            this.contrattoAttCBox.Name = "contrattoAttCBox";
            this.contrattoAttCBox.Size = new System.Drawing.Size(98, 17);
            this.contrattoAttCBox.TabIndex = 13;
            this.contrattoAttCBox.Text = "Contratto attivo";
            this.contrattoAttCBox.UseVisualStyleBackColor = true;
            this.contrattoAttCBox.CheckedChanged += new System.EventHandler(this.contrattoAttCBox_CheckedChanged);
            // 
            // sezioneAddButton
            // 
            this.sezioneAddButton.AutoSize = true;
            this.sezioneAddButton.Enabled = false;
            this.sezioneAddButton.Image = ((System.Drawing.Image)(resources.GetObject("sezioneAddButton.Image")));
            this.sezioneAddButton.Location = new System.Drawing.Point(351, 86);
            this.sezioneAddButton.Name = "sezioneAddButton";
            this.sezioneAddButton.Size = new System.Drawing.Size(22, 22);
            this.sezioneAddButton.TabIndex = 12;
            this.sezioneAddButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.sezioneAddButton.UseVisualStyleBackColor = true;
            this.sezioneAddButton.Click += new System.EventHandler(this.sezioneAddButton_Click);
            // 
            // sezioneTBox
            // 
            this.sezioneTBox.Enabled = false;
            this.sezioneTBox.Location = new System.Drawing.Point(133, 87);
            this.sezioneTBox.MaxLength = 30;
            this.sezioneTBox.Name = "sezioneTBox";
            this.sezioneTBox.Size = new System.Drawing.Size(212, 20);
            this.sezioneTBox.TabIndex = 11;
            this.sezioneTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // annoTBox
            // 
            this.annoTBox.Enabled = false;
            this.annoTBox.Location = new System.Drawing.Point(185, 19);
            this.annoTBox.MaxLength = 4;
            this.annoTBox.Name = "annoTBox";
            this.annoTBox.Size = new System.Drawing.Size(42, 20);
            this.annoTBox.TabIndex = 2;
            this.annoTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // daTBox
            // 
            this.daTBox.Enabled = false;
            this.daTBox.Location = new System.Drawing.Point(293, 18);
            this.daTBox.MaxLength = 10;
            this.daTBox.Name = "daTBox";
            this.daTBox.Size = new System.Drawing.Size(80, 20);
            this.daTBox.TabIndex = 4;
            this.daTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // sezioneCBox
            // 
            this.sezioneCBox.AutoSize = true;
            this.sezioneCBox.Location = new System.Drawing.Point(18, 89);
            this.sezioneCBox.Name = "sezioneCBox";
            this.sezioneCBox.Size = new System.Drawing.Size(67, 17);
            this.sezioneCBox.TabIndex = 10;
            this.sezioneCBox.Text = "Sezione:";
            this.sezioneCBox.UseVisualStyleBackColor = true;
            this.sezioneCBox.CheckedChanged += new System.EventHandler(this.sezioneCBox_CheckedChanged);
            // 
            // cittadinanzaTBox
            // 
            this.cittadinanzaTBox.Enabled = false;
            this.cittadinanzaTBox.Location = new System.Drawing.Point(133, 64);
            this.cittadinanzaTBox.MaxLength = 30;
            this.cittadinanzaTBox.Name = "cittadinanzaTBox";
            this.cittadinanzaTBox.Size = new System.Drawing.Size(240, 20);
            this.cittadinanzaTBox.TabIndex = 9;
            this.cittadinanzaTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // cittadinanzaCBox
            // 
            this.cittadinanzaCBox.AutoSize = true;
            this.cittadinanzaCBox.Location = new System.Drawing.Point(18, 66);
            this.cittadinanzaCBox.Name = "cittadinanzaCBox";
            this.cittadinanzaCBox.Size = new System.Drawing.Size(87, 17);
            this.cittadinanzaCBox.TabIndex = 8;
            this.cittadinanzaCBox.Text = "Cittadinanza:";
            this.cittadinanzaCBox.UseVisualStyleBackColor = true;
            this.cittadinanzaCBox.CheckedChanged += new System.EventHandler(this.cittadinanzaCBox_CheckedChanged);
            // 
            // cittaTBox
            // 
            this.cittaTBox.Enabled = false;
            this.cittaTBox.Location = new System.Drawing.Point(133, 41);
            this.cittaTBox.MaxLength = 30;
            this.cittaTBox.Name = "cittaTBox";
            this.cittaTBox.Size = new System.Drawing.Size(240, 20);
            this.cittaTBox.TabIndex = 7;
            this.cittaTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // cittaCBox
            // 
            this.cittaCBox.AutoSize = true;
            this.cittaCBox.Location = new System.Drawing.Point(18, 43);
            this.cittaCBox.Name = "cittaCBox";
            this.cittaCBox.Size = new System.Drawing.Size(109, 17);
            this.cittaCBox.TabIndex = 6;
            this.cittaCBox.Text = "Citt\u00E0 di residenza:";
            this.cittaCBox.UseVisualStyleBackColor = true;
            this.cittaCBox.CheckedChanged += new System.EventHandler(this.cittaCBox_CheckedChanged);
            // 
            // aTBox
            // 
            this.aTBox.Enabled = false;
            this.aTBox.Location = new System.Drawing.Point(406, 18);
            this.aTBox.MaxLength = 10;
            this.aTBox.Name = "aTBox";
            this.aTBox.Size = new System.Drawing.Size(80, 20);
            this.aTBox.TabIndex = 5;
            this.aTBox.TextChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(387, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "a";
            // 
            // da_aRButton
            // 
            this.da_aRButton.AutoSize = true;
            this.da_aRButton.Enabled = false;
            this.da_aRButton.Location = new System.Drawing.Point(249, 20);
            this.da_aRButton.Name = "da_aRButton";
            this.da_aRButton.Size = new System.Drawing.Size(39, 17);
            this.da_aRButton.TabIndex = 3;
            this.da_aRButton.TabStop = true;
            this.da_aRButton.Text = "Da";
            this.da_aRButton.UseVisualStyleBackColor = true;
            this.da_aRButton.CheckedChanged += new System.EventHandler(this.da_aRButton_CheckedChanged);
            // 
            // annoRButton
            // 
            this.annoRButton.AutoSize = true;
            this.annoRButton.Enabled = false;
            this.annoRButton.Location = new System.Drawing.Point(133, 20);
            this.annoRButton.Name = "annoRButton";
            this.annoRButton.Size = new System.Drawing.Size(50, 17);
            this.annoRButton.TabIndex = 1;
            this.annoRButton.TabStop = true;
            this.annoRButton.Text = "Anno";
            this.annoRButton.UseVisualStyleBackColor = true;
            this.annoRButton.CheckedChanged += new System.EventHandler(this.annoRButton_CheckedChanged);
            // 
            // dataNascitaCBox
            // 
            this.dataNascitaCBox.AutoSize = true;
            this.dataNascitaCBox.Location = new System.Drawing.Point(18, 21);
            this.dataNascitaCBox.Name = "dataNascitaCBox";
            this.dataNascitaCBox.Size = new System.Drawing.Size(100, 17);
            this.dataNascitaCBox.TabIndex = 0;
            this.dataNascitaCBox.Text = "Data di nascita:";
            this.dataNascitaCBox.UseVisualStyleBackColor = true;
            this.dataNascitaCBox.CheckedChanged += new System.EventHandler(this.dataNascitaCBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numerazioneCheck);
            this.groupBox1.Controls.Add(this.sezioneCheck);
            this.groupBox1.Controls.Add(this.codFiscaleCheck);
            this.groupBox1.Controls.Add(this.provCheck);
            this.groupBox1.Controls.Add(this.cittaCheck);
            this.groupBox1.Controls.Add(this.dataNascitaCheck);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 187);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(506, 64);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Attributi dell'elenco ";
            // 
            // numerazioneCheck
            // 
            this.numerazioneCheck.AutoSize = true;
            this.numerazioneCheck.Location = new System.Drawing.Point(382, 42);
            this.numerazioneCheck.Name = "numerazioneCheck";
            this.numerazioneCheck.Size = new System.Drawing.Size(88, 17);
            this.numerazioneCheck.TabIndex = 19;
            this.numerazioneCheck.Text = "Numerazione";
            this.numerazioneCheck.UseVisualStyleBackColor = true;
            this.numerazioneCheck.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // sezioneCheck
            // 
            this.sezioneCheck.AutoSize = true;
            this.sezioneCheck.Location = new System.Drawing.Point(382, 19);
            this.sezioneCheck.Name = "sezioneCheck";
            this.sezioneCheck.Size = new System.Drawing.Size(64, 17);
            this.sezioneCheck.TabIndex = 16;
            this.sezioneCheck.Text = "Sezione";
            this.sezioneCheck.UseVisualStyleBackColor = true;
            this.sezioneCheck.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // codFiscaleCheck
            // 
            this.codFiscaleCheck.AutoSize = true;
            this.codFiscaleCheck.Location = new System.Drawing.Point(193, 19);
            this.codFiscaleCheck.Name = "codFiscaleCheck";
            this.codFiscaleCheck.Size = new System.Drawing.Size(92, 17);
            this.codFiscaleCheck.TabIndex = 15;
            this.codFiscaleCheck.Text = "Codice fiscale";
            this.codFiscaleCheck.UseVisualStyleBackColor = true;
            this.codFiscaleCheck.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // provCheck
            // 
            this.provCheck.AutoSize = true;
            this.provCheck.Location = new System.Drawing.Point(193, 42);
            this.provCheck.Name = "provCheck";
            this.provCheck.Size = new System.Drawing.Size(129, 17);
            this.provCheck.TabIndex = 18;
            this.provCheck.Text = "Provincia di residenza";
            this.provCheck.UseVisualStyleBackColor = true;
            this.provCheck.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // cittaCheck
            // 
            this.cittaCheck.AutoSize = true;
            this.cittaCheck.Location = new System.Drawing.Point(18, 42);
            this.cittaCheck.Name = "cittaCheck";
            this.cittaCheck.Size = new System.Drawing.Size(106, 17);
            this.cittaCheck.TabIndex = 17;
            this.cittaCheck.Text = "Citt\u00E0 di residenza";
            this.cittaCheck.UseVisualStyleBackColor = true;
            this.cittaCheck.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // dataNascitaCheck
            // 
            this.dataNascitaCheck.AutoSize = true;
            this.dataNascitaCheck.Location = new System.Drawing.Point(18, 19);
            this.dataNascitaCheck.Name = "dataNascitaCheck";
            this.dataNascitaCheck.Size = new System.Drawing.Size(97, 17);
            this.dataNascitaCheck.TabIndex = 14;
            this.dataNascitaCheck.Text = "Data di nascita";
            this.dataNascitaCheck.UseVisualStyleBackColor = true;
            this.dataNascitaCheck.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // opzElencoBambini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.opzioniGroupBox);
            this.Name = "opzElencoBambini";
            this.Size = new System.Drawing.Size(506, 251);
            this.opzioniGroupBox.ResumeLayout(false);
            this.opzioniGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        // ***** Attributi *****

        private const string titoloForm = "Template di stampa";

        private InfoNido.InfoNidoDB database;
        
        private bool modify;

        private ErrorProvider error;

        private string asiloString;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox opzioniGroupBox;
        private System.Windows.Forms.RadioButton da_aRButton;
        private System.Windows.Forms.RadioButton annoRButton;
        private System.Windows.Forms.CheckBox dataNascitaCBox;
        private System.Windows.Forms.CheckBox sezioneCBox;
        private System.Windows.Forms.TextBox cittadinanzaTBox;
        private System.Windows.Forms.CheckBox cittadinanzaCBox;
        private System.Windows.Forms.TextBox cittaTBox;
        private System.Windows.Forms.CheckBox cittaCBox;
        private System.Windows.Forms.TextBox aTBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox daTBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox provCheck;
        private System.Windows.Forms.CheckBox cittaCheck;
        private System.Windows.Forms.CheckBox dataNascitaCheck;
        private System.Windows.Forms.CheckBox sezioneCheck;
        private System.Windows.Forms.CheckBox codFiscaleCheck;
        private System.Windows.Forms.TextBox annoTBox;
        private System.Windows.Forms.TextBox sezioneTBox;
        private System.Windows.Forms.Button sezioneAddButton;
        private System.Windows.Forms.CheckBox contrattoAttCBox;
        private System.Windows.Forms.CheckBox numerazioneCheck;
        private System.Windows.Forms.Button servizioAddButton;
        private System.Windows.Forms.TextBox servizioTBox;
        private System.Windows.Forms.CheckBox servizioCBox;
        private System.Windows.Forms.Button moduloAddButton;
        private System.Windows.Forms.TextBox moduloTBox;
        private System.Windows.Forms.CheckBox moduloCBox;
        private System.Windows.Forms.TextBox contrattoAttDataTBox;
        private System.Windows.Forms.CheckBox contrattoAttDataCBox;
        private System.Windows.Forms.TextBox contrattoAttDataFineTBox;
        private System.Windows.Forms.CheckBox contrattoAttDataFineCBox;
    }
}
