/*
 * Tags the base with AREA first, then passes the integer to SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class AreaUnit : BaseUnit
    {
        internal AreaUnit(int val) : base(ApiUnitClass.AREA)
        {
            SetValue(val);
        }
    }
}
