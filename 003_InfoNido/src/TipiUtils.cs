using System;
using System.Text.RegularExpressions;

namespace InfoNido
{
    /// <summary>
    /// Utilità per la tabella tipi.
    /// </summary>
    public static class TipiUtils
    {
        /// <summary>
        /// Legge il nome di una giustificazione, salvato come "&lt;g&gt;&lt;e&gt;&lt;n&gt;NOME&lt;/n&gt;&lt;c&gt;CODICE&lt;/c&gt;&lt;/e&gt;&lt;/g&gt;",
        /// e restituisce { nome, codice }; una parte mancante è una stringa vuota.
        /// </summary>
        public static string[] giustificazioniToStringArray(string nome)
        {
            Match n = Regex.Match(nome ?? "", "<n>(.*?)</n>", RegexOptions.Singleline);
            Match c = Regex.Match(nome ?? "", "<c>(.*?)</c>", RegexOptions.Singleline);
            return new string[] { n.Success ? n.Groups[1].Value : "", c.Success ? c.Groups[1].Value : "" };
        }
    }
}
