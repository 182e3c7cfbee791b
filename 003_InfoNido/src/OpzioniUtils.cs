/*
 * Keeps per-variant settings in an encrypted XML options file and lets the rest of the program
 * read, change or rebuild single values in it. getValue and setValue choose the file from
 * SoftwareUtils.checkVersion(), decrypt it through CryptoUtils into a DataSet whose tables each
 * hold one row of string cells, change that DataSet in memory and re-encrypt all of it back to
 * disk. getOptionFile instead chooses the file from a serial code and a caller-given directory,
 * and it only reads. When a table or column is absent, regenerateTable and getDefaultValue supply
 * the detected variant's defaults from the private structs, so even a read can rewrite the file.
 * Every call builds the key and IV from _CRYPTO_KEY and uses them with CBC and zero padding, so a
 * file written by one method stays readable by the others.
 */
using System;
using System.Collections.Generic;

using System.Reflection;
using System.IO;
using System.Data;
using System.Xml;
using System.Security.Cryptography;


namespace InfoNido
{
    /// <summary>
    /// Holds no static fields. Each getValue or setValue call decrypts and parses the file afresh
    /// and then writes the whole DataSet back, so the file on disk is the only state the methods
    /// share and a change is visible to later calls only through it.
    /// </summary>
    public static class OpzioniUtils
    {
        /// <summary>
        /// All six file-name constants hold the same string. The variant chosen by getValue,
        /// setValue or getOptionFile therefore changes only which defaults and tables are used, not
        /// which file is opened in the folder. Giving one constant a different value would move
        /// that variant's settings into a file of its own.
        /// </summary>
        private const string FILE_INFONIDO_ADMIN = "opt.dll";
        private const string FILE_INFONIDO_EDU = "opt.dll";
        private const string FILE_INFONIDO_VIEW = "opt.dll";
        private const string FILE_INFOMATERNA_ADMIN = "opt.dll";
        private const string FILE_INFOMATERNA_EDU = "opt.dll";
        /// <summary>
        /// This constant is reachable through getValue and setValue only, because getOptionFile's
        /// serial switch has no code that selects it.
        /// </summary>
        private const string FILE_INFOASILO_SYNC = "opt.dll";

        /* Chiave di criptatura del file delle opzioni */
        private struct _CRYPTO_KEY
        {
            /// <summary>
            /// This 16-byte key is used by every encrypt and decrypt call in the class. If any byte
            /// changes, files written earlier no longer read back as XML. getValue and setValue
            /// then handle them like a missing file and overwrite them with defaults the next time
            /// they write.
            /// </summary>
            public readonly Byte[] cript_key;       /* La chiave di criptatura */
            /// <summary>
            /// This 16-byte initialisation vector is paired with cript_key. getOptionFile, getValue
            /// and setValue all pass both together with CipherMode.CBC and PaddingMode.Zeros, and a
            /// file only round-trips if all four match on the writing and the reading side.
            /// </summary>
            public readonly Byte[] cript_iv;        /* Sequenza di inizializzazione */

            /// <summary>
            /// The bool argument is never read. It exists because structs cannot declare a
            /// parameterless constructor before C# 10, and new _CRYPTO_KEY() or
            /// default(_CRYPTO_KEY) would leave both arrays null, which the CryptoUtils calls would
            /// then receive.
            /// </summary>
            public _CRYPTO_KEY(bool empty)
            {
                // Fresh arrays are allocated on every construction, so writing into one instance's
                // array does not change the bytes used by the next call.
                cript_key = new Byte[16] { 0xC9, 0xAC, 0xC6, 0x2E,
                                           0x44, 0xDE, 0x2A, 0x5C,
                                           0x33, 0xC2, 0xAC, 0xDA,
                                           0x37, 0xB4, 0xFE, 0xF3 };
                cript_iv = new Byte[16] { 0x0E, 0x9A, 0x94, 0x53,
                                          0x5C, 0x41, 0x40, 0xE7,
                                          0xDC, 0x68, 0x45, 0xA1,
                                          0xEB, 0xD3, 0x86, 0x68 };
            }
        }

        /* Valori predefiniti delle opzioni (INFONIDO ADMIN) */
        private struct _INFONIDO_ADMIN
        {
            /// <summary>
            /// Every default in this struct is a string because each one becomes a cell of a
            /// DataTable column added without a type, and getValue hands cells back through
            /// ToString. Numbers and flags therefore round-trip as text, and callers parse them
            /// themselves.
            /// </summary>
            public readonly string DATABASE_HOST;
            public readonly string DATABASE_USER;
            public readonly string DATABASE_PASS;
            public readonly string DATABASE_SCHEMA;
            /// <summary>
            /// DATABASE_SELECT and DATABASE_SELECTLIST exist only in the two _ADMIN structs. The
            /// _EDU, _VIEW and _SYNC "database" tables have no such columns, so getDefaultValue
            /// returns null for "select" under those variants.
            /// </summary>
            public readonly string DATABASE_SELECT;
            public readonly string DATABASE_SELECTLIST;
            
            /// <summary>
            /// Stored under table "webcam", column "id", with "-1" as default. Only the two admin
            /// variants define that table, so regenerateTable returns null for "webcam" under any
            /// other variant.
            /// </summary>
            public readonly string WEBCAM_ID;
            
            /// <summary>
            /// These seven RFID fields appear with identical defaults in _INFONIDO_ADMIN,
            /// _INFOMATERNA_ADMIN, _INFONIDO_VIEW and _INFOASILO_SYNC. Each maps to one column of
            /// table "RFID", from keyboard_vcom to handshake, in this order.
            /// </summary>
            public readonly string RFID_KEYBOARD_VCOM;
            public readonly string RFID_PORTNAME;
            public readonly string RFID_BAUDRATE;
            public readonly string RFID_DATABITS;
            public readonly string RFID_PARITY;
            public readonly string RFID_STOPBITS;
            public readonly string RFID_HANDSHAKE;

            /// <summary>
            /// In the admin variants the "integrazione" table has columns generale and primaNota.
            /// The _EDU variants use a table of the same name holding only cucina, so the columns
            /// behind a table name depend on the detected variant.
            /// </summary>
            public readonly string INTEGRAZIONE_GENERALE;
            public readonly string INTEGRAZIONE_PRIMANOTA;

            public readonly string PAGAMENTI_F_PERIODO;
            public readonly string PAGAMENTI_F_DATAINIZIO;
            public readonly string PAGAMENTI_F_DATAFINE;

            /// <summary>
            /// These twelve values match the twelve columns regenerateTable creates for
            /// "documentiFiscali", in the same order. Adding a field here also needs a matching
            /// column, a matching array slot and a getDefaultValue case before getValue can reach
            /// it.
            /// </summary>
            public readonly string DOCUMENTIFISCALI_LASTTIPOINS;
            public readonly string DOCUMENTIFISCALI_LASTTIPODOCINS;
            public readonly string DOCUMENTIFISCALI_LASTNUOVODOC;
            public readonly string DOCUMENTIFISCALI_LASTDATAINIZIO;
            public readonly string DOCUMENTIFISCALI_LASTDATAFINE;
            public readonly string DOCUMENTIFISCALI_LASTARRETRATI;
            public readonly string DOCUMENTIFISCALI_LASTNUOVODOCAUTO;
            public readonly string DOCUMENTIFISCALI_LASTDATAINIZIOAUTO;
            public readonly string DOCUMENTIFISCALI_LASTDATAFINEAUTO;
            public readonly string DOCUMENTIFISCALI_LASTARRETRATIAUTO;
            public readonly string DOCUMENTIFISCALI_LASTDATAAUTO;
            public readonly string DOCUMENTIFISCALI_LASTRICTIPOINS;

            public readonly string PRIMANOTA_DETTAGLIOIVA;
            public readonly string PRIMANOTA_DFDATAPAGAMENTO;

            public readonly string PRESDIP_ARR;
            public readonly string PRESDIP_OREADULTI;
            public readonly string PRESDIP_TOLLOREADULTI;

            public readonly string SMS_PASSWORD;

            public readonly string EMAIL_NOME;
            public readonly string EMAIL_MAIL;
            public readonly string EMAIL_SMTPADDR;
            public readonly string EMAIL_SMTPUSER;
            public readonly string EMAIL_SMTPPASS;
            public readonly string EMAIL_SMTPSSL;
            public readonly string EMAIL_SMTPPORT;

            /// <summary>
            /// The day counts and the threshold default to "0" as strings, while
            /// NOTIFICHE_DATAINIZIO holds a date as plain text. Any code parsing it must use a
            /// format that matches that text.
            /// </summary>
            public readonly string NOTIFICHE_DATAINIZIO;
            public readonly string NOTIFICHE_PAGANTGIORNI;
            public readonly string NOTIFICHE_PAGPOSTGIORNI;
            public readonly string NOTIFICHE_RICARICHESOGLIA;
            public readonly string NOTIFICHE_PRESBAMBINI_ABILITATE;
            public readonly string NOTIFICHE_PRESDIPENDENTI_ABILITATE;
            public readonly string NOTIFICHE_RICARICHE_ABILITATE;
            public readonly string NOTIFICHE_CONTRATTI_ABILITATE;
            public readonly string NOTIFICHE_PAGAMENTI_ABILITATE;
            public readonly string NOTIFICHE_DOCFISCALI_ABILITATE; 

            /// <summary>
            /// GUI defaults are top bar "0", side menu "1" and width "200". The width stays text,
            /// so a caller turning it into a size parses "200" itself.
            /// </summary>
            public readonly string GUI_BARRASUPERIORE;
            public readonly string GUI_MENULATERALE;
            public readonly string GUI_MENULATERALEWIDTH;
            
            /// <summary>
            /// As with _CRYPTO_KEY, the bool is never read. Building the struct with new
            /// _INFONIDO_ADMIN() instead would leave every field null, and getDefaultValue would
            /// then return null for every admin key.
            /// </summary>
            public _INFONIDO_ADMIN(bool empty)
            {
                // Admin flags use "0" and "1", unlike the "True"/"False" strings of the _EDU
                // structs, so code reading a flag must know which variant's format the file holds.
                DATABASE_HOST = "localhost";
                DATABASE_USER = "";
                DATABASE_PASS = "";
                DATABASE_SCHEMA = "infoasilo";
                DATABASE_SELECT = "0";
                DATABASE_SELECTLIST = "";

                WEBCAM_ID = "-1";

                RFID_KEYBOARD_VCOM = "0";
                // "Non specificata" and "Nessuno" are Italian words, not port names or
                // System.IO.Ports.Parity or Handshake member names. Enum.Parse on the parity or
                // handshake default would throw, so code using these values must map the text
                // itself.
                RFID_PORTNAME = "Non specificata";
                // The serial defaults are 9600 baud, 8 data bits and 1 stop bit, each stored as
                // text that int.Parse can read.
                RFID_BAUDRATE = "9600";
                RFID_DATABITS = "8";
                RFID_PARITY = "Nessuno";
                RFID_STOPBITS = "1";
                RFID_HANDSHAKE = "Nessuno";

                INTEGRAZIONE_GENERALE = "0";
                INTEGRAZIONE_PRIMANOTA = "0";

                // PAGAMENTI_F_PERIODO defaults to "2" with both date bounds empty, so code parsing
                // f_dataInizio or f_dataFine as dates has to accept an empty string.
                PAGAMENTI_F_PERIODO = "2";
                PAGAMENTI_F_DATAINIZIO = "";
                PAGAMENTI_F_DATAFINE = "";

                // The DOCUMENTIFISCALI_LAST* defaults are "0" for the non-date values and "" for
                // the date values, so date parsing must accept empty text here as well.
                DOCUMENTIFISCALI_LASTTIPOINS = "0";
                DOCUMENTIFISCALI_LASTTIPODOCINS = "0";
                DOCUMENTIFISCALI_LASTNUOVODOC = "0";
                DOCUMENTIFISCALI_LASTDATAINIZIO = "";
                DOCUMENTIFISCALI_LASTDATAFINE = "";
                DOCUMENTIFISCALI_LASTARRETRATI = "0";
                DOCUMENTIFISCALI_LASTNUOVODOCAUTO = "0";
                DOCUMENTIFISCALI_LASTDATAINIZIOAUTO = "";
                DOCUMENTIFISCALI_LASTDATAFINEAUTO = "";
                DOCUMENTIFISCALI_LASTARRETRATIAUTO = "0";
                DOCUMENTIFISCALI_LASTDATAAUTO = "";
                DOCUMENTIFISCALI_LASTRICTIPOINS = "0";

                PRIMANOTA_DETTAGLIOIVA = "0";
                PRIMANOTA_DFDATAPAGAMENTO = "0";

                // PRESDIP defaults are "30", "0" and "15", numbers kept as strings like every
                // other default.
                PRESDIP_ARR = "30";
                PRESDIP_OREADULTI = "0";
                PRESDIP_TOLLOREADULTI = "15";

                SMS_PASSWORD = "";

                EMAIL_MAIL = "";
                EMAIL_NOME = "";
                EMAIL_SMTPADDR = "";
                EMAIL_SMTPUSER = "";
                EMAIL_SMTPPASS = "";
                // The SMTP defaults are SSL flag "0" with port "25", and both stay text until a
                // caller parses them.
                EMAIL_SMTPSSL = "0";
                EMAIL_SMTPPORT = "25";

                NOTIFICHE_DATAINIZIO = "01/01/2000";
                NOTIFICHE_PAGANTGIORNI = "0";
                NOTIFICHE_PAGPOSTGIORNI = "0";
                NOTIFICHE_RICARICHESOGLIA = "0";
                // Every NOTIFICHE_*_ABILITATE default is "1", so all six notification groups start
                // enabled in a freshly built "notifiche" table.
                NOTIFICHE_PRESBAMBINI_ABILITATE = "1";
                NOTIFICHE_PRESDIPENDENTI_ABILITATE = "1";
                NOTIFICHE_RICARICHE_ABILITATE = "1";
                NOTIFICHE_CONTRATTI_ABILITATE = "1";
                NOTIFICHE_PAGAMENTI_ABILITATE = "1";
                NOTIFICHE_DOCFISCALI_ABILITATE = "1";

                GUI_BARRASUPERIORE = "0";
                GUI_MENULATERALE = "1";
                GUI_MENULATERALEWIDTH = "200";
            }
        }

        /// <summary>
        /// This struct has the same fields and, value for value, the same defaults as
        /// _INFONIDO_ADMIN. regenerateTable and getDefaultValue read it when checkVersion reports
        /// VER_INFOMATERNA_ADMIN, so changing a default here leaves the other admin variant
        /// unchanged.
        /// </summary>
        private struct _INFOMATERNA_ADMIN
        {
            public readonly string DATABASE_HOST;
            public readonly string DATABASE_USER;
            public readonly string DATABASE_PASS;
            public readonly string DATABASE_SCHEMA;
            public readonly string DATABASE_SELECT;
            public readonly string DATABASE_SELECTLIST;

