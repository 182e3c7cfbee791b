/*
 * Converts a type "70" record to and from a 120-column line. The writer sets only a 15-character
 * reference at column 10, single characters at 94-96 and two keys at 100-109 and 111-119, leaving
 * every other column blank. Like record 10, the parser changes layout with two flags: a return
 * flow fills the PC_ reversal fields, and a promemoria layout reads columns 100-119 as one key.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Drawing.Printing;

using InfoAsiloComponents;
using InfoAsiloStamp;

namespace InfoNido
{
    public class RID_R_70 
    {
        public const string tipoRecord_o_V = "70";
        public int numeroProgressivo_o_V = 0;

        public string codiceDiRiferimento_f_F = "";
        public string campoADisposizione1_f_N = "";
        public string campoADisposizione2_f_N = "";
        public string campoADisposizione3_f_N = "";
        public string chiaviDiControllo1_f_N = "";
        public string chiaviDiControllo2_f_N = "";

        /// <summary>
        /// The value -1 means the column was blank or not read. These fields and
        /// FR_chiaviDiControllo_f_N are filled only by parseStringLine, never written.
        /// </summary>
        public int PC_causaliDiStorno_f_V = -1;
        public int PC_flagDiStorno_f_V = -1;
        public string FR_chiaviDiControllo_f_N = "";

        public string toStringLine()
        {
            string line = "".PadRight(120, ' ');

            line = line.Insert(1, tipoRecord_o_V);
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7));
            line = line.Insert(10, this.codiceDiRiferimento_f_F.PadRight(15, ' ').Substring(0, 15));

            line = line.Insert(94, this.campoADisposizione1_f_N.PadRight(1, ' ').Substring(0, 1));
            line = line.Insert(95, this.campoADisposizione2_f_N.PadRight(1, ' ').Substring(0, 1));
            line = line.Insert(96, this.campoADisposizione3_f_N.PadRight(1, ' ').Substring(0, 1));
            line = line.Insert(100, this.chiaviDiControllo1_f_N.PadRight(10, ' ').Substring(0, 10));
            line = line.Insert(111, this.chiaviDiControllo2_f_N.PadRight(9, ' ').Substring(0, 9));

            return "\r\n" + line.Substring(0, 120);
        }

        public static RID_R_70 parseStringLine(string line, bool flussoDiRitorno, bool promemoriaContabile)
        {
            if (line.Length != 120 ||
                line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0)
                return null;

            RID_R_70 obj = new RID_R_70();
            obj.numeroProgressivo_o_V = int.Parse(line.Substring(3, 7));
            // The reference is read before the flag checks, so it is filled in every layout.
            obj.codiceDiRiferimento_f_F = line.Substring(10, 15).TrimEnd();

            if (promemoriaContabile == false)
            {
                if (flussoDiRitorno == true)
                {
                    // Trim catches a blank in either column, and int.Parse accepts surrounding
                    // whitespace, so " 5" gives 5.
                    if (line.Substring(63, 2).Trim().Length != 0)
                        obj.PC_causaliDiStorno_f_V = int.Parse(line.Substring(63, 2));
                }

                obj.campoADisposizione1_f_N = line.Substring(94, 1).TrimEnd();

                if (flussoDiRitorno == true)
                {
                    // In a return flow column 95 is a numeric flag: a non-digit throws, a blank
                    // leaves -1, and campoADisposizione2_f_N stays empty.
                    if (line.Substring(95, 1).Trim().Length != 0) 
                        obj.PC_flagDiStorno_f_V = int.Parse(line.Substring(95, 1));
                }
                else
                    obj.campoADisposizione2_f_N = line.Substring(95, 1).TrimEnd();

                obj.campoADisposizione3_f_N = line.Substring(96, 1).TrimEnd();
                obj.chiaviDiControllo1_f_N = line.Substring(100, 10).TrimEnd();
                obj.chiaviDiControllo2_f_N = line.Substring(111, 9).TrimEnd();
            }
            else
            {
                // The promemoria layout treats columns 100-119 as one 20-character key, including
                // column 110, which the forward layout leaves blank between the two keys.
                obj.FR_chiaviDiControllo_f_N = line.Substring(100, 20).TrimEnd();
            }

            return obj;
        }
    }
}
