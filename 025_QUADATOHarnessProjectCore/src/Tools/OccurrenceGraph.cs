/*
 * Directed graph whose nodes wrap occurrences and whose edges carry the relation type between two
 * occurrences. The overrides give the generic graph base nodes, edges and new graph instances of
 * these concrete types.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib.Graph;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class OccurrenceGraph : OrientedGraph<IOccurrence, OccurrenceGraph.OccurrenceNode, OccurrenceGraph.RelationEdge>
    {
        /// <summary>
        /// Returning OccurrenceGraph keeps every graph the base creates through this method of the
        /// same concrete type.
        /// </summary>
        protected override Graph<IOccurrence, OccurrenceNode, RelationEdge> NewInstance()
        {
            return new OccurrenceGraph();
        }

        public override OccurrenceNode CreateNode(IOccurrence data, string name = null)
        {
            return new OccurrenceNode(data, name);
        }

        public override RelationEdge CreateEdge(OccurrenceNode n1, OccurrenceNode n2, double? cost)
        {
            return new RelationEdge(n1, n2);
        }

        public class OccurrenceNode : GraphNode<IOccurrence>
        {
            public OccurrenceNode(IOccurrence o, string name = null) : base(name, o) { }
        }

        public class RelationEdge : GraphOrientedEdge<IOccurrence, OccurrenceNode>
        {
            public RelationEdge(OccurrenceNode from, OccurrenceNode to) : base(from, to)
            {
            }

            public RelationType RelationType { get; set; }

            /// <summary>
            /// Description is the enum name of RelationType, so it follows whatever type is later
            /// set on the edge.
            /// </summary>
            public override string Description
            {
                get
                {
                    return this.RelationType.ToString();
                }
            }
        }
    }
}
