namespace InfoNido
{
    #region Namespaces
    using System;
    using System.Data;
    using System.IO;

    using MySql.Data.MySqlClient;

    #endregion

    /// <summary>
    ///     Classe di servizio per effettuare le chiamate di gestione delle
    ///     preferenze del software.
    /// </summary>
    public static class PreferenzeUtils
    {
        #region Public Methods and Operators

        /// <summary>
        /// Turns banner XML into a typed table with a fixed set of sixteen columns, so callers can
        /// rely on every banner column existing even when the stored XML is empty or was saved with
        /// fewer fields. An empty string gives a table with the columns and no rows.
        /// </summary>
        public static DataTable bannerToDataTable(string bannerXML)
        {
            DataSet bannerDS = new DataSet();
            StringReader sr;

            if (!(bannerXML is DBNull) && bannerXML.Length > 0)
            {
                sr = new StringReader(bannerXML);
                // InferSchema builds the tables and columns from the XML itself, so the set of
                // columns depends on what was saved; the checks below fill in whatever the XML did
                // not carry.
                bannerDS.ReadXml(sr, XmlReadMode.InferSchema);
            }

            // The name matches the DataSet name used by setBanner, so reading and writing agree on
            // the XML root.
            bannerDS.DataSetName = "banner";
            if (!bannerDS.Tables.Contains("elenco"))
            {
                // When the XML had no banner rows, no "elenco" table is inferred, so it is created
                // empty here.
                bannerDS.Tables.Add("elenco");
            }

            // guai a mettere dentro la verifica incondizionata. Se c'è già
            // perde
            // le relazioni padre-figlio
            if (!bannerDS.Tables["elenco"].Columns.Contains("riga1"))
            {
                bannerDS.Tables["elenco"].Columns.Add("riga1");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("riga2"))
            {
                bannerDS.Tables["elenco"].Columns.Add("riga2");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("priorita"))
            {
                bannerDS.Tables["elenco"].Columns.Add("priorita");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("dataInizio"))
            {
                bannerDS.Tables["elenco"].Columns.Add("dataInizio");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("dataFine"))
            {
                bannerDS.Tables["elenco"].Columns.Add("dataFine");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("oraInizio"))
            {
                bannerDS.Tables["elenco"].Columns.Add("oraInizio");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("oraFine"))
            {
                bannerDS.Tables["elenco"].Columns.Add("oraFine");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("comInterna"))
            {
                bannerDS.Tables["elenco"].Columns.Add("comInterna");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("comWeb"))
            {
                bannerDS.Tables["elenco"].Columns.Add("comWeb");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("lun"))
            {
                bannerDS.Tables["elenco"].Columns.Add("lun");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("mar"))
            {
                bannerDS.Tables["elenco"].Columns.Add("mar");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("mer"))
            {
                bannerDS.Tables["elenco"].Columns.Add("mer");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("gio"))
            {
                bannerDS.Tables["elenco"].Columns.Add("gio");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("ven"))
            {
                bannerDS.Tables["elenco"].Columns.Add("ven");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("sab"))
            {
                bannerDS.Tables["elenco"].Columns.Add("sab");
            }

            if (!bannerDS.Tables["elenco"].Columns.Contains("dom"))
            {
                bannerDS.Tables["elenco"].Columns.Add("dom");
            }

            // Clone copies the columns without the rows. DataType can only be changed while a
            // column holds no data, which is why the types are set on the empty copy and the rows
            // are copied in afterwards.
            DataTable bannerDT = bannerDS.Tables["elenco"].Clone();

            // Inferred columns are all strings. Dates and hours get real types here so that Select
            // filters and comparisons work on values rather than text.
            bannerDT.Columns["riga1"].DataType = Type.GetType("System.String");
            bannerDT.Columns["riga2"].DataType = Type.GetType("System.String");
            bannerDT.Columns["priorita"].DataType = Type.GetType("System.String");
            bannerDT.Columns["dataInizio"].DataType = Type.GetType("System.DateTime");
            bannerDT.Columns["dataFine"].DataType = Type.GetType("System.DateTime");
            bannerDT.Columns["oraInizio"].DataType = Type.GetType("System.TimeSpan");
            bannerDT.Columns["oraFine"].DataType = Type.GetType("System.TimeSpan");
            bannerDT.Columns["comInterna"].DataType = Type.GetType("System.String");
            bannerDT.Columns["comWeb"].DataType = Type.GetType("System.String");
            bannerDT.Columns["lun"].DataType = Type.GetType("System.String");
            bannerDT.Columns["mar"].DataType = Type.GetType("System.String");
            bannerDT.Columns["mer"].DataType = Type.GetType("System.String");
            bannerDT.Columns["gio"].DataType = Type.GetType("System.String");
            bannerDT.Columns["ven"].DataType = Type.GetType("System.String");
            bannerDT.Columns["sab"].DataType = Type.GetType("System.String");
            bannerDT.Columns["dom"].DataType = Type.GetType("System.String");

            foreach (DataRow dr in bannerDS.Tables["elenco"].Rows)
            {
                DataRow newRow = bannerDT.NewRow();

                // Convert.ToString turns DBNull into an empty string, so missing text fields come
                // out as "" rather than null.
                newRow["riga1"] = Convert.ToString(dr["riga1"]);
                newRow["riga2"] = Convert.ToString(dr["riga2"]);
                newRow["priorita"] = Convert.ToString(dr["priorita"]);
                // Dates and hours are converted on every row; a value that cannot be converted
                // stops the whole load with an exception.
                newRow["dataInizio"] = Convert.ToDateTime(dr["dataInizio"]);
                newRow["dataFine"] = Convert.ToDateTime(dr["dataFine"]);
                newRow["oraInizio"] = DBUtils.toTimeSpan(dr["oraInizio"]);
                newRow["oraFine"] = DBUtils.toTimeSpan(dr["oraFine"]);
                newRow["comInterna"] = Convert.ToString(dr["comInterna"]);
                newRow["comWeb"] = Convert.ToString(dr["comWeb"]);
                newRow["lun"] = Convert.ToString(dr["lun"]);
                newRow["mar"] = Convert.ToString(dr["mar"]);
                newRow["mer"] = Convert.ToString(dr["mer"]);
                newRow["gio"] = Convert.ToString(dr["gio"]);
                newRow["ven"] = Convert.ToString(dr["ven"]);
                newRow["sab"] = Convert.ToString(dr["sab"]);
                newRow["dom"] = Convert.ToString(dr["dom"]);

                bannerDT.Rows.Add(newRow);
            }

            return bannerDT;
        }

