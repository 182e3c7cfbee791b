using System;
using System.Data;
using System.Reflection;
using InfoAsiloComponents;
using InfoNido;
using MySql.Data.MySqlClient;

[assembly: AssemblyTitle("InfoNido Admin")]
[assembly: AssemblyProduct("NA")]
[assembly: AssemblyVersion("2.0.0.0")]

// set TABLE KEY VALUE: OpzioniUtils.setValue, exit 0 when saved.
// get TABLE KEY: prints OpzioniUtils.getValue.
// connect HOST USER PASS SCHEMA: InfoNidoDB.Connect, prints and exits with LastConnectResultStatus.
// sedi HOST USER PASS SCHEMA SEDEID: with site SEDEID selected ("-": none), prints the IDs the children search
// finds (its query shape: site join, then the site filter before the search's own condition).
static class Program
{
    static int Main(string[] a)
    {
        switch (a[0])
        {
            case "set":
                return OpzioniUtils.setValue(a[1], a[2], a[3]) ? 0 : 1;
            case "get":
                Console.Write(OpzioniUtils.getValue(a[1], a[2]));
                return 0;
            case "connect":
                InfoNidoDB db = new InfoNidoDB();
                db.Connect(a[1], a[2], a[3], a[4]);
                Console.Write(db.LastConnectResultStatus);
                db.Disconnect();
                return (int)db.LastConnectResultStatus;
            case "sedi":
                InfoNidoDB database = new InfoNidoDB();
                if (!database.ConnectIgnoreCloseVersion(a[1], a[2], a[3], a[4]))
                    return 1;
                SediSelectionBox.itemAttuale = a[5] == "-" ? null : new objSedeItem(a[5], "Sede " + a[5], a[5]);
                MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT ID FROM bimbi "
                    + SediUtils.queryJoin(SediBoxUtils.TipoTabella.Bimbi, "ID")
                    + "WHERE " + SediUtils.queryCondition(false, true) + " nome LIKE ?nome ORDER BY ID");
                cmd.Parameters.AddWithValue("?nome", "%");
                foreach (DataRow row in database.getResult(cmd).dataTable.Rows)
                    Console.Write(row["ID"] + " ");
                database.Disconnect();
                return 0;
        }
        return 99;
    }
}
