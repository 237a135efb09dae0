/*
 * Holds a list of BomNoLibName entries together with a set of BOM number strings.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.Core.DataStructures
{
    public class AccessoryBomNumbers
    {
        public List<BomNoLibName> MastersAccessories;
        public HashSet<string> AllBomNumbers;
    }
}
