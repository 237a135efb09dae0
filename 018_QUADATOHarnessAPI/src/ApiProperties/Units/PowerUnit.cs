/*
 * The base receives POWER before SetValue stores the given integer; creation stays internal.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class PowerUnit : BaseUnit
    {
        internal PowerUnit(int val) : base(ApiUnitClass.POWER)
        {
            SetValue(val);
        }
    }
}
