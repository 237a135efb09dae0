/*
 * Passes CURRENT to the base constructor, then hands the integer to SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class CurrentUnit : BaseUnit
    {
        internal CurrentUnit(int val) : base(ApiUnitClass.CURRENT)
        {
            SetValue(val);
        }
    }
}
