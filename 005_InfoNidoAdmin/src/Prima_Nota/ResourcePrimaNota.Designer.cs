namespace InfoNido_Admin.Prima_Nota {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcePrimaNota {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResourcePrimaNota() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("InfoNido_Admin.Prima_Nota.ResourcePrimaNota", typeof(ResourcePrimaNota).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Selezionare una ragione sociale prima di aggiungere una voce.
        /// </summary>
        internal static string addVoceRagSocialeError {
            get { return ResourceManager.GetString("addVoceRagSocialeError", resourceCulture); }
        }

        /// <summary>
        ///   Ci sono modifiche non salvate alle operazioni. Salvare prima di continuare?
        /// </summary>
        internal static string controlSaveConti {
            get { return ResourceManager.GetString("controlSaveConti", resourceCulture); }
        }

        /// <summary>
        ///   L&#x27;operazione è collegata a un documento fiscale e non può essere eliminata da qui.
        /// </summary>
        internal static string delDocFiscaleError {
            get { return ResourceManager.GetString("delDocFiscaleError", resourceCulture); }
        }

        /// <summary>
        ///   Selezionare l&#x27;operazione da eliminare.
        /// </summary>
        internal static string delSelectionError {
            get { return ResourceManager.GetString("delSelectionError", resourceCulture); }
        }

        /// <summary>
        ///   Alcuni dati inseriti non sono corretti: controllare le celle evidenziate.
        /// </summary>
        internal static string errorDGView {
            get { return ResourceManager.GetString("errorDGView", resourceCulture); }
        }

        /// <summary>
        ///   Ci sono modifiche non salvate alla prima nota. Salvarle?
        /// </summary>
        internal static string exitUnsaved {
            get { return ResourceManager.GetString("exitUnsaved", resourceCulture); }
        }
    }
}
