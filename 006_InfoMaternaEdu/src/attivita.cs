using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;

namespace InfoMaterna_Edu
{
    /// <summary>
    /// Editor delle voci della scheda aperta per il tipo corrente (la tabella "o", "a", "p", "c",
    /// "sm", "sp", "r" o "sc" della scheda). Le modifiche vanno direttamente nella scheda, che
    /// listaBimbi salva nel database.
    /// </summary>
    public class attivita : UserControl
    {
        private InfoNidoDB database;
        private listaBimbi listaBimbiUC;
        private DataSet scheda;
        private TipoEdit tipo;
        private bool dragDropEnable;
        private Rectangle dragBoxSrc = Rectangle.Empty;
        private DataGridView vociDGView;

        public attivita()
        {
            this.vociDGView = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.vociDGView)).BeginInit();
            this.SuspendLayout();
            this.vociDGView.AllowUserToAddRows = false;
            this.vociDGView.AllowUserToResizeRows = false;
            this.vociDGView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.vociDGView.BackgroundColor = SystemColors.Control;
            this.vociDGView.Dock = DockStyle.Fill;
            this.vociDGView.MultiSelect = false;
            this.vociDGView.Name = "vociDGView";
            this.vociDGView.RowHeadersVisible = false;
            this.vociDGView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.vociDGView.CellEndEdit += new DataGridViewCellEventHandler(this.vociDGView_CellEndEdit);
            this.vociDGView.UserDeletedRow += new DataGridViewRowEventHandler(this.vociDGView_UserDeletedRow);
            this.vociDGView.MouseDown += new MouseEventHandler(this.vociDGView_MouseDown);
            this.vociDGView.MouseMove += new MouseEventHandler(this.vociDGView_MouseMove);
            this.Controls.Add(this.vociDGView);
            this.Name = "attivita";
            this.Size = new Size(426, 590);
            ((System.ComponentModel.ISupportInitialize)(this.vociDGView)).EndInit();
            this.ResumeLayout(false);
            // Mono's grid builds its bound columns again when its handle is made (first display),
            // losing the headers set by setSchedaETipo (AssPopup, AssPopupAvanzato): under Mono
            // the handle is made before.
            if (Type.GetType("Mono.Runtime") != null) { IntPtr h = vociDGView.Handle; }
        }

        /// <summary>
        /// Mittente delle voci aggiunte: l'educatore (Nido) o l'insegnante (Materna).
        /// </summary>
        public static string getMittenteInsegnanteEducatore()
        {
            return MainForm.tipoAsilo == TipoAsilo.Nido ? "Educatore" : "Insegnante";
        }

        public void setListaBimbiUC(listaBimbi lista)
        {
            listaBimbiUC = lista;
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        /// <summary>
        /// Mostra la tabella del tipo dato della scheda. Con dragDrop le voci possono essere
        /// trascinate sui bambini o sulla sezione.
        /// </summary>
        public void setSchedaETipo(DataSet schedaOpen, TipoEdit tipoEdit, bool dragDrop)
        {
            scheda = schedaOpen;
            tipo = tipoEdit;
            dragDropEnable = dragDrop;
            vociDGView.DataSource = null;
            vociDGView.DataSource = getTable();
            foreach (DataGridViewColumn col in vociDGView.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                switch (col.Name)
                {
                    case "d": col.HeaderText = tipo == TipoEdit.Comunicazioni ? "Comunicazione" : "Descrizione"; col.FillWeight = 200; break;
                    case "s": col.HeaderText = MainForm.tipoAsilo == TipoAsilo.Nido ? "Gruppo" : "Sezione"; break;
                    case "m": col.HeaderText = "Mittente"; break;
                    case "i": col.HeaderText = "Inizio"; break;
                    case "f": col.HeaderText = "Fine"; break;
                    case "n": col.HeaderText = "Note"; break;
                    case "t": col.HeaderText = "Portata"; break;
                    case "q": col.HeaderText = "Quantità"; break;
                }
            }
        }

        public void vociTableEnable(bool enable)
        {
            vociDGView.Enabled = enable;
        }

        /// <summary>
        /// Seleziona la prima voce con la descrizione data.
        /// </summary>
        public void selVoce(string val)
        {
            DataTable dt = getTable();
            if (dt == null || !dt.Columns.Contains("d"))
                return;
            foreach (DataGridViewRow dgvr in vociDGView.Rows)
            {
                if (dgvr.Cells["d"].Value != null && dgvr.Cells["d"].Value.ToString().CompareTo(val) == 0)
                {
                    vociDGView.ClearSelection();
                    dgvr.Selected = true;
                    return;
                }
            }
        }

        public void selRow(int index)
        {
            if (index >= 0 && index < vociDGView.Rows.Count)
            {
                vociDGView.ClearSelection();
                vociDGView.Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// Dopo il salvataggio le voci vuote sono tolte e le altre riordinate: la tabella viene
        /// mostrata di nuovo, con le quantità salvate.
        /// </summary>
        public void aggiornaQuantita()
        {
            if (scheda != null)
                setSchedaETipo(scheda, tipo, dragDropEnable);
        }

        public void clearRows()
        {
            DataTable dt = getTable();
            if (dt == null)
                return;
            dt.Rows.Clear();
            aggiornaInfo();
        }

        public int rowsCount()
        {
            DataTable dt = getTable();
            return dt == null ? 0 : dt.Rows.Count;
        }

        /// <summary>
        /// Aggiunge una voce vuota (per tutta la sezione se è aperta la scheda della sezione) e
        /// la apre in modifica.
        /// </summary>
        public void addAndSelWhiteRow()
        {
            DataTable dt = getTable();
            if (dt == null)
                return;
            listaBimbiUC.addVoce(dt, "", listaBimbi.sezBimbo == TipoScheda.Sezione ? "Tutti" : "");
            int last = vociDGView.Rows.Count - 1;
            if (last < 0)
                return;
            selRow(last);
            string col = tipo == TipoEdit.Riposi ? "i" : "d";
            vociDGView.CurrentCell = vociDGView[col, last];
            vociDGView.BeginEdit(true);
        }

        private DataTable getTable()
        {
            if (scheda == null)
                return null;
            switch (tipo)
            {
                case TipoEdit.Comunicazioni: return scheda.Tables["o"];
                case TipoEdit.Attivita: return scheda.Tables["a"];
                case TipoEdit.Pranzo: return scheda.Tables["p"];
                case TipoEdit.Cena: return scheda.Tables["c"];
                case TipoEdit.SpunMat: return scheda.Tables["sm"];
                case TipoEdit.SpunPom: return scheda.Tables["sp"];
                case TipoEdit.Riposi: return scheda.Tables["r"];
                case TipoEdit.Scariche: return scheda.Tables["sc"];
            }
            return null;
        }

        private void aggiornaInfo()
        {
            if (listaBimbiUC != null)
                listaBimbiUC.updateInfoSchede();
        }

        private void vociDGView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            aggiornaInfo();
        }

        private void vociDGView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            aggiornaInfo();
        }

        private void vociDGView_MouseDown(object sender, MouseEventArgs e)
        {
            if (dragDropEnable && vociDGView.HitTest(e.X, e.Y).RowIndex >= 0)
                dragBoxSrc = new Rectangle(new Point(e.X, e.Y), new Size(1, 1));
            else
                dragBoxSrc = Rectangle.Empty;
        }

        /// <summary>
        /// Trascina le voci della scheda (come i menu di AutoCompleteUC): listaBimbi le aggiunge
        /// al bambino o alla sezione su cui vengono lasciate.
        /// </summary>
        private void vociDGView_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && dragBoxSrc != Rectangle.Empty
                && !dragBoxSrc.Contains(e.X, e.Y) && vociDGView.Columns.Contains("d") && !vociDGView.IsCurrentCellInEditMode)
            {
                dragBoxSrc = Rectangle.Empty;
                vociDGView.DoDragDrop(vociDGView, DragDropEffects.All);
            }
        }
    }
}
