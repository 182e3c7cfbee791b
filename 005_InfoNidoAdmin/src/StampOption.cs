/*
 * Groups one parameter object, a parameter array, a Stamp and a category string into a single
 * value type filled by its constructor.
 */
using System.Windows.Forms;

using InfoAsiloStamp;

namespace InfoNido_Admin
{
    public struct StampOption
    {
        public object singleParam;
        public object[] multipleParam;
        public Stamp tipoStampa;
        public string categoria;

        /// <summary>
        /// Stores each argument as given, nulls included; struct copies still share one
        /// multipleParam array.
        /// </summary>
        public StampOption(object _singleParam, object[] _multipleParam, Stamp _tipoStampa, string _categoria)
        {
            this.singleParam = _singleParam;
            this.multipleParam = _multipleParam;
            this.tipoStampa = _tipoStampa;
            this.categoria = _categoria;
        }
    }
}
