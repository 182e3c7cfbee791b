namespace InfoNido_Admin.SMS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceSMS {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceSMS() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InfoNido_Admin.SMS.ResourceSMS", typeof(ResourceSMS).Assembly);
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

        internal static string delConfirm {
            get {
                return ResourceManager.GetString("delConfirm", resourceCulture);
            }
        }
        
        internal static string delDestConfirm {
            get {
                return ResourceManager.GetString("delDestConfirm", resourceCulture);
            }
        }
        
        internal static string delSelectionError {
            get {
                return ResourceManager.GetString("delSelectionError", resourceCulture);
            }
        }
        
        internal static string errCellAdultoRifMancante {
            get {
                return ResourceManager.GetString("errCellAdultoRifMancante", resourceCulture);
            }
        }
        
        internal static string errCellDoppio {
            get {
                return ResourceManager.GetString("errCellDoppio", resourceCulture);
            }
        }
        
        internal static string errCellMancante {
            get {
                return ResourceManager.GetString("errCellMancante", resourceCulture);
            }
        }
        
        internal static string errCellSezDoppio {
            get {
                return ResourceManager.GetString("errCellSezDoppio", resourceCulture);
            }
        }
        
        internal static string errCellSezMancante {
            get {
                return ResourceManager.GetString("errCellSezMancante", resourceCulture);
            }
        }
        
        internal static string errCreditiInsufficienti {
            get {
                return ResourceManager.GetString("errCreditiInsufficienti", resourceCulture);
            }
        }
        
        internal static string errDestSenzaNumero {
            get {
                return ResourceManager.GetString("errDestSenzaNumero", resourceCulture);
            }
        }
        
        internal static string errFormantoNumCellInvio {
            get {
                return ResourceManager.GetString("errFormantoNumCellInvio", resourceCulture);
            }
        }
        
        internal static string errFormatoNumCell {
            get {
                return ResourceManager.GetString("errFormatoNumCell", resourceCulture);
            }
        }
        
        internal static string errFormatoNumCellSez {
            get {
                return ResourceManager.GetString("errFormatoNumCellSez", resourceCulture);
            }
        }
        
        internal static string errForwardMultiSelect {
            get {
                return ResourceManager.GetString("errForwardMultiSelect", resourceCulture);
            }
        }
        
        internal static string errForwardNoSelect {
            get {
                return ResourceManager.GetString("errForwardNoSelect", resourceCulture);
            }
        }
        
        internal static string errMittenteNonValido {
            get {
                return ResourceManager.GetString("errMittenteNonValido", resourceCulture);
            }
        }
        
        internal static string errTestoSmsNonValido {
            get {
                return ResourceManager.GetString("errTestoSmsNonValido", resourceCulture);
            }
        }
        
        internal static string errZeroCrediti {
            get {
                return ResourceManager.GetString("errZeroCrediti", resourceCulture);
            }
        }
        
        internal static string errZeroDestinatari {
            get {
                return ResourceManager.GetString("errZeroDestinatari", resourceCulture);
            }
        }

        internal static string invioEffettuato {
            get {
                return ResourceManager.GetString("invioEffettuato", resourceCulture);
            }
        }
        
        internal static string invioErrGenerico {
            get {
                return ResourceManager.GetString("invioErrGenerico", resourceCulture);
            }
        }
        
        internal static string invioErrInvio {
            get {
                return ResourceManager.GetString("invioErrInvio", resourceCulture);
            }
        }
        
        internal static string invioMessCreditiNecessari {
            get {
                return ResourceManager.GetString("invioMessCreditiNecessari", resourceCulture);
            }
        }
        
        internal static string invioMessDestRicevuti {
            get {
                return ResourceManager.GetString("invioMessDestRicevuti", resourceCulture);
            }
        }
    }
}