        /// <summary>
        ///     Metodo di sevizio interno al database handler per ritornare la
        ///     lista dei banner attivi ora filtrando il campo comInterna. Esso
        ///     filtra i banner attivi oppure no in base alla data corrente, poi
        ///     in base al giorno della settimana ed in base all'ora.
        /// </summary>
        /// <param name="listaBanner">
        ///     ritorno di bannerToDataTable
        /// </param>
        /// <returns></returns>
        public static DataTable bannerAttivi(DataTable listaBanner, InfoNidoDB database)
        {
            string strGiorno = "";
            string strData;
            DataRow[] foundRows;
            TimeSpan ttime;
            bool[] canDisplay;
            int i;
            DataTable retDT;
            DateTime? dataDt_proxy;
            DateTime dataDt;
            int k;
            DataRow newRow;

            #region dataDt non nullo

            dataDt_proxy = (DateTime?)database.getCurrentTime();
            if (dataDt_proxy == null)
            {
                #region clonazione del DataTable senza i dati

                // Without a current time nothing can be judged active, so an empty table with the
                // same columns is returned.
                return listaBanner.Clone();

                #endregion
            }
            dataDt = (DateTime) dataDt_proxy;

            #endregion

            #region ottenimento giorno corrente

            // The weekday becomes the name of the banner column to test, so these names must match
            // the columns created in bannerToDataTable.
            switch (dataDt.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    strGiorno = "lun";
                    break;
                case DayOfWeek.Tuesday:
                    strGiorno = "mar";
                    break;
                case DayOfWeek.Wednesday:
                    strGiorno = "mer";
                    break;
                case DayOfWeek.Thursday:
                    strGiorno = "gio";
                    break;
                case DayOfWeek.Friday:
                    strGiorno = "ven";
                    break;
                case DayOfWeek.Saturday:
                    strGiorno = "sab";
                    break;
                case DayOfWeek.Sunday:
                    strGiorno = "dom";
                    break;
            }

            #endregion

            #region costruzione data corrente

            // Builds the date as year-month-day with zero padding, for example year 2024, month 3,
            // day 5 gives "2024-03-05". The filter converts this literal to a DateTime to compare
            // it with the typed date columns.
            strData = dataDt.Year.ToString("0000") + "-" + dataDt.Month.ToString("00") + "-"
                      + dataDt.Day.ToString("00");

            #endregion

            #region select banner attivi

            // Only rows whose comInterna and current weekday column hold exactly "1" pass. Both
            // date bounds are inclusive, so a banner is shown on its first and last day.
            foundRows = listaBanner.Select(
                "comInterna='1' AND dataInizio<='" + strData + "' AND dataFine>='" + strData + "' AND " + strGiorno
                + "='1'",
                "priorita ASC");

            #endregion

            // Only the time of day from the current time is used, so the hour window repeats on
            // each selected day.
            ttime = dataDt.TimeOfDay;
            canDisplay = new bool[foundRows.Length];

            #region Verifica cicli orari

            for (i = 0; i < foundRows.Length; i++)
            {
                // A true value marks a banner outside its hour window, either before oraInizio or
                // after oraFine. Both ends are inclusive: with oraInizio 08:00 and oraFine 12:00,
                // a banner shows at 08:00 and at 12:00 but not at 12:01.
                if (ttime.CompareTo(DBUtils.toTimeSpan(foundRows[i]["oraInizio"])) < 0
                    || ttime.CompareTo(DBUtils.toTimeSpan(foundRows[i]["oraFine"])) > 0)
                {
                    canDisplay[i] = true;
                }
                else
                {
                    canDisplay[i] = false;
                }
            }

            #endregion

            #region Imposto il DataTable di ritorno

            retDT = listaBanner.Clone();

            for (k = 0; k < foundRows.Length; k++)
            {
                // Only banners inside their hour window are copied, in the priorita order given by
                // the Select above.
                if (canDisplay[k] == false)
                {
                    #region inserisci ilcorrispondente record nel risultato

                    newRow = retDT.NewRow();

                    newRow["riga1"] = Convert.ToString(foundRows[k]["riga1"]);
                    newRow["riga2"] = Convert.ToString(foundRows[k]["riga2"]);
                    newRow["priorita"] = Convert.ToString(foundRows[k]["priorita"]);
                    newRow["dataInizio"] = Convert.ToDateTime(foundRows[k]["dataInizio"]);
                    newRow["dataFine"] = Convert.ToDateTime(foundRows[k]["dataFine"]);
                    newRow["oraInizio"] = DBUtils.toTimeSpan(foundRows[k]["oraInizio"]);
                    newRow["oraFine"] = DBUtils.toTimeSpan(foundRows[k]["oraFine"]);
                    newRow["comInterna"] = Convert.ToString(foundRows[k]["comInterna"]);
                    newRow["comWeb"] = Convert.ToString(foundRows[k]["comWeb"]);
                    newRow["lun"] = Convert.ToString(foundRows[k]["lun"]);
                    newRow["mar"] = Convert.ToString(foundRows[k]["mar"]);
                    newRow["mer"] = Convert.ToString(foundRows[k]["mer"]);
                    newRow["gio"] = Convert.ToString(foundRows[k]["gio"]);
                    newRow["ven"] = Convert.ToString(foundRows[k]["ven"]);
                    newRow["sab"] = Convert.ToString(foundRows[k]["sab"]);
                    newRow["dom"] = Convert.ToString(foundRows[k]["dom"]);

                    retDT.Rows.Add(newRow);

                    #endregion
                }
            }

            #endregion

            return retDT;
        }

