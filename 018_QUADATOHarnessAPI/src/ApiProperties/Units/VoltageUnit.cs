/*
 * Gives the base VOLTAGE as its unit class, then stores val through SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class VoltageUnit : BaseUnit
    {
        internal VoltageUnit(int val) : base(ApiUnitClass.VOLTAGE)
        {
            SetValue(val);
        }
    }
}
