using System;
using System.Drawing;
using System.Windows.Forms;
using InfoNido;
using InfoNido_Admin.Properties;

namespace InfoNido_Admin
{
    /// <summary>
    /// Dialogo della cucina che copia in un giorno della settimana visualizzata il menu e/o le note
    /// di un altro giorno (di un menu a scelta). Con "Recupera" chiama Cucina.executeRecupera e
    /// memorizza la data di partenza con Cucina.saveLastDateRecupera.
    /// </summary>
    public class RecuperaDay : Form
    {
        protected InfoNidoDB database;
        protected Cucina cucina;
        protected MenuUtils._menu menu;
        protected DateTime inizioSettimana;
        protected Label destinazioneLabel;
        protected DateTimePicker dataPicker;
        protected ComboBox menuCBox;
        protected CheckBox menuCheck;
        protected CheckBox noteCheck;
        protected Button recuperaButton;
        protected Button annullaButton;
        private int numDayDest;

        public RecuperaDay()
        {
            Label dataLabel = new Label();
            dataLabel.Text = "Recupera dal giorno:";
            dataLabel.SetBounds(12, 45, 130, 20);
            Label menuLabel = new Label();
            menuLabel.Text = "Menu:";
            menuLabel.SetBounds(12, 75, 130, 20);
            destinazioneLabel = new Label();
            destinazioneLabel.SetBounds(12, 12, 360, 20);
            dataPicker = new DateTimePicker();
            dataPicker.Format = DateTimePickerFormat.Long;
            dataPicker.SetBounds(150, 42, 220, 20);
            menuCBox = new ComboBox();
            menuCBox.DropDownStyle = ComboBoxStyle.DropDownList;
            menuCBox.SetBounds(150, 72, 220, 20);
            menuCheck = new CheckBox();
            menuCheck.Text = "Copia il menu";
            menuCheck.Checked = true;
            menuCheck.SetBounds(150, 102, 220, 20);
            noteCheck = new CheckBox();
            noteCheck.Text = "Copia le note";
            noteCheck.Checked = true;
            noteCheck.SetBounds(150, 126, 220, 20);
            recuperaButton = new Button();
            recuperaButton.Text = "Recupera";
            recuperaButton.Image = Resources.Conferma_small;
            recuperaButton.ImageAlign = ContentAlignment.MiddleLeft;
            recuperaButton.SetBounds(150, 160, 105, 28);
            recuperaButton.Click += new EventHandler(recuperaButton_Click);
            annullaButton = new Button();
            annullaButton.Text = "Annulla";
            annullaButton.DialogResult = DialogResult.Cancel;
            annullaButton.SetBounds(265, 160, 105, 28);
            Controls.AddRange(new Control[] { destinazioneLabel, dataLabel, dataPicker, menuLabel, menuCBox, menuCheck, noteCheck, recuperaButton, annullaButton });
            AcceptButton = recuperaButton;
            CancelButton = annullaButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(385, 200);
            Text = "Recupera giorno";
            Icon = Resources.Cucina;
        }

        public void setDatabase(InfoNidoDB db)
        {
            database = db;
        }

        protected void setMenu(Cucina parent, DateTime data, DateTime lunedi, MenuUtils._menu listaMenu, int menuIndex)
        {
            cucina = parent;
            menu = listaMenu;
            inizioSettimana = lunedi.Date;
            dataPicker.Value = data.Date;
            menuCBox.Items.Clear();
            menuCBox.Items.AddRange(menu.listaNomi);
            if (menuIndex >= 0 && menuIndex < menuCBox.Items.Count)
                menuCBox.SelectedIndex = menuIndex;
        }

        /// <param name="parent">Finestra della cucina da aggiornare</param>
        /// <param name="data">Giorno di partenza proposto</param>
        /// <param name="numDayDest">Giorno di arrivo: 0=lun,...6=dom</param>
        /// <param name="lunedi">Lunedì della settimana visualizzata</param>
        /// <param name="listaMenu">Menu disponibili</param>
        /// <param name="menuIndex">Menu proposto</param>
        public void setParameters(Cucina parent, DateTime data, int numDayDest, DateTime lunedi, MenuUtils._menu listaMenu, int menuIndex)
        {
            setMenu(parent, data, lunedi, listaMenu, menuIndex);
            this.numDayDest = numDayDest;
            destinazioneLabel.Text = "Giorno di destinazione: " + inizioSettimana.AddDays(numDayDest).ToLongDateString();
        }

        /// <summary>
        /// Controlla le scelte; restituisce l'ID del menu di partenza o null se non valide.
        /// </summary>
        protected string controllaScelte()
        {
            if (menuCBox.SelectedIndex < 0)
            {
                MessageBox.Show(Resources.cucinaSelMenu, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            return menu.listaID[menuCBox.SelectedIndex];
        }

        protected virtual void recuperaButton_Click(object sender, EventArgs e)
        {
            string menuID = controllaScelte();
            if (menuID == null)
                return;
            cucina.executeRecupera(numDayDest, menuID, dataPicker.Value.Date, menuCheck.Checked, noteCheck.Checked);
            cucina.saveLastDateRecupera(false, dataPicker.Value.Date, menuID);
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Come RecuperaDay, per l'intera settimana: copia i sette giorni a partire dal lunedì della
    /// settimana scelta nei sette giorni della settimana visualizzata.
    /// </summary>
    public class RecuperaWeek : RecuperaDay
    {
        public RecuperaWeek()
        {
            Text = "Recupera settimana";
        }

        /// <param name="parent">Finestra della cucina da aggiornare</param>
        /// <param name="data">Settimana di partenza proposta (un giorno qualsiasi)</param>
        /// <param name="lunedi">Lunedì della settimana visualizzata</param>
        /// <param name="listaMenu">Menu disponibili</param>
        /// <param name="menuIndex">Menu proposto</param>
        public void setParameters(Cucina parent, DateTime data, DateTime lunedi, MenuUtils._menu listaMenu, int menuIndex)
        {
            setMenu(parent, data, lunedi, listaMenu, menuIndex);
            destinazioneLabel.Text = "Settimana di destinazione: dal " + inizioSettimana.ToShortDateString() + " al " + inizioSettimana.AddDays(6).ToShortDateString();
        }

        /// <summary>
        /// Lunedì della settimana che contiene il giorno scelto.
        /// </summary>
        private DateTime lunediDi(DateTime giorno)
        {
            return giorno.Date.AddDays(-(((int)giorno.DayOfWeek + 6) % 7));
        }

        protected override void recuperaButton_Click(object sender, EventArgs e)
        {
            string menuID = controllaScelte();
            if (menuID == null)
                return;
            DateTime partenza = lunediDi(dataPicker.Value);
            for (int i = 0; i < 7; i++)
                cucina.executeRecupera(i, menuID, partenza.AddDays(i), menuCheck.Checked, noteCheck.Checked);
            cucina.saveLastDateRecupera(true, partenza, menuID);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