        /// <summary>
        ///     Metodo di accesso al DB per ottenere il valore testuale
        ///     memorizzato a suddetta configurazione/preferenza.
        /// </summary>
        /// <param name="chiave">
        ///     La stringa associata alla configurazione.
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno la stringa contenuta del database inerente ai preferenza
        ///     indicati come parametro. Se la chiave è presente nel database è
        ///     ritornato il valore. Nel caso di valori non presenti il metodo
        ///     ritorna la stringa vuota "". Nel caso infine di errori è
        ///     ritornato null.
        /// </returns>
        public static string getValoreText(string chiave, InfoNidoDB database)
        {
            string tipoAsilo;

            int checkVersion = SoftwareUtils.checkVersion();
            if (checkVersion == SoftwareUtils.VER_INFONIDO_ADMIN || checkVersion == SoftwareUtils.VER_INFONIDO_EDU || checkVersion == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                tipoAsilo = "Nido";
            }
            else if (checkVersion == SoftwareUtils.VER_INFOMATERNA_ADMIN || checkVersion == SoftwareUtils.VER_INFOMATERNA_EDU || checkVersion == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                tipoAsilo = "Materna";
            }
            else
            {
                return null;
            }

            return getValoreText(chiave, tipoAsilo, database);
        }

        /// <summary>
        ///     Metodo di accesso al DB per ottenere il valore testuale
        ///     memorizzato a suddetta configurazione/preferenza.
        /// </summary>
        /// <param name="chiave">
        ///     La stringa associata alla configurazione.
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno la stringa contenuta del database inerente ai preferenza
        ///     indicati come parametro. Se la chiave è presente nel database è
        ///     ritornato il valore. Nel caso di valori non presenti il metodo
        ///     ritorna la stringa vuota "". Nel caso infine di errori è
        ///     ritornato null.
        /// </returns>
        public static string getValoreText(string chiave, string tipoAsilo, InfoNidoDB database)
        {
            string valoreText;
            MySqlCommand insertCommand;

            if (chiave == null || tipoAsilo == null)
            {
                return null;
            }

            MySqlCommand selectCommand = new MySqlCommand("SELECT valoreText FROM preferenze WHERE chiave=?chiave AND asilo=?asilo");

            selectCommand.Parameters.AddWithValue("?chiave", chiave);
            selectCommand.Parameters.AddWithValue("?asilo", tipoAsilo);

            InfoNidoResult query_ret = database.getResult(selectCommand);

            if (query_ret.dataTable.Rows.Count == 1)
            {
                // ToString on a DBNull value gives "", so a stored NULL and an empty text read the
                // same.
                valoreText = query_ret.dataTable.Rows[0]["valoreText"].ToString();
                return valoreText;
            }

            valoreText = "";

            #region AUTO INSERT VALORI

            insertCommand =
                new MySqlCommand(
                    "INSERT INTO preferenze(chiave, valoreText, valoreBlob, asilo) VALUES (?chiave, ?valoreText, ?valoreBlob, ?asilo)");
            insertCommand.Parameters.AddWithValue("?chiave", chiave);
            insertCommand.Parameters.AddWithValue("?valoreText", DBNull.Value);
            insertCommand.Parameters.AddWithValue("?valoreBlob", DBNull.Value);
            insertCommand.Parameters.AddWithValue("?asilo", tipoAsilo);
            if (!database.insert(insertCommand))
            {
                return null;
            }

            #endregion

            return valoreText;
        }

