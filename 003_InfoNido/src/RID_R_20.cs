/*
 * Converts a type "20" record to and from a 120-column line. The line holds three free-text
 * segments of 30 characters each, in columns 10-39, 40-69 and 70-99, and columns 100-119 stay
 * blank.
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
    public class RID_R_20
    {
        public const string tipoRecord_o_V = "20";
        public int numeroProgressivo_o_V = 0;
        
        public string segmento1_o_F = "";
        public string segmento2_f_F = "";
        public string segmento3_f_F = "";

        public string toStringLine()
        {
            string line = "".PadRight(120, ' ');

            line = line.Insert(1, tipoRecord_o_V);
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7));
            // Each segment is padded or cut to exactly 30 characters, so the next Insert lands on
            // its column; text beyond 30 characters is lost.
            line = line.Insert(10, this.segmento1_o_F.PadRight(30,' ').Substring(0,30));
            line = line.Insert(40, this.segmento2_f_F.PadRight(30, ' ').Substring(0, 30));
            line = line.Insert(70, this.segmento3_f_F.PadRight(30, ' ').Substring(0, 30));

            return "\r\n" + line.Substring(0, 120);
        }

        public static RID_R_20 parseStringLine(string line)
        {
            // Only the length and type code are checked here; a non-numeric progressive number
            // makes int.Parse throw.
            if (line.Length != 120 ||
                line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0)
                return null;

            RID_R_20 obj = new RID_R_20();
            obj.numeroProgressivo_o_V = int.Parse(line.Substring(3, 7));
            
            obj.segmento1_o_F = line.Substring(10, 30).TrimEnd();
            obj.segmento2_f_F = line.Substring(40, 30).TrimEnd();
            obj.segmento3_f_F = line.Substring(70, 30).TrimEnd();
      
            return obj;
        }
    }
}
