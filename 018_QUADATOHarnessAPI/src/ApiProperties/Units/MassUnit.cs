/*
 * Tags the base with MASS first, then passes the integer to SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class MassUnit : BaseUnit
    {
        internal MassUnit(int val) : base(ApiUnitClass.MASS)
        {
            SetValue(val);
        }
    }
}
