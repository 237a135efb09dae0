// Which wire cross-section units the electrical platform's master data takes
// for a function template (019 PropsUpgrade moves a template's cross section to a unit the platform knows).
using QUADATO.Harness.Common;

namespace QUADATO.Harness.StdProviders.MasterData
{
    public static class FuncTemplateWireDimensionSolver
    {
        /// <summary>
        /// Whether the platform takes cross sections in that unit (mm2 and AWG); platformUnit is the unit's number
        /// then, -1 when it does not.
        /// </summary>
        public static bool IsCrossSectionUnitSupportedInPlatform(UNIT unit, out int platformUnit)
        {
            switch (unit)
            {
                case UNIT.SQUARE_MILLIMETER:
                case UNIT.AWG:
                    platformUnit = (int)unit;
                    return true;
                default:
                    platformUnit = -1;
                    return false;
            }
        }
    }
}
