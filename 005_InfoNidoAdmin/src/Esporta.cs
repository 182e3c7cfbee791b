/*
 * Lets the user pick an output format for one kind of data and write that data to a file. The
 * caller sets the database, the export kind and the export parameters through the three setters
 * before showing the form. On load, the format list is filled from the arrays chosen by
 * getExportInfo. Pressing Esporta proposes a file name and opens the save dialog, then
 * executeExport picks the exporter for the kind and list position and writes the text it returns.
 */
using System;
using System.Windows.Forms;
using InfoNido;
using System.IO;
using InfoNido_Admin.Properties;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
    public partial class Esporta : Form
    {
        /// <summary>
        /// The values select the case in both getExportInfo and executeExport; PRES_DIP is 0 and
        /// each following value is one higher.
        /// </summary>
        public enum Export_Type
        {
            PRES_DIP = 0,
            ADULTI,
            BAMBINI,
            DOC_FISCALI,
            PRIMA_NOTA
        }
        /// <summary>
        /// Each name array runs parallel to its extension array, so entry i of both describes the
        /// same option. Position i is also the formatList index that executeExport tests, so adding
        /// a format means changing both arrays and the matching branch.
        /// </summary>
        private string[] formatPresDip    = new string[] { "TRRIPA Zucchetti", "EssePaghe", "Centro Paghe" };
        private string[] formatPresDipExt = new string[] { "txt",               "txt",       "txt" };
        private string[] formatAdulti     = new string[] { "XML InfoAsilo" };
        private string[] formatAdultiExt  = new string[] { "xml" };
        private string[] formatBambini    = new string[] { "XML InfoAsilo" };
        private string[] formatBambiniExt = new string[] { "xml" };
        private string[] formatDocFiscali  = new string[] { "XML InfoAsilo" };
        private string[] formatDocFiscaliExt = new string[] { "xml" };
        private string[] formatPrimaNota  = new string[] { "XML InfoAsilo" };
        private string[] formatPrimaNotaExt = new string[] { "xml" };

        /// <summary>
        /// These fields are read when the form loads and when Esporta is pressed, so the setters
        /// must be called before the form is shown.
        /// </summary>
        private InfoNidoDB database;
        private Export_Type exportType;
        /// <summary>
        /// Passed unchanged to the chosen exporter; for the Centro Paghe presence export its first
        /// element must be a FoglioPresDipParam.
        /// </summary>
        private Object[] exportParam;
        public Esporta()
        {
            InitializeComponent();
        }
        public void setDatabase(InfoNidoDB db)
        {
            this.database = db;
        }
        public void setExportType(Export_Type type)
        {
            this.exportType = type;
        }
        public void setExportParam(Object[] param)
        {
            this.exportParam = param;
        }
        /// <summary>
        /// Returns three slots: the format names, the extensions and the base name used for the
        /// default file name. For a value outside the enum it returns null.
        /// </summary>
        private Object[] getExportInfo()
        {
            Object[] info = new Object[3];
            switch(this.exportType)
            {
                case Export_Type.PRES_DIP:
                    info[0] = this.formatPresDip;
                    info[1] = this.formatPresDipExt;
                    info[2] = "PresenzeDipendenti";
                    break;
                case Export_Type.ADULTI:
                    info[0] = this.formatAdulti;
                    info[1] = this.formatAdultiExt;
                    info[2] = "Adulti";
                    break;
                case Export_Type.BAMBINI:
                    info[0] = this.formatBambini;
                    info[1] = this.formatBambiniExt;
                    info[2] = "Bambini";
                    break;
                case Export_Type.DOC_FISCALI:
                    info[0] = this.formatDocFiscali;
                    info[1] = this.formatDocFiscaliExt;
                    info[2] = "DocumentiFiscali";
                    break;
                case Export_Type.PRIMA_NOTA:
                    info[0] = this.formatPrimaNota;
                    info[1] = this.formatPrimaNotaExt;
                    info[2] = "PrimaNota";
                    break;
                default:
                    return null;
            }
            return info;
        }
        /// <summary>
        /// Builds the whole export as one string in memory, then writes it in a single call.
        /// FileMode.Create replaces any existing file, and a false result makes the caller show the
        /// error message.
        /// </summary>
        private bool executeExport(string fileName)
        {
            // If no branch matches the selected index, this empty string is what gets written.
            string text = "";
            switch(this.exportType)
            {
                case Export_Type.PRES_DIP:
                    if (formatList.SelectedIndex == 0) {
                        text = ExportTrripaUtils.export(this.database, this.exportParam);
                    } else if (formatList.SelectedIndex == 1) {
                        text = ExportEssePagheUtils.export(this.database, this.exportParam);
                    } else if (formatList.SelectedIndex == 2) {
                        text = ExportCentroPagheUtils.export(this.database, this.exportParam);
                    }
                    break;
                case Export_Type.ADULTI:
                    if(formatList.SelectedIndex == 0)
                    {
                        text = ExportAdultiXMLUtils.export(this.database, this.exportParam);
                    }
                    break;
                case Export_Type.BAMBINI:
                    if(formatList.SelectedIndex == 0)
                    {
                        text = ExportBambiniXMLUtils.export(this.database, this.exportParam);
                    }
                    break;
                case Export_Type.DOC_FISCALI:
                    if (formatList.SelectedIndex == 0)
                    {
                        text = ExportDocFiscaliXMLUtils.export(this.database, this.exportParam);
                    }
                    break;
                case Export_Type.PRIMA_NOTA:
                    if (formatList.SelectedIndex == 0)
                    {
                        text = ExportPrimaNotaXMLUtils.export(this.database, this.exportParam);
                    }
                    break;
            }
			
            // Save file
            FileStream fileStream = null;
            StreamWriter textWriter = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Create);
                textWriter = new StreamWriter(fileStream);
                textWriter.Write(text);
                textWriter.Close();
                fileStream.Close();
            }
            catch (IOException)
            {
                // Only a stream that was already opened before the failure needs closing here.
                if (fileStream != null) fileStream.Close();
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Each list item joins a name with its extension, so "EssePaghe" with "txt" becomes
        /// "EssePaghe (*.txt)".
        /// </summary>
        private void Esporta_Load(object sender, EventArgs e)
        {
            this.formatList.Items.Clear();
            String[] info1 = (String[])this.getExportInfo()[0];
            String[] info2 = (String[])this.getExportInfo()[1];
            for(int i=0; i<info1.Length; i++)
            {
                this.formatList.Items.Add(info1[i] + " (*." + info2[i] + ")");
            }
            if(this.formatList.Items.Count > 0)
            {
                // Imposto il primo della lista come predefinito
                this.formatList.SelectedIndex = 0;
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            // The designer also sets this button as CancelButton, so pressing Escape gives the
            // same result.
            this.Close();
        }

        private void esportaButton_Click(object sender, EventArgs e)
        {
            // Verifico di aver scelto un formato
            if (formatList.Text.Length <= 0 || formatList.SelectedIndex < 0)
            {
                // No formato scelto
                MessageBox.Show(Resources.esportaFormatEmpty, "Esporta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Riempio il filtro
            String[] info1 = (String[])this.getExportInfo()[0];
            String[] info2 = (String[])this.getExportInfo()[1];
            // The extension is stored without a dot; the save dialog appends it when the user
            // types a name without one.
            this.saveFileDialog.DefaultExt = info2[this.formatList.SelectedIndex];
            this.saveFileDialog.Filter = info1[this.formatList.SelectedIndex] + " | *." + info2[this.formatList.SelectedIndex];

            // Centro Paghe needs a fixed name: the company code is padded with spaces and then cut
            // to exactly 7 characters, so "1234" becomes "1234   ". MMyyyy adds the two-digit
            // month and the four-digit year of dataInizio.
            if ((this.exportType == Export_Type.PRES_DIP)
                && (this.formatList.SelectedIndex == 2))
            {
                // Centro paghe: ORARIO_[CODICE DITTA (7)]_[MMyyyy].TXT
                // uso la hack foglioPres
                this.saveFileDialog.FileName = "ORARIO_"
                    + PreferenzeUtils.getValoreText("CentroPagheCodDitta", this.database).PadRight(7, ' ').Substring(0, 7)
                    + "_" + ((FoglioPresDipParam)this.exportParam[0]).dataInizio.ToString("MMyyyy") + ".TXT";
            }
            else
            {
                // Nome file predefinito
                this.saveFileDialog.FileName = (String)this.getExportInfo()[2]
                    + System.DateTime.Now.Year.ToString("0000") + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00")
                    + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
            }

            // Apro il dialog di salvataggio
            System.Windows.Forms.DialogResult dialogResult = this.saveFileDialog.ShowDialog();

            // Check dialog
            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }

            // Esportazione
            if (!this.executeExport(this.saveFileDialog.FileName))
            {
                // Errore durante l'esportazione
                MessageBox.Show(Resources.esportaExecuteError, "Esporta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Successo
            MessageBox.Show(Resources.esportaExecuteOk, "Esporta", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Chiudo
            this.Close();
        }
    }
}
