using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    /// <summary>
    /// Représente une unité de longueur.
    /// </summary>
    public class LengthUnit : BaseUnit
    {
        /// <summary>
        /// Selection comes from the host unit ID; an unknown ID keeps index 0.
        /// </summary>
        internal LengthUnit(int val) : base(ApiUnitClass.LENGTH) { SetValue(val); }
    }
}
