/*
 * Wraps an AttesaF created in the constructor so callers can show, hide and close it; every call
 * checks att for null first.
 */
namespace InfoAsiloComponents
{
    public class Attesa
    {
        public AttesaF att;

        public Attesa()
        {
            att = new AttesaF();
        }

        public void Show()
        {
            if (att != null)
            {
                att.Show();
                att.Refresh();
            }
        }

        public void Show(bool longWait)
        {
            if (att != null)
            {
                // LongWait runs before Show, so it is applied before the display is refreshed.
                if (longWait)
                    att.LongWait();
                Show();
            }
        }

        public void Refresh()
        {

        }
        public void Hide()
        {
            if (att != null)
                att.Hide();
        }

        public void Close()
        {
            if (att != null)
            {
                att.Close();
                att.Dispose();
            }
            // Once att is null, later Show and Hide calls do nothing.
            att = null;
        }
    }
}
