/*
 * The base receives CAPACITY before SetValue stores the given integer; creation stays internal.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class CapacityUnit : BaseUnit
    {
        internal CapacityUnit(int val) : base(ApiUnitClass.CAPACITY)
        {
            SetValue(val);
        }
    }
}
