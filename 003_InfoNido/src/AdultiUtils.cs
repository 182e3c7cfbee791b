using System;
using System.Data;
using System.IO;
using InfoAsiloComponents;
using MySql.Data.MySqlClient;

namespace InfoNido
{
  /// <summary>
  /// Converts between the weekly hours XML and DataSets, and reads or writes an adult's record and
  /// staff attendance.
  /// </summary>
  public static class AdultiUtils
  {
    /// <summary>
    ///  Converte una stringa in formato XML in un DataSet contenete una tabella chiamata elenco
    ///  con le colonne Giorno, Entrata, Uscita. Se la stringa in input è vuota restituisce un
    ///  DataSet con una tabella chiamata elenco con le colonne Giorno, Entrata, Uscita.
    /// </summary>
    /// <param name="orari"></param>
    /// <returns></returns>
    public static DataSet orariToDataSet(String orari)
    {
      DataSet orariDS = new DataSet();
      // Comparing a string with DBNull.Value is always false, so only an empty string skips the
      // XML parsing; a null string throws here.
      if (!orari.Equals(DBNull.Value) && orari.Length > 0)
      {
        StringReader anrOdsSr = new StringReader(orari);
        // InferSchema builds tables and columns from whatever elements are present, so the checks
        // below add "elenco" and its three columns when the XML lacks them.
        orariDS.ReadXml(anrOdsSr, XmlReadMode.InferSchema);
        anrOdsSr.Close();
      }

      // The root name must match the one moduleToOrari writes, so a saved string reads back into
      // the same shape.
      orariDS.DataSetName = "orari";

      if (!orariDS.Tables.Contains("elenco"))
      {
        orariDS.Tables.Add("elenco");
      }

      if (!orariDS.Tables["elenco"].Columns.Contains("Giorno"))
      {
        orariDS.Tables["elenco"].Columns.Add("Giorno");
      }

      if (!orariDS.Tables["elenco"].Columns.Contains("Entrata"))
      {
        orariDS.Tables["elenco"].Columns.Add("Entrata");
      }

      if (!orariDS.Tables["elenco"].Columns.Contains("Uscita"))
      {
        orariDS.Tables["elenco"].Columns.Add("Uscita");
      }

      return orariDS;
    }

    /// <summary>
    ///  Crea un DataSet con la tabella contenuta nell'oggetto che riceve come parametro e genera una stringa in formato XML.
    /// </summary>
    /// <param name="elenco"></param>
    /// <returns></returns>
    public static String moduleToOrari(DataTable elenco)
    {
      //Rinominare l'elenco per l'XML
      DataTable newTable = elenco.Copy();

      //Creare un nuovo dataset
      DataSet orariDS = new DataSet();
      orariDS.DataSetName = "orari";

      //Nome tabella di riferimento
      newTable.TableName = "elenco";
      orariDS.Tables.Add(newTable);

      StringWriter orariStatoXmlSw = new StringWriter();
      orariDS.WriteXml(orariStatoXmlSw);

      String orariStatoText = orariStatoXmlSw.ToString();
      orariStatoXmlSw.Close();

      return orariStatoText;
    }

    public static String getNomeAdulto(String adultoID, InfoNidoDB database)
    {
      if (adultoID == null)
        return "";
      MySqlCommand mySqlCmd = new MySqlCommand("SELECT cognome, nome FROM adulti WHERE ID=?adultoID");
      mySqlCmd.Parameters.AddWithValue("?adultoID", adultoID);
      InfoNidoResult rs = database.getResult(mySqlCmd);
      
      // Zero or several matching rows both give an empty name, the same as a null ID.
      if (rs.dataTable.Rows.Count != 1)
      {
        return "";
      }
      return rs.dataTable.Rows[0]["cognome"].ToString() + " " + rs.dataTable.Rows[0]["nome"].ToString();
    }

    /// <summary>
    /// Restituisce il tipo dell'adulto con l'ID indicato.
    ///  Se l'adulto non viene trovato restituisce "sconosciuto" come tipo di adulto.
    ///  Se l'adulto è bannato restituisce "bannato" come tipo di adulto.
    ///  Se l'adulto è un accompagnatore restituisce "accompagnatore".
    ///  Se l'adulto ha bimbi associati allora è un "accoPersonale";
    ///  Altrimenti è un "personale".
    /// </summary>
    /// <param name="adultoID"></param>
    /// <param name="database"></param>
    /// <returns></returns>
    public static String getTipoAdulto(String adultoID, InfoNidoDB database)
    {
      MySqlCommand mySqlCmd;
      mySqlCmd = new MySqlCommand("SELECT bannato, tipo, dipAsilo FROM adulti WHERE ID=?adultoID");
      mySqlCmd.Parameters.AddWithValue("?adultoID", adultoID);
      InfoNidoResult rs = database.getResult(mySqlCmd);
      String adultoTipo = "sconosciuto";

      // The first row found decides the type; the checks run in order, so a banned adult is
      // reported as "bannato" whatever the tipo column holds.
      if (rs.dataTable.Rows.Count == 0)
      {
        adultoTipo = "sconosciuto";
      }
      else
      {
        DataRow row = rs.dataTable.Rows[0];
        if (row["bannato"].ToString().CompareTo("1") == 0)
        {
          adultoTipo = "bannato";
        }
        else if (row["tipo"].ToString().CompareTo("Accompagnatore") == 0)
        {
          adultoTipo = "accompagnatore";
        }
        else if (DBUtils.HasAdultoBimbi(adultoID, database))
        {
          // E' un accompagnatore-personale
          adultoTipo = "accoPersonale";
        }
        else
        {
          adultoTipo = "personale";
        }
      }

      return adultoTipo;
    }

