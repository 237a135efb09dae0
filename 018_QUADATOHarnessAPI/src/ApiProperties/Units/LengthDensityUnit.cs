using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    /// <summary>
    /// Représente une unité de densité par longueur.
    /// </summary>
    public class LengthDensityUnit : BaseUnit
    {
        /// <summary>
        /// Selection comes from the host unit ID; an unknown ID keeps index 0.
        /// </summary>
        internal LengthDensityUnit(int val) : base(ApiUnitClass.LENGTH_DENSITY) { SetValue(val); }
    }
}
