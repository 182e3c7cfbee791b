/*
 * Converts a type "50" record to and from a 120-column line with two 45-character text segments at
 * columns 10-54 and 55-99. Columns 100-119 stay blank.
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
    public class RID_R_50 
    {
        public const string tipoRecord_o_V = "50";
        public int numeroProgressivo_o_V = 0;

        public string segmento1_o_F = "";
        public string segmento2_f_F = "";

        public string toStringLine()
        {
            string line = "".PadRight(120, ' ');

            line = line.Insert(1, tipoRecord_o_V);
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7));
            // Padding or cutting to exactly 45 characters keeps the second segment at column 55;
            // longer text is lost.
            line = line.Insert(10, this.segmento1_o_F.PadRight(45, ' ').Substring(0, 45));
            line = line.Insert(55, this.segmento2_f_F.PadRight(45, ' ').Substring(0, 45));


            return "\r\n" + line.Substring(0, 120);
        }

        public static RID_R_50 parseStringLine(string line)
        {
            if (line.Length != 120 ||
                line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0)
                return null;

            RID_R_50 obj = new RID_R_50();
            obj.numeroProgressivo_o_V = int.Parse(line.Substring(3, 7));

            // Trailing blanks are trimmed, so a segment that was all blanks reads back as an empty
            // string.
            obj.segmento1_o_F = line.Substring(10, 45).TrimEnd();
            obj.segmento2_f_F = line.Substring(55, 45).TrimEnd();

            return obj;
        }
    }
}
