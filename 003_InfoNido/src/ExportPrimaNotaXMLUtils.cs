/*
 * Converts the first PrimaNotaParam into a prima nota export table, wraps it in a DataSet named
 * "primaNota" and returns it serialized as XML text.
 */
using System;
using System.Data;
using System.IO;
using InfoAsiloStamp;

namespace InfoNido
{
  public static class ExportPrimaNotaXMLUtils
  {
    public static String export( InfoNidoDB database, Object[] param )
    {
      // A null array returns an empty string. Any later element is ignored.
      if( param == null )
        return "";

      DataTable table = PrimaNotaUtils.export_Print_ConCC( database, (PrimaNotaParam)param[ 0 ],
                                        PrimaNotaUtils.export_Print_CC.tab_esportazione );

      DataSet tabloneXML = new DataSet( "primaNota" );
      tabloneXML.Tables.Add( table );

      StringWriter sw = new StringWriter();
      tabloneXML.WriteXml( sw );

      return sw.ToString();
    }
  }
}
