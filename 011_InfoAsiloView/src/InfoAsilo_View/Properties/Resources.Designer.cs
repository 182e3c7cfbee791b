namespace InfoAsilo_View.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoAsilo_View.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AboutBox_InfoNidoView {
            get {
                object obj = ResourceManager.GetObject("AboutBox_InfoNidoView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Agg18_AV {
            get {
                object obj = ResourceManager.GetObject("Agg18_AV", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string aggiornamentiAvvisoForzato {
            get {
                return ResourceManager.GetString("aggiornamentiAvvisoForzato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string aggiornamentiDbOnlyAdmin {
            get {
                return ResourceManager.GetString("aggiornamentiDbOnlyAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string aggiornamentiForzatoNonDisp {
            get {
                return ResourceManager.GetString("aggiornamentiForzatoNonDisp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string aggiornamentiGeneralError {
            get {
                return ResourceManager.GetString("aggiornamentiGeneralError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string aggiornamentiInstallObbligatorioExit {
            get {
                return ResourceManager.GetString("aggiornamentiInstallObbligatorioExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string aggiornamentiVerDbTroppoRecenteError {
            get {
                return ResourceManager.GetString("aggiornamentiVerDbTroppoRecenteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string aggiornamentiVerProgrTroppoRecenteError {
            get {
                return ResourceManager.GetString("aggiornamentiVerProgrTroppoRecenteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap aggiornamento {
            get {
                object obj = ResourceManager.GetObject("aggiornamento", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap assistenzaRemota_big {
            get {
                object obj = ResourceManager.GetObject("assistenzaRemota_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string assistenzaRemotaTeamViewerError {
            get {
                return ResourceManager.GetString("assistenzaRemotaTeamViewerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string attivazioneLicenzaObbligatorioExit {
            get {
                return ResourceManager.GetString("attivazioneLicenzaObbligatorioExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string autoConfigDatabaseError {
            get {
                return ResourceManager.GetString("autoConfigDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string autoConfigDatabaseGetError {
            get {
                return ResourceManager.GetString("autoConfigDatabaseGetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string autoConfigDatabaseInterrotta {
            get {
                return ResourceManager.GetString("autoConfigDatabaseInterrotta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap back_big {
            get {
                object obj = ResourceManager.GetObject("back_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Back_small {
            get {
                object obj = ResourceManager.GetObject("Back_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string backupDatabaseCryptError {
            get {
                return ResourceManager.GetString("backupDatabaseCryptError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string backupDatabaseDirectoryEmpty {
            get {
                return ResourceManager.GetString("backupDatabaseDirectoryEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string backupDatabaseError {
            get {
                return ResourceManager.GetString("backupDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Carrello_small {
            get {
                object obj = ResourceManager.GetObject("Carrello_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap chiavi_big {
            get {
                object obj = ResourceManager.GetObject("chiavi_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Clear_small {
            get {
                object obj = ResourceManager.GetObject("Clear_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap clock {
            get {
                object obj = ResourceManager.GetObject("clock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap conferma_big {
            get {
                object obj = ResourceManager.GetObject("conferma_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Conferma_small {
            get {
                object obj = ResourceManager.GetObject("Conferma_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Database_small {
            get {
                object obj = ResourceManager.GetObject("Database_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string databaseConnectionError {
            get {
                return ResourceManager.GetString("databaseConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string demoConvalidaLimit {
            get {
                return ResourceManager.GetString("demoConvalidaLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Floppy_small {
            get {
                object obj = ResourceManager.GetObject("Floppy_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GuideInLinea {
            get {
                object obj = ResourceManager.GetObject("GuideInLinea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GuideInLinea_big {
            get {
                object obj = ResourceManager.GetObject("GuideInLinea_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap info_big {
            get {
                object obj = ResourceManager.GetObject("info_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string InfoAsiloSyncError {
            get {
                return ResourceManager.GetString("InfoAsiloSyncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Integrazione_small {
            get {
                object obj = ResourceManager.GetObject("Integrazione_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenseRegModeObbligatorioExit {
            get {
                return ResourceManager.GetString("licenseRegModeObbligatorioExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaAttivazioneCheckError {
            get {
                return ResourceManager.GetString("licenzaAttivazioneCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaAttivazioneDemo {
            get {
                return ResourceManager.GetString("licenzaAttivazioneDemo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaAttivazioneSaveDbError {
            get {
                return ResourceManager.GetString("licenzaAttivazioneSaveDbError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaAttivazioneSaveLocalError {
            get {
                return ResourceManager.GetString("licenzaAttivazioneSaveLocalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaAttivazioneSaveRegError {
            get {
                return ResourceManager.GetString("licenzaAttivazioneSaveRegError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaAttivazioneSvuotamentoDatabase {
            get {
                return ResourceManager.GetString("licenzaAttivazioneSvuotamentoDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaCheckErrorReg {
            get {
                return ResourceManager.GetString("licenzaCheckErrorReg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaCheckErrorRinnovo {
            get {
                return ResourceManager.GetString("licenzaCheckErrorRinnovo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaDatabaseError {
            get {
                return ResourceManager.GetString("licenzaDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaDemoAutoErr {
            get {
                return ResourceManager.GetString("licenzaDemoAutoErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaInternetAttTelObbligatoria {
            get {
                return ResourceManager.GetString("licenzaInternetAttTelObbligatoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaInternetError {
            get {
                return ResourceManager.GetString("licenzaInternetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaInternetSerialeBloccato {
            get {
                return ResourceManager.GetString("licenzaInternetSerialeBloccato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaInternetSerialeInesistente {
            get {
                return ResourceManager.GetString("licenzaInternetSerialeInesistente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaRegistrazioneDemoOk {
            get {
                return ResourceManager.GetString("licenzaRegistrazioneDemoOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaRegistrazioneOk {
            get {
                return ResourceManager.GetString("licenzaRegistrazioneOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string licenzaSerialeCheckError {
            get {
                return ResourceManager.GetString("licenzaSerialeCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap loghi_InfoMaterna {
            get {
                object obj = ResourceManager.GetObject("loghi_InfoMaterna", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap loghi_InfoNido {
            get {
                object obj = ResourceManager.GetObject("loghi_InfoNido", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string logMailSend {
            get {
                return ResourceManager.GetString("logMailSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string maxAvviiDemoObbligatorioExit {
            get {
                return ResourceManager.GetString("maxAvviiDemoObbligatorioExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap opz_database {
            get {
                object obj = ResourceManager.GetObject("opz_database", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap opz_generale {
            get {
                object obj = ResourceManager.GetObject("opz_generale", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap opzioni_big {
            get {
                object obj = ResourceManager.GetObject("opzioni_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string opzioniCtrlPasswordNonNumerica {
            get {
                return ResourceManager.GetString("opzioniCtrlPasswordNonNumerica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string opzioniCtrlPasswordNonPresente {
            get {
                return ResourceManager.GetString("opzioniCtrlPasswordNonPresente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string opzioniDatabaseObbligatorioError {
            get {
                return ResourceManager.GetString("opzioniDatabaseObbligatorioError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string opzioniDatabaseObbligatorioExit {
            get {
                return ResourceManager.GetString("opzioniDatabaseObbligatorioExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string opzioniDatabaseReloadRiavvio {
            get {
                return ResourceManager.GetString("opzioniDatabaseReloadRiavvio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string opzioniGetValueError {
            get {
                return ResourceManager.GetString("opzioniGetValueError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string opzioniLoadValueError {
            get {
                return ResourceManager.GetString("opzioniLoadValueError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap power_off {
            get {
                object obj = ResourceManager.GetObject("power_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PresentationFrom_InfoNidoView {
            get {
                object obj = ResourceManager.GetObject("PresentationFrom_InfoNidoView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RegistrazioneSoftware {
            get {
                object obj = ResourceManager.GetObject("RegistrazioneSoftware", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RegistrazioneSoftware_small {
            get {
                object obj = ResourceManager.GetObject("RegistrazioneSoftware_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RFID_big {
            get {
                object obj = ResourceManager.GetObject("RFID_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RFID_small {
            get {
                object obj = ResourceManager.GetObject("RFID_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ScorciatoieTastiera {
            get {
                object obj = ResourceManager.GetObject("ScorciatoieTastiera", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string serverWebStartError {
            get {
                return ResourceManager.GetString("serverWebStartError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap shutdown_big {
            get {
                object obj = ResourceManager.GetObject("shutdown_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string singleIstanceError {
            get {
                return ResourceManager.GetString("singleIstanceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string speechLoadError {
            get {
                return ResourceManager.GetString("speechLoadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Stella_small {
            get {
                object obj = ResourceManager.GetObject("Stella_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SvuotamentoDatabase {
            get {
                object obj = ResourceManager.GetObject("SvuotamentoDatabase", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string svuotamentoDatabaseConfirm {
            get {
                return ResourceManager.GetString("svuotamentoDatabaseConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string svuotamentoDatabaseError {
            get {
                return ResourceManager.GetString("svuotamentoDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string svuotamentoDatabaseOk {
            get {
                return ResourceManager.GetString("svuotamentoDatabaseOk", resourceCulture);
            }
        }
    }
}
