using System.Collections.Generic;

namespace QUADATO.Harness.Common.Uvp
{
    /// <summary>Compares registered UVP classes by their name (one instance serves all).</summary>
    public sealed class UvpClassInfoEqualityComparer : IEqualityComparer<UvpClassInfo>
    {
        public static UvpClassInfoEqualityComparer Instance { get; } = new UvpClassInfoEqualityComparer();

        public bool Equals(UvpClassInfo x, UvpClassInfo y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.Name == y.Name;
        }

        public int GetHashCode(UvpClassInfo obj)
        {
            return obj?.Name == null ? 0 : obj.Name.GetHashCode();
        }
    }

    /// <summary>Texts of UVP values for the user interface.</summary>
    public static class GeneralUtilities
    {
        /// <summary>The (localized) name of an aggregation function, as a data collector path shows it.</summary>
        public static string toString(DcAggregationFunctions function)
        {
            return LrsSystem.LRS.Instance.GetEnum("Uvp", function);
        }
    }
}
