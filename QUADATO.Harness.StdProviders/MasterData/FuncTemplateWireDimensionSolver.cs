// New file (not in the first commit): which wire cross-section units the electrical platform's master data takes
// for a function template (019 PropsUpgrade moves a template's cross section to a unit the platform knows).
using QUADATO.Harness.Common;

namespace QUADATO.Harness.StdProviders.MasterData
{
    public static class FuncTemplateWireDimensionSolver
    {
        /// <summary>
        /// Whether the platform takes cross sections in that unit; platformUnit is the platform's text of it
        /// ("mm2", "AWG"), null when it does not.
        /// </summary>
        public static bool IsCrossSectionUnitSupportedInPlatform(UNIT unit, out string platformUnit)
        {
            switch (unit)
            {
                case UNIT.SQUARE_MILLIMETER:
                    platformUnit = "mm2";
                    return true;
                case UNIT.AWG:
                    platformUnit = "AWG";
                    return true;
                default:
                    platformUnit = null;
                    return false;
            }
        }
    }
}
