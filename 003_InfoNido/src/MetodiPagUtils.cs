/*
 * Translates payment methods between the codes stored in the database (pagDB) and the labels shown
 * to users (pagString). The two arrays are paired by index, and lookups return null for unknown
 * input.
 */
using System;
using System.Collections.Generic;

namespace InfoNido
{
    public static class MetodiPagUtils
    {
        /// <summary>
        /// Both arrays must keep the same length and order. Index 0 is the default pair, and the
        /// two conversion methods rely on matching positions.
        /// </summary>
        private static string[] pagDB = {"ND", "CONT", "BL-P", "BN-B", "MAV", "RID", "RIBA", "BL-B-FR", "BANC", "ASSBANC", "MANDPAG", "CDR", "ALTRO"};
        private static string[] pagString = {"Non specificato", "Contanti", "Bollettino postale", "B. bancario", "MAv", "RID", "Ri.Ba.", "B. bancario Freccia", "Bancomat", "Assegno bancario", "Mandato di pagamento", "Carta di credito", "Altro"};

        public static string defaultDBValue()
        {
            return pagDB[0];
        }

        public static string defaultStringValue()
        {
            return pagString[0];
        }

        /// <summary>
        /// Joins the labels with "\n" and cuts off the trailing newline. The array has entries, so
        /// Substring never gets a negative length.
        /// </summary>
        public static string getListaString()
        {
            string res = "";
            foreach (string s in pagString)
            {
                res += s + "\n";
            }
            return res.Substring(0, res.Length - 1);
        }

        /// <summary>
        /// Returns a copy, so callers can change it without altering pagString.
        /// </summary>
        public static string[] getListaArray()
        {
            string[] res = new string[pagString.Length];
            pagString.CopyTo(res, 0);
            return res;
        }

        public static string DBValueToString(string value)
        {
            for (int i = 0; i < pagDB.Length; i++)
            {
                if (pagDB[i].CompareTo(value) == 0)
                {
                    return pagString[i];
                }
            }
            return null;
        }

        public static string stringToDBValue(string value)
        {
            for (int i = 0; i < pagString.Length; i++)
            {
                if (pagString[i].CompareTo(value) == 0)
                {
                    return pagDB[i];
                }
            }
            return null;
        }

    }
}
