/*
 * User control that lists the menus for MainForm.date and lets the user drag one of them out as a
 * grid of food items. setDatabase must be called before setTipo, because setTipo passes the stored
 * database to the menu query. setTipo rebuilds the list, and each menu row keeps in its Tag a grid
 * of foods filtered by meal. getHeight then sizes the control from that row count. The mouse
 * handlers share rowIndexSrc, dragBoxSrc and lastLeftMouseButtonState to turn a press-and-move on
 * a row into a single drag of that grid.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using InfoNido;

namespace InfoMaterna_Edu
{
    public partial class AutoCompleteUC : UserControl
    {
        /// <summary>
        /// Kept even when it is not connected; setDatabase only shows an error box in that case.
        /// </summary>
        private InfoNidoDB database;
        /// <summary>
        /// A 1x1 rectangle at the mouse-down point, or Rectangle.Empty when the press missed every
        /// row.
        /// </summary>
        private Rectangle dragBoxSrc;
        private int rowIndexSrc;
        /// <summary>
        /// Set to true once a drag has started, so that one press of the left button starts at most
        /// one drag. It is cleared by any move made with the button released.
        /// </summary>
        private bool lastLeftMouseButtonState;
        public enum Tipo { Pranzo, Cena, SpunMat, SpunPom };

        public AutoCompleteUC()
        {
            InitializeComponent();
        }


        public void setDatabase(InfoNidoDB db)
        {
            database = db;
            if (!database.isConnect())
                MessageBox.Show(InfoMaterna_Edu.Properties.Resources.databaseConnectionError,
                                "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void setTipo(Tipo selectTipo)
        {
            /* Imposto il tipo di menu visualizzato */
            DateTime dateTime = MainForm.date;
            menuDGView.Rows.Clear();

            /* stampa Menu */
            string power = "";
            // Maps the meal type to the label compared against column "p". If a value outside the
            // enum is passed, power stays "" and only rows whose "p" is null or empty match.
            switch (selectTipo)
            {
                case Tipo.Pranzo:
                    power = "Pranzo";
                    break;
                case Tipo.Cena:
                    power = "Cena";
                    break;
                case Tipo.SpunMat:
                    power = "Colazione";
                    break;
                case Tipo.SpunPom:
                    power = "Merenda";
                    break;
            }

            /* prendo un set di tabelle che contengono la tipologia di giorni di ogni misti di ogni menu */
            DataSet GiorniOCE = CalMenuUtils.GetListaMenuDSetInData(dateTime, MainForm.asiloString, database);
            foreach (DataTable table in GiorniOCE.Tables)
            {
                // This grid is never added to the control's children; it only holds the filtered
                // foods and becomes the drag payload through the cell Tag.
                DataGridView dgh = new DataGridView();
                dgh.AllowUserToAddRows = false;
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = "d";
                column.HeaderText = "Alimento";
                dgh.Columns.Add(column);

                foreach (DataRow row in table.Rows)
                {
                    // Rows whose "p" is null belong to every meal; the other rows are kept only
                    // when their text equals power exactly.
                    if (row["p"] is DBNull || row["p"].ToString().CompareTo(power) == 0)
                    {
                        int rowIndex = dgh.Rows.Add();
                        DataGridViewRow dgr = dgh.Rows[rowIndex];
                        if (!(row["d"] is DBNull)) dgr.Cells["d"].Value = row["d"].ToString();
                    }
                }

                int rowMenu = menuDGView.Rows.Add();
                // The name must contain "%%%", since index 1 is read. "Menu A%%%Inverno" gives the
                // text "Menu A" and the tooltip "Inverno"; "Menu A%%%" leaves part 1 empty, so the
                // tooltip falls back to "Menu A".
                string[] nameInParts = table.TableName.Split(new string[] { "%%%" }, StringSplitOptions.None);
                if (nameInParts[1].Length == 0) nameInParts[1] = nameInParts[0];
                menuDGView["menu", rowMenu].Value = nameInParts[0];
                menuDGView["menu", rowMenu].ToolTipText = nameInParts[1];
                menuDGView["menu", rowMenu].Tag = dgh;
            }
            if(menuDGView.Rows.Count==0)
            {
                nessunMenuLabel.Visible = true;
            }
            else
            {
                nessunMenuLabel.Visible = false;
            }
            // Prevents the grid's default first-row selection from showing after a reload.
            menuDGView.ClearSelection();
        }

        /// <summary>
        /// Base 53 is the control's height with one row, and each extra row adds the 20-pixel row
        /// template height; from 11 rows on, the height is capped at 53+180=233 with a vertical
        /// scroll bar. For example, 4 rows give 53+3*20=113, and 10 rows already give 233. This
        /// also sets ScrollBars, so call it after setTipo.
        /// </summary>
        public int getHeight()
        {
            int height = 53;
            if (menuDGView.Rows.Count > 10)
            {
                height += 180;
                menuDGView.ScrollBars = ScrollBars.Vertical;
            }
            else if (menuDGView.Rows.Count > 1)
            {
                height += (menuDGView.Rows.Count - 1) * 20;
                menuDGView.ScrollBars = ScrollBars.None;
            }
            else
            {
                menuDGView.ScrollBars = ScrollBars.None;
            } 

            return height;
        }

        public void deSelMenu()
        {
            menuDGView.ClearSelection();
        }

        private void menuDGView_MouseDown(object sender, MouseEventArgs e)
        {
            // RowIndex is -1 when the press lands outside any row, for example on empty grid
            // background.
            rowIndexSrc = menuDGView.HitTest(e.X, e.Y).RowIndex;
            if (rowIndexSrc == -1)
                menuDGView.ClearSelection();                

            if (rowIndexSrc != -1)
            {
                // Remember the point where the mouse down occurred. 
                // The DragSize indicates the size that the mouse can move 
                // before a drag event should be started.                 
                Size dragSize = new Size(1, 1);
                // With a 1x1 box, only the press pixel itself is inside, so the first move away
                // from it starts the drag.
                dragBoxSrc = new Rectangle(new Point(e.X, e.Y), dragSize);
            }
            else
                // Reset the rectangle if the mouse is not over a row of the grid.
                dragBoxSrc = Rectangle.Empty;            
        }
                
        private void menuDGView_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (!lastLeftMouseButtonState)
                {
                    // If the mouse moves outside the rectangle, start the drag.
                    if (dragBoxSrc != Rectangle.Empty && !dragBoxSrc.Contains(e.X, e.Y))
                    {
                        // Checks that the row still exists, in case setTipo cleared the rows
                        // between the press and the move.
                        if (rowIndexSrc >= 0 && rowIndexSrc < menuDGView.Rows.Count)                            
                        {                            
                            DataGridView dg = (DataGridView)menuDGView["menu", rowIndexSrc].Tag;
                            // DoDragDrop returns only when the drag ends; the data passed is the
                            // food grid stored in the row's Tag.
                            menuDGView.DoDragDrop(dg, DragDropEffects.All);                            
                            lastLeftMouseButtonState = true;
                        }
                    }
                }
            }
            else
            {
                lastLeftMouseButtonState = false;
            }
        }       

        private void menuDGView_DragOver(object sender, DragEventArgs e)
        {
            // Accepts any data dragged over this menu grid with a Move effect.
            e.Effect = DragDropEffects.Move;
        }
    }
}
