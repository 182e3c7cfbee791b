/*
 * Builds a per-person attendance sheet for printing. replaceImage turns a placeholder picture
 * string into table markup, generatePdf renders an XML file to PDF through iTextSharp's XmlParser
 * and a tag map, and getImageTree loads the RTF picture that stands for a placeholder. A
 * placeholder is recognised by comparing its text with the byte-data files under the entry
 * assembly's Stamp folder: the first file selects the attendance table and the second the header.
 * The header reads stored preference values. The table reads one adult's row, their clock-ins for
 * the period and any saved sheets, then adds the figures into a summary of counters. The
 * parameters object passed to replaceImage must be a boxed FoglioPresDipParam.
 */
using System;
using System.Reflection;
using System.Web;
using System.IO;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

using Net.Sgoliver.NRtfTree.Core;
using Net.Sgoliver.NRtfTree.Util;

using MySql.Data.MySqlClient;

using InfoNido;

namespace InfoAsiloStamp
{
    /// <summary>
    /// Parameters for one attendance-sheet print: the adult's ID and an inclusive date range;
    /// replaceImage reads only adultoID, dataInizio and dataFine.
    /// </summary>
    public struct FoglioPresDipParam
    {
        public String adultoID;
        public DataTable dipendenti;
        public DateTime dataInizio;
        public DateTime dataFine;

        public FoglioPresDipParam(String _adultoID, DateTime _dataInizio, DateTime _dataFine)
        {
            adultoID = _adultoID;
            dataInizio = _dataInizio;
            dataFine = _dataFine;
            // A struct constructor must assign every field, so the table starts null here and the
            // four-argument overload overwrites it.
            dipendenti = null;
        }

        /// <summary>
        /// The form used by 005 (presenzeDipendentiSearchInsert, stampList): one employee, or the
        /// table of the employees listed for the summary print.
        /// </summary>
        public FoglioPresDipParam(String _adultoID, DataTable _dipendenti, DateTime _dataInizio, DateTime _dataFine)
            : this(_adultoID, _dataInizio, _dataFine)
        {
            dipendenti = _dipendenti;
        }
    }

    public static class FoglioPresDipStamp
    {
        public const String FILENAME = "foglioPresDip";

        /// <summary>
        /// generatePdf builds the same tag-map path from a literal string, so editing this constant
        /// or dirTagMap does not change the file it loads.
        /// </summary>
        public const String TAGMAP_FILEPATH = "tagMapFoglioPreDip.xml";
        const String dirTagMap = "\\Stamp\\FoglioPresDipIcon\\TagMap\\";

        /// <summary>
        /// Directories start with a backslash because they are appended directly to the entry
        /// assembly's folder from Path.GetDirectoryName.
        /// </summary>
        const String dirByteData = "\\Stamp\\FoglioPresDipIcon\\ByteData\\";
        public const String dirPict = "\\Stamp\\FoglioPresDipIcon\\Pict\\";

        /// <summary>
        /// Byte-data and picture files are paired by position in getImageTree: the 0001 files mean
        /// the attendance table, the 0002 files the header.
        /// </summary>
        const String tabPresFile = "0001_ByteData.iad";
        const String intestazioneFile = "0002_ByteData.iad";

        public const String tabPresPictFile = "0001.iap";
        public const String intestazionePictFile = "0002.iap";

