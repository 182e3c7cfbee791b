using System;

namespace InfoNido {
    /// <summary>
    /// One 120-character record of type 10. Every record type here follows the same layout rules:
    /// column 0 and any gap between fields stay blank, the type code sits in columns 1-2, and a
    /// 7-digit progressive number sits in columns 3-9.
    /// </summary>
    public class MAv_R_10 {
        public const string tipoRecord_o_V = "10";
        public int numeroProgressivo_o_V;
        public int causale_o_V;
        public string segno_o_V;
        public string codiceDivisa_o_V;
        public string riferimento_o_N;
        public string contoCreditore_o_F;
        public DateTime dataCreazione_o_F;
        public DateTime dataValuta_o_F;
        public int importo_o_F;

        /// <summary>
        /// Builds the record by inserting fields into 120 spaces. Each Insert shifts the tail
        /// rightwards instead of overwriting, so fields must go in ascending column order. The
        /// final Substring(0, 120) then trims off the shifted-out padding. Swapping two inserts
        /// would move every later field.
        /// </summary>
        public string toStringLine() {
            // 120 spaces, so any column left unwritten, such as 22-27 here, stays blank.
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso.
            // A "0000000" format never truncates. 12345678 gives eight digits, and Substring keeps
            // the first seven ("1234567"), not the last seven. Values should stay below
            // 10,000,000.
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            line = line.Insert(10, this.dataCreazione_o_F.ToString("ddMMyy")); // data di compilazione del flusso obbligatoria
            line = line.Insert(16, this.dataValuta_o_F.ToString("ddMMyy")); // data di scadenza effetto obbligatoria
            // A negative value formats with a leading "-". For example, -5 gives "-00005", and
            // after truncation that becomes "-0000", so the sign belongs in segno_o_V and the
            // number should be non-negative.
            line = line.Insert(28, causale_o_V.ToString("00000").Substring(0, 5)); // causale prestazione obbligatoria rif. file causaliPrestazione
            // The amount is an int of integer units. For example, 1250 is written as
            // "0000000001250". Because it is an int, the 13-digit field can never be filled beyond
            // about 2.1 billion.
            line = line.Insert(33, importo_o_F.ToString("0000000000000").Substring(0, 13)); // importo obbligatorio
            // PadRight(1) turns "" into a single space. A null value throws here, because this
            // class gives its strings no initial value.
            line = line.Insert(46, this.segno_o_V.PadRight(1, ' ').Substring(0, 1)); // segno dell'importo obbligatorio
            line = line.Insert(47, this.codiceDivisa_o_V.PadRight(1, ' ').Substring(0, 1)); // divisa di pagamento obbligatoria in euro
            line = line.Insert(57, this.riferimento_o_N.PadRight(12, ' ').Substring(0, 12)); // riferimento facoltativo
            // Account numbers are right-aligned and zero-filled. For example, "ab123" is written
            // as "0000000AB123". Longer input keeps its leftmost 12 characters.
            line = line.Insert(79, this.contoCreditore_o_F.ToUpper().PadLeft(12, '0').Substring(0, 12)); // numero di conto del percipiente obbligatorio
            // The CRLF goes before the record, not after it. Concatenating several records
            // therefore puts a line break ahead of the first one and none after the last.
            return "\r\n" + line.Substring(0, 120);
        }