            public readonly string WEBCAM_ID;

            public readonly string RFID_KEYBOARD_VCOM;
            public readonly string RFID_PORTNAME;
            public readonly string RFID_BAUDRATE;
            public readonly string RFID_DATABITS;
            public readonly string RFID_PARITY;
            public readonly string RFID_STOPBITS;
            public readonly string RFID_HANDSHAKE;

            public readonly string INTEGRAZIONE_GENERALE;
            public readonly string INTEGRAZIONE_PRIMANOTA;

            public readonly string PAGAMENTI_F_PERIODO;
            public readonly string PAGAMENTI_F_DATAINIZIO;
            public readonly string PAGAMENTI_F_DATAFINE;

            public readonly string DOCUMENTIFISCALI_LASTTIPOINS;
            public readonly string DOCUMENTIFISCALI_LASTTIPODOCINS;
            public readonly string DOCUMENTIFISCALI_LASTNUOVODOC;
            public readonly string DOCUMENTIFISCALI_LASTDATAINIZIO;
            public readonly string DOCUMENTIFISCALI_LASTDATAFINE;
            public readonly string DOCUMENTIFISCALI_LASTARRETRATI;
            public readonly string DOCUMENTIFISCALI_LASTNUOVODOCAUTO;
            public readonly string DOCUMENTIFISCALI_LASTDATAINIZIOAUTO;
            public readonly string DOCUMENTIFISCALI_LASTDATAFINEAUTO;
            public readonly string DOCUMENTIFISCALI_LASTARRETRATIAUTO;
            public readonly string DOCUMENTIFISCALI_LASTDATAAUTO;
            public readonly string DOCUMENTIFISCALI_LASTRICTIPOINS;

            public readonly string PRIMANOTA_DETTAGLIOIVA;
            public readonly string PRIMANOTA_DFDATAPAGAMENTO;

            public readonly string PRESDIP_ARR;
            public readonly string PRESDIP_OREADULTI;
            public readonly string PRESDIP_TOLLOREADULTI;

            public readonly string SMS_PASSWORD;

            public readonly string EMAIL_NOME;
            public readonly string EMAIL_MAIL;
            public readonly string EMAIL_SMTPADDR;
            public readonly string EMAIL_SMTPUSER;
            public readonly string EMAIL_SMTPPASS;
            public readonly string EMAIL_SMTPSSL;
            public readonly string EMAIL_SMTPPORT;

            public readonly string NOTIFICHE_DATAINIZIO;
            public readonly string NOTIFICHE_PAGANTGIORNI;
            public readonly string NOTIFICHE_PAGPOSTGIORNI;
            public readonly string NOTIFICHE_RICARICHESOGLIA;
            public readonly string NOTIFICHE_PRESBAMBINI_ABILITATE;
            public readonly string NOTIFICHE_PRESDIPENDENTI_ABILITATE;
            public readonly string NOTIFICHE_RICARICHE_ABILITATE;
            public readonly string NOTIFICHE_CONTRATTI_ABILITATE;
            public readonly string NOTIFICHE_PAGAMENTI_ABILITATE;
            public readonly string NOTIFICHE_DOCFISCALI_ABILITATE;

            public readonly string GUI_BARRASUPERIORE;
            public readonly string GUI_MENULATERALE;
            public readonly string GUI_MENULATERALEWIDTH;

            /// <summary>
            /// The same ignored-bool rule applies as in the other default structs: only this
            /// constructor fills the fields, and a default-constructed instance holds nulls.
            /// </summary>
            public _INFOMATERNA_ADMIN(bool empty)
            {
                DATABASE_HOST = "localhost";
                DATABASE_USER = "";
                DATABASE_PASS = "";
                DATABASE_SCHEMA = "infoasilo";
                DATABASE_SELECT = "0";
                DATABASE_SELECTLIST = "";

                WEBCAM_ID = "-1";

                RFID_KEYBOARD_VCOM = "0";
                RFID_PORTNAME = "Non specificata";
                RFID_BAUDRATE = "9600";
                RFID_DATABITS = "8";
                RFID_PARITY = "Nessuno";
                RFID_STOPBITS = "1";
                RFID_HANDSHAKE = "Nessuno";

                INTEGRAZIONE_GENERALE = "0";
                INTEGRAZIONE_PRIMANOTA = "0";

                PAGAMENTI_F_PERIODO = "2";
                PAGAMENTI_F_DATAINIZIO = "";
                PAGAMENTI_F_DATAFINE = "";

                DOCUMENTIFISCALI_LASTTIPOINS = "0";
                DOCUMENTIFISCALI_LASTTIPODOCINS = "0";
                DOCUMENTIFISCALI_LASTNUOVODOC = "0";
                DOCUMENTIFISCALI_LASTDATAINIZIO = "";
                DOCUMENTIFISCALI_LASTDATAFINE = "";
                DOCUMENTIFISCALI_LASTARRETRATI = "0";
                DOCUMENTIFISCALI_LASTNUOVODOCAUTO = "0";
                DOCUMENTIFISCALI_LASTDATAINIZIOAUTO = "";
                DOCUMENTIFISCALI_LASTDATAFINEAUTO = "";
                DOCUMENTIFISCALI_LASTARRETRATIAUTO = "0";
                DOCUMENTIFISCALI_LASTDATAAUTO = "";
                DOCUMENTIFISCALI_LASTRICTIPOINS = "0";

                PRIMANOTA_DETTAGLIOIVA = "0";
                PRIMANOTA_DFDATAPAGAMENTO = "0";

                PRESDIP_ARR = "30";
                PRESDIP_OREADULTI = "0";
                PRESDIP_TOLLOREADULTI = "15";

                SMS_PASSWORD = "";

                EMAIL_MAIL = "";
                EMAIL_NOME = "";
                EMAIL_SMTPADDR = "";
                EMAIL_SMTPUSER = "";
                EMAIL_SMTPPASS = "";
                EMAIL_SMTPSSL = "0";
                EMAIL_SMTPPORT = "25";

                NOTIFICHE_DATAINIZIO = "01/01/2000";
                NOTIFICHE_PAGANTGIORNI = "0";
                NOTIFICHE_PAGPOSTGIORNI = "0";
                NOTIFICHE_RICARICHESOGLIA = "0";
                NOTIFICHE_PRESBAMBINI_ABILITATE = "1";
                NOTIFICHE_PRESDIPENDENTI_ABILITATE = "1";
                NOTIFICHE_RICARICHE_ABILITATE = "1";
                NOTIFICHE_CONTRATTI_ABILITATE = "1";
                NOTIFICHE_PAGAMENTI_ABILITATE = "1";
                NOTIFICHE_DOCFISCALI_ABILITATE = "1";

                GUI_BARRASUPERIORE = "0";
                GUI_MENULATERALE = "1";
                GUI_MENULATERALEWIDTH = "200";
            }
        }

        /* Valori predefiniti delle opzioni (INFONIDO EASY EDITION) */
        private struct _INFONIDO_EDU
        {
            /// <summary>
            /// An _EDU "database" table has only these four columns. For these variants
            /// regenerateTable therefore builds a four-column table, and getDefaultValue has no
            /// "select" or "selectList" case.
            /// </summary>
            public readonly string DATABASE_HOST;
            public readonly string DATABASE_USER;
            public readonly string DATABASE_PASS;
            public readonly string DATABASE_SCHEMA;

            /// <summary>
            /// The _EDU flags are "True"/"False", the strings bool.ToString() produces and
            /// bool.Parse() accepts regardless of letter case.
            /// </summary>
            public readonly string SCHEDASEZIONE_ENABLE;
            public readonly string AUTOCOMPLETE_ENABLE;
            public readonly string INTEGRAZIONE_CUCINA;
            public readonly string AVVISI_POPUPREGISTRAZIONI;
            public readonly string PERSONALIZZAZIONI_FOTOBIMBI;
            public readonly string PERSONALIZZAZIONI_VIEWONLYPRES;
            public readonly string PERSONALIZZAZIONI_PRESREALTIME;
            
            public readonly string SCHEDE_COMUNICAZIONI;
            public readonly string SCHEDE_ATTIVITA;
            public readonly string SCHEDE_SPUNTMATTINO;
            public readonly string SCHEDE_PRANZO;
            public readonly string SCHEDE_SPUNTPOMERIGGIO;
            public readonly string SCHEDE_CENA;
            public readonly string SCHEDE_RIPOSI;
            public readonly string SCHEDE_SCARICHE;

            /// <summary>
            /// The bool is ignored here as in the other default structs, and a parameterless
            /// instance would leave every field null.
            /// </summary>
            public _INFONIDO_EDU(bool empty)
            {
                DATABASE_HOST = "localhost";
                DATABASE_USER = "";
                DATABASE_PASS = "";
                DATABASE_SCHEMA = "infoasilo";

                SCHEDASEZIONE_ENABLE = "False";
                AUTOCOMPLETE_ENABLE = "True";
                INTEGRAZIONE_CUCINA = "False";
                AVVISI_POPUPREGISTRAZIONI = "False";
                PERSONALIZZAZIONI_FOTOBIMBI = "True";
                PERSONALIZZAZIONI_VIEWONLYPRES = "False";
                PERSONALIZZAZIONI_PRESREALTIME = "False";

                SCHEDE_COMUNICAZIONI = "True";
                SCHEDE_ATTIVITA = "True";
                SCHEDE_SPUNTMATTINO = "True";
                SCHEDE_PRANZO = "True";
                SCHEDE_SPUNTPOMERIGGIO = "True";
                // Of the eight SCHEDE defaults for this variant, only SCHEDE_CENA starts as
                // "False".
                SCHEDE_CENA = "False";
                SCHEDE_RIPOSI = "True";
                SCHEDE_SCARICHE = "True";
            }
        }

        /* Valori predefiniti delle opzioni (INFOMATERNA EASY EDITION) */
        private struct _INFOMATERNA_EDU
        {
            /// <summary>
            /// This struct differs from _INFONIDO_EDU in three defaults: SCHEDASEZIONE_ENABLE is
            /// "True", PERSONALIZZAZIONI_FOTOBIMBI is "False" and SCHEDE_SCARICHE is "False".
            /// Everything else matches.
            /// </summary>
            public readonly string DATABASE_HOST;
            public readonly string DATABASE_USER;
            public readonly string DATABASE_PASS;
            public readonly string DATABASE_SCHEMA;

            public readonly string SCHEDASEZIONE_ENABLE;
            public readonly string AUTOCOMPLETE_ENABLE;
            public readonly string INTEGRAZIONE_CUCINA;
            public readonly string AVVISI_POPUPREGISTRAZIONI;
            public readonly string PERSONALIZZAZIONI_FOTOBIMBI;
            /// <summary>
            /// This field name differs by one letter from _INFONIDO_EDU's
            /// PERSONALIZZAZIONI_VIEWONLYPRES. regenerateTable and getDefaultValue both map it to
            /// the same column "viewOnlyPres", so the key stored in the file is identical.
            /// </summary>
            public readonly string PERSONALIZZAZIONE_VIEWONLYPRES;
            public readonly string PERSONALIZZAZIONI_PRESREALTIME;

            public readonly string SCHEDE_COMUNICAZIONI;
            public readonly string SCHEDE_ATTIVITA;
            /// <summary>
            /// The field names say SPUNTMATTINO and SPUNTPOMERIGGIO, but the columns they fill are
            /// spunMattino and spunPomeriggio. Callers pass the column spelling to getValue and
            /// setValue.
            /// </summary>
            public readonly string SCHEDE_SPUNTMATTINO;
            public readonly string SCHEDE_PRANZO;
            public readonly string SCHEDE_SPUNTPOMERIGGIO;
            public readonly string SCHEDE_CENA;
            public readonly string SCHEDE_RIPOSI;
            public readonly string SCHEDE_SCARICHE;

            /// <summary>
            /// Only this constructor sets the defaults, and the bool it takes is ignored.
            /// </summary>
            public _INFOMATERNA_EDU(bool empty)
            {
                DATABASE_HOST = "localhost";
                DATABASE_USER = "";
                DATABASE_PASS = "";
                DATABASE_SCHEMA = "infoasilo";

                SCHEDASEZIONE_ENABLE = "True";
                AUTOCOMPLETE_ENABLE = "True";
                INTEGRAZIONE_CUCINA = "False";
                AVVISI_POPUPREGISTRAZIONI = "False";
                PERSONALIZZAZIONI_FOTOBIMBI = "False";
                PERSONALIZZAZIONE_VIEWONLYPRES = "False";
                PERSONALIZZAZIONI_PRESREALTIME = "False";

                SCHEDE_COMUNICAZIONI = "True";
                SCHEDE_ATTIVITA = "True";
                SCHEDE_SPUNTMATTINO = "True";
                SCHEDE_PRANZO = "True";
                SCHEDE_SPUNTPOMERIGGIO = "True";
                SCHEDE_CENA = "False";
                SCHEDE_RIPOSI = "True";
                SCHEDE_SCARICHE = "False";
            }
        }

        /* Valori predefiniti delle opzioni (INFONIDO VIEW) */
        private struct _INFONIDO_VIEW
        {
            /// <summary>
            /// The View "database" table carries a second connection, the *_TAMPONE set, switched
            /// by DATABASE_SISTEMATAMPONE_ABILITATO ("0" by default). That gives nine database
            /// columns in all.
            /// </summary>
            public readonly string DATABASE_HOST;
            public readonly string DATABASE_USER;
            public readonly string DATABASE_PASS;
            public readonly string DATABASE_SCHEMA;
            public readonly string DATABASE_SISTEMATAMPONE_ABILITATO;
            public readonly string DATABASE_HOST_TAMPONE;
            public readonly string DATABASE_USER_TAMPONE;
            public readonly string DATABASE_PASS_TAMPONE;
            public readonly string DATABASE_SCHEMA_TAMPONE;

            /// <summary>
            /// keyControlPanel and suggerimenti form table "infoView", which only the View variant
            /// defines. Under any other variant, regenerateTable returns null for that name.
            /// </summary>
            public readonly string INFOVIEW_KEYCONTROLPANEL;
	        public readonly string INFOVIEW_SUGGERIMENTI;

            public readonly string RFID_KEYBOARD_VCOM;
            public readonly string RFID_PORTNAME;
            public readonly string RFID_BAUDRATE;
            public readonly string RFID_DATABITS;
            public readonly string RFID_PARITY;
            public readonly string RFID_STOPBITS;
            public readonly string RFID_HANDSHAKE;

