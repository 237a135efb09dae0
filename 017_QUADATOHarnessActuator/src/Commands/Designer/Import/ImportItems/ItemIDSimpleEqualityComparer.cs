using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    /// <summary>
    /// Equality and hashing both use only P8FullDT.
    /// </summary>
    public class ItemIDSimpleEqualityComparer : IEqualityComparer<ItemID>
    {
        public bool CaseSensitive { get; set; }

        public bool Equals(ItemID x, ItemID y)
        {
            // Both modes follow the current culture, so results can change with the thread's
            // culture.
            var comparison = CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            return String.Compare(x.P8FullDT, y.P8FullDT, comparison) == 0;
        }

        public int GetHashCode(ItemID obj)
        {
            // Hashes P8FullDT with the same culture and case rules as Equals.
            var comparer = CaseSensitive ? StringComparer.CurrentCulture : StringComparer.CurrentCultureIgnoreCase;
            return obj.P8FullDT == null ? 0 : comparer.GetHashCode(obj.P8FullDT);
        }
    }
}
