/*
 * Runs as a hidden background form that starts periodic jobs from a one-minute timer and lends the
 * RFID reader port to other local programs on request. programInit reads the options, creates the
 * live countdowns, opens the loopback listener and only then enables the timer, so the first tick
 * finds every field set. On each tick, every countdown in mainTimerTick is decremented; one that
 * reaches zero is reset from the matching value in periodi, and its job starts on its own
 * background thread. The listener thread and the timer share lettoreRFID and lettoreCeduto under a
 * lock on the form.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using InfoNido;

namespace InfoAsilo_Sync
{
    /// <summary>
    /// Finestra principale (nascosta) del Sync: carica le opzioni, avvia i lavori periodici sui
    /// contatori di MainTimerTick e risponde sulla porta 41115 alle richieste di RFIDConnection.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Connection settings for the main and buffer databases, filled by caricaOpzioni;
        /// sediTampone is built from three semicolon-separated option lists.
        /// </summary>
        public struct DatabaseConfig
        {
            public string host;
            public string user;
            public string pass;
            public string schema;
            public bool sistemaTamponeAbilitato;
            public string hostTampone;
            public string userTampone;
            public string passTampone;
            public string schemaTampone;
            public objSedeItem sediTampone;
        }

        /// <summary>
        /// Recharge-block and residual-credit flags are true only when the option text is exactly
        /// "1"; missing or unparsable margins become 0.
        /// </summary>
        public struct TimbratureConfig
        {
            public bool bloccoRicariche;
            public decimal bloccoRicaricheMargin;
            public bool creditoResiduo;
            public decimal creditoResiduoMargin;
        }

        public const int PORTA_RFID = 41115;
        /// <summary>
        /// Timer interval in milliseconds, so every counter in MainTimerTick counts minutes.
        /// </summary>
        private const int INTERVALLO_TICK = 60000; // un tick = 1 minuto

        private DatabaseConfig databaseConfig;
        private TimbratureConfig timbratureConfig;
        private DownloadAggControl downloadAggControl;
        private MainTimerTick mainTimerTick;
        /// <summary>
        /// Never decremented, so it only supplies the reset value for each countdown in
        /// mainTimerTick.
        /// </summary>
        private readonly MainTimerTick periodi = new MainTimerTick();
        private TcpListener rfidListener;
        private RFIDConnection lettoreRFID;
        /// <summary>
        /// Set by a DISCONNETTI request; while true, collegaLettore leaves the port alone until a
        /// CONNETTI request clears it.
        /// </summary>
        private bool lettoreCeduto = false;

        public MainForm()
        {
            InitializeComponent();
            this.Text = SoftwareUtils.getNameVersion();
        }

        public void programInit()
        {
            caricaOpzioni();
            downloadAggControl = new DownloadAggControl();
            mainTimerTick = new MainTimerTick();
            avviaAscoltoRFID();
            mainTimer.Interval = INTERVALLO_TICK;
            mainTimer.Enabled = true;
        }

        // Il Sync lavora in background: la finestra si nasconde appena mostrata (una finestra mai
        // mostrata non fa partire il timer sotto Mono)
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Hide();
        }

        #region Opzioni

        /// <summary>
        /// Reset to 0 by caricaOpzioni and incremented by every read, so the logged number is the
        /// option's position in the read order: database/user logs 2,
        /// impostazioni/creditoResiduoMargin logs 16.
        /// </summary>
        private int codiceErrore = 0;

        private string leggiOpzione(string tabella, string chiave)
        {
            codiceErrore++;
            string valore = OpzioniUtils.getValue(tabella, chiave);
            if (valore == null)
            {
                LogUtils.WriteLocal(string.Format(Properties.Resources.opzioniLoadValueError, tabella + "/" + chiave, codiceErrore));
                // A missing option becomes an empty string, so flags read false, lists come out
                // empty and decimals parse to 0.
                return "";
            }
            return valore;
        }

        private decimal leggiDecimale(string tabella, string chiave)
        {
            decimal valore;
            // The comma is turned into a dot and parsed with the invariant culture, so "1,5" and
            // "1.5" both give 1.5; a failed parse leaves 0.
            decimal.TryParse(leggiOpzione(tabella, chiave).Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out valore);
            return valore;
        }

        private static string[] dividiLista(string lista)
        {
            // Empty entries are dropped: "3;;7;" gives { "3", "7" }, and an empty option gives an
            // empty array.
            return lista.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void caricaOpzioni()
        {
            codiceErrore = 0;
            databaseConfig.host = leggiOpzione("database", "host");
            databaseConfig.user = leggiOpzione("database", "user");
            databaseConfig.pass = leggiOpzione("database", "pass");
            databaseConfig.schema = leggiOpzione("database", "schema");
            databaseConfig.sistemaTamponeAbilitato = leggiOpzione("database", "sistemaTamponeAbilitato").CompareTo("1") == 0;
            databaseConfig.hostTampone = leggiOpzione("database", "hostTampone");
            databaseConfig.userTampone = leggiOpzione("database", "userTampone");
            databaseConfig.passTampone = leggiOpzione("database", "passTampone");
            databaseConfig.schemaTampone = leggiOpzione("database", "schemaTampone");
            databaseConfig.sediTampone = new objSedeItem(dividiLista(leggiOpzione("database", "sediIDTampone")),
                dividiLista(leggiOpzione("database", "sediNomiTampone")), dividiLista(leggiOpzione("database", "sediNomiBreviTampone")));

            timbratureConfig.bloccoRicariche = leggiOpzione("impostazioni", "bloccoRicariche").CompareTo("1") == 0;
            timbratureConfig.bloccoRicaricheMargin = leggiDecimale("impostazioni", "bloccoRicaricheMargin");
            timbratureConfig.creditoResiduo = leggiOpzione("impostazioni", "creditoResiduo").CompareTo("1") == 0;
            timbratureConfig.creditoResiduoMargin = leggiDecimale("impostazioni", "creditoResiduoMargin");
        }

        #endregion

        #region Scheduler

        private void mainTimer_Tick(object sender, EventArgs e)
        {
            // Pre-decrement and then reset: with a period of 5 and a start of 5, the job runs on
            // ticks 5, 10, 15 and so on.
            if (--mainTimerTick.convalidaLicenze <= 0)
            {
                mainTimerTick.convalidaLicenze = periodi.convalidaLicenze;
                avviaLavoro(new ConvalidaLicenze().Start);
            }
            if (--mainTimerTick.schedeBimbiSync <= 0)
            {
                mainTimerTick.schedeBimbiSync = periodi.schedeBimbiSync;
                avviaLavoro(new SchedeBimbiSync().Start);
            }
            if (--mainTimerTick.richiestaAggiornamenti <= 0)
            {
                mainTimerTick.richiestaAggiornamenti = periodi.richiestaAggiornamenti;
                avviaLavoro(new RichiestaAggiornamenti().Start);
            }
            if (--mainTimerTick.downloadAggiornamenti <= 0)
            {
                mainTimerTick.downloadAggiornamenti = periodi.downloadAggiornamenti;
                DownloadAggiornamenti download = new DownloadAggiornamenti();
                download.setDownloadAggControl(downloadAggControl);
                avviaLavoro(download.Start);
            }
            // Unlike the other jobs, this one runs on the timer's own thread and takes the form's
            // lock.
            if (--mainTimerTick.collegaLettoreRFID <= 0)
            {
                mainTimerTick.collegaLettoreRFID = periodi.collegaLettoreRFID;
                collegaLettore();
            }
            // While the buffer system is disabled, its two countdowns are not decremented, so they
            // keep their value until it is enabled again.
            if (databaseConfig.sistemaTamponeAbilitato)
            {
                if (--mainTimerTick.tamponeSync <= 0)
                {
                    mainTimerTick.tamponeSync = periodi.tamponeSync;
                    // Each run gets a new instance, and its settings are set before Start because
                    // the thread reads them after this method returns.
                    SistemaTampone tampone = new SistemaTampone();
                    tampone.SetDatabaseConfig(databaseConfig);
                    tampone.SetTimbratureConfig(timbratureConfig);
                    avviaLavoro(tampone.Start);
                }
                if (--mainTimerTick.orarioTamponeSync <= 0)
                {
                    mainTimerTick.orarioTamponeSync = periodi.orarioTamponeSync;
                    OrarioSistemaTampone orario = new OrarioSistemaTampone();
                    orario.SetDatabaseConfig(databaseConfig);
                    avviaLavoro(orario.Start);
                }
            }
        }

        /// <summary>
        /// Background threads do not keep the process alive at exit; nothing waits for a run or
        /// checks whether the previous run of the same job is still going.
        /// </summary>
        private static void avviaLavoro(ThreadStart lavoro)
        {
            Thread t = new Thread(lavoro);
            t.IsBackground = true;
            t.Start();
        }

        #endregion

        #region Lettore RFID

        // Tiene aperta la porta del lettore (modalita' COM) quando nessun altro programma l'ha chiesta
        private void collegaLettore()
        {
            // Shared with gestisciRichiestaRFID, which runs on the listener thread, so a give-up
            // request cannot interleave with a reconnect.
            lock (this)
            {
                if (lettoreCeduto)
                    return;
                if (lettoreRFID == null)
                {
                    lettoreRFID = new RFIDConnection();
                    lettoreRFID.tagRead += delegate { }; // il Sync tiene la porta senza usare i tag letti
                }
                // Only a virtual COM reader is opened here, and only when it is not already
                // connected; other reader types are left untouched.
                if (lettoreRFID.verificaTipoLettore() == tipoLettoreRFID.COM_Virtuale && !lettoreRFID.verificaConnessione())
                    lettoreRFID.connetti();
            }
        }

        private void avviaAscoltoRFID()
        {
            try
            {
                // Bound to loopback only, so just programs on this machine can reach it; if the
                // port is taken, the error is logged, the listener stays null and no requests are
                // served.
                rfidListener = new TcpListener(IPAddress.Parse("127.0.0.1"), PORTA_RFID);
                rfidListener.Start();
                avviaLavoro(ascoltoRFID);
            }
            catch (Exception ex)
            {
                rfidListener = null;
                LogUtils.WriteLocal("RFID: impossibile aprire la porta " + PORTA_RFID + ". " + ex.Message);
            }
        }

        private void ascoltoRFID()
        {
            // chiudi nulls the field and stops the listener, which makes AcceptTcpClient throw and
            // ends this loop.
            while (rfidListener != null)
            {
                TcpClient client;
                try
                {
                    client = rfidListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    // The request is read until the client closes its sending side, so Read
                    // returns 0; waiting more than 5 seconds throws, and the error is logged with
                    // no reply sent. Clients are served one at a time.
                    client.ReceiveTimeout = 5000;
                    NetworkStream stream = client.GetStream();
                    StringBuilder richiesta = new StringBuilder();
                    byte[] buffer = new byte[50];
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                        richiesta.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    // The reply is the ASCII text "OK" or "ERRORE".
                    byte[] risposta = Encoding.ASCII.GetBytes(gestisciRichiestaRFID(richiesta.ToString()));
                    stream.Write(risposta, 0, risposta.Length);
                    stream.Close();
                }
                catch (Exception ex)
                {
                    LogUtils.WriteLocal("RFID: errore nella richiesta remota. " + ex.Message);
                }
                client.Close();
            }
        }

        // DISCONNETTI:<porta> cede la porta a chi la chiede, CONNETTI:<porta> la riprende
        public string gestisciRichiestaRFID(string richiesta)
        {
            lock (this)
            {
                // The prefixes are 12 and 9 characters long, so "DISCONNETTI:COM3" logs "COM3" as
                // the port.
                if (richiesta.StartsWith("DISCONNETTI:"))
                {
                    lettoreCeduto = true;
                    if (lettoreRFID != null)
                        lettoreRFID.disconnetti(false);
                    LogUtils.WriteLocal("RFID: porta " + richiesta.Substring(12) + " ceduta.");
                    return "OK";
                }
                if (richiesta.StartsWith("CONNETTI:"))
                {
                    lettoreCeduto = false;
                    LogUtils.WriteLocal("RFID: porta " + richiesta.Substring(9) + " ripresa.");
                    // The port is reopened at once rather than at the next collegaLettore tick;
                    // taking the lock again on the same thread is allowed.
                    collegaLettore();
                    return "OK";
                }
                return "ERRORE";
            }
        }

        #endregion

        // Chiamato da Dispose: ferma timer, porta 41115 e lettore
        private void chiudi()
        {
            // Disabling the timer first stops new jobs from starting; threads already running are
            // not stopped.
            mainTimer.Enabled = false;
            if (rfidListener != null)
            {
                // The field is cleared before Stop so the accept loop sees null when
                // AcceptTcpClient throws.
                TcpListener l = rfidListener;
                rfidListener = null;
                l.Stop();
            }
            if (lettoreRFID != null)
                lettoreRFID.disconnetti(false);
        }
    }
}
