/*
 * Gives the base RESISTANCE as its unit class, then stores val through SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class ResistanceUnit : BaseUnit
    {
        internal ResistanceUnit(int val) : base(ApiUnitClass.RESISTANCE)
        {
            SetValue(val);
        }
    }
}
