/*
 * Builds a tree of SelectionGroup nodes for a SelectionDefinition and reads the selection back
 * from it. LoadGroups makes root nodes from the groups of first-level occurrences. It then walks
 * the group relations breadth-first, adding a TreeNode the first time a group is reached and a
 * TreeNodeRef when an already mapped group is allowed under the current node. Each node's
 * IsSelected and Selectable come from the selected occurrences and the definition's
 * CanAdd/CanRemove. The query methods turn the _groupMap nodes' IsSelected values back into groups
 * and occurrences, and they also add conditioned groups whose effect under that selection is
 * ShouldContain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
    public class GroupNodeMapper
    {
        /// <summary>
        /// Holds one real TreeNode per group, never a TreeNodeRef; RemapNodes can point an entry at
        /// another tree's node.
        /// </summary>
        private Dictionary<SelectionGroup, TreeNode> _groupMap;
        private Dictionary<BaseOccurrence, SelectionGroup> _occ2groupMap;
        private TreeNode? _root;
        private SelectionDefinition? _definition;
        /// <summary>
        /// Holds the conditioned groups of the last load; GetSelectedGroups evaluates them against
        /// the current selection.
        /// </summary>
        private List<SelectionGroup> _condionalGroups;

        public GroupNodeMapper()
        {
            Clear();
        }

        /// <summary>
        /// The root node is created on first access and discarded by Clear.
        /// </summary>
        public TreeNode RootNode => _root ??= new TreeNode();

        /// <summary>
        /// Returns null for null or unmapped groups instead of throwing.
        /// </summary>
        public TreeNode? this[SelectionGroup? g]
            => g != null && _groupMap is not null && _groupMap.TryGetValue(g, out var node) ? node : null;

        public SelectionDefinition? SelectionDefinition => _definition;

        /// <summary>
        /// When this is unset, every node is visible.
        /// </summary>
        internal Func<TreeNodeBase, bool>? ShouldDisplayTreeNodeFunc { get; set; }

        public void Clear()
        {
            _groupMap = new Dictionary<SelectionGroup, TreeNode>();
            _condionalGroups = new List<SelectionGroup>();
            _root = null;
            _definition = null;
        }

        /// <summary>
        /// Clear must run before loading again, because _groupMap.Add throws for a group that is
        /// already mapped.
        /// </summary>
        public void LoadGroups(IEnumerable<SelectionGroup> grps, SelectionDefinition def,
            IEnumerable<BaseOccurrence> selected)
        {
            _definition = def;
            var selectedHash = new HashSet<BaseOccurrence>(selected);

            var groups = grps as List<SelectionGroup> ?? grps.ToList();
            _condionalGroups = groups.Where(g => g.IsConditioned).ToList();
            // ToDictionary throws if one occurrence is an item of two groups; a first-level
            // occurrence without a group (no representant) gives no root group.
            _occ2groupMap = groups.SelectMany(g => g.Items.Select(o => new Tuple<BaseOccurrence, SelectionGroup>(o, g)))
                .ToDictionary(t => t.Item1, t => t.Item2);

            // Root groups follow the order of the first-level occurrences. Each group appears once
            // even if several of its items are first-level, and occurrences with no group are
            // skipped.
            var rootGroups = def.FirstLevelOccs.Where(_occ2groupMap.ContainsKey).Select(bo => _occ2groupMap[bo]).Distinct();

            TreeNodeBase node;
            var queue = new Queue<SelectionGroup>();
            foreach (var rg in rootGroups)
            {
                node = new TreeNode(rg);
                _groupMap.Add(rg, (TreeNode)node);
                queue.Enqueue(rg);
                UpdateNodeSelected(node, selectedHash);
                RootNode.Add(node);
                // A hidden node stays in the tree; GroupNodeFilter later lifts its children into
                // its place.
                node.TreeNodeVisible = ShouldDisplayTreenode(node);
            }

            // Every group is mapped before it is enqueued, so it is expanded only once and cyclic
            // relations still end the loop.
            while (queue.Count > 0)
            {
                var curG = queue.Dequeue();
                TreeNodeBase curN = _groupMap[curG];
                foreach (var rel in curG.Relations)
                {
                    var mate = rel.GetMate(curG);
                    TreeNode mateN;
                    if (_groupMap.TryGetValue(mate, out mateN))
                    {
                        // A mapped mate is linked back only when it is not already an ancestor of
                        // the current node, when the relation's effect on the current group is not
                        // ShouldNotContain, and when its effect on the mate is not ShouldContain.
                        if (!curN.HasParentRecursive(mateN) && rel.GetEffect(curG) != RelationPrescription.ShouldNotContain && rel.GetEffect(mate) != RelationPrescription.ShouldContain)
                        {
                            curN.Add(new TreeNodeRef(mateN));
                        }
                    }
                    else
                    {
                        // A new group is placed under the group through which the walk first
                        // reached it.
                        node = new TreeNode(mate);
                        _groupMap.Add(mate, (TreeNode)node);
                        queue.Enqueue(mate);

                        UpdateNodeSelected(node, selectedHash);
                        curN.Add(node);
                        node.TreeNodeVisible = ShouldDisplayTreenode(node);
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds map entries to the matching nodes of another tree, so later selection queries
        /// read that tree's IsSelected. Only TreeNode children are walked, so references never
        /// replace real nodes, and groups absent from that tree keep their old node.
        /// </summary>
        public void RemapNodes(TreeNode root)
        {
            var lGrp = root.LinkedObject;
            if (lGrp != null)
            {
                _groupMap[lGrp] = root;
            }

            foreach (var ch in root.Children.OfType<TreeNode>())
            {
                RemapNodes(ch);
            }
        }

        public IEnumerable<SelectionGroup> GetSelectedGroups()
        {
            // The keys come from the mapped nodes' linked groups, each paired with that node's
            // IsSelected.
            var selection = _groupMap.ToDictionary(gm => gm.Value.LinkedObject, gm => gm.Value.IsSelected);

            // A conditioned group is returned when its effect under the current selection is
            // ShouldContain, even if its node is unselected; Distinct drops a group that qualifies
            // both ways.
            return _condionalGroups.Where(cg => cg.GetEffect(selection) == RelationPrescription.ShouldContain)
                .Concat(selection.Where(kvp => kvp.Value).Select(kvp => kvp.Key))
                .Distinct();
        }

        public IEnumerable<SelectionGroup> GetSelectedGroupsOptional()
        {
            // Keeps only groups whose node can still change state.
            return GetSelectedGroups().Where(g => this[g]!.Selectable);
        }

        public IEnumerable<BaseOccurrence> GetSelectedOccs()
        {
            return GetSelectedGroups().SelectMany(g => g.Items);
        }

        public IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            return GetAllGroups().SelectMany(g => g.Items);
        }

        public IEnumerable<BaseOccurrence> GetSelectedOccsOptional()
        {
            // Yields each group's Superior occurrence, not its items, and skips groups without
            // one.
            return GetSelectedGroupsOptional().Select(g => g.Superior).WhereNotNull()!;
        }

        public IEnumerable<BaseOccurrence> GetOccurrences(TreeNodeBase node)
        {
            if (node.LinkedObject == null)
            {
                return Enumerable.Empty<BaseOccurrence>();
            }

            return node.LinkedObject.Items;
        }

        public SelectionGroup? GetGroup(BaseOccurrence occ)
        {
            if (_occ2groupMap.TryGetValue(occ, out var res))
            {
                return res;
            }

            return null;
        }

        /// <summary>
        /// Renders all mapped groups and their relations as a DOT graph.
        /// </summary>
        public void DBG_DisplayGraph()
        {
            ToDotGraph(_groupMap.Keys).Display("dot");
        }

        internal IEnumerable<SelectionGroup> GetAllGroups()
        {
            return _groupMap.Keys.Distinct();
        }

        private void UpdateNodeSelected(TreeNodeBase node, HashSet<BaseOccurrence> selected)
        {
            // A node counts as selected when any item of its group was selected. It stays
            // selectable only if it can change: a selected node needs CanRemove and an unselected
            // one needs CanAdd. For example, with sel true and CanRemove false, the node is
            // locked.
            var sel = node.LinkedObject!.Items.Any(selected.Contains);
            node.IsSelected = sel;
            node.Selectable = (sel && _definition!.CanRemove) || (!sel && _definition!.CanAdd);
        }

        private bool ShouldDisplayTreenode(TreeNodeBase relNode)
        {
            return ShouldDisplayTreeNodeFunc == null || ShouldDisplayTreeNodeFunc(relNode);
        }

        private DotGraph ToDotGraph(IEnumerable<SelectionGroup> groups)
        {
            var gl = groups as List<SelectionGroup> ?? new List<SelectionGroup>(groups);
            DotGraph dGraph = new DotGraph("SelectionGraph");

            var nDict = gl.Select(g => Tuple.Create(g, dGraph.AddNode(ToDotNode(g)))).ToDictionary();
            // Distinct turns a relation reached through more than one group into a single edge.
            // Both ends of every relation must be among the groups, or the dictionary lookup
            // throws.
            gl.SelectMany(g => g.Relations)
                .Distinct()
                .ToArray()
                .Select(r => ToDotEdge(r, nDict))
                .ForEach(dGraph.AddEdge);

            return dGraph;
        }

        private static DotEdge ToDotEdge(GroupRelation r, Dictionary<SelectionGroup, DotNode> nDict)
        {
            return new DotEdge(nDict[r.A], nDict[r.B], r.Description, true);
        }

        private DotNode ToDotNode(SelectionGroup g)
        {
            return new DotNode("{0}".FormatMe(g.Name));
        }
    }
}
