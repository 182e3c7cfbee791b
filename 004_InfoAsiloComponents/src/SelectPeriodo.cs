/*
 * Lets the user pick a date range in two pickers and hands it back through a shared parameter
 * object. Calling setInOutParam before showing the form loads both dates and keeps the object.
 * Confirming rejects a start later than the end, then writes both dates back at midnight and
 * clears cancel. Closing through Annulla leaves the object untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Parametri di ingresso e uscita di SelectPeriodo: cancel resta true finché il periodo non
    /// viene confermato.
    /// </summary>
    public class SelectPeriodoInOutParam
    {
        public DateTime dataInizio;
        public DateTime dataFine;
        public bool cancel = true;

        public SelectPeriodoInOutParam(DateTime inizio, DateTime fine)
        {
            dataInizio = inizio;
            dataFine = fine;
        }
    }

    /// <summary>
    /// Finestra per la scelta di un periodo libero (dal - al) usata da SelectBox.
    /// </summary>
    public class SelectPeriodo : Form
    {
        private SelectPeriodoInOutParam param;
        private DateTimePicker dalDTPicker;
        private DateTimePicker alDTPicker;
        private Label dalLabel;
        private Label alLabel;
        private Button confermaButton;
        private Button annullaButton;

        public SelectPeriodo()
        {
            InitializeComponent();
        }

        public void setInOutParam(SelectPeriodoInOutParam p)
        {
            param = p;
            // Date drops the time part, so the pickers start on the given days and the later
            // comparison is by day only.
            dalDTPicker.Value = p.dataInizio.Date;
            alDTPicker.Value = p.dataFine.Date;
        }

        private void confermaButton_Click(object sender, EventArgs e)
        {
            // Il periodo è valido solo se la data di inizio non segue quella di fine.
            if (dalDTPicker.Value.Date > alDTPicker.Value.Date)
            {
                MessageBox.Show("La data di inizio del periodo deve precedere la data di fine.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Without a parameter the form still closes with OK, but no dates are returned.
            if (param != null)
            {
                // cancel is cleared only here, after the range check has passed.
                param.dataInizio = dalDTPicker.Value.Date;
                param.dataFine = alDTPicker.Value.Date;
                param.cancel = false;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.dalLabel = new Label();
            this.alLabel = new Label();
            this.dalDTPicker = new DateTimePicker();
            this.alDTPicker = new DateTimePicker();
            this.confermaButton = new Button();
            this.annullaButton = new Button();
            this.SuspendLayout();
            this.dalLabel.AutoSize = true;
            this.dalLabel.Location = new Point(12, 19);
            this.dalLabel.Text = "Dal:";
            this.dalDTPicker.Format = DateTimePickerFormat.Short;
            this.dalDTPicker.Location = new Point(45, 15);
            this.dalDTPicker.Name = "dalDTPicker";
            this.dalDTPicker.Size = new Size(100, 20);
            this.alLabel.AutoSize = true;
            this.alLabel.Location = new Point(160, 19);
            this.alLabel.Text = "Al:";
            this.alDTPicker.Format = DateTimePickerFormat.Short;
            this.alDTPicker.Location = new Point(185, 15);
            this.alDTPicker.Name = "alDTPicker";
            this.alDTPicker.Size = new Size(100, 20);
            this.confermaButton.Image = Properties.Resources.Conferma_small;
            this.confermaButton.Location = new Point(203, 50);
            this.confermaButton.Name = "confermaButton";
            this.confermaButton.Size = new Size(82, 30);
            this.confermaButton.Text = "Conferma";
            this.confermaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.confermaButton.Click += new EventHandler(this.confermaButton_Click);
            this.annullaButton.DialogResult = DialogResult.Cancel;
            this.annullaButton.Image = Properties.Resources.Back_small;
            this.annullaButton.Location = new Point(115, 50);
            this.annullaButton.Name = "annullaButton";
            this.annullaButton.Size = new Size(82, 30);
            this.annullaButton.Text = "Annulla";
            this.annullaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.AcceptButton = this.confermaButton;
            this.CancelButton = this.annullaButton;
            this.ClientSize = new Size(297, 92);
            this.Controls.Add(this.dalLabel);
            this.Controls.Add(this.dalDTPicker);
            this.Controls.Add(this.alLabel);
            this.Controls.Add(this.alDTPicker);
            this.Controls.Add(this.annullaButton);
            this.Controls.Add(this.confermaButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPeriodo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selezione periodo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
