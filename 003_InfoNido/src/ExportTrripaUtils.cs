/*
 * Exports staff attendance sheets as fixed-width text records. For each requested person and date
 * range, the stored sheets become one 00 header record followed by 01 records for ordinary hours
 * and for each justification. Records are concatenated with no line separator, and a person with
 * no hours in the range produces nothing.
 */
using System;
using System.Data;
using InfoAsiloStamp;
using MySql.Data.MySqlClient;

namespace InfoNido {
    public static class ExportTrripaUtils {
        /// <summary>
        /// Returns an empty string for a null param. The foreach casts each element to
        /// FoglioPresDipParam, so an element of another type throws InvalidCastException.
        /// </summary>
        public static string export(InfoNidoDB database, object[] param) {
            if (param == null) return "";
            string outFile = "";
            foreach (FoglioPresDipParam fpParam in param) {
                MySqlCommand mysqlComm = new MySqlCommand("SELECT * FROM fogliPresenzeDipendenti WHERE adultoID = ?aid AND ((data >= ?dStart) AND (data <= ?dStop)) ORDER BY data ASC");
                mysqlComm.Parameters.AddWithValue("?aid", fpParam.adultoID);
                mysqlComm.Parameters.AddWithValue("?dStart", fpParam.dataInizio);
                mysqlComm.Parameters.AddWithValue("?dStop", fpParam.dataFine);
                InfoNidoResult searchResult = database.getResult(mysqlComm);
                string strOut1 = "";
                foreach (DataRow dr in searchResult.dataTable.Rows) {
                    DataSet ds;
                    // A null contenutoXML is parsed as an empty string, and the code below still
                    // expects the totOrdinarie and giustificazioni tables in the result.
                    if (!(dr["contenutoXML"] is System.DBNull)) {
                        ds = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet(dr["contenutoXML"].ToString());
                    }
                    else {
                        ds = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet("");
                    }
                    if (ds.Tables["totOrdinarie"].Rows.Count > 0 && ds.Tables["totOrdinarie"].Rows[0]["tot"].ToString().Length > 0) {
                        // Ordinary hours always use the code 01.
                        strOut1 += ripa01("01", (DateTime)dr["data"], DBUtils.toTimeSpan(ds.Tables["totOrdinarie"].Rows[0]["tot"].ToString()));
                    }
                    foreach (DataRow drGius in ds.Tables["giustificazioni"].Rows) {
                        if (drGius["tot"].ToString().Length > 0) {
                            strOut1 += ripa01(drGius["cod"].ToString(), (DateTime)dr["data"], DBUtils.toTimeSpan(drGius["tot"].ToString()));
                        }
                    }
                }
                // The header is written only when the person has at least one detail record, and
                // it goes in front of them.
                if (strOut1.Length > 0) {
                    outFile += ripa00(fpParam.adultoID) + strOut1;
                }
            }
            return outFile;
        }


        /// <summary>
        /// Header layout: 00, the id left-padded with zeros to 21 characters (a longer id is kept
        /// whole), 8 spaces, 000, N and 65 spaces, which is 100 characters for ids of up to 21
        /// characters.
        /// </summary>
        private static string ripa00(string adultoId) {
            string strOut = "";
            strOut += "00";
            for (; adultoId.Length < 21; adultoId = "0" + adultoId) ;
            strOut += adultoId;
            strOut += "        ";
            strOut += "000";
            strOut += "N";
            for (int i = 0; i < 65; i++) strOut += " ";
            return strOut;
        }
        /// <summary>
        /// Detail layout: 01, 5 spaces, the code right-aligned in 2 characters (longer codes are
        /// cut to their first 2), the date as yyyyMMdd, hours, minutes, minutes as hundredths of an
        /// hour, two spaces, 0 and 74 spaces, 100 characters in all.
        /// </summary>
        private static string ripa01(string codGiust, DateTime dataMov, TimeSpan tempoMov) {
            string strOut = "";
            strOut += "01";
            strOut += "     ";
            for (; codGiust.Length < 2; codGiust = " " + codGiust) ;
            strOut += codGiust.Substring(0, 2);
            strOut += dataMov.Year.ToString("0000") + dataMov.Month.ToString("00") + dataMov.Day.ToString("00");
            // Hundredths are floored, so 7:45 gives 074575 and 0:20 gives 002033. TimeSpan.Hours
            // drops whole days, so a 25-hour total prints as 01.
            int tempoMovSom = (int)Math.Floor((decimal)(100 * tempoMov.Minutes / 60d));
            strOut += tempoMov.Hours.ToString("00") + tempoMov.Minutes.ToString("00") + (tempoMovSom).ToString("00");
            strOut += " ";
            strOut += " ";
            strOut += "0";
            for (int i = 0; i < 74; i++) strOut += " ";
            return strOut;
        }
    }
}