        /// <summary>
        /// Returns null when the line is not exactly 120 characters or does not carry this record
        /// type. The caller must strip line breaks first, since the text from toStringLine starts
        /// with CRLF and is 122 long. Numeric and date fields throw FormatException when they are
        /// blank or malformed.
        /// </summary>
        public static MAv_R_10 parseStringLine(string line) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_10 r = new MAv_R_10();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            // "ddMMyy" uses the current thread culture's two-digit-year rule, so the century of a
            // parsed date depends on that setting.
            r.dataCreazione_o_F = DateTime.ParseExact(line.Substring(10, 6), "ddMMyy", System.Threading.Thread.CurrentThread.CurrentCulture);
            r.dataValuta_o_F = DateTime.ParseExact(line.Substring(16, 6), "ddMMyy", System.Threading.Thread.CurrentThread.CurrentCulture);
            r.causale_o_V = System.Int32.Parse(line.Substring(28, 5));
            r.importo_o_F = System.Int32.Parse(line.Substring(33, 13));
            // TrimEnd turns a blank one-character field back into "", so an empty value
            // round-trips as "" and not as a space.
            r.segno_o_V = line.Substring(46, 1).TrimEnd();
            r.codiceDivisa_o_V = line.Substring(47, 1).TrimEnd();
            r.riferimento_o_N = line.Substring(57, 12).TrimEnd();
            r.contoCreditore_o_F = line.Substring(79, 12).TrimEnd();
            return r;
        }
    }

    /// <summary>
    /// Type-14 record. Its parser reads columns 47-90 differently depending on whether the line
    /// comes from an outgoing flow or from a returned flow.
    /// </summary>
    public class MAv_R_14 {
        public const string tipoRecord_o_V = "14"; // inserisce il codice record obbligatorio fisso.
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public DateTime dataPagamento_o_F; //data pagamento obbligatoria
        public int causale_o_V; // causale prestazione obbligatoria rif. file causaliPrestazione
        public int importo_o_F; // importo obbligatorio
        public string segno_o_V = ""; // segno dell'importo obbligatorio
        public int codiceAbiBancaAssuntrice_o_V; // codice abi banca assuntrice obbligatorio
        public int cabBancaAssuntrice_f_F; // cab banca assuntrice obbligatorio
        public string contoBancaAssuntrice_f_F = ""; // numero di conto corrente banca assuntrice obbligatorio
        public string codiceAzienda_f_V = ""; // codice azienda obbligatorio in caso di pagamento effettuato delegando la banca emittente
        public tipoCodiceClienteMAv tipoCodice_f_V; // codice identificativo del debitore obbligatorio
        public string codiceClienteDebitore_f_F = ""; // codice identificativo del debitore obbligatorio
        public string codiceDivisa_o_V = "E";
        public int codiceAbiBancaEsattice_FDR_f_F; // codice abi presso la banca esattrice obbligatorio nel flusso di ritorno
        public int cabBancaEsattrice_FDR_f_F; // cab banca esattrice presso la banca esattrice obbligatorio nel flusso di ritorno

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // inserisce il codice record obbligatorio fisso.
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            line = line.Insert(22, dataPagamento_o_F.ToString("ddMMyy")); // data pagamento obbligatoria
            line = line.Insert(28, causale_o_V.ToString("00000").Substring(0, 5)); // causale prestazione obbligatoria rif. file causaliPrestazione
            line = line.Insert(33, importo_o_F.ToString("0000000000000").Substring(0, 13)); // importo obbligatorio
            line = line.Insert(46, this.segno_o_V.PadRight(1, ' ').Substring(0, 1)); // segno dell'importo obbligatorio
            line = line.Insert(47, codiceAbiBancaAssuntrice_o_V.ToString("00000").Substring(0, 5)); // codice abi banca assuntrice obbligatorio
            // A zero CAB is written as blanks, not as "00000". The parser maps blanks back to 0,
            // so zero and absent are the same thing.
            if (cabBancaAssuntrice_f_F == 0) line = line.Insert(52, "     "); // cab banca assuntrice obbligatorio
            else line = line.Insert(52, cabBancaAssuntrice_f_F.ToString("00000").Substring(0, 5)); // cab banca assuntrice obbligatorio
            // An empty account is written as blanks. Any other value is zero-filled on the left to
            // 12 characters.
            if (contoBancaAssuntrice_f_F.Length == 0) line = line.Insert(57, "            "); // numero di conto corrente banca assuntrice obbligatorio
            else line = line.Insert(57, contoBancaAssuntrice_f_F.ToUpper().PadLeft(12, '0').Substring(0, 12)); // numero di conto corrente banca assuntrice obbligatorio
            line = line.Insert(91, codiceAzienda_f_V.PadRight(5, ' ').Substring(0, 5)); // codice azienda obbligatorio in caso di pagamento effettuato delegando la banca emittente
            // An enum value that is not listed leaves column 96 blank, the same as nonInserito.
            switch (tipoCodice_f_V) {
                case tipoCodiceClienteMAv.nonInserito: line = line.Insert(96, " "); break;
                case tipoCodiceClienteMAv.utenza: line = line.Insert(96, "1"); break;
                case tipoCodiceClienteMAv.matricola: line = line.Insert(96, "2"); break;
                case tipoCodiceClienteMAv.codiceFiscale: line = line.Insert(96, "3"); break;
                case tipoCodiceClienteMAv.codiceCliente: line = line.Insert(96, "4"); break;
                case tipoCodiceClienteMAv.codiceFornitore: line = line.Insert(96, "5"); break;
                case tipoCodiceClienteMAv.portafoglioCommerciale: line = line.Insert(96, "6"); break;
                case tipoCodiceClienteMAv.altri: line = line.Insert(96, "9"); break;
            }
            line = line.Insert(97, codiceClienteDebitore_f_F.PadRight(16, ' ').Substring(0, 16)); // codice identificativo del debitore obbligatorio
            // The currency is written at column 119, the last column of the record. The default
            // "E" is used unless the caller changes it.
            line = line.Insert(119, codiceDivisa_o_V.PadRight(1, ' ').Substring(0, 1)); // divisa di pagamento obbligatoria in euro
            return "\r\n" + line.Substring(0, 120);
        }

        /// <summary>
        /// In a returned flow (flussoDiRitorno), columns 47-56 hold the collecting bank's ABI/CAB.
        /// The assuming bank's ABI, CAB and account then move to columns 69-90. In an outgoing
        /// flow, that bank's data is at columns 47-68.
        /// </summary>
        public static MAv_R_14 parseStringLine(string line, bool flussoDiRitorno) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_14 r = new MAv_R_14();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            r.dataPagamento_o_F = DateTime.ParseExact(line.Substring(22, 6), "ddMMyy", System.Threading.Thread.CurrentThread.CurrentCulture);
            r.causale_o_V = System.Int32.Parse(line.Substring(28, 5));
            r.importo_o_F = System.Int32.Parse(line.Substring(33, 13));
            r.segno_o_V = line.Substring(46, 1).TrimEnd();
            if (!flussoDiRitorno) {
                // Unlike the CAB, the ABI has no blank check, so a blank ABI throws.
                r.codiceAbiBancaAssuntrice_o_V = System.Int32.Parse(line.Substring(47, 5));
                if (line.Substring(52, 5).TrimEnd().Length == 0) r.cabBancaAssuntrice_f_F = 0; else r.cabBancaAssuntrice_f_F = System.Int32.Parse(line.Substring(52, 5));
                r.contoBancaAssuntrice_f_F = line.Substring(57, 12).TrimEnd();
            } else {
                if (line.Substring(47, 5).TrimEnd().Length == 0) r.codiceAbiBancaEsattice_FDR_f_F = 0; else r.codiceAbiBancaEsattice_FDR_f_F = System.Int32.Parse(line.Substring(47, 5));
                if (line.Substring(52, 5).TrimEnd().Length == 0) r.cabBancaEsattrice_FDR_f_F = 0; else r.cabBancaEsattrice_FDR_f_F = System.Int32.Parse(line.Substring(52, 5));
                // This column range is not written by toStringLine, so a type-14 record built here
                // does not round-trip through the returned-flow branch.
                r.codiceAbiBancaAssuntrice_o_V = System.Int32.Parse(line.Substring(69, 5));
                if (line.Substring(74, 5).TrimEnd().Length == 0) r.cabBancaAssuntrice_f_F = 0; else r.cabBancaAssuntrice_f_F = System.Int32.Parse(line.Substring(74, 5));
                r.contoBancaAssuntrice_f_F = line.Substring(79, 12).TrimEnd();
            }
            r.codiceAzienda_f_V = line.Substring(91, 5).TrimEnd();
            // A code outside 1-6 and 9 matches no case and leaves the default enum value, whatever
            // that value is.
            if (line.Substring(96, 1).TrimEnd().Length == 0) r.tipoCodice_f_V = tipoCodiceClienteMAv.nonInserito;
            else
                switch (line.Substring(96, 1).TrimEnd()) {
                    case "1": r.tipoCodice_f_V = tipoCodiceClienteMAv.utenza; break;
                    case "2": r.tipoCodice_f_V = tipoCodiceClienteMAv.matricola; break;
                    case "3": r.tipoCodice_f_V = tipoCodiceClienteMAv.codiceFiscale; break;
                    case "4": r.tipoCodice_f_V = tipoCodiceClienteMAv.codiceCliente; break;
                    case "5": r.tipoCodice_f_V = tipoCodiceClienteMAv.codiceFornitore; break;
                    case "6": r.tipoCodice_f_V = tipoCodiceClienteMAv.portafoglioCommerciale; break;
                    case "9": r.tipoCodice_f_V = tipoCodiceClienteMAv.altri; break;
                }
            r.codiceClienteDebitore_f_F = line.Substring(97, 16).TrimEnd();
            r.codiceDivisa_o_V = line.Substring(119, 1).TrimEnd();
            return r;
        }
    }

    /// <summary>
    /// Type-16 record: the bank coordinates split into country code, check digit, CIN, ABI, CAB and
    /// account, written at columns 10-36.
    /// </summary>
    public class MAv_R_16 {
        public const string tipoRecord_o_V = "16"; // codice record obbligatorio fisso
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public string codicePaese_o_V = ""; // codice paese obbligatorio
        public int checkDigit_o_V; // check digit obbligatorio
        public string bban_cin_o_F; // CIN obbligatorio
        public int bban_codiceAbi_o_V; // codice ABI obbligatorio
        public int bban_codiceCab_o_V; // codice CAB obbligatorio
        public string bban_numeroConto_o_F; // numero conto corrente obbligatorio

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            line = line.Insert(10, this.codicePaese_o_V.ToUpper().PadRight(2, ' ').Substring(0, 2)); // codice paese obbligatorio
            // The check digit is taken as given, not computed here. A value of 100 or more
            // truncates to its first two digits.
            line = line.Insert(12, this.checkDigit_o_V.ToString("00").Substring(0, 2)); // check digit obbligatorio
            line = line.Insert(14, this.bban_cin_o_F.ToUpper().PadRight(1, ' ').Substring(0, 1)); // CIN obbligatorio
            line = line.Insert(15, this.bban_codiceAbi_o_V.ToString("00000").Substring(0, 5)); // codice ABI obbligatorio
            line = line.Insert(20, this.bban_codiceCab_o_V.ToString("00000").Substring(0, 5)); // codice CAB obbligatorio
            // The account is zero-filled on the left like the other account fields. A null CIN or
            // account throws, because these fields have no initial value.
            line = line.Insert(25, this.bban_numeroConto_o_F.ToUpper().PadLeft(12, '0').Substring(0, 12)); // numero conto corrente obbligatorio
            return "\r\n" + line.Substring(0, 120);
        }

        public static MAv_R_16 parseStringLine(string line) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_16 r = new MAv_R_16();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            r.codicePaese_o_V = line.Substring(10, 2).TrimEnd();
            r.checkDigit_o_V = System.Int32.Parse(line.Substring(12, 2));
            r.bban_cin_o_F = line.Substring(14, 1).TrimEnd();
            r.bban_codiceAbi_o_V = System.Int32.Parse(line.Substring(15, 5));
            r.bban_codiceCab_o_V = System.Int32.Parse(line.Substring(20, 5));
            r.bban_numeroConto_o_F = line.Substring(25, 12).TrimEnd();
            return r;
        }
    }

    /// <summary>
    /// Type-20 record: four 24-character text segments at columns 10, 34, 58 and 82. Longer text is
    /// cut at 24 characters, and columns 106-119 stay blank.
    /// </summary>
    public class MAv_R_20 {
        public const string tipoRecord_o_V = "20"; // codice record obbligatorio fisso
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public string segmento1_o_F = ""; // segmento 1 obbligatorio
        public string segmento2_f_F = ""; // segmento 2 facoltativo
        public string segmento3_f_F = ""; // segmento 3 facoltativo
        public string segmento4_f_F = ""; // segmento 4 facoltativo

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            line = line.Insert(10, segmento1_o_F.PadRight(24, ' ').Substring(0, 24)); // segmento 1 obbligatorio	
            line = line.Insert(34, segmento2_f_F.PadRight(24, ' ').Substring(0, 24)); // segmento 2 facoltativo	
            line = line.Insert(58, segmento3_f_F.PadRight(24, ' ').Substring(0, 24)); // segmento 3 facoltativo	
            line = line.Insert(82, segmento4_f_F.PadRight(24, ' ').Substring(0, 24)); // segmento 4 facoltativo	
            return "\r\n" + line.Substring(0, 120);
        }

        public static MAv_R_20 parseStringLine(string line) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_20 r = new MAv_R_20();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            r.segmento1_o_F = line.Substring(10, 24).TrimEnd();
            r.segmento2_f_F = line.Substring(34, 24).TrimEnd();
            r.segmento3_f_F = line.Substring(58, 24).TrimEnd();
            r.segmento4_f_F = line.Substring(82, 24).TrimEnd();
            return r;
        }
    }

    /// <summary>
    /// Type-30 record: two 30-character segments followed by a 16-character tax code, which is
    /// upper-cased on write.
    /// </summary>
    public class MAv_R_30 {
        public const string tipoRecord_o_V = "30"; // codice record obbligatorio fisso
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public string segmento1_o_F = ""; // segmento 1 obbligatorio
        public string segmento2_f_F = ""; // segmento 2 facoltativo
        public string codiceFiscaleCliente_f_F = ""; // codice fiscale o partita iva del cliente obbligatorio

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            line = line.Insert(10, segmento1_o_F.PadRight(30, ' ').Substring(0, 30)); // segmento 1 obbligatorio
            line = line.Insert(40, segmento2_f_F.PadRight(30, ' ').Substring(0, 30)); // segmento 2 facoltativo
            line = line.Insert(70, this.codiceFiscaleCliente_f_F.ToUpper().PadRight(16, ' ').Substring(0, 16)); // codice fiscale o partita iva del cliente obbligatorio
            return "\r\n" + line.Substring(0, 120);
        }

        public static MAv_R_30 parseStringLine(string line) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_30 r = new MAv_R_30();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            r.segmento1_o_F = line.Substring(10, 30).TrimEnd();
            r.segmento2_f_F = line.Substring(40, 30).TrimEnd();
            r.codiceFiscaleCliente_f_F = line.Substring(70, 16).TrimEnd();
            return r;
        }
    }

    /// <summary>
    /// Type-40 record: the address block. The postal code is numeric, so 00100 is stored as 100 and
    /// written back as "00100". A blank postal code throws when parsed.
    /// </summary>
    public class MAv_R_40 {
        public const string tipoRecord_o_V = "40"; // codice record obbligatorio fisso
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public string indirizzo_o_F = ""; // indirizzo obbligatorio
        public int cap_o_F; // cap obbligatorio
        public string comuneESiglaProvincia_o_F = ""; // sigla provincia obbligatorio
        public string completamentoIndirizzo_f_F = ""; // completamento indirizzo facoltativo
        public string codicePaese_f_F = ""; // codice paese solo se diverso da IT

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            line = line.Insert(10, indirizzo_o_F.PadRight(30, ' ').Substring(0, 30)); // indirizzo obbligatorio
            line = line.Insert(40, cap_o_F.ToString("00000").Substring(0, 5)); // cap obbligatorio
            line = line.Insert(45, comuneESiglaProvincia_o_F.PadRight(25, ' ').Substring(0, 25)); // sigla provincia obbligatorio
            line = line.Insert(70, completamentoIndirizzo_f_F.PadRight(28, ' ').Substring(0, 28)); // completamento indirizzo facoltativo
            // Blank when empty, which by the field's comment means the country is Italy.
            line = line.Insert(98, codicePaese_f_F.ToUpper().PadRight(2, ' ').Substring(0, 2)); // codice paese solo se diverso da IT
            return "\r\n" + line.Substring(0, 120);
        }

        public static MAv_R_40 parseStringLine(string line) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_40 r = new MAv_R_40();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            r.indirizzo_o_F = line.Substring(10, 30).TrimEnd();
            r.cap_o_F = System.Int32.Parse(line.Substring(40, 5));
            r.comuneESiglaProvincia_o_F = line.Substring(45, 25).TrimEnd();
            r.completamentoIndirizzo_f_F = line.Substring(70, 28).TrimEnd();
            r.codicePaese_f_F = line.Substring(98, 2).TrimEnd();
            return r;
        }
    }

    /// <summary>
    /// Type-50 record: two 40-character segments at columns 10 and 50.
    /// </summary>
    public class MAv_R_50 {
        public const string tipoRecord_o_V = "50"; // codice record obbligatorio fisso
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public string segmento1_o_F = ""; // segmento 1 obbligatorio
        public string segmento2_f_F = ""; // segmento 2 facoltativo

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            line = line.Insert(10, segmento1_o_F.PadRight(40, ' ').Substring(0, 40)); // segmento 1 obbligatorio
            line = line.Insert(50, segmento2_f_F.PadRight(40, ' ').Substring(0, 40)); // segmento 2 facoltativo
            return "\r\n" + line.Substring(0, 120);
        }

        public static MAv_R_50 parseStringLine(string line) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_50 r = new MAv_R_50();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            r.segmento1_o_F = line.Substring(10, 40).TrimEnd();
            r.segmento2_f_F = line.Substring(50, 40).TrimEnd();
            return r;
        }
    }

    /// <summary>
    /// Type-51 record. Only the progressive number, the disposition number and the identifier are
    /// written. The fields marked FDR are filled only when a returned flow is parsed.
    /// </summary>
    public class MAv_R_51 {
        public const string tipoRecord_o_V = "51"; // codice record obbligatorio fisso
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public int numeroDisposizione_o_F; // numero disposizione obbligatoria
        public long codiceIdentificativoUnivoco_f_F; // codice identificativo univoco obbligatorio
        public DateTime valutaAddebito_FDR_f_N = DateTime.MinValue; // valuta addebito al cliente obbligatorio nel flusso di ritorno
        public int importoSpeseCommissioni_FDR_f_N;  // importo spese commissioni obbligatorio nel flusso di ritorno
        public string riferimento_FDR_f_N = ""; // riferimento della banca obbligatorio nel flusso di ritorno
        public DateTime dataEffettivaPagamento_FDR_f_N = DateTime.MinValue; // data effettiva pagamento obbligatoria nel flusso di ritorno

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            // Ten digits, but the int range already stops well below that, so the field never
            // overflows the ten columns.
            line = line.Insert(10, numeroDisposizione_o_F.ToString("0000000000").Substring(0, 10)); // numero disposizione obbligatoria
            // Zero means absent and is written as blanks. The parser leaves the field at 0 when it
            // reads blanks.
            if (codiceIdentificativoUnivoco_f_F == 0) line = line.Insert(74, "".PadRight(12, ' ')); // codice identificativo univoco obbligatorio
            else line = line.Insert(74, codiceIdentificativoUnivoco_f_F.ToString("000000000000").Substring(0, 12)); // codice identificativo univoco obbligatorio
            return "\r\n" + line.Substring(0, 120);
        }

        public static MAv_R_51 parseStringLine(string line, bool flussoDiRitorno) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_51 r = new MAv_R_51();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            r.numeroDisposizione_o_F = System.Int32.Parse(line.Substring(10, 10));
            // The identifier is a long because twelve digits can exceed the range of an int.
            if (line.Substring(74, 12).TrimEnd().Length > 0) r.codiceIdentificativoUnivoco_f_F = System.Int64.Parse(line.Substring(74, 12));
            if (flussoDiRitorno) {
                if (line.Substring(86, 5).TrimEnd().Length > 0) r.importoSpeseCommissioni_FDR_f_N = System.Int32.Parse(line.Substring(86, 5));
                // Blank date fields leave DateTime.MinValue, which callers must treat as "not
                // present".
                if (line.Substring(91, 6).TrimEnd().Length > 0) r.valutaAddebito_FDR_f_N = DateTime.ParseExact(line.Substring(91, 6), "ddMMyy", System.Threading.Thread.CurrentThread.CurrentCulture);
                if (line.Substring(97, 12).TrimEnd().Length > 0) r.riferimento_FDR_f_N = line.Substring(97, 12).TrimEnd();
                if (line.Substring(109, 6).TrimEnd().Length > 0) r.dataEffettivaPagamento_FDR_f_N = DateTime.ParseExact(line.Substring(109, 6), "ddMMyy", System.Threading.Thread.CurrentThread.CurrentCulture);
            }
            return r;
        }
    }

    /// <summary>
    /// Type-59 record: two 55-character segments that together fill columns 10-119 exactly.
    /// </summary>
    public class MAv_R_59 {
        public const string tipoRecord_o_V = "59"; // codice record obbligatorio fisso
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public string segmento1_o_F = ""; // segmento 1 obbligatorio
        public string segmento2_f_F = ""; // segmento 2 facoltativo

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            line = line.Insert(10, segmento1_o_F.PadRight(55, ' ').Substring(0, 55)); // segmento 1 obbligatorio
            line = line.Insert(65, segmento2_f_F.PadRight(55, ' ').Substring(0, 55)); // segmento 2 facoltativo
            return "\r\n" + line.Substring(0, 120);
        }

        public static MAv_R_59 parseStringLine(string line) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_59 r = new MAv_R_59();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            r.segmento1_o_F = line.Substring(10, 55).TrimEnd();
            r.segmento2_f_F = line.Substring(65, 55).TrimEnd();
            return r;
        }
    }

    /// <summary>
    /// Type-70 record: the slip type at column 93, and a reserved field and control keys at columns
    /// 95-119.
    /// </summary>
    public class MAv_R_70 {
        public const string tipoRecord_o_V = "70"; // codice record obbligatorio fisso
        public int numeroProgressivo_o_V; // numero progressivo accrediti obbligatorio
        public tipoBollettino tipoBollettino_f_V; // tipo bollettino obbligatorio nel promemoria contabile
        public string campoADisposizione_f_N = ""; // campo a disposizione obbligatorio nel promemoria contabile
        public string chiaviDiControllo_f_N = ""; // chiavi di controllo obbligatorie nel promemoria contabile

        public string toStringLine() {
            string line = "".PadRight(120, ' ');
            line = line.Insert(1, tipoRecord_o_V); // codice record obbligatorio fisso
            line = line.Insert(3, numeroProgressivo_o_V.ToString("0000000").Substring(0, 7)); // numero progressivo accrediti obbligatorio
            switch (tipoBollettino_f_V) {
                // AccordiBilaterali is written as a space, so a blank column 93 reads back as
                // AccordiBilaterali and not as "missing".
                case tipoBollettino.AccordiBilaterali: line = line.Insert(93, " "); break; // tipo bollettino obbligatorio
                case tipoBollettino.Postale: line = line.Insert(93, "P"); break; // tipo bollettino obbligatorio
                case tipoBollettino.Bancario: line = line.Insert(93, "B"); break; // tipo bollettino obbligatorio
            }
            line = line.Insert(95, campoADisposizione_f_N.PadRight(5, ' ').Substring(0, 5)); // campo a disposizione obbligatorio
            line = line.Insert(100, chiaviDiControllo_f_N.PadRight(20, ' ').Substring(0, 20)); // chiavi di controllo obbligatorie
            return "\r\n" + line.Substring(0, 120);
        }

        /// <summary>
        /// The slip type, reserved field and control keys are read for an order's record, as
        /// toStringLine writes them, and for an accounting memo's record alike.
        /// </summary>
        public static MAv_R_70 parseStringLine(string line, bool promemoriaContabile) {
            if (line.Length != 120 || line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
            MAv_R_70 r = new MAv_R_70();
            r.numeroProgressivo_o_V = System.Int32.Parse(line.Substring(3, 7));
            // Any other character leaves the default enum value.
            switch (line.Substring(93, 1)) {
                case " ": r.tipoBollettino_f_V = tipoBollettino.AccordiBilaterali; break;
                case "P": r.tipoBollettino_f_V = tipoBollettino.Postale; break;
                case "B": r.tipoBollettino_f_V = tipoBollettino.Bancario; break;
            }
            r.campoADisposizione_f_N = line.Substring(95, 5).TrimEnd();
            r.chiaviDiControllo_f_N = line.Substring(100, 20).TrimEnd();
            return r;
        }
    }
}
