/*
 * Builds record identifiers from string or integer representation types and variants. The integer
 * overload turns both into text with Convert.ToString, so 3 becomes "3", and then calls the same
 * constructor.
 */
using System;

namespace IxreVio.BusinnesLogic.PlaceholderRecordCache
{
    internal class RecordIdFactory
    {       
        public static RecordId Build(string macroName, string rt, string variant, string placeholderName)
        {
            return new RecordId(macroName, rt, variant, placeholderName);
        }

        public static RecordId Build(string macroName, int rt, int variant, string placeholderName)
        {
            var rtAsStr = Convert.ToString(rt);
            var variantAsStr = Convert.ToString(variant);
            return new RecordId(macroName, rtAsStr, variantAsStr, placeholderName);
        }
    }
}
