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

    /// <summary>Compares UVP properties by the property they describe (declaring type and name).</summary>
    public sealed class UvpPropertyInfoEqualityComparer : IEqualityComparer<UvpPropertyInfo>
    {
        public static UvpPropertyInfoEqualityComparer Instance { get; } = new UvpPropertyInfoEqualityComparer();

        public bool Equals(UvpPropertyInfo x, UvpPropertyInfo y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.Property.DeclaringType == y.Property.DeclaringType && x.Property.Name == y.Property.Name;
        }

        public int GetHashCode(UvpPropertyInfo obj)
        {
            return obj?.Property == null ? 0 : obj.Property.Name.GetHashCode();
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
