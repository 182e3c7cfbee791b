using System;
using System.IO;

// Appends "<its own file name> <arguments>" to run.txt in its working directory, sleeps the
// milliseconds of a file <name>.sleep beside it, and exits with the code of <name>.exit (else 0).
static class Program
{
    static int Main(string[] args)
    {
        string self = Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]);
        string dir = Path.GetDirectoryName(Path.GetFullPath(Environment.GetCommandLineArgs()[0]));
        string sleep = Path.Combine(dir, self + ".sleep");
        if (File.Exists(sleep))
            System.Threading.Thread.Sleep(int.Parse(File.ReadAllText(sleep).Trim()));
        File.AppendAllText(Path.Combine(Directory.GetCurrentDirectory(), "run.txt"), self + " " + string.Join(" ", args) + "\n");
        string exit = Path.Combine(dir, self + ".exit");
        return File.Exists(exit) ? int.Parse(File.ReadAllText(exit).Trim()) : 0;
    }
}
