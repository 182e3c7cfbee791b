/*
 * Identifies the running program and its versions from attributes of the entry assembly, and reads
 * the database version from the softwareInfo table. The integer constants are the codes
 * checkVersion maps known assembly titles to.
 */
using System;
using System.Management;
using System.Reflection;

namespace InfoNido {
    public static class SoftwareUtils {
        /// <summary>
        /// Codes run from 0 to 7, and VER_ND covers an entry assembly with no title attribute or an
        /// unknown title.
        /// </summary>
        public const int VER_INFONIDO_ADMIN  = 0x00;
        public const int VER_INFONIDO_EDU    = 0x01;
        public const int VER_INFONIDO_VIEW   = 0x02;
        public const int VER_INFOMATERNA_ADMIN = 0x03;
        public const int VER_INFOMATERNA_EDU   = 0x04;
        public const int VER_INFOMATERNA_VIEW  = 0x05;
        public const int VER_INFOASILO_SYNC  = 0x06;
        public const int VER_ND              = 0x07;

        /// <summary>
        /// Android is the code of no program of this suite: checkVersion never returns it.
        /// </summary>
        public enum Versione { Android = 0x08 }

        //restituisce il tipo di codice in uso
        public static int checkVersion() {
            // Only the first title attribute is read, and it is compared exactly, case included,
            // with seven fixed titles.
            object[] ass = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (ass.Length > 0) {
                AssemblyTitleAttribute ayt = (AssemblyTitleAttribute)ass[0];
                if (ayt.Title == "InfoNido Admin")   return VER_INFONIDO_ADMIN;
                if (ayt.Title == "InfoNido Edu")     return VER_INFONIDO_EDU;
                if (ayt.Title == "InfoNido View")    return VER_INFONIDO_VIEW;
                if (ayt.Title == "InfoMaterna Admin")  return VER_INFOMATERNA_ADMIN;
                if (ayt.Title == "InfoMaterna Edu")    return VER_INFOMATERNA_EDU;
                if (ayt.Title == "InfoMaterna View")   return VER_INFOMATERNA_VIEW;
                if (ayt.Title == "InfoAsilo Sync")   return VER_INFOASILO_SYNC;
            }
            return VER_ND;
        }

        //restituisce il nome del software in uso
        public static string getNameVersion() {
            // Null when the entry assembly has no title attribute.
            object[] ass = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (ass.Length > 0) {
                AssemblyTitleAttribute ayt = (AssemblyTitleAttribute)ass[0];
                return ayt.Title;
            }
            return null;
        }

        //restituisce la versione corrente del sistema in uso
        public static string getVersionNumber() {
            // Version.ToString joins the defined components with dots, for example 1.2.3.4.
            return Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        //restituisce la versione maggiore corrente del sistema in uso
        public static string getMajorVersionNumber() {
            // Returns the text of the product attribute, or an empty string when there is none.
            object[] ass = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (ass.Length == 0) {
                return "";
            } else {
                AssemblyProductAttribute ayt = (AssemblyProductAttribute)ass[0];
                return ayt.Product;
            }
        }

        //restituisce la versione attuale del database
        public static Version getDbVersion(InfoNidoDB database) {
            // Needs exactly one softwareInfo row, otherwise it returns null; a dbVer text that is
            // not a dotted version, an empty one included, makes the Version constructor throw.
            MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT dbVer FROM softwareInfo");
            InfoNidoResult infoNidoResult = database.getResult(mySqlCommand);
            if (infoNidoResult.dataTable.Rows.Count != 1) return null;
            return new Version(infoNidoResult.dataTable.Rows[0]["dbVer"].ToString());
        }
    }
}
