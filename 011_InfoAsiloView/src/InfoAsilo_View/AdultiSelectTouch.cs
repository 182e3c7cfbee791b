/*
 * Lists all adults from the adulti table by surname and name. On Associa tessera or a double click
 * it raises adultoSelect, passing this form and the chosen ID as a string. The form does not close
 * on selection; the handler receives it in the arguments. setDatabase must be called before the
 * form loads, otherwise the list stays empty.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;

namespace InfoAsilo_View
{
    /// <summary>
    /// Argomenti di AdultiSelectTouch.adultoSelect: la finestra di scelta e l'ID dell'adulto scelto.
    /// </summary>
    public class AdultiSelectTouchEventArgs : EventArgs
    {
        public Form form;
        public string id;

        public AdultiSelectTouchEventArgs(Form form, string id)
        {
            this.form = form;
            this.id = id;
        }
    }

    /// <summary>
    /// Scelta di un adulto a tocco (associazione delle tessere RFID dal menu di configurazione):
    /// elenco a caratteri grandi; la scelta solleva adultoSelect.
    /// </summary>
    public class AdultiSelectTouch : Form
    {
        public event EventHandler adultoSelect;

        private InfoNidoDB database;

        private ListBox adultiList;
        private Button selezionaButton;
        private Button indietroButton;

        public AdultiSelectTouch()
        {
            InitializeComponent();
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        private void AdultiSelectTouch_Load(object sender, EventArgs e)
        {
            Cursor.Show();
            if (Owner != null)
                TopMost = Owner.TopMost;

            DataTable adulti = new DataTable();
            if (database != null)
            {
                // In MySQL, CONCAT yields NULL if any argument is NULL, so IFNULL keeps an adult
                // with no first name listed under the surname alone.
                InfoNidoResult res = database.getResult(new MySqlCommand("SELECT ID, CONCAT(IFNULL(cognome,''), ' ', IFNULL(nome,'')) AS nomeCognome FROM adulti ORDER BY cognome, nome"));
                // A failed query leaves the empty table in place, so the list shows nothing
                // instead of failing.
                if (res != null && res.dataTable != null)
                    adulti = res.dataTable;
            }
            adultiList.DisplayMember = "nomeCognome";
            adultiList.ValueMember = "ID";
            adultiList.DataSource = adulti;
        }

        private void selezionaButton_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when the list is empty; with no subscriber, nothing happens.
            if (adultiList.SelectedValue == null || adultoSelect == null)
                return;
            adultoSelect(this, new AdultiSelectTouchEventArgs(this, adultiList.SelectedValue.ToString()));
        }

        private void indietroButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.adultiList = new ListBox();
            this.selezionaButton = new Button();
            this.indietroButton = new Button();
            this.SuspendLayout();
            // 
            // adultiList
            // 
            this.adultiList.Font = new Font("Microsoft Sans Serif", 16F);
            this.adultiList.IntegralHeight = false;
            this.adultiList.Location = new Point(12, 12);
            this.adultiList.Name = "adultiList";
            this.adultiList.Size = new Size(376, 330);
            this.adultiList.DoubleClick += new EventHandler(this.selezionaButton_Click);
            // 
            // selezionaButton
            // 
            this.selezionaButton.Font = new Font("Microsoft Sans Serif", 12F);
            this.selezionaButton.Image = Properties.Resources.RFID_small;
            this.selezionaButton.Location = new Point(203, 352);
            this.selezionaButton.Name = "selezionaButton";
            this.selezionaButton.Size = new Size(185, 60);
            this.selezionaButton.Text = "Associa tessera";
            this.selezionaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.selezionaButton.Click += new EventHandler(this.selezionaButton_Click);
            // 
            // indietroButton
            // 
            this.indietroButton.Font = new Font("Microsoft Sans Serif", 12F);
            this.indietroButton.Image = Properties.Resources.back_big;
            this.indietroButton.Location = new Point(12, 352);
            this.indietroButton.Name = "indietroButton";
            this.indietroButton.Size = new Size(185, 60);
            this.indietroButton.Text = "Indietro";
            this.indietroButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.indietroButton.Click += new EventHandler(this.indietroButton_Click);
            // 
            // AdultiSelectTouch
            // 
            this.ClientSize = new Size(400, 424);
            this.ControlBox = false;
            this.Controls.Add(this.adultiList);
            this.Controls.Add(this.selezionaButton);
            this.Controls.Add(this.indietroButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AdultiSelectTouch";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Associazione Tag RFID";
            this.Load += new EventHandler(this.AdultiSelectTouch_Load);
            this.ResumeLayout(false);
        }
    }
}
