/*
 * A plain list of PropDef items with no members of its own beyond an empty parameterless
 * constructor.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Props.Collections
{
    public class PropDefList : List<PropDef>
    {
        public PropDefList()
        {
        }
    }
}
