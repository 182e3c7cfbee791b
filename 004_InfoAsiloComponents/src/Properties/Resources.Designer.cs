namespace InfoAsiloComponents.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto in Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoAsiloComponents.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore nella costruzione delle classi del database con autoConfigDatabase
        ///{0}.
        /// </summary>
        internal static string autoConfigDatabaseError {
            get {
                return ResourceManager.GetString("autoConfigDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore nel recupero delle informazioni in INFONIDO_DB.
        /// </summary>
        internal static string autoConfigDatabaseGetError {
            get {
                return ResourceManager.GetString("autoConfigDatabaseGetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La configurazione del database è stata interrotta.
        /// </summary>
        internal static string autoConfigDatabaseInterrotta {
            get {
                return ResourceManager.GetString("autoConfigDatabaseInterrotta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Back_small {
            get {
                object obj = ResourceManager.GetObject("Back_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Icon localizzata.
        /// </summary>
        internal static System.Drawing.Icon CentriCosto {
            get {
                object obj = ResourceManager.GetObject("CentriCosto", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap CentriCosto_48x {
            get {
                object obj = ResourceManager.GetObject("CentriCosto_48x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Clear_small {
            get {
                object obj = ResourceManager.GetObject("Clear_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Conferma_small {
            get {
                object obj = ResourceManager.GetObject("Conferma_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Conferma_smallp {
            get {
                object obj = ResourceManager.GetObject("Conferma_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a I dati immessi non verranno salvati su file di configurazione perchè hanno sede esportazione al bonus infocamere.
        /// </summary>
        internal static string configurazioneDatabaseExportModifyNotSave {
            get {
                return ResourceManager.GetString("configurazioneDatabaseExportModifyNotSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a I dati immessi non verranno salvati su file di configurazione perchè MODIFY_ON è = OFF in InfoNido_config.ini.
        /// </summary>
        internal static string configurazioneDatabaseModifyNotSave {
            get {
                return ResourceManager.GetString("configurazioneDatabaseModifyNotSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore nel salvataggio dei dati di configurazione nel file  INFONIDO_CONFIG.INI.
        /// </summary>
        internal static string configurazioneDatabaseSaveToFileError {
            get {
                return ResourceManager.GetString("configurazioneDatabaseSaveToFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Icon localizzata.
        /// </summary>
        internal static System.Drawing.Icon Conti {
            get {
                object obj = ResourceManager.GetObject("Conti", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Icon localizzata.
        /// </summary>
        internal static System.Drawing.Icon Cucina {
            get {
                object obj = ResourceManager.GetObject("Cucina", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap DatabaseAuto_small {
            get {
                object obj = ResourceManager.GetObject("DatabaseAuto_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante il rilascio della connessione col database. Errore di connessione.
        /// </summary>
        internal static string databaseDisconnectionConnErr {
            get {
                return ResourceManager.GetString("databaseDisconnectionConnErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante il rilascio della connessione col database. Errore di connessione nel campo versione nella tabella INFONIDO_DB.
        /// </summary>
        internal static string databaseDisconnectionConnVersionErr {
            get {
                return ResourceManager.GetString("databaseDisconnectionConnVersionErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante il rilascio della connessione al database. $$$.
        /// </summary>
        internal static string databaseDisconnectionExit {
            get {
                return ResourceManager.GetString("databaseDisconnectionExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap DatabaseError {
            get {
                object obj = ResourceManager.GetObject("DatabaseError", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile salvare il nuovo elemento. Elemento già presente..
        /// </summary>
        internal static string databaseSaveResultConcurrency {
            get {
                return ResourceManager.GetString("databaseSaveResultConcurrency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore nel salvataggio dell&apos;elemento. $$$.
        /// </summary>
        internal static string databaseSaveResultError {
            get {
                return ResourceManager.GetString("databaseSaveResultError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Elementi collegati a &quot;$&quot; verranno cancellati.   Vuoi cancellare la sede in oggetto?.
        /// </summary>
        internal static string databaseSelectCancellaSedeConfirm {
            get {
                return ResourceManager.GetString("databaseSelectCancellaSedeConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;esportazione non è stata completata perchè si è verificato un errore di connessione con il database di SEDE $$$.
        /// </summary>
        internal static string databaseSelectConnectionError {
            get {
                return ResourceManager.GetString("databaseSelectConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verificare che tutti i dati siano stati inseriti correttamente perchè si è verificata un&apos;anomalia durante
        ///la lettura del database INFONIDO_DB.
        ///
        ///$$$  .
        /// </summary>
        internal static string databaseSelectDataEmpty {
            get {
                return ResourceManager.GetString("databaseSelectDataEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessuna sede selezionata..
        /// </summary>
        internal static string databaseSelectUnselect {
            get {
                return ResourceManager.GetString("databaseSelectUnselect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Floppy_small {
            get {
                object obj = ResourceManager.GetObject("Floppy_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Giustificazioni_smallp {
            get {
                object obj = ResourceManager.GetObject("Giustificazioni_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Login {
            get {
                object obj = ResourceManager.GetObject("Login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utente non ha i diritti necessari per l&apos;utilizzo della maschera &apos;$$$&apos;.
        /// </summary>
        internal static string loginAccessDenied {
            get {
                return ResourceManager.GetString("loginAccessDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tutti i campi sono obbligatori..
        /// </summary>
        internal static string loginAdminCreatorCampiObbligatori {
            get {
                return ResourceManager.GetString("loginAdminCreatorCampiObbligatori", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Credenziali errate..
        /// </summary>
        internal static string loginAdminCreatorPasswordError {
            get {
                return ResourceManager.GetString("loginAdminCreatorPasswordError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Si è riscontrato un errore durante il salvataggio delle credenziali di accesso del nuovo amministratore con login e password:  $$$.
        /// </summary>
        internal static string loginAdminCreatorSaveError {
            get {
                return ResourceManager.GetString("loginAdminCreatorSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nuova login aggiunta con successo..
        /// </summary>
        internal static string loginAdminCreatorSaveOk {
            get {
                return ResourceManager.GetString("loginAdminCreatorSaveOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utente già in uso..
        /// </summary>
        internal static string loginAdminCreatorUserPresent {
            get {
                return ResourceManager.GetString("loginAdminCreatorUserPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessuna sede collegata all&apos;utlizzo medico su nido trovata. Verificare nella maschera di configurazione medica che sia definita almeno una sede (per fornitura a nido).
        ///Per configurare accedere alle utenze Medico di Segreteria.
        ///.
        /// </summary>
        internal static string loginAdminSediError {
            get {
                return ResourceManager.GetString("loginAdminSediError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verificare l&apos;utente abbia i diritti di accesso e credenziali di login nel database di SEDE tramite maschera Fornitura menu Archivi &gt; voce Matricole.
        ///Limite di connessioni EDUCATORE superato..
        /// </summary>
        internal static string loginEduAccessoError {
            get {
                return ResourceManager.GetString("loginEduAccessoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Credenziale non valide.
        /// </summary>
        internal static string loginError {
            get {
                return ResourceManager.GetString("loginError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap Meno_smallp {
            get {
                object obj = ResourceManager.GetObject("Meno_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato possibile caricare le fasce.
        /// </summary>
        internal static string moduliCaricamentoFasceError {
            get {
                return ResourceManager.GetString("moduliCaricamentoFasceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a E&apos; stata definita l&apos;impostazione per permettere l&apos;accesso giornaliero dei bambini solo nel caso in cui le fasce siano state definite per giorno..
        /// </summary>
        internal static string moduliChangeFasceUnicheToGiorni {
            get {
                return ResourceManager.GetString("moduliChangeFasceUnicheToGiorni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a E&apos; stata definita l&apos;impostazione per permettere l&apos;accesso dei bambini indipendentemente dall&apos;ora giornaliera. Modificando questa impostazione verranno eliminate le fasce definite per ogni giorno. 
        ///
        ///Procedere con l&apos;operazione?.
        /// </summary>
        internal static string moduliChangeGiorniToFasceUniche {
            get {
                return ResourceManager.GetString("moduliChangeGiorniToFasceUniche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap OpzioniSistema_Asilo {
            get {
                object obj = ResourceManager.GetObject("OpzioniSistema_Asilo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap orologio_18x {
            get {
                object obj = ResourceManager.GetObject("orologio_18x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap RFID {
            get {
                object obj = ResourceManager.GetObject("RFID", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile aprire la porta per il tag dedicato alla connessione dell&apos;hardware RFID.
        ///Si sta già utilizzando un&apos;istanza di InfoNido configurata per lo stesso ambiente in modo incompatibile.
        ///Per configurare l&apos;utilizzo della porta per ambienti multipli accedere al pannello di configurazione RFID.
        ///Perfezionare l&apos;operazione chiudendo le maschere aperte, con riferimento al tag.
        ///Per inviare conferme ai tag è necessario chiudere questa maschera. ProseguiR [tutti i Messaggi]..
        /// </summary>
        internal static string rfidConnConcorrenteError {
            get {
                return ResourceManager.GetString("rfidConnConcorrenteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connessione hardware RFID non riuscita. $$$.
        /// </summary>
        internal static string rfidConnError {
            get {
                return ResourceManager.GetString("rfidConnError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connessione al lettore non riuscita, verificare che il lettore di TAG sia connesso correttamente [tutti i messaggi]..
        /// </summary>
        internal static string rfidConnLettoreAssenteError {
            get {
                return ResourceManager.GetString("rfidConnLettoreAssenteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi la disattivazione di tutti i tag assegnati a questo utente?.
        /// </summary>
        internal static string rfidRemoveAllTags {
            get {
                return ResourceManager.GetString("rfidRemoveAllTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a I gruppi devono terminare alla stessa ora in cui inizia lo stesso o stesso gruppo del giorno successivo.
        ///Controllare i gruppi: $$$.
        /// </summary>
        internal static string saveModuliBlocchiAccavallati {
            get {
                return ResourceManager.GetString("saveModuliBlocchiAccavallati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;orario di inizio deve terminare prima dell&apos;orario di fine.
        ///Controllare le fasce orarie $$$ della giornata.
        /// </summary>
        internal static string saveModuliOrariInizioFine {
            get {
                return ResourceManager.GetString("saveModuliOrariInizioFine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;orario degli eventi in pre e post evento deve rientrare nell&apos;arco delle fasce orarie relative ai moduli forniti..
        /// </summary>
        internal static string saveModuliPrePostOverLimit {
            get {
                return ResourceManager.GetString("saveModuliPrePostOverLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Formato errato del campo &apos;$&apos;.
        /// </summary>
        internal static string timeFormatError {
            get {
                return ResourceManager.GetString("timeFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap wait {
            get {
                object obj = ResourceManager.GetObject("wait", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
