/*
 * The base receives TEMPERATURE before SetValue stores the given integer; creation stays internal.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class TemperatureUnit : BaseUnit
    {
        internal TemperatureUnit(int val) : base(ApiUnitClass.TEMPERATURE)
        {
            SetValue(val);
        }
    }
}