        /// <summary>
        ///     Metodo di accesso al DB per impostare il valore testuale della
        ///     configurazione inerente alla stringa data.
        /// </summary>
        /// <param name="valoreText">
        ///     Il valore testuale da settare alla configurazione/preferenza.
        /// </param>
        /// <param name="chiave">
        ///     La stringa associata alla configurazione.
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno true se il valore è stato aggiornato, altrimenti false.
        /// </returns>
        public static bool setValoreText(string valoreText, string chiave, InfoNidoDB database)
        {
            string tipoAsilo;

            int checkVersion = SoftwareUtils.checkVersion();
            if (checkVersion == SoftwareUtils.VER_INFONIDO_ADMIN || checkVersion == SoftwareUtils.VER_INFONIDO_EDU || checkVersion == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                tipoAsilo = "Nido";
            }
            else if (checkVersion == SoftwareUtils.VER_INFOMATERNA_ADMIN || checkVersion == SoftwareUtils.VER_INFOMATERNA_EDU || checkVersion == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                tipoAsilo = "Materna";
            }
            else
            {
                return false;
            }

            return setValoreText(valoreText, chiave, tipoAsilo, database);
        }

        /// <summary>
        ///     Metodo di accesso al DB per impostare il valore testuale della
        ///     configurazione inerente alla stringa data.
        /// </summary>
        /// <param name="valoreText">
        ///     Il valore testuale da settare alla configurazione/preferenza.
        /// </param>
        /// <param name="chiave">
        ///     La stringa associata alla configurazione.
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno true se il valore è stato aggiornato, altrimenti false.
        /// </returns>
        public static bool setValoreText(string valoreText, string chiave, string tipoAsilo, InfoNidoDB database)
        {
            if (getValoreText(chiave, tipoAsilo, database) == null)
            {
                return false;
            }

            MySqlCommand cmd = new MySqlCommand("UPDATE preferenze SET valoreText=?valoreText WHERE chiave=?chiave AND asilo=?asilo");
            cmd.Parameters.AddWithValue("?valoreText", valoreText);
            cmd.Parameters.AddWithValue("?chiave", chiave);
            cmd.Parameters.AddWithValue("?asilo", tipoAsilo);

            if (!database.update(cmd))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Metodo di accesso al DB per ritornare la configurazione remota
        ///     inerente alla stringa data unitamente alla stringa stessa.
        /// </summary>
        /// <param name="chiave">
        ///     La stringa associata alla configurazione.
        /// </param>
        /// <param name="defaultValue">
        ///     Il valore di default nel caso in cui la configurazione non è
        ///     reperibile.
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno true se il valore memorizzato è "1", altrimenti false.
        ///     Se la configurazione non è reperibile ritorno il valore di
        ///     default.
        /// </returns>
        public static bool getValoreBool(string chiave, bool defaultValue, InfoNidoDB database)
        {
            string valoreText;
            string tipoAsilo;

            int checkVersion = SoftwareUtils.checkVersion();
            if (checkVersion == SoftwareUtils.VER_INFONIDO_ADMIN || checkVersion == SoftwareUtils.VER_INFONIDO_EDU || checkVersion == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                tipoAsilo = "Nido";
            }
            else if (checkVersion == SoftwareUtils.VER_INFOMATERNA_ADMIN || checkVersion == SoftwareUtils.VER_INFOMATERNA_EDU || checkVersion == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                tipoAsilo = "Materna";
            }
            else
            {
                // With an unknown program version no school type can be chosen, so the default is
                // returned without reading the database.
                return defaultValue;
            }

            valoreText = getValoreText(chiave, tipoAsilo, database);
            if (valoreText != null)
            {
                return valoreText.ToString().CompareTo("1") == 0;
            }

            return defaultValue;
        }

        /// <summary>
        ///     Metodo di accesso al DB per ritornare la configurazione remota
        ///     inerente alla stringa data unitamente alla stringa stessa.
        /// </summary>
        /// <param name="chiave">
        ///     La stringa associata alla configurazione.
        /// </param>
        /// <param name="defaultValue">
        ///     Il valore di default nel caso in cui la configurazione non è
        ///     reperibile.
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno true se il valore memorizzato è "1", altrimenti false.
        ///     Se la configurazione non è reperibile ritorno il valore di
        ///     default.
        /// </returns>
        public static bool getValoreBool(string chiave, bool defaultValue, string tipoAsilo, InfoNidoDB database)
        {
            string valoreText;

            valoreText = getValoreText(chiave, tipoAsilo, database);
            if (valoreText != null)
            {
                return valoreText.ToString().CompareTo("1") == 0;
            }

            return defaultValue;
        }

        /// <summary>
        ///     Metodo di accesso al DB per impostare il valore booleano della
        ///     configurazione inerente alla stringa data.
        /// </summary>
        /// <param name="valoreBool">
        ///     Il valore da settare alla configurazione/preferenza.
        /// </param>
        /// <param name="chiave">
        ///     La stringa associata alla configurazione.
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno true se il valore è stato aggiornato, altrimenti false.
        /// </returns>
        public static bool setValoreBool(bool valoreBool, string chiave, InfoNidoDB database)
        {
            string tipoAsilo;

            int checkVersion = SoftwareUtils.checkVersion();
            if (checkVersion == SoftwareUtils.VER_INFONIDO_ADMIN || checkVersion == SoftwareUtils.VER_INFONIDO_EDU || checkVersion == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                tipoAsilo = "Nido";
            }
            else if (checkVersion == SoftwareUtils.VER_INFOMATERNA_ADMIN || checkVersion == SoftwareUtils.VER_INFOMATERNA_EDU || checkVersion == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                tipoAsilo = "Materna";
            }
            else
            {
                return false;
            }

            if (valoreBool)
            {
                return setValoreText("1", chiave, tipoAsilo, database);
            }
            return setValoreText("0", chiave, tipoAsilo, database);
        }

        /// <summary>
        ///     Metodo di accesso al DB per impostare il valore booleano della
        ///     configurazione inerente alla stringa data.
        /// </summary>
        /// <param name="valoreBool">
        ///     Il valore da settare alla configurazione/preferenza.
        /// </param>
        /// <param name="chiave">
        ///     La stringa associata alla configurazione.
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno true se il valore è stato aggiornato, altrimenti false.
        /// </returns>
        public static bool setValoreBool(bool valoreBool, string chiave, string tipoAsilo, InfoNidoDB database)
        {
            if (valoreBool)
            {
                return setValoreText("1", chiave, tipoAsilo, database);
            }
            return setValoreText("0", chiave, tipoAsilo, database);
        }

        /// <summary>
        ///     Metodo di servizio accesso al DB per l'ottenimento delle
        ///     informazioni presenti nella configurazione inerenti al ritardo.
        /// </summary>
        /// <param name="database">
        ///     Il database nel quale recuperare i dati.
        /// </param>
        /// <returns>
        ///     Un TimeSpan che contiene il Ritardo. Se vi sono errori ritorna
        ///     il valore di default di 15 ore.
        /// </returns>
        public static TimeSpan getRitardo(InfoNidoDB database)
        {
            TimeSpan RitardoDT = new TimeSpan(15, 0, 0);
            string RitardoS = "00:00:00";
            string tipoAsilo;

            int checkVersion = SoftwareUtils.checkVersion();
            if (checkVersion == SoftwareUtils.VER_INFONIDO_ADMIN || checkVersion == SoftwareUtils.VER_INFONIDO_EDU || checkVersion == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                tipoAsilo = "Nido";
            }
            else if (checkVersion == SoftwareUtils.VER_INFOMATERNA_ADMIN || checkVersion == SoftwareUtils.VER_INFOMATERNA_EDU || checkVersion == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                tipoAsilo = "Materna";
            }
            else
            {
                return new TimeSpan(0);
            }

            MySqlCommand selectCommand = new MySqlCommand("SELECT * FROM preferenze WHERE chiave='ritardo' AND asilo=?asilo");
            selectCommand.Parameters.AddWithValue("?asilo", tipoAsilo);
            InfoNidoResult aRes = database.getResult(selectCommand);

            if (aRes.dataTable.Rows.Count == 1)
            {
                #region TROVATO

                try
                {
                    // The cast and the parse below both throw on NULL or badly formed text, and
                    // the catch turns any of these into the 15 hour value.
                    RitardoS = (string) aRes.dataTable.Rows[0]["valoreText"];

                    // A date is put in front so the text parses as a full date and time; only
                    // TimeOfDay is kept, so the date part has no effect. For example "08:30:00"
                    // gives 8 hours 30 minutes.
                    RitardoS = "1111/11/11 " + RitardoS;
                    RitardoDT = Convert.ToDateTime(RitardoS).TimeOfDay;
                }
                catch (Exception)
                {
                    // Inizializzata a default
                    return new TimeSpan(15, 0, 0);
                }

                #endregion
            }
            else
            {
                #region AUTO INSERT

                MySqlCommand insertCommand =
                    new MySqlCommand(
                        "INSERT INTO preferenze(chiave, valoreText, valoreBlob, asilo) VALUES (?chiave, ?valoreText, ?valoreBlob, ?asilo)");
                insertCommand.Parameters.AddWithValue("?chiave", "ritardo");
                // The missing key is created holding "15:00:00", the same value that is returned
                // from this call.
                insertCommand.Parameters.AddWithValue("?valoreText", new TimeSpan(15, 0, 0).ToString());
                insertCommand.Parameters.AddWithValue("?valoreBlob", DBNull.Value);
                insertCommand.Parameters.AddWithValue("?asilo", tipoAsilo);
                if (!database.insert(insertCommand))
                {
                    // Inizializzata a default
                    return new TimeSpan(15, 0, 0);
                }

                #endregion
            }

            #region Ritorno Ritardo come TimeSpan.

            return RitardoDT;

            #endregion
        }

        /// <summary>
        ///     Metodo di servizio per l'accesso al DB per l'impostazione delle
        ///     informazioni presenti nella configurazione inerenti al ritardo.
        /// </summary>
        /// <param name="database">
        ///     Il database nel quale salvare i dati.
        /// </param>
        /// <returns>
        ///     Ritorno true se il ritardo è stato aggiornato, altrimenti false.
        /// </returns>
        public static bool setRitardo(TimeSpan ritardo, InfoNidoDB database)
        {
            MySqlCommand runCommand;
            string tipoAsilo;

            int checkVersion = SoftwareUtils.checkVersion();
            if (checkVersion == SoftwareUtils.VER_INFONIDO_ADMIN || checkVersion == SoftwareUtils.VER_INFONIDO_EDU || checkVersion == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                tipoAsilo = "Nido";
            }
            else if (checkVersion == SoftwareUtils.VER_INFOMATERNA_ADMIN || checkVersion == SoftwareUtils.VER_INFOMATERNA_EDU || checkVersion == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                tipoAsilo = "Materna";
            }
            else
            {
                return false;
            }

            runCommand =
                new MySqlCommand("UPDATE preferenze SET valoreText=?valoreText WHERE chiave=?chiave AND asilo=?asilo");
            runCommand.Parameters.AddWithValue("?valoreText", ritardo.ToString());
            runCommand.Parameters.AddWithValue("?chiave", "ritardo");
            runCommand.Parameters.AddWithValue("?asilo", tipoAsilo);

            if (!database.update(runCommand))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Metodo di accesso al DB per ritornare la configurazione remota
        ///     inerente al banner integrata con quella locale.
        /// </summary>
        /// <param name="tipoBanner">
        ///     Un tipo del banner di cui ottenre la stringa XML
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno il DataTable dei banner ordinato per priorità. Nel caso
        ///     di valori non presenti il metodo ritorna un DataTable vuoto.
        /// </returns>
        public static DataTable getBanner(TipoBanner tipoBanner, InfoNidoDB database)
        {
            DataTable localBannerTable = null;
            string tipoAsilo;

            int checkVersion = SoftwareUtils.checkVersion();
            
            if (checkVersion == SoftwareUtils.VER_INFONIDO_ADMIN || checkVersion == SoftwareUtils.VER_INFONIDO_EDU || checkVersion == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                tipoAsilo = "Nido";
            }
            else if (checkVersion == SoftwareUtils.VER_INFOMATERNA_ADMIN || checkVersion == SoftwareUtils.VER_INFOMATERNA_EDU || checkVersion == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                tipoAsilo = "Materna";
            }
            else
            {
                // An unknown program version still reads and saves banners, under the type "ND",
                // rather than failing.
                tipoAsilo = "ND";
            }

            MySqlCommand selectCommand;
            if (tipoBanner == TipoBanner.Tutti)
            {
                selectCommand = new MySqlCommand("SELECT valoreText FROM preferenze WHERE chiave=?chiave");
                selectCommand.Parameters.AddWithValue("?chiave", "bannerXML");
            }

            else
            {
                selectCommand =
                    new MySqlCommand("SELECT valoreText FROM preferenze WHERE chiave=?chiave AND asilo=?asilo");
                selectCommand.Parameters.AddWithValue("?chiave", "bannerXML");
                selectCommand.Parameters.AddWithValue("?asilo", tipoAsilo);
            }

            InfoNidoResult query_ret = database.getResult(selectCommand);

            // Here "if" not "while", guarantees one row or more than one row,
            // just for check
            if (query_ret.dataTable.Rows.Count == 1)
            {
                #region Se trovo un banner locale

                if (!query_ret.dataTable.Rows[0].IsNull("valoreText"))
                {
                    localBannerTable = bannerToDataTable(query_ret.dataTable.Rows[0]["valoreText"].ToString());
                }

                // A single row holding NULL or no banners gives an empty table that keeps the full
                // set of columns.
                if (localBannerTable == null || localBannerTable.Rows.Count == 0)
                {
                    return bannerToDataTable("");
                }

                #endregion
            }
            else if (query_ret.dataTable.Rows.Count == 2)
            {
                #region Se trovo banner locale e globale

                if (!query_ret.dataTable.Rows[0].IsNull("valoreText"))
                {
                    localBannerTable = bannerToDataTable(query_ret.dataTable.Rows[0]["valoreText"].ToString());
                }

                if (localBannerTable == null)
                {
                    localBannerTable = bannerToDataTable("");
                }

                if (!query_ret.dataTable.Rows[1].IsNull("valoreText"))
                {
                    DataTable globalBannerTable =
                        bannerToDataTable(query_ret.dataTable.Rows[1]["valoreText"].ToString());

                    foreach (DataRow dr in globalBannerTable.Rows)
                    {
                        // ItemArray copies values by position, which works because both tables
                        // come from bannerToDataTable with the same columns in the same order.
                        // Which row counts as local and which as global follows the order the
                        // database returns them in.
                        localBannerTable.Rows.Add(dr.ItemArray);
                    }
                }

                #endregion
            }
            else
            {
                #region AUTO INSERT BANNER

                MySqlCommand insertCommand =
                    new MySqlCommand(
                        "INSERT INTO preferenze(chiave, valoreText, valoreBlob, asilo) VALUES (?chiave, ?valoreText, ?valoreBlob, ?asilo)");
                insertCommand.Parameters.AddWithValue("?chiave", "bannerXML");
                insertCommand.Parameters.AddWithValue("?valoreText", DBNull.Value);
                insertCommand.Parameters.AddWithValue("?valoreBlob", DBNull.Value);
                insertCommand.Parameters.AddWithValue("?asilo", tipoAsilo);
                // With zero rows, or more than two, an empty entry is created for the current
                // school type. An empty table is returned whether or not the insert succeeds.
                if (!database.insert(insertCommand))
                {
                    return bannerToDataTable("");
                }

                return bannerToDataTable("");

                #endregion
            }

            // priorita is a string column, so the sort is by text: "10" comes before "2".
            DataRow[] foundRows = localBannerTable.Select("", "priorita ASC");

            #region Riordino il datatable in base alla priorita

            DataTable bannerDT = localBannerTable.Clone();

            foreach (DataRow dr in foundRows)
            {
                DataRow newRow = bannerDT.NewRow();

                newRow["riga1"] = Convert.ToString(dr["riga1"]);
                newRow["riga2"] = Convert.ToString(dr["riga2"]);
                newRow["priorita"] = Convert.ToString(dr["priorita"]);
                newRow["dataInizio"] = Convert.ToDateTime(dr["dataInizio"]);
                newRow["dataFine"] = Convert.ToDateTime(dr["dataFine"]);
                newRow["oraInizio"] = DBUtils.toTimeSpan(dr["oraInizio"]);
                newRow["oraFine"] = DBUtils.toTimeSpan(dr["oraFine"]);
                newRow["comInterna"] = Convert.ToString(dr["comInterna"]);
                newRow["comWeb"] = Convert.ToString(dr["comWeb"]);
                newRow["lun"] = Convert.ToString(dr["lun"]);
                newRow["mar"] = Convert.ToString(dr["mar"]);
                newRow["mer"] = Convert.ToString(dr["mer"]);
                newRow["gio"] = Convert.ToString(dr["gio"]);
                newRow["ven"] = Convert.ToString(dr["ven"]);
                newRow["sab"] = Convert.ToString(dr["sab"]);
                newRow["dom"] = Convert.ToString(dr["dom"]);

                bannerDT.Rows.Add(newRow);
            }

            return bannerDT;

            #endregion
        }

        /// <summary>
        ///     Metodo di accesso al DB per salvare i banner come stringa XML.
        /// </summary>
        /// <param name="bannerDT">
        ///     Il DataTable come quello ritornato dal precedente metodo getBanner
        /// </param>
        /// <param name="database">
        ///     Il riferimento alla classe che gestisce il database
        /// </param>
        /// <returns>
        ///     Ritorno true se i banner sono stati salvati, altrimenti false.
        /// </returns>
        public static bool setBanner(DataTable bannerDT, InfoNidoDB database)
        {
            DataSet ds = new DataSet("banner");
            bannerDT.TableName = "elenco";
            ds.Tables.Add(bannerDT);
            StringWriter sw = new StringWriter();
            // WriteXml without a schema stores only the values, so the column types are rebuilt by
            // bannerToDataTable on the next read.
            ds.WriteXml(sw);
            ds.Tables.Remove(bannerDT);
            string xmlString = sw.ToString();

            string tipoAsilo;

            int checkVersion = SoftwareUtils.checkVersion();
            if (checkVersion == SoftwareUtils.VER_INFONIDO_ADMIN || checkVersion == SoftwareUtils.VER_INFONIDO_EDU || checkVersion == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                tipoAsilo = "Nido";
            }
            else if (checkVersion == SoftwareUtils.VER_INFOMATERNA_ADMIN || checkVersion == SoftwareUtils.VER_INFOMATERNA_EDU || checkVersion == SoftwareUtils.VER_INFOMATERNA_VIEW)
            {
                tipoAsilo = "Materna";
            }
            else
            {
                tipoAsilo = "ND";
            }

            MySqlCommand runCommand =
                new MySqlCommand("UPDATE preferenze SET valoreText=?valoreText WHERE chiave=?chiave AND asilo=?asilo");
            runCommand.Parameters.AddWithValue("?valoreText", xmlString);
            runCommand.Parameters.AddWithValue("?chiave", "bannerXML");
            runCommand.Parameters.AddWithValue("?asilo", tipoAsilo);

            return database.update(runCommand);
        }

        #endregion

        public enum viewMode
        {
            Full,
            OnlyReg,
            OnlyView
        }
    }
}
