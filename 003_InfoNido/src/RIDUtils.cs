/*
 * Builds the outgoing RID direct-debit file from a set of fiscal documents and reads back the
 * bank's return file. richiestaPagamenti reads the school's SIA code and IBAN from preferences. It
 * then appends a header record, seven records per document and a trailer record, each rendered as
 * a 120-character line by a record class's toStringLine. parseFlussoDiRitorno goes the other way:
 * it finds the header and the last trailer, derives from the trailer's counts how many
 * dispositions and accounting reminders follow, and fills a FlussoDiRitornoRID through the
 * classes' parseStringLine. Both methods report problems as text instead of throwing: the builder
 * returns an "Error NNN" message in place of the file, and the parser sets the result's error
 * field.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;

using InfoNido;

namespace InfoNido
{
  /// <summary>
  /// Stateless helpers; each call receives the InfoNidoDB it reads preferences and records from.
  /// </summary>
  public static class RIDUtils
  {
    /// <summary>
    /// genera una stringa su più righe per le richieste di pagamento 
    /// </summary>
    /// <param name="docFiscaliID">Array di ID</param>
    /// <param name="descizioneCausale"></param>
    /// <param name="tipoIncassoRID"></param>
    /// <param name="database"></param>
    /// <returns>stringa errore o stringa record se non c'è errore</returns>
    public static string richiestaPagamenti(int[] docFiscaliID, string descizioneCausale, tipoIncassoRID tipoIncassoRID, InfoNidoDB database)
    {
      // Accumulates the whole file. On a failure inside the loop it is overwritten with the error
      // message and control jumps to fineAnalisi. Together with the early returns, a returned
      // string is therefore either a complete file or a message starting with "Error" and a
      // three-digit code.
      string value = ""; //valore di ritorno
      string Acodice_sia_azienda_crediorice = PreferenzeUtils.getValoreText("codiceSiaAsilo", database);
      if (Acodice_sia_azienda_crediorice == null || Acodice_sia_azienda_crediorice.CompareTo("") == 0)
      {
        return "Error 010: Codice Sia dell'asilo non specificato. Inserire tale codice nelle Opzioni di Sistema.";
      }

      string AcodicePaese, ABBAN_cin;
      int AcheckDigit, ABBAN_codiceAbi, ABBAN_codiceCab;
      string ABBAN_numeroConto;

      //AGGIORNAMENTO 2.0 del flusso
      string ibanAsilo = PreferenzeUtils.getValoreText("ibanAsilo", database);
      // The school's IBAN is cut at fixed positions matching the 27-character Italian layout:
      // chars 0-1 country, 2-3 check digits, 4 CIN, 5-9 ABI, 10-14 CAB, 15-26 account. ABI and CAB
      // become ints, so leading zeros are dropped here and restored by the "00000" formats in the
      // records: ABI 03069 is held as 3069 and written back as 03069.
      if (ControlUtils.validateIBAN(ibanAsilo) == resultIBAN.Corretto)
      {
        AcodicePaese = ibanAsilo.Substring(0, 2); //2 char
        AcheckDigit = int.Parse(ibanAsilo.Substring(2, 2));//2 int
        ABBAN_cin = ibanAsilo.Substring(4, 1);//1 char
        ABBAN_codiceAbi = int.Parse(ibanAsilo.Substring(5, 5));//5 int
        ABBAN_codiceCab = int.Parse(ibanAsilo.Substring(10, 5));//5 int
        ABBAN_numeroConto = ibanAsilo.Substring(15, 12);//12 char
      }
      else
      {
        return "Error 011: Codice IBAN della banca dell'asilo non specificato o non corretto. Inserire o correggere il codice IBAN nelle Opzioni di Sistema.";
      }

      // The creation date comes from the database clock, not the local one. It feeds the header
      // and trailer dates and the media name.
      object dateTime = database.getCurrentTime();
      if (dateTime == null) return "Error 001: Impossibile leggere la data dal database.";

      DateTime R_IR_dataCreazione = (DateTime)dateTime;

      string supporto;
      // supporto selects both the header's version tag (through flussoRIDVersion) and the second
      // digit of every causale, so it must be exactly "Nido" or "Materna".
      if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN) supporto = "Nido";
      else supporto = "Materna";
      // A creation time of 14:05:09 gives "IA14:05:09", padded to 20 characters in the header and
      // trailer.
      string R_IR_nomeSupporto = "IA" + R_IR_dataCreazione.ToString("HH:mm:ss");

      // These counters end up in the trailer: numeroDisposizioni counts documents,
      // totaleImportiNegativi sums their amounts in cents, and numeroRecord counts every line
      // including header and trailer. Two documents of 122.00 and 50.50 give 2, 17250 and 1 + 2*7
      // + 1 = 16.
      int numeroDisposizioni, totaleImportiNegativi, numeroRecord;
      numeroDisposizioni = totaleImportiNegativi = 0;

      numeroRecord = 0;

      RID_R_IR r_IR = new RID_R_IR();
      numeroRecord++;
      r_IR.mittente_o_V = Acodice_sia_azienda_crediorice;
      r_IR.ricevente_o_V = ABBAN_codiceAbi;
      r_IR.dataCreazione_o_F = R_IR_dataCreazione;
      r_IR.nomeSupporto_o_V = R_IR_nomeSupporto;
      r_IR.campoADisposizione_f_N = flussoRIDVersion(supporto);
      r_IR.tipoIncassoRID = tipoIncassoRID;
      r_IR.codiceDivisa_o_V = "E";

      // The header is appended before the loop; the trailer needs the counters, so it is appended
      // after it.
      value += r_IR.toStringLine();

      foreach (int docFiscaliId in docFiscaliID)
      {
        numeroDisposizioni++;
        // Each ID must resolve to exactly one row; zero or several rows abort the whole file with
        // Error 002.
        MySqlCommand sql = new MySqlCommand(DocFiscaliUtils.selectDocFiscali +
          "WHERE f.ID=?ID " +
          "GROUP BY f.ID");
        sql.Parameters.AddWithValue("?ID", docFiscaliId);
        InfoNidoResult ir = database.getResult(sql);
        if (ir.dataTable.Rows.Count != 1)
        {
          value = "Error 002: Nessuna corrispondenza per il documento fiscale con ID " + docFiscaliId + " nel database.";
          goto fineAnalisi;
        }
        DataRow docFiscale = ir.dataTable.Rows[0];

        bool adulto;
        // A document addressed to an adult (adulto1ID) takes precedence over one addressed to a
        // client; with neither set, the file is rejected.
        if (!docFiscale.IsNull("adulto1ID")) adulto = true;
        else
        {
          if (docFiscale.IsNull("clienteID"))
          {
            value = "Error 003: Doc. fiscale con cliente non specificato.";
            goto fineAnalisi;
          }
          adulto = false;
        }

        int documentoTotale;
        // Taxable amount and VAT are each rounded to two decimals before adding, then scaled to
        // cents. decimal.Round uses banker's rounding, so 100.004 + 22.005 becomes 100.00 + 22.00
        // = 122.00, written as 12200.
        documentoTotale = (int)((decimal.Round(decimal.Parse(docFiscale["totale"].ToString()), 2)
          + decimal.Round(decimal.Parse(docFiscale["totaleIva"].ToString()), 2)) * 100);
        totaleImportiNegativi += documentoTotale;

        // The due date becomes the value date of the debit, so a missing one stops the file. The
        // message includes the document number when present, its date and the child's name so the
        // document can be found.
        if (docFiscale.IsNull("dataScadenza"))
        {
          string causale = "";
          if (!docFiscale.IsNull("numero")) causale = " numero " + docFiscale["numero"].ToString();
          string nomeBimbo = BambiniUtils.getNomeBimbo(docFiscale["bimboID"].ToString(), database);
          value = "Error 005: Nel doc. fiscale" + causale + " emesso in data "
            + DateTime.Parse(docFiscale["data"].ToString()).ToShortDateString() + " per "
            + nomeBimbo + " non è specificata la data di scadenza (valuta di addebito del RID) o il formato non è valido.";
          goto fineAnalisi;
        }
        DateTime dataScadenza = DateTime.Parse(docFiscale["dataScadenza"].ToString());


        string codiceClienteDebitore;
        string R_40_10_ragioneSoc;
        string R_40_40_indirizzo;
        int R_40_40_cap;
        string R_40_40_citta, R_40_40_prov;
        string R_40_60_codiceIbanBancaDebitore;
        int ABBAN_codiceAbi_clienteSoggetto;
        tipoCodiceClienteRID codiceCliente;
        int clienteInt;


        if (adulto)
        {
          //AGGIORNAMENTO 2.0 del flusso
          codiceCliente = tipoCodiceClienteRID.codiceCliente;
          clienteInt = int.Parse(docFiscale["adulto1ID"].ToString());
          // The debtor code is a prefix plus the record ID: adult 17 becomes "A17" and client 17
          // becomes "C17", so adults and clients cannot share a code.
          codiceClienteDebitore = "A" + clienteInt;

          sql = new MySqlCommand("SELECT * FROM adulti WHERE ID=?ID");
          sql.Parameters.AddWithValue("?ID", clienteInt);
          ir = database.getResult(sql);
          // If the lookup does not return exactly one row, every debtor field keeps these empty or
          // zero defaults, and the required-field checks further down reject the document.
          R_40_10_ragioneSoc = "";
          R_40_40_indirizzo = "";
          R_40_40_cap = 0;
          R_40_40_citta = "";
          R_40_40_prov = "";
          R_40_60_codiceIbanBancaDebitore = "";
          ABBAN_codiceAbi_clienteSoggetto = 0;
          if (ir.dataTable.Rows.Count == 1)
          {
            R_40_10_ragioneSoc = FlussiUtils.textEncode(ir.dataTable.Rows[0]["cognome"].ToString() + " " + ir.dataTable.Rows[0]["nome"].ToString());
            R_40_40_indirizzo = FlussiUtils.textEncode(ir.dataTable.Rows[0]["indirizzo"].ToString());
            // The CAP must parse as an integer; a non-numeric postcode aborts the file rather than
            // being written as zero.
            if (!int.TryParse(ir.dataTable.Rows[0]["cap"].ToString(), out R_40_40_cap))
            {
              value = "Error 012: (Record 40 pos 41-45 obbligatorio) CAP del cliente debitore non valido.";
              goto fineAnalisi;
            }
            R_40_40_citta = FlussiUtils.textEncode(ir.dataTable.Rows[0]["citta"].ToString());
            R_40_40_prov = FlussiUtils.textEncode(ir.dataTable.Rows[0]["prov"].ToString());
            R_40_60_codiceIbanBancaDebitore = FlussiUtils.textEncode(ir.dataTable.Rows[0]["IBAN"].ToString());
          }
        }
        else
        {
          //AGGIORNAMENTO 2.0 del flusso
          codiceCliente = tipoCodiceClienteRID.codiceCliente;
          clienteInt = int.Parse(docFiscale["clienteID"].ToString());
          codiceClienteDebitore = "C" + clienteInt;

          sql = new MySqlCommand("SELECT * FROM clientiFornitori WHERE ID=?ID");
          sql.Parameters.AddWithValue("?ID", clienteInt);
          ir = database.getResult(sql);
          R_40_10_ragioneSoc = "";
          R_40_40_indirizzo = "";
          R_40_40_cap = 0;
          R_40_40_citta = "";
          R_40_40_prov = "";
          R_40_60_codiceIbanBancaDebitore = "";
          ABBAN_codiceAbi_clienteSoggetto = 0;
          if (ir.dataTable.Rows.Count == 1)
          {
            // A non-empty company name is preferred; otherwise the client is described as surname
            // plus name, like an adult.
            if (!ir.dataTable.Rows[0].IsNull("ragioneSociale")
              && ir.dataTable.Rows[0]["ragioneSociale"].ToString().Length > 0)
              R_40_10_ragioneSoc = FlussiUtils.textEncode(ir.dataTable.Rows[0]["ragioneSociale"].ToString());
            else R_40_10_ragioneSoc = FlussiUtils.textEncode(ir.dataTable.Rows[0]["cognome"].ToString()
              + " " + ir.dataTable.Rows[0]["nome"].ToString());
            R_40_40_indirizzo = FlussiUtils.textEncode(ir.dataTable.Rows[0]["indirizzo"].ToString());
            if (!int.TryParse(ir.dataTable.Rows[0]["cap"].ToString(), out R_40_40_cap))
            {
              value = "Error 013: (Record 40 pos 41-45 obbligatorio) CAP del cliente debitore non valido.";
              goto fineAnalisi;
            }
            R_40_40_citta = FlussiUtils.textEncode(ir.dataTable.Rows[0]["citta"].ToString());
            R_40_40_prov = FlussiUtils.textEncode(ir.dataTable.Rows[0]["prov"].ToString());
            R_40_60_codiceIbanBancaDebitore = FlussiUtils.textEncode(ir.dataTable.Rows[0]["IBAN"].ToString());
          }
        }

        //costruisco la variabile R_3_segmento1 (un record è formato da 3 riche max da 30 char)
        string R_3_segmento1;
        // The description is laid out in lines of 30 characters. While that takes more than three
        // lines, the name loses its last character and is laid out again. This keeps it within the
        // three 30-character segments of record 30, of which only the first is required.
        string testo = FlussiUtils.printText(R_40_10_ragioneSoc, "\n", "", 30);
        while (FlussiUtils.countTextNumRows(testo) > 3)
        {
          R_40_10_ragioneSoc = R_40_10_ragioneSoc.Substring(0, R_40_10_ragioneSoc.Length - 1);
          testo = FlussiUtils.printText(R_40_10_ragioneSoc, "\n", "", 30);
        }
        // The split drops empty lines, so a rendering with no text leaves temp empty and leads to
        // Error 006.
        string[] temp = testo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        string R_30_segmento1 = "";
        if (temp.Length >= 1 && temp[0].Length > 0)
        {
          R_30_segmento1 = temp[0];
        }
        else
        {
          value = "Error 006: (Record 30 pos 11-40 obbligatorio) Descrizione del cliente debitore non valida.";
          goto fineAnalisi;
        }

        string R_30_segmento2 = "";
        if (temp.Length >= 2)
        {
          R_30_segmento2 = temp[1];
        }

        string R_30_segmento3 = "";
        if (temp.Length >= 3)
        {
          R_30_segmento3 = temp[2];
        }

        string indirizzo = "";
        // The address is cut, not wrapped, to the 30 characters of its field; an empty address is
        // rejected.
        if (R_40_40_indirizzo.Length <= 30)
        {
          indirizzo = R_40_40_indirizzo;
        }
        else
        {
          indirizzo = R_40_40_indirizzo.Substring(0, 30);
        }
        if (indirizzo.Length == 0)
        {
          value = "Error 007: (Record 40 pos 11-40 obbligatorio) Indirizzo del debitore non valido.";
          goto fineAnalisi;
        }

        // City and province share 25 characters as "citta (prov)". Each pass shortens the longer
        // of the two by one character, or the province on ties. A 25-character city with "MI"
        // gives 30 characters and loses five city characters to reach 25.
        testo = R_40_40_citta + " (" + R_40_40_prov + ")";
        while (testo.Length > 25)
        {
          if (R_40_40_citta.Length > R_40_40_prov.Length) R_40_40_citta = R_40_40_citta.Substring(0, R_40_40_citta.Length - 1);
          else R_40_40_prov = R_40_40_prov.Substring(0, R_40_40_prov.Length - 1);
          testo = R_40_40_citta + " (" + R_40_40_prov + ")";
        }
        string altro = testo;
        if (altro.Length == 0)
        {
          value = "Error 008: (Record 40 pos 46-70 obbligatorio) Comune e sigla provincia del debitore non valide.";
          goto fineAnalisi;
        }

        //AGGIORNAMENTO 2.0 del flusso
        if (ControlUtils.validateIBAN(R_40_60_codiceIbanBancaDebitore) == resultIBAN.Corretto)
        {
          // The debtor's bank ABI is taken from the same 5-9 slice used for the school's IBAN. A
          // missing or invalid debtor IBAN aborts the file and names the debtor in the message.
          ABBAN_codiceAbi_clienteSoggetto = int.Parse(R_40_60_codiceIbanBancaDebitore.Substring(5, 5));
          int.Parse(R_40_60_codiceIbanBancaDebitore.Substring(10, 5));
        }
        else
        {
          value = "Error 012: Codice IBAN della banca del debitore (" + R_40_10_ragioneSoc + ") non specificato o non corretto. Inserire o correggere il codice IBAN nelle Anagrafiche.";
          goto fineAnalisi;
        }

        //AGGIORNAMENTO 2.0 del flusso
        //nome dell'asilo
        string nomeAsilo = FlussiUtils.textEncode(PreferenzeUtils.getValoreText("nomeAsilo", database));
        //costruisco la variabile renominata (un record è formato da 3 righe max da 30 char)
        testo = FlussiUtils.printText(nomeAsilo, "\n", "", 30);
        // The school name goes through the same three-line, 30-character fitting as the debtor
        // description and fills record 20.
        while (FlussiUtils.countTextNumRows(testo) > 3)
        {
          nomeAsilo = nomeAsilo.Substring(0, nomeAsilo.Length - 1);
          testo = FlussiUtils.printText(nomeAsilo, "\n", "", 30);
        }
        string[] temp2 = testo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        //estraggo nomeAsilo paddato a 30 char. 
        string R_10_segmento1 = "";
        if (temp2.Length >= 1 && temp2[0].Length > 0)
        {
          R_10_segmento1 = temp2[0];
        }
        else
        {
          //N.B. il caso ( nomeAsilo.Length==0 ) è protetto dal precedente ciclo while
          value = "Error 009: (Record 20 pos 11-34 obbligatorio) Inserire un nome dell'asilo valido nelle preferenze";
          goto fineAnalisi;
        }
        string R_10_segmento2 = "";
        if (temp2.Length >= 2)
        {
          R_10_segmento2 = temp2[1];
        }
        string R_10_segmento3 = "";
        if (temp2.Length >= 3)
        {
          R_10_segmento3 = temp2[2];
        }

        //Generzzione Causale RID 
        string causale2 = "0";
        // The causale is "0", then 1 for Nido or 2 for Materna, then the document ID left-padded
        // to six digits: document 42 at a Nido gives "01000042". causaleFormat lays out this text,
        // the description and the child's name in 40-character segments, and the first two fill
        // record 50.
        if (supporto.CompareTo("Nido") == 0) causale2 += "1";
        else causale2 += "2";
        causale2 += docFiscaliId.ToString().PadLeft(6, '0');
        string[] R_50_RID_crePag_msgComRid = FlussiUtils.causaleFormat(causale2 + " " + descizioneCausale, 40, BambiniUtils.getNomeBimbo(docFiscale["bimboID"].ToString(), database));

        // Each document produces records 10, 16, 20, 30, 40, 50 and 70 in this order, all sharing
        // numeroDisposizioni as progressive number. This is why numeroRecord grows by seven per
        // document.
        RID_R_10 rid_R_10 = new RID_R_10();
        numeroRecord++;
        rid_R_10.numeroProgressivo_o_V = numeroDisposizioni;
        rid_R_10.dataValutaDestinatario_o_F = dataScadenza;
        // Record 10 carries the debit itself: amount in cents with a negative sign, due date as
        // value date, the school's bank coordinates and the debtor's bank ABI.
        rid_R_10.causale_o_V = 50000;
        rid_R_10.importo_o_F = documentoTotale;
        rid_R_10.segno_o_V = "-";
        rid_R_10.abiBancaAssuntrice_o_V = ABBAN_codiceAbi;
        rid_R_10.cabBancaAssuntrice_f_F = ABBAN_codiceCab;
        rid_R_10.contoOrdinante_f_F = ABBAN_numeroConto;
        rid_R_10.abiBancaDomiciliataria_o_F = ABBAN_codiceAbi_clienteSoggetto;
        rid_R_10.codiceAzienda_o_V = Acodice_sia_azienda_crediorice;
        rid_R_10.tipoCodice_o_V = codiceCliente;
        rid_R_10.codiceClienteDebitore_o_F = codiceClienteDebitore;
        rid_R_10.tipoIncassoRID = tipoIncassoRID;
        rid_R_10.codiceDivisa_o_V = "E";

        value += rid_R_10.toStringLine();

        // Record 16 repeats the school's IBAN split into its parts.
        RID_R_16 rid_R_16 = new RID_R_16();
        numeroRecord++;
        rid_R_16.numeroProgressivo_o_V = numeroDisposizioni;
        rid_R_16.codicePaese_o_V = AcodicePaese;
        rid_R_16.checkDigit_o_V = AcheckDigit;

        rid_R_16.bban_cin_o_F = ABBAN_cin;
        rid_R_16.bban_codiceAbi_o_V = ABBAN_codiceAbi;
        rid_R_16.bban_codiceCab_o_F = ABBAN_codiceCab;
        rid_R_16.bban_numeroConto_o_F = ABBAN_numeroConto;

        value += rid_R_16.toStringLine();

        RID_R_20 rid_R_20 = new RID_R_20();
        numeroRecord++;
        rid_R_20.numeroProgressivo_o_V = numeroDisposizioni;
        rid_R_20.segmento1_o_F = R_10_segmento1;
        rid_R_20.segmento2_f_F = R_10_segmento2;
        rid_R_20.segmento3_f_F = R_10_segmento3;

        value += rid_R_20.toStringLine();

        RID_R_30 rid_R_30 = new RID_R_30();
        numeroRecord++;
        rid_R_30.numeroProgressivo_o_V = numeroDisposizioni;
        rid_R_30.segmento1_o_F = R_30_segmento1;
        rid_R_30.segmento2_f_F = R_30_segmento2;
        rid_R_30.segmento3_f_F = R_30_segmento3;

        value += rid_R_30.toStringLine();

        RID_R_40 rid_R_40 = new RID_R_40();
        numeroRecord++;
        rid_R_40.numeroProgressivo_o_V = numeroDisposizioni;
        rid_R_40.indirizzo_o_F = indirizzo;
        rid_R_40.cap_o_F = R_40_40_cap;
        rid_R_40.comuneESiglaProvincia_o_F = altro;

        value += rid_R_40.toStringLine();

        RID_R_50 rid_R_50 = new RID_R_50();
        numeroRecord++;
        rid_R_50.numeroProgressivo_o_V = numeroDisposizioni;
        rid_R_50.segmento1_o_F = R_50_RID_crePag_msgComRid[0];
        rid_R_50.segmento2_f_F = R_50_RID_crePag_msgComRid[1];

        value += rid_R_50.toStringLine();

        RID_R_70 rid_R_70 = new RID_R_70();
        numeroRecord++;
        rid_R_70.numeroProgressivo_o_V = numeroDisposizioni;

        value += rid_R_70.toStringLine();
      }

      // The trailer repeats the header's sender, receiver, date and media name and closes with the
      // totals gathered in the loop; totImportiPositivi is left at zero.
      RID_R_EF r_EF = new RID_R_EF();
      numeroRecord++;
      r_EF.mittente_o_V = Acodice_sia_azienda_crediorice;
      r_EF.ricevente_o_V = ABBAN_codiceAbi;
      r_EF.dataCreazione_o_V = R_IR_dataCreazione;
      r_EF.nomeSupporto_o_V = R_IR_nomeSupporto;
      r_EF.numeroDisposizioni_o_V = numeroDisposizioni;
      r_EF.totImportiNegativi_o_V = totaleImportiNegativi;
      r_EF.numeroRecord_o_V = numeroRecord;
      r_EF.tipoIncassoRID = tipoIncassoRID;
      r_EF.codiceDivisa_o_V = "E";

      value += r_EF.toStringLine();

      return value;

    // Every error path in the loop lands here with value already replaced by its message.
    fineAnalisi: ;
      return value;
    }

    /// <summary>
    /// Converte un flusso Rid di ritorno dal formato stringa al formato di una classe
    /// </summary>
    /// <param name="flussoString">Il file da convertire</param>
    /// <param name="database"></param>
    /// <returns></returns>
    public static FlussoDiRitornoRID parseFlussoDiRitorno(string flussoString, InfoNidoDB database)
    {
      #region return value
      // Errors are reported by setting returnValue.error and returning at once. Records parsed so
      // far stay in the object, so callers must check error before using them.
      FlussoDiRitornoRID returnValue = new FlussoDiRitornoRID();
      #endregion
      #region preconditioning dei dati
      //aggiungo uno spazio all'inizo della stringa e un 'aggiungo uno spazia dopo ogni nuova linea'
      flussoString = " " + flussoString.Replace("\n", "\n ");
      #endregion

      #region variable declaration
      string temp;
      int offset;
      #endregion

      #region parsing di R_IR
      //recupero il record di testa (in base alla posizione in cui inizia la stringa " IR")
      offset = flussoString.IndexOf(" IR");
      // A space is added in front of every line, so each record start can be found as a space
      // followed by its two-letter type, whether or not the bank's lines already begin with a
      // blank. A 120-character window from that match has the type at positions 1-2 either way.
      // The header must lie on the first line, or the file must have no newline.
      int L_2 = flussoString.IndexOf("\n");

      string R_IR_codiceSia_mittente;
      if (offset != -1 && (offset <= L_2 || L_2 == -1))//condizioni non necessarie (sicurezza inutile)
      {
        //Verifica formale il record di testa
        if (FlussiUtils.verifyRecord(flussoString.Substring(offset, 120)))
        {
          // In a return file the bank is the sender, so the school's SIA code must appear as
          // receiver at positions 8-12. Finding it as sender at 3-7 means the school's own
          // outgoing file was loaded.
          R_IR_codiceSia_mittente = PreferenzeUtils.getValoreText("codiceSiaAsilo", database);
          temp = flussoString.Substring(offset, 120);
          if (temp.Substring(3, 5).CompareTo(R_IR_codiceSia_mittente) == 0)
          {
            returnValue.error = "Il file è relativo ad un flusso originario. "
              + "Caricare un file relativo ad un flusso di ritorno fornito dalla propria banca.";
            return returnValue;
          }
          else if (temp.Substring(8, 5).CompareTo(R_IR_codiceSia_mittente) != 0)
          {
            returnValue.error = "Codice SIA non corrispondente. Verificare tale codice nelle Opzioni di sistema. Il flusso potrebbe essere relativo ad un altro ente.";
            return returnValue;
          }
          // With flussoDiRitorno set, parseStringLine swaps the two codes, so r_IR.mittente_o_V
          // still holds the school's code, as in an outgoing header.
          returnValue.r_IR = RID_R_IR.parseStringLine(flussoString.Substring(offset, 120), true);
        }
        else
        {
          returnValue.error = "Struttura del record di testa non valida o file non corrispondente ad un flusso di ritorno.";
          return returnValue;
        }
      }
      else
      {
        returnValue.error = "Il file non è valido.";
        return returnValue;
      }
      #endregion

      #region parsing di R_EF
      //recupero il record di coda
      int offsetEF = flussoString.IndexOf(" EF");
      // Advances to the last " EF" in the file, so the trailer is taken from the end. When there
      // is none, offsetEF stays -1 and the check below rejects the file.
      while (flussoString.IndexOf(" EF", offsetEF + 1) != -1)
      {
        offsetEF = flussoString.IndexOf(" EF", offsetEF + 1);
      }
      if (offsetEF != -1 && FlussiUtils.verifyRecord(flussoString.Substring(offsetEF, 120)))
      {
        returnValue.r_EF = RID_R_EF.parseStringLine(flussoString.Substring(offsetEF, 120), true);
      }
      else
      {
        returnValue.error = "Struttura del record di coda non valida.";
        return returnValue;
      }
      #endregion

      #region inizializzo i record
      //conteggi per verificare i dati in R_EF
      int numeroPromemoriaContabile = ((returnValue.r_EF.numeroDisposizioni_o_V * 7 - (returnValue.r_EF.numeroRecord_o_V - 2)) / 5) * 2;   //numero dei record che contengono i promemoria contabili
      // The number of accounting reminders is derived from the trailer's counts with integer
      // arithmetic. With 4 dispositions and 17 records, (28 - 15) / 5 = 2, doubled to 4, then
      // halved here to 2, leaving 2 ordinary dispositions to read.
      if (numeroPromemoriaContabile != 0) numeroPromemoriaContabile = numeroPromemoriaContabile / 2;
      int numeroDisposizioniRid = returnValue.r_EF.numeroDisposizioni_o_V - numeroPromemoriaContabile;
      returnValue.disposizioni = new DisposizioneRID[numeroDisposizioniRid];
      int i;
      #endregion

      #region parsing di R_10, del promemoria,  R_20, R_30 e R_70
      // Each ordinary disposition is read as records 10, 20, 30, 50 and 70. Every search starts
      // 120 characters past the previous match, so the records must appear in this order; lines of
      // other types between them are passed over.
      for (i = 0; i < numeroDisposizioniRid; i++)
      {
        //recupero il record R_10
        offset = flussoString.IndexOf(" 10", offset + 120);
        if (offset != -1 && FlussiUtils.verifyRecord(flussoString.Substring(offset, 120)))
        {
          // The last flag of parseStringLine is false for ordinary dispositions and true in the
          // reminder loop below.
          returnValue.disposizioni[i].r_10 = RID_R_10.parseStringLine(flussoString.Substring(offset, 120), true, false);
        }
        else
        {
          returnValue.error = "Record 10, disposizione n."
            + (i + 1).ToString() + ", mancante o struttura non valida.";
          return returnValue;
        }

        //recupero il record R_20
        offset = flussoString.IndexOf(" 20", offset + 120);
        if (offset != -1 && FlussiUtils.verifyRecord(flussoString.Substring(offset, 120)))
        {
          returnValue.disposizioni[i].r_20 = RID_R_20.parseStringLine(flussoString.Substring(offset, 120));
        }
        else
        {
          returnValue.error = "Record 20, disposizione n."
            + (i + 1).ToString() + ", mancante o struttura non valida.";
          return returnValue;
        }

        //recupero il record R_30
        offset = flussoString.IndexOf(" 30", offset + 120);
        if (offset != -1 && FlussiUtils.verifyRecord(flussoString.Substring(offset, 120)))
        {
          returnValue.disposizioni[i].r_30 = RID_R_30.parseStringLine(flussoString.Substring(offset, 120));
        }
        else
        {
          returnValue.error = "Record 30, disposizione n."
            + (i + 1).ToString() + ", mancante o struttura non valida.";
          return returnValue;
        }

        //recupero il record R_50
        offset = flussoString.IndexOf(" 50", offset + 120);
        if (offset != -1 && FlussiUtils.verifyRecord(flussoString.Substring(offset, 120)))
        {
          returnValue.disposizioni[i].r_50 = RID_R_50.parseStringLine(flussoString.Substring(offset, 120));
        }
        else
        {
          returnValue.error = "Record 50, disposizione n."
            + (i + 1).ToString() + ", mancante o struttura non valida.";
          return returnValue;
        }

        //recupero il record R_70
        offset = flussoString.IndexOf(" 70", offset + 120);
        if (offset != -1 && FlussiUtils.verifyRecord(flussoString.Substring(offset, 120)))
        {
          returnValue.disposizioni[i].r_70 = RID_R_70.parseStringLine(flussoString.Substring(offset, 120), true, false);
        }
        else
        {
          returnValue.error = "Record 70, disposizione n."
            + (i + 1).ToString() + ", mancante o struttura non valida.";
          return returnValue;
        }
      }
      #endregion

      #region parsing del promemoria
      // Reminders follow all ordinary dispositions, searched from the last offset reached, and
      // each consists of a 10 and a 70 record.
      returnValue.promemoriaContabile = new PromemoriaContabileRID[numeroPromemoriaContabile];
      for (i = 0; i < numeroPromemoriaContabile; i++)
      {
        //recupero il record R_10
        offset = flussoString.IndexOf(" 10", offset + 120);
        if (offset != -1 && FlussiUtils.verifyRecord(flussoString.Substring(offset, 120)))
        {
          returnValue.promemoriaContabile[i].r_10 = RID_R_10.parseStringLine(flussoString.Substring(offset, 120), true, true);
        }
        else
        {
          returnValue.error = "Record 10, promemoria contabile n."
            + (i + 1).ToString() + ", struttura non valida.";
          return returnValue;
        }

        //recupero il record R_70
        offset = flussoString.IndexOf(" 70", offset + 120);
        if (offset != -1 && FlussiUtils.verifyRecord(flussoString.Substring(offset, 120)))
        {
          returnValue.promemoriaContabile[i].r_70 = RID_R_70.parseStringLine(flussoString.Substring(offset, 120), true, true);
        }
        else
        {
          returnValue.error = "Record 70, promemoria contabile n."
            + (i + 1).ToString() + ", struttura non valida.";
          return returnValue;
        }
      }
      #endregion

      return returnValue;
    }

    /// <summary>
    /// Maps the school type to the six-character tag written into the header's campoADisposizione
    /// field; any other value yields null.
    /// </summary>
    private static string flussoRIDVersion(string tipoAsilo)
    {
      if (tipoAsilo.CompareTo("Nido") == 0) return "IN0001";
      else if (tipoAsilo.CompareTo("Materna") == 0) return "IM0001";
      return null;
    }
  }

  //  Sotto classi di flussoRID
  #region RID_R_IR
  public class RID_R_IR
  {
    /// <summary>
    /// One header record. richiestaPagamenti sets its public fields directly before calling
    /// toStringLine; parseStringLine builds one from a file line.
    /// </summary>
    public const string tipoRecord_o_V = "IR";
    public string mittente_o_V;
    public int ricevente_o_V;
    public DateTime dataCreazione_o_F;
    public string nomeSupporto_o_V;

    /// <summary>
    /// These defaults keep optional fields blank when unset; QF_soggettoVeicolatore at 0 is written
    /// as five spaces.
    /// </summary>
    public string campoADisposizione_f_N = "";

    public int QF_soggettoVeicolatore_f_V = 0;
    public string QF_tipoFlusso_f_V = "";
    public string QF_qualificatoreFlusso_f_V = "";

    //2.1
    public tipoIncassoRID tipoIncassoRID;

    public string codiceDivisa_o_V = "E"; //sempre\'euro\'

    /// <summary>
    /// Converte un oggetto in formato stringa in un record di tipo "R_IR". Consente di trattare le informazioni in modo logico in luogo del singolo carattere.
    /// </summary>
    /// <returns></returns>
    public string toStringLine()
    {
      // 1 a 120

      string value = "".PadRight(120, ' ');

      // Starting from 120 spaces, each Insert at an increasing offset lands exactly there,
      // provided every earlier insert had its full field width, since only filler spaces are
      // pushed right. The final Substring cuts the line back to 120 characters, and position 0
      // stays blank.
      value = value.Insert(1, tipoRecord_o_V);
      // mittente is padded but not cut, so it must be at most five characters for the later
      // offsets to hold.
      value = value.Insert(3, mittente_o_V.PadRight(5, ' '));
      value = value.Insert(8, ricevente_o_V.ToString("00000").Substring(0, 5));
      value = value.Insert(13, dataCreazione_o_F.ToString("ddMMyy"));
      value = value.Insert(19, nomeSupporto_o_V.PadRight(20, ' ').Substring(0, 20));
      value = value.Insert(39, campoADisposizione_f_N.PadRight(6, ' ').Substring(0, 6));
      value = value.Insert(104, QF_tipoFlusso_f_V.PadRight(1, ' '));
      value = value.Insert(105, QF_qualificatoreFlusso_f_V.PadRight(1, ' '));
      if (QF_soggettoVeicolatore_f_V == 0) value = value.Insert(106, "     ");
      else value = value.Insert(106, QF_soggettoVeicolatore_f_V.ToString("00000").Substring(0, 5));

      // Utenze is written as U, Veloce as V and any other type as a space; parseStringLine maps
      // anything but U or V back to Commerciale.
      if (tipoIncassoRID == InfoNido.tipoIncassoRID.Utenze) value = value.Insert(112, "U");
      else if (tipoIncassoRID == InfoNido.tipoIncassoRID.Veloce) value = value.Insert(112, "V");
      else value = value.Insert(112, " ");

      value = value.Insert(113, codiceDivisa_o_V.PadRight(1, ' ').Substring(0, 1));

      return value.Substring(0, 120);
    }

    /// <summary>
    /// Returns null when the line is not exactly 120 characters or lacks IR at positions 1-2;
    /// malformed numbers or dates throw instead.
    /// </summary>
    public static RID_R_IR parseStringLine(string line, bool flussoDiRitorno)
    {
      #region controllo che il tipo del record sia corretto
      if (line.Length != 120) return null;
      if (line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
      #endregion

      RID_R_IR returnValue = new RID_R_IR();
      // The flag swaps positions 3-7 and 8-12, since in a return file the bank sends and the
      // school receives.
      if (!flussoDiRitorno)
      {
        returnValue.mittente_o_V = line.Substring(3, 5).TrimEnd();
        returnValue.ricevente_o_V = int.Parse(line.Substring(8, 5));
      }
      else
      {
        returnValue.ricevente_o_V = int.Parse(line.Substring(3, 5));
        returnValue.mittente_o_V = line.Substring(8, 5).TrimEnd();
      }
      // The six digits are day, month and two-digit year; the century comes from the current
      // culture's calendar.
      returnValue.dataCreazione_o_F = DateTime.ParseExact(line.Substring(13, 6), "ddMMyy", System.Threading.Thread.CurrentThread.CurrentCulture);
      returnValue.nomeSupporto_o_V = line.Substring(19, 20).TrimEnd();
      returnValue.campoADisposizione_f_N = line.Substring(39, 6).TrimEnd();
      returnValue.QF_tipoFlusso_f_V = line.Substring(104, 1).TrimEnd();
      returnValue.QF_qualificatoreFlusso_f_V = line.Substring(105, 1).TrimEnd();
      // A blank field becomes 0, mirroring how toStringLine writes 0 as five spaces.
      if (line.Substring(106, 5).TrimEnd().Length == 0) returnValue.QF_soggettoVeicolatore_f_V = 0;
      else returnValue.QF_soggettoVeicolatore_f_V = int.Parse(line.Substring(106, 5));

      if (line.Substring(112, 1).CompareTo("U") == 0) returnValue.tipoIncassoRID = InfoNido.tipoIncassoRID.Utenze;
      else if (line.Substring(112, 1).CompareTo("V") == 0) returnValue.tipoIncassoRID = InfoNido.tipoIncassoRID.Veloce;
      else returnValue.tipoIncassoRID = InfoNido.tipoIncassoRID.Commerciale;

      returnValue.codiceDivisa_o_V = line.Substring(113, 1).TrimEnd();

      return returnValue;
    }
  }
  #endregion

  #region RID_R_EF
  /// <summary>
  /// Trailer record: it shares the header's first 45 characters and adds the disposition count, the
  /// totals in cents and the record count.
  /// </summary>
  public class RID_R_EF
  {
    public const string tipoRecord_o_V = "EF";

    public string mittente_o_V;
    public int ricevente_o_V;
    public DateTime dataCreazione_o_V;
    public string nomeSupporto_o_V;
    public string campoADisposizione_f_N = "";

    public int numeroDisposizioni_o_V;
    public int totImportiNegativi_o_V;
    public int totImportiPositivi_o_V;
    public int numeroRecord_o_V;

    //2.1
    public tipoIncassoRID tipoIncassoRID;

    public string codiceDivisa_o_V = "E"; //sempre\'euro\'

    /// <summary>
    /// Converte un oggetto in formato stringa in un record di tipo "R_EF". Consente di trattare le informazioni in modo logico in luogo del singolo carattere.
    /// </summary>
    /// <returns></returns>
    public string toStringLine()
    {
      // 1 a 120

      string value = "".PadRight(120, ' ');
      #region total 120 char
      value = value.Insert(1, tipoRecord_o_V);
      value = value.Insert(3, mittente_o_V.PadRight(5, ' '));
      value = value.Insert(8, ricevente_o_V.ToString("00000").Substring(0, 5));
      value = value.Insert(13, dataCreazione_o_V.ToString("ddMMyy"));
      value = value.Insert(19, nomeSupporto_o_V.PadRight(20, ' ').Substring(0, 20));
      value = value.Insert(39, campoADisposizione_f_N.PadRight(6, ' ').Substring(0, 6));

      // Counts are zero-padded to 7 digits and amounts to 15: 16 records become "0000016" and
      // 17250 cents become "000000000017250".
      value = value.Insert(45, numeroDisposizioni_o_V.ToString("0000000").Substring(0, 7));
      value = value.Insert(52, totImportiNegativi_o_V.ToString("000000000000000").Substring(0, 15));
      value = value.Insert(67, totImportiPositivi_o_V.ToString("000000000000000").Substring(0, 15));
      value = value.Insert(82, numeroRecord_o_V.ToString("0000000").Substring(0, 7));

      if (this.tipoIncassoRID == InfoNido.tipoIncassoRID.Utenze) value = value.Insert(112, "U");
      else if (this.tipoIncassoRID == InfoNido.tipoIncassoRID.Veloce) value = value.Insert(112, "V");
      else value = value.Insert(112, " ");

      value = value.Insert(113, codiceDivisa_o_V.PadRight(1, ' ').Substring(0, 1));
      #endregion
      // Unlike the header, the trailer is prefixed with CRLF so it starts its own line after the
      // preceding record.
      return "\r\n" + value.Substring(0, 120);
    }

    /// <summary>
    /// Applies the same null rules and sender/receiver swap as the header parser. The counters read
    /// here decide how parseFlussoDiRitorno sizes its disposition and reminder arrays.
    /// </summary>
    public static RID_R_EF parseStringLine(string line, bool flussoDiRitorno)
    {
      #region controllo che il tipo del record sia corretto
      if (line.Length != 120) return null;
      if (line.Substring(1, 2).CompareTo(tipoRecord_o_V) != 0) return null;
      #endregion

      RID_R_EF returnValue = new RID_R_EF();

      if (!flussoDiRitorno)
      {
        returnValue.mittente_o_V = line.Substring(3, 5).TrimEnd();
        returnValue.ricevente_o_V = int.Parse(line.Substring(8, 5));
      }
      else
      {
        returnValue.ricevente_o_V = int.Parse(line.Substring(3, 5));
        returnValue.mittente_o_V = line.Substring(8, 5).TrimEnd();
      }
      returnValue.dataCreazione_o_V = DateTime.ParseExact(line.Substring(13, 6), "ddMMyy", System.Threading.Thread.CurrentThread.CurrentCulture);
      returnValue.nomeSupporto_o_V = line.Substring(19, 20).TrimEnd();
      returnValue.campoADisposizione_f_N = line.Substring(39, 6).TrimEnd();
      returnValue.numeroDisposizioni_o_V = int.Parse(line.Substring(45, 7));
      returnValue.totImportiNegativi_o_V = int.Parse(line.Substring(52, 15));
      returnValue.totImportiPositivi_o_V = int.Parse(line.Substring(67, 15));
      returnValue.numeroRecord_o_V = int.Parse(line.Substring(82, 7));

      //2.1
      if (line.Substring(112, 1).CompareTo("U") == 0) returnValue.tipoIncassoRID = InfoNido.tipoIncassoRID.Utenze;
      else if (line.Substring(112, 1).CompareTo("V") == 0) returnValue.tipoIncassoRID = InfoNido.tipoIncassoRID.Veloce;
      else returnValue.tipoIncassoRID = InfoNido.tipoIncassoRID.Commerciale;

      returnValue.codiceDivisa_o_V = line.Substring(113, 1).TrimEnd();

      return returnValue;
    }

  }
  #endregion
}
