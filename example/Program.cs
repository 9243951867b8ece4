/*
 * Command-line entry: a lone "clear" argument deletes the stored settings and exits; otherwise
 * settings are initialized, two arguments replace the stored folders, and the three values are
 * printed.
 */
using System;

namespace SmallBackup
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 1 && args[0] == "clear")
            {
                Settings.ClearSettings();
                return;
            }
            Settings.Init();
            // Any other argument count, including one argument that isn't "clear", keeps the
            // stored folders.
            if (args.Length == 2)
            {
                Settings.SourceDir = args[0];
                Settings.DestinationDir = args[1];
            }
            Console.WriteLine("Log file: " + Settings.LogFilePath);
            Console.WriteLine("Source: " + Settings.SourceDir);
            Console.WriteLine("Destination: " + Settings.DestinationDir);
        }
    }
}
