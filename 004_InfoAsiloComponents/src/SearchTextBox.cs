using System;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Casella di ricerca: TextChangedDelay scatta quando il testo non cambia più da
    /// TextChangedDelayTimer millisecondi, così la ricerca non parte a ogni tasto.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        private Timer timer = new Timer();

        public event EventHandler TextChangedDelay;

        public SearchTextBox()
        {
            timer.Interval = 900;
            timer.Tick += new EventHandler(timer_Tick);
        }

        public int TextChangedDelayTimer
        {
            get { return timer.Interval; }
            set { timer.Interval = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            timer.Stop();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            if (TextChangedDelay != null)
                TextChangedDelay(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
