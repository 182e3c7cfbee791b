/*
 * Manages an RFID reader that either acts as a keyboard or talks over a serial port, and turns
 * serial frames into tagRead events. Settings come from the "RFID" option group through
 * caricaParametri, which connetti runs again after closing the port. The literal "COMX" marks a
 * port that is not configured, and it makes connetti and verificaConnessione fail. When opening
 * fails but the port exists, richiestaRemota asks another local process over a loopback TCP socket
 * to release it, and the open is retried once. The DataReceived handler runs on a SerialPort
 * worker thread, builds up text in readBuffer, and clears it after each recognised or rejected
 * frame.
 */
using InfoNido;
using System;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace InfoNido
{
    public class RFIDConnection
    {
        /// <summary>
        /// Chosen by caricaParametri; only COM_Virtuale ever opens or probes the serial port.
        /// </summary>
        private tipoLettoreRFID tipoLettore;
        /// <summary>
        /// Text gathered so far for the current frame; a frame may arrive in several DataReceived
        /// chunks, so this keeps growing until a terminator or a rejection empties it.
        /// </summary>
        private String readBuffer;
        private String readBufferTemp;
        private SerialPort seriale;
        /// <summary>
        /// Raised with the tag text, or "ENTER" for a BEL byte, passed as the sender argument
        /// rather than as event data.
        /// </summary>
        public event EventHandler tagRead;

        public RFIDConnection()
        {
            tipoLettore = tipoLettoreRFID.Emul_Tastiera;
            seriale = new SerialPort();
            // Subscribed once here; connetti and disconnetti only open and close this same
            // SerialPort, so the handler stays attached across reconnections.
            seriale.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);

            // Placeholder kept when no port is configured; later checks compare against it and
            // refuse to connect.
            seriale.PortName = "COMX";

            caricaParametri();

            readBuffer = "";
            readBufferTemp = "";
        }

        public void caricaParametri()
        {
            // The mode is reset first, so every call decides it again from the current options.
            tipoLettore = tipoLettoreRFID.Emul_Tastiera;
            String opzione = OpzioniUtils.getValue("RFID", "keyboard_vcom");
            // Only the exact string "1" selects serial mode; a missing key or any other value
            // keeps keyboard emulation.
            if ((opzione != null) && (opzione.CompareTo("1") == 0))
            {
                tipoLettore = tipoLettoreRFID.COM_Virtuale;
            }
            else
            {
                // Leaving serial mode closes any port still open, without asking the other process
                // to reconnect.
                disconnetti(false);
            }

            if (tipoLettore == tipoLettoreRFID.COM_Virtuale)
            {
                //caricare impostazioni seriale e inizializzare oggetto SerialPort
                try
                {
                    //PortName
                    opzione = OpzioniUtils.getValue("RFID", "portName");
                    // An empty value or "Non specificata" counts as no port and falls back to the
                    // placeholder.
                    if ((opzione != null) && ((opzione.Length > 0) && (opzione.CompareTo("Non specificata") != 0)))
                    {
                        seriale.PortName = opzione;
                    }
                    else
                    {
                        seriale.PortName = "COMX";
                    }

                    //BaudRate
                    seriale.BaudRate = 9600;
                    opzione = OpzioniUtils.getValue("RFID", "baudRate");
                    if (opzione != null)
                    {
                        // Int32.Parse throws on non-numeric text; the empty catch then skips every
                        // later setting, and those keep whatever values the port already had.
                        seriale.BaudRate = Int32.Parse(opzione);
                    }

                    //DataBits
                    seriale.DataBits = 8;
                    opzione = OpzioniUtils.getValue("RFID", "dataBits");
                    if (opzione != null)
                    {
                        seriale.DataBits = Int32.Parse(opzione);
                    }

                    //Parity
                    seriale.Parity = Parity.None;
                    // Parity is read from the "parity" key; a value other than the names below
                    // leaves Parity at None.
                    opzione = OpzioniUtils.getValue("RFID", "parity");
                    if (opzione != null)
                    {
                        switch (opzione)
                        {
                            case "Pari":
                                seriale.Parity = Parity.Even;
                                break;
                            case "Dispari":
                                seriale.Parity = Parity.Odd;
                                break;
                            case "Nessuno":
                                seriale.Parity = Parity.None;
                                break;
                            case "Indicatore":
                                seriale.Parity = Parity.Mark;
                                break;
                            case "Spazio":
                                seriale.Parity = Parity.Space;
                                break;
                        }
                    }

                    //StopBits
                    seriale.StopBits = StopBits.One;
                    opzione = OpzioniUtils.getValue("RFID", "stopBits");
                    if (opzione != null)
                    {
                        // Unrecognised text leaves the default of one stop bit.
                        switch (opzione)
                        {
                            case "Nessuno":
                                seriale.StopBits = StopBits.None;
                                break;
                            case "1":
                                seriale.StopBits = StopBits.One;
                                break;
                            case "1.5":
                                seriale.StopBits = StopBits.OnePointFive;
                                break;
                            case "2":
                                seriale.StopBits = StopBits.Two;
                                break;
                        }
                    }

                    //Handshake
                    seriale.Handshake = Handshake.None;
                    opzione = OpzioniUtils.getValue("RFID", "handshake");
                    if (opzione != null)
                    {
                        switch (opzione)
                        {
                            case "Xon / Xoff":
                                seriale.Handshake = Handshake.XOnXOff;
                                break;
                            case "Hardware":
                                // "Hardware" maps to RTS/CTS flow control; any other text leaves
                                // the handshake at None.
                                seriale.Handshake = Handshake.RequestToSend;
                                break;
                            case "Nessuno":
                                seriale.Handshake = Handshake.None;
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public bool connetti()
        {
            // Closing first lets caricaParametri assign PortName, which SerialPort rejects while
            // the port is open.
            disconnetti(false);
            caricaParametri();
            if (tipoLettore == tipoLettoreRFID.COM_Virtuale) //INFOASILO-535
            {
                //Nota: scrivere NESSUN messaggio nel log

                //se La porta è "COMX" ritorna tutto ok ma la connessione
                //non va a buon fine e il lettore non funziona
                if (seriale.PortName.CompareTo("COMX") == 0)
                {
                    return false;
                }

                bool eccezioneApertura = false;

                try
                {
                    seriale.Open();
                    // The stream's finalizer is suppressed right after opening and re-registered
                    // in disconnetti just before Close, so the two calls stay paired for each
                    // open.
                    GC.SuppressFinalize(seriale.BaseStream); 
                }
                catch (Exception e)
                {
                    //Se la versione del software è quella lato Android
                    //non tentare di chiedere al processo remoto di ricollegare!
                    if (SoftwareUtils.checkVersion() == (int)SoftwareUtils.Versione.Android)
                    {
                        return false;
                    }
                    else
                    {
                        // Outside the Android build the failure is only noted, so the retry below
                        // can run.
                        eccezioneApertura = true;
                    }
                }

                // Example: COM3 is configured and listed by the system, but Open threw, so the
                // other process is asked to release COM3 and Open is tried once more. If COM3 is
                // not listed, no request is sent and the check below fails because the port is
                // still closed.
                if (eccezioneApertura && verificaPresenzaLettore()) //il problema non era dovuto alla assenza della porta
                {
                    richiestaRemota(richiesteSync.Disconnesione);
                    try
                    {
                        seriale.Open();
                    }
                    catch (Exception e)
                    {
                        return false;
                    }
                }

                // Even after a successful Open, the probe write must also succeed for the
                // connection to count.
                if (!verificaConnessione())
                {
                    return false;
                }

                return true;
            }
            else
            {
                // Keyboard emulation needs no port, so this path always reports success.
                return true;
            }
        }

        public void disconnetti(bool notificaSync)
        {
            // On a closed port this does nothing and sends no request, so repeated calls have no
            // further effect.
            if (seriale.IsOpen)
            {
                try
                {
                    GC.ReRegisterForFinalize(seriale.BaseStream); 
                    seriale.Close();

                    //Se la versione del software è quella lato Android
                    //non notificare il sync che deve ricollegarsi
                    if (notificaSync && (SoftwareUtils.checkVersion() != (int)SoftwareUtils.Versione.Android))
                    {
                        // This is the only place CONNETTI is sent, telling the other process it
                        // may take the port back.
                        richiestaRemota(richiesteSync.Riconnesione);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public bool verificaPresenzaLettore()
        {
            // Reads the name from the options, not from seriale.PortName, so it can differ from
            // the port in use if the options changed after caricaParametri ran.
            String opzione = OpzioniUtils.getValue("RFID", "portName");

            if ((opzione != null) && ((opzione.Length > 0) && (opzione.CompareTo("Non specificata") != 0)))
            {
                //Mi faccio restituire le porte attualmente disponibili
                String[] arrayPorte = SerialPort.GetPortNames();
                foreach (String porta in arrayPorte)
                {
                    // CompareTo is case-sensitive here, so "com3" does not match a listed "COM3".
                    if (porta.CompareTo(opzione) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool verificaConnessione() //INFOASILO-535
        {
            //se La porta è "COMX"
            if (seriale.PortName.CompareTo("COMX") == 0)
            {
                return false;
            }

            if (seriale.IsOpen)
            {
                try
                {
                    // Writing one character is the probe; the method does not wait for any reply.
                    seriale.Write("N");
                }
                catch (Exception e)
                {
                    // A failed write closes the port and, outside Android, asks the other process
                    // to reconnect.
                    disconnetti(true);
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public tipoLettoreRFID verificaTipoLettore()
        {
            return tipoLettore;
        }

        public String nomePorta()
        {
            return seriale.PortName;
        }

        private bool richiestaRemota(richiesteSync richiesta)
        {
            bool createdNew;
            // The mutex is requested with initial ownership. createdNew is true only if no other
            // process had created it, and then it is released and closed and the method returns
            // true without sending anything.
            Mutex instanceCheckMutex = new Mutex(true, "InfoAsilo Sync 0909198513041985", out createdNew);
            if (createdNew)
            {
                instanceCheckMutex.ReleaseMutex();
            }

            instanceCheckMutex.Close();

            // The mutex already existed, so the other process is contacted on a fixed loopback
            // port.
            if (!createdNew)
            {
                try
                {
                    Int32 porta = 41115;

                    IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), porta);
                    TcpClient client = new TcpClient();
                    client.ReceiveTimeout = 5000;
                    client.SendTimeout = 5000;
                    client.Connect(endPoint);

                    NetworkStream stream = client.GetStream();
                    Byte[] buffer = new Byte[50];

                    if (richiesta == richiesteSync.Disconnesione)
                    {
                        // The 50-byte array is replaced by the encoded request; for example,
                        // "DISCONNETTI:COM3" gives 16 bytes.
                        buffer = Encoding.ASCII.GetBytes("DISCONNETTI:" + seriale.PortName);
                    }

                    if (richiesta == richiesteSync.Riconnesione)
                    {
                        buffer = Encoding.ASCII.GetBytes("CONNETTI:" + seriale.PortName);
                    }
                    stream.Write(buffer, 0, buffer.Length);
                    // Shutting down the send side marks the end of the request, and the loop below
                    // reads until the peer closes its side.
                    client.Client.Shutdown(System.Net.Sockets.SocketShutdown.Send);
                    StringBuilder stringBuilder = new StringBuilder();
                    Int32 nMsgSize = 0;

                    // The request array is reused, so each read takes at most as many bytes as the
                    // request had. With the 5000 ms receive timeout, a silent peer ends in the
                    // catch and a false result.
                    while ((nMsgSize = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        stringBuilder.Append(Encoding.ASCII.GetString(buffer, 0, nMsgSize));
                    }

                    client.Client.Close();
                    stream.Close();
                }
                catch (Exception e1)
                {
                    return false;
                }
            }
            return true;
        }

        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            //190786 - passaggio KeyPressEvent a aggiornamento componenti grafici per evitare refresh errato fuori dal Thread
            try
            {
                // ReadExisting takes whatever has arrived so far; if the read fails, this event is
                // dropped and the partial buffer is kept.
                readBufferTemp = seriale.ReadExisting();
                readBuffer += readBufferTemp;
            }
            catch (Exception ex)
            {
                return;
            }


            //<CR><LF>PCR01\r    n tag
            //<CR><LF>PCR02\r    tag > 30
            //<CR><LF>PCR03\r    tag < 30
            if (readBuffer.Contains("\r") && readBuffer.Contains("PCR"))
            {
                // Status frames containing PCR and a carriage return anywhere in the buffer are
                // discarded and raise no event.
                readBuffer = "";
                return;
            }

            if (readBuffer.Contains("\u0007")) //carattere BEL
            {
                // A BEL anywhere in the buffer raises "ENTER" and discards any other text gathered
                // with it.
                tagRead("ENTER", e);
                readBuffer = "";
                return;
            }

            if (readBuffer.Contains("\r\n"))
            {
                // The first CRLF must sit at the very end: a buffer of length 16 passes only if
                // IndexOf returns 14. Otherwise the whole buffer is dropped without an event.
                if (readBuffer.IndexOf("\r\n") >= readBuffer.Length - 2)
                {
                    // The decimal pattern is tried first. A ten-digit decimal string fails it but
                    // matches the hexadecimal pattern, because digits are valid hex too.
                    Regex rgxDecimale = new Regex(@"[0-9]{14}\r\n$", RegexOptions.Compiled);
                    Regex rgxExadecimale = new Regex(@"[0-9a-fA-F]{10}\r\n$", RegexOptions.Compiled);
                    Match risultato;
                    
                    //170510 se la stringa non è composta da 14 cifre decimali
                    //pulisco il buffer
                    if ((risultato = rgxDecimale.Match(readBuffer)).Value == String.Empty)
                    {
                        //170510 facciamo lo stesso controllo con i tag esadecimali
                        if ((risultato = rgxExadecimale.Match(readBuffer)).Value == String.Empty)
                        {
                            readBuffer = "";
                            return;
                        }
                    }

                    // Drops the trailing CRLF. Both patterns are anchored at $, so only the last
                    // 14 or 10 characters are kept and any text before them is ignored.
                    String tag = risultato.Value.Substring(0, risultato.Value.Length - 2);

                    //si converte il tag da esadecimale a decimale
                    if (tag.Length == 10)
                    {
                        // Example: "00000000FF" parses as 255 and is padded to "00000000000255",
                        // so both tag kinds reach tagRead as 14 digits.
                        tag = Int64.Parse(tag, System.Globalization.NumberStyles.HexNumber).ToString("00000000000000");
                    }
                    tagRead(tag, e);

                    readBuffer = "";
                }
                else
                {
                    readBuffer = "";
                }
            }
        }
    }
}
