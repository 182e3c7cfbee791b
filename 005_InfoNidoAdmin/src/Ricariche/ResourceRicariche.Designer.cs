namespace InfoNido_Admin.Ricariche {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceRicariche {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResourceRicariche() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("InfoNido_Admin.Ricariche.ResourceRicariche", typeof(ResourceRicariche).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Errore durante l&#x27;eliminazione della ricarica dal database.
        /// </summary>
        internal static string databaseDeleteError {
            get { return ResourceManager.GetString("databaseDeleteError", resourceCulture); }
        }

        /// <summary>
        ///   La data di scadenza deve essere successiva alla data di emissione.
        /// </summary>
        internal static string dataScadSuccessivaEmissione {
            get { return ResourceManager.GetString("dataScadSuccessivaEmissione", resourceCulture); }
        }

        /// <summary>
        ///   Eliminare la ricarica selezionata?
        /// </summary>
        internal static string delAvviso {
            get { return ResourceManager.GetString("delAvviso", resourceCulture); }
        }

        /// <summary>
        ///   La ricarica ha una data precedente a quella di altre ricariche dello stesso bambino. Eliminarla comunque?
        /// </summary>
        internal static string delDataPrecedenteError {
            get { return ResourceManager.GetString("delDataPrecedenteError", resourceCulture); }
        }

        /// <summary>
        ///   Il documento fiscale della ricarica è già aperto in modifica in un&#x27;altra finestra.
        /// </summary>
        internal static string docFiscaleGiaApertoInModifica {
            get { return ResourceManager.GetString("docFiscaleGiaApertoInModifica", resourceCulture); }
        }

        /// <summary>
        ///   Per questa ricarica è già stato emesso un documento fiscale.
        /// </summary>
        internal static string docFiscaleGiaEmesso {
            get { return ResourceManager.GetString("docFiscaleGiaEmesso", resourceCulture); }
        }

        /// <summary>
        ///   La ragione sociale della ricarica non è quella in uso: impossibile emettere il documento fiscale.
        /// </summary>
        internal static string docFiscaleRagSocialeNonInUso {
            get { return ResourceManager.GetString("docFiscaleRagSocialeNonInUso", resourceCulture); }
        }

        /// <summary>
        ///   Gli intestatari della ricarica non appartengono alle sedi in uso: impossibile emettere il documento fiscale.
        /// </summary>
        internal static string docFiscaleSediIntestatari {
            get { return ResourceManager.GetString("docFiscaleSediIntestatari", resourceCulture); }
        }

        /// <summary>
        ///   La ricarica è stata generata automaticamente: modificandola non verrà più aggiornata. Continuare?
        /// </summary>
        internal static string editRicaricaAutoAggiornamento {
            get { return ResourceManager.GetString("editRicaricaAutoAggiornamento", resourceCulture); }
        }

        /// <summary>
        ///   Ci sono modifiche non salvate alla ricarica. Uscire senza salvare?
        /// </summary>
        internal static string exitUnsaved {
            get { return ResourceManager.GetString("exitUnsaved", resourceCulture); }
        }

        /// <summary>
        ///   Nessun contratto attivo trovato per il bambino alla data indicata.
        /// </summary>
        internal static string insertError_ContrattoNonTrovato {
            get { return ResourceManager.GetString("insertError_ContrattoNonTrovato", resourceCulture); }
        }

        /// <summary>
        ///   Il modulo o servizio $$$ non è presente nel contratto del bambino.
        /// </summary>
        internal static string insertError_ModuloServizioNonTrovatoNelContratto {
            get { return ResourceManager.GetString("insertError_ModuloServizioNonTrovatoNelContratto", resourceCulture); }
        }

        /// <summary>
        ///   Nessun bambino con contratto attivo.
        /// </summary>
        internal static string listaContrattoAttBimbiVuota {
            get { return ResourceManager.GetString("listaContrattoAttBimbiVuota", resourceCulture); }
        }

        /// <summary>
        ///   Nessun bambino con consumi eccedenti le ricariche.
        /// </summary>
        internal static string listaEccedentiBimbiVuota {
            get { return ResourceManager.GetString("listaEccedentiBimbiVuota", resourceCulture); }
        }

        /// <summary>
        ///   Nessun bambino presente.
        /// </summary>
        internal static string listaTuttiBimbiVuota {
            get { return ResourceManager.GetString("listaTuttiBimbiVuota", resourceCulture); }
        }

        /// <summary>
        ///   Nessuna ricarica corrisponde ai filtri di visualizzazione.
        /// </summary>
        internal static string listaVuotaConFiltriVisualizzazione {
            get { return ResourceManager.GetString("listaVuotaConFiltriVisualizzazione", resourceCulture); }
        }

        /// <summary>
        ///   Nessuna ricarica presente per il bambino selezionato.
        /// </summary>
        internal static string listaVuotaSenzaFiltriVisualizzazione {
            get { return ResourceManager.GetString("listaVuotaSenzaFiltriVisualizzazione", resourceCulture); }
        }

        /// <summary>
        ///   La data della ricarica è precedente a quella di altre ricariche dello stesso bambino. Salvare comunque?
        /// </summary>
        internal static string saveDataPrecedenteError {
            get { return ResourceManager.GetString("saveDataPrecedenteError", resourceCulture); }
        }

        /// <summary>
        ///   Esiste già una ricarica dello stesso modulo o servizio con la stessa data.
        /// </summary>
        internal static string saveDataUgualeError {
            get { return ResourceManager.GetString("saveDataUgualeError", resourceCulture); }
        }

        /// <summary>
        ///   Il documento fiscale della ricarica risulta già pagato. Salvare comunque la ricarica?
        /// </summary>
        internal static string saveDocFiscalePagError {
            get { return ResourceManager.GetString("saveDocFiscalePagError", resourceCulture); }
        }

        /// <summary>
        ///   Selezionare il modulo o servizio da ricaricare.
        /// </summary>
        internal static string saveSelModSerError {
            get { return ResourceManager.GetString("saveSelModSerError", resourceCulture); }
        }
    }
}
