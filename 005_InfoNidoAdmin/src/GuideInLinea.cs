using System;
using System.Drawing;
using System.Windows.Forms;

namespace InfoNido_Admin
{
    /// <summary>
    /// Guida in linea: gli argomenti del programma, ciascuno con la sua spiegazione.
    /// </summary>
    public class GuideInLinea : Form
    {
        private static readonly string[,] argomenti = {
            { "Primo avvio", "Al primo avvio una procedura guidata imposta la connessione al database di sistema (Strumenti > Opzioni > Database) e registra la licenza oppure avvia la versione di prova." },
            { "Anagrafiche", "Da Schede > Anagrafiche si gestiscono bambini, adulti (genitori, personale, educatori), pediatri e clienti/fornitori. Il wizard di iscrizione inserisce in un solo percorso bambino, genitori, contratto e sezione." },
            { "Contratti, moduli e servizi", "Il contratto lega il bambino ai moduli orari e ai servizi con le relative rette. Moduli e servizi si definiscono nelle rispettive schede." },
            { "Contabilità", "Pagamenti, documenti fiscali, ricariche e prima nota. I flussi RID e MAV si generano e si importano da Strumenti > Flussi disposizioni." },
            { "Presenze", "Presenze dei dipendenti (timbrature e giustificazioni, esportazione per le paghe) e presenze dei bambini con i servizi erogati." },
            { "Organizzazione", "Sezioni o gruppi, menu della cucina, template di stampa, e-mail, SMS, area web e notifiche." },
            { "Sedi e ragioni sociali", "Da Strumenti > Gestione sedi e Gestione ragioni sociali si impostano le sedi della struttura e le intestazioni dei documenti. Le caselle in alto scelgono la sede e la ragione sociale su cui lavorare." },
            { "Utenti e login", "Da Strumenti > Gestione utenti login si creano gli utenti, con i loro permessi, e si abilita la richiesta del login all'avvio." },
            { "Backup e ripristino", "Strumenti > Backup database sistema salva i dati in un file cifrato; Restore database sistema li ripristina da quel file. Lo svuotamento cancella i dati e mantiene la struttura." },
            { "Licenza", "Dal menu ? si registra o si rinnova la licenza e si caricano i moduli della licenza. Il pulsante Versione DEMO mostra gli avvii di prova rimanenti." },
        };

        private ListBox argomentiLBox;
        private TextBox testoTBox;
        private Button chiudiButton;

        public GuideInLinea()
        {
            InitializeComponent();
            for (int i = 0; i < argomenti.GetLength(0); i++)
                argomentiLBox.Items.Add(argomenti[i, 0]);
            argomentiLBox.SelectedIndex = 0;
        }

        private void argomentiLBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (argomentiLBox.SelectedIndex >= 0)
                testoTBox.Text = argomenti[argomentiLBox.SelectedIndex, 1];
        }

        private void chiudiButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.argomentiLBox = new ListBox();
            this.testoTBox = new TextBox();
            this.chiudiButton = new Button();
            this.SuspendLayout();
            // 
            // argomentiLBox
            // 
            this.argomentiLBox.Location = new Point(12, 12);
            this.argomentiLBox.Name = "argomentiLBox";
            this.argomentiLBox.Size = new Size(180, 260);
            this.argomentiLBox.SelectedIndexChanged += new EventHandler(this.argomentiLBox_SelectedIndexChanged);
            // 
            // testoTBox
            // 
            this.testoTBox.Location = new Point(200, 12);
            this.testoTBox.Multiline = true;
            this.testoTBox.Name = "testoTBox";
            this.testoTBox.ReadOnly = true;
            this.testoTBox.Size = new Size(372, 260);
            // 
            // chiudiButton
            // 
            this.chiudiButton.Image = Properties.Resources.Back_small;
            this.chiudiButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.chiudiButton.Location = new Point(482, 280);
            this.chiudiButton.Name = "chiudiButton";
            this.chiudiButton.Size = new Size(90, 28);
            this.chiudiButton.Text = "Chiudi";
            this.chiudiButton.Click += new EventHandler(this.chiudiButton_Click);
            // 
            // GuideInLinea
            // 
            this.ClientSize = new Size(584, 318);
            this.Controls.Add(this.argomentiLBox);
            this.Controls.Add(this.testoTBox);
            this.Controls.Add(this.chiudiButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GuideInLinea";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Guida in linea";
            this.ResumeLayout(false);
        }
    }
}
