/*
 * A hash set of layout graph nodes keyed by node ID through the ID comparer, so two node objects
 * with the same ID count as one member, plus a comma-separated name listing for display.
 */
using System.Collections.Generic;
using System.Text;
using QUADATO.Harness.ProjectCore.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CuLayoutGraphNodesHashSet : HashSet<CuLayoutGraphNode>
    {
        public CuLayoutGraphNodesHashSet() : base(new CuLayoutGraphNodeIDComparer()) { }

        public CuLayoutGraphNodesHashSet(IEnumerable<CuLayoutGraphNode> nodes)
            : base(nodes, new CuLayoutGraphNodeIDComparer())
        { }

        /// <summary>
        /// If a node with the same ID is already present, the existing instance is kept and the new
        /// one is not added.
        /// </summary>
        public void AddSafe(CuLayoutGraphNode node)
        {
            if (!Contains(node))
            {
                Add(node);
            }
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (CuLayoutGraphNode node in this)
            {
                stringBuilder.Append(node.Name).Append(", ");
            }

            // Trims the trailing ", " left by the loop; an empty set gives an empty string. Names
            // A and B build "A, B, " and end as "A, B".
            if (stringBuilder.Length > 0)
            {
                stringBuilder.Remove(stringBuilder.Length - 2, 2);
            }
            return stringBuilder.ToString();
        }

        public string Nodes
        {
            get
            {
                return ToString();
            }
        }
    }
}
