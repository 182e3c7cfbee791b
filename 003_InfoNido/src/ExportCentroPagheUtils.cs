/*
 * Builds a fixed-width text export of daily attendance for one or more employees, returned as a
 * string. Company code, justification descriptions and the period come first; then each
 * FoglioPresDipParam adds one type-1 record per day, from planned weekly hours in the adult's XML
 * schedule and worked and justified hours from that day's attendance sheet. Each employee's
 * justification totals then become numbered type-2 records. Records end with CRLF and, while hour
 * counts stay under 1000, both types are 200 characters long. Setup problems come back as an
 * Italian message string instead of file content.
 */
using System;
using System.Collections.Generic;
using System.Data;
using InfoAsiloStamp;
using MySql.Data.MySqlClient;

namespace InfoNido
{
  public static class ExportCentroPagheUtils
  {
    public static String export( InfoNidoDB database, Object[] param )
    {
      String fileContent = "";

      if( param == null || param.Length <= 0 )
        return "Parametri di esportazione non validi";

      // The company code comes from preferences. Empty or missing stops the export before any
      // query on the adults.
      String codDitta = PreferenzeUtils.getValoreText("CentroPagheCodDitta", database);
      if (codDitta == null || codDitta.Length <= 0 )
        return "Codice Ditta non trovato";

      // Forced to exactly 7 characters, for example "123" becomes "123" plus four spaces and
      // "ABCDEFGHI" becomes "ABCDEFG".
      codDitta = codDitta.PadRight( 7, ' ' ).Substring( 0, 7 );

      Dictionary<String, String> giustificazioni = new Dictionary<String, String>();

      MySqlCommand cmd = new MySqlCommand( "SELECT ID, nome FROM tipi WHERE tipo='Giustificazione'" );
      InfoNidoResult result = database.getResult( cmd );

      foreach( DataRow row in result.dataTable.Rows )
      {
        String[] gTemp = TipiUtils.giustificazioniToStringArray( row[ "nome" ].ToString() );
        // Keyed by element 1 so that later lookups by the justification code from a sheet return
        // element 0 as the description. Two types yielding the same key make Add throw.
        giustificazioni.Add( gTemp[ 1 ], gTemp[ 0 ] );
      }

      // The period comes only from the first parameter's start date, for example 2024-03-05 gives
      // "202403", and is written on every record of every employee.
      String periodo = ( (FoglioPresDipParam)param[ 0 ] ).dataInizio.ToString( "yyyyMM" );

      // Each element is cast to FoglioPresDipParam, so any other type throws InvalidCastException.
      foreach( Object cparam in param )
      {
        String matricola = "";
        String cfisc = "";
        DataSet orariDS = null;

        cmd = new MySqlCommand( "SELECT nome, cognome, matricola, codFiscale, professioneOrariXMLF " +
                                "FROM adulti a WHERE a.ID = ?aid" );
        cmd.Parameters.AddWithValue( "?aid", ( (FoglioPresDipParam)cparam ).adultoID );
        result = database.getResult( cmd );

        // If the adult is not found, matricola and fiscal code stay empty and orariDS stays null,
        // so planned hours are zero for every day.
        if( result.dataTable.Rows.Count > 0 )
        {
          matricola = result.dataTable.Rows[ 0 ].IsNull( "matricola" ) ? "" :
                      result.dataTable.Rows[ 0 ][ "matricola" ].ToString();

          cfisc = result.dataTable.Rows[ 0 ].IsNull( "codFiscale" ) ? "" :
                                                         result.dataTable.Rows[ 0 ][ "codFiscale" ].ToString();

          orariDS =
            AdultiUtils.orariToDataSet( result.dataTable.Rows[ 0 ][ "professioneOrariXMLF" ].ToString() );
        }

        // Zero-padded on the left and cut to its first 4 characters: "12" becomes "0012" and
        // "12345" becomes "1234".
        matricola = matricola.PadLeft( 4, '0' ).Substring( 0, 4 );
        cfisc = cfisc.PadRight( 16, ' ' ).Substring( 0, 16 );

        //Presenze
        cmd = new MySqlCommand(
          "SELECT * FROM fogliPresenzeDipendenti WHERE adultoID = ?aid AND ((data >= ?dStart) AND (data <= ?dStop)) ORDER BY data ASC" );
        cmd.Parameters.AddWithValue( "?aid", ( (FoglioPresDipParam)cparam ).adultoID );
        cmd.Parameters.AddWithValue( "?dStart", ( (FoglioPresDipParam)cparam ).dataInizio );
        cmd.Parameters.AddWithValue( "?dStop", ( (FoglioPresDipParam)cparam ).dataFine );
        InfoNidoResult presResult = database.getResult( cmd );

        // Fresh for each employee, so type-2 totals never mix employees.
        Dictionary<String, TimeSpan> totaleGiustificazioni = new Dictionary<String, TimeSpan>();
        totaleGiustificazioni.Clear();

        // Both range ends are included, giving one type-1 record per calendar day.
        for( DateTime check = ( (FoglioPresDipParam)cparam ).dataInizio; check <= ( (FoglioPresDipParam)cparam ).dataFine; check = check.AddDays( 1 ) )
        {
          String dateCode = check.ToString( "yyyyMMdd" );
          String ore = "";
          TimeSpan oreSpan = new TimeSpan( 0, 0, 0 );

          if( orariDS != null )
          foreach( DataRow row in orariDS.Tables[ "elenco" ].Rows )
          {
            String checkGiorno = row[ "Giorno" ].ToString();
            // Inside the switch, continue moves on to the next schedule row, skipping rows for
            // another weekday. A Giorno value matching no case falls through, and its hours count
            // on every day.
            switch( checkGiorno )
            {
              case "Lunedì":
                if( check.DayOfWeek != DayOfWeek.Monday )
                  continue;
                break;

              case "Martedì":
                if( check.DayOfWeek != DayOfWeek.Tuesday )
                  continue;
                break;

              case "Mercoledì":
                if( check.DayOfWeek != DayOfWeek.Wednesday )
                  continue;
                break;

              case "Giovedì":
                if( check.DayOfWeek != DayOfWeek.Thursday )
                  continue;
                break;

              case "Venerdì":
                if( check.DayOfWeek != DayOfWeek.Friday )
                  continue;
                break;

              case "Sabato":
                if( check.DayOfWeek != DayOfWeek.Saturday )
                  continue;
                break;

              case "Domenica":
                if( check.DayOfWeek != DayOfWeek.Sunday )
                  continue;
                break;
            }

            TimeSpan oreSpanD = DBUtils.toTimeSpan( row[ "Uscita" ].ToString() );
            // Each matching row adds Uscita minus Entrata, so 08:00-12:00 plus 13:00-17:00 on one
            // weekday gives 8 hours.
            oreSpan = oreSpan.Add( oreSpanD.Subtract( DBUtils.toTimeSpan( row[ "Entrata" ].ToString() ) ) );
          }

          // Hours are floored to 3 digits and minutes follow as 2 digits: 7h30m gives "00730".
          ore = Math.Floor( oreSpan.TotalHours ).ToString( "000" ) + oreSpan.Minutes.ToString( "00" );

          //Presenze
          String hOre = "00000";
          String cGiu = "";

          //Giust
          String[] cGius = new String[]
        {
        "    ",
        "    ",
        "    ",
        "    ",
        "    ",
        "    "
        };

          String[] tGius = new String[]
        {
        "00000",
        "00000",
        "00000",
        "00000",
        "00000",
        "00000"
        };

          // Filters by a #MM/dd/yyyy# date literal, and only the first matching sheet row is used.
          DataRow[] validDay = presResult.dataTable.Select( "data = #" + check.Month.ToString( "00" ) + "/" +
                                                       check.Day.ToString( "00" ) + "/" +
                                                       check.Year.ToString( "00" ) +
                                                       "#" );

          if( validDay.Length > 0 )
          {
            DataRow acultRow = validDay[ 0 ];

            DataSet accultDS;

            // A null sheet XML is converted from an empty string. The code after it still reads
            // the totOrdinarie and giustificazioni tables.
            if( !( acultRow[ "contenutoXML" ] is DBNull ) )
              accultDS = FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet( acultRow[ "contenutoXML" ].ToString() );
            else
              accultDS =
                FogliPresenzeDipendentiUtils.fogliPresenzeToDataSet( "" );

            TimeSpan oresSpan = new TimeSpan( 0, 0, 0 );
            if( accultDS.Tables[ "totOrdinarie" ].Rows.Count > 0 &&
                accultDS.Tables[ "totOrdinarie" ].Rows[ 0 ][ "tot" ].ToString().Length > 0 )
            {
              oresSpan = TimeSpan.Parse( accultDS.Tables[ "totOrdinarie" ].Rows[ 0 ][ "tot" ].ToString() );
            }

            hOre = Math.Floor( oresSpan.TotalHours ).ToString( "000" ) + oresSpan.Minutes.ToString( "00" );

            // Justification rows fill the six code/time slots in row order. Unused slots keep four
            // spaces and "00000".
            for( int giuC = 0; giuC < accultDS.Tables[ "giustificazioni" ].Rows.Count; giuC++ )
            {
              DataRow giuRow = accultDS.Tables[ "giustificazioni" ].Rows[ giuC ];

              cGiu = giuRow[ "cod" ].ToString();
              cGius[ giuC ] = cGiu.PadRight( 4, ' ' ).Substring( 0, 4 );

              TimeSpan cGiuT = DBUtils.toTimeSpan( giuRow[ "tot" ].ToString() );
              tGius[ giuC ] = Math.Floor( cGiuT.TotalHours ).ToString( "000" ) + cGiuT.Minutes.ToString( "00" );

              // Each justification's time is also summed per code for the employee's type-2
              // records.
              if( !totaleGiustificazioni.ContainsKey( cGiu ) )
              {
                totaleGiustificazioni.Add( cGiu, cGiuT );
              }
              else
              {
                totaleGiustificazioni[ cGiu ] = totaleGiustificazioni[ cGiu ].Add( cGiuT );
              }
            }
          }

          // Type-1 layout: company code, 3 spaces, matricola, fiscal code, "1", period, day, 32
          // zeros, planned hours, worked hours, then six code/time pairs.
          fileContent += codDitta + "   " + matricola + cfisc + "1" + periodo + dateCode + "00000000000000000000000000000000" + ore + hOre + cGius[ 0 ] +
                         tGius[ 0 ] + cGius[ 1 ] + tGius[ 1 ] + cGius[ 2 ] + tGius[ 2 ] + cGius[ 3 ] + tGius[ 3 ] + cGius[ 4 ] + tGius[ 4 ] +
                         cGius[ 5 ] + tGius[ 5 ];

          // 59 spaces pad the type-1 record before CRLF.
          fileContent += "".PadRight( 59, ' ' ) + "\r\n";
        }

        // Numbers this employee's type-2 records from 1, written as 8 digits such as "00000001".
        int iPro = 1; //Progressivo giustificazioni

        foreach( String gius in totaleGiustificazioni.Keys )
        {
          TimeSpan cGiuT = totaleGiustificazioni[ gius ];

          String codice = gius.PadRight( 4, ' ' ).Substring( 0, 4 );
          String ore = Math.Floor( cGiuT.TotalHours ).ToString( "000" ) + cGiuT.Minutes.ToString( "00" );
          String des = "";

          // A code with no matching justification type gets a blank 30-character description.
          if( giustificazioni.ContainsKey( gius ) )
            des = giustificazioni[ gius ];

          fileContent += codDitta + "   " + matricola + cfisc + "2" + periodo + ( iPro++ ).ToString( "00000000" ) + codice +
                         ore + des.PadRight( 30, ' ' ).Substring( 0, 30 );
          // 116 spaces pad the type-2 record before CRLF.
          fileContent += "".PadRight( 116, ' ' ) + "\r\n";
        }
      }

      return fileContent;
    }
  }
}
