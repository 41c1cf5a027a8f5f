// Stands in for the compiled-help (.chm) viewer that Help.ShowHelp starts (under Mono: the program named by the
// MONO_HELP_VIEWER setting). The viewer is not rebuilt: it reports the help file and topic asked for, and whether
// the file is there.
using System;
using System.IO;

namespace HelpViewer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: HelpViewer <help file> [topic]");
                return 2;
            }
            string file = args[0].Trim('"');
            bool exists = File.Exists(file);
            Console.WriteLine("help: " + file + (args.Length > 1 ? " topic " + args[1] : string.Empty) + (exists ? string.Empty : " (not found)"));
            return exists ? 0 : 1;
        }
    }
}
