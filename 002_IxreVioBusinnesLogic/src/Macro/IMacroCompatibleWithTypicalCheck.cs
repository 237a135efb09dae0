/*
 * Tells whether a macro type and a representation type string suit a typical.
 */
using IxreVio.BusinnesLogic.Commons;

namespace IxreVio.BusinnesLogic.Macro
{
    public interface IMacroCompatibleWithTypicalCheck
    {
        bool IsCompatible(DisplayMacroData.MacroType macroType, string rt);
    }
}
