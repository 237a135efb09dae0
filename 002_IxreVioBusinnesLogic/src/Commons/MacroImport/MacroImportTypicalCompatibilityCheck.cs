/*
 * Rejects a macro import that does not suit the structure of the target typical by throwing
 * MacroImportTypicalCompatibilityException with a localized message. The typical identifier is
 * given once to the constructor, and its Structure is read on each Verify call. Pro Panel typicals
 * accept only non-page macros whose representation type is Placement. Other structures accept
 * every page macro and any non-page macro that is not Placement.
 */
using Connector.Macro;
using IxreVio.BusinnesLogic.Exceptions;
using IxreVio.BusinnesLogic.Macro;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.Commons.MacroImport
{
    public interface IMacroImportTypicalCompatibilityCheck
    {
        void Verify(DisplayMacroData.MacroType type, string representationType);
    }

    public class MacroImportTypicalCompatibilityCheck : IMacroImportTypicalCompatibilityCheck
    {
        private readonly TypicalBlockIdentifier _currTypicalIdentifier;

        public MacroImportTypicalCompatibilityCheck(TypicalBlockIdentifier typicalIdentifier)
        {
            _currTypicalIdentifier = typicalIdentifier;
        }

        /// <summary>
        /// Returns normally when the macro is compatible. The representation type string is parsed
        /// only for non-page macros.
        /// </summary>
        public void Verify(DisplayMacroData.MacroType type, string representationType)
        {
            if (_currTypicalIdentifier.Structure == TypicalBlock.Structure.Pro_Panel)
            {
                if (type == DisplayMacroData.MacroType.PageMacro)
                {
                    throw new MacroImportTypicalCompatibilityException(Strings.PageMacroCantBeImportedToProPanelTypical);
                }

                if (!IsProPanelRepresentationType(representationType))
                {
                    throw new MacroImportTypicalCompatibilityException(
                        string.Format(Strings.MacroImportTypicalCompatibilityError, representationType, _currTypicalIdentifier.Structure.ToString()));
                }
            }
            else
            {
                if (type == DisplayMacroData.MacroType.PageMacro)
                {
                    return;
                }

                if (IsProPanelRepresentationType(representationType))
                {
                    throw new MacroImportTypicalCompatibilityException(
                        string.Format(Strings.MacroImportTypicalCompatibilityError, representationType, _currTypicalIdentifier.Structure.ToString()));
                }
            }
        }

        /// <summary>
        /// Parses the text to its short name, converts that into the enum's int value and compares
        /// it with Placement.
        /// </summary>
        private bool IsProPanelRepresentationType(string representationType)
        {
            var parser = new RtParser(representationType);
            var repTypeAsEnum = new RepresentationType(parser.GetAsShortName()).GetAsInt();

            return repTypeAsEnum == (int)Connector.Macro.RepresentationType.RepresentationTypes.Placement;
        }
    }
}
