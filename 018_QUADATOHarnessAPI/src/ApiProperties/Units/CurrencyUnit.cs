/*
 * Gives the base CURRENCY as its unit class, then stores val through SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class CurrencyUnit : BaseUnit
    {
        internal CurrencyUnit(int val) : base(ApiUnitClass.CURRENCY)
        {
            SetValue(val);
        }
    }
}
