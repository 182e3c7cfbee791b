namespace InfoAsiloComponents.Presenze {
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via
    ///   (scritta nello stile del generatore di Visual Studio per GestPresenzeBimboResource.resx).
    /// </summary>
    internal class GestPresenzeBimboResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal GestPresenzeBimboResource() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoAsiloComponents.Presenze.GestPresenzeBimboResource", typeof(GestPresenzeBimboResource).Assembly);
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
        internal static System.Drawing.Bitmap PresenzeBambini_small {
            get {
                object obj = ResourceManager.GetObject("PresenzeBambini_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile leggere l&apos;ora corrente dal database..
        /// </summary>
        internal static string databaseCurrentTimeError {
            get {
                return ResourceManager.GetString("databaseCurrentTimeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile cancellare la presenza selezionata: l&apos;$$$ è stata registrata automaticamente..
        /// </summary>
        internal static string delPresenzaAutoError {
            get {
                return ResourceManager.GetString("delPresenzaAutoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selezionare la presenza da cancellare..
        /// </summary>
        internal static string delPresenzaNonSel {
            get {
                return ResourceManager.GetString("delPresenzaNonSel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Le modifiche non sono state salvate. Uscire comunque?.
        /// </summary>
        internal static string exitUnsaved {
            get {
                return ResourceManager.GetString("exitUnsaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire il nome dell&apos;accompagnatore..
        /// </summary>
        internal static string regNewAccoNonAuthNomeEmpty {
            get {
                return ResourceManager.GetString("regNewAccoNonAuthNomeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il bambino non è iscritto a nessuna sezione nella data indicata: impossibile registrare la presenza..
        /// </summary>
        internal static string regNoSezione {
            get {
                return ResourceManager.GetString("regNoSezione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gli orari delle presenze si sovrappongono: controllare le entrate e le uscite..
        /// </summary>
        internal static string regOrariSovrapposti {
            get {
                return ResourceManager.GetString("regOrariSovrapposti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile registrare una presenza con un orario successivo a quello attuale..
        /// </summary>
        internal static string regOrarioFuturo {
            get {
                return ResourceManager.GetString("regOrarioFuturo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore nel salvataggio delle presenze..
        /// </summary>
        internal static string regSaveError {
            get {
                return ResourceManager.GetString("regSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L&apos;orario di uscita deve seguire quello di entrata..
        /// </summary>
        internal static string regUscitaPrecedenteEntrata {
            get {
                return ResourceManager.GetString("regUscitaPrecedenteEntrata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire l&apos;orario di entrata..
        /// </summary>
        internal static string timeFormatEmpty {
            get {
                return ResourceManager.GetString("timeFormatEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Formato errato dell&apos;orario: usare il formato hh:mm..
        /// </summary>
        internal static string timeFormatError {
            get {
                return ResourceManager.GetString("timeFormatError", resourceCulture);
            }
        }
    }
}
