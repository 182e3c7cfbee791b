/*
 * Sets up the administration main window. It reads the licensed modules from the local serial and
 * the database into moduliAttivi, then enables or hides each toolbar button, menu item and
 * side-panel button according to those module flags and the current user's permissions. It also
 * clicks side-panel items whose tag asks for automatic opening. moduliAttivi is shared state:
 * attivazioneModuli writes it, and refreshLoginModuleContent and refreshNotificheCount read it, so
 * the flags should be set before those two run. refreshNotificheCount totals pending notifications
 * over its own connection and then has the notification buttons repainted on the UI thread;
 * MainForm_Load reads GUI and notification options, and impostaSediERagioniSociali fills the site
 * and company selectors from stored preferences.
 */
using System;
using System.Data;
using System.Windows.Forms;
using InfoNido;
using System.Drawing;
using InfoNido_Admin.Properties;
using InfoAsiloComponents;

namespace InfoNido_Admin
{
    /// <summary>
    /// Form principale della applicazione di Amministrazione
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// aggiorna lo stato di abilitazione degli elementi grafici relativi ai moduli
        /// </summary>
        private void refreshLoginModuleContent()
        {
            // Both login buttons start hidden and become visible only when login is enabled in the
            // database, so a later call hides them again once login is switched off.
            loginToolStripButton.Visible = false;
            loginTSButton.Visible = false;
            if (LoginUtils.getLoginEnable(database))
            {
                loginToolStripButton.Visible = true;
                loginTSButton.Visible = true;
            }
            // Text is cleared first, so when getCurrentUser returns null neither button keeps the
            // name of a previous user.
            loginToolStripButton.Text = "";
            loginTSButton.Text = "";
            if (LoginUtils.getCurrentUser(database) != null)
            {
                string currUser = LoginUtils.getCurrentUser(database);
                loginToolStripButton.Text = currUser;
                loginTSButton.Text = currUser;
            }

            // disableAllWizard becomes true as soon as either wizard permission is granted, and
            // below it gates the main wizard button.
            bool disableAllWizard = false;
            iscrizioneNuovoBambinoToolStripButton.Enabled = false;
            iscrizioneNuovoBambinoTSButton.Enabled = false;
            if (LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.WizardIscrizioneBimbo))
            {
                iscrizioneNuovoBambinoToolStripButton.Enabled = true;
                disableAllWizard = true;
                iscrizioneNuovoBambinoTSButton.Enabled = true;
            }
            verificaIscrizioneBambinoToolStripButton.Enabled = false;
            verificaIscrizioneBambinoTSButton.Enabled = false;
            if (LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.WizardVerificaIscrizioneBimbo))
            {
                verificaIscrizioneBambinoToolStripButton.Enabled = true;
                disableAllWizard = true;
                verificaIscrizioneBambinoTSButton.Enabled = true;
            }
            // The wizard button needs the anagrafiche module and at least one wizard permission.
            // For example, with the module active and only WizardVerificaIscrizioneBimbo granted
            // it is enabled; with the module off it is disabled whatever the permissions.
            wizardToolStripButton.Enabled = !moduliAttivi.anagrafiche ? false : disableAllWizard;

            // Each feature has three controls (toolbar button, menu item and side-panel TS
            // button), and all three get the same rule: the module flag set by attivazioneModuli
            // AND the current user's permission. A change to one rule has to be repeated on its
            // two sibling lines.
            bambiniToolStripButton.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Bimbi);
            bambiniToolStripMenuItem.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Bimbi);
            bambiniTSButton.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Bimbi);
            adultiToolStripButton.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Adulti);
            adultiToolStripMenuItem.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Adulti);
            adultiTSButton.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Adulti);
            pediatriToolStripButton.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pediatri);
            pediatriToolStripMenuItem.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pediatri);
            pediatriTSButton.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pediatri);
            clientiFornitoritoolStripButton.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.ClientiFornitori);
            clientiFornitoriToolStripMenuItem.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.ClientiFornitori);
            clientiFornitoriTSButton.Enabled = moduliAttivi.anagrafiche && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.ClientiFornitori);

            // Contracts, forms and services are gated by the contrattualistica module.
            contrattiToolStripButton.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Contratti);
            contrattiToolStripMenuItem.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Contratti);
            contrattiTSButton.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Contratti);
            moduliToolStripButton.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Moduli);
            moduliToolStripMenuItem.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Moduli);
            moduliTSButton.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Moduli);
            serviziToolStripButton.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Servizi);
            serviziToolStripMenuItem.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Servizi);
            serviziTSButton.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Servizi);
            // This side-panel button has no toolbar or menu twin here. It is checked against the
            // secondary permission DocFiscaliS and sits under the contracts module, not the
            // economic one.
            erogazioneServiziTSButton.Enabled = moduliAttivi.contrattualistica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdminSec.DocFiscaliS);

            // Fiscal documents, payments, top-ups and prima nota are gated by the gestEconomica
            // module.
            docFiscaliToolStripButton.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.DocFiscali);
            documentiFiscaliToolStripMenuItem.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.DocFiscali);
            docFiscaliTSButton.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.DocFiscali);
            pagamentiToolStripButton.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pagamenti);
            pagamentiToolStripMenuItem.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pagamenti);
            pagamentiTSButton.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pagamenti);
            ricaricheToolStripButton.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Ricariche);
            ricaricheToolStripMenuItem.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Ricariche);
            ricaricheTSButton.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Ricariche);
            primaNotaToolStripButton.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PrimaNota);
            primaNotaToolStripMenuItem.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PrimaNota);
            primaNotaTSButton.Enabled = moduliAttivi.gestEconomica && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PrimaNota);

            // From here, sections, kitchen, print customization, SMS, e-mail, web and
            // notifications depend only on the permission, with no module flag.
            sezioniToolStripButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Sezioni);
            sezioniToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Sezioni);
            sezioniTSButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Sezioni);

            cucinaToolStripButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Cucina);
            cucinaToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Cucina);
            cucinaTSButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Cucina);

            presenzeDipendentiToolStripButton.Enabled = moduliAttivi.presenze && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PresDip);
            presenzeDipendentiToolStripMenuItem.Enabled = moduliAttivi.presenze && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PresDip);
            presenzeDipendentiTSButton.Enabled = moduliAttivi.presenze && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PresDip);
            // Child attendance is available with either the contracts or the attendance module, so
            // either licence alone is enough.
            presenzeBambiniToolStripButton.Enabled = (moduliAttivi.contrattualistica || moduliAttivi.presenze) && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PresBimbi);
            presenzeBambiniToolStripMenuItem.Enabled = (moduliAttivi.contrattualistica || moduliAttivi.presenze) && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PresBimbi);
            presenzeBambiniTSButton.Enabled = (moduliAttivi.contrattualistica || moduliAttivi.presenze) && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PresBimbi);

            personStampeToolStripButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PersStampe);
            personalizzazioneStampeToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PersStampe);
            personStampeTSButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PersStampe);

            smsToolStripButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.SMS);
            smsToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.SMS);
            smsTSButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.SMS);

            // The e-mail permission governs four controls here, including the two menu entries
            // that send mail.
            emailToolStripButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Email);
            emailTSButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Email);
            inviaEmailASelezioneToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Email);
            inviaStampaTramiteMailToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Email);

            webToolStripButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Web);
            webToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Web);
            webTSButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Web);

            notificheToolStripButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Notifiche);
            notificheToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Notifiche);
            notificheTSButton.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Notifiche);

            // Printing the children lists needs both the print permission and the children
            // permission.
            stampaElechiBambiniToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Stampa) && LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Bimbi);
            backupDatabaseSistemaToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.BackupDB);
            // Restore and emptying of the database share the single RestoreSvuotDB permission.
            restoreDatabaseSistemaToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.RestoreSvuotDB);
            svuotamentoDatabaseSistemaToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.RestoreSvuotDB);
           
            flussiDisposizioniToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.FlussiDisp);
            tagRFIDToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.TagRFID);
            opzioniToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Opzioni);
            // User management is enabled for an admin, and for everyone whenever login is disabled
            // in the database.
            gestioneUtentiToolStripMenuItem.Enabled = LoginUtils.checkCurrAdmin()||!LoginUtils.getLoginEnable(database);
            gestioneSediToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.GestioneSedi);
            gestioneRagioniSocialiToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.GestioneRagioniSociali);
            // The accounts menu opens when any one of these five permissions is granted.
            gestioneContiToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.GestioneRagioniSociali) ||
                                                     LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PrimaNota) ||
                                                     LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Contratti) ||
                                                     LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.DocFiscali) ||
                                                     LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pagamenti);
            // Cost centres likewise need just one of these five permissions.
            gestioneCentriDiCostoToolStripMenuItem.Enabled = LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.DocFiscali) ||
                                                             LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Moduli) ||
                                                             LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Pagamenti) ||
                                                             LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.PrimaNota) ||
                                                             LoginUtils.checkPermessoCurr(database, LoginUtils.PermessiAdmin.Servizi);
            //apertura automatica moduli allo startup
            foreach (ToolStripItem tsI in toolStripLaterale.Items)
            {
                // Only items whose Tag contains a dot take part, and the Tag must read name.bool,
                // where name is another item's whole Tag. A Tag with nothing usable after the dot
                // leaves s with fewer than two elements, and reading s[1] then throws.
                if (tsI.Tag != null && tsI.Tag.ToString().Contains("."))
                {
                    // RemoveEmptyEntries drops empty pieces, so "a..false" splits the same as
                    // "a.false".
                    string[] s = tsI.Tag.ToString().Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    bool found = false;
                    foreach(ToolStripItem tsI_i in toolStripLaterale.Items)
                    {
                        // A match must be a different item whose whole Tag equals s[0] and which
                        // is currently enabled. Because the enabled states were set just above,
                        // the result follows the current permissions and modules.
                        if(tsI_i!=tsI && tsI_i.Tag!= null && s[0].CompareTo(tsI_i.Tag.ToString())==0 && tsI_i.Enabled)
                        {
                            found = true;
                        }
                    }
                    // XOR decides the click. With suffix false the item is clicked when its target
                    // is enabled; with suffix true it is clicked when the target is missing or
                    // disabled. For example, "bambini.false" with an enabled item tagged "bambini"
                    // gives true ^ false = true, so it clicks. bool.Parse ignores case and throws
                    // on any other suffix.
                    if (found ^ bool.Parse(s[1]))
                    {
                        // PerformClick raises the item's Click event on every call of this method,
                        // not only the first, so each refresh repeats the automatic opening.
                        tsI.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// imposta lo stato di abilitazione dei moduli, in funzione del codice licenza locale
        /// </summary>
        private void attivazioneModuli()
        {
            // This fallback serial is used when getLocalSerial returns null or any row count other
            // than exactly one, so several local serials are handled the same as none.
            string serialeLicenzaPC = "non recuperato";
            DataTable serialiPC = CodLicenzeUtils.getLocalSerial();
            if (serialiPC != null)
            {
                if (serialiPC.Rows.Count == 1)
                {
                    serialeLicenzaPC = serialiPC.Rows[0]["seriale"].ToString();
                }
            }
            // The ?? "" turns a missing database entry into an empty string, which skips the block
            // below; moduliAttivi then keeps whatever values it already held.
            string moduli = CodLicenzeUtils.getDatabaseSerialInfo(database, serialeLicenzaPC, "codici", "moduli") ?? "";
            if (moduli != null && moduli.Length > 0)
            {
                // Each flag is a substring test on the whole string, and all four are overwritten,
                // true or false, whenever the string is non-empty. For example, "anag,pres" turns
                // on anagrafiche and presenze and turns the other two off.
                moduliAttivi.anagrafiche = moduli.Contains("anag");
                moduliAttivi.contrattualistica = moduli.Contains("cont");
                moduliAttivi.gestEconomica = moduli.Contains("econ");
                moduliAttivi.presenze = moduli.Contains("pres");
            }
        }

        /// <summary>
        /// forza i pulsanti di login a non essere visibili
        /// </summary>
        private void hideLoginContent()
        {
            // Unlike refreshLoginModuleContent, this ignores the login setting, and a later
            // refresh can make the buttons visible again.
            loginToolStripButton.Visible = false;
            loginTSButton.Visible = false;
        }

        /// <summary>
        /// aggiorna il numero delle notifiche visualizzato sulle toolbar
        /// </summary>
        public void refreshNotificheCount()
        {
            // The delegate is built here but runs only after counting. It invalidates the three
            // buttons so they repaint with the new notificheTot, and the null checks skip any
            // button not yet created.
            MethodInvoker mInvoke = delegate
            {
                if (notificheToolStripButton != null)
                {
                    notificheToolStripButton.Invalidate();
                }
                if (notificheTSButton != null)
                {
                    notificheTSButton.Invalidate();
                }
                if (altroTSButton != null)
                {
                    altroTSButton.Invalidate();
                }
            };
            // The total is reset before connecting. If Connect fails it stays 0 and no button is
            // invalidated.
            notificheTot = 0;
            if (database != null)
            {
                // Queries go through a new InfoNidoDB opened with the main connection's
                // parameters, not through database itself.
                InfoNidoDB localDB = new InfoNidoDB();
                InfoNidoDB.ConnectionParams cp = database.connectionParams;
                if (localDB.Connect(cp.host, cp.username, cp.password, cp.schema))
                {
                    if (moduliAttivi.presenze)
                    {
                        // A kind is counted only when its module is licensed and its flag from
                        // MainForm_Load is on. Each kind adds the row count of its list.
                        notificheTot += presBambini_Abilitata ? NotificheUtils.presenzeBambiniList(localDB).Rows.Count : 0;
                        notificheTot += presDipendenti_Abilitata ? NotificheUtils.presenzeDipendentiList(localDB).Rows.Count : 0;
                    }
                    if (moduliAttivi.gestEconomica)
                    {
                        notificheTot += pagamenti_Abilitata ? NotificheUtils.pagamentiList(localDB).Rows.Count : 0;
                        notificheTot += docFiscali_Abilitata ? NotificheUtils.docFiscaliList(localDB).Rows.Count : 0;
                        notificheTot += ricariche_Abilitata ? NotificheUtils.ricaricheList(localDB).Rows.Count : 0;
                    }
                    if (moduliAttivi.contrattualistica)
                    {
                        notificheTot += contratti_Abilitata ? NotificheUtils.contrattiList(localDB).Rows.Count : 0;
                    }
                    // The total is capped at 999 so it never exceeds three digits, which is the
                    // widest badge disegnaBollino draws.
                    if (notificheTot > 999)
                    {
                        notificheTot = 999;
                    }
                    // Invoke runs the invalidation on the form's UI thread and waits for it, so
                    // this method can be called from another thread.
                    this.Invoke(mInvoke);
                }
                // The separate connection is closed on every refresh, also when Connect refused it
                // after opening it.
                localDB.Disconnect();
            }
        }

        /// <summary>
        /// disegna la notifica sulla toolbar specificata
        /// </summary>
        /// <param name="graphics">graphics sulla quale disegnare</param>
        /// <param name="num">numero di notifiche</param>
        /// <param name="TSButton">toolstripbutton sulla quale disegnare le notifiche</param>
        private void disegnaBollino(Graphics graphics, int num, ToolStripButton TSButton)
        {
            // The badge size depends on how many characters num has. One character gives a 16x16
            // circle starting 20 px from the right edge; for example, with Width 60 and num 7 the
            // ellipse is at x 40, y 1 and the text at x 43, y 2.
            if (num.ToString().Length == 1)
            {
                graphics.FillEllipse(
                    new SolidBrush(Color.Red),
                    TSButton.Width - 20,
                    1,
                    16, 16
                );
                graphics.DrawEllipse(
                    new Pen(Color.White), TSButton.Width - 20,
                    1,
                    16, 16
                );
                graphics.DrawString(
                    num.ToString(),
                    new Font("Tahoma", 9, FontStyle.Bold),
                    new SolidBrush(Color.White),
                    TSButton.Width - 20 + 3,
                    2
                );
            }
            else if (num.ToString().Length == 2)
            {
                // Two characters give a 20x16 ellipse starting 24 px from the right, with a
                // slightly smaller font. A negative one-digit value such as -5 also has length 2
                // and lands here.
                graphics.FillEllipse(
                    new SolidBrush(Color.Red),
                    TSButton.Width - 24,
                    1,
                    20, 16
                );
                graphics.DrawEllipse(
                    new Pen(Color.White),
                    TSButton.Width - 24,
                    1,
                    20, 16
                );
                graphics.DrawString(
                    num.ToString(),
                    new Font("Tahoma", (float)8.25, FontStyle.Bold),
                    new SolidBrush(Color.White),
                    TSButton.Width - 24 + 2,
                    2
                );
            }
            else
            {
                // Three or more characters give a 26x17 ellipse starting 30 px from the right.
                // Because refreshNotificheCount caps its total at 999, three is the most that
                // value produces.
                graphics.FillEllipse(
                    new SolidBrush(Color.Red),
                    TSButton.Width - 30,
                    1,
                    26, 17
                );
                graphics.DrawEllipse(
                    new Pen(Color.White),
                    TSButton.Width - 30,
                    1,
                    26, 17
                );
                graphics.DrawString(
                    num.ToString(),
                    new Font("Tahoma", 8, FontStyle.Bold),
                    new SolidBrush(Color.White),
                    TSButton.Width - 30 + 1,
                    3
                );
            }
        }

        /// <summary>
        /// ottiene la posizione sulla quale posizionare le nuove maschere
        /// </summary>
        /// <returns>posizione</returns>
        public Point GetNewChildLocation()
        {
            // Children cascade by 25 px each, using the child count minus one. Zero or one child
            // both give (0,0), and three give (50,50).
            int numForm = MdiChildren.Length;
            if (numForm > 0)
            {
                numForm--;
            }
            return new System.Drawing.Point(numForm * 25, numForm * 25);
        }
        /// <summary>
        /// imposta le liste delle sedi e delle ragioni sociali recuperandoli dalle preferenze nel database
        /// </summary>
        private void impostaSediERagioniSociali()
        {
            // When Program.exitRun is true the method returns at once and leaves the selectors and
            // labels as they are.
            if (Program.exitRun)
            {
                return;
            }
            // Attesa is shown and refreshed so it paints before the blocking preference and list
            // reads; it is closed at the end of the method.
            Attesa a = new Attesa();
            a.Show();
            a.Refresh();
            // SediEnable defaults to false when the preference is absent.
            SediUtils.sediEnable = PreferenzeUtils.getValoreBool("SediEnable", false, "ND", database);
            string sedeSalvataID = PreferenzeUtils.getValoreText("Sede_listaID", database);
            string sedeSalvataNome = PreferenzeUtils.getValoreText("Sede_listaNomi", database);
            string sedeSalvataNomeBreve = PreferenzeUtils.getValoreText("Sede_listaNomiBrevi", database);
            objSedeItem lastSelectedSede = null;
            // The saved selection is rebuilt only when all three lists exist.
            // StringSplitOptions.None keeps empty entries, so the i-th ID, name and short name
            // stay at the same index in the three arrays.
            if (sedeSalvataID != null && sedeSalvataNome != null && sedeSalvataNomeBreve != null)
            {
                string[] sediSalvateID = sedeSalvataID.Split(new string[] { "," }, StringSplitOptions.None);
                string[] sediSalvateNomi = sedeSalvataNome.Split(new string[] { "," }, StringSplitOptions.None);
                string[] sediSalvateNomiBreve = sedeSalvataNomeBreve.Split(new string[] { "," }, StringSplitOptions.None);
                lastSelectedSede = new objSedeItem(sediSalvateID, sediSalvateNomi, sediSalvateNomiBreve);
            }
            // The site lists are rebuilt from the database first, and only then does the selection
            // box reload its items.
            SediUtils.setListeSedi(database);
            sediSelectionBox.aggiornaLista();
            if (SediUtils.sediEnable)
            {
                // With one item or none the label reads "Nessuna"; otherwise it shows the item at
                // index 1. The label is visible with at most 2 items and the box with more than 2:
                // with 2 items the label shows item 1 and the box is hidden, and with 4 items the
                // box is shown instead.
                if (this.sediSelectionBox.Items.Count <= 1)
                {
                    sedeLabel.Text = "Nessuna";
                }
                else
                {
                    sedeLabel.Text = ((objSedeItem)this.sediSelectionBox.Items[1]).ToString();
                }
                sedeTitoloLabel.Visible = true;
                sedeLabel.Visible = !(this.sediSelectionBox.Items.Count > 2);
                this.sediSelectionBox.Visible = (this.sediSelectionBox.Items.Count > 2);
                // The saved selection is restored only when sites are enabled.
                if (lastSelectedSede != null)
                {
                    sediSelectionBox.selectItem(lastSelectedSede);
                }
            }
            else
            {
                sedeTitoloLabel.Visible = false;
                sedeLabel.Visible = false;
                this.sediSelectionBox.Visible = false;
            }
            // The site now shown is the current one, which a declined site change goes back to.
            sedeAttuale = sediSelectionBox.getSelectedItem();
            // rsEnable is set before impostaRagioniSociali, which reads it for all three
            // visibility settings.
            RagSocialiUtils.rsEnable = PreferenzeUtils.getValoreBool("RagSocialiEnable", false, "ND", database);
            impostaRagioniSociali();
            a.Close();
        }

        /// <summary>
        /// imposta le liste delle ragioni sociali recuperandoli dalle preferenze nel database
        /// </summary>
        private void impostaRagioniSociali()
        {
            // This follows the same pattern as sites, but the label text is set even when
            // companies are disabled; only visibility depends on rsEnable.
            InfoNido.RagSocialiUtils.setListeRagSociali(database);
            ragSocialiSelectionBox.aggiornaLista();
            if (this.ragSocialiSelectionBox.Items.Count <= 1)
            {
                ragSocialeLabel.Text = "Nessuna";
            }
            else
            {
                ragSocialeLabel.Text = ((InfoNido.objRagSocialeItem)this.ragSocialiSelectionBox.Items[1]).ToString();
            }
            ragSocialeTitoloLabel.Visible = InfoNido.RagSocialiUtils.rsEnable;
            ragSocialeLabel.Visible = InfoNido.RagSocialiUtils.rsEnable && !(this.ragSocialiSelectionBox.Items.Count > 2);
            this.ragSocialiSelectionBox.Visible = InfoNido.RagSocialiUtils.rsEnable && this.ragSocialiSelectionBox.Items.Count > 2;
        }

        /// <summary>
        /// evento chiamato per l'apertura della applicazione
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The background image goes on the MDI client area and is chosen by which product
            // version checkVersion reports.
            foreach (System.Windows.Forms.Control cntrl in this.Controls)
            {
                if (cntrl is MdiClient)
                {
                    if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN)//ND
                    {
                        cntrl.BackgroundImage = Resources.MainFormBackground_InfoNidoAdmin;
                    }
                    else//IM
                    {
                        cntrl.BackgroundImage = Resources.MainFormBackground_InfoMaternaAdmin;
                    }
                }
            }
            //barra superiore
            string barraSup = InfoNido.OpzioniUtils.getValue("gui", "barraSuperiore");
            // The option must be exactly "1"; a missing option or any other value leaves the item
            // unchecked.
            barraSuperioreToolStripMenuItem.Checked = barraSup != null && barraSup.CompareTo("1") == 0;
            //menu laterale
            string menuLat = InfoNido.OpzioniUtils.getValue("gui", "menuLaterale");
            // The side menu is also left unchecked when the form is narrower than 1250 px,
            // whatever the option says.
            menuLateraleToolStripMenuItem.Checked = menuLat != null && menuLat.CompareTo("1") == 0 && !(this.Width < 1250);
            string menuLatWidth = InfoNido.OpzioniUtils.getValue("gui", "menuLateraleWidth");
            int larghezza = 200;
            // TryParse overwrites larghezza (with 0 on failure), but the panel width changes only
            // on a valid number. A missing or invalid option keeps the panel's current width, so
            // the initial 200 never reaches the panel.
            if (int.TryParse(menuLatWidth, out larghezza))
            {
                menuLateralePanel.Width = larghezza;
            }
            //ora si inizializza il tutto
            this.barraSupMenuLatToolStripMenuItem_Click(null, null);
            //notifiche
            string s = InfoNido.OpzioniUtils.getValue("notifiche", "presBambini_Abilitate");
            // Notification kinds are opt-out: a missing option or any value other than "0" enables
            // them. These static flags decide which lists refreshNotificheCount counts.
            MainForm.presBambini_Abilitata = s == null || s.CompareTo("0") != 0;
            s = InfoNido.OpzioniUtils.getValue("notifiche", "presDipendenti_Abilitate");
            MainForm.presDipendenti_Abilitata = s == null || s.CompareTo("0") != 0;
            s = InfoNido.OpzioniUtils.getValue("notifiche", "ricariche_Abilitate");
            MainForm.ricariche_Abilitata = s == null || s.CompareTo("0") != 0;
            s = InfoNido.OpzioniUtils.getValue("notifiche", "contratti_Abilitate");
            MainForm.contratti_Abilitata = s == null || s.CompareTo("0") != 0;
            s = InfoNido.OpzioniUtils.getValue("notifiche", "pagamenti_Abilitate");
            MainForm.pagamenti_Abilitata = s == null || s.CompareTo("0") != 0;
            s = InfoNido.OpzioniUtils.getValue("notifiche", "docFiscali_Abilitate");
            MainForm.docFiscali_Abilitata = s == null || s.CompareTo("0") != 0;
        }
    }
}
