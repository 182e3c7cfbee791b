using System;

namespace SolreLor
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                // wrong number of arguments
                Environment.Exit(10);
                return;
            }
            try
            {
                bool velrilia_exists = false;
                Microsoft.Win32.RegistryKey machine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
                string[] keynames = machine.GetSubKeyNames();
                foreach (string key in keynames)
                {
                    // CompareTo is culture-sensitive and case-sensitive, so a key differing only
                    // in case is not matched here and CreateSubKey below then opens that existing
                    // key instead.
                    if (key.CompareTo("InfoAsilo") == 0)
                    {
                        velrilia_exists = true;
                    }
                }
                if (!velrilia_exists)
                {
                    machine.CreateSubKey("InfoAsilo");
                }
                machine.Close();
                // Reopened for writing because the earlier handle was closed; SetValue stores the
                // value as a string.
                machine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\InfoAsilo", true);
                machine.SetValue(args[0], args[1]);
            }
            catch (Exception)
            {
                // Any failure, including lacking admin rights to open HKLM for writing, maps to
                // the same exit code 10.
                Environment.Exit(10);
                return;
            }
            // success! Main ends with exit code 0; under Mono an Environment.Exit here, just after the
            // registry write has started its flush timer, sometimes deadlocks and never ends.
            return;
        }
    }
}
