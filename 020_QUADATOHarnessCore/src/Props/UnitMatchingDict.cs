/*
 * Groups units by name, lowercased when matching is case-insensitive, and finds the units whose
 * name ends the input string, such as the unit after a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Props
{
    class UnitMatchingDict
    {
        private readonly Dictionary<string, List<Unit>> _dict;
        private readonly bool _caseSensitive;

        public UnitMatchingDict(IEnumerable<Unit> units, bool caseSensitive)
        {
            _caseSensitive = caseSensitive;
            // Units with the same name share one list, so a name can match several units.
            _dict = SortUnitsByName(units, _caseSensitive).ToDictionary();
        }

        public bool CaseSensitive => _caseSensitive;

        public IEnumerable<Unit> GetMatchingUnits(string inputValue)
        {
            // The input is lowercased the same way as the keys, which keeps the lookup consistent.
            if (!_caseSensitive)
                inputValue = inputValue.ToLowerInvariant();

            IEnumerable<Unit> result = Enumerable.Empty<Unit>();

            // Tries the suffixes of lengths 0 to Length-1. For "5mm" the lookups are "", "m" and
            // "mm".
            for (int end = inputValue.Length, currentStart = 0; currentStart < end; currentStart++)
            {
                var match = inputValue.Substring(end - currentStart, currentStart); // always from right to left

                if (_dict.TryGetValue(match, out var matchingUnits))
                    result = matchingUnits.Concat(result); // right to left maintained
            }

            return result;
        }

        public IEnumerable<Unit> GetAllUnits()
        {
            return _dict.Values.Flatten();
        }

        private static IEnumerable<IGrouping<string, Unit>> SortUnitsByName(IEnumerable<Unit> units, bool caseSensitive)
        {
            if (!caseSensitive)
                return units.GroupBy(u => u.Name.ToLowerInvariant());

            return units.GroupBy(u => u.Name);
        }
    }
}
