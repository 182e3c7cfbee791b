/*
 * Converts unit-of-measure codes stored in the database into display labels, short symbols, price
 * labels and input-box kinds, and also maps labels back. The five arrays are parallel: index i
 * describes the same unit in each. Every lookup is a linear scan that returns the matching entry
 * of another array. It returns null, or BoxType.NULL, when nothing matches.
 */
using System;

namespace InfoNido
{
    /// <summary>
    /// Classe contenidora di metodi a supporto del controllo ServiziUMSelectBox. 
    /// </summary>
    public static class ServiziUMUtils
    {
        /// <summary>
        /// Kind of input box a quantity in this unit needs; NULL marks an unknown code.
        /// </summary>
        public enum BoxType
        {
            NULL,
            INT,
            DECIMAL,
            TEXT
        }

        /// <summary>
        /// Entries must be added or removed at the same index in all five arrays. For example,
        /// index 3 ties "kg" to "Chilogrammi (kg)", "€/kg" and DECIMAL.
        /// </summary>
        private static String[] umDB = new String[] { "nr", "h", "min", "kg", "l" };
        private static String[] umShort = new String[] { "nr", "h", "min", "kg", "l" };
        private static String[] umString = new String[] { "Numero (nr)", "Ore (h)", "Minuti (min)", "Chilogrammi (kg)", "Litri (l)" };
        private static String[] umPrice = new String[] { "€/nr", "€/ora", "€/minuto", "€/kg", "€/litro" };
        private static BoxType[] umBoxType = new BoxType[] { BoxType.INT, BoxType.TEXT, BoxType.INT, BoxType.DECIMAL, BoxType.DECIMAL };

        /// <summary>
        /// The default is whatever sits at index 0, so reordering the arrays changes it.
        /// </summary>
        public static String defaultDBValue()
        {
            return umDB[0];
        }
        public static String defaultStringValue()
        {
            return umString[0];
        }

        /// <summary>
        /// Joins the labels with newlines and cuts the final one with Substring.
        /// </summary>
        public static String getListaString()
        {
            String ris = "";
            foreach (String s in umString)
                ris += s + '\n';
            return ris.Substring(0, ris.Length - 1);
        }

        /// <summary>
        /// Returns the internal array itself, so a caller that writes into it changes the labels
        /// for every lookup.
        /// </summary>
        public static String[] getListaArray()
        {
            return umString;
        }

        /// <summary>
        /// string.CompareTo(null) returns a positive value, so a null code matches nothing and
        /// gives null.
        /// </summary>
        public static String DBValueToString(String value)
        {
            for (int i = 0; i < umDB.Length; i++)
            {
                if (umDB[i].CompareTo(value) == 0)
                    return umString[i];
            }
            return null;
        }

        public static String DBValueToShort(String value)
        {
            for (int i = 0; i < umDB.Length; i++)
            {
                if (umDB[i].CompareTo(value) == 0)
                    return umShort[i];
            }
            return null;
        }

        /// <summary>
        /// Works in reverse and needs the full label, for example "Ore (h)" gives "h".
        /// </summary>
        public static String stringToDBValue(String value)
        {
            for (int i = 0; i < umString.Length; i++)
            {
                if (umString[i].CompareTo(value) == 0)
                    return umDB[i];
            }
            return null;
        }
        public static String stringToPriceValue(String value)
        {
            for (int i = 0; i < umString.Length; i++)
            {
                if (umString[i].CompareTo(value) == 0)
                    return umPrice[i];
            }
            return null;
        }
        public static String DBValueToPrice(String value)
        {
            for (int i = 0; i < umDB.Length; i++)
            {
                if (umDB[i].CompareTo(value) == 0)
                    return umPrice[i];
            }
            return null;
        }

        /// <summary>
        /// For example, "h" gives TEXT, while any unlisted code gives BoxType.NULL.
        /// </summary>
        public static BoxType DBValueToBoxType(String value)
        {
            for (int i = 0; i < umDB.Length; i++)
            {
                if (umDB[i].CompareTo(value) == 0)
                    return umBoxType[i];
            }
            return BoxType.NULL;
        }
    }
}
