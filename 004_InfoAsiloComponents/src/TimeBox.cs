/*
 * A DateTimePicker restricted to HH:mm entry that can also hold no time at all. The private text
 * field is the real state: it holds "HH:mm" or "" regardless of Value. The empty state is drawn by
 * setting CustomFormat to a single space, and "__:__" serves as a placeholder while the control
 * has focus. The Text setter parses input and sets Value, and OnValueChanged keeps text in step
 * with Value while non-empty. Key handling clears on Back or Delete, and it seeds the hour when a
 * digit is typed into an empty box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    public class TimeBox : DateTimePicker
    {
        // Stringa di tempo correntemente presente nel componente
        private string text;

        public TimeBox()
        {
            // Impostazione proprieta' di default
            CustomFormat = "HH:mm";
            Format = DateTimePickerFormat.Custom;
            ShowUpDown = true;
            // This goes through the Text setter below, which blanks the format set just above, so
            // a new control starts empty.
            Text = "";
        }

        // Impostazione del testo dell'ora
        [Category("Behavior")]
        [Description("Orario impostato")]
        [Browsable(true)]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Controllo validita'
                if (value == null || value.Length == 0)
                {
                    // Svuotamento del testo
                    text = "";
                    CustomFormat = " ";
                    OnValueChanged(new EventArgs());
                    return;
                }
                DateTime time;
                // Today's date is prefixed and dots or commas become colons. For example, "8.30"
                // parses to today at 8:30 and gives text "08:30". Parsing follows the current
                // culture's date format.
                if (DateTime.TryParse(DateTime.Now.ToShortDateString() + " " + value.Replace(".", ":").Replace(",", ":"), out time))
                {
                    CustomFormat = "HH:mm";
                    // text is set before Value, so that OnValueChanged, if Value actually changes,
                    // sees a non-empty text and reformats it from the new Value instead of keeping
                    // it empty.
                    text = time.ToString("HH") + ":" + time.ToString("mm");
                    Value = time;
                }
                else
                {
                    // Impostazione testo vuoto
                    text = "";
                    CustomFormat = " ";
                    OnValueChanged(new EventArgs());
                    return;
                }
            }
        }

        // Imposta il componente in sola lettura
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Riferimento alla proprietà Enable")]
        public bool ReadOnly
        {
            set
            {
                // Read-only is mapped onto Enabled, so a read-only box is also disabled and cannot
                // take focus.
                Enabled = !value;
            }
            get
            {
                return !Enabled;
            }
        }

        public bool Empty
        {
            get
            {
                return (text == null || text.Length <= 0);
            }
        }
            

        // Overrides

        // Cambiamento del Value
        protected override void OnValueChanged(EventArgs eventargs)
        {
            // While text is empty, Value changes do not revive it, so the empty state survives
            // scrolling or programmatic changes.
            text = text.Length > 0 ? Value.ToString("HH") + ":" + Value.ToString("mm") : "";
            base.OnValueChanged(eventargs);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Se viene premuto BackSpace, viene cancellato tutto
            if (e.KeyData == Keys.Back || e.KeyData == Keys.Delete)
            {
                // Text = "" sets the blank format; the next line overrides it with the
                // placeholder, since the control still has focus.
                Text = "";
                CustomFormat = "__:__";
                return ;
            }

            // Only a digit key 0–9 sets hours; any other key leaves it empty and nothing happens.
            if (text.Length == 0)
            {
                string hours = "";

                // Automatic key management
                if (e.KeyCode == Keys.D0 || e.KeyCode == Keys.NumPad0)
                {
                    hours = "0";
                }
                if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
                {
                    hours = "1";
                }
                if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
                {
                    hours = "2";
                }
                if (e.KeyCode == Keys.D3 || e.KeyCode == Keys.NumPad3)
                {
                    hours = "3";
                }
                if (e.KeyCode == Keys.D4 || e.KeyCode == Keys.NumPad4)
                {
                    hours = "4";
                }
                if (e.KeyCode == Keys.D5 || e.KeyCode == Keys.NumPad5)
                {
                    hours = "5";
                }
                if (e.KeyCode == Keys.D6 || e.KeyCode == Keys.NumPad6)
                {
                    hours = "6";
                }
                if (e.KeyCode == Keys.D7 || e.KeyCode == Keys.NumPad7)
                {
                    hours = "7";
                }
                if (e.KeyCode == Keys.D8 || e.KeyCode == Keys.NumPad8)
                {
                    hours = "8";
                }
                if (e.KeyCode == Keys.D9 || e.KeyCode == Keys.NumPad9)
                {
                    hours = "9";
                }

                if (hours.Length == 1)
                {
                    // For example, pressing 7 gives Text "7:00", so text becomes "07:00". Then a
                    // right arrow and the same digit are queued to the focused control through
                    // SendKeys.
                    Text = hours + ":00";
                    Focus();
                    SendKeys.Send("{RIGHT}");
                    SendKeys.Send(hours);
                }
            }
        }

        // Ingresso nel controllo
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (text.Length == 0)
            {
                // Shows the placeholder only when no time is set; an existing time keeps its HH:mm
                // display.
                CustomFormat = "__:__";
            }
        }

        // Uscita dal controllo
        protected override void OnLeave(EventArgs e)
        {
            // Leaving with no time, or with the placeholder still shown, switches back to the
            // blank display.
            if (text.Length == 0 || CustomFormat.CompareTo("__:__") == 0)
            {
                CustomFormat = " ";
            }
            base.OnLeave(e);
        }

    }
}
