using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using InfoNido;

using InfoAsiloComponents.Comuni;

namespace InfoAsiloComponents
{
    public partial class Stampe : Form
    {
        /// <summary>
        /// Set by openFile when the Reader registry check fails. Only Shown reads it, and nothing
        /// here clears it once it is set.
        /// </summary>
        bool pluginErr;

        /// <summary>
        /// Inizializza una istanza di Stampe, per la visualizzazione di stampe pdf
        /// </summary>
        public Stampe()
        {
            InitializeComponent();

            pluginErr = false;

            ToolTip toolTip = new ToolTip();
            toolTip.IsBalloon = false;
            toolTip.ToolTipIcon = ToolTipIcon.None;
            toolTip.SetToolTip(stampaButton, "Stampa");
            toolTip.SetToolTip(chiudiTabButton, "Chiudi stampa corrente");
        }

        /// <summary>
        /// Aggiunge in fondo all'elenco dei tab di stampe il tab corrispondente
        /// al documento fileName e con titolo title. Il tab è visibile e selezionato
        /// </summary>
        /// <param name="fileName">Nome del file pdf da visualizzare</param>
        /// <param name="title">Titolo del tab di stampa</param>
        public void openFile(string fileName, string title)
        {
            // Prima si verifica che il plugin di visualizzazione di pdf sia disponibile
            Microsoft.Win32.RegistryKey key;
            try
            {
                // OpenSubKey returns null when the key is absent, so Close then throws and the
                // catch below treats that like any registry error.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                    "SOFTWARE\\Adobe\\Acrobat Reader");
                key.Close();
            }
            catch (Exception)
            {
                pluginErr = true;
                // No tab is added and no message is shown at this point; the warning waits for
                // Shown.
                return;
            }

            // Si verifica che non ci sia già un tab con lo stesso titolo e se c'è se ne
            // crea uno con un titolo leggermente diverso, aggiungendo un carattere e un numero
            // alla fine del titolo
            int nCopias = 1;
            string orgTitle = title;
            // Setting i to -1 rescans every tab after each rename. Example: with "Report" and
            // "Report_1" open, a new "Report" becomes "Report_2".
            for (int i = 0; i < stampeTab.TabPages.Count; i++)
            {
                // CompareTo compares using the current culture, not ordinally.
                if (stampeTab.TabPages[i].Text.CompareTo(title) == 0)
                {
                    title = orgTitle + "_" + nCopias;
                    nCopias++;
                    i = -1;
                }
            }

            // Crea il nuovo tab
            try
            {
                AxAcroPDFLib.AxAcroPDF axAcroPDF = new AxAcroPDFLib.AxAcroPDF();

                stampeTab.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(axAcroPDF)).BeginInit();
                this.SuspendLayout();

                System.ComponentModel.ComponentResourceManager resources =
                    new System.ComponentModel.ComponentResourceManager(typeof(Stampe));

                axAcroPDF.Dock = DockStyle.Fill;
                axAcroPDF.Enabled = true;
                axAcroPDF.Location = new System.Drawing.Point(0, 0);
                // The saved state is applied between BeginInit and EndInit. It is read from the
                // axAcroPDF1 entry of this form's resources.
                axAcroPDF.OcxState = ((System.Windows.Forms.AxHost.State)
                    (resources.GetObject("axAcroPDF1.OcxState")));
                
                stampeTab.TabPages.Add(title);
                // The new page is always the last one, so Count - 1 addresses it here and below.
                stampeTab.TabPages[stampeTab.TabPages.Count - 1].SuspendLayout();
                stampeTab.TabPages[stampeTab.TabPages.Count - 1].Controls.Add(axAcroPDF);

                stampeTab.SelectedIndex = stampeTab.TabPages.Count - 1;

                stampeTab.ResumeLayout(false);
                stampeTab.TabPages[stampeTab.TabPages.Count - 1].ResumeLayout(true);
                ((System.ComponentModel.ISupportInitialize)(axAcroPDF)).EndInit();
                this.ResumeLayout(false);
                
                // The file is loaded only after EndInit and the layout resumes, once the viewer
                // sits in its page.
                axAcroPDF.LoadFile(fileName);
            }
            catch (Exception)
            {
                // Any failure while building the tab or loading the file lands here.
                MessageBox.Show(
                    StampeResource.stampePluginViewError,
                    "Stampe",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Chiude il tab stampa corrente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chiudiTabButton_Click(object sender, EventArgs e)
        {
            if (stampeTab.TabPages.Count > 0)
            {
                // The viewer is disposed before its page is removed.
                foreach (Control cc in stampeTab.TabPages[stampeTab.SelectedIndex].Controls)
                {
                    if (cc is AxAcroPDFLib.AxAcroPDF)
                    {
                        ((AxAcroPDFLib.AxAcroPDF)cc).Dispose();
                    }
                }
            
                stampeTab.TabPages.RemoveAt(stampeTab.SelectedIndex);
            }

            // Closing the last tab closes the form. With no tabs left, FormClosing asks nothing.
            if (stampeTab.TabPages.Count == 0)
            {
                Close();
            }
        }

        /// <summary>
        /// Stampa il tab corrente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stampaButton_Click(object sender, EventArgs e)
        {
            if (stampeTab.TabPages.Count > 0)
            {
                // Only the viewer on the selected tab prints.
                foreach (Control cc in stampeTab.SelectedTab.Controls)
                {
                    if (cc is AxAcroPDFLib.AxAcroPDF)
                    {
                        AxAcroPDFLib.AxAcroPDF axPdf = (AxAcroPDFLib.AxAcroPDF)cc;
                        axPdf.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Chiede conferma della chiusura se sono aperte più stampe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Stampe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With one tab or none the form closes without asking. Answering No cancels the close.
            if (stampeTab.TabCount > 1)
            {
                DialogResult dr = MessageBox.Show(StampeResource.stampeConfermaChiusura,
                    "Stampe",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Selezionato il tab viene messo il focus in modo che il plugin sia attivo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stampeTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stampeTab.TabPages.Count > 0)
            {
                foreach (Control cc in stampeTab.SelectedTab.Controls)
                {
                    if (cc is AxAcroPDFLib.AxAcroPDF)
                    {
                        AxAcroPDFLib.AxAcroPDF axPdf = (AxAcroPDFLib.AxAcroPDF)cc;
                        axPdf.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Visualizza una scritta in caso di problemi con il plugin di visualizzazione pdf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Stampe_Shown(object sender, EventArgs e)
        {
            if (pluginErr)
            {
                MessageBox.Show(StampeResource.stampePluginError, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            //----------------------------------------------------------------------------
            // InizioNido
            // Le dimensioni della maschera non possono essere superiori a Screen.Height
            if (MdiParent != null)
            {
                // Only versions 0 and 3 resize. The height fills the MDI client below the form,
                // less 90, capped at 1250. A client of 1000 with Y 50 gives 860; a client of 1500
                // with Y 20 gives 1250. The MinimumSize height of 600 still applies.
                if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFOMATERNA_ADMIN)
                {
                    int height;

                    Size clientSize = MdiParent.ClientSize;
                    height = clientSize.Height - Location.Y - 90;
                    height = height > 1250 ? 1250 : height;
                    Size = new Size(Size.Width, height);
                }
            }
        }
    }
}
