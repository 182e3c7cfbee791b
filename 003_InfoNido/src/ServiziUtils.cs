/*
 * Reads and writes a child's daily service quantities in bimbiServizi and checks whether one of
 * the child's contracts covers a service on a day. Each method first maps
 * SoftwareUtils.checkVersion to a school type, "Nido" or "Materna", and for any other version
 * returns 0 or false without touching the database. The meal methods turn that school type into
 * service ID 1 for Nido and 2 for Materna. The HaveBimboServizio overloads take the service ID
 * from the caller but still filter contracts by school type. addErogazioneServizio records one
 * unit of a service on a date and prices it from the contract or from the service's own price.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using InfoAsiloComponents;

namespace InfoNido
{
    public static class ServiziUtils
    {
        public static int GetNumPastiInData(string bimboID, DateTime data, InfoNidoDB database)
        {
            string asilo;
            // Only the six listed version constants lead to a school type. The same mapping is
            // repeated in every method that checks it.
            int checkV = InfoNido.SoftwareUtils.checkVersion();
            if (checkV == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
                asilo = "Nido";
            else if (checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
                asilo = "Materna";
            else
                return 0;

            // Looks up the quantity row for this child, meal service and calendar day. data.Date
            // drops the time of day.
            MySqlCommand select = new MySqlCommand("SELECT * FROM bimbiServizi AS bs WHERE bs.bimboID=?bimboID AND bs.servizioID=?servizioID AND bs.data=?data");
            select.Parameters.AddWithValue("?bimboID", bimboID);
            if (asilo.CompareTo("Nido") == 0)
                select.Parameters.AddWithValue("?servizioID", 1);
            else
                select.Parameters.AddWithValue("?servizioID", 2);
            select.Parameters.AddWithValue("?data", data.Date);
            InfoNidoResult res = database.getResult(select);

            // Exactly one row gives its qta parsed as an integer. No row or more than one gives 0,
            // and a non-integer qta makes int.Parse throw.
            if (res.dataTable.Rows.Count == 1)
                return int.Parse(res.dataTable.Rows[0]["qta"].ToString());
            else
                return 0;
        }

        public static bool SetNumPastiInData(int numPasti, string bimboID, DateTime data, InfoNidoDB database)
        {
            string asilo;
            int checkV = InfoNido.SoftwareUtils.checkVersion();
            if (checkV == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
                asilo = "Nido";
            else if (checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
                asilo = "Materna";
            else
                return false;

            MySqlCommand select = new MySqlCommand("SELECT * FROM bimbiServizi AS bs WHERE bs.bimboID=?bimboID AND bs.servizioID=?servizioID AND bs.data=?data");
            select.Parameters.AddWithValue("?bimboID", bimboID);
            if (asilo.CompareTo("Nido") == 0)
                select.Parameters.AddWithValue("?servizioID", 1);
            else
                select.Parameters.AddWithValue("?servizioID", 2);
            select.Parameters.AddWithValue("?data", data.Date);
            InfoNidoResult res = database.getResult(select);

            // With exactly one row, the loaded result is edited in place and written back through
            // saveResult, which counts as success only on OK. Any other row count, duplicates
            // included, takes the insert branch.
            if (res.dataTable.Rows.Count == 1)
            {
                res.dataTable.Rows[0]["qta"] = numPasti;
                if (database.saveResult(res) == InfoNido.InfoNidoDB.SaveResultStatus.OK)
                    return true;
                else
                    return false;
            }
            else
            {
                // Inserts a new row for the same child, service and day. The result is whatever
                // database.insert reports.
                select = new MySqlCommand("INSERT INTO bimbiServizi (bimboID, servizioID, data, qta) VALUES (?bimboID, ?servizioID, ?data, ?qta)");
                select.Parameters.AddWithValue("?bimboID", bimboID);
                if (asilo.CompareTo("Nido") == 0)
                    select.Parameters.AddWithValue("?servizioID", 1);
                else
                    select.Parameters.AddWithValue("?servizioID", 2);
                select.Parameters.AddWithValue("?data", data.Date);
                select.Parameters.AddWithValue("?qta", numPasti);
                return database.insert(select);
            }
        }

        public static bool HaveBimboServizioMensa(string bimboID, InfoNidoDB database)
        {
            string asilo;
            int checkV = InfoNido.SoftwareUtils.checkVersion();
            if (checkV == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
                asilo = "Nido";
            else if (checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
                asilo = "Materna";
            else
                return false;

            // Matches contracts active on the database server's CURRENT_DATE that carry the meal
            // service and have the same school type. Any matching row counts.
            MySqlCommand select = new MySqlCommand("SELECT * FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID WHERE c.bimboID=?bimboID AND cs.servizioID=?servizioID AND c.dataInizio<=CURRENT_DATE AND dataFine>=CURRENT_DATE AND c.asilo=?asilo");
            select.Parameters.AddWithValue("?bimboID", bimboID);
            if (asilo.CompareTo("Nido") == 0)
                select.Parameters.AddWithValue("?servizioID", 1);
            else
                select.Parameters.AddWithValue("?servizioID", 2);
            select.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult res = database.getResult(select);

            if (res.dataTable.Rows.Count >= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same check as the overload above, but against the given day instead of today.
        /// </summary>
        public static bool HaveBimboServizioMensa(string bimboID, DateTime data, InfoNidoDB database)
        {
            string asilo;
            int checkV = InfoNido.SoftwareUtils.checkVersion();
            if (checkV == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
                asilo = "Nido";
            else if (checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
                asilo = "Materna";
            else
                return false;

            MySqlCommand select = new MySqlCommand("SELECT * FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID WHERE c.bimboID=?bimboID AND cs.servizioID=?servizioID AND c.dataInizio<=?data AND dataFine>=?data AND c.asilo=?asilo");
            select.Parameters.AddWithValue("?bimboID", bimboID);
            if (asilo.CompareTo("Nido") == 0)
                select.Parameters.AddWithValue("?servizioID", 1);
            else
                select.Parameters.AddWithValue("?servizioID", 2);
            select.Parameters.AddWithValue("?data", data.Date);
            select.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult res = database.getResult(select);

            if (res.dataTable.Rows.Count >= 1)
                return true;
            else
                return false;
        }

        public static bool HaveBimboServizio(string bimboID, string servizioID, InfoNidoDB database)
        {
            string asilo;
            int checkV = InfoNido.SoftwareUtils.checkVersion();
            if (checkV == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
                asilo = "Nido";
            else if (checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
                asilo = "Materna";
            else
                return false;

            // The service ID comes from the caller instead of the school-type mapping, but the
            // school type still restricts which contracts match.
            MySqlCommand select = new MySqlCommand("SELECT * FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID WHERE c.bimboID=?bimboID AND cs.servizioID=?servizioID AND c.dataInizio<=CURRENT_DATE AND dataFine>=CURRENT_DATE AND c.asilo=?asilo");
            select.Parameters.AddWithValue("?bimboID", bimboID);
            select.Parameters.AddWithValue("?servizioID", servizioID);
            select.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult res = database.getResult(select);

            if (res.dataTable.Rows.Count >= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks against the given day's date rather than today's.
        /// </summary>
        public static bool HaveBimboServizio(string bimboID, string servizioID, DateTime data, InfoNidoDB database)
        {
            string asilo;
            int checkV = InfoNido.SoftwareUtils.checkVersion();
            if (checkV == InfoNido.SoftwareUtils.VER_INFONIDO_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_EDU || checkV == InfoNido.SoftwareUtils.VER_INFONIDO_VIEW)
                asilo = "Nido";
            else if (checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_ADMIN || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_EDU || checkV == InfoNido.SoftwareUtils.VER_INFOMATERNA_VIEW)
                asilo = "Materna";
            else
                return false;

            MySqlCommand select = new MySqlCommand("SELECT * FROM contratti AS c JOIN contrattiServizi AS cs ON c.ID=cs.contrattoID WHERE c.bimboID=?bimboID AND cs.servizioID=?servizioID AND c.dataInizio<=?data AND dataFine>=?data AND c.asilo=?asilo");
            select.Parameters.AddWithValue("?bimboID", bimboID);
            select.Parameters.AddWithValue("?servizioID", servizioID);
            select.Parameters.AddWithValue("?data", data.Date);
            select.Parameters.AddWithValue("?asilo", asilo);
            InfoNidoResult res = database.getResult(select);

            if (res.dataTable.Rows.Count >= 1)
                return true;
            else
                return false;
        }

        public static bool addErogazioneServizio(string bimboID, string servizioID, DateTime data, InfoNidoDB database)
        {
            // Picks the child's contracts active on data that carry this service with tipo PS or
            // PR. IFNULL lets the contract's own price override the service's prezzoSingolo, and
            // s.um gives the unit of measure. The left join adds the day's existing quantity when
            // there is one.
            string query = "SELECT b.ID, b.cognome, b.nome, bs.qta, IFNULL(cs.prezzo, s.prezzoSingolo) AS prezzoSingolo, s.um " +
                "FROM (bimbi AS b " +
                "JOIN contratti AS c ON b.ID=c.bimboID " +
                "JOIN contrattiServizi AS cs ON (c.ID=cs.contrattoID AND cs.servizioID=?servID) " +
                "JOIN servizi AS s ON s.ID=cs.servizioID ) " +
                "LEFT OUTER JOIN bimbiServizi AS bs ON (b.ID=bs.bimboID AND bs.data=?data AND bs.servizioID=?servID) WHERE b.ID=?bimboID " +
                "AND (cs.tipo='PS' OR cs.tipo='PR') AND c.dataInizio<=?data AND c.dataFine>=?data";
            MySqlCommand select = new MySqlCommand(query);
            select.Parameters.AddWithValue("?bimboID", bimboID);
            select.Parameters.AddWithValue("?servID", servizioID);
            select.Parameters.AddWithValue("?data", data.Date);
            InfoNidoResult res = database.getResult(select);
            // No row means no qualifying contract on that day, so nothing is recorded.
            if (res.dataTable.Rows.Count == 0)
                return false;

            // When several contracts qualify, only the first row is used.
            DataRow rBimbo = res.dataTable.Rows[0];
            // Without a price from either the contract or the service, no amount can be computed,
            // so the method stops.
            if (rBimbo.IsNull("prezzoSingolo") || rBimbo["prezzoSingolo"].ToString().Length == 0)
                return false;
            decimal prezzoSingolo = decimal.Parse(rBimbo["prezzoSingolo"].ToString());

            // DATE(?data) drops the time on the database side, as the first query does by
            // binding only the date part of data.
            select = new MySqlCommand("SELECT * FROM bimbiServizi WHERE bimboID=?bimboID AND data=DATE(?data) AND servizioID=?servID");
            select.Parameters.AddWithValue("?bimboID", bimboID);
            select.Parameters.AddWithValue("?servID", servizioID);
            select.Parameters.AddWithValue("?data", data);
            InfoNidoResult bsRes = database.getResult(select);

            // An existing row for that day is reset to one unit and repriced; otherwise a new row
            // is added.
            if (bsRes.dataTable.Rows.Count > 0)
            {
                // Writes one unit in the format of the unit's box type: "1" for integers, "1.00"
                // for decimals and "01:00", one hour, for text time values. A box type not listed
                // leaves qta and prezzo unchanged.
                switch (ServiziUMUtils.DBValueToBoxType(rBimbo["um"].ToString()))
                {
                    case ServiziUMUtils.BoxType.INT:
                        bsRes.dataTable.Rows[0]["qta"] = "1";
                        break;
                    case ServiziUMUtils.BoxType.DECIMAL:
                        bsRes.dataTable.Rows[0]["qta"] = "1.00";
                        break;
                    case ServiziUMUtils.BoxType.TEXT:
                        bsRes.dataTable.Rows[0]["qta"] = "01:00";
                        break;
                }

                // Reprices from the qta just written, so the price is always for one unit: with
                // INT and a price of 4.50, qta 1 gives prezzo 4.50.
                switch (ServiziUMUtils.DBValueToBoxType(rBimbo["um"].ToString()))
                {
                    case ServiziUMUtils.BoxType.INT:
                        int intQta = int.Parse(bsRes.dataTable.Rows[0]["qta"].ToString());
                        bsRes.dataTable.Rows[0]["prezzo"] = prezzoSingolo * intQta;
                        break;
                    case ServiziUMUtils.BoxType.DECIMAL:
                        // InvariantCulture makes the dot in "1.00" the decimal separator whatever
                        // the machine's culture.
                        decimal decQta = decimal.Parse(bsRes.dataTable.Rows[0]["qta"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        bsRes.dataTable.Rows[0]["prezzo"] = prezzoSingolo * decQta;
                        break;
                    case ServiziUMUtils.BoxType.TEXT:
                        // The text quantity is read as hours and minutes and converted through
                        // DocFiscaliUtils.timeToDec before multiplying.
                        TimeSpan tsQta = TimeSpan.Parse(bsRes.dataTable.Rows[0]["qta"].ToString());
                        bsRes.dataTable.Rows[0]["prezzo"] = prezzoSingolo * DocFiscaliUtils.timeToDec(tsQta);
                        break;
                }

            }
            else
            {
                // The new row takes its columns from the bimbiServizi lookup result, so the same
                // saveResult call that handles updates writes it.
                DataRow newRow = bsRes.dataTable.NewRow();
                newRow["bimboID"] = bimboID;
                newRow["servizioID"] = servizioID;
                newRow["data"] = data;
                switch (ServiziUMUtils.DBValueToBoxType(rBimbo["um"].ToString()))
                {
                    case ServiziUMUtils.BoxType.INT:
                        newRow["qta"] = 1;
                        newRow["prezzo"] = prezzoSingolo * (new decimal(1));
                        break;
                    case ServiziUMUtils.BoxType.DECIMAL:
                        newRow["qta"] = (new decimal(1));
                        newRow["prezzo"] = prezzoSingolo * (new decimal(1));
                        break;
                    case ServiziUMUtils.BoxType.TEXT:
                        newRow["qta"] = "01:00";
                        newRow["prezzo"] = prezzoSingolo * DocFiscaliUtils.timeToDec(new TimeSpan(1, 0, 0));
                        break;
                }
                bsRes.dataTable.Rows.Add(newRow);
            }

            // Only CONCURRENCY and GENERAL_ERROR count as failure. Every other status from
            // saveResult is reported as success.
            InfoNidoDB.SaveResultStatus saveResult = database.saveResult(bsRes);
            if (saveResult == InfoNidoDB.SaveResultStatus.CONCURRENCY || saveResult == InfoNidoDB.SaveResultStatus.GENERAL_ERROR)
                return false;
            else
                return true;
        }
    }
}
