using System;
using System.Windows.Forms;
using InfoNido;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Menu a tendina che mostra le ragioni sociali collegate a un elemento (centro di costo, conto...)
    /// e permette di cambiarle con la finestra Sedi_RagSociali. Le modifiche restano in param finché
    /// il chiamante non esegue saveToDB (dopo replaceRifID per un elemento nuovo).
    /// </summary>
    public class RagSocialiBox : ComboBox
    {
        private const string selezionaItem = "Seleziona...";

        private InfoNidoDB database;
        private ToolTip tip = new ToolTip();

        public RagSocialiParam param;

        public RagSocialiBox()
        {
            // Come in CentriCostoBox la selezione cambia solo col mouse.
            DropDownStyle = ComboBoxStyle.DropDownList;
            tip.IsBalloon = false;
            tip.AutomaticDelay = 1000;
            tip.ReshowDelay = 500;
            tip.ShowAlways = true;
            tip.ToolTipIcon = ToolTipIcon.None;
            tip.UseAnimation = false;
            tip.UseFading = false;
        }

        /// <summary>
        /// True quando l'utente ha cambiato le ragioni sociali e saveToDB non è ancora stato chiamato.
        /// </summary>
        public bool Insert { get { return param != null && param.insert; } }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        public void setParam(RagSocialiParam parameters)
        {
            param = parameters;
            aggiornaTesti();
        }

        /// <summary>
        /// Carica le ragioni sociali dell'elemento già salvato riferimentoID.
        /// </summary>
        public void setParam(RagSocialiBoxUtils.TipoTabella tipoTabella, string riferimentoID)
        {
            setParam(new RagSocialiParam(tipoTabella, riferimentoID, database));
        }

        /// <summary>
        /// Per un elemento nuovo: con ragSocialiSelezionate le ragioni sociali proposte sono quelle
        /// scelte nel RagSocialiSelectionBox, altrimenti nessuna.
        /// </summary>
        public void setParam(RagSocialiBoxUtils.TipoTabella tipoTabella, bool ragSocialiSelezionate)
        {
            RagSocialiParam p = new RagSocialiParam(tipoTabella, null, database);
            if (ragSocialiSelezionate)
                p.setNewFromRagSocialiSelezionate(database);
            setParam(p);
            // La proposta iniziale non è una modifica dell'utente; saveToDB la salva comunque.
            param.insert = false;
        }

        private void aggiornaTesti()
        {
            Items.Clear();
            Items.Add(param.getListaAttuale(database));
            Items.Add(selezionaItem);
            SelectedItem = Items[0];
        }

        public bool saveToDB()
        {
            bool result = param.saveToDB(database);
            if (result)
                param.insert = false;
            return result;
        }

        public void replaceRifID(string ID)
        {
            param.replaceRifID(ID);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (SelectedItem.ToString() == selezionaItem)
            {
                Sedi_RagSociali ragSociali = new Sedi_RagSociali();
                ragSociali.setParam_RagSociali(param);
                ragSociali.setDatabase(database, true);
                ragSociali.ShowDialog();
                aggiornaTesti();
            }
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            tip.RemoveAll();
            if (param != null && param.GetToolTipText() != null)
                tip.Show(param.GetToolTipText(), this, 4000);
        }
    }
}
