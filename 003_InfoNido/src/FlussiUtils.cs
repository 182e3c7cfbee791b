/*
 * Prepares free text for fixed-format records. causaleFormat fills a child-name placeholder,
 * strips broken pieces of it, limits the characters through textEncode, then wraps with printText
 * and trims one character at a time until the text fits in two rows. printText and aCapoIndex wrap
 * recursively at a given width, countTextNumRows counts the resulting rows, and verifyRecord
 * rejects a record that contains line breaks.
 */
using System;

namespace InfoNido {
    public static class FlussiUtils {
        /// <summary>
        /// Sentinels returned by aCapoIndex. NO_SPACES equals the -1 that LastIndexOf gives when no
        /// space is found, so that case also leads to a hard cut.
        /// </summary>
        private const int STRING_SHORT = -2;
        private const int NO_SPACES = -1;

        public static string[] causaleFormat(string descrizioneCausale, int length, string nomeBimbo) {
            // The full placeholder is replaced first, then its fragments from longest to shortest.
            // Taking shorter ones first would leave pieces behind: removing #B from #BAMBINO would
            // leave AMBINO.
            descrizioneCausale = descrizioneCausale.Replace("#BAMBINO#", nomeBimbo);
            descrizioneCausale = descrizioneCausale.Replace("#BAMBINO", "");
            descrizioneCausale = descrizioneCausale.Replace("#BAMBIN", "");
            descrizioneCausale = descrizioneCausale.Replace("#BAMBI", "");
            descrizioneCausale = descrizioneCausale.Replace("#BAMB", "");
            descrizioneCausale = descrizioneCausale.Replace("#BAM", "");
            descrizioneCausale = descrizioneCausale.Replace("#BA", "");
            descrizioneCausale = descrizioneCausale.Replace("#B", "");

            // Fragments cut at the front go next, then any lone # that is left.
            descrizioneCausale = descrizioneCausale.Replace("BAMBINO#", "");
            descrizioneCausale = descrizioneCausale.Replace("AMBINO#", "");
            descrizioneCausale = descrizioneCausale.Replace("MBINO#", "");
            descrizioneCausale = descrizioneCausale.Replace("BINO#", "");
            descrizioneCausale = descrizioneCausale.Replace("INO#", "");
            descrizioneCausale = descrizioneCausale.Replace("NO#", "");
            descrizioneCausale = descrizioneCausale.Replace("O#", "");
            descrizioneCausale = descrizioneCausale.Replace("#", "");
            descrizioneCausale = textEncode(descrizioneCausale);

            string outBigString = printText(descrizioneCausale, "\n", "", length);
            // Each pass drops the last character and wraps again until at most two rows remain.
            while (countTextNumRows(outBigString) > 2) {
                descrizioneCausale = descrizioneCausale.Substring(0, descrizioneCausale.Length - 1);
                outBigString = printText(descrizioneCausale, "\n", "", length);
            }

            // Always returns two strings: a single row leaves the second empty, and empty text
            // leaves both empty.
            string[] outAryString = outBigString.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string[] causale = new string[2] { "", "" };
            if (outAryString.Length == 2) {
                return outAryString;
            } else if (outAryString.Length == 1) {
                causale[0] = outAryString[0];
                return causale;
            } else {
                return causale;
            }
        }
        /// <summary>
        /// Accented lowercase vowels become the vowel plus an apostrophe. After that, only space,
        /// double quote, the ordinal range from $ to [ (digits, capitals and most punctuation), ],
        /// _ and a–z are kept, and any other character becomes *. For example, città! becomes
        /// citta'*.
        /// </summary>
        public static string textEncode(string text) {
            text = text.Replace("à", "a'");
            text = text.Replace("ì", "i'");
            text = text.Replace("ù", "u'");
            text = text.Replace("ò", "o'");
            text = text.Replace("è", "e'");
            text = text.Replace("é", "e'");
            char[] charAry = text.ToCharArray();
            string outStr = "";
            foreach (char ch in charAry) {
                if (ch.CompareTo(' ') == 0 ||
                    ch.CompareTo('"') == 0 ||
                    (ch.CompareTo('$') >= 0 && ch.CompareTo('[') <= 0) ||
                    ch.CompareTo(']') == 0 ||
                    ch.CompareTo('_') == 0 ||
                    (ch.CompareTo('a') >= 0 && ch.CompareTo('z') <= 0)
                    ) {
                    outStr += ch.ToString();
                } else {
                    outStr += "*";
                }
            }
            return outStr;
        }
        /// <summary>
        /// Breaks at aCapoCharacter when it occurs within rowMaxLength, keeping the marker.
        /// Otherwise it breaks at the last space found from rowMaxLength backwards and drops that
        /// space. When there is no space, or the space falls before half the width, it cuts at
        /// rowMaxLength. Each continuation gets aCapoString in front and is wrapped again.
        /// </summary>
        public static string printText(string text, string aCapoCharacter, string aCapoString, int rowMaxLength) {
            int indAC = text.IndexOf(aCapoCharacter);
            if ((indAC != -1) && (indAC <= rowMaxLength)) return text.Substring(0, indAC + aCapoCharacter.Length) + FlussiUtils.printText(aCapoString + text.Substring(indAC + aCapoCharacter.Length), aCapoCharacter, aCapoString, rowMaxLength);
            else {
                // At width 10, abcdefg hijklmn breaks at the space into abcdefg and hijklmn. In
                // abc defghijklmn the space is at 3, below 5, so the text is cut into abc defghi
                // and jklmn.
                int indCE = FlussiUtils.aCapoIndex(text, rowMaxLength);
                if (indCE == FlussiUtils.STRING_SHORT) return text;
                else if (indCE == FlussiUtils.NO_SPACES) return text.Substring(0, rowMaxLength) + aCapoCharacter + FlussiUtils.printText(aCapoString + text.Substring(rowMaxLength), aCapoCharacter, aCapoString, rowMaxLength);
                else return text.Substring(0, indCE) + aCapoCharacter + FlussiUtils.printText(aCapoString + text.Substring(indCE + 1), aCapoCharacter, aCapoString, rowMaxLength);
            }
        }
        /// <summary>
        /// Counts the line breaks that are not the very last character, plus one: a\nb gives 2, a\n
        /// gives 1 and an empty string gives 1.
        /// </summary>
        public static int countTextNumRows(string text) {
            int outCount = 1;
            int ind = 0;
            ind = text.IndexOf("\n", ind);
            while (ind != -1 && ind < text.Length - 1) {
                outCount++;
                ind = text.IndexOf("\n", ind + 1);
            }
            return outCount;
        }
        /// <summary>
        /// Returns false when the record contains a carriage return or a line feed.
        /// </summary>
        public static bool verifyRecord(string recordString) {
            if (recordString.IndexOf("\r") != -1) return false;
            if (recordString.IndexOf("\n") != -1) return false;
            return true;
        }
        private static int aCapoIndex(string text, int maxLength) {
            if (text.Length <= maxLength) return FlussiUtils.STRING_SHORT;
            int spaceInd = text.LastIndexOf(" ", maxLength);
            if (spaceInd != -1 && spaceInd < maxLength / 2) return FlussiUtils.NO_SPACES;
            return spaceInd;
        }
    }
}
