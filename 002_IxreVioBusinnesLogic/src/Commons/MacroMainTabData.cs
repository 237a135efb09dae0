/*
 * Stores placeholder lists keyed by a representation type and variant integer pair; Tuple keys
 * compare by value, so the same two numbers find the same entry.
 */
using System;
using System.Collections.Generic;
using Connector.Data;

namespace IxreVio.BusinnesLogic.Commons
{
    public class MacroMainTabData
    {
        public void Add(int mrType, int variant, List<PlaceholderData> placeholders)
        {
            // Dictionary.Add throws ArgumentException for a pair already present.
            _rtAndValuesets.Add(new Tuple<int, int>(mrType, variant), placeholders);
        }

        public List<PlaceholderData> GetPlaceholders(int representationType, int variant)
        {
            // An unknown pair throws KeyNotFoundException.
            var placeholders = _rtAndValuesets[new Tuple<int, int>(representationType, variant)];
            return placeholders;
        }

        public List<PlaceholderData> GetAllPlaceholders()
        {
            var placeholders = new List<PlaceholderData>();
            // Concatenates every stored list, so a placeholder present under several pairs appears
            // once per pair.
            foreach (var valueSet in _rtAndValuesets)
            {
                placeholders.AddRange(valueSet.Value);
            }
            return placeholders;
        }

        private readonly Dictionary<Tuple<int, int>, List<PlaceholderData>> _rtAndValuesets = new Dictionary<Tuple<int, int>, List<PlaceholderData>>();
    }
}
