/*
 * Holds one bambinoID string in a small value type; the only constructor copies its argument into
 * that public field unchanged.
 */
using System.Web;
using InfoNido;
using Net.Sgoliver.NRtfTree.Core;
using Net.Sgoliver.NRtfTree.Util;
using MySql.Data.MySqlClient;
using iTextSharp.text.xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace InfoAsiloStamp
{
    public struct BambinoParam
    {
        public string bambinoID;

        public BambinoParam(string _bambinoID)
        {
            this.bambinoID = _bambinoID;
        }
    }
}
