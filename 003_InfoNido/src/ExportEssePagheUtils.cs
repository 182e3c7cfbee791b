/*
 * Builds a fixed-width text export of monthly employee attendance for the EssePaghe format. One
 * header record 00 is written first. Then, for each employee parameter, the day sheets in the date
 * range are read, and the record 10 for the employee is emitted. That is followed by one record 14
 * per justification and a record 11 with the total ordinary hours. Three counters number these
 * records across employees. Only an employee found in the adulti table advances them.
 */
using System;
using System.Data;
using InfoAsiloStamp;
using System.Windows.Forms;

namespace InfoNido
{
	/// <summary>
    /// Esportazione dati in formato EssePaghe.
	/// </summary>
    public static class ExportEssePagheUtils
	{
        public static string export(InfoNidoDB database, object[] param)
        {
            if (param == null || param.Length <= 0)
            {
                // Errors come back as ordinary strings through the same return value as the export
                // text.
                return "Parametri di esportazione non validi";
            }

            string codDitta = PreferenzeUtils.getValoreText("EssePagheCodDitta", database);
            if (codDitta == null || codDitta.Length <= 0)
            {
                return "Codice Ditta non trovato";
            }

            string ret = "";

            // The header month comes from the first parameter's dataInizio only, so every employee
            // is written under that month.
            ret += essepaghe00(((FoglioPresDipParam)param[0]).dataInizio);

            int progr = 0;
            int progrDipendente = 0;
            int progrMov = 0;
            int codEvent = 0;

            // The foreach casts each element to FoglioPresDipParam, so an element of any other
            // type throws InvalidCastException rather than being skipped.
            foreach (FoglioPresDipParam fgpd in param)
            {
                
                MySql.Data.MySqlClient.MySqlCommand cmdS;
                InfoNidoResult myResult;
                DataSet dataSet;

                
                // The event counter restarts from the last committed value, so event numbers used
                // by an employee with no adulti row are handed out again to the next one. For
                // example, if A uses 0 and 1, codEvent becomes 2. If B is not found, C also starts
                // at 2.
                progrMov = codEvent;

                // Both date bounds are inclusive, and the rows are ordered by date so that records
                // 14 follow the calendar.
                cmdS = new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM fogliPresenzeDipendenti WHERE adultoID = ?aid AND ((data >= ?dStart) AND (data <= ?dStop)) ORDER BY data ASC");
                cmdS.Parameters.AddWithValue("?aid", fgpd.adultoID);
                cmdS.Parameters.AddWithValue("?dStart", fgpd.dataInizio);
                cmdS.Parameters.AddWithValue("?dStop", fgpd.dataFine);

                myResult = database.getResult(cmdS);

                TimeSpan tot = new TimeSpan(0,0,0);

                string dipendenteMonthly = "";

                // Cicla tutti i record
                foreach (DataRow myRow in myResult.dataTable.Rows)
                {
                    if (myRow["contenutoXML"] is DBNull)
                    {
                        // A NULL contenutoXML is passed on as an empty string rather than skipped.
                        dataSet = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet("");
                    }
                    else
                    {
                        dataSet = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet(myRow["contenutoXML"].ToString());
                    }

                    // Ore Ordinarie e Giustificazioni
                    if (dataSet.Tables["totOrdinarie"].Rows.Count > 0 &&
                        dataSet.Tables["totOrdinarie"].Rows[0]["tot"].ToString().Length > 0)
                    {
                        // The ordinary totals of all days are summed. For example, "07:30" and
                        // "08:00" give a total of 15.5 hours, which becomes TotalHours in record
                        // 11.
                        tot = tot.Add(TimeSpan.Parse(dataSet.Tables["totOrdinarie"].Rows[0]["tot"].ToString()));
                    }

                    foreach (DataRow dRow in dataSet.Tables["giustificazioni"].Rows)
                    {
                        if (dRow["tot"].ToString().Length > 0)
                        {
                            // Each justification with a non-empty total becomes one record 14
                            // carrying the day of the month of the sheet's date.
                            dipendenteMonthly += essepaghe14(
                                                    progrMov,
                                                    ((DateTime)myRow["data"]).Day,
                                                    dRow["cod"].ToString(),
                                                    DBUtils.toTimeSpan(dRow["tot"].ToString()).TotalHours);
                            progrMov++;
                        }
                    }
                }


                // Ore totali
                dipendenteMonthly += essepaghe11(progrDipendente,
                                        "00015", // Codice Matricola Presenze
                                        tot.TotalHours);


                cmdS = new MySql.Data.MySqlClient.MySqlCommand("SELECT nome, cognome, matricola FROM adulti a WHERE a.ID = ?aid");
                cmdS.Parameters.AddWithValue("?aid", fgpd.adultoID);
                myResult = database.getResult(cmdS);

                // The employee block is appended only when the adulti row exists. The order is
                // record 10, then the records 14, then record 11.
                if(myResult.dataTable.Rows.Count > 0) {
                
                    ret += essepaghe10(progr,
                                        codDitta,
                                        myResult.dataTable.Rows[0]["matricola"].ToString(),
                                        myResult.dataTable.Rows[0]["cognome"].ToString() + " " +
                                                myResult.dataTable.Rows[0]["nome"].ToString());


                    ret += dipendenteMonthly;

                    // progr and progrDipendente start at zero and are always incremented together,
                    // so records 10 and 11 of one employee carry the same number.
                    progr ++;
                    progrDipendente ++;

                    codEvent = progrMov;
                }
                
            } // fine foreach
 

            return ret;
        }

