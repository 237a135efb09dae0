/*
 * A plain list of layout graph nodes that, unlike the ID-keyed hash set, keeps order and
 * duplicates, with a comma-separated listing of node names for display.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.ProjectCore.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CuLayoutGraphNodesList : List<CuLayoutGraphNode>
    {
        public CuLayoutGraphNodesList()
        {
        }

        public CuLayoutGraphNodesList(IEnumerable<CuLayoutGraphNode> nodes) : this()
        {
            AddRange(nodes);
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (CuLayoutGraphNode node in this)
            {
                stringBuilder.Append(node.Name).Append(", ");
            }

            // Drops the last ", "; with no nodes the result is an empty string, and Nodes returns
            // the same text.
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
