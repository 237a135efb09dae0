using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Extensions
{
    /// <summary>
    /// Extensions of <see cref="UNIT_CLASS"/>.
    /// </summary>
    public static class UnitClassExtension
    {
        /// <summary>
        /// Gets <see cref="Props.UnitClass"/> from the given <paramref name="unitClass"/>.
        /// </summary>
        /// <param name="unitClass"></param>
        /// <returns></returns>
        public static Props.UnitClass ToUnitClass(this UNIT_CLASS unitClass)
        {
            // Throws KeyNotFoundException if the holder has no entry for unitClass. There is no
            // fallback value.
            return Singleton<UnitClassHolder>.Instance.Classes[unitClass];
        }
    }
}
