using System;
using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// NumericUpDown che solleva ValueChanged anche quando il valore viene scritto a mano,
    /// senza aspettare che il controllo perda il focus.
    /// </summary>
    public class FixedNumericUpDown : NumericUpDown
    {
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            decimal v;
            if (decimal.TryParse(Text, out v) && v >= Minimum && v <= Maximum && v != Value)
                Value = v;
        }
    }
}
