/*
 * Passes RESISTIVITY to the base constructor, then hands the integer to SetValue.
 */
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties.Units
{
    public class ResistivityUnit : BaseUnit
    {
        internal ResistivityUnit(int val) : base(ApiUnitClass.RESISTIVITY)
        {
            SetValue(val);
        }
    }
}
