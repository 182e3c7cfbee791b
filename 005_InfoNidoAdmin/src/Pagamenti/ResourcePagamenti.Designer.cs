namespace InfoNido_Admin.Pagamenti {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcePagamenti {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResourcePagamenti() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("InfoNido_Admin.Pagamenti.ResourcePagamenti", typeof(ResourcePagamenti).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Ci sono modifiche non salvate ai pagamenti. Uscire senza salvare?
        /// </summary>
        internal static string pagamentiExitUnsaved {
            get { return ResourceManager.GetString("pagamentiExitUnsaved", resourceCulture); }
        }

        /// <summary>
        ///   Le note del pagamento superano la lunghezza massima consentita.
        /// </summary>
        internal static string pagamentiNoteLength {
            get { return ResourceManager.GetString("pagamentiNoteLength", resourceCulture); }
        }

        /// <summary>
        ///   Ci sono modifiche non salvate ai pagamenti. Salvare prima di stampare?
        /// </summary>
        internal static string pagamentiStampaUnsaved {
            get { return ResourceManager.GetString("pagamentiStampaUnsaved", resourceCulture); }
        }

        /// <summary>
        ///   Alcuni documenti fiscali collegati ai pagamenti eliminati non possono essere aggiornati. Continuare comunque il salvataggio?
        /// </summary>
        internal static string saveDocFiscaliError {
            get { return ResourceManager.GetString("saveDocFiscaliError", resourceCulture); }
        }
    }
}