    /// <summary>
    /// Returns the recorded time as "HH:mm", or null when no time could be read, no open entry
    /// exists, or the write fails. "1" means arrival; any other value is treated as departure.
    /// </summary>
    public static String registrazionePersonale(String adultoID, String ingressoUscita, InfoNidoDB database)
    {
      MySqlCommand mySqlCmd = null;
      bool returnVal = false;
      DateTime nowTime;

      // controllo se ingresso o uscita.
      if (ingressoUscita.CompareTo("1") == 0)
      { // ingresso
        Object currentTime = database.getCurrentTime();
        if (currentTime == null)
        {
          return null;
        }
        else
        {
          nowTime = (DateTime) currentTime;
        }

        mySqlCmd = new MySqlCommand("INSERT INTO presenzeDipendenti(adultoID, inData, inManuale) VALUES " +
                                    "(?adultoID, ?inData, ?inManuale)");
        mySqlCmd.Parameters.AddWithValue("?adultoID", adultoID);
        mySqlCmd.Parameters.AddWithValue("?inData", nowTime);
        // "0" marks the time as taken automatically rather than typed in by hand.
        mySqlCmd.Parameters.AddWithValue("?inManuale", "0");
        returnVal = database.insert(mySqlCmd);
      } // ingresso
      else
      {
        // cerco la data di ingresso del dipendente
        Object inData = DBUtils.GetAdultoInDataPres(adultoID, database);
        if (inData == null)
        {
          return null;
        }

        DateTime inTime = (DateTime) inData;

        // cerco l'ora corrente
        Object currentTime = database.getCurrentTime();
        if (currentTime == null)
        {
          return null;
        }
        else
        {
          nowTime = (DateTime) currentTime;
        }

        // controllo che non ci siano uscite nella stessa secondo
        bool bOutOkay = false;
        InfoNidoResult rs;
        // Moves the exit time forward one second at a time until no row shares it and it differs
        // from the entry time, so outData stays unique across all staff. Example: if 09:00:00 and
        // 09:00:01 are taken, the exit becomes 09:00:02.
        while (!bOutOkay)
        {
          bOutOkay = true;
          mySqlCmd = new MySqlCommand("SELECT * FROM presenzeDipendenti WHERE outData=?outData");
          mySqlCmd.Parameters.AddWithValue("?outData", nowTime);
          rs = database.getResult(mySqlCmd);
          //Se trovo un'uscita aggiungo un secondo all'ora di uscita
          if (rs.dataTable.Rows.Count > 0)
          {
            nowTime = nowTime.AddSeconds(1);
            bOutOkay = false;
          }
          // Se l'ora di entrata == nowTime aggiungo un secondo all'ora di uscita
          if (inTime.CompareTo(nowTime) == 0)
          {
            nowTime = nowTime.AddSeconds(1);
            bOutOkay = false;
          }
        }

        // cerco se l'adulto è registrato
        mySqlCmd = new MySqlCommand("SELECT * FROM presenzeDipendenti WHERE adultoID=?adultoID AND ");
        mySqlCmd.CommandText += "inData=?inData";
        mySqlCmd.Parameters.AddWithValue("?adultoID", adultoID);
        mySqlCmd.Parameters.AddWithValue("?inData", inTime);

        rs = database.getResult(mySqlCmd);
        // The entry row is found by adult and entry time; if no single row matches, nothing is
        // updated and null is returned.
        if (rs.dataTable.Rows.Count == 1)
        {
          rs.dataTable.Rows[0]["outData"] = nowTime;
          rs.dataTable.Rows[0]["outManuale"] = "0";
          // Only a zero result from saveResult counts as success here.
          if (database.saveResult(rs) == InfoNidoDB.SaveResultStatus.OK)
          {
            returnVal = true;
          }
        }
      }

      if (returnVal == true)
      {
        // Seconds are dropped, so a departure pushed forward by a few seconds shows the same
        // minute.
        return nowTime.Hour.ToString("00") + ":" + nowTime.Minute.ToString("00");
      }
      else
      {
        return null;
      }// se returnVal = true
    }
  }
}
