using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Test automation switches from the command line: "-testautomation" switches test mode on,
    /// "-nolibraryconnection" keeps the library provider unconnected.
    /// </summary>
    public static class TestAutomation
    {
        public static bool IsActive { get; set; }

        public static bool NoLibraryConnection { get; set; }

        public static string[] ParseArgs(string[] args)
        {
            if (args == null)
            {
                return null;
            }
            var rest = new List<string>();
            foreach (string arg in args)
            {
                string a = arg.TrimStart('-', '/').ToLowerInvariant();
                if (a == "testautomation")
                {
                    IsActive = true;
                }
                else if (a == "nolibraryconnection")
                {
                    NoLibraryConnection = true;
                }
                else
                {
                    rest.Add(arg);
                }
            }
            return rest.ToArray();
        }
    }
}

namespace QUADATO.Harness.Common.Interfaces
{
    /// <summary>
    /// Programs of the product (parsed from configuration text, case-insensitive).
    /// </summary>
    public enum AppType
    {
        All = 0,
        Studio,
        Library,
        Workdesk,
        Api,
    }
}
