/*
 * Converts a type "16" record between its public fields and a 120-column line, using the same
 * blank-line and ascending-Insert scheme as the other record types. Its data occupies columns
 * 10-36: country code, check digit, CIN, ABI, CAB and a 12-character account. Columns 37-119 stay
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
    public class RID_R_16
    {
        public const string tipoRecord_o_V = "16";
        public int numeroProgressivo_o_V = 0;
        public string codicePaese_o_V = "";
        public int checkDigit_o_V = 0;
        public string bban_cin_o_F = "";
        public int bban_codiceAbi_o_V = 0;
        public int bban_codiceCab_o_F = 0;
        public string bban_numeroConto_o_F = "";



        public string toStringLine()
        {
            string line = "".PadRight(120, ' ');

            line = line.Insert(1, tipoRecord_o_V);
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7));
            line = line.Insert(10, codicePaese_o_V.ToUpper().PadRight(2, ' ').Substring(0, 2));
            // Zero-padded to two digits, so 7 is written as "07" and int.Parse reads it back as 7.
            line = line.Insert(12, checkDigit_o_V.ToString("00").Substring(0, 2));

            line = line.Insert(14, bban_cin_o_F.ToUpper().PadRight(1, ' ').Substring(0, 1));
            line = line.Insert(15, bban_codiceAbi_o_V.ToString("00000").Substring(0, 5));
            line = line.Insert(20, bban_codiceCab_o_F.ToString("00000").Substring(0, 5));
            // The account is uppercased and left-padded with zeros to 12 characters; parsing trims
            // only trailing blanks, so the leading zeros remain in the value read back.
            line = line.Insert(25, bban_numeroConto_o_F.ToUpper().PadLeft(12, '0').Substring(0, 12));

            return "\r\n" + line.Substring(0, 120);
        }

        public static RID_R_16 parseStringLine(string line)
        {
            if (line.Length != 120 ||
                line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0)
                return null;

            RID_R_16 obj = new RID_R_16();
            // Each numeric column is read with int.Parse, so a blank progressive number, check
            // digit, ABI or CAB throws instead of returning null.
            obj.numeroProgressivo_o_V = int.Parse(line.Substring(3, 7));
            obj.codicePaese_o_V = line.Substring(10, 2).TrimEnd();
            obj.checkDigit_o_V = int.Parse(line.Substring(12, 2));
            obj.bban_cin_o_F = line.Substring(14, 1).TrimEnd();
            obj.bban_codiceAbi_o_V = int.Parse(line.Substring(15, 5));
            obj.bban_codiceCab_o_F = int.Parse(line.Substring(20, 5));
            obj.bban_numeroConto_o_F = line.Substring(25, 12).TrimEnd();   
            
            
            return obj;
        }
    }
}
