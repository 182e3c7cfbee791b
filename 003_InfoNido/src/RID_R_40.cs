/*
 * Converts a type "40" record to and from a 120-column line. The line holds a 30-character address
 * at column 10, a five-digit postal code at 40 and a 25-character town-and-province field at 45.
 * Columns 70-119 stay blank.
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
    public class RID_R_40
    {
        public const string tipoRecord_o_V = "40";
        public int numeroProgressivo_o_V = 0;
        
        public string indirizzo_o_F = "";
        public int cap_o_F = 0;
        public string comuneESiglaProvincia_o_F = "";

        public string toStringLine()
        {
            string line = "".PadRight(120, ' ');

            line = line.Insert(1, tipoRecord_o_V);
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7));
            line = line.Insert(10, this.indirizzo_o_F.PadRight(30,' ').Substring(0,30));
            // The postal code is held as an int, so the format restores its leading zeros: 123 is
            // written as "00123".
            line = line.Insert(40, this.cap_o_F.ToString("00000").Substring(0, 5));
            line = line.Insert(45, this.comuneESiglaProvincia_o_F.PadRight(25,' ').Substring(0, 25));

            return "\r\n" + line.Substring(0, 120);
        }

        public static RID_R_40 parseStringLine(string line)
        {
            if (line.Length != 120 ||
                line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0)
                return null;

            RID_R_40 obj = new RID_R_40();
            obj.numeroProgressivo_o_V = int.Parse(line.Substring(3, 7));
            
            obj.indirizzo_o_F = line.Substring(10, 30).TrimEnd();
            // int.Parse drops the leading zeros again ("00123" gives 123) and throws if the five
            // columns are blank.
            obj.cap_o_F = int.Parse(line.Substring(40, 5));
            obj.comuneESiglaProvincia_o_F = line.Substring(45, 25).TrimEnd();
            
            return obj;
        }
    }
}
