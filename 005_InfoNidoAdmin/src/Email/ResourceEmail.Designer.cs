namespace InfoNido_Admin.Email {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per i messaggi della finestra e-mail.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceEmail {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResourceEmail() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("InfoNido_Admin.Email.ResourceEmail", typeof(ResourceEmail).Assembly);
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

        internal static string delAllegatiConfirm {
            get {
                return ResourceManager.GetString("delAllegatiConfirm", resourceCulture);
            }
        }

        internal static string delDestConfirm {
            get {
                return ResourceManager.GetString("delDestConfirm", resourceCulture);
            }
        }

        internal static string errDestSenzaEmail {
            get {
                return ResourceManager.GetString("errDestSenzaEmail", resourceCulture);
            }
        }

        internal static string errFormatoEmailInvio {
            get {
                return ResourceManager.GetString("errFormatoEmailInvio", resourceCulture);
            }
        }

        internal static string errMittenteInvio {
            get {
                return ResourceManager.GetString("errMittenteInvio", resourceCulture);
            }
        }

        internal static string errZeroDestinatari {
            get {
                return ResourceManager.GetString("errZeroDestinatari", resourceCulture);
            }
        }

        internal static string invioEmailDestRicevuti {
            get {
                return ResourceManager.GetString("invioEmailDestRicevuti", resourceCulture);
            }
        }
    }
}
