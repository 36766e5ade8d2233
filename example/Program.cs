/*
 * Takes a channel type, a subkey and file names from the command line and runs the RegKey calls in
 * order, printing each result: app path, .arb check, delete, check again, then saving and reading
 * back the recent files.
 */
using System;

namespace AuReco
{
    class Program
    {
        static void Main(String[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: CHANNEL SUBKEY FILE...");
                return;
            }

            // int.Parse throws on a non-numeric first argument, and nothing here catches it.
            int channelType = int.Parse(args[0]);
            String subKey = args[1];
            // With exactly two arguments this array is empty.
            String[] files = new String[args.Length - 2];
            Array.Copy(args, 2, files, 0, files.Length);

            Console.WriteLine("getAppPath: " + RegKey.getAppPath());
            Console.WriteLine("checkRegKeyArb: " + RegKey.checkRegKeyArb(channelType));
            Console.WriteLine("deleteRegKeyArb: " + RegKey.deleteRegKeyArb(channelType));
            Console.WriteLine("checkRegKeyArb: " + RegKey.checkRegKeyArb(channelType));
            Console.WriteLine("createRegKeyRecentFile: " + RegKey.createRegKeyRecentFile(subKey, files));

            String[] recent = RegKey.getRegKeyRecentFile(subKey);
            // Null means no saved list was found under the subkey, so nothing is printed.
            if (recent == null)
            {
                Console.WriteLine("getRegKeyRecentFile: nothing found");
                return;
            }
            for (int i = 0; i < recent.Length; i++)
            {
                Console.WriteLine("getRegKeyRecentFile: File" + (i + 1) + " = " + recent[i]);
            }
        }
    }
}
