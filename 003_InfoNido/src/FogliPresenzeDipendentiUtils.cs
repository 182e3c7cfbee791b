/*
 * Converts the stored XML of an employee's attendance-sheet corrections to and from a DataSet, and
 * computes the ordinary hours an employee worked on one day. oreOrdinarieCalc reads that day's
 * clock-in/clock-out rows and the saved correction sheet, replaces clocked times that match a
 * correction, and sums each valid pair through oreSubtractArr in rounding steps read from the
 * options. When the adult-hours option is "1", the total may then be snapped to the employee's
 * scheduled hours for that weekday if the gap lies within a configured tolerance.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace InfoNido
{
    // ***************************************************************************
    /// <summary>
    /// Classe che raccoglie varie funzioni di comodo con dataset di correzioni
    /// ai fogli presenze dei dipendenti degli asili.
    /// </summary>
    // ***************************************************************************

    public static class FogliPresenzeDipendentiUtils
    {
        // ---------------------------------------------------------
        // Funzioni per la gestione la dei dataset delle correzioni
        // ---------------------------------------------------------

        /// <summary>
        /// Trasforma la stringa in ingresso nel dataset delle correzioni
        /// </summary>
        /// <param name="presenze">Stringa correzioni</param>
        /// <returns>Il dataset con le correzioni</returns>
        public static DataSet fogliPresenzeToDataSet(string presenze)
        {
            // A non-empty string is read with an inferred schema; an empty one leaves the dataset
            // empty. Either way the checks below add any missing table or column, so callers can
            // index all four tables and their columns without further checks.
            DataSet dataset = new DataSet();

            if ((!(presenze is System.DBNull)) && presenze.Length > 0)
            {
                System.IO.StringReader sr = new System.IO.StringReader(presenze);
                dataset.ReadXml(sr, XmlReadMode.InferSchema);
            }

            dataset.DataSetName = "fogliPresenzeDipendenti";

            if (!dataset.Tables.Contains("correzioni"))
                dataset.Tables.Add("correzioni");

            if (!dataset.Tables["correzioni"].Columns.Contains("originale"))
                dataset.Tables["correzioni"].Columns.Add("originale");

            if (!dataset.Tables["correzioni"].Columns.Contains("manuale"))
                dataset.Tables["correzioni"].Columns.Add("manuale");

            if (!dataset.Tables["correzioni"].Columns.Contains("note"))
                dataset.Tables["correzioni"].Columns.Add("note");


            if (!dataset.Tables.Contains("giustificazioni"))
                dataset.Tables.Add("giustificazioni");

            if (!dataset.Tables["giustificazioni"].Columns.Contains("cod"))
                dataset.Tables["giustificazioni"].Columns.Add("cod");

            if (!dataset.Tables["giustificazioni"].Columns.Contains("desc"))
                dataset.Tables["giustificazioni"].Columns.Add("desc");

            if (!dataset.Tables["giustificazioni"].Columns.Contains("tot"))
                dataset.Tables["giustificazioni"].Columns.Add("tot");


            if (!dataset.Tables.Contains("totOrdinarie"))
                dataset.Tables.Add("totOrdinarie");

            if (!dataset.Tables["totOrdinarie"].Columns.Contains("tot"))
                dataset.Tables["totOrdinarie"].Columns.Add("tot");


            if (!dataset.Tables.Contains("totEccedenti"))
                dataset.Tables.Add("totEccedenti");

            if (!dataset.Tables["totEccedenti"].Columns.Contains("tot"))
                dataset.Tables["totEccedenti"].Columns.Add("tot");

            return dataset;
        }

        /// <summary>
        /// Trasforma la tabella delle correzioni in stringa per salvarla in database
        /// </summary>
        /// <param name="foglio">Dati da trasformare</param>
        /// <returns>Una stringa di dati</returns>
        public static string moduleToFogliPresenze(DataSet foglio)
        {

            System.IO.StringWriter sw = new System.IO.StringWriter();
            // The WriteXml output has the shape that fogliPresenzeToDataSet reads back, so the two
            // methods round-trip the correction sheet stored in contenutoXML.
            foglio.WriteXml(sw);

            return sw.ToString();
        }


        //  ------------------------------------------------------------
        // FUNZIONI DI CALCOLO ORE ORDINARIE
        // ------------------------------------------------------------

        /// <summary>
        /// Calcola le ore ordinarie effettuate da un dipendente.
        /// </summary>
        /// <param name="database">Oggetto database</param>
        /// <param name="adultoId">ID dell'adulto</param>
        /// <param name="date">Data di riferimento</param>
        /// <returns>TimeSpan calcolato</returns>
        public static TimeSpan oreOrdinarieCalc(InfoNidoDB database, String adultoId, DateTime date)
        {
            TimeSpan totore = new TimeSpan(0, 0, 0);
            MySqlCommand cmd;

            // Calcolo ore sulla base degli orari degli adulti
            TimeSpan inDataTs = new TimeSpan(0, 0, 0), outDataTs = new TimeSpan(0, 0, 0);

            // Arrotondamento in minuti letto dalle opzioni
            string PRD_ARROTOND = OpzioniUtils.getValue("presDip", "arr");
            // Step in minutes passed to oreSubtractArr. It is 1 when the option is absent, and
            // int.Parse throws on a non-numeric value.
            int arr = 1;
            if (PRD_ARROTOND != null)
                arr = int.Parse(PRD_ARROTOND);

            // Recupero gli orari reali di entrata e uscita della agenda presenze
            cmd = new MySqlCommand("SELECT * FROM presenzeDipendenti WHERE adultoID = ?aid AND inData >= ?dateStart AND inData <= ?dateStop ORDER BY inData ASC");
            cmd.Parameters.AddWithValue("?aid", adultoId);
            // The range covers the whole calendar day of date, from 00:00:00 to 23:59:59, whatever
            // time of day date carries.
            cmd.Parameters.AddWithValue("?dateStart", new DateTime(date.Year, date.Month, date.Day, 0, 0, 0));
            cmd.Parameters.AddWithValue("?dateStop", new DateTime(date.Year, date.Month, date.Day, 23, 59, 59));
            InfoNidoResult adultoTable = database.getResult(cmd);

            // Prendo il dataset di eventuali modifiche apportate al foglio presenze
            cmd = new MySqlCommand("SELECT * FROM fogliPresenzeDipendenti WHERE adultoID = ?aid AND data = ?data ORDER BY data ASC");
            cmd.Parameters.AddWithValue("?aid", adultoId);
            // Unlike the attendance query, this one matches data against date exactly as passed,
            // time part included.
            cmd.Parameters.AddWithValue("?data", date);
            InfoNidoResult fogliPresenzeTable = database.getResult(cmd);


            DataTable correzioni;
            // Only the first sheet row is used. With no row, an empty correction table is built so
            // the loops below simply find no match.
            if (fogliPresenzeTable.dataTable.Rows.Count > 0)
                correzioni = fogliPresenzeToDataSet(fogliPresenzeTable.dataTable.Rows[0]["contenutoXML"].ToString()).Tables["correzioni"];
            else
                correzioni = fogliPresenzeToDataSet("").Tables["correzioni"];


            bool note = false;
            string oraVal;
            foreach (DataRow dr in adultoTable.dataTable.Rows)
            {
                // note marks the current row to be left out of the total. It is reset for each
                // attendance row.
                note = false;
                inDataTs = new TimeSpan(((DateTime)dr["inData"]).Hour, ((DateTime)dr["inData"]).Minute, 0);
                // Corrections are matched on the clocked time as "HH:mm:ss" text, so a
                // correction's originale must equal it to the second, while the span used for the
                // sum drops the seconds.
                oraVal = ((DateTime)dr["inData"]).Hour.ToString("00") + ":" + ((DateTime)dr["inData"]).Minute.ToString("00") + ":" + ((DateTime)dr["inData"]).Second.ToString("00");
                foreach (DataRow row in correzioni.Rows)
                {
                    if (oraVal.CompareTo(row["originale"].ToString()) == 0)
                    {
                        inDataTs = new TimeSpan(0, 0, 0);
                        // A matching correction with a manual time replaces the clocked time. One
                        // with an empty manual time sets note, which excludes the whole row.
                        oraVal = row["manuale"].ToString();
                        if (oraVal.Length > 0)
                        {
                            inDataTs = new TimeSpan(DBUtils.toTimeSpan(oraVal).Hours, DBUtils.toTimeSpan(oraVal).Minutes, 0);
                            break;
                        }
                        else
                        {
                            note = true;
                            break;
                        }
                    }
                }

                // A row with no exit time is excluded from the total.
                if (dr["outData"] is System.DBNull)
                {
                    note = true;
                }
                else
                {
                    outDataTs = new TimeSpan(((DateTime)dr["outData"]).Hour, ((DateTime)dr["outData"]).Minute, 0);
                    oraVal = ((DateTime)dr["outData"]).Hour.ToString("00") + ":" + ((DateTime)dr["outData"]).Minute.ToString("00") + ":" + ((DateTime)dr["outData"]).Second.ToString("00");
                    foreach (DataRow row in correzioni.Rows)
                    {
                        if (oraVal.CompareTo(row["originale"].ToString()) == 0)
                        {
                            outDataTs = new TimeSpan(23, 59, 59);
                            oraVal = row["manuale"].ToString();
                            if (oraVal.Length > 0)
                            {
                                outDataTs = new TimeSpan(DBUtils.toTimeSpan(oraVal).Hours, DBUtils.toTimeSpan(oraVal).Minutes, 0);
                                break;
                            }
                            else
                            {
                                note = true;
                                break;
                            }
                        }
                    }
                }

                // Each row is rounded on its own before being added. With arr 15, entry 08:00 and
                // exit 12:10 add 4:00.
                if (!note)
                    totore = totore.Add(oreSubtractArr(outDataTs, inDataTs, arr));
            }

            // Gestione orario della professione degli adulti
            PRD_ARROTOND = OpzioniUtils.getValue("presDip", "oreAdulti");
            // PRD_ARROTOND is reused here for a different option. Only the exact value "1" turns
            // on the schedule comparison.
            if (PRD_ARROTOND != null && PRD_ARROTOND.CompareTo("1") == 0)
            {
                cmd = new MySqlCommand("SELECT professioneOrariXMLF FROM adulti WHERE ID = ?aid");
                cmd.Parameters.AddWithValue("?aid", adultoId);
                InfoNidoResult adultoProfessioneOrariXMLF = database.getResult(cmd);

                if (adultoProfessioneOrariXMLF.dataTable.Rows.Count > 0)
                {
                    DataSet adultoDataset = AdultiUtils.orariToDataSet(adultoProfessioneOrariXMLF.dataTable.Rows[0]["professioneOrariXMLF"].ToString());
                    TimeSpan orario = new TimeSpan(0, 0, 0);

                    foreach (DataRow dr in adultoDataset.Tables["elenco"].Rows)
                    {
                        // A day name that differs from date's weekday reaches continue, which
                        // skips the row. A Giorno value outside the seven names falls out of the
                        // switch, so its hours are counted for every date.
                        switch (dr["Giorno"].ToString())
                        {
                            case "Lunedì": if (date.DayOfWeek != DayOfWeek.Monday) continue; else break;
                            case "Martedì": if (date.DayOfWeek != DayOfWeek.Tuesday) continue; else break;
                            case "Mercoledì": if (date.DayOfWeek != DayOfWeek.Wednesday) continue; else break;
                            case "Giovedì": if (date.DayOfWeek != DayOfWeek.Thursday) continue; else break;
                            case "Venerdì": if (date.DayOfWeek != DayOfWeek.Friday) continue; else break;
                            case "Sabato": if (date.DayOfWeek != DayOfWeek.Saturday) continue; else break;
                            case "Domenica": if (date.DayOfWeek != DayOfWeek.Sunday) continue; else break;
                        }

                        // Adds Uscita minus Entrata for every row of this weekday, so the blocks
                        // 08:00–12:00 and 14:00–16:00 give 6:00.
                        orario = orario.Add(DBUtils.toTimeSpan(dr["Uscita"].ToString()).Subtract(DBUtils.toTimeSpan(dr["Entrata"].ToString())));
                    }

                    // Gestione tolleranza
                    PRD_ARROTOND = OpzioniUtils.getValue("presDip", "tollOreAdulti");
                    // diff is the absolute gap between the worked total and the scheduled total.
                    TimeSpan diff = new TimeSpan(0, 0, 0);
                    if (totore > orario)
                        diff = totore.Subtract(orario);
                    else
                        diff = orario.Subtract(totore);

                    // The tolerance option is prefixed with "00:" before conversion. When the gap
                    // is within it, the scheduled total replaces the worked one; for example, 5:52
                    // worked against 6:00 with a 10-minute tolerance becomes 6:00. With the option
                    // absent, the worked total is kept.
                    if (PRD_ARROTOND != null && DBUtils.toTimeSpan("00:"+PRD_ARROTOND) >= diff )
                        totore = orario;
                }
            }

            return totore;

        }

        /// <summary>
        /// Counts how many whole arr-minute steps fit from min up to magg, after both lose their
        /// seconds, and returns that count times arr. With min 08:00, magg 12:10 and arr 15, the
        /// steps end at 08:15 through 12:00, giving 16 steps or 4:00; the trailing 10 minutes are
        /// dropped. When magg is earlier than min plus one step, the result is zero.
        /// </summary>
        private static TimeSpan oreSubtractArr(TimeSpan magg, TimeSpan min, int arr)
        {
            // Only Hours and Minutes are kept, so any day part of the spans is discarded. The
            // callers pass times of day.
            magg = new TimeSpan(magg.Hours, magg.Minutes, 0);
            min = new TimeSpan(min.Hours, min.Minutes, 0);

            TimeSpan totcalc = new TimeSpan(0, 0, 0);

            // The first step is added before the loop, so a step counts only if it ends at or
            // before magg.
            min = min.Add(new TimeSpan(0, arr, 0));

            while (min <= magg)
            {
                totcalc = totcalc.Add(new TimeSpan(0, arr, 0));
                min = min.Add(new TimeSpan(0, arr, 0));
            }

            return totcalc;
        }
    }
}
