/*
 * Narrows the base mapping's candidates when matching two occurrence graphs. A node may only pair
 * with a node holding an occurrence of exactly the same runtime type. An edge may only pair with
 * an edge of the same relation type.
 */
using QUADATO.Harness.MathLib.Graph.Comparers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools
{
    public class OccurrenceGraphMappingCreator : MappingCreator<IOccurrence, OccurrenceGraph.OccurrenceNode, OccurrenceGraph.RelationEdge>
    {
        public OccurrenceGraphMappingCreator(OccurrenceGraph graphA, OccurrenceGraph graphB) : base(graphA, graphB)
        { }

        protected override IEnumerable<OccurrenceGraph.OccurrenceNode> GetMappableNodes(GraphMapping<IOccurrence, OccurrenceGraph.OccurrenceNode, OccurrenceGraph.RelationEdge> mapping, OccurrenceGraph.OccurrenceNode node)
        {
            var mappableNodes = base.GetMappableNodes(mapping, node);
            // A node without an occurrence keeps every candidate the base class offers.
            if (node.Object == null) return mappableNodes;

            var type = node.Object.GetType();
            // The GetType comparison is exact, so a subclass instance never matches its base
            // class; candidates without an occurrence drop out.
            return mappableNodes.Where(n => n.Object?.GetType() == type);
        }

        protected override IEnumerable<OccurrenceGraph.RelationEdge> GetMappableEdges(GraphMapping<IOccurrence, OccurrenceGraph.OccurrenceNode, OccurrenceGraph.RelationEdge> mapping, OccurrenceGraph.RelationEdge edgeA, OccurrenceGraph.OccurrenceNode nodeA)
        {
            return base.GetMappableEdges(mapping, edgeA, nodeA).Where(e => e.RelationType == edgeA.RelationType);
        }
    }
}
