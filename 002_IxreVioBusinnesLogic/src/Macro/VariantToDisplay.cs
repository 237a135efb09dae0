/*
 * Pairs a display name with a macro variant and reads the variant's integer and string forms once,
 * at construction, so later reads do not query the variant again.
 */
using Connector.Data;

namespace IxreVio.BusinnesLogic.Macro
{
    public class VariantToDisplay
    {
        public string ShortName { get; private set; }
        public readonly string DisplayName;
        private readonly MacroVariant _macroVariant;

        public readonly int EnumValue;

        public VariantToDisplay(string displayName, MacroVariant macroVariant)
        {
            DisplayName = displayName;
            _macroVariant = macroVariant;

            EnumValue = _macroVariant.GetAsInt();
            ShortName = _macroVariant.GetAsString();
        }
    }
}
