/*
 * Equality test for PXF connector items: two items match when their names and attribute counts are
 * equal and every attribute of one exists in the other with an equal value, except listed keys,
 * whose values are not compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.XmlElements;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters.Comparers
{
    class PxfConnectorComparer : IEqualityComparer<PxfItemBase>
    {
        private readonly List<String> _ignoredAttribures;

        public PxfConnectorComparer(List<String> ignoredAttribures)
        {
            _ignoredAttribures = ignoredAttribures;
        }

        public bool Equals(PxfItemBase x, PxfItemBase y)
        {
            if (x == null || y == null)
            {
                return false;
            }

            if (!x.Name.Equals(y.Name))
            {
                return false;
            }

            if (x.Attributes.Count!=y.Attributes.Count)
            {
                return false;
            }
            return y.Attributes.Keys
                .All(k => x.Attributes.ContainsKey(k) && TestKey(k, x.Attributes[k], y.Attributes[k]));

            bool TestKey(string key, string att1, string att2)
            {
                // An ignored key must still be present in both items; only its value is skipped.
                if (_ignoredAttribures.Contains(key))
                {
                    return true;
                }
                return att1.Equals(att2);
            }
        }

        public int GetHashCode(PxfItemBase obj)
        {
            // A constant hash puts every item in one bucket, so hashing collections decide each
            // comparison by Equals.
            return 0;
        }
    }
}