        /// <summary>
        /// Writes the constant header line, with the start month written as six digits, year then
        /// month.
        /// </summary>
        private static string essepaghe00(DateTime dataInizio)
        {
            string ret = "";

            ret += "00";
            ret += " ";
            ret += "000000";    // Spazi 5(6)
            ret += " ";
            ret += "DATI MESE      "; // 15 Spazi 5(16)
            ret += " ";
            ret += dataInizio.ToString("yyyyMM");
            ret += " ";
            ret += "EssePaghe      ";
            ret += " ";
            ret += "InfoAsilo      ";
            ret += " ";
            ret += "\r\n";
        

            return ret;
        }


        private static string essepaghe10(int    progr
                                        , string codDitta
                                        , string   codDip
                                        , string   nomeCognomeDip
                                        )
        {
            string ret = "";
            // Each field is first cut and then right-padded with spaces to its fixed width, so the
            // line is always 76 characters before CRLF. For example, a company code "123" becomes
            // "123    ".
            while (codDitta.Length > 7) { codDitta = codDitta.Substring(0, 7); }
            while (codDitta.Length < 7) { codDitta += " "; }
            while (codDip.Length > 6) { codDip = codDip.Substring(0, 6); }
            while (codDip.Length < 6) { codDip += " "; }
            while (nomeCognomeDip.Length > 50) { nomeCognomeDip = nomeCognomeDip.Substring(0, 50); }
            while (nomeCognomeDip.Length < 50) { nomeCognomeDip += " "; }

            ret += "10";    // Spazi 2(2)
            ret += " "; // Spazi 1(3)
            // D6 zero-pads the sequence number, so 3 becomes "000003".
            ret += progr.ToString("D6"); // Spazi 6(9)
            ret += " "; // Spazi 1(10)
            ret += codDitta; // 7/Integer(17)
            ret += " "; // Spazi 1(18)
            ret += codDip; // 6/Integer(24)
            ret += " "; // Spazi 1(25)
            ret += nomeCognomeDip; // 50-char(75)
            ret += " "; // Spazi 1(76)
            ret += "\r\n";

            return ret;
        }


        /// <param name="valDato">8 interi e 5 decimali senza punto.</param>
        private static string essepaghe11(int progr,
                                String codDato,
                                double valDato)
        {
            string ret = "";

            while (codDato.Length > 5) { codDato = codDato.Substring(0, 5); }
            while (codDato.Length < 5) { codDato += " "; }

            ret += "11";    // Spazi 2(2)
            ret += " "; // Spazi 1(3)
            ret += progr.ToString("D6"); // Spazi 6(9)
            ret += " "; // Spazi 1(10)
            ret += codDato; // 5(15)
            ret += " "; // Spazi 1(16)
            // The pattern gives 10 integer digits and 5 decimals, with the separator taken from
            // the current culture. For example, 37.5 becomes "0000000037.50000" where the
            // separator is a dot.
            ret += String.Format("{0:0000000000.00000}", valDato); // 16(32)
            ret += " "; // Spazi 1(33)
            ret += "\r\n";

            return ret;
        }


        private static string essepaghe14(int    progr
                                        , int    giorno
                                        , String   codEvento
                                        , double   oreEvento
                                        )
        {
            string ret = "";

            // Event codes are forced to 4 characters, so "FE" becomes "FE  ".
            while (codEvento.Length > 4) { codEvento = codEvento.Substring(0, 4); }
            while (codEvento.Length < 4) { codEvento += " "; }

            ret += "14";    // Spazi 2(2)
            ret += " "; // Spazi 1(3)
            ret += progr.ToString("D6"); // Spazi 6(9)
            ret += " "; // Spazi 1(10)
            ret += giorno.ToString("D2"); // Spazi 2(12)
            ret += " "; // 2(14)
            ret += codEvento; // 4(18)
            ret += " "; // 1(19)
            // Hours are rounded to two decimals in a 6-character field, so 7.5 becomes "007.50". A
            // value of 1000 or more would widen the line.
            ret += String.Format("{0:000.00}", oreEvento); // 6(25)
            ret += " "; // 1(26)
            // An 8-space filler field that is always left blank.
            ret += "        "; // 8(34)
            ret += " "; // 1(35)
            ret += "\r\n";

            return ret;
        }
	}
}
