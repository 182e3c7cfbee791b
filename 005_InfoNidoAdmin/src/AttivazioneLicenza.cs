/*
 * A two-step licence activation dialog. The first half of stepPanel takes a serial typed into
 * three four-character boxes, and the second half activates it either over HTTP or with an
 * activation code read out by phone. Callers configure it through setDatabase, setType, setClose
 * and setParent before showing it, and Load already needs the database. Every handler rebuilds the
 * serial as ser1-ser2-ser3 and derives the machine code from that string. Both activation paths
 * save the serial to the registry, the database and local storage in that order, and set
 * Result.regOk. Closing while unregistered in close.ALL mode ends the whole application.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using InfoNido;

namespace InfoNido_Admin
{
    public partial class AttivazioneLicenza : Form
    {
        /// <summary>
        /// Sets the first step: REG opens on serial entry, while RINNOVO loads the stored serial
        /// and opens directly on the choice of activation method.
        /// </summary>
        public enum type {REG, RINNOVO};
        /// <summary>
        /// ALL makes an unregistered exit shut down the application, and CURRENT only closes this
        /// dialog; setClose also uses it to pick the exit button captions.
        /// </summary>
        public enum close { ALL, CURRENT };

        /// <summary>
        /// Must be set through setDatabase before the form loads, because Load calls isConnect on
        /// it and the Conferma and save steps query it.
        /// </summary>
        InfoNidoDB database;
        type formType;
        close formClose;
        /// <summary>
        /// Passed on to the Opzioni dialog, and closed in FormClosing when an unregistered ALL-mode
        /// exit shuts the program down.
        /// </summary>
        Form parent;

        /// <summary>
        /// Shared result object read through Result. regOk starts false and becomes true only after
        /// a path has finished all three saves.
        /// </summary>
        AttivazioneLicenzaResult formRegOk;

        public AttivazioneLicenza()
        {
            InitializeComponent();

            ToolTip tt = new ToolTip();
            tt.IsBalloon = false;
            tt.ToolTipIcon = ToolTipIcon.None;
            tt.SetToolTip(avantiButton, "Continua con la registrazione");
            tt.SetToolTip(regInternetButton, "Registra via Internet");
            tt.SetToolTip(regTelButton, "Completa la registrazione");
            tt.SetToolTip(indietroButton, "Inserisci il seriale");
            tt.SetToolTip(esci1Button, "Chiudi");

            // The label shows the name and version text from SoftwareUtils, so it matches
            // whichever edition is running.
            serialeLabel.Text = "Seriale " + SoftwareUtils.getNameVersion() + ":";
            formRegOk = new AttivazioneLicenzaResult();
            formRegOk.regOk = false;
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// The two ifs are not an else pair on purpose. If RINNOVO finds no local serial, formType
        /// falls back to REG and the second block runs next, restoring the serial-entry step and
        /// clearing the boxes the first block used.
        /// </summary>
        public void setType(type tipo)
        {
            formType = tipo;
            

            if(formType == type.RINNOVO)
            {
                System.Data.DataTable seriale = CodLicenzeUtils.getLocalSerial();
                if (seriale == null) formType = type.REG;
                else
                {
                    // Only the first row's serial is read, and the first three parts of the split
                    // are written into the three boxes.
                    string[] se = CodLicenzeUtils.explodeSeriale(seriale.Rows[0]["seriale"].ToString());
                    ser1.Text = se[0];
                    ser2.Text = se[1];
                    ser3.Text = se[2];
                }

                serCheckPicture.Image = null;
                stepPanel.Panel2Collapsed = false;
                stepPanel.Panel1Collapsed = true;
                indietroButton.Visible = true;

                // The machine code depends on the joined serial, so it must be rebuilt whenever
                // the serial changes. Both activation paths send or check it together with the
                // serial.
                codMacchinaTel.Text = CodLicenzeUtils.genCodiceMacchina(ser1.Text + "-" + ser2.Text + "-" + ser3.Text);

                codAtt1.Text = "";
                codAtt2.Text = "";
                codAtt3.Text = "";
                attCheckPicture.Image = null;

                // Setting Checked raises RB_CheckedChanged through the designer wiring, which
                // enables only the Internet group box.
                internetRB.Checked = true;
                telefonoRB.Checked = false;
                message.Text = "Selezionare la modalità di registrazione preferita.\r\nSe si dispone di una connessione ad Internet è consigliabile scegliere\r\nla prima procedura. Altrimenti scegliere l'attivazione telefonica.";
            }

            if (formType == type.REG)
            {
                stepPanel.Panel2Collapsed = true;
                stepPanel.Panel1Collapsed = false;
                indietroButton.Visible = true;
                ser1.Text = "";
                ser2.Text = "";
                ser3.Text = "";
                serCheckPicture.Image = null;
                message.Text = "Questo modulo permette di registrare la propria licenza software.\r\nSe si dispone di una connessione ad Internet la procedura risulta\r\ncompletamente automatica.";
            }
            
        }

        /// <summary>
        /// Only the mode and the two exit captions change here; the exit decision itself happens in
        /// FormClosing and FormClosed.
        /// </summary>
        public void setClose(close tipo)
        {
            formClose = tipo;
            if(tipo == close.ALL)
            {
                esci1Button.Text = "Esci";
                esci2Button.Text = "Esci";
            }
            else
            {
                esci1Button.Text = "Chiudi";
                esci2Button.Text = "Chiudi";
            }
        }

        public void setParent(Form window)
        {
            parent = window;
        }

        public AttivazioneLicenzaResult Result
        {
            get
            {
                return formRegOk;
            }
        }

        /// <summary>
        /// The cursor shown here is hidden again in FormClosing. Codes 2 and 5 from checkVersion
        /// also skip closing the parent window on exit.
        /// </summary>
        private void AttivazioneLicenza_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Show();

            if (SoftwareUtils.checkVersion() == 2 || SoftwareUtils.checkVersion() == 5)
                this.TopMost = true;

            // With no connection, the modal Opzioni dialog opens in DB_FIXED mode. Load then ends
            // without checking the connection again.
            if (!database.isConnect())
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaDatabaseError,
                    "Registrazione del software",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                Opzioni opzioni = new Opzioni();
                opzioni.setType(Opzioni.Type.DB_FIXED);
                opzioni.setParent(parent);
                opzioni.ShowDialog();
            }

        }

        /// <summary>
        /// Exactly one group box is enabled, and the activation tick appears only in phone mode.
        /// Other code calls this with null arguments to resync after changing Checked in code,
        /// since assigning the value a button already has raises no event.
        /// </summary>
        private void RB_CheckedChanged(object sender, EventArgs e)
        {
            if (internetRB.Checked)
            {
                internetGB.Enabled = true;
                telGB.Enabled = false;
                attCheckPicture.Visible = false;
            }
            else
            {
                internetGB.Enabled = false;
                telGB.Enabled = true;
                attCheckPicture.Visible = true;
            }
        }

        /// <summary>
        /// Validates the serial and, for a non-demo serial, may offer to empty the database. It
        /// then computes the machine code and moves to the activation step with Internet selected.
        /// </summary>
        private void avantiButton_Click(object sender, EventArgs e)
        {
            if (!CodLicenzeUtils.checkSeriale(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaSerialeCheckError,
                    "Registrazione del software",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // A demo serial needs the user's explicit Yes to continue; No leaves the dialog on the
            // serial step.
            if (CodLicenzeUtils.checkSerialeDemo(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
            {
                DialogResult via = MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneDemo,
                    "Registrazione del software",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information);

                if (via == DialogResult.No) return;
            }

            bool localRegOk = false;
            bool demoOk = false;
            bool vuotoOk = false;

            // Classifies serials already in the database. A set whose first "codici" row holds a
            // demo serial sets demoOk, and any other set sets localRegOk.
            System.Data.DataSet[] seriali = CodLicenzeUtils.getDatabaseSerialList(database);

            if (seriali != null)
            {
                foreach (System.Data.DataSet ds in seriali)
                {
                    if (ds.Tables["codici"].Rows.Count >= 0 && CodLicenzeUtils.checkSerialeDemo(ds.Tables["codici"].Rows[0]["seriale"].ToString()))
                    {
                        demoOk = true;
                    }
                    else localRegOk = true;
                }
            }

            MySql.Data.MySqlClient.MySqlCommand sql = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM licenze");
            InfoNidoResult result = database.getResult(sql);
            // vuotoOk records that the licenze table has no rows.
            if (result.dataTable.Rows.Count <= 0) vuotoOk = true;

            if (!CodLicenzeUtils.checkSerialeDemo(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
            {
                // Because && binds tighter than ||, this reads as (seriali != null && !localRegOk
                // && demoOk) || vuotoOk. For example, a database holding only demo serials
                // qualifies, and so does an empty licenze table on its own.
                if (seriali != null && !localRegOk && demoOk != false || vuotoOk)
                {
                    DialogResult svuota = MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneSvuotamentoDatabase,
                                "Registrazione del software",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                    if (svuota == DialogResult.Yes)
                    {
                        // The emptying form is shown without blocking, and Refresh paints it
                        // before externInvoke is called on it.
                        SvuotamentoDatabase sd = new SvuotamentoDatabase();
                        sd.setDatabase(database);
                        sd.Show();
                        sd.Refresh();
                        sd.externInvoke();
                    }
                }
            }
            

            codMacchinaTel.Text = CodLicenzeUtils.genCodiceMacchina(ser1.Text + "-" + ser2.Text + "-" + ser3.Text);

            stepPanel.Panel2Collapsed = false;
            stepPanel.Panel1Collapsed = true;

            codAtt1.Text = "";
            codAtt2.Text = "";
            codAtt3.Text = "";
            attCheckPicture.Image = null;

            message.Text = "Selezionare la modalità di registrazione preferita.\r\nSe si dispone di una connessione ad Internet è consigliabile scegliere\r\nla prima procedura. Altrimenti scegliere l'attivazione telefonica.";

            // Re-enables internetRB, which an "Ax01" reply in regInternetButton_Click may have
            // disabled. The explicit RB_CheckedChanged call then syncs the group boxes even if
            // internetRB was already checked.
            internetRB.Enabled = true;
            internetRB.Checked = true;
            telefonoRB.Enabled = true;
            telefonoRB.Checked = false;
            RB_CheckedChanged(null, null);
        }

        /// <summary>
        /// Moves focus on to the next box when one fills up. The ser2 check runs before the ser1
        /// check: if ser1 fills while ser2 is already full, focus stops at ser2 with its text
        /// selected instead of jumping straight on to ser3 in the same key event.
        /// </summary>
        private void ser_KeyUp(object sender, KeyEventArgs e)
        {
            if(ser2.Focused && ser2.Text.Length == 4)
            {
                ser3.Focus();
                if (ser3.Text.Length == 4) ser3.SelectAll();
            }

            if (ser1.Focused && ser1.Text.Length == 4)
            {
                ser2.Focus();
                if (ser2.Text.Length == 4) ser2.SelectAll();
            }

            // The tick updates once all three boxes hold four characters, or once it is already
            // showing. Deleting a character afterwards turns it into the cross instead of leaving
            // a stale tick. setType sets the image back to null to hide it again.
            if (ser1.Text.Length == 4 && ser2.Text.Length == 4 && ser3.Text.Length == 4 ||
                serCheckPicture.Image != null)
            {
                if (CodLicenzeUtils.checkSeriale(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
                {
                    serCheckPicture.Image = InfoNido_Admin.Properties.Resources.Conferma_small;
                }
                else
                {
                    serCheckPicture.Image = InfoNido_Admin.Properties.Resources.Clear_small;
                }
            }
        }

        /// <summary>
        /// Same auto-advance and indicator logic as ser_KeyUp, except the check validates the typed
        /// code against the current serial and machine code.
        /// </summary>
        private void att_KeyUp(object sender, KeyEventArgs e)
        {
            if(codAtt2.Focused && codAtt2.Text.Length == 4)
            {
                codAtt3.Focus();
                if (codAtt3.Text.Length == 4) codAtt3.SelectAll();
            }

            if (codAtt1.Focused && codAtt1.Text.Length == 4)
            {
                codAtt2.Focus();
                if (codAtt2.Text.Length == 4) codAtt2.SelectAll();
            }

            if (codAtt1.Text.Length == 4 && codAtt2.Text.Length == 4 && codAtt3.Text.Length == 4 ||
                attCheckPicture.Image != null)
            {
                string seriale = ser1.Text + "-" + ser2.Text + "-" + ser3.Text;
                if (CodLicenzeUtils.checkCodiceAttivazione(seriale, codMacchinaTel.Text, codAtt1.Text + "-" + codAtt2.Text + "-" + codAtt3.Text))
                {
                    attCheckPicture.Image = InfoNido_Admin.Properties.Resources.Conferma_small;
                }
                else
                {
                    attCheckPicture.Image = InfoNido_Admin.Properties.Resources.Clear_small;
                }
            }
        }

        /// <summary>
        /// Only swaps the visible step and restores the intro text. The serial boxes keep their
        /// text, and Conferma recomputes the machine code.
        /// </summary>
        private void indietroButton_Click(object sender, EventArgs e)
        {
            stepPanel.Panel2Collapsed = true;
            stepPanel.Panel1Collapsed = false;
            message.Text = "Questo modulo permette di registrare la propria licenza software.\r\nSe si dispone di una connessione ad Internet la procedura risulta\r\ncompletamente automatica.";
        }

        private void regInternetButton_Click(object sender, EventArgs e)
        {
            // The waiting window is painted before attLicenzaSync, which runs synchronously on the
            // UI thread and blocks it until the reply comes back.
            InfoAsiloComponents.Attesa attesa = new InfoAsiloComponents.Attesa();
            attesa.Show();
            attesa.Refresh();
            string[] res = HTTPUtils.attLicenzaSync(ser1.Text + "-" + ser2.Text + "-" + ser3.Text, codMacchinaTel.Text);
            attesa.Close();

            // A null reply is treated as a failed request, shows the Internet error message and
            // saves nothing.
            if (res == null)
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaInternetError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }

            // errore seriale
            if (String.Compare(res[0], "Sx04") == 0)
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaInternetSerialeBloccato,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }
            if (String.Compare(res[0], "Sx02") == 0)
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaInternetSerialeInesistente,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }


            // errore attivazioni
            if (String.Compare(res[0], "Ax01") == 0)
            {
                telefonoRB.Checked = true;
                internetRB.Checked = false;
                RB_CheckedChanged(null, null);
                internetRB.Enabled = false;
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaInternetAttTelObbligatoria,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);
                return;
            }

            // nessun errore noto
            if (String.Compare(res[0], "OK") != 0)
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaInternetError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }
                
            // OK!
            if (String.Compare(res[0], "OK") == 0)
            {
                // On "OK", res[2] is the activation code. It is checked locally against the serial
                // and machine code before anything is saved.
                if (!CodLicenzeUtils.checkCodiceAttivazione(ser1.Text + "-" + ser2.Text + "-" + ser3.Text, codMacchinaTel.Text, res[2]))
                {
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaInternetError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                    return;
                }

                // The saves run in this order and stop at the first failure. Earlier saves are not
                // undone, and regOk stays false.
                if (!CodLicenzeUtils.setWinRegSerial(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
                {
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneSaveRegError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                    return;
                }

                // res[3] is the fourth argument here; the phone path passes an empty string in the
                // same place.
                if (!CodLicenzeUtils.setDatabaseProgrSerial(database, ser1.Text + "-" + ser2.Text + "-" + ser3.Text, codMacchinaTel.Text, res[2], res[3]))
                {
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneSaveDbError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                    return;
                }

                if (!CodLicenzeUtils.setLocalSerial(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
                {
                    MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneSaveLocalError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                    return;
                }

                string msg = "";
                if (CodLicenzeUtils.checkSerialeDemo(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
                    msg = InfoNido_Admin.Properties.Resources.licenzaRegistrazioneDemoOk;
                else
                    msg = InfoNido_Admin.Properties.Resources.licenzaRegistrazioneOk;

                // The message suffix depends on whether the name and version text contains a fixed
                // substring.
                if(SoftwareUtils.getNameVersion().Contains("InfoNido"))
                    msg += " InfoNido!";
                else
                    msg += " InfoMaterna!";

                MessageBox.Show(msg,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);

                // regOk is set before Close, so FormClosing and FormClosed skip the forced-exit
                // branch.
                formRegOk.regOk = true;
                Close();
            }        
        }

        /// <summary>
        /// The same check-and-save sequence as the Internet success path, but the activation code
        /// comes from the three typed boxes.
        /// </summary>
        private void regTelButton_Click(object sender, EventArgs e)
        {
            string seriale = ser1.Text + "-" + ser2.Text + "-" + ser3.Text;
            if (!CodLicenzeUtils.checkCodiceAttivazione(seriale, 
                                                   codMacchinaTel.Text, 
                                                   codAtt1.Text + "-" + codAtt2.Text + "-" + codAtt3.Text))
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneCheckError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);
                return;
            }

            if (!CodLicenzeUtils.setWinRegSerial(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneSaveRegError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }

            if (!CodLicenzeUtils.setDatabaseProgrSerial(database, ser1.Text + "-" + ser2.Text + "-" + ser3.Text, codMacchinaTel.Text, codAtt1.Text + "-" + codAtt2.Text + "-" + codAtt3.Text,""))
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneSaveDbError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }

            if (!CodLicenzeUtils.setLocalSerial(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
            {
                MessageBox.Show(InfoNido_Admin.Properties.Resources.licenzaAttivazioneSaveLocalError,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }

            string msg = "";
            if (CodLicenzeUtils.checkSerialeDemo(ser1.Text + "-" + ser2.Text + "-" + ser3.Text))
                msg = InfoNido_Admin.Properties.Resources.licenzaRegistrazioneDemoOk;
            else
                msg = InfoNido_Admin.Properties.Resources.licenzaRegistrazioneOk;

            if (SoftwareUtils.getNameVersion().Contains("InfoNido"))
                msg += " InfoNido!";
            else
                msg += " InfoMaterna!";

            MessageBox.Show(msg,
                                "Registrazione del software",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);

            formRegOk.regOk = true;

            Close();
        }

        private void esciButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Unregistered in ALL mode, the user must confirm leaving, and No cancels the close. On
        /// Yes, the parent is closed with exitRun set, unless checkVersion returns 2 or 5. The
        /// cursor is hidden on every close that is not cancelled.
        /// </summary>
        private void AttivazioneLicenza_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (formClose == close.ALL && !formRegOk.regOk)
            {
                DialogResult exit = MessageBox.Show(InfoNido_Admin.Properties.Resources.attivazioneLicenzaObbligatorioExit,
                    "Registrazione del software",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (exit == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                //exit applicativo
                if (SoftwareUtils.checkVersion() != 2 && SoftwareUtils.checkVersion() != 5) 
                {
                    Program.exitRun = true;
                    parent.Close();
                }
                
            }

            System.Windows.Forms.Cursor.Hide();
        }

        /// <summary>
        /// Runs after any close that was not cancelled. In ALL mode while still unregistered, it
        /// sets exitRun and calls Application.Exit for every checkVersion value, including 2 and 5.
        /// </summary>
        private void AttivazioneLicenza_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (formClose == close.ALL && !formRegOk.regOk)
            {
                Program.exitRun = true;
                Application.Exit();
            }
        }
    }
}
