/*
 * Renders menu placeholders for printing. replaceImage recognises a placeholder by comparing its
 * text with stored byte-data files next to the entry executable. It then builds a tag markup
 * string (TABLE, ROW, CELL, TESTO) from calMenu, menu and child records. MenuParam carries the
 * reference date and an optional menu ID into that call through an untyped parameters object.
 * Weekly and monthly layouts both come down to getLunedi plus stampTabSettimana or
 * stampNoteSettimana, one table per week. generatePdf turns an XML file into a PDF through the
 * iTextSharp XML parser and a tag map, and getImageTree supplies the RTF picture that matches a
 * placeholder.
 */
using System;
using System.Data;
using System.Web;
using InfoNido;
using Net.Sgoliver.NRtfTree.Core;
using Net.Sgoliver.NRtfTree.Util;
using MySql.Data.MySqlClient;
using System.IO;
using System.Reflection;
using iTextSharp.text.xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace InfoAsiloStamp
{
    /// <summary>
    /// Parameters for one menu print: dataMenu picks the day, week or month, and a null menuID
    /// makes the calendar queries filter by asilo instead of by menu.
    /// </summary>
    public struct MenuParam
    {
        public DateTime dataMenu;
        public string menuID;

        /// <summary>
        /// Sets menuID to null explicitly because a struct constructor has to assign every field
        /// before it returns; callers without a menu get the asilo-based lookup.
        /// </summary>
        public MenuParam(DateTime _dataMenu)
        {
            this.dataMenu = _dataMenu;
            this.menuID = null;
        }

        /// <summary>
        /// The form used by 005 Cucina: the menu shown and the day.
        /// </summary>
        public MenuParam(string _menuID, DateTime _dataMenu)
            : this(_dataMenu)
        {
            this.menuID = _menuID;
        }
    }

    public static class MenuStamp
    {
        public const string FILENAME = "menu";
        public const string TAGMAP_FILEPATH = "tagMapMenu.xml";

        /// <summary>
        /// Folder suffixes appended to the entry assembly's directory; each begins with a backslash
        /// because Path.GetDirectoryName returns the directory without a trailing separator.
        /// </summary>
        private const string dirTagMap = "\\Stamp\\MenuIcon\\TagMap\\";
        private const string dirByteData = "\\Stamp\\MenuIcon\\ByteData\\";
        public const string dirPict = "\\Stamp\\MenuIcon\\Pict\\";

        /// <summary>
        /// Byte-data files: the full text of each is compared with the placeholder string to tell
        /// which placeholder is being replaced, and the number prefix pairs each one with the .iap
        /// picture of the same number.
        /// </summary>
        private const string menuSettFile = "0001_ByteData.iad";
        private const string menuSett5File = "0002_ByteData.iad";
        private const string menuMensileFile = "0003_ByteData.iad";
        private const string menuMensile5File = "0004_ByteData.iad";
        private const string noteSettFile = "0005_ByteData.iad";
        private const string noteSett5File = "0006_ByteData.iad";
        private const string noteMensileFile = "0007_ByteData.iad";
        private const string noteMensile5File = "0008_ByteData.iad";
        private const string intolAlimFile = "0009_ByteData.iad";

        /// <summary>
        /// RTF picture files under dirPict, loaded by getImageTree for the placeholder whose
        /// byte-data file has the same number.
        /// </summary>
        public const string menuSettPictFile = "0001.iap";
        public const string menuSett5PictFile = "0002.iap";
        public const string menuMensilePictFile = "0003.iap";
        public const string menuMensile5PictFile = "0004.iap";
        public const string noteSettPictFile = "0005.iap";
        public const string noteSett5PictFile = "0006.iap";
        public const string noteMensilePictFile = "0007.iap";
        public const string noteMensile5PictFile = "0008.iap";
        public const string intolAlimPictFile = "0009.iap";

        /// <summary>
        /// Returns the markup for one placeholder, or an empty string when imageString matches
        /// none. parameters must be a MenuParam, or the cast throws. Branches are tried in order
        /// and the first file whose whole text equals imageString wins; each test reads its file
        /// from disk again.
        /// </summary>
        public static string replaceImage(string imageString, object parameters, FormatRtf textFormat, string attributi, InfoNidoDB database)
        {
            string output = "";

            MenuParam myParam = (MenuParam)parameters;

            if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + menuSettFile)) == 0)
            {
                // Weekly form: any day is moved back to its Monday, so a Thursday dataMenu prints
                // the table from the Monday three days earlier.
                DateTime giornoLunedi = getLunedi(myParam.dataMenu);

                output += stampTabSettimana(giornoLunedi, 7, myParam.menuID, database);
                return output;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + menuSett5File)) == 0)
            {
                DateTime giornoLunedi = getLunedi(myParam.dataMenu);

                // Same week as above, but with Monday to Friday columns only.
                output += stampTabSettimana(giornoLunedi, 5, myParam.menuID, database);
                return output;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + noteSettFile)) == 0)
            {
                DateTime giornoLunedi = getLunedi(myParam.dataMenu);

                // Notes for the week; the result is an empty string when no day in it has a note.
                output += stampNoteSettimana(giornoLunedi, 7, myParam.menuID, database);
                return output;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + noteSett5File)) == 0)
            {
                DateTime giornoLunedi = getLunedi(myParam.dataMenu);

                output += stampNoteSettimana(giornoLunedi, 5, myParam.menuID, database);
                return output;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + menuMensileFile)) == 0)
            {
                // Monthly form: subtracting Day-1 days gives the first of the month (day 17 goes
                // back 16 days), and lastDay is the first of the next month, used as an exclusive
                // bound.
                DateTime firstDay = myParam.dataMenu.AddDays(-myParam.dataMenu.Day + 1);
                DateTime lastDay = firstDay.AddMonths(1);

                DateTime giornoLunedi = getLunedi(firstDay);
                // One full-week table per Monday before lastDay. A Monday inside the month is
                // printed even when its week runs into the next month. When the month starts
                // mid-week, the first table also shows the last days of the previous month.
                while (giornoLunedi.CompareTo(lastDay) < 0)
                {
                    output += stampTabSettimana(giornoLunedi, 7, myParam.menuID, database);
                    giornoLunedi = giornoLunedi.AddDays(7);
                }

                return output;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + menuMensile5File)) == 0)
            {
                DateTime firstDay = myParam.dataMenu.AddDays(-myParam.dataMenu.Day + 1);
                DateTime lastDay = firstDay.AddMonths(1);
                // Without this shift, a month starting on Saturday would get the Monday five days
                // earlier, whose Monday to Friday all belong to the previous month. With it, a
                // Saturday day 1 becomes day 8, whose Monday is day 3, the first weekday of the
                // month; a Sunday start gives day 2.
                if (firstDay.DayOfWeek == DayOfWeek.Saturday || firstDay.DayOfWeek == DayOfWeek.Sunday)
                {
                    // il primo giorno è un fine settimana, quindi si somma una settimana
                    firstDay = firstDay.AddDays(7);
                }

                DateTime giornoLunedi = getLunedi(firstDay);
                while (giornoLunedi.CompareTo(lastDay) < 0)
                {
                    output += stampTabSettimana(giornoLunedi, 5, myParam.menuID, database);
                    giornoLunedi = giornoLunedi.AddDays(7);
                }

                return output;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + noteMensileFile)) == 0)
            {
                DateTime firstDay = myParam.dataMenu.AddDays(-myParam.dataMenu.Day + 1);
                DateTime lastDay = firstDay.AddMonths(1);

                DateTime giornoLunedi = getLunedi(firstDay);
                while (giornoLunedi.CompareTo(lastDay) < 0)
                {
                    // Weeks with no notes add nothing, so the whole month can come out as an empty
                    // string.
                    output += stampNoteSettimana(giornoLunedi, 7, myParam.menuID, database);
                    giornoLunedi = giornoLunedi.AddDays(7);
                }

                return output;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + noteMensile5File)) == 0)
            {
                DateTime firstDay = myParam.dataMenu.AddDays(-myParam.dataMenu.Day + 1);
                DateTime lastDay = firstDay.AddMonths(1);
                // Same weekend shift as the five-day menu, so no printed week lies entirely in the
                // previous month.
                if (firstDay.DayOfWeek == DayOfWeek.Saturday || firstDay.DayOfWeek == DayOfWeek.Sunday)
                {
                    // il primo giorno è un fine settimana, quindi si somma una settimana
                    firstDay = firstDay.AddDays(7);
                }

                DateTime giornoLunedi = getLunedi(firstDay);
                while (giornoLunedi.CompareTo(lastDay) < 0)
                {
                    output += stampNoteSettimana(giornoLunedi, 5, myParam.menuID, database);
                    giornoLunedi = giornoLunedi.AddDays(7);
                }

                return output;
            }
            else if (imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + intolAlimFile)) == 0)
            {
                DateTime giornoLunedi = getLunedi(myParam.dataMenu);

                output = "";
                string where;

                // The cucina integration option sets the filter. If it is missing, an error text
                // is printed in place of the table. A value of 1 lists children of both asilo
                // kinds, and any other number restricts contracts to Nido or Materna by software
                // version. A non-numeric value makes Convert.ToInt32 throw.
                string fascie = OpzioniUtils.getValue("integrazione", "cucina");
                if (fascie == null)
                    return "Errore: impostare il tipo di integrazione";

                int tipoAsilo = SoftwareUtils.checkVersion();
                if (fascie != null && Convert.ToInt32(fascie) == 1)
                    where = "";
                else if (tipoAsilo == SoftwareUtils.VER_INFONIDO_ADMIN || tipoAsilo == SoftwareUtils.VER_INFONIDO_EDU || tipoAsilo == SoftwareUtils.VER_INFONIDO_VIEW)
                    where = "AND asilo='Nido' ";
                else
                    where = "AND asilo='Materna' ";

                // The heading date comes from dataMenu and is HTML-encoded like the other data
                // values placed in the markup.
                output += StampUtils.formatText("<TESTO><BOLD>Intolleranze " + HttpUtility.HtmlEncode(myParam.dataMenu.ToShortDateString()) + "</BOLD></TESTO>", textFormat);

                output += "<TABLE columns=\"2\" widths=\"20;80\" width=\"100%\" align=\"center\">";
                output += "<ROW>";
                output += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Bambino</BOLD></TESTO></CELL>";
                output += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Intolleranze</BOLD></TESTO></CELL>";
                output += "</ROW>";

                // Selects every child with a contract running today, whatever their intolerances,
                // sorted by surname and then name; the where fragment is either empty or one fixed
                // asilo condition.
                MySqlCommand cmd = new MySqlCommand("SELECT b.*, s.nome FROM bimbi AS b LEFT JOIN bimbiSezioni AS bs ON bs.bimboID=b.ID LEFT OUTER JOIN sezioni AS s ON bs.sezioneID=s.ID WHERE b.ID IN (SELECT bimboID FROM contratti WHERE dataFine>=CURRENT_DATE AND CURRENT_DATE>=dataInizio " + where + ")ORDER BY b.cognome, b.nome");

                InfoNidoResult result = database.getResult(cmd);
                DataTable bimbi = result.dataTable;

                // No rows means no child has a current contract, reported with the same message as
                // when none has intolerances.
                if (bimbi.Rows.Count == 0)
                {
                    return StampUtils.formatPictText("Nessun bambino presenta intolleranze alimentari", textFormat, attributi);
                }

                string intolleranze;
                string nome;
                bool intolleranzePresenti = false;
                foreach (DataRow bimbo in bimbi.Rows)
                {
                    // Encoding happens before the replace so the inserted NEWLINE tags stay
                    // markup; a list of two items separated by a comma and space ends up as two
                    // lines in the cell.
                    intolleranze = HttpUtility.HtmlEncode(BambiniUtils.intolleranzeToStringInLine(bimbo["intolleranzeXML"].ToString())).Replace(", ", "<NEWLINE />");
                    // Children with an empty list are skipped, and only the ones kept decide
                    // whether the table or the message is returned.
                    if(intolleranze != null && intolleranze.Length > 0)
                    {
                        intolleranzePresenti = true;
                        // A non-empty nome1 is shown in parentheses after surname and name.
                        if(!bimbo.IsNull("nome1") && bimbo["nome1"].ToString().Length > 0)
                            nome = " (" + bimbo["nome1"].ToString() + ")";
                        else
                            nome = "";

                        output += "<ROW>";
                        output += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(bimbo["cognome"].ToString() + " " + bimbo["nome"].ToString() + nome) + "</TESTOCELL></CELL>";
                        output += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + intolleranze + "</TESTOCELL></CELL>";
                        output += "</ROW>";
                    }
                }

                output += "</TABLE>";

                // The whole table is dropped when every child was skipped.
                if(intolleranzePresenti)
                    return output;
                else
                    return StampUtils.formatPictText("Nessun bambino presenta intolleranze alimentari", textFormat, attributi);
            }
            // Nome menu (0010) e descrizione menu (0011): quelli del menu mostrato da 005 Cucina.
            for (int i = 10; i <= 11; i++)
            {
                // Numbers 10 and 11 are the menu name and description placeholders; when
                // segnaposto returns false for i, the next number is tried.
                if (!AnagraficaStampUtils.segnaposto(imageString, dirByteData, i))
                    continue;
                // The menu is looked up by myParam.menuID; when riga returns null, the placeholder
                // becomes an empty string.
                MySqlCommand cmd = new MySqlCommand("SELECT * FROM menu WHERE ID=?ID");
                cmd.Parameters.AddWithValue("?ID", myParam.menuID);
                DataRow menu = AnagraficaStampUtils.riga(cmd, database);
                return menu == null ? "" : StampUtils.formatPictText(HttpUtility.HtmlEncode(menu[i == 10 ? "nome" : "descrizione"].ToString()), textFormat, attributi);
            }
            // Reached only when no placeholder matched, so output is still empty.
            return output;
        }

        /// <summary>
        /// Returns the Monday on or before day, keeping its time of day: Monday gives offset 0 and
        /// Sunday -6, so a Sunday maps to the Monday six days earlier, not the next day.
        /// </summary>
        private static DateTime getLunedi(DateTime day)
        {
            int offsetGiorni = 0;
            switch (day.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    offsetGiorni = 0;
                    break;
                case DayOfWeek.Tuesday:
                    offsetGiorni = -1;
                    break;
                case DayOfWeek.Wednesday:
                    offsetGiorni = -2;
                    break;
                case DayOfWeek.Thursday:
                    offsetGiorni = -3;
                    break;
                case DayOfWeek.Friday:
                    offsetGiorni = -4;
                    break;
                case DayOfWeek.Saturday:
                    offsetGiorni = -5;
                    break;
                case DayOfWeek.Sunday:
                    offsetGiorni = -6;
                    break;
                default:
                    break;
            }
            return day.AddDays(offsetGiorni);
        }

        /// <summary>
        /// Three-letter weekday abbreviation used in the headings of both tables.
        /// </summary>
        private static string getDayString(DateTime day)
        {
            switch (day.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return "Lun";
                case DayOfWeek.Tuesday:
                    return "Mar";
                case DayOfWeek.Wednesday:
                    return "Mer";
                case DayOfWeek.Thursday:
                    return "Gio";
                case DayOfWeek.Friday:
                    return "Ven";
                case DayOfWeek.Saturday:
                    return "Sab";
                case DayOfWeek.Sunday:
                    return "Dom";
                default:
                    return "";
            }
        }

        /// <summary>
        /// One table with numDay columns starting at day: a heading row with the dates, then one
        /// row with each day's dishes. numDay is 5 or 7 and day is expected to be a Monday. The days
        /// are those of menuID (the menu 005 Cucina shows) or, without it, those saved for the asilo.
        /// </summary>
        private static string stampTabSettimana(DateTime day, int numDay, string menuID, InfoNidoDB database)
        {
            string output = "";
            string asilo = "";
            // Same integration check as the intolerance table, but the result becomes the asilo
            // value matched in calMenu rows, with NidoMaterna for an integrated kitchen.
            string fascie = OpzioniUtils.getValue("integrazione", "cucina");
            if (fascie == null)
                return "Errore: impostare il tipo di integrazione";

            int tipoAsilo = SoftwareUtils.checkVersion();
            if (fascie != null && Convert.ToInt32(fascie) == 1)
            {
                asilo = "NidoMaterna";
            }
            else if (tipoAsilo == SoftwareUtils.VER_INFONIDO_ADMIN || tipoAsilo == SoftwareUtils.VER_INFONIDO_EDU || tipoAsilo == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                asilo = "Nido";
            }
            else
            {
                asilo = "Materna";
            }

            output += "<TABLE columns=\"" + numDay.ToString() + "\" width=\"100%\" align=\"center\">";
            output += "<ROW>";

            // The dates are stored so the second row queries the same days as the headings,
            // because day itself is advanced past the start.
            DateTime[] giorno = new DateTime[numDay];
            for (int i = 0; i < numDay; i++)
            {
                giorno[i] = day;
                day = day.AddDays(1);
                output += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>" + HttpUtility.HtmlEncode(getDayString(giorno[i]) + " " + giorno[i].ToShortDateString()) + "</BOLD></TESTO></CELL>";
            }
            
            output += "</ROW>";
            output += "<ROW>";

            DataSet[] alimenti = new DataSet[numDay];
            for (int i = 0; i < numDay; i++)
            {
                // With menuID the query matches the menu instead of the asilo. Both parameters are
                // always added, though the text uses only one. The .Date value drops the time of
                // day before the comparison.
                MySqlCommand cmd = new MySqlCommand(menuID == null ? "SELECT * FROM calMenu WHERE data=?data AND asilo=?asilo" : "SELECT * FROM calMenu WHERE data=?data AND menuID=?menuID");
                cmd.Parameters.AddWithValue("?data", giorno[i].Date);
                cmd.Parameters.AddWithValue("?asilo", asilo);
                cmd.Parameters.AddWithValue("?menuID", menuID);

                InfoNidoResult result = database.getResult(cmd);
                // Only exactly one row is read; zero rows, or several for the same day, leave the
                // cell with the empty alimenti set.
                if (result.dataTable.Rows.Count == 1)
                {
                    alimenti[i] = CalMenuUtils.AlimentiToDataSet(result.dataTable.Rows[0]["alimentiXML"].ToString());
                }
                else
                {
                    alimenti[i] = CalMenuUtils.AlimentiToDataSet("");
                }

                string desc = "";
                output += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>";
                // Each dish row in table m adds its d text and a line break, so the cell lists
                // dishes one per line in stored order.
                foreach(DataRow row in alimenti[i].Tables["m"].Rows)
                {
                    desc = row["d"].ToString();

                    output += HttpUtility.HtmlEncode(desc) + "<NEWLINE />";
                }
                output += "</TESTOCELL></CELL>";
            }

            output += "</ROW>";
            output += "</TABLE>";

            return output;
        }

        /// <summary>
        /// Two-column table of the week's notes, one row per day with a non-empty note, using the
        /// same asilo and menuID lookup as stampTabSettimana. It returns an empty string rather
        /// than a header-only table when no day has a note.
        /// </summary>
        private static string stampNoteSettimana(DateTime day, int numDay, string menuID, InfoNidoDB database)
        {
            string output = "";
            string asilo = "";
            string fascie = OpzioniUtils.getValue("integrazione", "cucina");
            if (fascie == null)
                return "Errore: impostare il tipo di integrazione";

            int tipoAsilo = SoftwareUtils.checkVersion();
            if (fascie != null && Convert.ToInt32(fascie) == 1)
            {
                asilo = "NidoMaterna";
            }
            else if (tipoAsilo == SoftwareUtils.VER_INFONIDO_ADMIN || tipoAsilo == SoftwareUtils.VER_INFONIDO_EDU || tipoAsilo == SoftwareUtils.VER_INFONIDO_VIEW)
            {
                asilo = "Nido";
            }
            else
            {
                asilo = "Materna";
            }

            output += "<TABLE columns=\"2\" widths=\"20;80\" width=\"100%\" align=\"center\">";
            output += "<ROW>";
            output += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTO><BOLD>Data</BOLD></TESTO></CELL>";
            output += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTO><BOLD>Nota</BOLD></TESTO></CELL>";
            output += "</ROW>";

            DateTime giorno;
            bool notePresenti = false;
            for (int i = 0; i < numDay; i++)
            {
                // day advances at the end of each pass, so giorno is each successive date without
                // its time.
                giorno = day.Date;

                MySqlCommand cmd = new MySqlCommand(menuID == null ? "SELECT * FROM calMenu WHERE data=?data AND asilo=?asilo" : "SELECT * FROM calMenu WHERE data=?data AND menuID=?menuID");
                cmd.Parameters.AddWithValue("?data", giorno.Date);
                cmd.Parameters.AddWithValue("?asilo", asilo);
                cmd.Parameters.AddWithValue("?menuID", menuID);

                InfoNidoResult result = database.getResult(cmd);
                string note;
                // As for the dishes, a note is used only when exactly one calMenu row exists for
                // the day.
                if (result.dataTable.Rows.Count == 1)
                {
                    note = result.dataTable.Rows[0]["note"].ToString();
                }
                else
                {
                    note = "";
                }

                if (note != null && note.Length > 0)
                {
                    notePresenti = true;
                    output += "<ROW>";
                    output += "<CELL colspan=\"1\" horizontalalign=\"center\"><TESTOCELL>" + HttpUtility.HtmlEncode(getDayString(giorno) + " " + giorno.ToShortDateString()) + "</TESTOCELL></CELL>";
                    output += "<CELL colspan=\"1\" horizontalalign=\"left\"><TESTOCELL>" + HttpUtility.HtmlEncode(note) + "</TESTOCELL></CELL>";
                    output += "</ROW>";
                }
                
                day = day.AddDays(1);
            }
            
            output += "</TABLE>";
            
            if (notePresenti)
                return output;
            else
                return "";
        }

        /// <summary>
        /// Writes the PDF to pdfFileName, replacing any existing file, and returns false on any
        /// exception instead of throwing.
        /// </summary>
        public static bool generatePdf(string pdfFileName, string xmlFileName, string attributi, InfoNidoDB database)
        {
            Document document = StampUtils.getDocument(attributi);

            try
            {
                FileStream pdfFile = new FileStream(pdfFileName, FileMode.Create);

                // GetInstance binds the writer to document and pdfFile; the writer is not used
                // again, but without it nothing reaches the file.
                PdfWriter writer = PdfWriter.GetInstance(document, pdfFile);

                // The footer is set before XmlParser.Parse fills the document; getFooter returning
                // null leaves the document without one.
                HeaderFooter footer = StampUtils.getFooter(attributi, database);
                if (footer != null)
                {
                    document.Footer = footer;
                }

                // The tag map read from dirTagMap tells the parser how the XML file's tags become
                // iTextSharp elements.
                XmlParser.Parse(document, xmlFileName, Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirTagMap + TAGMAP_FILEPATH);
                pdfFile.Close();

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the RTF picture for a placeholder, or an empty RtfTree when none matches; the
        /// menu name and description placeholders have no entry here, so they also get the empty
        /// tree.
        /// </summary>
        public static RtfTree getImageTree(string imageString)
        {
            RtfTree imageTree = new RtfTree();

            // Parallel arrays: entry i of imageFilePath identifies the placeholder and entry i of
            // pictFilePath is its picture, so both lists must keep the same order.
            string[] imageFilePath = new string[9];
            string[] pictFilePath = new string[9];

            // inserimento contenuto del file rtf
            imageFilePath[0] = menuSettFile;
            imageFilePath[0] = menuSettFile;
            imageFilePath[1] = menuSett5File;
            imageFilePath[2] = menuMensileFile;
            imageFilePath[3] = menuMensile5File;
            imageFilePath[4] = noteSettFile;
            imageFilePath[5] = noteSett5File;
            imageFilePath[6] = noteMensileFile;
            imageFilePath[7] = noteMensile5File;
            imageFilePath[8] = intolAlimFile;

            pictFilePath[0] = menuSettPictFile;
            pictFilePath[1] = menuSett5PictFile;
            pictFilePath[2] = menuMensilePictFile;
            pictFilePath[3] = menuMensile5PictFile;
            pictFilePath[4] = noteSettPictFile;
            pictFilePath[5] = noteSett5PictFile;
            pictFilePath[6] = noteMensilePictFile;
            pictFilePath[7] = noteMensile5PictFile;
            pictFilePath[8] = intolAlimPictFile;

            for (int i = 0; i < imageFilePath.Length; i++)
            {
                // Same full-text comparison as replaceImage; the first matching index loads its
                // picture and returns at once.
                if(imageString.CompareTo(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirByteData + imageFilePath[i])) == 0)
                {
                    imageTree.LoadRtfText(File.ReadAllText(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirPict + pictFilePath[i]));
                    return imageTree;
                }
            }

            return imageTree;
        }
    }
}
