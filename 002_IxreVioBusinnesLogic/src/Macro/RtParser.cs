/*
 * Turns a representation type name into its number as an invariant-culture string, defaulting to
 * "-1" when nothing can be read.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Connector.Macro;

namespace IxreVio.BusinnesLogic.Macro
{
    internal class RtParser
    {
        private readonly string _rtName;
        
        public RtParser(string rtName)
        {
            _rtName = rtName;
        }

        public string GetAsShortName()
        {
            var rtInt = -1;
            // One- or two-character names are parsed whole; a failed parse such as "ab" gives "0",
            // not "-1".
            if (0 < _rtName.Length && _rtName.Length < 3)
            {
                Int32.TryParse(_rtName, out rtInt);
            }
            else
            {
                // Longer or empty names use the digits just before a final '>', so "Main <12>"
                // gives "12".
                var rx = new Regex(@"(\d{1,})>\s*\z");
                var mу = rx.Match(_rtName);
                if (mу.Success && mу.Groups.Count == 2)
                {
                    Int32.TryParse(mу.Groups[1].ToString(), out rtInt);
                }
            }
            return rtInt.ToString(CultureInfo.InvariantCulture);
        }
    }
}