            /// <summary>
            /// IMPOSTAZIONI_VISUALIZZAZIONE starts as "Normal" and the four VIS* geometry values as
            /// "0". Any reader of these values must therefore handle a zero width or height as the
            /// default state.
            /// </summary>
            public readonly string IMPOSTAZIONI_VISUALIZZAZIONE;
            public readonly string IMPOSTAZIONI_VISX;
            public readonly string IMPOSTAZIONI_VISY;
            public readonly string IMPOSTAZIONI_VISW;
            public readonly string IMPOSTAZIONI_VISH;
            public readonly string IMPOSTAZIONI_STAMPASCHEDABIMBO;
            public readonly string IMPOSTAZIONI_SPEECH;
            public readonly string IMPOSTAZIONI_AVVISOANTRIT;
            public readonly string IMPOSTAZIONI_BLOCCORICARICHE;
            /// <summary>
            /// The two _MARGIN defaults, "0" and "999", sit beside their flags BLOCCORICARICHE and
            /// CREDITORESIDUO, which both default to "1".
            /// </summary>
            public readonly string IMPOSTAZIONI_BLOCCORICARICHE_MARGIN;
            public readonly string IMPOSTAZIONI_CREDITORESIDUO;
            public readonly string IMPOSTAZIONI_CREDITORESIDUO_MARGIN;
            public readonly string IMPOSTAZIONI_RFIDDIPREGVELOCE;
            public readonly string IMPOSTAZIONI_RFIDGENREGVELOCE;
            public readonly string IMPOSTAZIONI_MOUSE;

            /// <summary>
            /// The fields are filled only through this constructor, and the bool argument plays no
            /// part.
            /// </summary>
            public _INFONIDO_VIEW(bool empty)
            {
                DATABASE_HOST = "localhost";
                DATABASE_USER = "";
                DATABASE_PASS = "";
                DATABASE_SCHEMA = "infoasilo";
                DATABASE_SISTEMATAMPONE_ABILITATO = "0";
                DATABASE_HOST_TAMPONE = "localhost";
                DATABASE_USER_TAMPONE = "";
                DATABASE_PASS_TAMPONE = "";
                DATABASE_SCHEMA_TAMPONE = "infoasilo";

                INFOVIEW_KEYCONTROLPANEL = "1234";
                INFOVIEW_SUGGERIMENTI = "1";

                RFID_KEYBOARD_VCOM = "0";
                RFID_PORTNAME = "Non specificata";
                RFID_BAUDRATE = "9600";
                RFID_DATABITS = "8";
                RFID_PARITY = "Nessuno";
                RFID_STOPBITS = "1";
                RFID_HANDSHAKE = "Nessuno";

                IMPOSTAZIONI_VISUALIZZAZIONE = "Normal";
                IMPOSTAZIONI_VISX = "0";
                IMPOSTAZIONI_VISY = "0";
                IMPOSTAZIONI_VISW = "0";
                IMPOSTAZIONI_VISH = "0";
                IMPOSTAZIONI_STAMPASCHEDABIMBO = "0";
                IMPOSTAZIONI_SPEECH = "0";
                IMPOSTAZIONI_AVVISOANTRIT = "1";
                IMPOSTAZIONI_BLOCCORICARICHE = "1";
                IMPOSTAZIONI_BLOCCORICARICHE_MARGIN = "0";
                IMPOSTAZIONI_CREDITORESIDUO = "1";
                IMPOSTAZIONI_CREDITORESIDUO_MARGIN = "999";
                IMPOSTAZIONI_RFIDDIPREGVELOCE = "1";
                IMPOSTAZIONI_RFIDGENREGVELOCE = "0";
                IMPOSTAZIONI_MOUSE = "1";
            }
        }

        /* Valori predefiniti delle opzioni (INFOASILO SYNC) */
        private struct _INFOASILO_SYNC
        {
            /// <summary>
            /// The Sync "database" table repeats the View's nine columns and adds three sedi
            /// columns, twelve in total. All three new columns default to empty strings.
            /// </summary>
            public readonly string DATABASE_HOST;
            public readonly string DATABASE_USER;
            public readonly string DATABASE_PASS;
            public readonly string DATABASE_SCHEMA;
            public readonly string DATABASE_SISTEMATAMPONE_ABILITATO;
            public readonly string DATABASE_HOST_TAMPONE;
            public readonly string DATABASE_USER_TAMPONE;
            public readonly string DATABASE_PASS_TAMPONE;
            public readonly string DATABASE_SCHEMA_TAMPONE;
            public readonly string DATABASE_SEDIID_TAMPONE;
            public readonly string DATABASE_SEDINOMI_TAMPONE;
            public readonly string DATABASE_SEDINOMIBREVI_TAMPONE;
            
            public readonly string RFID_KEYBOARD_VCOM;
            public readonly string RFID_PORTNAME;
            public readonly string RFID_BAUDRATE;
            public readonly string RFID_DATABITS;
            public readonly string RFID_PARITY;
            public readonly string RFID_STOPBITS;
            public readonly string RFID_HANDSHAKE;

            /// <summary>
            /// These five IMPOSTAZIONI values and their defaults match the same five in
            /// _INFONIDO_VIEW. The Sync "impostazioni" table has only these five columns, none of
            /// the View's display or RFID-speed settings.
            /// </summary>
            public readonly string IMPOSTAZIONI_AVVISOANTRIT;
            public readonly string IMPOSTAZIONI_BLOCCORICARICHE;
            public readonly string IMPOSTAZIONI_BLOCCORICARICHE_MARGIN;
            public readonly string IMPOSTAZIONI_CREDITORESIDUO;
            public readonly string IMPOSTAZIONI_CREDITORESIDUO_MARGIN;
            
            /// <summary>
            /// Like the other default structs, only this constructor fills the fields, and the bool
            /// is ignored.
            /// </summary>
            public _INFOASILO_SYNC(bool empty)
            {
                DATABASE_HOST = "localhost";
                DATABASE_USER = "";
                DATABASE_PASS = "";
                DATABASE_SCHEMA = "infoasilo";
                DATABASE_SISTEMATAMPONE_ABILITATO = "0";
                DATABASE_HOST_TAMPONE = "localhost";
                DATABASE_USER_TAMPONE = "";
                DATABASE_PASS_TAMPONE = "";
                DATABASE_SCHEMA_TAMPONE = "infoasilo";
                DATABASE_SEDIID_TAMPONE = "";
                DATABASE_SEDINOMI_TAMPONE = "";
                DATABASE_SEDINOMIBREVI_TAMPONE = "";
                
                RFID_KEYBOARD_VCOM = "0";
                RFID_PORTNAME = "Non specificata";
                RFID_BAUDRATE = "9600";
                RFID_DATABITS = "8";
                RFID_PARITY = "Nessuno";
                RFID_STOPBITS = "1";
                RFID_HANDSHAKE = "Nessuno";

                IMPOSTAZIONI_AVVISOANTRIT = "1";
                IMPOSTAZIONI_BLOCCORICARICHE = "1";
                IMPOSTAZIONI_BLOCCORICARICHE_MARGIN = "0";
                IMPOSTAZIONI_CREDITORESIDUO = "1";
                IMPOSTAZIONI_CREDITORESIDUO_MARGIN = "999";
            }
        }

        /* Funzione per ottenere il file XML di opzioni nella forma di DataSet */
        public static DataSet getOptionFile(string directory, string seriale)
        {
            // getOptionFile reads the options file of the product coded in the serial from the
            // given directory and returns it as a DataSet, or null on any failure. Unlike getValue
            // and setValue, it never writes and never fills in defaults, so a table missing from
            // the file is also missing from the result.
            _CRYPTO_KEY cryptoKey = new _CRYPTO_KEY(true);

            // Fourteen characters are required although Substring(7, 2) needs only nine, so a
            // serial of nine to thirteen characters is rejected here before any lookup. A null
            // serial throws NullReferenceException rather than returning null.
            if (seriale.Length < 14)
            {
                // Il seriale non è valido
                return null;
            }

            /* Seleziona il file delle opzioni in base al seriale */
            string filename = "";
            // The product code is the two characters at positions 7 and 8. For a serial such as
            // "ABCDEFGNA12345", Substring(7, 2) is "NA" and selects FILE_INFONIDO_ADMIN. Matching
            // is case-sensitive, so "na" selects nothing.
            switch (seriale.Substring(7, 2))
            {
                case "NA":
                    filename = FILE_INFONIDO_ADMIN;
                    break;
                case "NE":
                    filename = FILE_INFONIDO_EDU;
                    break;
                case "NV":
                    filename = FILE_INFONIDO_VIEW;
                    break;
                case "MA":
                    filename = FILE_INFOMATERNA_ADMIN;
                    break;
                case "ME":
                    filename = FILE_INFOMATERNA_EDU;
                    break;
            }
            // Any code other than NA, NE, NV, MA or ME leaves filename empty and returns null. No
            // serial code selects the Sync file.
            if (filename.Length == 0)
            {
                // Il file delle opzioni non è definito per questo prodotto
                return null;
            }
            // The directory and the name are joined with a literal backslash, the Windows
            // separator, rather than through Path.Combine.
            filename = directory + "\\" + filename;

            // Se il file non esiste ritorna null
            if (!File.Exists(filename))
            {
                // A missing file gives null here, whereas getValue and setValue would create it
                // filled with defaults.
                return null;
            }

            string str = "";
            // The same key, IV, CBC mode and zero padding as the writers are used, so a file
            // written by getValue or setValue decrypts here.
            str = CryptoUtils.DecryptFromFileToString(filename,
                                                      cryptoKey.cript_key,
                                                      cryptoKey.cript_iv,
                                                      CipherMode.CBC,
                                                      PaddingMode.Zeros);

            // Null and empty results both return null, so the caller cannot tell a decryption
            // failure from an empty file.
            if (str == null)
            {
                // Errore di criptografia
                return null;
            }

            // An empty decrypted string is rejected before parsing, because ReadXml on empty text
            // would throw anyway.
            if (str.Length == 0)
            {
                // Errore di aggiornamento
                return null;
            }

            // With InferSchema, each element under the root becomes a table and each of its child
            // elements a string column. The rest of the class reads only row 0 of each table.
            DataSet ds = new DataSet("opzioni");
            StringReader sr = new StringReader(str);
            try
            {
                // DtdProcessing.Prohibit makes the XmlReader throw on a DOCTYPE, and a null
                // XmlResolver keeps external resources from being loaded. That exception, like
                // malformed XML, lands in the catch and yields null.
                ds.ReadXml(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }), XmlReadMode.InferSchema);
            }
            catch (Exception)
            {
                // Impossibile recuperare le informazioni...
                sr.Close();
                // The StringReader is closed on the failure path too, before null is returned.
                return null;
            }


