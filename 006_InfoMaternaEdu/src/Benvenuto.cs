/*
 * Welcome dialog whose texts are built from SoftwareUtils.getNameVersion(). Whether that name
 * contains one marker string chooses which website link and thanks line are shown. Continue closes
 * the dialog, and clicking the link passes the stored link data to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace InfoMaterna_Edu
{
    public partial class Benvenuto : Form
    {
        public Benvenuto()
        {
            InitializeComponent();
            this.Text = "Benvenuto in " + InfoNido.SoftwareUtils.getNameVersion() + "!";
            titleLabel.Text = "Benvenuto in " + InfoNido.SoftwareUtils.getNameVersion() + "!";
            introLabel.Text = "Questa è la prima volta che utilizzi il programma, ed "
                             + InfoNido.SoftwareUtils.getNameVersion()
                             + " ti guiderà ora alla configurazione del database di sistema e alla registrazione della tua licenza software.\r\n"
                             + "Le procedure di configurazione sono semplici e veloci, segui le istruzioni a video!";

            // Clears the designer's default link, so the single link added below covers the whole
            // label text and carries the address as LinkData.
            linkLabel.Links.Clear();
            if (InfoNido.SoftwareUtils.getNameVersion().Contains("InfoNido"))
            {
                linkLabel.Text = "http://www.nursery-app.example";
                linkLabel.Links.Add(0, linkLabel.Text.Length, "http://www.nursery-app.example");
            }
            else
            {
                linkLabel.Text = "http://www.preschool-app.example";
                linkLabel.Links.Add(0, linkLabel.Text.Length, "http://www.preschool-app.example");
            }

            // Repeats the same name test to pick the thanks line that matches the chosen website.
            if (InfoNido.SoftwareUtils.getNameVersion().Contains("InfoNido"))
                thanksLabel.Text = "Buon lavoro e grazie per aver scelto InfoNido!";
            else
                thanksLabel.Text = "Buon lavoro e grazie per aver scelto InfoMaterna!";
        }

        private void continuaButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData holds the address string set in the constructor, so this opens whichever
            // site was chosen there.
            ProcessStartInfo direzione = new ProcessStartInfo(e.Link.LinkData.ToString());
            Process.Start(direzione);
        }

    }
}
