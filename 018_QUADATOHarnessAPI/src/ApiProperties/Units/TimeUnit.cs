/*
 * Tags the base with TIME first, then passes the integer to SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class TimeUnit : BaseUnit
    {
        internal TimeUnit(int val) : base(ApiUnitClass.TIME)
        {
            SetValue(val);
        }
    }
}
