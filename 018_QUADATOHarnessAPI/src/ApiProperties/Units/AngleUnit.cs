/*
 * Passes ANGLE to the base constructor, then hands the integer to SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class AngleUnit : BaseUnit
    {
        internal AngleUnit(int val) : base(ApiUnitClass.ANGLE)
        {
            SetValue(val);
        }
    }
}
