/*
 * Converts between StructuredBOMCriterion values and text: Parse maps an exact enum name to its
 * value, and GetLRSedName gives the localized display text for a criterion. Parse builds two
 * cached arrays on first use and relies on both being in the same order.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis
{
    public static class StructuredBOMCriterionExtension
    {
        /// <summary>
        /// Filled once by Initialize. Enum.GetValues and Enum.GetNames both list members sorted by
        /// underlying value, so index i in this array matches index i in _names.
        /// </summary>
        private static StructuredBOMCriterion[] _values;

        private static string[] _names;

        private static void Initialize()
        {
            if (_values == null)
            {
                Array values = Enum.GetValues(typeof(StructuredBOMCriterion));
                _values = new StructuredBOMCriterion[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    _values[i] = (StructuredBOMCriterion)values.GetValue(i);
                }
            }

            if (_names == null)
            {
                string[] names = Enum.GetNames(typeof(StructuredBOMCriterion));
                _names = new string[names.Length];
                for (int j = 0; j < names.Length; j++)
                {
                    _names[j] = (string)names.GetValue(j);
                }
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive, and null, unknown or differently cased text falls
        /// back to CableUnits. Example: 'All' gives All, 'all' gives CableUnits.
        /// </summary>
        public static StructuredBOMCriterion Parse(this string stringValue)
        {
            Initialize();
            int index = Array.FindIndex(_names, (string item) => item == stringValue);
            if (index >= 0 && index < _values.Length)
            {
                return _values[index];
            }

            return StructuredBOMCriterion.CableUnits;
        }

        public static string GetLRSedName(this StructuredBOMCriterion criterion)
        {
            // Looks the text up under the Epis section; a criterion value not listed here gives an
            // empty string.
            switch (criterion)
            {
                case StructuredBOMCriterion.CableUnits:
                    return LRS.Instance["Epis", "StructuredBOM.criterionCableUnits", "StructuredBOM.criterionCableUnits"];
                case StructuredBOMCriterion.WireHarnesses:
                    return LRS.Instance["Epis", "StructuredBOM.criterionWireHarnesses", "StructuredBOM.criterionWireHarnesses"];
                case StructuredBOMCriterion.All:
                    return LRS.Instance["Epis", "StructuredBOM.criterionWireHarnessesCableUnits", "StructuredBOM.criterionWireHarnessesCableUnits"];
                default:
                    return string.Empty;
            }
        }
    }
}
