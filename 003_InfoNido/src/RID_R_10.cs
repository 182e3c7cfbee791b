/*
 * Converts a type "10" record between its public fields and one 120-column fixed-width line.
 * toStringLine starts from 120 blanks and inserts each formatted field at its column, moving left
 * to right. The blank padding is pushed past column 119 and cut off, so any field it skips stays
 * blank. parseStringLine does the reverse: it returns null for a line that is not exactly 120
 * characters or lacks the type code, then slices fields by column. Two flags choose other read
 * layouts: a return flow swaps the two bank positions, and a promemoria layout fills the PC_
 * fields.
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
    public class RID_R_10
    {
        public const string tipoRecord_o_V = "10";
        public int numeroProgressivo_o_V = 0;//int N 1 - el 7 N°prog. medesimo numero per record 20, 30 , progressivo della disp
        /// <summary>
        /// DateTime.MinValue marks an absent date: toStringLine leaves columns 10-15 blank for it,
        /// and parseStringLine maps blank columns back to MinValue.
        /// </summary>
        public DateTime dataDecorrenzaGaranzia_f_F = DateTime.MinValue;

        public DateTime dataLimitePagamento_f_F = DateTime.MinValue;
        /// <summary>
        /// Unlike the two optional dates, this date is always written; left at DateTime.MinValue it
        /// comes out as "010101".
        /// </summary>
        public DateTime dataValutaDestinatario_o_F = DateTime.MinValue;

        public int causale_o_V = 50000;
        /// <summary>
        /// Written as 13 zero-padded digits in columns 33-45, so 12550 becomes "0000000012550", and
        /// it parses back as 12550.
        /// </summary>
        public int importo_o_F = 00;
        public string segno_o_V = "-";
        public int abiBancaAssuntrice_o_V = 0;

        public int cabBancaAssuntrice_f_F = 0;

        /// <summary>
        /// Written uppercased and left-padded with zeros to 12 characters, so "ab123" goes out as
        /// "0000000AB123". Parsing trims only trailing blanks, so those zeros stay in the value
        /// read back.
        /// </summary>
        public string contoOrdinante_f_F = "";

        public int abiBancaDomiciliataria_o_F = 0;
        public int cabBancaDomiciliataria_f_F = 0;
        public string codiceAzienda_o_V = "";
        public tipoCodiceClienteRID tipoCodice_o_V = tipoCodiceClienteRID.altri;
        public string codiceClienteDebitore_o_F = "";
        public string flagTipoDebitore_f_F = "";

        public string codiceDivisa_o_V = "E";

        public tipoIncassoRID tipoIncassoRID;

        /// <summary>
        /// The PC_ fields are filled only by parseStringLine in its promemoria layout, and
        /// toStringLine never writes them.
        /// </summary>
        public DateTime PC_dataDiCreazione_o_F;
        public DateTime PC_dataValuta_o_F;
        public string PC_riferimento_o_N;
        public string PC_contoCreditore_o_F;

        /// <summary>
        /// Returns "\r\n" followed by exactly 120 characters. Each Insert shifts everything after
        /// it to the right, so the calls must stay in ascending column order and each piece must be
        /// exactly its field width. A longer piece moves every later field.
        /// </summary>
        public string toStringLine()
        {
            string line = "".PadRight(120, ' ');

            line = line.Insert(1, tipoRecord_o_V);
            // The format pads to seven digits (42 gives "0000042"); Substring(0, 7) keeps the
            // leftmost seven characters when the text is longer.
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7));

            if (this.dataDecorrenzaGaranzia_f_F.CompareTo(DateTime.MinValue) != 0)
                line = line.Insert(10, dataDecorrenzaGaranzia_f_F.ToString("ddMMyy"));

            if (this.dataLimitePagamento_f_F.CompareTo(DateTime.MinValue) != 0)
                line = line.Insert(16, dataLimitePagamento_f_F.ToString("ddMMyy"));

            line = line.Insert(22, dataValutaDestinatario_o_F.ToString("ddMMyy"));
            line = line.Insert(28, causale_o_V.ToString("00000").Substring(0, 5));
            line = line.Insert(33, importo_o_F.ToString("0000000000000").Substring(0, 13));
            line = line.Insert(46, this.segno_o_V.PadRight(1, ' ').Substring(0, 1));
            line = line.Insert(47, this.abiBancaAssuntrice_o_V.ToString("00000").Substring(0, 5));

            if (this.cabBancaAssuntrice_f_F == 0)
                line = line.Insert(52, "     ");
            else
                line = line.Insert(52, cabBancaAssuntrice_f_F.ToString("00000").Substring(0, 5));

            if (this.contoOrdinante_f_F.Length == 0)
                line = line.Insert(57, "            ");
            else
                line = line.Insert(57, contoOrdinante_f_F.ToUpper().PadLeft(12, '0').Substring(0, 12));

            line = line.Insert(69, abiBancaDomiciliataria_o_F.ToString("00000").Substring(0, 5));

            if (this.cabBancaDomiciliataria_f_F ==0)
                line = line.Insert(74, "     ");
            else
                line = line.Insert(74, cabBancaDomiciliataria_f_F.ToString("00000").Substring(0, 5));

                
            // Columns 79-90 are not written here and stay blank; the return-flow parser reads the
            // ordering account from them.
            line = line.Insert(91, this.codiceAzienda_o_V.PadRight(5, ' '));

            // Column 96 gets a one-digit code; an enum value outside these cases inserts nothing
            // and leaves the blank there.
            switch (tipoCodice_o_V)
            {
                case tipoCodiceClienteRID.utenza: line = line.Insert(96, "1"); break;
                case tipoCodiceClienteRID.matricola: line = line.Insert(96, "2"); break;
                case tipoCodiceClienteRID.codiceFiscale: line = line.Insert(96, "3"); break;
                case tipoCodiceClienteRID.codiceCliente: line = line.Insert(96, "4"); break;
                case tipoCodiceClienteRID.codiceFornitore: line = line.Insert(96, "5"); break;
                case tipoCodiceClienteRID.portafoglioCommerciale: line = line.Insert(96, "6"); break;
                case tipoCodiceClienteRID.altri: line = line.Insert(96, "9"); break;
            }

            line = line.Insert(97, codiceClienteDebitore_o_F.PadRight(16, ' ').Substring(0, 16));
            line = line.Insert(113, flagTipoDebitore_f_F.PadRight(1, ' ').Substring(0, 1));
            // Any value other than Utenze or Veloce, Commerciale included, leaves column 118
            // blank, and parsing maps that blank back to Commerciale.
            if (this.tipoIncassoRID == InfoNido.tipoIncassoRID.Utenze)
            {
                line = line.Insert(118, "U");
            }
            else
                if (this.tipoIncassoRID == InfoNido.tipoIncassoRID.Veloce)
            {
                line = line.Insert(118, "V");
            }
            else
            {
                line = line.Insert(118, " ");
            }


            line = line.Insert(119, codiceDivisa_o_V.PadRight(1, ' ').Substring(0, 1));

            // Substring(0, 120) drops the blanks pushed past the end. Because of the "\r\n"
            // prefix, that prefix must be removed before a line goes back to parseStringLine,
            // which insists on length 120.
            return "\r\n" + line.Substring(0, 120);
        }

        /// <summary>
        /// A length or type-code mismatch returns null, but int.Parse and DateTime.ParseExact still
        /// throw on malformed fields. When promemoriaContabile is true, flussoDiRitorno is ignored.
        /// </summary>
        public static RID_R_10 parseStringLine(string line, bool flussoDiRitorno, bool promemoriaContabile)
        {
            if (line.Length != 120 ||
                line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0)
                return null;

            RID_R_10 obj = new RID_R_10();
            obj.numeroProgressivo_o_V = int.Parse(line.Substring(3, 7));


            if (promemoriaContabile == false)
            {
                if (flussoDiRitorno == false)
                {
                    // In a return flow these columns are not read, and the date stays MinValue.
                    if (line.Substring(10, 6).TrimEnd().Length == 0)
                        obj.dataDecorrenzaGaranzia_f_F = DateTime.MinValue;
                    else
                        obj.dataDecorrenzaGaranzia_f_F = DateTime.ParseExact(line.Substring(10, 6), "ddMMyy",
                      System.Threading.Thread.CurrentThread.CurrentCulture);
                }
                else
                {
                    obj.dataDecorrenzaGaranzia_f_F = DateTime.MinValue;
                }


                if (line.Substring(16, 6).TrimEnd().Length == 0)
                    obj.dataLimitePagamento_f_F = DateTime.MinValue;
                else
                    obj.dataLimitePagamento_f_F = DateTime.ParseExact(line.Substring(16, 6), "ddMMyy",
                  System.Threading.Thread.CurrentThread.CurrentCulture);

                // This date is mandatory: blank columns make ParseExact throw a FormatException.
                // The two-digit year is expanded by the current culture's calendar.
                obj.dataValutaDestinatario_o_F = DateTime.ParseExact(line.Substring(22, 6), "ddMMyy",
                 System.Threading.Thread.CurrentThread.CurrentCulture);

                obj.causale_o_V = int.Parse(line.Substring(28, 5));
                obj.importo_o_F = int.Parse(line.Substring(33, 13));
                obj.segno_o_V = line.Substring(46, 1).TrimEnd();

                // The forward flow reads the assuntrice bank at 47-56 and the domiciliataria bank
                // at 69-78, matching toStringLine. The return flow swaps these positions and takes
                // the ordering account from 79-90 instead of 57-68.
                if (flussoDiRitorno == false)
                {
                    obj.abiBancaAssuntrice_o_V = int.Parse(line.Substring(47, 5));

                    if (line.Substring(52, 5).TrimEnd().Length == 0)
                        obj.cabBancaAssuntrice_f_F = 0;
                    else
                        obj.cabBancaAssuntrice_f_F = int.Parse(line.Substring(52, 5));

                    obj.contoOrdinante_f_F = line.Substring(57, 12).TrimEnd();


                    obj.abiBancaDomiciliataria_o_F = int.Parse(line.Substring(69, 5));

                    if (line.Substring(74, 5).TrimEnd().Length == 0)
                        obj.cabBancaDomiciliataria_f_F = 0;
                    else
                        obj.cabBancaDomiciliataria_f_F = int.Parse(line.Substring(74, 5));
                }
                else
                {
                    obj.abiBancaDomiciliataria_o_F = int.Parse(line.Substring(47, 5));

                    if (line.Substring(52, 5).TrimEnd().Length == 0)
                        obj.cabBancaDomiciliataria_f_F = 0;
                    else
                        obj.cabBancaDomiciliataria_f_F = int.Parse(line.Substring(52, 5));

                    obj.abiBancaAssuntrice_o_V = int.Parse(line.Substring(69, 5));

                    if (line.Substring(74, 5).TrimEnd().Length == 0)
                        obj.cabBancaAssuntrice_f_F = 0;
                    else
                        obj.cabBancaAssuntrice_f_F = int.Parse(line.Substring(74, 5));

                    obj.contoOrdinante_f_F = line.Substring(79, 12).TrimEnd();
                }

                obj.codiceAzienda_o_V = line.Substring(91, 5).TrimEnd();

                switch (line.Substring(96, 1).TrimEnd())
                {
                    case "1": obj.tipoCodice_o_V = tipoCodiceClienteRID.utenza; break;
                    case "2": obj.tipoCodice_o_V = tipoCodiceClienteRID.matricola; break;
                    case "3": obj.tipoCodice_o_V = tipoCodiceClienteRID.codiceFiscale; break;
                    case "4": obj.tipoCodice_o_V = tipoCodiceClienteRID.codiceCliente; break;
                    case "5": obj.tipoCodice_o_V = tipoCodiceClienteRID.codiceFornitore; break;
                    case "6": obj.tipoCodice_o_V = tipoCodiceClienteRID.portafoglioCommerciale; break;
                    case "9": obj.tipoCodice_o_V = tipoCodiceClienteRID.altri; break;
                }


                obj.codiceClienteDebitore_o_F = line.Substring(97, 16).TrimEnd();
                obj.flagTipoDebitore_f_F = line.Substring(113, 1).TrimEnd();


                if (line.Substring(118, 1).CompareTo("U") == 0)
                    obj.tipoIncassoRID = InfoNido.tipoIncassoRID.Utenze;
                else
                    if (line.Substring(118, 1).CompareTo("V") == 0)
                    obj.tipoIncassoRID = InfoNido.tipoIncassoRID.Veloce;
                else
                        obj.tipoIncassoRID = InfoNido.tipoIncassoRID.Commerciale;


                obj.codiceDivisa_o_V = line.Substring(119, 1).TrimEnd(); 
            }
            else
            {
                // The promemoria layout reads its two dates from columns 10-21 and moves the
                // currency code to column 47. The bank and customer fields keep their defaults.
                obj.PC_dataDiCreazione_o_F = DateTime.ParseExact(line.Substring(10, 6), "ddMMyy",
                 System.Threading.Thread.CurrentThread.CurrentCulture);
                
                obj.PC_dataValuta_o_F = DateTime.ParseExact(line.Substring(16, 6), "ddMMyy",
                 System.Threading.Thread.CurrentThread.CurrentCulture);

                obj.causale_o_V = int.Parse(line.Substring(28, 5));
                obj.importo_o_F = int.Parse(line.Substring(33, 13));
                obj.segno_o_V = line.Substring(46, 1).TrimEnd();
                obj.codiceDivisa_o_V = line.Substring(47, 1).TrimEnd();


                obj.PC_riferimento_o_N = line.Substring(57, 12).TrimEnd();
                obj.PC_contoCreditore_o_F = line.Substring(79, 12).TrimEnd();
            }


            return obj;
        }
    }
}
