/*
 * Shows occurrences as nodes of a multi-select tree and keeps that tree in step with the project
 * through named events. Attach registers the handlers on the shared EventProvider and Detach
 * removes them. The _nodes map ties each occurrence ID, and each special node's name, to the tree
 * nodes that show it, so the add, rename, style, remove and sort handlers can reach every copy of
 * an entity. Derived trees build nodes in T_Added and T_Added_Relation through AddNode, which
 * records the mapping and subscribes to the occurrence's change events; RemoveRecursive and
 * CleanInternal undo both. Sibling order comes from CompareNodes, and a begin-update event defers
 * sorting to the matching end-update.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

#endregion

namespace QUADATO.Harness.AppCore.StudioCommon.TreeView
{
    /// <summary>
    /// Derived trees must supply node creation for added occurrences and added relations, and may
    /// override the special nodes, styles, comparison and event handlers.
    /// </summary>
    public abstract class EntityTreeViewEx
        : MultiSelectTreeView
    {
        #region Fields

        /// <summary>
        /// Set by Attach and cleared by Detach; Attach checks it so that a second call does not
        /// register every handler again.
        /// </summary>
        protected bool _isTreeviewAttached;

        /// <summary>
        /// ERP-15215
        /// </summary>
        protected One2N<DatTreeNodeEx<BaseOccurrence>> _nodes;

        /// <summary>
        /// ERP-15215
        /// </summary>
        protected List<DatTreeNodeEx<BaseOccurrence>> _specialNodes;

        #endregion

        #region EventDelegates

        /// <summary>
        /// Signature of AfterDragDrop: the node that was moved and the node it was dropped on.
        /// </summary>
        public delegate void DragDropDelegate(
            DatTreeNodeEx<BaseOccurrence> dragged,
            DatTreeNodeEx<BaseOccurrence> target);

        #endregion

        /// <summary>
        /// The collections are created before CreateSpecialNodes so that an override can fill
        /// _specialNodes; that virtual call runs before any derived constructor body. The settings
        /// allow free multi-select, keep the selection visible without focus, select whole rows,
        /// drag one node at a time and turn off type-ahead search.
        /// </summary>
        protected EntityTreeViewEx()
        {
            _nodes = new One2N<DatTreeNodeEx<BaseOccurrence>>();
            _specialNodes = new List<DatTreeNodeEx<BaseOccurrence>>();
            CreateSpecialNodes();
            MultiSelectRule = eMultiSelectRule.AnyNode;
            HideSelection = false;
            FullRowSelect = true;
            MultiNodeDragDropAllowed = false;
            KeyboardSearchEnabled = false;
        }

        #region IMPLEMENT

        protected abstract void T_Added(object sender, EPEventArg e);

        protected abstract void T_Added_Relation(object sender, EPEventArg e);

        /// <summary>
        /// Hands the old-to-new ID pairs to the map's renumbering and does nothing once
        /// DisposeInternal has nulled the map.
        /// </summary>
        public void RenumberEntities(Dictionary<string, string> oldNewIDs)
        {
            if (_nodes != null)
            {
                _nodes.RenumberInternalList(oldNewIDs);
            }
        }

        /// <summary>
        /// ERP-15215
        /// </summary>
        public List<DatTreeNodeEx<BaseOccurrence>> GetNodeByEntity(BaseOccurrence occurrence)
        {
            // A null or unknown occurrence gives a new empty list, so callers can loop over the
            // result without a null check.
            if (occurrence == null)
            {
                return new List<DatTreeNodeEx<BaseOccurrence>>();
            }
            var id = occurrence.ID;
            if (_nodes.Contains(id))
            {
                return _nodes.GetSlaves(id);
            }
            return new List<DatTreeNodeEx<BaseOccurrence>>();
        }

        /// <summary>
        /// Refreshes every node of the occurrence: text from TreeViewName, the image through
        /// ImageRequest, and its place among siblings, since a new name can change the order.
        /// Sorting is skipped inside an update block or while global sorting is blocked.
        /// </summary>
        public void UpdateNode(BaseOccurrence occ)
        {
            if (occ == null)
            {
                return;
            }
            if (_nodes.Contains(occ.ID))
            {
                foreach (var node in _nodes.GetSlaves(occ.ID))
                {
                    string newText = occ.TreeViewName;
                    // The text is assigned only when it differs, so unchanged names cause no text
                    // update.
                    if (node.Text != newText)
                    {
                        node.Text = newText;
                    }
                    SetImage(node);
                    if (_allowSort && _allowSortingGlobal)
                    {
                        SortSiblings(node);
                    }
                }
            }
        }

        /// <summary>
        /// Registers twelve event names, each with its own handler; the abstract T_Added and
        /// T_Added_Relation come from the derived tree.
        /// </summary>
        public virtual void Attach()
        {
            if (!_isTreeviewAttached)
            {
                Singleton<EventProvider>.Instance.Register(NamedEvents.TreeView_Clear, T_Clear);
                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_Added, T_Added);
                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_Removed, T_Removed);
                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_Renamed, T_Added_Renamed);
                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_Added_Relation, T_Added_Relation);
                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_RelationRemoved, T_RelationRemoved);
                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_TreeView_Refresh, TreeView_Refresh);
                Singleton<EventProvider>.Instance.Register(NamedEvents.TreeView_BeginUpdate, TreeView_BeginUpdate);
                Singleton<EventProvider>.Instance.Register(NamedEvents.TreeView_EndUpdate, TreeView_EndUpdate);
                Singleton<EventProvider>.Instance.Register(NamedEvents.TreeView_SortNode, TreeView_SortNode);
                Singleton<EventProvider>.Instance.Register(NamedEvents.TreeView_BlockSortingGlobal, TreeView_BlockSortingGlobal);
                Singleton<EventProvider>.Instance.Register(NamedEvents.TreeView_UnblockSortingGlobal, TreeView_UnblockSortingGlobal);
            }
            _isTreeviewAttached = true;
        }

        /// <summary>
        /// Removes the same twelve pairs without checking the flag, so it can run whether or not
        /// Attach did.
        /// </summary>
        public virtual void Detach()
        {
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.TreeView_Clear, T_Clear);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_Added, T_Added);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_Removed, T_Removed);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_Renamed, T_Added_Renamed);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_Added_Relation, T_Added_Relation);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_RelationRemoved, T_RelationRemoved);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_TreeView_Refresh, TreeView_Refresh);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.TreeView_BeginUpdate, TreeView_BeginUpdate);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.TreeView_EndUpdate, TreeView_EndUpdate);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.TreeView_SortNode, TreeView_SortNode);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.TreeView_BlockSortingGlobal, TreeView_BlockSortingGlobal);
            Singleton<EventProvider>.Instance.DeRegister(NamedEvents.TreeView_UnblockSortingGlobal, TreeView_UnblockSortingGlobal);
            _isTreeviewAttached = false;
        }

        /// <summary>
        /// CleanInternal empties _specialNodes, so CreateSpecialNodes builds fresh ones; they only
        /// appear in the tree once LoadSpecialNodes runs.
        /// </summary>
        protected void ClearContent()
        {
            CleanInternal();
            CreateSpecialNodes();
        }

        /// <summary>
        /// Both collections are left null, so ClearContent, AddNode and the lookups cannot be used
        /// afterwards.
        /// </summary>
        public virtual void DisposeInternal()
        {
            CleanInternal();
            _nodes = null;
            _specialNodes = null;
        }

        /// <summary>
        /// Switched by the block and unblock sorting events and true by default; while false,
        /// UpdateNode and TreeView_EndUpdate skip sorting.
        /// </summary>
        public bool AllowSortingGlobal
        {
            get => _allowSortingGlobal;
            set => _allowSortingGlobal = value;
        }

        private bool _allowSortingGlobal = true;

        #region Sorting and walking the nodes (the tree base has none)

        /// <summary>Off between BeginUpdateTreeView and EndUpdateTreeView: nodes added meanwhile are sorted once at the end.</summary>
        protected bool _allowSort = true;

        /// <summary>The order of sibling nodes: <see cref="CompareNodes"/> ascending; a tree may give its own.</summary>
        protected virtual System.Collections.IComparer GetComparer()
        {
            return new NodeComparer(this);
        }

        /// <summary>Sorts <paramref name="nodes"/> by <paramref name="comparer"/>; with <paramref name="recursive"/> also the children of each, skipping nodes whose children keep their order.</summary>
        protected void InnerSort(NodeCollection nodes, System.Collections.IComparer comparer, bool recursive)
        {
            if (nodes == null || comparer == null)
                return;
            nodes.Sort(comparer);
            if (!recursive)
                return;
            foreach (Node n in nodes)
            {
                // A child that is not a TreeNodeAdv is always descended into; only a TreeNodeAdv
                // can opt out by setting SortableChildren to false.
                if (!(n is TreeNodeAdv t) || t.SortableChildren)
                    InnerSort(n.Nodes, comparer, true);
            }
        }

        /// <summary>Sorts the node among its siblings (unless its parent keeps its children's order).</summary>
        protected void SortSiblings(Node node)
        {
            if (node == null)
                return;
            // A parent that keeps its children's order also blocks sorting one node among those
            // children.
            if (node.Parent is TreeNodeAdv parent && !parent.SortableChildren)
                return;
            // A node with no parent is top-level, so it is sorted within the tree's own Nodes.
            InnerSort(node.Parent != null ? node.Parent.Nodes : Nodes, GetComparer(), false);
        }

        /// <summary>Sorts everything below the top nodes; the top nodes (the fixed groups) keep their order.</summary>
        protected void SortAllExceptRootLevel()
        {
            // One comparer serves the whole pass; the top-level collection itself is never sorted.
            System.Collections.IComparer comparer = GetComparer();
            foreach (Node n in Nodes)
            {
                if (!(n is TreeNodeAdv t) || t.SortableChildren)
                    InnerSort(n.Nodes, comparer, true);
            }
        }

        /// <summary>Calls <paramref name="action"/> for every node of the tree, parents before their children (on a copy: the action may change the tree).</summary>
        public void ForEachNode(Action<TreeNodeAdv> action)
        {
            // OfType leaves out nodes that are not TreeNodeAdv, so they reach neither the action
            // nor GetAllNodes.
            foreach (TreeNodeAdv n in AllNodes(Nodes).OfType<TreeNodeAdv>().ToList())
                action(n);
        }

        /// <summary>Whether a child of <paramref name="parent"/> (with <paramref name="deep"/>, any node below it) has the name <paramref name="key"/>.</summary>
        protected bool ContainsSubNodeByKey(Node parent, string key, bool deep)
        {
            // Depth-first and stops at the first match; it compares Name, which for special nodes
            // is also their key in _nodes.
            if (parent == null)
                return false;
            foreach (Node n in parent.Nodes)
            {
                if (n.Name == key)
                    return true;
                if (deep && ContainsSubNodeByKey(n, key, true))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adapts CompareNodes to the non-generic IComparer that NodeCollection.Sort takes and
        /// always asks for ascending order. Items that are not TreeNodeAdv arrive as null, and
        /// CompareNodes then treats them like nodes without data.
        /// </summary>
        private sealed class NodeComparer : System.Collections.IComparer
        {
            private readonly EntityTreeViewEx _tree;

            public NodeComparer(EntityTreeViewEx tree)
            {
                _tree = tree;
            }

            public int Compare(object x, object y) => _tree.CompareNodes(x as TreeNodeAdv, y as TreeNodeAdv, true);
        }

        #endregion

        /// <summary>
        /// Hook for derived trees to fill _specialNodes; called from the constructor and from every
        /// ClearContent.
        /// </summary>
        protected virtual void CreateSpecialNodes()
        {
        }

        /// <summary>
        /// Reached only when both nodes carry data of the same runtime type and have equal
        /// priority. The base comparison decides first, and a tie falls back to the IDs, which
        /// gives equal names a fixed order. For example, two nodes named alike with IDs "A7" and
        /// "A3" tie in the base comparison; ascending, "A7".CompareTo("A3") is positive, so the A3
        /// node comes first.
        /// </summary>
        protected virtual int NodeCompSameTypes(
            DatTreeNodeEx<BaseOccurrence> r1,
            DatTreeNodeEx<BaseOccurrence> r2,
            bool ascend)
        {
            int res = base.CompareNodes(r1, r2, ascend);
            if (res == 0)
            {
                res =
                    (ascend
                        ? 1
                        : -1)
                   *
                    r1.Data.ID.CompareTo(r2.Data.ID);
            }
            return res;
        }

        /// <summary>
        /// Three of the four anchor and visibility combinations map to a named entry of Styles; a
        /// visible occurrence that is not anchored gets null.
        /// </summary>
        protected virtual ElementStyle GetNodeStyleByOccurrence(BaseOccurrence occ)
        {
            if (!occ.Anchored && !occ.Visible)
            {
                return Styles[TreeViewStd.StyleGrayed];
            }
            if (occ.Anchored && !occ.Visible)
            {
                return Styles[TreeViewStd.StyleAnchoredGray];
            }
            if (occ.Anchored && occ.Visible)
            {
                return Styles[TreeViewStd.StyleAnchored];
            }
            return null;
        }

        /// <summary>
        /// Raised by SetImage with the node as sender; a handler picks another image by changing
        /// the int in the arguments.
        /// </summary>
        public event EventHandlerT<int> ImageRequest;

        /// <summary>
        /// Raises AfterDragDrop with the moved node and the target; nothing happens when there are
        /// no subscribers.
        /// </summary>
        protected virtual void OnAfterDragDrop(DatTreeNodeEx<BaseOccurrence> dragged,
            DatTreeNodeEx<BaseOccurrence> target)
        {
            AfterDragDrop?.Invoke(dragged, target);
        }

        public event DragDropDelegate AfterDragDrop;

        /// <summary>
        /// The node shows Name, while UpdateNode later writes TreeViewName. If the predicate, by
        /// default the occurrence's TreeNodeVisible, rejects the occurrence, null is returned and
        /// nothing is added, subscribed or recorded. Otherwise the style handlers are subscribed,
        /// the style is set, and the node is added to nodeCol and then recorded under the
        /// occurrence ID.
        /// </summary>
        protected DatTreeNodeEx<BaseOccurrence> AddNode(BaseOccurrence occ, NodeCollection nodeCol,
            Predicate<BaseOccurrence> treeNodeVisible = null)
        {
            DatTreeNodeEx<BaseOccurrence> node = new(occ.Name, occ);
            // This also makes InnerSort, SortSiblings and SortAllExceptRootLevel skip this node's
            // children unless a derived tree turns the flag back on.
            node.SortableChildren = false; //important on high performance
            if (treeNodeVisible == null)
            {
                treeNodeVisible = occurrence => occurrence.TreeNodeVisible;
            }
            if (treeNodeVisible.Invoke(occ))
            {
                occ.VisibleChanged += B_VisibleChanged;
                occ.AnchorChanged += B_AnchorChanged;
                node.Style = GetNodeStyleByOccurrence(occ);
                nodeCol.Add(node);
                // ERP-15215
                try
                {
                    _nodes.AddRelation(occ.ID, node);
                }
                catch
                {
                }
                return node;
            }
            return null;
        }

        protected void RemoveRecursive(DatTreeNodeEx<BaseOccurrence> node)
        {
            // Children are handled first, over a copied array, because each removal changes the
            // collection being walked.
            foreach (Node child in
                node
                .Nodes
                .ToEnumerable()
                .ToArray())
            {
                // Only children of the data node type recurse; other child nodes leave the tree
                // with their parent's Remove.
                if (child is DatTreeNodeEx<BaseOccurrence> bo)
                {
                    RemoveRecursive(bo);
                }
            }
            // ERP-15215
            var bocc = node.Data;
            if (bocc != null)
            {
                // The node leaves the map first, so the count below reflects only the nodes that
                // remain.
                _nodes.RemoveRelations(bocc.ID, node);
                // The style handlers stay attached while any other node still shows the
                // occurrence, because those nodes still need style updates.
                if ((node.Data != null) && (_nodes.GetSlaves(bocc.ID).Count == 0))
                {
                    node.Data.VisibleChanged -= B_VisibleChanged;
                    node.Data.AnchorChanged -= B_AnchorChanged;
                }
            }
            // Data is cleared before Remove, so later code sees the removed node as an empty node.
            node.Data = null;
            node.Remove();
        }

        protected void SetImage(DatTreeNodeEx<BaseOccurrence> n)
        {
            // Always set the image index to allow that an object request can override this index.
            if (ImageRequest != null)
            {
                EventArgs<int> o = new(n.ImageIndex);
                ImageRequest(n, o);
                // The index is written back only when a handler changed it; without subscribers
                // the image stays as it is.
                if (o.Object != n.ImageIndex)
                {
                    n.ImageIndex = o.Object;
                }
            }
        }

        /// <summary>
        /// Special nodes are keyed by Name rather than by an occurrence ID, so GetNodeByEntity
        /// finds them only when an occurrence's ID equals that name. In the designer no nodes are
        /// added.
        /// </summary>
        protected void LoadSpecialNodes()
        {
            if (Utils.IsInDesigner())
            {
                return;
            }
            foreach (DatTreeNodeEx<BaseOccurrence> node in _specialNodes)
            {
                Nodes.Add(node);
                _nodes.AddRelation(node.Name, node);
            }
        }

        /// <summary>
        /// Orders nodes by full type name and applies order, which is +1 or -1 from CompareNodes.
        /// For example, with order 1 a node of type "Ns.Alpha" sorts before one of type "Ns.Beta".
        /// </summary>
        protected virtual int CompareDifferentTypes(DatTreeNodeEx<BaseOccurrence> node1, DatTreeNodeEx<BaseOccurrence> node2,
            int order)
        {
            return order * node1.Data.GetType().ToString().CompareTo(node2.Data.GetType().ToString());
        }

        /// <summary>
        /// Priority decides first when both nodes are of the data node type; equal priority, or a
        /// node of another type, moves on to the checks for missing data.
        /// </summary>
        protected override int CompareNodes(TreeNodeAdv a, TreeNodeAdv b, bool ascend)
        {
            //1 for ascending, -1 for descending
            int mult = ascend
                ? 1
                : -1;
            DatTreeNodeEx<BaseOccurrence> nodeA = a as DatTreeNodeEx<BaseOccurrence>;
            DatTreeNodeEx<BaseOccurrence> nodeB = b as DatTreeNodeEx<BaseOccurrence>;
            int res = 0;
            if ((nodeA != null) && (nodeB != null))
            {
                res = nodeA.Priority.CompareTo(nodeB.Priority);
            }
            if (res == 0)
            {
                if ((nodeA?.Data == null) && (nodeB?.Data != null))
                {
                    return -mult; //we always want empty nodes at bottom
                }
                if ((nodeB?.Data == null) && (nodeA?.Data != null))
                {
                    return mult; //we always want empty nodes at bottom
                }
                if ((nodeB?.Data == null) || (nodeA?.Data == null)) //are both nodes empty?
                {
                    return base.CompareNodes(a, b, ascend); //we cant make any assumption
                }
            }
            // Every tie that reaches this point has data on both nodes: the same runtime type goes
            // to NodeCompSameTypes and different types go to type-name order.
            if (res == 0)
            {
                if (nodeA.Data.GetType() == nodeB.Data.GetType())
                {
                    return NodeCompSameTypes(nodeA, nodeB, ascend);
                }
                return CompareDifferentTypes(nodeA, nodeB, mult);
            }
            // The priority result is flipped when descending. For example, priorities 1 and 3
            // ascending give a negative result, so the priority-1 node comes first.
            return mult * res;
        }

        /// <summary>
        /// Nodes without an occurrence use the tree's NodeStyle; all others get the same style that
        /// AddNode and the change handlers assign.
        /// </summary>
        protected override ElementStyle GetNodeStyle(TreeNodeAdv node)
        {
            DatTreeNodeEx<BaseOccurrence> tnode = node as DatTreeNodeEx<BaseOccurrence>;
            if (tnode?.Data == null)
            {
                return NodeStyle;
            }
            return GetNodeStyleByOccurrence(tnode.Data);
        }

        /// <summary>
        /// Records the occurrence IDs of the current selection in the base's dictionary; only the
        /// keys matter. Nodes without data are skipped, and an entity selected through two nodes
        /// counts once.
        /// </summary>
        protected override void SetPreviouslySelectedNodeIDs()
        {
            foreach (TreeNodeAdv node in SelectedNodes)
            {
                if (node is not DatTreeNodeEx<BaseOccurrence>)
                {
                    continue;
                }
                DatTreeNodeEx<BaseOccurrence>
                    a = node as DatTreeNodeEx<BaseOccurrence>;
                if ((a.Data != null) && (!_previouslySelectedNodeIDs.ContainsKey(a.Data.ID)))
                {
                    _previouslySelectedNodeIDs.Add(a.Data.ID, string.Empty);
                }
            }
        }

        /// <summary>
        /// Compares the two ID sets in both directions, so the result is true only when they are
        /// equal. For example, with {A, B} recorded, selecting two nodes of A and one of B gives
        /// {A, B} and true; selecting only A leaves B unmatched and gives false.
        /// </summary>
        protected override bool AreSelectedNodePartOfPreviouslySelectedNodeIDs()
        {
            Dictionary<string, string> newDic = new();
            foreach (TreeNodeAdv node in SelectedNodes)
            {
                if (node is not DatTreeNodeEx<BaseOccurrence>)
                {
                    continue;
                }
                if (node is DatTreeNodeEx<BaseOccurrence> tn &&
                    (tn.Data != null &&
                     (!newDic.ContainsKey(tn.Data.ID))))
                {
                    newDic.Add(tn.Data.ID, string.Empty);
                }
            }
            foreach (string l in newDic.Keys)
            {
                if (!_previouslySelectedNodeIDs.ContainsKey(l))
                {
                    return false;
                }
            }
            foreach (string l in _previouslySelectedNodeIDs.Keys)
            {
                if (!newDic.ContainsKey(l))
                {
                    return false;
                }
            }
            return true;
        }

        protected virtual void T_Added_Renamed(object sender, EPEventArg e)
        {
            if (e.Data == null)
            {
                return;
            }
            if (e.Data.Length == 0)
            {
                return;
            }
            // The renamed occurrence must be the first element of Data; anything else is ignored.
            if ((e.Data[0] as BaseOccurrence) is not { } occ)
            {
                return;
            }
            UpdateNode(occ);
        }

        protected virtual void T_Removed(object sender, EPEventArg e)
        {
            if (_nodes == null)
            {
                return;
            }
            if ((e.Data == null) || (_nodes == null))
            {
                return;
            }
            if (e.Data.Length == 0)
            {
                return;
            }
            if (e.Data[0] as BaseOccurrence is not { } occ)
            {
                return;
            }
            // Every node of the occurrence is removed with its subtree between BeginUpdate and
            // EndUpdate.
            BeginUpdate();
            if (occ != null)
            {
                foreach (var node in _nodes.GetSlaves(occ.ID))
                {
                    RemoveRecursive(node);
                }
            }
            EndUpdate();
        }

        protected virtual void T_RelationRemoved(object sender, EPEventArg e)
        {
            if (e.Data == null)
            {
                return;
            }
            if (e.Data.Length == 0)
            {
                return;
            }
            // The first element of Data must be the relation: a list of masters and one slave.
            if (e.Data[0]
                    as RelMasterSlave<List<BaseOccurrence>, BaseOccurrence> is not { } rel)
            {
                return;
            }
            // The slave is swapped for its TreeViewNodeOccurrence before the lookup, and the swap
            // is written into the relation object that the event carries.
            rel.Slave = rel.Slave.TreeViewNodeOccurrence;
            var slaveNodes = _nodes.GetSlaves(rel.Slave.ID);
            // The master nodes go into a HashSet so that each parent check in the filter below is
            // a set lookup.
            var parentNodes = rel.Master
                .SelectMany(masterN => _nodes.GetSlaves(masterN.ID))
                .ToHashSet();
            BeginUpdate();
            // Only slave nodes whose direct parent is a node of one of the masters are removed.
            // For example, if S is shown under the nodes of M1 and M2 and the relation to M1 is
            // removed, the S node under M1 goes and the one under M2 stays.
            foreach (var slaveNode in
                slaveNodes
                .Where(slaveN => parentNodes.Contains(slaveN.Parent)))
            {
                RemoveRecursive(slaveNode);
            }
            EndUpdate();
        }

        /// <summary>
        /// Pairs with TreeView_EndUpdate; while _allowSort is false, UpdateNode leaves sibling
        /// order alone.
        /// </summary>
        protected virtual void TreeView_BeginUpdate(object sender, EPEventArg e)
        {
            BeginUpdate();
            _allowSort = false;
        }

        protected virtual void TreeView_BlockSortingGlobal(object sender, EPEventArg e)
        {
            AllowSortingGlobal = false;
        }

        protected virtual void TreeView_UnblockSortingGlobal(object sender, EPEventArg e)
        {
            AllowSortingGlobal = true;
        }

        /// <summary>
        /// Catches up on all sorting skipped since the begin-update event with one pass below the
        /// top level, unless global sorting is blocked; top-level nodes keep their order.
        /// </summary>
        protected virtual void TreeView_EndUpdate(object sender, EPEventArg e)
        {
            _allowSort = true;
            if (_allowSortingGlobal)
            {
                SortAllExceptRootLevel();
            }
            EndUpdate();
        }

        protected virtual void TreeView_SortNode(object sender, EPEventArg e)
        {
            try
            {
                BeginUpdate();
                // The ID is taken from the string elements of Data through SingleOrDefaultSafe;
                // when that gives null, nothing is sorted.
                if ((e.Data.OfType<string>().ToArray().SingleOrDefaultSafe() is { } id)
                 && (GetComparer() is { } comparer))
                {
                    foreach (var entityNode in GetAllNodes().OfType<DatTreeNodeEx<BaseOccurrence>>().
                                 Where(node => node.Data is { } occ && occ.ID == id))
                    {
                        // Sorts only the direct children of each node of that occurrence and does
                        // not check SortableChildren, unlike the other sorting paths.
                        InnerSort(entityNode.Nodes, comparer, false);
                    }
                }
            }
            finally
            {
                // The finally block pairs EndUpdate with BeginUpdate even when a step throws.
                EndUpdate();
            }
        }

        #endregion

        /// <summary>
        /// Empty hook for derived trees that react to a changed environment.
        /// </summary>
        public virtual void OnSettingsChanged(UVPEnvironment environment)
        {
        }

        /// <summary>
        /// The sender must be the occurrence itself; the style is computed once and applied to
        /// every node that shows it.
        /// </summary>
        protected void B_VisibleChanged(object sender, EventArgs e)
        {
            if (sender is not BaseOccurrence occ)
            {
                return;
            }
            if (GetNodeByEntity(occ) is not { } nodes)
            {
                return;
            }
            var nodeStyle = GetNodeStyleByOccurrence(occ);
            // set style
            foreach (DatTreeNodeEx<BaseOccurrence> node in nodes)
            {
                node.Style = nodeStyle;
            }
        }

        /// <summary>
        /// Mirrors B_VisibleChanged for anchor changes; both recompute the style because it depends
        /// on both flags.
        /// </summary>
        protected void B_AnchorChanged(object sender, EventArgs e)
        {
            if (sender is not BaseOccurrence occ)
            {
                return;
            }
            if (GetNodeByEntity(occ) is not { } nodes)
            {
                return;
            }
            var nodeStyle = GetNodeStyleByOccurrence(occ);
            // set style
            foreach (DatTreeNodeEx<BaseOccurrence> node in nodes)
            {
                node.Style = nodeStyle;
            }
        }

        /// <summary>
        /// Leaves the fresh special nodes outside the tree until LoadSpecialNodes adds them.
        /// </summary>
        protected void T_Clear(object sender, EPEventArg e)
        {
            ClearContent();
        }

        protected void TreeView_Refresh(object sender, EPEventArg e)
        {
            Refresh();
        }

        /// <summary>
        /// Order matters: handlers are detached and Data is cleared while the nodes can still be
        /// reached through the tree, and the node list is taken before Nodes.Clear empties it. Each
        /// former node is then emptied and disposed.
        /// </summary>
        private void CleanInternal()
        {
            ClearData();
            var nodeList = GetAllNodes();
            Nodes.Clear();
            _nodes.Clear();
            _specialNodes.Clear();
            foreach (var node in nodeList)
            {
                node.Nodes.Clear();
                node.Dispose();
            }
        }

        /// <summary>
        /// Returns all TreeNodeAdv nodes as a flat list, parents before their children.
        /// </summary>
        private List<TreeNodeAdv> GetAllNodes()
        {
            List<TreeNodeAdv> nodeList = new();
            ForEachNode(nodeList.Add);
            return nodeList;
        }

        private void ClearData()
        {
            // Detaches the style handlers from each node's occurrence and clears Data, so the
            // occurrences no longer call back into this tree.
            ForEachNode(node =>
            {
                if (node is DatTreeNodeEx<BaseOccurrence> tNode)
                {
                    if (tNode.Data != null)
                    {
                        tNode.Data.VisibleChanged -= B_VisibleChanged;
                        tNode.Data.AnchorChanged -= B_AnchorChanged;
                    }
                    tNode.Data = null;
                }
            });
        }

        protected enum AllowDropResult
        {
            AllowDrop = 0,
            AllowExpand = 1,
            Deny = 2
        }
    }
}
