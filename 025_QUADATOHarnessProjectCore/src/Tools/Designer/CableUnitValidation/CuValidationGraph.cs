/*
 * Builds and queries a graph of cable-unit occurrences for validation, where nodes wrap
 * identifiable objects and each edge carries either one occurrence or an array of occurrences.
 * Construction is handed to CuValidationGraphConstructor, and nodes and edges can also be added
 * from raw objects. The base graph's main-edge calculation relies on the hooks here. Candidates
 * come from non-jumper edges grouped into multi-edges and widened with routed control paths,
 * cycles are found on a clone whose parallel edges are merged, and OccCableUnit decides which
 * cycles are allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation
{
    /// <summary>
    /// The cable unit graph used for validation of cable units.
    /// </summary>
    public class CuValidationGraph : CuGraph<CuValidationGraphNode, CuValidationGraphEdge, CuValidationGraphMultiEdge>
    {
        /// <summary>
        /// Delegates building to CuValidationGraphConstructor, so what the graph contains for a
        /// cable unit depends on that class and on the supplied electric configuration.
        /// </summary>
        public static CuValidationGraph ConstructCuGraph(OccCableUnit occCableUnit, ElectricConfiguration elConfig)
        {
            var constructor = new CuValidationGraphConstructor(occCableUnit);
            return constructor.CreateGraph(elConfig);
        }

        /// <summary>
        /// Internal, so outside the assembly a graph is obtained only through ConstructCuGraph or
        /// by cloning an existing one.
        /// </summary>
        internal CuValidationGraph()
        {
        }

        /// <summary>
        /// Returns false only for null input. An object whose ID already has a node returns true
        /// without replacing that node, so repeated calls are harmless. An object that is already a
        /// CuValidationGraphNode is added as is, and any other object is wrapped by CreateNode.
        /// </summary>
        public bool AddNodeByObject(IIDentifiable nodeObject)
        {
            if (nodeObject == null)
            {
                return false;
            }

            if (GetNodeByID(nodeObject.ID) != null)
            {
                return true;
            }
            var node = nodeObject as CuValidationGraphNode ?? CreateNode(nodeObject);
            AddNode(node);
            return true;
        }

        /// <summary>
        /// The object must not be null, because its ID is read first. A newly created node is only
        /// returned and is not added to the graph here.
        /// </summary>
        public CuValidationGraphNode GetOrCreateNodeByObject(IIDentifiable nodeObject)
        {
            var node = GetNodeByID(nodeObject.ID);
            if (node != null)
            {
                return node;
            }
            return CreateNode(nodeObject);
        }

        /// <summary>
        /// Returns false when either object is null, since CreateEdgeByObject then yields no edge.
        /// </summary>
        public bool AddEdgeByObject(IIDentifiable node1Object, IIDentifiable node2Object)
        {
            var edge = CreateEdgeByObject(node1Object, node2Object);
            if (edge == null)
            {
                return false;
            }

            AddEdge(edge);
            return true;
        }

        /// <summary>
        /// Creates an edge between the supplied nodes.
        /// </summary>
        /// <param name="n1">The source node.</param>
        /// <param name="n2">The target node.</param>
        public CuValidationGraphEdge CreateEdgeByObject(IIDentifiable n1, IIDentifiable n2)
        {
            if (n1 == null || n2 == null)
            {
                return null;
            }

            // Endpoints are looked up by ID, so an existing node is reused, and a missing one is
            // created without being added to the graph.
            var source = GetOrCreateNodeByObject(n1);
            var target = GetOrCreateNodeByObject(n2);
            return new CuValidationGraphEdge(source, target);
        }

        public bool ContainsUnconnectedNodes()
        {
            // A node counts as unconnected when no edge touches it, so an empty graph gives false.
            return GetNodes().Any(n => GetAllEdges(n).IsEmpty());
        }

        public IEnumerable<CuValidationGraphEdge> GetAllEdges(CuValidationGraphNode node1, CuValidationGraphNode node2)
        {
            // Keeps the edges that touch both nodes, which are the edges between them. If both
            // arguments are the same node, every edge of that node is returned.
            return GetAllEdges(node1).Intersect(GetAllEdges(node2));
        }

        public IEnumerable<CuValidationGraphMultiEdge> GetMainEdges()
        {
            // Jumper edges are dropped. The rest are grouped by the multi-edge that FromEdge
            // derives, so edges mapping to equal multi-edges share one key. Each key is then
            // filled with its group and the control-path edges reached through it, and the keys
            // are returned in descending order.
            return GetAllEdges().Where(e => !e.IsJumper()).GroupBy(CuValidationGraphMultiEdge.FromEdge)
                .BeforeEach(g => AddEdgeRecursively(g.Key, g)).Select(g => g.Key).OrderDescending();
        }

        /// <summary>
        /// Adds each edge, then collects the control paths reachable from the edge's object. For a
        /// bundle these are its routed paths, and for a control path its bundle content. Each path
        /// is wrapped as a new edge with the same endpoints and handled the same way, so recursion
        /// ends where an object yields no further control paths.
        /// </summary>
        private void AddEdgeRecursively(CuValidationGraphMultiEdge multiEdge, IEnumerable<CuValidationGraphEdge> edges)
        {
            foreach (var edge in edges)
            {
                multiEdge.Add(edge);
                var bundle = edge.Object as IOccBundle;
                var controlPath = edge.Object as OccControlPath;
                IEnumerable<BaseOccurrence> paths = Enumerable.Empty<BaseOccurrence>();
                if (bundle != null)
                {
                    paths = bundle.GetRoutedPaths();
                }
                if (controlPath != null)
                {
                    // Distinct keeps a path that is both routed and bundled from being added
                    // twice.
                    paths = paths.Concat(controlPath.GetBundleContent()).Distinct();
                }

                AddEdgeRecursively(multiEdge, paths.OfType<OccControlPath>().Select(path => CreateEdgeWithDifferentPath(edge, path)));
            }
        }

        private CuValidationGraphEdge CreateEdgeWithDifferentPath(CuValidationGraphEdge original, OccControlPath path)
        {
            // Keeps the original endpoints but carries the given path as its object. The cost is
            // not copied.
            return new CuValidationGraphEdge(original.From, original.To) {Object = path};
        }

        /// <summary>
        /// Works on a clone, so this graph is left unchanged. Edges are grouped by the From/To
        /// comparer, and an edge joins the first group whose members all compare equal to it. For
        /// example, edges A-B, A-B and B-C form the groups [A-B, A-B] and [B-C], which become two
        /// edges, the first carrying a two-element occurrence array.
        /// </summary>
        public CuValidationGraph WithFlattenEdges()
        {
            var graph = Clone() as CuValidationGraph;
            IEqualityComparer<CuValidationGraphEdge> comparer = new CuValidationGraphEdgeFromToComparer();
            var multiEdges = new List<List<CuValidationGraphEdge>>();
            foreach(var edge in graph.GetAllEdges())
            {
                List<CuValidationGraphEdge> multiEdge = null;
                for (int j = 0, jCount = multiEdges.Count; j < jCount; j++)
                {
                    var me = multiEdges[j];
                    var found = true;
                    foreach (var e in me)
                    {
                        if (!comparer.Equals(edge, e))
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        multiEdge = multiEdges[j];
                        break;
                    }
                }

                if (multiEdge != null)
                {
                    multiEdge.Add(edge);
                    continue;
                }

                var newMultiEdge = new List<CuValidationGraphEdge> {edge};
                multiEdges.Add(newMultiEdge);
            }

            for (int i = 0, iCount = multiEdges.Count; i < iCount; i++)
            {
                var multiEdge = multiEdges[i];
                var first = multiEdge[0];
                // The combined edge takes the group's first endpoints. It is added before the
                // originals are removed, and the cost is ignored by CreateEdge.
                var combinedEdge = graph.CreateEdge(first.From, first.To, first.Cost);

                graph.AddEdge(combinedEdge);
                var combinedObject = new BaseOccurrence[multiEdge.Count];
                combinedEdge.Object = combinedObject;

                for (int j = 0, jCount = multiEdge.Count; j < jCount; j++)
                {
                    // An object that is not a BaseOccurrence leaves a null entry at its position
                    // in the array.
                    combinedObject[j] = multiEdge[j].Object as BaseOccurrence;

                    graph.RemoveEdge(multiEdge[j], false);
                }
            }

            return graph;
        }

        public IEnumerable<BaseOccurrence> GetOccurrencesForUnfoundMainEdge(FlexBaseOrganizer organizer)
        {
            // GetCycles runs on the flattened clone, so each cycle edge carries an occurrence
            // array and the collection branch below applies.
            var edges = GetCycles().FirstOrDefault();
            // The ID comparer keeps one entry per occurrence ID even when node and edge objects
            // repeat.
            var result = new HashSet<BaseOccurrence>(new OccurrenceIDComparer());
            if (edges != null)
            {
                foreach (var edge in edges)
                {
                    var n1 = organizer.GetOccurrenceByID(edge.From.ID);
                    var n2 = organizer.GetOccurrenceByID(edge.To.ID);
                    if (edge.Object is IEnumerable<BaseOccurrence> objects)
                    {
                        result.AddRange(objects);
                    }
                    if (n1 != null)
                    {
                        result.Add(n1);
                    }
                    if (n2 != null)
                    {
                        result.Add(n2);
                    }
                }
            }
            else
            {
                // Without a cycle, the occurrences behind every node and every edge of the whole
                // graph are reported, skipping IDs the organizer cannot resolve.
                result.AddRange(GetNodes().Select(node => organizer.GetOccurrenceByID(node.ID)).WhereNotNull());
                result.AddRange(GetAllEdges().SelectMany(edge => GetOccurencesFromEdge(edge).WhereNotNull()));
            }

            return result;
        }

        /// <summary>
        /// Nodes are cloned, but edges are rebuilt between the cloned nodes found by ID and share
        /// their Object by reference. An edge whose endpoint has no clone is logged and left out.
        /// </summary>
        public object Clone()
        {
            var clone = new CuValidationGraph();
            foreach (var node in GetNodes())
            {
                clone.AddNodeByObject(node.Clone() as CuValidationGraphNode);
            }

            foreach (var edge in GetAllEdges())
            {
                var fromNode = clone.GetNodeByID(edge.From.ID);
                var toNode = clone.GetNodeByID(edge.To.ID);
                if (fromNode != null && toNode != null)
                {
                    var cloneEdge = clone.CreateEdge(fromNode, toNode, edge.Cost);
                    cloneEdge.Object = edge.Object;
                    clone.AddEdge(cloneEdge);
                    continue;
                }

                if (fromNode == null)
                {
                    Log.Error("{0}: Error when cloning {0}. When cloning edge {1}, node {2} was not found in clone, so this edge could not have been created.", nameof(CuValidationGraph), edge.ToString(), edge.From.Name);
                }
                if (toNode == null)
                {
                    Log.Error("{0}: Error when cloning {0}. When cloning edge {1}, node {2} was not found in clone, so this edge could not have been created.", nameof(CuValidationGraph), edge.ToString(), edge.To.Name);
                }
            }
            return clone;
        }

        public override CuValidationGraphNode CreateNode(IIDentifiable data, string name = null)
        {
            // The name comes from the occurrence when the data is a BaseOccurrence, otherwise it
            // is empty, and the name argument is ignored.
            return new CuValidationGraphNode(data, (data as BaseOccurrence)?.Name ?? string.Empty);
        }

        public override CuValidationGraphEdge CreateEdge(CuValidationGraphNode node1, CuValidationGraphNode node2, double? cost)
        {
            // The cost argument is ignored, so edges in this graph never take a cost from here.
            return new CuValidationGraphEdge(node1, node2);
        }

        protected override Graph<IIDentifiable, CuValidationGraphNode, CuValidationGraphEdge> NewInstance()
        {
            return new CuValidationGraph();
        }

        protected override IEnumerable<IMainEdgeCalculationEdge<CuValidationGraphMultiEdge>> GetMainEdgeCandidates(FlexBaseOrganizer organizer)
        {
            // Multi-edges whose both endpoints resolve to OccEndPointLeadingPart are excluded from
            // the candidates.
            return GetMainEdges().WhereNot(edge => organizer.GetOccurrenceByID(edge.FromNode.ID) is OccEndPointLeadingPart &&
                                                   organizer.GetOccurrenceByID(edge.ToNode.ID) is OccEndPointLeadingPart);
        }

        protected override Comparison<IMainEdgeCalculationEdge<CuValidationGraphMultiEdge>> GetEdgeComparison()
        {
            // Sorts ascending by Instance. For example, Instances 1 and 2 give -1, so the first
            // edge comes first.
            return (e1, e2) => e1.Instance > e2.Instance ? 1 : e2.Instance > e1.Instance ? -1 : 0;
        }

        protected override IEnumerable<CuValidationGraphEdge>[] GetCycles()
        {
            // Parallel edges are merged first, so each pair of nodes appears as one edge in any
            // cycle found.
            return WithFlattenEdges().FindCycles().ToArray();
        }

        protected override bool IsAllowedCycle(IEnumerable<CuValidationGraphEdge> cycle, IMainEdgeCalculationEdge<CuValidationGraphMultiEdge> edge)
        {
            return OccCableUnit.IsCycleAllowed(edge.Instance, cycle);
        }

        /// <summary>
        /// Turns an edge's object into a sequence. A single occurrence gives one element, an
        /// occurrence collection is returned as is, and null or anything else gives an empty
        /// sequence.
        /// </summary>
        internal static IEnumerable<BaseOccurrence> GetOccurencesFromEdge(CuValidationGraphEdge edge)
        {
            switch (edge.Object)
            {
                case BaseOccurrence bo:
                    return Enumerable.Repeat(bo, 1);
                case IEnumerable<BaseOccurrence> objects:
                    return objects;
                default:
                    return Enumerable.Empty<BaseOccurrence>();
            }
        }
    }
}
