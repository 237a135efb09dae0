/*
 * Treats two layout graph nodes as equal when their IDs are equal and hashes the ID, so equal
 * nodes always share a hash code.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CuLayoutGraphNodeIDComparer : EqualityComparer<CuLayoutGraphNode>
    {
        public override bool Equals(CuLayoutGraphNode x, CuLayoutGraphNode y)
        {
            return x.ID == y.ID;
        }

        public override int GetHashCode(CuLayoutGraphNode obj)
        {
            return obj.ID.GetHashCode();
        }
    }
}
