using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    /// <summary>
    /// Equality uses only P8FullDT, while hashing uses OccName.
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
            // Throws when OccName is null, which the parameterless constructor allows.
            return obj.OccName.GetHashCode();
        }
    }
}
