/*
 * Page-macro form of DisplayMacroData that looks up value sets among all of the provider's
 * placeholders, without needing a selected representation type or variant.
 */
using System.Collections.Generic;
using Connector.Data;
using IxreVio.BusinnesLogic.Macro;

namespace IxreVio.BusinnesLogic.Commons
{
    class DisplayPageMacroData : DisplayMacroData
    {
        public DisplayPageMacroData(string path, IMacroDataProvider macroDataProvider)
            : base(path, macroDataProvider)
        {
        }

        public override List<string> GetValueSetsForPlaceholder(string placeholderName)
        {
            var valuesSets = new List<string>();
            var placeholders = MacroDataProvider.GetAllPlaceholders();
            foreach (var pd in placeholders)
            {
                if (pd.Name.IsVariable)
                {
                    if (pd.Name.AsVariable.Equals(placeholderName))
                    {
                        // Returns the placeholder's own ValueSets list rather than a copy, so
                        // caller changes reach the placeholder; the first exact match by variable
                        // name wins.
                        return pd.ValueSets;
                    }
                }
            }
            return valuesSets;
        }
    }
}
