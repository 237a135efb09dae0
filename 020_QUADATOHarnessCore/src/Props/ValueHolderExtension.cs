// A plain number as a value holder, which 025's cable drawing writes as
// `length.ToValueHolder(unit)`.
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Props
{
    public static class ValueHolderExtension
    {
        /// <summary>A value holder of the number in that unit.</summary>
        public static ValueHolder ToValueHolder(this float numVal, UNIT unit)
        {
            return new ValueHolder() { NumVal = numVal, UNIT = (int)unit };
        }
    }
}
