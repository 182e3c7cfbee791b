namespace InfoNido_Admin {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WizardVerificaIscrizioneBimboResource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal WizardVerificaIscrizioneBimboResource() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("InfoNido_Admin.WizardVerificaIscrizioneBimboResource", typeof(WizardVerificaIscrizioneBimboResource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap Back_small {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Back_small", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Piu_smallp {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Piu_smallp", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap RotateRight_smallp {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RotateRight_smallp", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Wizard_big {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Wizard_big", resourceCulture))); }
        }
    }
}
