using System;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// NumericUpDown che rende valido il numero scritto a ogni tasto, così ValueChanged scatta
    /// subito e non solo quando il controllo perde il fuoco.
    /// </summary>
    public class FixedNumericUpDown : NumericUpDown
    {
        protected override void OnKeyUp(KeyEventArgs e)
        {
            decimal valore;
            if (decimal.TryParse(Text, out valore) && valore >= Minimum && valore <= Maximum)
                ValidateEditText();
            base.OnKeyUp(e);
        }
    }
}