        /// <summary>
        /// Returns the markup that replaces one placeholder picture, or an empty string when
        /// imageString matches neither byte-data file; each comparison rereads the file from disk,
        /// and the header file is checked first.
        /// </summary>
        public static String replaceImage(String imageString, Object parameters, InfoNidoDB database)
        {
            String result = "";

            // Unboxing throws InvalidCastException if parameters is another type and
            // NullReferenceException if it is null, even on the header path, which does not use
            // the values.
            FoglioPresDipParam fogliParam = (FoglioPresDipParam)parameters;

            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + intestazioneFile)) == 0)
            {
                // The fragment closes the paragraph around the placeholder and reopens one at its
                // end, so the table sits outside it and the tag pairs in the surrounding XML stay
                // balanced.
                result += "</paragraph>";

                // Three columns at 30, 50 and 20 percent: preference details, the sheet title, and
                // a cell padded with seven blank lines.
                result += "<TABLE columns=\"3\" widths=\"30;50;20\" width=\"100%\" align=\"center\" cellpadding=\"3.0\">";
                result += "<ROW>";
                result += "<CELL colspan=\"1\" horizontalalign=\"left\" verticalalign=\"middle\">";
                result += "<TESTOCELLB><BOLD>";

                //intestazione
                String nomeAsilo = PreferenzeUtils.getValoreText("nomeAsilo", database);
                // Each preference is printed only if it is non-null and non-empty; a missing value
                // simply leaves its text out.
                if (nomeAsilo != null && nomeAsilo.Length > 0)
                {
                    // Header preference values are HTML encoded, like the employee fields below.
                    result += HttpUtility.HtmlEncode(nomeAsilo) + "<NEWLINE />";
                }
                result += "</BOLD></TESTOCELLB><TESTOCELLS>";
                String indirizzoAsilo = PreferenzeUtils.getValoreText("indirizzoAsilo", database);
                if (indirizzoAsilo != null && indirizzoAsilo.Length > 0)
                {
                    result += HttpUtility.HtmlEncode(indirizzoAsilo) + "<NEWLINE />";
                }
                String capAsilo = PreferenzeUtils.getValoreText("capAsilo", database);
                if (capAsilo != null && capAsilo.Length > 0)
                {
                    // capAsilo and cittaAsilo share one line, separated by a space; provAsilo
                    // starts a new line only when present.
                    result += HttpUtility.HtmlEncode(capAsilo) + " ";
                }
                String cittaAsilo = PreferenzeUtils.getValoreText("cittaAsilo", database);
                if (cittaAsilo != null && cittaAsilo.Length > 0)
                {
                    result += HttpUtility.HtmlEncode(cittaAsilo);
                }
                String provAsilo = PreferenzeUtils.getValoreText("provAsilo", database);
                if (provAsilo != null && provAsilo.Length > 0)
                {
                    result += "<NEWLINE />" + HttpUtility.HtmlEncode(provAsilo);
                }
                String partitaIvaAsilo = PreferenzeUtils.getValoreText("partitaIvaAsilo", database);
                String codFiscaleAsilo = PreferenzeUtils.getValoreText("codFiscaleAsilo", database);
                // The partitaIvaAsilo/codFiscaleAsilo block is added only if at least one of the
                // two values exists, and the line break between them only when both do.
                if ((partitaIvaAsilo != null && partitaIvaAsilo.Length > 0) || (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0))
                {
                    result += "<NEWLINE />";
                    if (partitaIvaAsilo != null && partitaIvaAsilo.Length > 0)
                    {
                        result += "P.I. " + HttpUtility.HtmlEncode(partitaIvaAsilo);
                    }
                    if (partitaIvaAsilo != null && codFiscaleAsilo != null && partitaIvaAsilo.Length > 0 && codFiscaleAsilo.Length > 0)
                    {
                        result += "<NEWLINE />";
                    }
                    if (codFiscaleAsilo != null && codFiscaleAsilo.Length > 0)
                    {
                        result += "C.F. " + HttpUtility.HtmlEncode(codFiscaleAsilo);
                    }
                }
                result += "</TESTOCELLS></CELL>";
                result += "<CELL colspan=\"1\" horizontalalign=\"center\" verticalalign=\"middle\"><TITOLO>";
                result += "<BOLD>FOGLIO PRESENZE NUMERO ______</BOLD>";
                result += "</TITOLO></CELL>";
                result += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>VIDIMAZIONE" +
                    "<NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> <NEWLINE /> </TESTOCELL></CELL>";
                result += "</ROW></TABLE>";

                result += "<paragraph>";

                return result;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + tabPresFile)) == 0)
            {
                // Attendance-table branch: builds the person's detail block, then one row per day
                // of the period, then a summary of counters.
                String adultoID = fogliParam.adultoID;
                DateTime dataInizio = fogliParam.dataInizio;
                DateTime dataFine = fogliParam.dataFine;

                MySqlCommand command = new MySqlCommand("SELECT * FROM adulti WHERE ID=?id");
                command.Parameters.AddWithValue("?id", adultoID);
                // Rows[0] throws if no adulti row has this ID; the row is read by column name
                // below, so those columns must exist.
                DataRow datiAdulto = database.getResult(command).dataTable.Rows[0];

                result += "</paragraph>";
                result += "<NEWLINE /><NEWLINE /><NEWLINE /><NEWLINE /><NEWLINE /><NEWLINE /><NEWLINE />";

                // Period dates print with ToShortDateString, so their format follows the current
                // culture.
                result += "<TITOLO>PERIODO DAL " + dataInizio.ToShortDateString() + " AL " + dataFine.ToShortDateString() + "</TITOLO>";

                result += "<TABLE cellpadding=\"1.0\" columns=\"2\" widths=\"50;50\" width=\"100%\" align=\"left\">";
                result += "<ROW>";
                result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                result += "<BOLD>Nome: </BOLD> " + HttpUtility.HtmlEncode(datiAdulto["nome"].ToString()) + "<NEWLINE />";
                result += "<BOLD>Cognome: </BOLD> " + HttpUtility.HtmlEncode(datiAdulto["cognome"].ToString()) + "<NEWLINE />";

                // Optional fields print placeholder text when the value is DB null or empty; text
                // values are HTML encoded like the header.
                if (datiAdulto["codFiscale"] is DBNull || datiAdulto["codFiscale"].ToString().Length == 0)
                {
                    result += "<BOLD>Codice fiscale: </BOLD> non inserito<NEWLINE />";
                }
                else
                {
                    result += "<BOLD>Codice fiscale: </BOLD> " + HttpUtility.HtmlEncode(datiAdulto["codFiscale"].ToString()) + "<NEWLINE />";
                }
                result += "</TESTOCELL></CELLNOBORDER>";
                result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                if (datiAdulto["matricola"] is DBNull || datiAdulto["matricola"].ToString().Length == 0)
                {
                    result += "<BOLD>Matricola: </BOLD> non inserito<NEWLINE />";
                }
                else
                {
                    result += "<BOLD>Matricola: </BOLD> " + HttpUtility.HtmlEncode(datiAdulto["matricola"].ToString()) + "<NEWLINE />";
                }
                if (datiAdulto["dataAssunzione"] is DBNull || datiAdulto["dataAssunzione"].ToString().Length == 0)
                {
                    result += "<BOLD>Data assunzione: </BOLD> non inserito<NEWLINE />";
                }
                else
                {
                    // The non-empty case casts straight to DateTime, so the column must hold a
                    // date value.
                    result += "<BOLD>Data assunzione: </BOLD> " + ((DateTime)datiAdulto["dataAssunzione"]).ToShortDateString() + "<NEWLINE />";
                }
                if (datiAdulto["professione"] is DBNull || datiAdulto["professione"].ToString().Length == 0)
                {
                    result += "<BOLD>Mansione: </BOLD> non inserita<NEWLINE />";
                }
                else
                {
                    result += "<BOLD>Mansione: </BOLD> " + HttpUtility.HtmlEncode(datiAdulto["professione"].ToString()) + "<NEWLINE />";
                }
                result += "</TESTOCELL></CELLNOBORDER></ROW></TABLE>";

                // The loop counts days from dataInizio to dataFine, so a period may cross month
                // boundaries. Example: 28 Jan to 3 Feb gives giornoInizio 0 and giornoFine 6.
                int giornoInizio = 0;
                // When dataFine is earlier than dataInizio this is negative, the day loop runs
                // zero times and the day table has only its heading row.
                int giornoFine = (dataFine.Date - dataInizio.Date).Days;

                DateTime inizio = new DateTime(dataInizio.Year, dataInizio.Month, dataInizio.Day);
                // fine is set to 23:59:59 so the SQL range includes clock-ins throughout the last
                // day; inizio drops the time part of dataInizio.
                DateTime fine = new DateTime(dataFine.Year, dataFine.Month, dataFine.Day, 23, 59, 59);

                // Both queries load the whole period once; the day loop then filters these
                // in-memory tables with DataTable.Select instead of querying per day.
                command = new MySqlCommand("SELECT * FROM presenzeDipendenti WHERE adultoID = ?aid AND ((inData >= ?dStart) AND (inData <= ?dStop)) ORDER BY inData ASC");
                command.Parameters.AddWithValue("?aid", adultoID);
                command.Parameters.AddWithValue("?dStart", inizio);
                command.Parameters.AddWithValue("?dStop", fine); 
                InfoNidoResult giorni = database.getResult(command);

                // Saved sheets are matched on their data column; for each day only the first
                // matching sheet is used.
                command = new MySqlCommand("SELECT * FROM fogliPresenzeDipendenti WHERE adultoID = ?aid AND ((data >= ?dStart) AND (data <= ?dStop)) ORDER BY data ASC");
                command.Parameters.AddWithValue("?aid", adultoID);
                command.Parameters.AddWithValue("?dStart", inizio);
                command.Parameters.AddWithValue("?dStop", fine);
                InfoNidoResult fogli = database.getResult(command);

                // Day table has five columns: date, punches, justifications, ordinary and excess
                // totals; the heading row is emitted once before the loop.
                result += "<TABLE cellpadding=\"1.0\" columns=\"5\" widths=\"12;38;30;10;10\" width=\"100%\" align=\"center\">";
                result += "<ROW>";
                result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>DATA</BOLD></TESTOCELL></CELLNOBORDER>";
                result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>TIMBRATURE</BOLD></TESTOCELL></CELLNOBORDER>";
                result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>GIUSTIFICAZIONI</BOLD></TESTOCELL></CELLNOBORDER>";
                result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>ORD.</BOLD></TESTOCELL></CELLNOBORDER>";
                result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL><BOLD>ECC.</BOLD></TESTOCELL></CELLNOBORDER>";
                result += "</ROW>";

                // Counter table: rows 0 to 3 are fixed and addressed by index below, and
                // justification totals are appended after them by name. The tot column is Object
                // so it can hold TimeSpan values as well as the day count, which is kept as a
                // string.
                DataTable totContatori = new DataTable("totaleContatori");
                totContatori.Columns.Add("nome", System.Type.GetType("System.String"));
                totContatori.Columns.Add("tot", System.Type.GetType("System.Object"));

                totContatori.Rows.Add("Ore lavorate", new TimeSpan(0, 0, 0));
                totContatori.Rows.Add("Tot ordinarie", new TimeSpan(0, 0, 0));
                totContatori.Rows.Add("Tot eccedenti", new TimeSpan(0, 0, 0));
                // Giorni lavorati is a string that is parsed and rewritten on each increment,
                // which is also why the summary prints it with ToString instead of the hours
                // format.
                totContatori.Rows.Add("Giorni lavorati", "0");

                //query generalmente giornaliere, se l'adulto non ha timbrato, nessuna
                //query risulta giornaliera, quindi bisogna eseguire tutte le query
                //che riguardano il mese in questione
                for (int i = giornoInizio; i <= giornoFine; i++)
                {
                    // Built by adding i days to dataInizio's date.
                    DateTime dataInCorso = dataInizio.Date.AddDays(i);

                    result += "<ROW>";
                    // Date cell: two-digit day number plus a three-letter day name from the
                    // switch, which covers every DayOfWeek value.
                    result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + dataInCorso.Day.ToString("00") + " ";
                    switch (dataInCorso.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            result += "LUN";
                            break;
                        case DayOfWeek.Tuesday:
                            result += "MAR";
                            break;
                        case DayOfWeek.Wednesday:
                            result += "MER";
                            break;
                        case DayOfWeek.Thursday:
                            result += "GIO";
                            break;
                        case DayOfWeek.Friday:
                            result += "VEN";
                            break;
                        case DayOfWeek.Saturday:
                            result += "SAB";
                            break;
                        case DayOfWeek.Sunday:
                            result += "DOM";
                            break;
                    }
                    result += "</TESTOCELL></CELLNOBORDER>";
                    // Both strings hold the same yyyy-MM-dd day, so the filters below cover
                    // 00:00:00 to 23:59:59 of that one day.
                    String inizioRichiesta = dataInCorso.Year.ToString("0000") + "-" + dataInCorso.Month.ToString("00") + "-" + dataInCorso.Day.ToString("00");
                    String fineRichiesta = dataInCorso.Year.ToString("0000") + "-" + dataInCorso.Month.ToString("00") + "-" + dataInCorso.Day.ToString("00");
                    DataRow[] risultatiTimbrature = giorni.dataTable.Select("(inData >= '" + inizioRichiesta + " 00:00:00') AND (inData <= '" + fineRichiesta + " 23:59:59')");
                    DataRow[] risultatiFogli = fogli.dataTable.Select("(data >= '" + inizioRichiesta + "') AND (data <= '" + fineRichiesta + "')");

                    DataSet risCalcolo;
                    // With no saved sheet the helper is called with an empty string; the code
                    // below still reads the correzioni, giustificazioni, totOrdinarie and
                    // totEccedenti tables, so the returned DataSet must contain them in both
                    // cases.
                    if (risultatiFogli.Length > 0)
                    {
                        risCalcolo = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet(risultatiFogli[0]["contenutoXML"].ToString());
                    }
                    else
                    {
                        risCalcolo = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet("");
                    }

                    result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                    // Corrections map an originale time string to a manuale replacement and apply
                    // to both the entry and exit punches of this day.
                    DataTable correzioni = risCalcolo.Tables["correzioni"];
                    String timbratureResult = "";
                    String oggetto;
                    bool trovato;
                    // Each clock-in row prints as E plus HH:mm and, when outData is set, U plus
                    // HH:mm; a star marks a corrected or manual time, a space an unchanged one.
                    foreach (DataRow presenza in risultatiTimbrature)
                    {
                        DateTime giornoPres = (DateTime)presenza["inData"];

                        // The time is formatted as HH:mm:ss to match the originale column of a
                        // correction exactly.
                        oggetto = giornoPres.Hour.ToString("00") + ":" + giornoPres.Minute.ToString("00") + ":" + giornoPres.Second.ToString("00");
                        trovato = false;
                        foreach (DataRow correzione in correzioni.Rows)
                        {
                            if (oggetto.CompareTo(correzione["originale"].ToString()) == 0)
                            {
                                trovato = true;
                                oggetto = correzione["manuale"].ToString();
                                // A matching correction with an empty manuale value drops this
                                // punch from the cell; a non-empty one must have at least five
                                // characters, since Substring(0, 5) keeps its hours and minutes.
                                if (oggetto.Length > 0)
                                {
                                    timbratureResult += "E*" + oggetto.Substring(0, 5) + " ";
                                }
                                break;
                            }
                        }
                        if (!trovato)
                        {
                            timbratureResult += "E";
                            // Unmatched punches keep their recorded time and take the star only
                            // when inManuale reads as 1.
                            if (presenza["inManuale"].ToString().CompareTo("1") == 0)
                            {
                                timbratureResult += "*";
                            }
                            else
                            {
                                timbratureResult += " ";
                            }
                            timbratureResult += oggetto.Substring(0, 5) + " ";
                        }
                        // A missing exit time prints as dashes, whatever the corrections hold.
                        if (presenza["outData"] is DBNull)
                        {
                            timbratureResult += "U --:-- ";
                        }
                        else
                        {
                            DateTime giornoPresOut = (DateTime)presenza["outData"];

                            // Exit times go through the same correction lookup as entry times,
                            // using outManuale for the star.
                            oggetto = giornoPresOut.Hour.ToString("00") + ":" + giornoPresOut.Minute.ToString("00") + ":" + giornoPresOut.Second.ToString("00");
                            trovato = false;
                            foreach (DataRow correzione in correzioni.Rows)
                            {
                                if (oggetto.CompareTo(correzione["originale"].ToString()) == 0)
                                {
                                    trovato = true;
                                    oggetto = correzione["manuale"].ToString();
                                    if (oggetto.Length > 0)
                                    {
                                        timbratureResult += "U*" + oggetto.Substring(0, 5) + " ";
                                    }
                                    break;
                                }
                            }
                            if (!trovato)
                            {
                                timbratureResult += "U";
                                if (presenza["outManuale"].ToString().CompareTo("1") == 0)
                                {
                                    timbratureResult += "*";
                                }
                                else
                                {
                                    timbratureResult += " ";
                                }
                                timbratureResult += oggetto.Substring(0, 5) + " ";
                            }
                        }
                    }

                    // A day counts toward Giorni lavorati when any punch text was produced.
                    // Example: with the count at 4 and one clock-in today, the string "4" is
                    // parsed and stored back as "5".
                    if (timbratureResult.Length == 0)
                    {
                        result += "----------------------------------";
                    }
                    else
                    {
                        result += timbratureResult;
                        totContatori.Rows[3]["tot"] = (int.Parse(totContatori.Rows[3]["tot"].ToString()) + 1).ToString();
                    }
                    result += "</TESTOCELL></CELLNOBORDER>";
                    result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";

                    DataTable giustificazioni = risCalcolo.Tables["giustificazioni"];
                    String giustStr = "";
                    // Each justification prints as its shortened label from giustToString and its
                    // tot text, one per line.
                    foreach (DataRow row in giustificazioni.Rows)
                    {
                        giustStr += giustToString(row["desc"].ToString(), row["cod"].ToString()) + " " + row["tot"].ToString() + "<NEWLINE />";
                    }
                    if (giustStr.Length == 0)
                    {
                        result += "--------------------------";
                    }
                    else
                    {
                        result += giustStr;
                        bool trovata;
                        // Totals are keyed by the shortened label, so two descriptions that share
                        // their first 11 characters and the same code add into one counter; a
                        // label seen for the first time gets a new row.
                        foreach (DataRow row in giustificazioni.Rows)
                        {
                            trovata = false;
                            foreach (DataRow row2 in totContatori.Rows)
                            {
                                if (row2["nome"].ToString().CompareTo(giustToString(row["desc"].ToString(), row["cod"].ToString())) == 0)
                                {
                                    // tot must be text that TimeSpan.Parse accepts, or the whole
                                    // print throws.
                                    row2["tot"] = ((TimeSpan)row2["tot"]).Add(TimeSpan.Parse(row["tot"].ToString()));
                                    trovata = true;
                                }
                            }
                            if (!trovata)
                            {
                                totContatori.Rows.Add(giustToString(row["desc"].ToString(), row["cod"].ToString()), TimeSpan.Parse(row["tot"].ToString()));
                            }
                        }
                    }
                    result += "</TESTOCELL></CELLNOBORDER>";
                    result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                    String oreLavorate = "";
                    // The first totOrdinarie row, if any, is shown as it stands and, when
                    // non-empty, added to counter row 1; the totEccedenti block below does the
                    // same for row 2.
                    if (risCalcolo.Tables["totOrdinarie"].Rows.Count > 0)
                    {
                        oreLavorate += risCalcolo.Tables["totOrdinarie"].Rows[0]["tot"].ToString();
                        if (risCalcolo.Tables["totOrdinarie"].Rows[0]["tot"].ToString().Length > 0)
                        {
                            TimeSpan tot = TimeSpan.Parse(risCalcolo.Tables["totOrdinarie"].Rows[0]["tot"].ToString());
                            totContatori.Rows[1]["tot"] = ((TimeSpan)totContatori.Rows[1]["tot"]).Add(tot);
                        }
                    }
                    // Days with no value show dashes.
                    if (oreLavorate.Length == 0)
                    {
                        result += "------";
                    }
                    else
                    {
                        result += oreLavorate;
                    }
                    result += "</TESTOCELL></CELLNOBORDER>";
                    result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                    oreLavorate = "";
                    if (risCalcolo.Tables["totEccedenti"].Rows.Count > 0)
                    {
                        oreLavorate += risCalcolo.Tables["totEccedenti"].Rows[0]["tot"].ToString();
                        if (risCalcolo.Tables["totEccedenti"].Rows[0]["tot"].ToString().Length > 0)
                        {
                            TimeSpan tot = TimeSpan.Parse(risCalcolo.Tables["totEccedenti"].Rows[0]["tot"].ToString());
                            totContatori.Rows[2]["tot"] = ((TimeSpan)totContatori.Rows[2]["tot"]).Add(tot);
                        }
                    }
                    if (oreLavorate.Length == 0)
                    {
                        result += "------";
                    }
                    else
                    {
                        result += oreLavorate;
                    }
                    result += "</TESTOCELL></CELLNOBORDER>";
                    result += "</ROW>";
                }
                result += "</TABLE>";
                // Ore lavorate is overwritten after the loop as ordinary plus excess time;
                // justification totals are not part of it.
                totContatori.Rows[0]["tot"] = ((TimeSpan)totContatori.Rows[1]["tot"]).Add((TimeSpan)totContatori.Rows[2]["tot"]);

                result += "<TABLE cellpadding=\"1.0\" columns=\"3\" widths=\"33;33;34\" width=\"100%\" align=\"center\">";
                result += "<ROW><CELLNOBORDER colspan=\"3\" horizontalalign=\"left\"><TESTOCELL><BOLD>TOTALE CONTATORI</BOLD></TESTOCELL></CELLNOBORDER></ROW>";
                //inizio tabella riepilogativa
                for (int i = 0; i < totContatori.Rows.Count; i++)
                {
                    // Counters are laid out three per row: a row opens at every index divisible by
                    // 3 and closes after the third cell of that row or after the last counter.
                    if (i % 3 == 0)
                    {
                        result += "<ROW>";
                    }

                    if (i == totContatori.Rows.Count - 1)
                    {
                        // The last counter spans the remaining columns. Example: with five
                        // counters the last is index 4, 4 % 3 is 1, so it gets colspan 2 and fills
                        // the second row.
                        result += "<CELLNOBORDER colspan=\"" + (3 - (i % 3)) + "\" horizontalalign=\"left\">";
                    }
                    else
                    {
                        result += "<CELLNOBORDER colspan=\"1\" horizontalalign=\"left\">";
                    }

                    result += "<TESTOCELL>";
                    if (totContatori.Rows[i]["tot"] is TimeSpan)
                    {
                        // TimeSpan totals print as whole hours and minutes, so 26 hours 30 minutes
                        // shows 26:30 rather than rolling over into days.
                        result += totContatori.Rows[i]["nome"].ToString() + " " + ((int)((TimeSpan)totContatori.Rows[i]["tot"]).TotalHours).ToString("00") + ":" +
                            ((TimeSpan)totContatori.Rows[i]["tot"]).Minutes.ToString("00");
                    }
                    else
                    {
                        result += totContatori.Rows[i]["nome"].ToString() + " " + totContatori.Rows[i]["tot"].ToString();
                    }
                    result += "</TESTOCELL>";
                    result += "</CELLNOBORDER>";

                    if (i % 3 == 2 || i == totContatori.Rows.Count - 1)
                    {
                        result += "</ROW>";
                    }
                }
                result += "</TABLE>";

                result += "<paragraph>";

                
                return result;
            }

            // Reached when imageString matches neither byte-data file.
            return result;
        }

        /// <summary>
        /// Renders the XML at xmlFileName into a new PDF at pdfFileName, using the Document that
        /// StampUtils.getDocument builds from attributi. Exceptions from creating the file or
        /// parsing are caught and give false; getDocument runs before the try, so its exceptions
        /// propagate.
        /// </summary>
        public static Boolean generatePdf(String pdfFileName, String xmlFileName, String attributi, InfoNidoDB database)
        {
            Document document = StampUtils.getDocument(attributi);

            try
            {
                FileStream os = new FileStream(pdfFileName, FileMode.Create);
                // GetInstance attaches the writer to the document, so XmlParser.Parse writes its
                // output into the stream.
                PdfWriter writer = PdfWriter.GetInstance(document, os);

                // The tag map tells the parser how the custom tags in the XML, such as TABLE,
                // CELLNOBORDER and TESTOCELL emitted by replaceImage, become PDF elements.
                XmlParser.Parse(document, xmlFileName,
                    Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Stamp\\FoglioPresDipIcon\\TagMap\\tagMapFoglioPreDip.xml");

                os.Close();

                return true;
            }
            catch (Exception)
            {
                return false; 
            }

        }

        /// <summary>
        /// Returns the RTF picture tree for a placeholder string, or an empty RtfTree when it
        /// matches neither byte-data file.
        /// </summary>
        public static RtfTree getImageTree(String imageString)
        {
            RtfTree result = new RtfTree();

            // Parallel arrays: index i pairs a byte-data file with the picture file loaded when
            // the placeholder equals its text.
            String[] byteDataName = new String[2];
            String[] picDataName = new String[2];

            byteDataName[0] = FoglioPresDipStamp.tabPresFile;
            byteDataName[1] = FoglioPresDipStamp.intestazioneFile;
            picDataName[0] = FoglioPresDipStamp.tabPresPictFile;
            picDataName[1] = FoglioPresDipStamp.intestazionePictFile;

            for (int i = 0; i < byteDataName.Length; i++)
            {
                // Files are read from disk on every comparison, and the first match wins.
                if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)
                    + FoglioPresDipStamp.dirByteData + byteDataName[i])) == 0)
                {
                    result.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)
                        + FoglioPresDipStamp.dirPict + picDataName[i]));

                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Shortens a justification label to at most 13 characters before the code. Example: a
        /// 20-character description becomes its first 11 characters plus "..", followed by " (",
        /// the code and ")"; desc must not be null.
        /// </summary>
        private static String giustToString(String desc, String cod)
        {
            if (desc.Length <= 13)
            {
                return desc + " (" + cod + ")";
            }
            else
            {
                return desc.Substring(0, 11) + ".. (" + cod + ")";
            }
        }
    }
}
