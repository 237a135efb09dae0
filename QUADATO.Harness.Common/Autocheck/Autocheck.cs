using System.Collections.Generic;

namespace QUADATO.Harness.Common.Autocheck
{
    /// <summary>
    /// Automatic self-check mode: "-autocheck" on the command line switches it on, "-autocheck:path"
    /// also names the report file.
    /// </summary>
    public static class Autocheck
    {
        public static bool IsActive { get; private set; }

        public static string ReportPath { get; private set; }

        public static string[] ParseArgs(string[] args)
        {
            if (args == null)
            {
                return null;
            }
            var rest = new List<string>();
            foreach (string arg in args)
            {
                string a = arg.TrimStart('-', '/');
                if (a.Equals("autocheck", System.StringComparison.OrdinalIgnoreCase))
                {
                    IsActive = true;
                }
                else if (a.StartsWith("autocheck:", System.StringComparison.OrdinalIgnoreCase))
                {
                    IsActive = true;
                    ReportPath = a.Substring("autocheck:".Length);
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
