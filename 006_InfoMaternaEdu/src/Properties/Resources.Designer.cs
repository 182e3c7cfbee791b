namespace InfoMaterna_Edu.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca delle stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un nome di membro, modificare il file .ResX, quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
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
        ///   Restituisce l'istanza di ResourceManager basata sulla cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoMaterna_Edu.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _1leftarrow {
            get {
                object obj = ResourceManager.GetObject("_1leftarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _1rightarrow {
            get {
                object obj = ResourceManager.GetObject("_1rightarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _2leftarrow {
            get {
                object obj = ResourceManager.GetObject("_2leftarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _2rightarrow {
            get {
                object obj = ResourceManager.GetObject("_2rightarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _3leftarrow {
            get {
                object obj = ResourceManager.GetObject("_3leftarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _3rightarrow {
            get {
                object obj = ResourceManager.GetObject("_3rightarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap a_20x {
            get {
                object obj = ResourceManager.GetObject("a_20x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AboutBox_InfoMaternaEdu {
            get {
                object obj = ResourceManager.GetObject("AboutBox_InfoMaternaEdu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AboutBox_InfoNidoEdu {
            get {
                object obj = ResourceManager.GetObject("AboutBox_InfoNidoEdu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string accediSezNoSelError {
            get {
                return ResourceManager.GetString("accediSezNoSelError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Acco_smallp {
            get {
                object obj = ResourceManager.GetObject("Acco_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AccoGray_smallp {
            get {
                object obj = ResourceManager.GetObject("AccoGray_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AccoPres_smallp {
            get {
                object obj = ResourceManager.GetObject("AccoPres_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap agenda_32x {
            get {
                object obj = ResourceManager.GetObject("agenda_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap agenda_43x {
            get {
                object obj = ResourceManager.GetObject("agenda_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string aggiornamentiAvvisoForzato {
            get {
                return ResourceManager.GetString("aggiornamentiAvvisoForzato", resourceCulture);
            }
        }
        
        internal static string aggiornamentiForzatoNonDisp {
            get {
                return ResourceManager.GetString("aggiornamentiForzatoNonDisp", resourceCulture);
            }
        }
        
        internal static string aggiornamentiGeneralError {
            get {
                return ResourceManager.GetString("aggiornamentiGeneralError", resourceCulture);
            }
        }
        
        internal static string aggiornamentiInstallObbligatorioExit {
            get {
                return ResourceManager.GetString("aggiornamentiInstallObbligatorioExit", resourceCulture);
            }
        }
        
        internal static string aggiornamentiVerDbTroppoRecenteError {
            get {
                return ResourceManager.GetString("aggiornamentiVerDbTroppoRecenteError", resourceCulture);
            }
        }
        
        internal static string aggiornamentiVerProgrTroppoRecenteError {
            get {
                return ResourceManager.GetString("aggiornamentiVerProgrTroppoRecenteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aggiornamento {
            get {
                object obj = ResourceManager.GetObject("aggiornamento", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AssistenzaClienti {
            get {
                object obj = ResourceManager.GetObject("AssistenzaClienti", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string assistenzaRemotaCheckCodeError {
            get {
                return ResourceManager.GetString("assistenzaRemotaCheckCodeError", resourceCulture);
            }
        }
        
        internal static string assistenzaRemotaCheckConnError {
            get {
                return ResourceManager.GetString("assistenzaRemotaCheckConnError", resourceCulture);
            }
        }
        
        internal static string assistenzaRemotaCheckConnKo {
            get {
                return ResourceManager.GetString("assistenzaRemotaCheckConnKo", resourceCulture);
            }
        }
        
        internal static string assistenzaRemotaCheckConnOk {
            get {
                return ResourceManager.GetString("assistenzaRemotaCheckConnOk", resourceCulture);
            }
        }
        
        internal static string assistenzaRemotaServerError {
            get {
                return ResourceManager.GetString("assistenzaRemotaServerError", resourceCulture);
            }
        }
        
        internal static string assistenzaRemotaServizioOnlineErorr {
            get {
                return ResourceManager.GetString("assistenzaRemotaServizioOnlineErorr", resourceCulture);
            }
        }
        
        internal static string assistenzaRemotaTeamViewerError {
            get {
                return ResourceManager.GetString("assistenzaRemotaTeamViewerError", resourceCulture);
            }
        }
        
        internal static string attivazioneLicenzaObbligatorioExit {
            get {
                return ResourceManager.GetString("attivazioneLicenzaObbligatorioExit", resourceCulture);
            }
        }
        
        internal static string autoConfigDatabaseError {
            get {
                return ResourceManager.GetString("autoConfigDatabaseError", resourceCulture);
            }
        }
        
        internal static string autoConfigDatabaseGetError {
            get {
                return ResourceManager.GetString("autoConfigDatabaseGetError", resourceCulture);
            }
        }
        
        internal static string autoConfigDatabaseInterrotta {
            get {
                return ResourceManager.GetString("autoConfigDatabaseInterrotta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Back_small {
            get {
                object obj = ResourceManager.GetObject("Back_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string backupDatabaseCryptError {
            get {
                return ResourceManager.GetString("backupDatabaseCryptError", resourceCulture);
            }
        }
        
        internal static string backupDatabaseDirectoryEmpty {
            get {
                return ResourceManager.GetString("backupDatabaseDirectoryEmpty", resourceCulture);
            }
        }
        
        internal static string backupDatabaseError {
            get {
                return ResourceManager.GetString("backupDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BarraDiStato_Sfondo {
            get {
                object obj = ResourceManager.GetObject("BarraDiStato_Sfondo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BarraLaterale_Sfondo {
            get {
                object obj = ResourceManager.GetObject("BarraLaterale_Sfondo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap calendario_32x {
            get {
                object obj = ResourceManager.GetObject("calendario_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap localizzata.
        /// </summary>
        internal static System.Drawing.Bitmap calendario_256x {
            get {
                object obj = ResourceManager.GetObject("calendario_256x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap calendario_43x {
            get {
                object obj = ResourceManager.GetObject("calendario_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap calendarioGiorno_43x {
            get {
                object obj = ResourceManager.GetObject("calendarioGiorno_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Carrello_small {
            get {
                object obj = ResourceManager.GetObject("Carrello_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Cestino_small {
            get {
                object obj = ResourceManager.GetObject("Cestino_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Clear_small {
            get {
                object obj = ResourceManager.GetObject("Clear_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Clear2_small {
            get {
                object obj = ResourceManager.GetObject("Clear2_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap clock {
            get {
                object obj = ResourceManager.GetObject("clock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Conferma_small {
            get {
                object obj = ResourceManager.GetObject("Conferma_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ConnTest_small {
            get {
                object obj = ResourceManager.GetObject("ConnTest_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cookie_32x {
            get {
                object obj = ResourceManager.GetObject("cookie_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cookie_43x {
            get {
                object obj = ResourceManager.GetObject("cookie_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap copy_18x {
            get {
                object obj = ResourceManager.GetObject("copy_18x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cornice {
            get {
                object obj = ResourceManager.GetObject("cornice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cornice_120_136 {
            get {
                object obj = ResourceManager.GetObject("cornice_120_136", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cornice_74_90 {
            get {
                object obj = ResourceManager.GetObject("cornice_74_90", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Database_small {
            get {
                object obj = ResourceManager.GetObject("Database_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string databaseConnectionError {
            get {
                return ResourceManager.GetString("databaseConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dateTime_43x {
            get {
                object obj = ResourceManager.GetObject("dateTime_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string demoConvalidaLimit {
            get {
                return ResourceManager.GetString("demoConvalidaLimit", resourceCulture);
            }
        }
        
        internal static string demoLimit {
            get {
                return ResourceManager.GetString("demoLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Edit_small {
            get {
                object obj = ResourceManager.GetObject("Edit_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Enter_22x {
            get {
                object obj = ResourceManager.GetObject("Enter_22x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Enter_27x {
            get {
                object obj = ResourceManager.GetObject("Enter_27x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Exit_27x {
            get {
                object obj = ResourceManager.GetObject("Exit_27x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Floppy_small {
            get {
                object obj = ResourceManager.GetObject("Floppy_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap food_32x {
            get {
                object obj = ResourceManager.GetObject("food_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap food_43x {
            get {
                object obj = ResourceManager.GetObject("food_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gabinetto_32x {
            get {
                object obj = ResourceManager.GetObject("gabinetto_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gabinetto_43x {
            get {
                object obj = ResourceManager.GetObject("gabinetto_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap games_32x {
            get {
                object obj = ResourceManager.GetObject("games_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap games_43x {
            get {
                object obj = ResourceManager.GetObject("games_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap giu_h10 {
            get {
                object obj = ResourceManager.GetObject("giu_h10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GuideInLinea {
            get {
                object obj = ResourceManager.GetObject("GuideInLinea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GuideInLinea_20x {
            get {
                object obj = ResourceManager.GetObject("GuideInLinea_20x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap home {
            get {
                object obj = ResourceManager.GetObject("home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap home_32x {
            get {
                object obj = ResourceManager.GetObject("home_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imgUserAssente {
            get {
                object obj = ResourceManager.GetObject("imgUserAssente", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InfoAsiloSyncError {
            get {
                return ResourceManager.GetString("InfoAsiloSyncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon InfoMaternaEdu {
            get {
                object obj = ResourceManager.GetObject("InfoMaternaEdu", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon InfoNidoEdu {
            get {
                object obj = ResourceManager.GetObject("InfoNidoEdu", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string licenseRegModeObbligatorioExit {
            get {
                return ResourceManager.GetString("licenseRegModeObbligatorioExit", resourceCulture);
            }
        }
        
        internal static string licenzaAttivazioneCheckError {
            get {
                return ResourceManager.GetString("licenzaAttivazioneCheckError", resourceCulture);
            }
        }
        
        internal static string licenzaAttivazioneDemo {
            get {
                return ResourceManager.GetString("licenzaAttivazioneDemo", resourceCulture);
            }
        }
        
        internal static string licenzaAttivazioneSaveDbError {
            get {
                return ResourceManager.GetString("licenzaAttivazioneSaveDbError", resourceCulture);
            }
        }
        
        internal static string licenzaAttivazioneSaveLocalError {
            get {
                return ResourceManager.GetString("licenzaAttivazioneSaveLocalError", resourceCulture);
            }
        }
        
        internal static string licenzaAttivazioneSaveRegError {
            get {
                return ResourceManager.GetString("licenzaAttivazioneSaveRegError", resourceCulture);
            }
        }
        
        internal static string licenzaAttivazioneSvuotamentoDatabase {
            get {
                return ResourceManager.GetString("licenzaAttivazioneSvuotamentoDatabase", resourceCulture);
            }
        }
        
        internal static string licenzaCheckErrorReg {
            get {
                return ResourceManager.GetString("licenzaCheckErrorReg", resourceCulture);
            }
        }
        
        internal static string licenzaCheckErrorRinnovo {
            get {
                return ResourceManager.GetString("licenzaCheckErrorRinnovo", resourceCulture);
            }
        }
        
        internal static string licenzaDatabaseError {
            get {
                return ResourceManager.GetString("licenzaDatabaseError", resourceCulture);
            }
        }
        
        internal static string licenzaDemoAutoErr {
            get {
                return ResourceManager.GetString("licenzaDemoAutoErr", resourceCulture);
            }
        }
        
        internal static string licenzaDemoMaxAvviiError {
            get {
                return ResourceManager.GetString("licenzaDemoMaxAvviiError", resourceCulture);
            }
        }
        
        internal static string licenzaInternetAttTelObbligatoria {
            get {
                return ResourceManager.GetString("licenzaInternetAttTelObbligatoria", resourceCulture);
            }
        }
        
        internal static string licenzaInternetError {
            get {
                return ResourceManager.GetString("licenzaInternetError", resourceCulture);
            }
        }
        
        internal static string licenzaInternetSerialeBloccato {
            get {
                return ResourceManager.GetString("licenzaInternetSerialeBloccato", resourceCulture);
            }
        }
        
        internal static string licenzaInternetSerialeInesistente {
            get {
                return ResourceManager.GetString("licenzaInternetSerialeInesistente", resourceCulture);
            }
        }
        
        internal static string licenzaRegistrazioneDemoOk {
            get {
                return ResourceManager.GetString("licenzaRegistrazioneDemoOk", resourceCulture);
            }
        }
        
        internal static string licenzaRegistrazioneOk {
            get {
                return ResourceManager.GetString("licenzaRegistrazioneOk", resourceCulture);
            }
        }
        
        internal static string licenzaSerialeCheckError {
            get {
                return ResourceManager.GetString("licenzaSerialeCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap loghi {
            get {
                object obj = ResourceManager.GetObject("loghi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap loghi_InfoMaterna {
            get {
                object obj = ResourceManager.GetObject("loghi_InfoMaterna", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Login {
            get {
                object obj = ResourceManager.GetObject("Login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Login_small {
            get {
                object obj = ResourceManager.GetObject("Login_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string loginError {
            get {
                return ResourceManager.GetString("loginError", resourceCulture);
            }
        }
        
        internal static string logMailSend {
            get {
                return ResourceManager.GetString("logMailSend", resourceCulture);
            }
        }
        
        internal static string maxAvviiDemoObbligatorioExit {
            get {
                return ResourceManager.GetString("maxAvviiDemoObbligatorioExit", resourceCulture);
            }
        }
        
        internal static string moduliViewFasceMulti {
            get {
                return ResourceManager.GetString("moduliViewFasceMulti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap New_small {
            get {
                object obj = ResourceManager.GetObject("New_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Note_smallp {
            get {
                object obj = ResourceManager.GetObject("Note_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NoteGray_smallp {
            get {
                object obj = ResourceManager.GetObject("NoteGray_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NotePres_smallp {
            get {
                object obj = ResourceManager.GetObject("NotePres_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NotePresGray_smallp {
            get {
                object obj = ResourceManager.GetObject("NotePresGray_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap opz_generale {
            get {
                object obj = ResourceManager.GetObject("opz_generale", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string opzioniDatabaseObbligatorioError {
            get {
                return ResourceManager.GetString("opzioniDatabaseObbligatorioError", resourceCulture);
            }
        }
        
        internal static string opzioniDatabaseObbligatorioExit {
            get {
                return ResourceManager.GetString("opzioniDatabaseObbligatorioExit", resourceCulture);
            }
        }
        
        internal static string opzioniDatabaseReloadRiavvio {
            get {
                return ResourceManager.GetString("opzioniDatabaseReloadRiavvio", resourceCulture);
            }
        }
        
        internal static string opzioniGetValueError {
            get {
                return ResourceManager.GetString("opzioniGetValueError", resourceCulture);
            }
        }
        
        internal static string opzioniLoadValueError {
            get {
                return ResourceManager.GetString("opzioniLoadValueError", resourceCulture);
            }
        }
        
        internal static string opzioniLoginEditPassDiversa {
            get {
                return ResourceManager.GetString("opzioniLoginEditPassDiversa", resourceCulture);
            }
        }
        
        internal static string opzioniLoginEditPassError {
            get {
                return ResourceManager.GetString("opzioniLoginEditPassError", resourceCulture);
            }
        }
        
        internal static string opzioniLoginEditPassMancante {
            get {
                return ResourceManager.GetString("opzioniLoginEditPassMancante", resourceCulture);
            }
        }
        
        internal static string opzioniLoginEditPassOK {
            get {
                return ResourceManager.GetString("opzioniLoginEditPassOK", resourceCulture);
            }
        }
        
        internal static string opzioniLoginEditPassOldError {
            get {
                return ResourceManager.GetString("opzioniLoginEditPassOldError", resourceCulture);
            }
        }
        
        internal static string opzioniRestartToApplyChanges {
            get {
                return ResourceManager.GetString("opzioniRestartToApplyChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap orologio_22x {
            get {
                object obj = ResourceManager.GetObject("orologio_22x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap p_20x {
            get {
                object obj = ResourceManager.GetObject("p_20x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pane_32x {
            get {
                object obj = ResourceManager.GetObject("pane_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pane_43x {
            get {
                object obj = ResourceManager.GetObject("pane_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Piu_17x {
            get {
                object obj = ResourceManager.GetObject("Piu_17x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap power_off {
            get {
                object obj = ResourceManager.GetObject("power_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PresentationFrom_InfoMaternaEdu {
            get {
                object obj = ResourceManager.GetObject("PresentationFrom_InfoMaternaEdu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PresentationFrom_InfoNidoEdu {
            get {
                object obj = ResourceManager.GetObject("PresentationFrom_InfoNidoEdu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap presenze_32x {
            get {
                object obj = ResourceManager.GetObject("presenze_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap presenze_43x {
            get {
                object obj = ResourceManager.GetObject("presenze_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string presenzeAllDataPrecRicWarning {
            get {
                return ResourceManager.GetString("presenzeAllDataPrecRicWarning", resourceCulture);
            }
        }
        
        internal static string presenzeAllSaldoNegativoWarning {
            get {
                return ResourceManager.GetString("presenzeAllSaldoNegativoWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PresenzeBambini_smallp {
            get {
                object obj = ResourceManager.GetObject("PresenzeBambini_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PresenzeBambiniGray_smallp {
            get {
                object obj = ResourceManager.GetObject("PresenzeBambiniGray_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PresenzeBambiniPres_smallp {
            get {
                object obj = ResourceManager.GetObject("PresenzeBambiniPres_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string presenzeDelPresenzeAuto {
            get {
                return ResourceManager.GetString("presenzeDelPresenzeAuto", resourceCulture);
            }
        }
        
        internal static string presenzeDelPresenzeError {
            get {
                return ResourceManager.GetString("presenzeDelPresenzeError", resourceCulture);
            }
        }
        
        internal static string presenzeIngressoUscitaInsertMulti {
            get {
                return ResourceManager.GetString("presenzeIngressoUscitaInsertMulti", resourceCulture);
            }
        }
        
        internal static string presenzeIngressoUscitaInsertSingle {
            get {
                return ResourceManager.GetString("presenzeIngressoUscitaInsertSingle", resourceCulture);
            }
        }
        
        internal static string presenzeRegIntroErrorMulti {
            get {
                return ResourceManager.GetString("presenzeRegIntroErrorMulti", resourceCulture);
            }
        }
        
        internal static string presenzeRegIntroErrorSingle {
            get {
                return ResourceManager.GetString("presenzeRegIntroErrorSingle", resourceCulture);
            }
        }
        
        internal static string presenzeRegUscitaPrecedenteEntrata {
            get {
                return ResourceManager.GetString("presenzeRegUscitaPrecedenteEntrata", resourceCulture);
            }
        }
        
        internal static string presenzeSingolaDataPrecRicWarning {
            get {
                return ResourceManager.GetString("presenzeSingolaDataPrecRicWarning", resourceCulture);
            }
        }
        
        internal static string presenzeSingolaSaldoNegativoWarning {
            get {
                return ResourceManager.GetString("presenzeSingolaSaldoNegativoWarning", resourceCulture);
            }
        }
        
        internal static string presenzeTimeFormatEmpty {
            get {
                return ResourceManager.GetString("presenzeTimeFormatEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap question_20x {
            get {
                object obj = ResourceManager.GetObject("question_20x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap recupera_18x {
            get {
                object obj = ResourceManager.GetObject("recupera_18x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RegistrazioneSoftware {
            get {
                object obj = ResourceManager.GetObject("RegistrazioneSoftware", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RegistrazioneSoftware_20x {
            get {
                object obj = ResourceManager.GetObject("RegistrazioneSoftware_20x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RegistrazioneSoftware_small {
            get {
                object obj = ResourceManager.GetObject("RegistrazioneSoftware_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaBambino_20x {
            get {
                object obj = ResourceManager.GetObject("schedaBambino_20x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaBambino_20x17 {
            get {
                object obj = ResourceManager.GetObject("schedaBambino_20x17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaBambino_22x {
            get {
                object obj = ResourceManager.GetObject("schedaBambino_22x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaBambinoVuota_22x {
            get {
                object obj = ResourceManager.GetObject("schedaBambinoVuota_22x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaBimbo_22x {
            get {
                object obj = ResourceManager.GetObject("schedaBimbo_22x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaSezione_18x {
            get {
                object obj = ResourceManager.GetObject("schedaSezione_18x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaSezione_256x {
            get {
                object obj = ResourceManager.GetObject("schedaSezione_256x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaSezione_43x {
            get {
                object obj = ResourceManager.GetObject("schedaSezione_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaSezioneBianca_43x {
            get {
                object obj = ResourceManager.GetObject("schedaSezioneBianca_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap schedaSezioneVuota_43x {
            get {
                object obj = ResourceManager.GetObject("schedaSezioneVuota_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SchedeGiornaliere_smallp {
            get {
                object obj = ResourceManager.GetObject("SchedeGiornaliere_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SchedeGiornaliereGray_smallp {
            get {
                object obj = ResourceManager.GetObject("SchedeGiornaliereGray_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SchedeGiornalierePres_smallp {
            get {
                object obj = ResourceManager.GetObject("SchedeGiornalierePres_smallp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap settings_20x {
            get {
                object obj = ResourceManager.GetObject("settings_20x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Sezioni_small {
            get {
                object obj = ResourceManager.GetObject("Sezioni_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string singleIstanceError {
            get {
                return ResourceManager.GetString("singleIstanceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Stampe_small {
            get {
                object obj = ResourceManager.GetObject("Stampe_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string stampeConfermaChiusura {
            get {
                return ResourceManager.GetString("stampeConfermaChiusura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Stella_small {
            get {
                object obj = ResourceManager.GetObject("Stella_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap su_h10 {
            get {
                object obj = ResourceManager.GetObject("su_h10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SvuotamentoDatabase {
            get {
                object obj = ResourceManager.GetObject("SvuotamentoDatabase", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string svuotamentoDatabaseConfirm {
            get {
                return ResourceManager.GetString("svuotamentoDatabaseConfirm", resourceCulture);
            }
        }
        
        internal static string svuotamentoDatabaseError {
            get {
                return ResourceManager.GetString("svuotamentoDatabaseError", resourceCulture);
            }
        }
        
        internal static string svuotamentoDatabaseOk {
            get {
                return ResourceManager.GetString("svuotamentoDatabaseOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tel_cell_13x {
            get {
                object obj = ResourceManager.GetObject("tel_cell_13x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tel_home_13x {
            get {
                object obj = ResourceManager.GetObject("tel_home_13x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tel_work_13x {
            get {
                object obj = ResourceManager.GetObject("tel_work_13x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string timeFormatError {
            get {
                return ResourceManager.GetString("timeFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tutti_43x {
            get {
                object obj = ResourceManager.GetObject("tutti_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap V_small {
            get {
                object obj = ResourceManager.GetObject("V_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap X_15x {
            get {
                object obj = ResourceManager.GetObject("X_15x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap X_small {
            get {
                object obj = ResourceManager.GetObject("X_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap XPress_15x {
            get {
                object obj = ResourceManager.GetObject("XPress_15x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Xpress_small {
            get {
                object obj = ResourceManager.GetObject("Xpress_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap z_32x {
            get {
                object obj = ResourceManager.GetObject("z_32x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap z_43x {
            get {
                object obj = ResourceManager.GetObject("z_43x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