            sr.Close();
            // The caller owns the returned DataSet. Its tables hold whatever columns the file had,
            // every value is a string, and nothing is written back.
            return ds;
        }

        /* Questa funzione permette di recuperare un valore di opzione */
        public static string getValue(string table, string key)
        {
            // getValue returns the value of key in table from the current variant's options file.
            // If the file, table or column is unreadable or missing, it stores the default into
            // the file and returns that default. Null comes back when the variant or table is
            // unknown, the key has no default, or the file could not be written.
            _CRYPTO_KEY cryptoKey = new _CRYPTO_KEY(true);

            /* Recupera il nome del file in base alla versione corrente */
            string filename = "";

            // checkVersion() picks the file here. It is called again inside regenerateTable and
            // getDefaultValue to pick the defaults, so all three rely on it reporting the same
            // variant within one call.
            switch (SoftwareUtils.checkVersion())
            {
                case SoftwareUtils.VER_INFONIDO_ADMIN: // InfoNido Admin
                    filename = FILE_INFONIDO_ADMIN;
                    break;
                case SoftwareUtils.VER_INFONIDO_EDU: // InfoNido Edu
                    filename = FILE_INFONIDO_EDU;
                    break;
                case SoftwareUtils.VER_INFONIDO_VIEW: // InfoNido View
                    filename = FILE_INFONIDO_VIEW;
                    break;
                case SoftwareUtils.VER_INFOMATERNA_ADMIN: // InfoMaterna Admin
                    filename = FILE_INFOMATERNA_ADMIN;
                    break;
                case SoftwareUtils.VER_INFOMATERNA_EDU: // InfoMaterna Edu
                    filename = FILE_INFOMATERNA_EDU;
                    break;
                case SoftwareUtils.VER_INFOASILO_SYNC: // InfoAsilo Sync
                    filename = FILE_INFOASILO_SYNC;
                    break;
            }
            // An unrecognised version leaves filename empty, and the method returns null without
            // touching the disk.
            if (filename.Length == 0)
            {
                // Questa non dovrebbe mai accadere
                return null;
            }
            // The file lives in the folder of the entry assembly, the executable that was started,
            // not in the current working directory, so getValue behaves the same whatever folder
            // the process was launched from.
            filename = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + filename;

            /* Controlla se il file esite */
            bool opz_byte = true;
            // opz_byte tracks whether opz_str holds decrypted text that parsed. It starts true,
            // and any failure below clears it.
            string opz_str = "";

            if (opz_byte)
            {
                // The decrypt parameters must stay identical to those of the
                // EncryptFromStringToFile call further down, or a value written by this method
                // could not be read back by it.
                opz_str = CryptoUtils.DecryptFromFileToString(filename,
                                                              cryptoKey.cript_key,
                                                              cryptoKey.cript_iv,
                                                              CipherMode.CBC,
                                                              PaddingMode.Zeros);

                // A null result, from a missing or undecryptable file, and an empty one both clear
                // the flag. The method then goes on to build defaults instead of failing.
                if (opz_str == null)
                {
                    opz_byte = false;
                }
                else if (opz_str.Length == 0)
                {
                    opz_byte = false;
                }
            }

            // The DataSet is created even when decryption failed, so the default-filling steps
            // below have something to add the table to. In that case it starts with no tables.
            DataSet ds = new DataSet("opzioni");
            if (opz_byte)
            {
                StringReader opz_reader = new StringReader(opz_str);
                try
                {
                    // With InferSchema, columns come from the element names in the file, so a
                    // column exists only if the file has an element for it.
                    ds.ReadXml(XmlReader.Create(opz_reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }), XmlReadMode.InferSchema);
                }
                catch (Exception)
                {
                    // ReadXml may already have added tables or rows before throwing. After a parse
                    // failure, ds can therefore hold partial data that the branches below build
                    // on.
                    opz_byte = false;
                }
                // The reader is closed whether parsing succeeded or not, before the lookup.
                opz_reader.Close();

                // The fast path needs a parsed file, the table, the column and at least one row,
                // and only row 0 is read. A column with no value in row 0 holds DBNull, whose
                // ToString() is an empty string.
                if (opz_byte && ds.Tables.Contains(table) && ds.Tables[table].Columns.Contains(key) && ds.Tables[table].Rows.Count > 0)
                {
                    return ds.Tables[table].Rows[0][key].ToString();
                }
            }

            // This branch is reached when the file was unreadable, the table is missing or empty,
            // or the column is missing. A table that has rows but lacks the column is extended in
            // place and keeps its other columns and values.
            if (ds.Tables.Contains(table) && ds.Tables[table].Rows.Count > 0)
            {
                /* Il valore non era presente nella tabella e deve essere aggiunto */
                if (ds.Tables[table].Columns.Contains(key))
                {
                    // Columns.Contains(key) can only be true here if ReadXml threw after loading
                    // that column, because otherwise the fast path would already have returned.
                    // Dropping and re-adding the column discards the partly read value.
                    ds.Tables[table].Columns.Remove(key);
                }
                // DataColumnCollection.Add(string) creates a string-typed column, and existing
                // rows hold DBNull in it until the next line sets row 0.
                ds.Tables[table].Columns.Add(key);
                // For example, under the admin variant, a file whose "gui" table lacks
                // menuLateraleWidth gets that column with "200" in row 0, and "200" is also what
                // the method returns at the end.
                ds.Tables[table].Rows[0][key] = getDefaultValue(table, key);
            }
            else
            {
                /* La tabella non era presente e deve essere completamente creata */
                DataTable dt = regenerateTable(table);
                // regenerateTable gives null when the variant has no such table name. Nothing is
                // written then, so the file stays as it was.
                if (dt == null)
                {
                    // Tabella non valida oppure errore di rigenerazione
                    return null;
                }

                // Any table already under that name has no rows at this point, so it is dropped
                // before the full default table is added. DataTableCollection.Add throws
                // DuplicateNameException if a table of the same name is already present.
                if (ds.Tables.Contains(table))
                {
                    ds.Tables.Remove(table);
                }
                // The regenerated table carries every column of that table with its default, not
                // just key. The other keys of the same table are therefore filled in on disk at
                // the same time.
                ds.Tables.Add(dt);
            }

            /* Salva il file di opzioni su disco */
            StringWriter opz_writer = new StringWriter();
            // WriteXml serialises the whole DataSet, so tables read earlier are kept. When the
            // read failed, ds holds only what was added here, and the rewritten file then contains
            // just that table.
            ds.WriteXml(opz_writer);

            Boolean saveRes;
            // For example, on a first run under the admin variant with no readable file,
            // getValue("RFID", "baudRate") regenerates the seven-column RFID table, writes it and
            // returns "9600". The next call finds the column and returns the stored cell through
            // the fast path.
            saveRes = CryptoUtils.EncryptFromStringToFile(opz_writer.ToString(),
                                                          filename,
                                                          cryptoKey.cript_key,
                                                          cryptoKey.cript_iv,
                                                          CipherMode.CBC,
                                                          PaddingMode.Zeros);
            // A failed write returns null even though the default is known, so callers get null
            // both for unknown keys and for disk errors.
            if (!saveRes)
            {
                opz_writer.Close();
                return null;
            }
            // On success, the writer is closed only after its text has been handed to the
            // encryption call.
            opz_writer.Close();

            // The default is returned directly rather than by re-reading the cell. For a key the
            // regenerated table lacks, getDefaultValue yields null.
            return getDefaultValue(table, key);
        }

        /* Questa funzione permette di impostare un valore di opzione */
        public static Boolean setValue(string table, string key, string value)
        {
            // setValue writes value into key of table in the current variant's options file and
            // reports whether the file was saved. A missing table is first rebuilt from defaults
            // and a missing column is added, so this call can also add new keys to the file.
            _CRYPTO_KEY cryptoKey = new _CRYPTO_KEY(true);

            /* Recupera il nome del file in base alla versione corrente */
            string filename = "";

            // This switch must map the variants to the same files as the one in getValue, or a
            // value set here would not be found by getValue.
            switch (SoftwareUtils.checkVersion())
            {
                case SoftwareUtils.VER_INFONIDO_ADMIN: // InfoNido Admin
                    filename = FILE_INFONIDO_ADMIN;
                    break;
                case SoftwareUtils.VER_INFONIDO_EDU: // InfoNido Edu
                    filename = FILE_INFONIDO_EDU;
                    break;
                case SoftwareUtils.VER_INFONIDO_VIEW: // InfoNido View
                    filename = FILE_INFONIDO_VIEW;
                    break;
                case SoftwareUtils.VER_INFOMATERNA_ADMIN: // InfoMaterna Admin
                    filename = FILE_INFOMATERNA_ADMIN;
                    break;
                case SoftwareUtils.VER_INFOMATERNA_EDU: // InfoMaterna Edu
                    filename = FILE_INFOMATERNA_EDU;
                    break;
                case SoftwareUtils.VER_INFOASILO_SYNC: // InfoAsilo Sync
                    filename = FILE_INFOASILO_SYNC;
                    break;
            }
            // An unrecognised version leaves filename empty and returns false before any read or
            // write.
            if (filename.Length == 0)
            {
                // Questa non dovrebbe mai accadere
                return false;
            }
            // As in getValue, the file is located next to the entry assembly, so the two methods
            // always address the same path for a given variant.
            filename = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + filename;

            /* Controlla se il file esite */
            Boolean opz_byte = true;
            // opz_str receives the decrypted text, and opz_byte above is cleared when that text is
            // missing or does not parse.
            string opz_str = "";

            // Decryption always runs here. It uses the same key, IV, mode and padding as the save
            // below, so a file read and written by this method stays consistent with getValue and
            // getOptionFile.
            opz_str = CryptoUtils.DecryptFromFileToString(filename,
                                                          cryptoKey.cript_key,
                                                          cryptoKey.cript_iv,
                                                          CipherMode.CBC,
                                                          PaddingMode.Zeros);

            // A null result, from a missing or undecryptable file, makes the method fall through
            // to rebuilding the table instead of failing.
            if (opz_str == null)
            {
                opz_byte = false;
            }
            else if (opz_str.Length == 0)
            {
                // Empty text is treated like a failed read, since there is nothing to parse.
                opz_byte = false;
            }

            // The DataSet exists even when the read failed, so the rebuild branch can add a table
            // to it.
            DataSet ds = new DataSet("opzioni");
            if (opz_byte)
            {
                StringReader opz_reader = new StringReader(opz_str);
                try
                {
                    // Parsing infers string columns from the file's elements, matching the untyped
                    // columns regenerateTable creates.
                    ds.ReadXml(XmlReader.Create(opz_reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }), XmlReadMode.InferSchema);
                }
                catch (Exception)
                {
                    // As in getValue, ReadXml may have filled part of ds before throwing, and the
                    // branches below work on whatever it holds.
                    opz_byte = false;
                }

                // The fast path changes an existing cell only when the file parsed and the table
                // has the column and at least one row.
                if (opz_byte && ds.Tables.Contains(table) && ds.Tables[table].Columns.Contains(key) && ds.Tables[table].Rows.Count > 0)
                {
                    // Only row 0 is changed. Any further rows are written back unchanged.
                    ds.Tables[table].Rows[0][key] = value;

                    StringWriter opz_writer = new StringWriter();
                    // WriteXml of the whole DataSet keeps every other table and column that was
                    // read, so only this one cell differs in the new file.
                    ds.WriteXml(opz_writer);

                    Boolean saveRes;
                    // The file is re-encrypted with the same parameters used to decrypt it above.
                    saveRes = CryptoUtils.EncryptFromStringToFile(opz_writer.ToString(),
                                                                  filename,
                                                                  cryptoKey.cript_key,
                                                                  cryptoKey.cript_iv,
                                                                  CipherMode.CBC,
                                                                  PaddingMode.Zeros);
                    // A failed save returns false, and the change made in memory is lost, since
                    // nothing is kept between calls.
                    if (!saveRes)
                    {
                        return false;
                    }

                    // The early return skips the generic save at the end of the method, because
                    // the file has already been written.
                    return true;
                }
            }

            // This branch handles a table that has rows but lacks the column. Its existing columns
            // and values are kept, and only the new column is added.
            if (ds.Tables.Contains(table) && ds.Tables[table].Rows.Count > 0)
            {
                /* Il valore non era presente nella tabella e deve essere aggiunto */
                if (ds.Tables[table].Columns.Contains(key))
                {
                    // As in getValue, the column can already exist here only after a failed parse.
                    // It is dropped so the new column starts clean.
                    ds.Tables[table].Columns.Remove(key);
                }
                // A new string-typed column is added; row 0 holds DBNull in it until the next line
                // assigns the caller's value, not a default.
                ds.Tables[table].Columns.Add(key);
                ds.Tables[table].Rows[0][key] = value;
            }
            else
            {
                /* La tabella non era presente e deve essere completamente creata */
                DataTable dt = regenerateTable(table);
                // An unknown table name for this variant returns false, and nothing is written.
                if (dt == null)
                {
                    // Tabella non valida oppure errore di rigenerazione
                    return false;
                }

                // Any table already under that name is empty at this point and is removed, because
                // a DataSet rejects a second table with the same name.
                if (ds.Tables.Contains(table))
                {
                    ds.Tables.Remove(table);
                }
                // The added table has all of that table's columns filled with defaults, so saving
                // it also persists the other keys.
                ds.Tables.Add(dt);
                // One default in the fresh row is overwritten. For example, under the admin
                // variant with no "gui" table, setValue("gui", "menuLaterale", "0") saves
                // barraSuperiore "0", menuLaterale "0" and menuLateraleWidth "200".
                ds.Tables[table].Rows[0][key] = value;
            }

            /* Salva il file di opzioni su disco */
            StringWriter opz_writer2 = new StringWriter();
            // The whole DataSet is serialised, so after a failed read the file ends up holding
            // only the tables added here.
            ds.WriteXml(opz_writer2);

            Boolean saveRes2;
            // This save uses the same parameters as every other read and write, so getValue and
            // getOptionFile can decrypt the result.
            saveRes2 = CryptoUtils.EncryptFromStringToFile(opz_writer2.ToString(),
                                                           filename,
                                                           cryptoKey.cript_key,
                                                           cryptoKey.cript_iv,
                                                           CipherMode.CBC,
                                                           PaddingMode.Zeros);
            // A false result means the value was not persisted, even though ds holds it.
            if (!saveRes2)
            {
                opz_writer2.Close();
                return false;
            }
            opz_writer2.Close();

            // True is returned only after EncryptFromStringToFile reported success.
            return true;
        }

        /// <summary>
        /// Builds a new one-row DataTable named tableName with every column the detected variant
        /// defines for it, filled from that variant's default struct. It returns null when the
        /// variant is unknown or has no such table. Because Rows.Add takes the array by position,
        /// column order and value order must agree.
        /// </summary>
        private static DataTable regenerateTable(string tableName)
        {
            // All six default structs are built on every call, though only the one matching
            // checkVersion() is read. Each needs its bool constructor, or its fields would be null
            // and the row would be filled with nulls.
            _INFONIDO_ADMIN nido_admin = new _INFONIDO_ADMIN(true);
            _INFOMATERNA_ADMIN maternia_admin = new _INFOMATERNA_ADMIN(true);
            _INFONIDO_EDU nido_edu = new _INFONIDO_EDU(true);
            _INFOMATERNA_EDU maternia_edu = new _INFOMATERNA_EDU(true);
            _INFONIDO_VIEW nido_view = new _INFONIDO_VIEW(true);
            _INFOASILO_SYNC asilo_sync = new _INFOASILO_SYNC(true);
            // dt stays null when no case matches, and the final return passes that null on.
            DataTable dt = null;

            // Both the outer switch on the variant and the inner switch on the table name match
            // exactly and case-sensitively, so "rfid" does not match "RFID".
            switch (SoftwareUtils.checkVersion())
            {
                case SoftwareUtils.VER_INFONIDO_ADMIN: // InfoNido Admin
                    switch (tableName)
                    {
                        // Six columns. With the admin defaults the row reads localhost, "", "",
                        // infoasilo, "0", "".
                        case "database":
                            dt = new DataTable("database");
                            dt.Columns.Add("host");
                            dt.Columns.Add("user");
                            dt.Columns.Add("pass");
                            dt.Columns.Add("schema");
                            dt.Columns.Add("select");
                            dt.Columns.Add("selectList");
                            // Rows.Add assigns values by position: array slot 0 goes to host and
                            // slot 5 to selectList. Inserting a column therefore means inserting
                            // its value at the same index.
                            dt.Rows.Add(new string[6] { nido_admin.DATABASE_HOST,
                                                        nido_admin.DATABASE_USER,
                                                        nido_admin.DATABASE_PASS,
                                                        nido_admin.DATABASE_SCHEMA,
                                                        nido_admin.DATABASE_SELECT,
                                                        nido_admin.DATABASE_SELECTLIST });
                            // Each case returns directly, so the break after the inner switch runs
                            // only for a table name this variant does not know.
                            return dt;
                        // One column, id, defaulting to "-1".
                        case "webcam":
                            dt = new DataTable("webcam");
                            dt.Columns.Add("id");
                            dt.Rows.Add(new string[1] { nido_admin.WEBCAM_ID });
                            return dt;
                        // Seven columns, with defaults "0", "Non specificata", "9600", "8",
                        // "Nessuno", "1", "Nessuno" in column order.
                        case "RFID":
                            dt = new DataTable("RFID");
                            dt.Columns.Add("keyboard_vcom");
                            dt.Columns.Add("portName");
                            dt.Columns.Add("baudRate");
                            dt.Columns.Add("dataBits");
                            dt.Columns.Add("parity");
                            dt.Columns.Add("stopBits");
                            dt.Columns.Add("handshake");
                            // Passing more values than there are columns makes Rows.Add throw
                            // ArgumentException, so this array length must stay equal to the
                            // column count above it.
                            dt.Rows.Add(new string[7] { nido_admin.RFID_KEYBOARD_VCOM,
                                                        nido_admin.RFID_PORTNAME,
                                                        nido_admin.RFID_BAUDRATE,
                                                        nido_admin.RFID_DATABITS,
                                                        nido_admin.RFID_PARITY,
                                                        nido_admin.RFID_STOPBITS,
                                                        nido_admin.RFID_HANDSHAKE });
                            return dt;
                        // The admin "integrazione" table has two columns, both defaulting to "0",
                        // unlike the single-column table of the same name in the _EDU variants.
                        case "integrazione":
                            dt = new DataTable("integrazione");
                            dt.Columns.Add("generale");
                            dt.Columns.Add("primaNota");
                            dt.Rows.Add(new string[2] { nido_admin.INTEGRAZIONE_GENERALE,
                                                        nido_admin.INTEGRAZIONE_PRIMANOTA });
                            return dt;
                        // Three columns: period "2" and two empty date bounds.
                        case "pagamenti":
                            dt = new DataTable("pagamenti");
                            dt.Columns.Add("f_periodo");
                            dt.Columns.Add("f_dataInizio");
                            dt.Columns.Add("f_dataFine");
                            dt.Rows.Add(new string[3] { nido_admin.PAGAMENTI_F_PERIODO,
                                                        nido_admin.PAGAMENTI_F_DATAINIZIO,
                                                        nido_admin.PAGAMENTI_F_DATAFINE });
                            return dt;
                        // Twelve columns. The defaults alternate between "0" for non-date columns
                        // and "" for date columns, in the order the struct declares them.
                        case "documentiFiscali":
                            dt = new DataTable("documentiFiscali");
                            dt.Columns.Add("lastTipoIns");
                            dt.Columns.Add("lastTipoDocIns");
                            dt.Columns.Add("lastNuovoDoc");
                            dt.Columns.Add("lastDataInizio");
                            dt.Columns.Add("lastDataFine");
                            dt.Columns.Add("lastArretrati");
                            dt.Columns.Add("lastNuovoDocAuto");
                            dt.Columns.Add("lastDataInizioAuto");
                            dt.Columns.Add("lastDataFineAuto");
                            dt.Columns.Add("lastArretratiAuto");
                            dt.Columns.Add("lastDataAuto");
                            dt.Columns.Add("lastRicTipoIns");
                            // The twelve array entries follow the column names one for one:
                            // lastTipoIns first and lastRicTipoIns last.
                            dt.Rows.Add(new string[12] { nido_admin.DOCUMENTIFISCALI_LASTTIPOINS,
                                                         nido_admin.DOCUMENTIFISCALI_LASTTIPODOCINS,
                                                         nido_admin.DOCUMENTIFISCALI_LASTNUOVODOC,
                                                         nido_admin.DOCUMENTIFISCALI_LASTDATAINIZIO,
                                                         nido_admin.DOCUMENTIFISCALI_LASTDATAFINE,
                                                         nido_admin.DOCUMENTIFISCALI_LASTARRETRATI,
                                                         nido_admin.DOCUMENTIFISCALI_LASTNUOVODOCAUTO,
                                                         nido_admin.DOCUMENTIFISCALI_LASTDATAINIZIOAUTO,
                                                         nido_admin.DOCUMENTIFISCALI_LASTDATAFINEAUTO,
                                                         nido_admin.DOCUMENTIFISCALI_LASTARRETRATIAUTO,
                                                         nido_admin.DOCUMENTIFISCALI_LASTDATAAUTO,
                                                         nido_admin.DOCUMENTIFISCALI_LASTRICTIPOINS });
                            return dt;
                        // Two columns, dettaglioIva and DFDataPagamento, both defaulting to "0".
                        case "primaNota":
                            dt = new DataTable("primaNota");
                            dt.Columns.Add("dettaglioIva");
                            dt.Columns.Add("DFDataPagamento");
                            dt.Rows.Add(new string[2] { nido_admin.PRIMANOTA_DETTAGLIOIVA,
                                                        nido_admin.PRIMANOTA_DFDATAPAGAMENTO });
                            return dt;
                        // Three columns, with defaults "30", "0" and "15".
                        case "presDip":
                            dt = new DataTable("presDip");
                            dt.Columns.Add("arr");
                            dt.Columns.Add("oreAdulti");
                            dt.Columns.Add("tollOreAdulti");
                            dt.Rows.Add(new string[3] { nido_admin.PRESDIP_ARR,
                                                        nido_admin.PRESDIP_OREADULTI,
                                                        nido_admin.PRESDIP_TOLLOREADULTI });
                            return dt;
                        // One column, password, defaulting to an empty string.
                        case "sms":
                            dt = new DataTable("sms");
                            dt.Columns.Add("password");
                            dt.Rows.Add(new string[1] { nido_admin.SMS_PASSWORD });
                            return dt;
                        // The column order is nome and then mail, and the array follows that
                        // order, even though the struct constructor assigns EMAIL_MAIL before
                        // EMAIL_NOME. Only the array order matters here.
                        case "email":
                            dt = new DataTable("email");
                            dt.Columns.Add("nome");
                            dt.Columns.Add("mail");
                            dt.Columns.Add("smtpAddr");
                            dt.Columns.Add("smtpUser");
                            dt.Columns.Add("smtpPass");
                            dt.Columns.Add("smtpSsl");
                            dt.Columns.Add("smtpPort");
                            dt.Rows.Add(new string[7] { nido_admin.EMAIL_NOME,
                                                        nido_admin.EMAIL_MAIL,
                                                        nido_admin.EMAIL_SMTPADDR,
                                                        nido_admin.EMAIL_SMTPUSER,
                                                        nido_admin.EMAIL_SMTPPASS,
                                                        nido_admin.EMAIL_SMTPSSL,
                                                        nido_admin.EMAIL_SMTPPORT });
                            return dt;
                        // Ten columns. The start date comes first, then two day counts and a
                        // threshold at "0", then six "1" flags.
                        case "notifiche":
                            dt = new DataTable("notifiche");
                            dt.Columns.Add("dataInizio");
                            dt.Columns.Add("pagAntGiorni");
                            dt.Columns.Add("pagPostGiorni");
                            dt.Columns.Add("ricaricheSoglia");
                            dt.Columns.Add("presBambini_Abilitate");
                            dt.Columns.Add("presDipendenti_Abilitate");
                            dt.Columns.Add("ricariche_Abilitate");
                            dt.Columns.Add("contratti_Abilitate");
                            dt.Columns.Add("pagamenti_Abilitate");
                            dt.Columns.Add("docFiscali_Abilitate");
                            dt.Rows.Add(new string[10] { nido_admin.NOTIFICHE_DATAINIZIO,
                                                         nido_admin.NOTIFICHE_PAGANTGIORNI,
                                                         nido_admin.NOTIFICHE_PAGPOSTGIORNI,
                                                         nido_admin.NOTIFICHE_RICARICHESOGLIA,
                                                         nido_admin.NOTIFICHE_PRESBAMBINI_ABILITATE,
                                                         nido_admin.NOTIFICHE_PRESDIPENDENTI_ABILITATE,
                                                         nido_admin.NOTIFICHE_RICARICHE_ABILITATE,
                                                         nido_admin.NOTIFICHE_CONTRATTI_ABILITATE,
                                                         nido_admin.NOTIFICHE_PAGAMENTI_ABILITATE,
                                                         nido_admin.NOTIFICHE_DOCFISCALI_ABILITATE });
                            return dt;
                        // Three columns, with defaults "0", "1" and "200".
                        case "gui":
                            dt = new DataTable("gui");
                            dt.Columns.Add("barraSuperiore");
                            dt.Columns.Add("menuLaterale");
                            dt.Columns.Add("menuLateraleWidth");
                            dt.Rows.Add(new string[3] { nido_admin.GUI_BARRASUPERIORE,
                                                        nido_admin.GUI_MENULATERALE,
                                                        nido_admin.GUI_MENULATERALEWIDTH });
                            return dt;
                    }
                    // This break is reached only when tableName matched none of the eleven admin
                    // tables, so the method falls through to return null.
                    break;
                // The same eleven tables as the other admin variant, with identical columns, but
                // the values come from maternia_admin. A default changed in _INFOMATERNA_ADMIN
                // therefore shows up only under this variant.
                case SoftwareUtils.VER_INFOMATERNA_ADMIN: // InfoMaterna Admin
                    switch (tableName)
                    {
                        // The six-column layout and defaults match the other admin variant's
                        // "database" table.
                        case "database":
                            dt = new DataTable("database");
                            dt.Columns.Add("host");
                            dt.Columns.Add("user");
                            dt.Columns.Add("pass");
                            dt.Columns.Add("schema");
                            dt.Columns.Add("select");
                            dt.Columns.Add("selectList");
                            dt.Rows.Add(new string[6] { maternia_admin.DATABASE_HOST,
                                                        maternia_admin.DATABASE_USER,
                                                        maternia_admin.DATABASE_PASS,
                                                        maternia_admin.DATABASE_SCHEMA,
                                                        maternia_admin.DATABASE_SELECT,
                                                        maternia_admin.DATABASE_SELECTLIST });
                            return dt;
                        case "webcam":
                            dt = new DataTable("webcam");
                            dt.Columns.Add("id");
                            dt.Rows.Add(new string[1] { maternia_admin.WEBCAM_ID });
                            return dt;
                        // The column names and order match every other RFID table, so getValue and
                        // setValue can use the same keys across variants.
                        case "RFID":
                            dt = new DataTable("RFID");
                            dt.Columns.Add("keyboard_vcom");
                            dt.Columns.Add("portName");
                            dt.Columns.Add("baudRate");
                            dt.Columns.Add("dataBits");
                            dt.Columns.Add("parity");
                            dt.Columns.Add("stopBits");
                            dt.Columns.Add("handshake");
                            dt.Rows.Add(new string[7] { maternia_admin.RFID_KEYBOARD_VCOM,
                                                        maternia_admin.RFID_PORTNAME,
                                                        maternia_admin.RFID_BAUDRATE,
                                                        maternia_admin.RFID_DATABITS,
                                                        maternia_admin.RFID_PARITY,
                                                        maternia_admin.RFID_STOPBITS,
                                                        maternia_admin.RFID_HANDSHAKE });
                            return dt;
                        case "integrazione":
                            dt = new DataTable("integrazione");
                            dt.Columns.Add("generale");
                            dt.Columns.Add("primaNota");
                            dt.Rows.Add(new string[2] { maternia_admin.INTEGRAZIONE_GENERALE,
                                                        maternia_admin.INTEGRAZIONE_PRIMANOTA });
                            return dt;
                        case "pagamenti":
                            dt = new DataTable("pagamenti");
                            dt.Columns.Add("f_periodo");
                            dt.Columns.Add("f_dataInizio");
                            dt.Columns.Add("f_dataFine");
                            dt.Rows.Add(new string[3] { maternia_admin.PAGAMENTI_F_PERIODO,
                                                        maternia_admin.PAGAMENTI_F_DATAINIZIO,
                                                        maternia_admin.PAGAMENTI_F_DATAFINE });
                            return dt;
                        // Twelve columns, filled from maternia_admin in the same positional order
                        // as the other admin variant.
                        case "documentiFiscali":
                            dt = new DataTable("documentiFiscali");
                            dt.Columns.Add("lastTipoIns");
                            dt.Columns.Add("lastTipoDocIns");
                            dt.Columns.Add("lastNuovoDoc");
                            dt.Columns.Add("lastDataInizio");
                            dt.Columns.Add("lastDataFine");
                            dt.Columns.Add("lastArretrati");
                            dt.Columns.Add("lastNuovoDocAuto");
                            dt.Columns.Add("lastDataInizioAuto");
                            dt.Columns.Add("lastDataFineAuto");
                            dt.Columns.Add("lastArretratiAuto");
                            dt.Columns.Add("lastDataAuto");
                            dt.Columns.Add("lastRicTipoIns");
                            dt.Rows.Add(new string[12] { maternia_admin.DOCUMENTIFISCALI_LASTTIPOINS,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTTIPODOCINS,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTNUOVODOC,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTDATAINIZIO,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTDATAFINE,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTARRETRATI,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTNUOVODOCAUTO,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTDATAINIZIOAUTO,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTDATAFINEAUTO,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTARRETRATIAUTO,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTDATAAUTO,
                                                         maternia_admin.DOCUMENTIFISCALI_LASTRICTIPOINS });
                            return dt;
                        case "primaNota":
                            dt = new DataTable("primaNota");
                            dt.Columns.Add("dettaglioIva");
                            dt.Columns.Add("DFDataPagamento");
                            dt.Rows.Add(new string[2] { maternia_admin.PRIMANOTA_DETTAGLIOIVA,
                                                        maternia_admin.PRIMANOTA_DFDATAPAGAMENTO });
                            return dt;
                        case "presDip":
                            dt = new DataTable("presDip");
                            dt.Columns.Add("arr");
                            dt.Columns.Add("oreAdulti");
                            dt.Columns.Add("tollOreAdulti");
                            dt.Rows.Add(new string[3] { maternia_admin.PRESDIP_ARR,
                                                        maternia_admin.PRESDIP_OREADULTI,
                                                        maternia_admin.PRESDIP_TOLLOREADULTI });
                            return dt;
                        case "sms":
                            dt = new DataTable("sms");
                            dt.Columns.Add("password");
                            dt.Rows.Add(new string[1] { maternia_admin.SMS_PASSWORD });
                            return dt;
                        // As in the other admin variant, the array follows the column order, nome
                        // before mail.
                        case "email":
                            dt = new DataTable("email");
                            dt.Columns.Add("nome");
                            dt.Columns.Add("mail");
                            dt.Columns.Add("smtpAddr");
                            dt.Columns.Add("smtpUser");
                            dt.Columns.Add("smtpPass");
                            dt.Columns.Add("smtpSsl");
                            dt.Columns.Add("smtpPort");
                            dt.Rows.Add(new string[7] { maternia_admin.EMAIL_NOME,
                                                        maternia_admin.EMAIL_MAIL,
                                                        maternia_admin.EMAIL_SMTPADDR,
                                                        maternia_admin.EMAIL_SMTPUSER,
                                                        maternia_admin.EMAIL_SMTPPASS,
                                                        maternia_admin.EMAIL_SMTPSSL,
                                                        maternia_admin.EMAIL_SMTPPORT });
                            return dt;
                        case "notifiche":
                            dt = new DataTable("notifiche");
                            dt.Columns.Add("dataInizio");
                            dt.Columns.Add("pagAntGiorni");
                            dt.Columns.Add("pagPostGiorni");
                            dt.Columns.Add("ricaricheSoglia");
                            dt.Columns.Add("presBambini_Abilitate");
                            dt.Columns.Add("presDipendenti_Abilitate");
                            dt.Columns.Add("ricariche_Abilitate");
                            dt.Columns.Add("contratti_Abilitate");
                            dt.Columns.Add("pagamenti_Abilitate");
                            dt.Columns.Add("docFiscali_Abilitate");
                            dt.Rows.Add(new string[10] { maternia_admin.NOTIFICHE_DATAINIZIO,
                                                         maternia_admin.NOTIFICHE_PAGANTGIORNI,
                                                         maternia_admin.NOTIFICHE_PAGPOSTGIORNI,
                                                         maternia_admin.NOTIFICHE_RICARICHESOGLIA,
                                                         maternia_admin.NOTIFICHE_PRESBAMBINI_ABILITATE,
                                                         maternia_admin.NOTIFICHE_PRESDIPENDENTI_ABILITATE,
                                                         maternia_admin.NOTIFICHE_RICARICHE_ABILITATE,
                                                         maternia_admin.NOTIFICHE_CONTRATTI_ABILITATE,
                                                         maternia_admin.NOTIFICHE_PAGAMENTI_ABILITATE,
                                                         maternia_admin.NOTIFICHE_DOCFISCALI_ABILITATE });
                            return dt;
                        case "gui":
                            dt = new DataTable("gui");
                            dt.Columns.Add("barraSuperiore");
                            dt.Columns.Add("menuLaterale");
                            dt.Columns.Add("menuLateraleWidth");
                            dt.Rows.Add(new string[3] { maternia_admin.GUI_BARRASUPERIORE,
                                                        maternia_admin.GUI_MENULATERALE,
                                                        maternia_admin.GUI_MENULATERALEWIDTH });
                            return dt;
                    }
                    // An unknown table name for this variant leads to the final null.
                    break;
                // The _EDU variants know seven tables: database, schedaSezione, autocomplete,
                // integrazione, avvisi, personalizzazioni and schede.
                case SoftwareUtils.VER_INFONIDO_EDU: // InfoNido Edu
                    switch (tableName)
                    {
                        // Only four database columns, so a "select" key never exists in a table
                        // regenerated for this variant.
                        case "database":
                            dt = new DataTable("database");
                            dt.Columns.Add("host");
                            dt.Columns.Add("user");
                            dt.Columns.Add("pass");
                            dt.Columns.Add("schema");
                            dt.Rows.Add(new string[4] { nido_edu.DATABASE_HOST,
                                                        nido_edu.DATABASE_USER,
                                                        nido_edu.DATABASE_PASS,
                                                        nido_edu.DATABASE_SCHEMA });
                            return dt;
                        // schedaSezione and autocomplete each have one column, enable, defaulting
                        // here to "False" and "True" respectively.
                        case "schedaSezione":
                            dt = new DataTable("schedaSezione");
                            dt.Columns.Add("enable");
                            dt.Rows.Add(new string[1] { nido_edu.SCHEDASEZIONE_ENABLE });
                            return dt;
                        case "autocomplete":
                            dt = new DataTable("autocomplete");
                            dt.Columns.Add("enable");
                            dt.Rows.Add(new string[1] { nido_edu.AUTOCOMPLETE_ENABLE });
                            return dt;
                        // This "integrazione" table has a single column, cucina, defaulting to
                        // "False", unlike the two-column admin table with the same name.
                        case "integrazione":
                            dt = new DataTable("integrazione");
                            dt.Columns.Add("cucina");
                            dt.Rows.Add(new string[1] { nido_edu.INTEGRAZIONE_CUCINA });
                            return dt;
                        case "avvisi":
                            dt = new DataTable("avvisi");
                            dt.Columns.Add("popupRegistrazioni");
                            dt.Rows.Add(new string[1] { nido_edu.AVVISI_POPUPREGISTRAZIONI });
                            return dt;
                        // Three columns, with defaults "True", "False" and "False" for this
                        // variant.
                        case "personalizzazioni":
                            dt = new DataTable("personalizzazioni");
                            dt.Columns.Add("fotoBimbi");
                            dt.Columns.Add("viewOnlyPres");
                            dt.Columns.Add("presRealTime");
                            dt.Rows.Add(new string[3] { nido_edu.PERSONALIZZAZIONI_FOTOBIMBI,
                                                        nido_edu.PERSONALIZZAZIONI_VIEWONLYPRES,
                                                        nido_edu.PERSONALIZZAZIONI_PRESREALTIME });
                            return dt;
                        // Eight columns. The meal-time columns are spelled spunMattino and
                        // spunPomeriggio, and only cena defaults to "False" here.
                        case "schede":
                            dt = new DataTable("schede");
                            dt.Columns.Add("comunicazioni");
                            dt.Columns.Add("attivita");
                            dt.Columns.Add("spunMattino");
                            dt.Columns.Add("pranzo");
                            dt.Columns.Add("spunPomeriggio");
                            dt.Columns.Add("cena");
                            dt.Columns.Add("riposi");
                            dt.Columns.Add("scariche");
                            // The array order matches the column order, from comunicazioni to
                            // scariche.
                            dt.Rows.Add(new string[8] { nido_edu.SCHEDE_COMUNICAZIONI,
                                                        nido_edu.SCHEDE_ATTIVITA,
                                                        nido_edu.SCHEDE_SPUNTMATTINO,
                                                        nido_edu.SCHEDE_PRANZO,
                                                        nido_edu.SCHEDE_SPUNTPOMERIGGIO,
                                                        nido_edu.SCHEDE_CENA,
                                                        nido_edu.SCHEDE_RIPOSI,
                                                        nido_edu.SCHEDE_SCARICHE });
                            return dt;
                    }
                    // A table name outside the seven above falls through to return null.
                    break;
                // The same seven tables as the other _EDU variant, but the values come from
                // maternia_edu, for example schedaSezione "True" and scariche "False".
                case SoftwareUtils.VER_INFOMATERNA_EDU: // InfoMaterna Edu
                    switch (tableName)
                    {
                        case "database":
                            dt = new DataTable("database");
                            dt.Columns.Add("host");
                            dt.Columns.Add("user");
                            dt.Columns.Add("pass");
                            dt.Columns.Add("schema");
                            dt.Rows.Add(new string[4] { maternia_edu.DATABASE_HOST,
                                                        maternia_edu.DATABASE_USER,
                                                        maternia_edu.DATABASE_PASS,
                                                        maternia_edu.DATABASE_SCHEMA });
                            return dt;
                        case "schedaSezione":
                            dt = new DataTable("schedaSezione");
                            dt.Columns.Add("enable");
                            dt.Rows.Add(new string[1] { maternia_edu.SCHEDASEZIONE_ENABLE });
                            return dt;
                        case "autocomplete":
                            dt = new DataTable("autocomplete");
                            dt.Columns.Add("enable");
                            dt.Rows.Add(new string[1] { maternia_edu.AUTOCOMPLETE_ENABLE });
                            return dt;
                        case "integrazione":
                            dt = new DataTable("integrazione");
                            dt.Columns.Add("cucina");
                            dt.Rows.Add(new string[1] { maternia_edu.INTEGRAZIONE_CUCINA });
                            return dt;
                        case "avvisi":
                            dt = new DataTable("avvisi");
                            dt.Columns.Add("popupRegistrazioni");
                            dt.Rows.Add(new string[1] { maternia_edu.AVVISI_POPUPREGISTRAZIONI });
                            return dt;
                        case "personalizzazioni":
                            dt = new DataTable("personalizzazioni");
                            dt.Columns.Add("fotoBimbi");
                            dt.Columns.Add("viewOnlyPres");
                            dt.Columns.Add("presRealTime");
                            // The second slot reads the singular-named
                            // PERSONALIZZAZIONE_VIEWONLYPRES field, which still fills the
                            // viewOnlyPres column.
                            dt.Rows.Add(new string[3] { maternia_edu.PERSONALIZZAZIONI_FOTOBIMBI,
                                                        maternia_edu.PERSONALIZZAZIONE_VIEWONLYPRES,
                                                        maternia_edu.PERSONALIZZAZIONI_PRESREALTIME });
                            return dt;
                        case "schede":
                            dt = new DataTable("schede");
                            dt.Columns.Add("comunicazioni");
                            dt.Columns.Add("attivita");
                            dt.Columns.Add("spunMattino");
                            dt.Columns.Add("pranzo");
                            dt.Columns.Add("spunPomeriggio");
                            dt.Columns.Add("cena");
                            dt.Columns.Add("riposi");
                            dt.Columns.Add("scariche");
                            dt.Rows.Add(new string[8] { maternia_edu.SCHEDE_COMUNICAZIONI,
                                                        maternia_edu.SCHEDE_ATTIVITA,
                                                        maternia_edu.SCHEDE_SPUNTMATTINO,
                                                        maternia_edu.SCHEDE_PRANZO,
                                                        maternia_edu.SCHEDE_SPUNTPOMERIGGIO,
                                                        maternia_edu.SCHEDE_CENA,
                                                        maternia_edu.SCHEDE_RIPOSI,
                                                        maternia_edu.SCHEDE_SCARICHE });
                            return dt;
                    }
                    break;
                // The View variant knows four tables: database, infoView, RFID and impostazioni.
                case SoftwareUtils.VER_INFONIDO_VIEW: // InfoNido View
                    switch (tableName)
                    {
                        // Nine columns: the main connection first, then the tampone switch and the
                        // second connection in the same host, user, pass, schema order.
                        case "database":
                            dt = new DataTable("database");
                            dt.Columns.Add("host");
                            dt.Columns.Add("user");
                            dt.Columns.Add("pass");
                            dt.Columns.Add("schema");
                            dt.Columns.Add("sistemaTamponeAbilitato");
                            dt.Columns.Add("hostTampone");
                            dt.Columns.Add("userTampone");
                            dt.Columns.Add("passTampone");
                            dt.Columns.Add("schemaTampone");
                            dt.Rows.Add(new string[9] { nido_view.DATABASE_HOST,
                                                        nido_view.DATABASE_USER,
                                                        nido_view.DATABASE_PASS,
                                                        nido_view.DATABASE_SCHEMA,
                                                        nido_view.DATABASE_SISTEMATAMPONE_ABILITATO,
                                                        nido_view.DATABASE_HOST_TAMPONE,
                                                        nido_view.DATABASE_USER_TAMPONE,
                                                        nido_view.DATABASE_PASS_TAMPONE,
                                                        nido_view.DATABASE_SCHEMA_TAMPONE });
                            return dt;
                        // Two columns, keyControlPanel and suggerimenti, present only in this
                        // variant.
                        case "infoView":
                            dt = new DataTable("infoView");
                            dt.Columns.Add("keyControlPanel");
                            dt.Columns.Add("suggerimenti");
                            dt.Rows.Add(new string[2] { nido_view.INFOVIEW_KEYCONTROLPANEL,
                                                        nido_view.INFOVIEW_SUGGERIMENTI });
                            return dt;
                        case "RFID":
                            dt = new DataTable("RFID");
                            dt.Columns.Add("keyboard_vcom");
                            dt.Columns.Add("portName");
                            dt.Columns.Add("baudRate");
                            dt.Columns.Add("dataBits");
                            dt.Columns.Add("parity");
                            dt.Columns.Add("stopBits");
                            dt.Columns.Add("handshake");
                            dt.Rows.Add(new string[7] { nido_view.RFID_KEYBOARD_VCOM,
                                                        nido_view.RFID_PORTNAME,
                                                        nido_view.RFID_BAUDRATE,
                                                        nido_view.RFID_DATABITS,
                                                        nido_view.RFID_PARITY,
                                                        nido_view.RFID_STOPBITS,
                                                        nido_view.RFID_HANDSHAKE });
                            return dt;
                        // Fifteen columns, from visualizzazione to mouse.
                        case "impostazioni":
                            dt = new DataTable("impostazioni");
                            dt.Columns.Add("visualizzazione");
                            dt.Columns.Add("visx");
                            dt.Columns.Add("visy");
                            dt.Columns.Add("visw");
                            dt.Columns.Add("vish");
                            dt.Columns.Add("stampaSchedaBimbo");
                            dt.Columns.Add("speech");
                            dt.Columns.Add("avvisoAntRit");
                            dt.Columns.Add("bloccoRicariche");
                            dt.Columns.Add("bloccoRicaricheMargin");
                            dt.Columns.Add("creditoResiduo");
                            dt.Columns.Add("creditoResiduoMargin");
                            dt.Columns.Add("rfidDipRegVeloce");
                            dt.Columns.Add("rfidGenRegVeloce");
                            dt.Columns.Add("mouse");
                            // The fifteen array entries must keep the column order above, with
                            // "Normal" first and mouse's "1" last.
                            dt.Rows.Add(new string[15] { nido_view.IMPOSTAZIONI_VISUALIZZAZIONE,
                                                         nido_view.IMPOSTAZIONI_VISX,
                                                         nido_view.IMPOSTAZIONI_VISY,
                                                         nido_view.IMPOSTAZIONI_VISW,
                                                         nido_view.IMPOSTAZIONI_VISH,
                                                         nido_view.IMPOSTAZIONI_STAMPASCHEDABIMBO,
                                                         nido_view.IMPOSTAZIONI_SPEECH,
                                                         nido_view.IMPOSTAZIONI_AVVISOANTRIT,
                                                         nido_view.IMPOSTAZIONI_BLOCCORICARICHE,
                                                         nido_view.IMPOSTAZIONI_BLOCCORICARICHE_MARGIN,
                                                         nido_view.IMPOSTAZIONI_CREDITORESIDUO,
                                                         nido_view.IMPOSTAZIONI_CREDITORESIDUO_MARGIN,
                                                         nido_view.IMPOSTAZIONI_RFIDDIPREGVELOCE,
                                                         nido_view.IMPOSTAZIONI_RFIDGENREGVELOCE,
                                                         nido_view.IMPOSTAZIONI_MOUSE
                                                         });
                            return dt;
                    }
                    // Reached only for a table name the View variant does not define.
                    break;
                // The Sync variant knows three tables: database, RFID and a reduced impostazioni.
                case SoftwareUtils.VER_INFOASILO_SYNC: // InfoAsilo Sync
                    switch (tableName)
                    {
                        // Twelve columns: the View's nine followed by sediIDTampone,
                        // sediNomiTampone and sediNomiBreviTampone, all three empty by default.
                        case "database":
                            dt = new DataTable("database");
                            dt.Columns.Add("host");
                            dt.Columns.Add("user");
                            dt.Columns.Add("pass");
                            dt.Columns.Add("schema");
                            dt.Columns.Add("sistemaTamponeAbilitato");
                            dt.Columns.Add("hostTampone");
                            dt.Columns.Add("userTampone");
                            dt.Columns.Add("passTampone");
                            dt.Columns.Add("schemaTampone");
                            dt.Columns.Add("sediIDTampone");
                            dt.Columns.Add("sediNomiTampone");
                            dt.Columns.Add("sediNomiBreviTampone");
                            dt.Rows.Add(new string[12] { asilo_sync.DATABASE_HOST,
                                                         asilo_sync.DATABASE_USER,
                                                         asilo_sync.DATABASE_PASS,
                                                         asilo_sync.DATABASE_SCHEMA,
                                                         asilo_sync.DATABASE_SISTEMATAMPONE_ABILITATO,
                                                         asilo_sync.DATABASE_HOST_TAMPONE,
                                                         asilo_sync.DATABASE_USER_TAMPONE,
                                                         asilo_sync.DATABASE_PASS_TAMPONE,
                                                         asilo_sync.DATABASE_SCHEMA_TAMPONE,
                                                         asilo_sync.DATABASE_SEDIID_TAMPONE,
                                                         asilo_sync.DATABASE_SEDINOMI_TAMPONE,
                                                         asilo_sync.DATABASE_SEDINOMIBREVI_TAMPONE });
                            return dt;
                        case "RFID":
                            dt = new DataTable("RFID");
                            dt.Columns.Add("keyboard_vcom");
                            dt.Columns.Add("portName");
                            dt.Columns.Add("baudRate");
                            dt.Columns.Add("dataBits");
                            dt.Columns.Add("parity");
                            dt.Columns.Add("stopBits");
                            dt.Columns.Add("handshake");
                            dt.Rows.Add(new string[7] { asilo_sync.RFID_KEYBOARD_VCOM,
                                                        asilo_sync.RFID_PORTNAME,
                                                        asilo_sync.RFID_BAUDRATE,
                                                        asilo_sync.RFID_DATABITS,
                                                        asilo_sync.RFID_PARITY,
                                                        asilo_sync.RFID_STOPBITS,
                                                        asilo_sync.RFID_HANDSHAKE });
                            return dt;
                        // Five columns, the same names and defaults as the last five value columns
                        // shared with the View table, with avvisoAntRit first.
                        case "impostazioni":
                            dt = new DataTable("impostazioni");
                            dt.Columns.Add("avvisoAntRit");
                            dt.Columns.Add("bloccoRicariche");
                            dt.Columns.Add("bloccoRicaricheMargin");
                            dt.Columns.Add("creditoResiduo");
                            dt.Columns.Add("creditoResiduoMargin");
                            dt.Rows.Add(new string[5] { asilo_sync.IMPOSTAZIONI_AVVISOANTRIT,
                                                        asilo_sync.IMPOSTAZIONI_BLOCCORICARICHE,
                                                        asilo_sync.IMPOSTAZIONI_BLOCCORICARICHE_MARGIN,
                                                        asilo_sync.IMPOSTAZIONI_CREDITORESIDUO,
                                                        asilo_sync.IMPOSTAZIONI_CREDITORESIDUO_MARGIN
                                                        });
                            return dt;
                    }
                    break;
            }
            // Null here means an unknown variant or table name. getValue then returns null and
            // setValue returns false.
            return null;
        }

        /// <summary>
        /// Looks up the default for one key of one table in the detected variant's struct,
        /// returning null when the variant, table or key has no case. It reads the same structs as
        /// regenerateTable, so a new field needs a case here and a column there before getValue can
        /// return it.
        /// </summary>
        private static string getDefaultValue(string table, string key)
        {
            // All six structs are built each time through their bool constructors, so every field
            // holds its default rather than null.
            _INFONIDO_ADMIN nido_admin = new _INFONIDO_ADMIN(true);
            _INFOMATERNA_ADMIN maternia_admin = new _INFOMATERNA_ADMIN(true);
            _INFONIDO_EDU nido_edu = new _INFONIDO_EDU(true);
            _INFOMATERNA_EDU maternia_edu = new _INFOMATERNA_EDU(true);
            _INFONIDO_VIEW nido_view = new _INFONIDO_VIEW(true);
            _INFOASILO_SYNC asilo_sync = new _INFOASILO_SYNC(true);

            // The variant is read again here, so the default chosen always belongs to the variant
            // checkVersion() reports at this moment.
            switch (SoftwareUtils.checkVersion())
            {
                case SoftwareUtils.VER_INFONIDO_ADMIN: // InfoNido Admin
                    switch (table)
                    {
                        // Keys must be spelled like the column names regenerateTable creates, for
                        // example "selectList" with a capital L, because getValue passes the same
                        // key to both.
                        case "database":
                            switch (key)
                            {
                                case "host":
                                    return nido_admin.DATABASE_HOST;
                                case "user":
                                    return nido_admin.DATABASE_USER;
                                case "pass":
                                    return nido_admin.DATABASE_PASS;
                                case "schema":
                                    return nido_admin.DATABASE_SCHEMA;
                                case "select":
                                    return nido_admin.DATABASE_SELECT;
                                case "selectList":
                                    return nido_admin.DATABASE_SELECTLIST;
                            }
                            // An unknown key breaks out of both inner switches, and the method
                            // returns null at the end.
                            break;
                        case "webcam":
                            switch (key)
                            {
                                case "id":
                                    // "-1" comes back as text, so a caller needing an index parses
                                    // it to the integer -1.
                                    return nido_admin.WEBCAM_ID;
                            }
                            break;
                        // These seven keys match the RFID column names exactly, including the
                        // underscore in keyboard_vcom.
                        case "RFID":
                            switch (key)
                            {
                                case "keyboard_vcom":
                                    return nido_admin.RFID_KEYBOARD_VCOM;
                                case "portName":
                                    return nido_admin.RFID_PORTNAME;
                                case "baudRate":
                                    return nido_admin.RFID_BAUDRATE;
                                case "dataBits":
                                    return nido_admin.RFID_DATABITS;
                                case "parity":
                                    return nido_admin.RFID_PARITY;
                                case "stopBits":
                                    return nido_admin.RFID_STOPBITS;
                                case "handshake":
                                    return nido_admin.RFID_HANDSHAKE;
                            }
                            break;
                        // Only generale and primaNota are known for admin "integrazione"; "cucina"
                        // returns null under this variant.
                        case "integrazione":
                            switch (key)
                            {
                                case "generale":
                                    return nido_admin.INTEGRAZIONE_GENERALE;
                                case "primaNota":
                                    return nido_admin.INTEGRAZIONE_PRIMANOTA;
                            }
                            break;
                        case "pagamenti":
                            switch (key)
                            {
                                case "f_periodo":
                                    return nido_admin.PAGAMENTI_F_PERIODO;
                                case "f_dataInizio":
                                    return nido_admin.PAGAMENTI_F_DATAINIZIO;
                                case "f_dataFine":
                                    return nido_admin.PAGAMENTI_F_DATAFINE;
                            }
                            break;
                        // Twelve keys, one for each documentiFiscali column, all prefixed with
                        // "last".
                        case "documentiFiscali":
                            switch (key)
                            {
                                case "lastTipoIns":
                                    return nido_admin.DOCUMENTIFISCALI_LASTTIPOINS;
                                case "lastTipoDocIns":
                                    return nido_admin.DOCUMENTIFISCALI_LASTTIPODOCINS;
                                case "lastNuovoDoc":
                                    return nido_admin.DOCUMENTIFISCALI_LASTNUOVODOC;
                                case "lastDataInizio":
                                    return nido_admin.DOCUMENTIFISCALI_LASTDATAINIZIO;
                                case "lastDataFine":
                                    return nido_admin.DOCUMENTIFISCALI_LASTDATAFINE;
                                case "lastArretrati":
                                    return nido_admin.DOCUMENTIFISCALI_LASTARRETRATI;
                                case "lastNuovoDocAuto":
                                    return nido_admin.DOCUMENTIFISCALI_LASTNUOVODOCAUTO;
                                case "lastDataInizioAuto":
                                    return nido_admin.DOCUMENTIFISCALI_LASTDATAINIZIOAUTO;
                                case "lastDataFineAuto":
                                    return nido_admin.DOCUMENTIFISCALI_LASTDATAFINEAUTO;
                                case "lastArretratiAuto":
                                    return nido_admin.DOCUMENTIFISCALI_LASTARRETRATIAUTO;
                                case "lastDataAuto":
                                    return nido_admin.DOCUMENTIFISCALI_LASTDATAAUTO;
                                case "lastRicTipoIns":
                                    return nido_admin.DOCUMENTIFISCALI_LASTRICTIPOINS;
                            }
                            break;
                        case "primaNota":
                            switch (key)
                            {
                                case "dettaglioIva":
                                    return nido_admin.PRIMANOTA_DETTAGLIOIVA;
                                case "DFDataPagamento":
                                    return nido_admin.PRIMANOTA_DFDATAPAGAMENTO;
                            }
                            break;
                        case "presDip":
                            switch (key)
                            {
                                case "arr":
                                    return nido_admin.PRESDIP_ARR;
                                case "oreAdulti":
                                    return nido_admin.PRESDIP_OREADULTI;
                                case "tollOreAdulti":
                                    return nido_admin.PRESDIP_TOLLOREADULTI;
                            }
                            break;
                        case "sms":
                            switch (key)
                            {
                                case "password":
                                    return nido_admin.SMS_PASSWORD;
                            }
                            break;
                        // Seven e-mail keys. smtpSsl returns "0" and smtpPort "25".
                        case "email":
                            switch (key)
                            {
                                case "nome":
                                    return nido_admin.EMAIL_NOME;
                                case "mail":
                                    return nido_admin.EMAIL_MAIL;
                                case "smtpAddr":
                                    return nido_admin.EMAIL_SMTPADDR;
                                case "smtpUser":
                                    return nido_admin.EMAIL_SMTPUSER;
                                case "smtpPass":
                                    return nido_admin.EMAIL_SMTPPASS;
                                case "smtpSsl":
                                    return nido_admin.EMAIL_SMTPSSL;
                                case "smtpPort":
                                    return nido_admin.EMAIL_SMTPPORT;
                            }
                            break;
                        // Ten notification keys. The *_Abilitate keys keep the underscore and
                        // capital A used by the column names.
                        case "notifiche":
                            switch (key)
                            {
                                case "dataInizio":
                                    return nido_admin.NOTIFICHE_DATAINIZIO;
                                case "pagAntGiorni":
                                    return nido_admin.NOTIFICHE_PAGANTGIORNI;
                                case "pagPostGiorni":
                                    return nido_admin.NOTIFICHE_PAGPOSTGIORNI;
                                case "ricaricheSoglia":
                                    return nido_admin.NOTIFICHE_RICARICHESOGLIA;
                                case "presBambini_Abilitate":
                                    return nido_admin.NOTIFICHE_PRESBAMBINI_ABILITATE;
                                case "presDipendenti_Abilitate":
                                    return nido_admin.NOTIFICHE_PRESDIPENDENTI_ABILITATE;
                                case "ricariche_Abilitate":
                                    return nido_admin.NOTIFICHE_RICARICHE_ABILITATE;
                                case "contratti_Abilitate":
                                    return nido_admin.NOTIFICHE_CONTRATTI_ABILITATE;
                                case "pagamenti_Abilitate":
                                    return nido_admin.NOTIFICHE_PAGAMENTI_ABILITATE;
                                case "docFiscali_Abilitate":
                                    return nido_admin.NOTIFICHE_DOCFISCALI_ABILITATE;
                            }
                            break;
                        // These three gui keys give "0", "1" and "200" under this variant.
                        case "gui":
                            switch (key)
                            {
                                case "barraSuperiore":
                                    return nido_admin.GUI_BARRASUPERIORE;
                                case "menuLaterale":
                                    return nido_admin.GUI_MENULATERALE;
                                case "menuLateraleWidth":
                                    return nido_admin.GUI_MENULATERALEWIDTH;
                            }
                            break;
                    }
                    // Reached when the table name is not an admin table, leading to the final
                    // null.
                    break;
                // Same table and key set as the other admin variant, answered mostly from
                // maternia_admin.
                case SoftwareUtils.VER_INFOMATERNA_ADMIN: // InfoMaterna Admin
                    switch (table)
                    {
                        case "database":
                            switch (key)
                            {
                                case "host":
                                    return maternia_admin.DATABASE_HOST;
                                case "user":
                                    return maternia_admin.DATABASE_USER;
                                case "pass":
                                    return maternia_admin.DATABASE_PASS;
                                case "schema":
                                    return maternia_admin.DATABASE_SCHEMA;
                                case "select":
                                    return maternia_admin.DATABASE_SELECT;
                                case "selectList":
                                    return maternia_admin.DATABASE_SELECTLIST;
                            }
                            break;
                        case "webcam":
                            switch (key)
                            {
                                case "id":
                                    return maternia_admin.WEBCAM_ID;
                            }
                            break;
                        case "RFID":
                            switch (key)
                            {
                                case "keyboard_vcom":
                                    return maternia_admin.RFID_KEYBOARD_VCOM;
                                case "portName":
                                    return maternia_admin.RFID_PORTNAME;
                                case "baudRate":
                                    return maternia_admin.RFID_BAUDRATE;
                                case "dataBits":
                                    return maternia_admin.RFID_DATABITS;
                                case "parity":
                                    return maternia_admin.RFID_PARITY;
                                case "stopBits":
                                    return maternia_admin.RFID_STOPBITS;
                                case "handshake":
                                    return maternia_admin.RFID_HANDSHAKE;
                            }
                            break;
                        case "integrazione":
                            switch (key)
                            {
                                case "generale":
                                    return maternia_admin.INTEGRAZIONE_GENERALE;
                                case "primaNota":
                                    return maternia_admin.INTEGRAZIONE_PRIMANOTA;
                            }
                            break;
                        case "pagamenti":
                            switch (key)
                            {
                                case "f_periodo":
                                    return maternia_admin.PAGAMENTI_F_PERIODO;
                                case "f_dataInizio":
                                    return maternia_admin.PAGAMENTI_F_DATAINIZIO;
                                case "f_dataFine":
                                    return maternia_admin.PAGAMENTI_F_DATAFINE;
                            }
                            break;
                        case "documentiFiscali":
                            switch (key)
                            {
                                case "lastTipoIns":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTTIPOINS;
                                case "lastTipoDocIns":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTTIPODOCINS;
                                case "lastNuovoDoc":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTNUOVODOC;
                                case "lastDataInizio":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTDATAINIZIO;
                                case "lastDataFine":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTDATAFINE;
                                case "lastArretrati":
                                    return nido_admin.DOCUMENTIFISCALI_LASTARRETRATI;
                                case "lastNuovoDocAuto":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTNUOVODOCAUTO;
                                case "lastDataInizioAuto":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTDATAINIZIOAUTO;
                                case "lastDataFineAuto":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTDATAFINEAUTO;
                                case "lastArretratiAuto":
                                    return nido_admin.DOCUMENTIFISCALI_LASTARRETRATIAUTO;
                                case "lastDataAuto":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTDATAAUTO;
                                case "lastRicTipoIns":
                                    return maternia_admin.DOCUMENTIFISCALI_LASTRICTIPOINS;
                            }
                            break;
                        // Two keys, dettaglioIva and DFDataPagamento, the latter starting with two
                        // capitals as in the column name.
                        case "primaNota":
                            switch (key)
                            {
                                case "dettaglioIva":
                                    return maternia_admin.PRIMANOTA_DETTAGLIOIVA;
                                case "DFDataPagamento":
                                    return maternia_admin.PRIMANOTA_DFDATAPAGAMENTO;
                            }
                            break;
                        case "presDip":
                            switch (key)
                            {
                                case "arr":
                                    return maternia_admin.PRESDIP_ARR;
                                case "oreAdulti":
                                    return maternia_admin.PRESDIP_OREADULTI;
                                case "tollOreAdulti":
                                    return maternia_admin.PRESDIP_TOLLOREADULTI;
                            }
                            break;
                        case "sms":
                            switch (key)
                            {
                                case "password":
                                    return maternia_admin.SMS_PASSWORD;
                            }
                            break;
                        case "email":
                            switch (key)
                            {
                                case "nome":
                                    return maternia_admin.EMAIL_NOME;
                                case "mail":
                                    return maternia_admin.EMAIL_MAIL;
                                case "smtpAddr":
                                    return maternia_admin.EMAIL_SMTPADDR;
                                case "smtpUser":
                                    return maternia_admin.EMAIL_SMTPUSER;
                                case "smtpPass":
                                    return maternia_admin.EMAIL_SMTPPASS;
                                case "smtpSsl":
                                    return maternia_admin.EMAIL_SMTPSSL;
                                case "smtpPort":
                                    return maternia_admin.EMAIL_SMTPPORT;
                            }
                            break;
                        case "notifiche":
                            switch (key)
                            {
                                case "dataInizio":
                                    return maternia_admin.NOTIFICHE_DATAINIZIO;
                                case "pagAntGiorni":
                                    return maternia_admin.NOTIFICHE_PAGANTGIORNI;
                                case "pagPostGiorni":
                                    return maternia_admin.NOTIFICHE_PAGPOSTGIORNI;
                                case "ricaricheSoglia":
                                    return maternia_admin.NOTIFICHE_RICARICHESOGLIA;
                                case "presBambini_Abilitate":
                                    return maternia_admin.NOTIFICHE_PRESBAMBINI_ABILITATE;
                                case "presDipendenti_Abilitate":
                                    return maternia_admin.NOTIFICHE_PRESDIPENDENTI_ABILITATE;
                                case "ricariche_Abilitate":
                                    return maternia_admin.NOTIFICHE_RICARICHE_ABILITATE;
                                case "contratti_Abilitate":
                                    return maternia_admin.NOTIFICHE_CONTRATTI_ABILITATE;
                                case "pagamenti_Abilitate":
                                    return maternia_admin.NOTIFICHE_PAGAMENTI_ABILITATE;
                                case "docFiscali_Abilitate":
                                    return maternia_admin.NOTIFICHE_DOCFISCALI_ABILITATE;
                            }
                            break;
                        case "gui":
                            switch (key)
                            {
                                case "barraSuperiore":
                                    return maternia_admin.GUI_BARRASUPERIORE;
                                case "menuLaterale":
                                    return maternia_admin.GUI_MENULATERALE;
                                case "menuLateraleWidth":
                                    return maternia_admin.GUI_MENULATERALEWIDTH;
                            }
                            break;
                    }
                    break;
                // The _EDU keys cover the seven tables regenerateTable builds for this variant,
                // and values come back as "True"/"False" strings rather than "0"/"1".
                case SoftwareUtils.VER_INFONIDO_EDU: // InfoNido Edu
                    switch (table)
                    {
                        case "database":
                            switch (key)
                            {
                                case "host":
                                    return nido_edu.DATABASE_HOST;
                                case "user":
                                    return nido_edu.DATABASE_USER;
                                case "pass":
                                    return nido_edu.DATABASE_PASS;
                                case "schema":
                                    return nido_edu.DATABASE_SCHEMA;
                            }
                            break;
                        // "enable" is the only key of both schedaSezione and autocomplete, so the
                        // table name alone decides which default is returned.
                        case "schedaSezione":
                            switch (key)
                            {
                                case "enable":
                                    return nido_edu.SCHEDASEZIONE_ENABLE;
                            }
                            break;
                        case "autocomplete":
                            switch (key)
                            {
                                case "enable":
                                    return nido_edu.AUTOCOMPLETE_ENABLE;
                            }
                            break;
                        case "integrazione":
                            switch (key)
                            {
                                case "cucina":
                                    return nido_edu.INTEGRAZIONE_CUCINA;
                            }
                            break;
                        case "avvisi":
                            switch (key)
                            {
                                case "popupRegistrazioni":
                                    return nido_edu.AVVISI_POPUPREGISTRAZIONI;
                            }
                            break;
                        case "personalizzazioni":
                            switch (key)
                            {
                                case "fotoBimbi":
                                    return nido_edu.PERSONALIZZAZIONI_FOTOBIMBI;
                                case "viewOnlyPres":
                                    return nido_edu.PERSONALIZZAZIONI_VIEWONLYPRES;
                                case "presRealTime":
                                    return nido_edu.PERSONALIZZAZIONI_PRESREALTIME;
                            }
                            break;
                        // Eight keys, spelled spunMattino and spunPomeriggio to match the columns.
                        case "schede":
                            switch (key)
                            {
                                case "comunicazioni":
                                    return nido_edu.SCHEDE_COMUNICAZIONI;
                                case "attivita":
                                    return nido_edu.SCHEDE_ATTIVITA;
                                case "spunMattino":
                                    return nido_edu.SCHEDE_SPUNTMATTINO;
                                case "pranzo":
                                    return nido_edu.SCHEDE_PRANZO;
                                case "spunPomeriggio":
                                    return nido_edu.SCHEDE_SPUNTPOMERIGGIO;
                                case "cena":
                                    return nido_edu.SCHEDE_CENA;
                                case "riposi":
                                    return nido_edu.SCHEDE_RIPOSI;
                                case "scariche":
                                    return nido_edu.SCHEDE_SCARICHE;
                            }
                            break;
                    }
                    break;
                // Same keys as the other _EDU variant, answered from maternia_edu with its three
                // differing defaults.
                case SoftwareUtils.VER_INFOMATERNA_EDU: // InfoMaterna Edu
                    switch (table)
                    {
                        case "database":
                            switch (key)
                            {
                                case "host":
                                    return maternia_edu.DATABASE_HOST;
                                case "user":
                                    return maternia_edu.DATABASE_USER;
                                case "pass":
                                    return maternia_edu.DATABASE_PASS;
                                case "schema":
                                    return maternia_edu.DATABASE_SCHEMA;
                            }
                            break;
                        case "schedaSezione":
                            switch (key)
                            {
                                case "enable":
                                    return maternia_edu.SCHEDASEZIONE_ENABLE;
                            }
                            break;
                        case "autocomplete":
                            switch (key)
                            {
                                case "enable":
                                    return maternia_edu.AUTOCOMPLETE_ENABLE;
                            }
                            break;
                        case "integrazione":
                            switch (key)
                            {
                                case "cucina":
                                    return maternia_edu.INTEGRAZIONE_CUCINA;
                            }
                            break;
                        case "avvisi":
                            switch (key)
                            {
                                case "popupRegistrazioni":
                                    return maternia_edu.AVVISI_POPUPREGISTRAZIONI;
                            }
                            break;
                        case "personalizzazioni":
                            switch (key)
                            {
                                case "fotoBimbi":
                                    return maternia_edu.PERSONALIZZAZIONI_FOTOBIMBI;
                                case "viewOnlyPres":
                                    // This key reads the singular-named field, so "viewOnlyPres"
                                    // resolves under both _EDU variants.
                                    return maternia_edu.PERSONALIZZAZIONE_VIEWONLYPRES;
                                case "presRealTime":
                                    return maternia_edu.PERSONALIZZAZIONI_PRESREALTIME;
                            }
                            break;
                        case "schede":
                            switch (key)
                            {
                                case "comunicazioni":
                                    return maternia_edu.SCHEDE_COMUNICAZIONI;
                                case "attivita":
                                    return maternia_edu.SCHEDE_ATTIVITA;
                                case "spunMattino":
                                    return maternia_edu.SCHEDE_SPUNTMATTINO;
                                case "pranzo":
                                    return maternia_edu.SCHEDE_PRANZO;
                                case "spunPomeriggio":
                                    return maternia_edu.SCHEDE_SPUNTPOMERIGGIO;
                                case "cena":
                                    return maternia_edu.SCHEDE_CENA;
                                case "riposi":
                                    return maternia_edu.SCHEDE_RIPOSI;
                                case "scariche":
                                    return maternia_edu.SCHEDE_SCARICHE;
                            }
                            break;
                    }
                    break;
                // The View keys cover database with its tampone columns, infoView, RFID and
                // fifteen impostazioni keys.
                case SoftwareUtils.VER_INFONIDO_VIEW: // InfoNido View
                    switch (table)
                    {
                        case "database":
                            switch (key)
                            {
                                case "host":
                                    return nido_view.DATABASE_HOST;
                                case "user":
                                    return nido_view.DATABASE_USER;
                                case "pass":
                                    return nido_view.DATABASE_PASS;
                                case "schema":
                                    return nido_view.DATABASE_SCHEMA;
                                case "sistemaTamponeAbilitato":
                                    return nido_view.DATABASE_SISTEMATAMPONE_ABILITATO;
                                case "hostTampone":
                                    return nido_view.DATABASE_HOST_TAMPONE;
                                case "userTampone":
                                    return nido_view.DATABASE_USER_TAMPONE;
                                case "passTampone":
                                    return nido_view.DATABASE_PASS_TAMPONE;
                                case "schemaTampone":
                                    return nido_view.DATABASE_SCHEMA_TAMPONE;
                            }
                            break;
                        case "infoView":
                            switch (key)
                            {
                                case "keyControlPanel":
                                    return nido_view.INFOVIEW_KEYCONTROLPANEL;
                                case "suggerimenti":
                                    return nido_view.INFOVIEW_SUGGERIMENTI;
                            }
                            break;
                        case "RFID":
                            switch (key)
                            {
                                case "keyboard_vcom":
                                    return nido_view.RFID_KEYBOARD_VCOM;
                                case "portName":
                                    return nido_view.RFID_PORTNAME;
                                case "baudRate":
                                    return nido_view.RFID_BAUDRATE;
                                case "dataBits":
                                    return nido_view.RFID_DATABITS;
                                case "parity":
                                    return nido_view.RFID_PARITY;
                                case "stopBits":
                                    return nido_view.RFID_STOPBITS;
                                case "handshake":
                                    return nido_view.RFID_HANDSHAKE;
                            }
                            break;
                        // Fifteen keys, written in lower case as visx, visy, visw and vish, just
                        // as the columns are named.
                        case "impostazioni":
                            switch (key)
                            {
                                case "visualizzazione":
                                    return nido_view.IMPOSTAZIONI_VISUALIZZAZIONE;
                                case "visx":
                                    return nido_view.IMPOSTAZIONI_VISX;
                                case "visy":
                                    return nido_view.IMPOSTAZIONI_VISY;
                                case "visw":
                                    return nido_view.IMPOSTAZIONI_VISW;
                                case "vish":
                                    return nido_view.IMPOSTAZIONI_VISH;
                                case "stampaSchedaBimbo":
                                    return nido_view.IMPOSTAZIONI_STAMPASCHEDABIMBO;
                                case "speech":
                                    return nido_view.IMPOSTAZIONI_SPEECH;
                                case "avvisoAntRit":
                                    return nido_view.IMPOSTAZIONI_AVVISOANTRIT;
                                case "bloccoRicariche":
                                    return nido_view.IMPOSTAZIONI_BLOCCORICARICHE;
                                case "bloccoRicaricheMargin":
                                    return nido_view.IMPOSTAZIONI_BLOCCORICARICHE_MARGIN;
                                case "creditoResiduo":
                                    return nido_view.IMPOSTAZIONI_CREDITORESIDUO;
                                case "creditoResiduoMargin":
                                    return nido_view.IMPOSTAZIONI_CREDITORESIDUO_MARGIN;
                                case "rfidDipRegVeloce":
                                    return nido_view.IMPOSTAZIONI_RFIDDIPREGVELOCE;
                                case "rfidGenRegVeloce":
                                    return nido_view.IMPOSTAZIONI_RFIDGENREGVELOCE;
                                case "mouse":
                                    return nido_view.IMPOSTAZIONI_MOUSE;
                            }
                            break;
                    }
                    break;
                // The Sync keys cover twelve database columns, RFID and five impostazioni keys.
                // "visualizzazione" or "mouse" return null here.
                case SoftwareUtils.VER_INFOASILO_SYNC: // InfoAsilo Sync
                    switch (table)
                    {
                        case "database":
                            switch (key)
                            {
                                case "host":
                                    return asilo_sync.DATABASE_HOST;
                                case "user":
                                    return asilo_sync.DATABASE_USER;
                                case "pass":
                                    return asilo_sync.DATABASE_PASS;
                                case "schema":
                                    return asilo_sync.DATABASE_SCHEMA;
                                case "sistemaTamponeAbilitato":
                                    return asilo_sync.DATABASE_SISTEMATAMPONE_ABILITATO;
                                case "hostTampone":
                                    return asilo_sync.DATABASE_HOST_TAMPONE;
                                case "userTampone":
                                    return asilo_sync.DATABASE_USER_TAMPONE;
                                case "passTampone":
                                    return asilo_sync.DATABASE_PASS_TAMPONE;
                                case "schemaTampone":
                                    return asilo_sync.DATABASE_SCHEMA_TAMPONE;
                                // The three sedi keys default to empty strings, so a caller
                                // splitting them into lists gets empty input.
                                case "sediIDTampone":
                                    return asilo_sync.DATABASE_SEDIID_TAMPONE;
                                case "sediNomiTampone":
                                    return asilo_sync.DATABASE_SEDINOMI_TAMPONE;
                                case "sediNomiBreviTampone":
                                    return asilo_sync.DATABASE_SEDINOMIBREVI_TAMPONE;
                            }
                            break;
                        case "RFID":
                            switch (key)
                            {
                                case "keyboard_vcom":
                                    return asilo_sync.RFID_KEYBOARD_VCOM;
                                case "portName":
                                    return asilo_sync.RFID_PORTNAME;
                                case "baudRate":
                                    return asilo_sync.RFID_BAUDRATE;
                                case "dataBits":
                                    return asilo_sync.RFID_DATABITS;
                                case "parity":
                                    return asilo_sync.RFID_PARITY;
                                case "stopBits":
                                    return asilo_sync.RFID_STOPBITS;
                                case "handshake":
                                    return asilo_sync.RFID_HANDSHAKE;
                            }
                            break;
                        case "impostazioni":
                            switch (key)
                            {
                                case "avvisoAntRit":
                                    return asilo_sync.IMPOSTAZIONI_AVVISOANTRIT;
                                case "bloccoRicariche":
                                    return asilo_sync.IMPOSTAZIONI_BLOCCORICARICHE;
                                case "bloccoRicaricheMargin":
                                    return asilo_sync.IMPOSTAZIONI_BLOCCORICARICHE_MARGIN;
                                case "creditoResiduo":
                                    return asilo_sync.IMPOSTAZIONI_CREDITORESIDUO;
                                case "creditoResiduoMargin":
                                    return asilo_sync.IMPOSTAZIONI_CREDITORESIDUO_MARGIN;
                            }
                            break;
                    }
                    break;
            }
            // Null means the variant, table or key had no case. getValue passes that null on to
            // its own caller.
            return null;
        }
    }
}
