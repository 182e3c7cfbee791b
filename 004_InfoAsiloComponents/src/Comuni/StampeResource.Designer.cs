namespace InfoAsiloComponents.Comuni {
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via
    ///   (scritta nello stile del generatore di Visual Studio per StampeResource.resx).
    /// </summary>
    internal class StampeResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StampeResource() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoAsiloComponents.Comuni.StampeResource", typeof(StampeResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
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
        internal static System.Drawing.Bitmap Stampe_small {
            get {
                object obj = ResourceManager.GetObject("Stampe_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sono aperte più stampe: chiudere tutte le stampe?.
        /// </summary>
        internal static string stampeConfermaChiusura {
            get {
                return ResourceManager.GetString("stampeConfermaChiusura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il visualizzatore dei file PDF non è disponibile: installare un programma per la lettura dei PDF per visualizzare e stampare i documenti..
        /// </summary>
        internal static string stampePluginError {
            get {
                return ResourceManager.GetString("stampePluginError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile visualizzare la stampa: verificare che il visualizzatore dei file PDF sia installato correttamente..
        /// </summary>
        internal static string stampePluginViewError {
            get {
                return ResourceManager.GetString("stampePluginViewError", resourceCulture);
            }
        }
    }
}
