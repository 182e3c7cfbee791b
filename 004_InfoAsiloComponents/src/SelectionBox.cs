using System;
using System.Windows.Forms;
using System.Reflection;
using InfoNido;

namespace InfoAsiloComponents
{
    /// <summary>
    /// ComboBox utilizzata per selezionare un generico adulto o bambino
    /// </summary>
    public class SelectionBox : ComboBox
    {
        private SelectionType tipoSelezione;

        /// <summary>
        /// Database da dove estrarre i dati
        /// </summary>
        public InfoNidoDB database;
        /// <summary>
        /// Id dell'elemento selezionato
        /// </summary>
        public string ID;

        public SelectionBox() {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void avviaSelezione() {
            Attesa attesa = new Attesa();
            attesa.Show();
            attesa.Refresh();

            // Loads the PediatriSelect window by name from the program's assembly (named by its
            // title, as in SelectBox), whatever TipoSelezione is set to.
            Type t = Type.GetType("InfoNido_Admin.PediatriSelect," + SoftwareUtils.getNameVersion());
            Type tTime = Type.GetType("InfoAsiloComponents.TimeBox");
            MethodInfo m = t.GetMethod("setDatabase");
            EventInfo e1 = t.GetEvent("selezionaId");
            Object o = Activator.CreateInstance(t);

            m.Invoke(o, new Object[] { database });

            Type tEvent = e1.EventHandlerType;
            MethodInfo mEvent = t.GetMethod("myEventHandler", BindingFlags.Instance | BindingFlags.Public);
            // The handler is bound by method name, so renaming selezionaID breaks this at run
            // time.
            Delegate d1 = Delegate.CreateDelegate(tEvent, this, "selezionaID");
            e1.AddEventHandler(o, d1);

            attesa.Close();
            (o as Form).ShowDialog(this);
        }

        /// <summary>
        /// Eseguito quando viene selezionato l'id dell'elemento selezionato nella schermata popup 
        /// </summary>
        /// <param name="sender">Oggetto che ha inviato l'evento</param>
        /// <param name="e">Informazioni sull'evento</param>
        public void selezionaID(Object sender, EventArgs e) {
            SelezionaEventArgs sea = (SelezionaEventArgs)e;
            // Stores only the ID; the visible items are not changed.
            ID = sea.id;
            sea.window.Close();
        }

        /// <summary>
        /// Può indicare se la combobox permetta la selezione di un adulto, di un bambino oppure di un cliente.
        /// </summary>
        [System.ComponentModel.Description("Abilita la selezione di un adulto")]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        public SelectionType TipoSelezione {
            get { return tipoSelezione; }
            // Each assignment adds another "Seleziona..." entry and selects it; Fornitore adds
            // nothing.
            set {
                switch (value) {
                    case SelectionType.Adulto:
                        this.SelectedItem = this.Items[this.Items.Add(new objItem("Seleziona...", null, "AdultiSelect"))];
                        break;
                    case SelectionType.Bambino:
                        this.SelectedItem = this.Items[this.Items.Add(new objItem("Seleziona...", null, "BimbiSelect"))];
                        break;
                    case SelectionType.Cliente:
                        this.SelectedItem = this.Items[this.Items.Add(new objItem("Seleziona...", null, "ClientiFornitoriSelect"))];
                        break;
                }
                tipoSelezione = value;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e) {
            if (SelectedItem == null)
                return;

            // The advanced entry is recognised by its text, so the label must stay "Seleziona...".
            if (((objItem)this.SelectedItem).nome == "Seleziona...") {
                // A height of 1 keeps the list from visibly opening while the window is shown.
                this.DropDownHeight = 1;
                avviaSelezione();
                OnSelezionaAdulto();
            } else
                base.OnMouseClick(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e) {
            base.OnSelectionChangeCommitted(e);
            OnSelezionaAdulto();
        }

        /// <summary>
        /// Generato alla selezione di un adulto.
        /// </summary>
        [System.ComponentModel.Category("Action")]
        [System.ComponentModel.Description("Generato alla selezione di un adulto.")]
        public event SelezionaAdultoHandler SelezionaAdulto;
        protected virtual void OnSelezionaAdulto() {
            if (SelezionaAdulto != null)
                SelezionaAdulto();
        }
        public delegate void SelezionaAdultoHandler();

        /// <summary>
        /// Lista delle selezioni che è possibile effettuare
        /// </summary>
        public enum SelectionType { Adulto, Bambino, Cliente, Fornitore }
    }
}
