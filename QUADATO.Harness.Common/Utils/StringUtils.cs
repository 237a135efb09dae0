using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Common.Utils
{
    public static class StringUtils
    {
        /// <summary>The name itself when it is not taken, else "name_1", "name_2", ... the first one free.</summary>
        public static string GenerateNameWithIndex(string name, IEnumerable<string> existingNames)
        {
            var taken = new HashSet<string>(existingNames ?? Enumerable.Empty<string>());
            if (!taken.Contains(name))
            {
                return name;
            }
            for (int i = 1; ; i++)
            {
                string candidate = name + "_" + i;
                if (!taken.Contains(candidate))
                {
                    return candidate;
                }
            }
        }
    }
}
