/*
 * Command-line harness that finds a public CodLicenzeUtils method by name and argument count,
 * turns each string argument into the parameter's type, calls it statically and prints the result,
 * so the licence code runs with this executable as its entry assembly.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using InfoNido;

[assembly: AssemblyTitle("LicenceChild")]
[assembly: AssemblyProduct("NA")]

// LicenceChild METHOD [ARG...]: calls CodLicenzeUtils.METHOD with the arguments ("@db" is a
// connection to the schema in INFOASILO_SCHEMA on 127.0.0.1) and prints the result, a table as
// one "col=value;..." line per row.
static class Program
{
    static InfoNidoDB db;

    static int Main(string[] args)
    {
        // First throws when no method has that name with exactly args.Length - 1 parameters.
        MethodInfo m = typeof(CodLicenzeUtils).GetMethods().First(x => x.Name == args[0] && x.GetParameters().Length == args.Length - 1);
        ParameterInfo[] p = m.GetParameters();
        object[] values = new object[p.Length];
        for (int i = 0; i < p.Length; i++)
        {
            string a = args[i + 1];
            Type t = p[i].ParameterType;
            // Enums parse by member name and bools by "True"/"False"; every other parameter
            // receives the raw string.
            values[i] = a == "@db" ? Connect() : t.IsEnum ? Enum.Parse(t, a) : t == typeof(bool) ? (object)bool.Parse(a) : a;
        }
        object result = m.Invoke(null, values);
        if (db != null)
            db.Disconnect();
        if (result is DataTable)
            foreach (DataRow r in ((DataTable)result).Rows)
                Console.WriteLine(string.Join(";", r.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + r[c])));
        else
            Console.WriteLine(result == null ? "null" : result.ToString());
        return 0;
    }

    static InfoNidoDB Connect()
    {
        db = new InfoNidoDB();
        if (!db.Connect("127.0.0.1", "infoasilo", "infoasilo", Environment.GetEnvironmentVariable("INFOASILO_SCHEMA")))
            throw new Exception("connessione fallita: " + db.LastConnectResultStatus);
        return db;
    }
}
