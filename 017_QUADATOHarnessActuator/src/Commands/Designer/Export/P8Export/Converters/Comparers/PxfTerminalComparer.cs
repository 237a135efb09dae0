/*
 * Compares (PXF item, pin converter) pairs on the PXF item alone: names must match, and every
 * non-ignored attribute key of the first item must exist in the second with an equal value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.PlatformCore.XmlElements;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters.Comparers
{
    class PxfTerminalComparer : IEqualityComparer<Tuple<PxfItemBase, PinConverter>>
    {
        private readonly List<string> _ignoredAttribures;

        public PxfTerminalComparer(List<string> ignoredAttribures)
        {
            _ignoredAttribures = ignoredAttribures;
        }

        public bool Equals(Tuple<PxfItemBase, PinConverter> t1, Tuple<PxfItemBase, PinConverter> t2)
        {
            var mainKey = t1.Item1;
            var y = t2.Item1;
            if (mainKey == null || y == null)
            {
                return false;
            }

            if (!mainKey.Name.Equals(y.Name))
            {
                return false;
            }

            // Only keys of the first item are checked, so extra attributes on the second item do
            // not affect the result.
            return mainKey.Attributes.Keys.All(k => TestKey(k, mainKey.Attributes, y.Attributes));

            bool TestKey(string keyFromMain, Dictionary<string, string> mainAtt,
                Dictionary<string, string> secondAtt)
            {
                if (_ignoredAttribures.Contains(keyFromMain))
                {
                    return true;
                }

                // do not supersede to the next situation 
                if (_ignoredAttribures.Contains(keyFromMain.Substring(0, keyFromMain.Length - 1) + "1"))
                {
                    return true;
                }

                return secondAtt.ContainsKey(keyFromMain) && mainAtt[keyFromMain].Equals(secondAtt[keyFromMain]);
            }
        }

        public int GetHashCode(Tuple<PxfItemBase, PinConverter> obj)
        {
            // Constant hash; hashing collections decide by Equals alone.
            return 0;
        }
    }
}
