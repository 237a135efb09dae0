/*
 * Lets hash-based collections treat two GenericPart instances as equal when their GuidVer values
 * compare equal, while a null part equals nothing, not even another null.
 */
using QUADATO.Harness.Core.Library;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Extensions
{
    public class GenericPartComparer : IEqualityComparer<GenericPart>
    {
        public bool Equals(GenericPart x, GenericPart y)
        {
            if (x == null && y == null) return false;

            var xGuidVer = x?.GuidVer;
            var yGuidVer = y?.GuidVer;

            if (xGuidVer.HasValue != yGuidVer.HasValue)
                return false;

            if (!xGuidVer.HasValue)
                return true;

            return xGuidVer.GetValueOrDefault() == yGuidVer.GetValueOrDefault();
        }

        /// <summary>
        /// Mixes GUID and Version into seed 21 with factor 17, wrapping on overflow; a null part
        /// throws.
        /// </summary>
        public int GetHashCode(GenericPart obj)
        {
            unchecked
            {
                var hash = 21;
                hash = hash * 17 + obj.GuidVer.GUID.GetHashCode();
                hash = hash * 17 + obj.Version.GetHashCode();
                return hash;
            }
        }
    }
}
