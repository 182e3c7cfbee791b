/*
 * Shows one person's totals for attendances, services or top-ups, and can print them as a PDF. The
 * caller sets the public fields and may call setIva before the form appears. The Shown handler
 * then uses those fields to set the titles, to build the header total from the first row of the
 * "dati" table and to bind the optional "report" table to the grid. The print button passes the
 * same dataset to DocFiscaleStamp to build an XML document, writes it to a temp file, turns it
 * into a PDF and opens it in a Stampe child window of mainForm.
 */
using System;
using System.Data;
using System.Windows.Forms;
using InfoNido;
using InfoAsiloStamp;
using System.IO;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    public partial class TotPresenzeServiziView : Form
    {
        /// <summary>
        /// Chooses which titles, grid columns and print layout the Shown and print handlers use.
        /// </summary>
        public enum FormType
        {
            Presenze, Servizi, Ricariche
        };

        public FormType formType;
        /// <summary>
        /// Must hold a "dati" table with at least one row, because the Shown handler reads Rows[0]
        /// without checking. A "report" table is optional.
        /// </summary>
        public DataSet reportData;
        /// <summary>
        /// In Ricariche mode, null means top-ups for every service, and the titles leave out the
        /// service name.
        /// </summary>
        public String servizio;

        public String nomeCognome;
        /// <summary>
        /// DateTime.MinValue means no period was given, so no "dal … al …" text is added. dataStop
        /// is only read when dataStart is set.
        /// </summary>
        public DateTime dataStart;
        public DateTime dataStop;

        /// <summary>
        /// Stays 0 unless setIva is called. It is passed to every total formatting call and to the
        /// print builders.
        /// </summary>
        private decimal iva;

        /// <summary>
        /// Must be an MDI container whose MdiChildren are searched when printing. It is cast to
        /// MainForm when a new print window is needed, so another Form type fails there.
        /// </summary>
        public Form mainForm;
        
        public TotPresenzeServiziView()
        {
            InitializeComponent();
        }

        public void setIva(decimal _iva)
        {
            // The "$$$" placeholder in the label is replaced with the rate as a whole number, so
            // 22.0 becomes "22". After the first call the placeholder is gone, so later calls
            // change only the field and the visibility.
            this.iva = _iva;
            this.ivaLabel.Text = this.ivaLabel.Text.Replace("$$$", _iva.ToString("0"));
            // A zero rate hides the note, because prices are then shown without a VAT remark.
            this.ivaLabel.Visible = this.iva != 0;
        }

        private void okButton_Click(object sender, EventArgs e)
        {            
            this.Close();
        }

        /// <summary>
        /// Runs on Shown rather than in the constructor, because the caller fills the public fields
        /// after construction.
        /// </summary>
        private void TotPresenzeView_Shown(object sender, EventArgs e)
        {
            if (this.formType == FormType.Presenze)
            {
                // In Presenze mode, a start date of MinValue means a single attendance detail.
                // Printing is hidden, and no period is added to the message.
                if (this.dataStart.CompareTo(DateTime.MinValue) == 0)
                {
                    this.stampaButton.Visible = false;
                    this.Text = "Dettaglio presenze";
                    this.mex.Text = "Dettaglio presenza di " + this.nomeCognome;
                }
                else
                {
                    this.Text = "Visualizza il totale delle presenze";
                    this.mex.Text = "Totale presenze di " + this.nomeCognome;
                    if (this.dataStart.CompareTo(DateTime.MinValue) != 0)
                        this.mex.Text += " dal " + this.dataStart.Date.ToShortDateString() + " al " + this.dataStop.Date.ToShortDateString();
                }
                 
                // The amount is read back through ToString and decimal.Parse, so it uses the
                // current culture. If the VAT-inclusive string is non-empty, it comes first and is
                // followed by a second price string; otherwise only one price string, built with
                // different flags, is shown.
                String tot = PagamentiUtils.getTotaleIvatoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), iva, true, false, false);

                if (tot != "")
                    this.totale.Text = tot + " " + PagamentiUtils.getPrezzoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), true, true, false, true);
                else
                    this.totale.Text = PagamentiUtils.getPrezzoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), true, false, false, false);

                // Cleared first, so the grid stays empty when the "report" table is missing or has
                // no rows.
                this.report.DataSource = null;
                if (reportData.Tables.Contains("report") && reportData.Tables["report"].Rows.Count > 0)
                {
                    this.report.DataSource = reportData.Tables["report"];
                    this.report.Columns["data"].HeaderText = "Data";
                    this.report.Columns["presenza"].HeaderText = "Presenza";
                    this.report.Columns["prezzo"].HeaderText = "Prezzo";
                    this.report.Columns["descrizione"].HeaderText = "Descrizione";

                    // With the Fill column mode these weights are relative, so the columns share
                    // the width as 15/15/10/60 percent.
                    this.report.Columns["data"].FillWeight = .15f;
                    this.report.Columns["presenza"].FillWeight = .15f;
                    this.report.Columns["prezzo"].FillWeight = .1f;
                    this.report.Columns["descrizione"].FillWeight = .6f;
                }
            }
            else if (this.formType == FormType.Ricariche)
            {
                if (this.servizio != null)
                {
                    this.Text = "Visualizza le ricariche per il servizio \"" + this.servizio + "\"";
                    this.mex.Text = "Totale ricariche \"" + this.servizio + "\" di " + this.nomeCognome;
                }
                else
                {
                    this.Text = "Visualizza il totale delle ricariche";
                    this.mex.Text = "Totale ricariche di " + this.nomeCognome;
                }
                // Added for both the single-service title and the all-services title.
                if (this.dataStart.CompareTo(DateTime.MinValue) != 0)
                    this.mex.Text += " dal " + this.dataStart.Date.ToShortDateString() + " al " + this.dataStop.Date.ToShortDateString();

                String tot = PagamentiUtils.getTotaleIvatoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), iva, true, false, false);

                if (tot != "")
                    this.totale.Text = tot + " " + PagamentiUtils.getPrezzoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), true, true, false, true);
                else
                    this.totale.Text = PagamentiUtils.getPrezzoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), true, false, false, false);

                this.report.DataSource = null;
                if (reportData.Tables.Contains("report") && reportData.Tables["report"].Rows.Count > 0)
                {
                    this.report.DataSource = reportData.Tables["report"];
                    this.report.Columns["data"].HeaderText = "Data";
                    this.report.Columns["prezzo"].HeaderText = "Prezzo";

                    // Only the two named columns get headers and weights. Any other column in the
                    // table keeps its default header and weight.
                    this.report.Columns["data"].FillWeight = .5f;
                    this.report.Columns["prezzo"].FillWeight = .5f;
                }
            }
            else
            {
                this.Text = "Visualizza il totale del servizio \"" + this.servizio + "\"";
                this.mex.Text = "Totale servizio \"" + this.servizio + "\" di " + this.nomeCognome;
                if (this.dataStart.CompareTo(DateTime.MinValue) != 0)
                    this.mex.Text += " dal " + this.dataStart.Date.ToShortDateString() + " al " + this.dataStop.Date.ToShortDateString();
                
                // The header begins with the quantity and its short unit taken from the first
                // "dati" row. For example, 12 and "pz" give "12 pz".
                this.totale.Text = reportData.Tables["dati"].Rows[0]["qtaUm"] + " " + reportData.Tables["dati"].Rows[0]["umShort"];

                // The amount is added after " / " only when the data carries "qtaPerPrezzo", so a
                // quantity-only service shows just the quantity.
                if (reportData.Tables["dati"].Columns.Contains("qtaPerPrezzo"))
                {
                    String tot = InfoNido.PagamentiUtils.getTotaleIvatoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), iva, true, false, false);
                    
                    if (tot != "")
                        this.totale.Text += " / " + tot + " " + PagamentiUtils.getPrezzoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), true, true, false, true);
                    else
                        this.totale.Text += " / " + PagamentiUtils.getPrezzoString(decimal.Parse(reportData.Tables["dati"].Rows[0]["qtaPerPrezzo"].ToString()), true, false, false, false);
                }

                this.report.DataSource = null;
                if (reportData.Tables.Contains("report") && reportData.Tables["report"].Rows.Count > 0)
                {
                    // An empty "prezzo" column is added when it is missing, so the header and
                    // FillWeight lookups below do not get a null column. This changes the caller's
                    // DataSet in place.
                    if (!reportData.Tables["report"].Columns.Contains("prezzo"))
                        reportData.Tables["report"].Columns.Add("prezzo");
                    
                    this.report.DataSource = reportData.Tables["report"];
                    this.report.Columns["data"].HeaderText = "Data";
                    this.report.Columns["qta"].HeaderText = "Quantità";
                    this.report.Columns["prezzo"].HeaderText = "Prezzo";

                    this.report.Columns["data"].FillWeight = .3f;
                    this.report.Columns["qta"].FillWeight = .3f;
                    this.report.Columns["prezzo"].FillWeight = .4f;
                }
                
            }
        }

        private void stampaButton_Click(object sender, EventArgs e)
        {
            // Refresh paints the wait window at once, before the blocking work on the UI thread
            // that follows.
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // Separate temp files hold the XML source and the generated PDF.
            String pathXml = TempFilesUtils.getTempFile("stampa", "xml");
            String pathPdf = TempFilesUtils.getTempFile("stampa", "pdf");

            String doc = "";

            // Each mode has its own document builder, which gets the same dataset, rate, name and
            // dates used on screen.
            if (this.formType == FormType.Presenze)
                doc = DocFiscaleStamp.totPresenze(true, this.reportData, this.iva, this.nomeCognome, this.dataStart, this.dataStop);
            else if (this.formType == FormType.Ricariche)
                doc = DocFiscaleStamp.totRicariche(true, this.reportData, this.iva, this.nomeCognome, this.servizio, this.dataStart, this.dataStop);
            else
                doc = DocFiscaleStamp.qtaServizio(true, this.reportData, this.iva, this.nomeCognome, this.servizio, this.dataStart, this.dataStop);

            FileStream FileStreamXML = new FileStream(pathXml, FileMode.Create);
            StreamWriter StreamFileXML = new StreamWriter(FileStreamXML);
            // Closing the writer flushes the text into the file before the PDF step reads it.
            StreamFileXML.Write(doc);
            StreamFileXML.Close();
            FileStreamXML.Close();

            // generatePdf reports failure by returning false, which leads to the warning branch.
            if (DocFiscaleStamp.generatePdf(pathPdf, pathXml, OrientamentoFoglioDefine.Verticale, null))
            {
                bool ok = false;
                // Every open Stampe child is brought forward and given the PDF, so with two such
                // windows the file opens in both.
                foreach (Form child in this.mainForm.MdiChildren)
                {
                    if (child is Stampe)
                    {
                        child.WindowState = FormWindowState.Normal;
                        child.Activate();
                        Stampe st = (Stampe)child;
                        if(this.formType == FormType.Presenze)
                            st.openFile(pathPdf, "Totale presenze " + this.nomeCognome);
                        else if (this.formType == FormType.Ricariche)
                        {
                            if (this.servizio != null)
                                st.openFile(pathPdf, "Totale ricariche per il servizio \"" + this.servizio + "\" di " + this.nomeCognome);
                            else
                                st.openFile(pathPdf, "Totale ricariche di " + this.nomeCognome);
                        }
                        else
                            st.openFile(pathPdf, "Totale servizio \"" + this.servizio + "\" " + this.nomeCognome);
                        ok = true;
                    }
                }

                // No print window was open, so a new one is created inside mainForm at the place
                // MainForm.GetNewChildLocation gives.
                if (!ok)
                {
                    Stampe stampe = new Stampe();
                    stampe.MdiParent = this.mainForm;
                    stampe.StartPosition = FormStartPosition.Manual;
                    stampe.Location = ((MainForm)this.mainForm).GetNewChildLocation();
                    if (this.formType == FormType.Presenze)
                        stampe.openFile(pathPdf, "Totale presenze " + this.nomeCognome);
                    else if (this.formType == FormType.Ricariche)
                    {
                        if (this.servizio != null)
                            stampe.openFile(pathPdf, "Totale ricariche per il servizio \"" + this.servizio + "\" di " + this.nomeCognome);
                        else
                            stampe.openFile(pathPdf, "Totale ricariche di " + this.nomeCognome);
                    }
                    else
                        stampe.openFile(pathPdf, "Totale servizio \"" + this.servizio + "\" " + this.nomeCognome);
                    stampe.Show();
                }
            }
            else
            {
                // On failure the wait window closes first so the warning is not hidden. Returning
                // here keeps this form open for another try.
                attesa.Close();
                MessageBox.Show(InfoNido_Admin.Properties.Resources.stampaErr,
                                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // On success both the wait window and this form close, leaving the PDF in the print
            // window.
            attesa.Close();
            this.Close();
        }




    }
}
