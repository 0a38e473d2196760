// Example host: plays the part of the XSL-FO tool that loads the FOPCleaner plug-in.
// Usage: FOPCleanerHost <input.fo> <output.fo> [FOP025|XSLFO_10|XSLFO_11]
namespace FOPCleanerHost
{
    using System;
    using System.IO;
    using Galvavio_FOPCleaner;

    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: FOPCleanerHost <input.fo> <output.fo> [FOP025|XSLFO_10|XSLFO_11]");
                return 1;
            }
            ComplianceLevel level = args.Length > 2
                ? (ComplianceLevel)Enum.Parse(typeof(ComplianceLevel), args[2])
                : ComplianceLevel.XSLFO_10;

            // The host has no window of its own here, so the dialog opens without an owner.
            IFOPCleanerExtension cleaner = new Galvavio.FOPCleaner.FOPCleaner();
            File.WriteAllText(args[1], cleaner.clean(File.ReadAllText(args[0]), level, IntPtr.Zero));
            return 0;
        }
    }
}
