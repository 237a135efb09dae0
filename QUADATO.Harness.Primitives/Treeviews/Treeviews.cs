// The program's tree views over the AdvTree replacement: nodes carrying data, a multi-select tree with a hover
// highlight and sortable children, and the style names the trees share.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.Primitives.Treeviews
{
    /// <summary>A node of the program's trees.</summary>
    public class TreeNodeAdv : Node
    {
        public TreeNodeAdv()
        {
        }

        public TreeNodeAdv(string text) : base(text)
        {
        }

        /// <summary>When false the children keep the order they were added in (the tree does not sort them).</summary>
        public bool SortableChildren { get; set; } = true;

        /// <summary>A node that is thrown away: drops its child nodes and what it carries, so nothing keeps them alive.</summary>
        public virtual void Dispose()
        {
            Nodes.Clear();
            Tag = null;
        }
    }

    /// <summary>A tree node that carries the object it shows.</summary>
    public class DatTreeNode<T> : TreeNodeAdv
    {
        public DatTreeNode()
        {
        }

        public DatTreeNode(T data)
        {
            Data = data;
        }

        public DatTreeNode(string text, T data) : base(text)
        {
            Data = data;
        }

        /// <summary>A node with a name (its key, e.g. of a fixed group node) besides its text.</summary>
        public DatTreeNode(string name, string text, T data) : base(text)
        {
            Name = name;
            Data = data;
        }

        public T Data { get; set; }

        public override void Dispose()
        {
            base.Dispose();
            Data = default(T);
        }
    }

    /// <summary>
    /// A tree with several selected nodes, a highlighted node (the one under the mouse), node styles chosen per node and
    /// children sorted by <see cref="CompareNodes"/>. <see cref="SelectChanged"/> is raised only when the set of selected
    /// nodes really changed.
    /// </summary>
    public class MultiSelectTreeView : AdvTree
    {
        private TreeNodeAdv _highlighted;
        private bool _selectChanging;

        /// <summary>Names of the nodes selected before the current change (see <see cref="SetPreviouslySelectedNodeIDs"/>).</summary>
        protected Dictionary<string, string> _previouslySelectedNodeIDs = new Dictionary<string, string>();

        public MultiSelectTreeView()
        {
            MultiSelect = true;
            MultiSelectRule = eMultiSelectRule.AnyNode;
            BeforeNodeSelect += (s, e) => StoreSelection();
            SelectionChanged += (s, e) => RaiseSelectChangedIfNew();
            // The node styles the trees choose per node (see GetNodeStyle): hidden items grey, anchored items bold blue.
            Styles.Add(new ElementStyle { Name = TreeViewStd.StyleGrayed, TextColor = System.Drawing.SystemColors.GrayText });
            Styles.Add(new ElementStyle { Name = TreeViewStd.StyleAnchored, TextColor = System.Drawing.Color.DarkBlue });
            Styles.Add(new ElementStyle { Name = TreeViewStd.StyleAnchoredGray, TextColor = System.Drawing.Color.SteelBlue });
        }

        /// <summary>Raised before the highlighted node changes; the node is the new one, cancel keeps the old.</summary>
        public event AdvTreeNodeCancelEventHandler HighLightChanging;

        public event EventHandler HighLightChanged;

        /// <summary>Raised when the set of selected nodes changed.</summary>
        public event EventHandler SelectChanged;

        /// <summary>The node under the mouse (or set in code); null for none.</summary>
        public TreeNodeAdv HighlightedNode
        {
            get => _highlighted;
            set
            {
                if (ReferenceEquals(_highlighted, value)) return;
                var e = new AdvTreeNodeCancelEventArgs(eTreeAction.Code, value);
                HighLightChanging?.Invoke(this, e);
                if (e.Cancel) return;
                _highlighted = value;
                OnHighligtedNodeChanged(value);
                HighLightChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        protected virtual void OnHighligtedNodeChanged(TreeNodeAdv n)
        {
        }

        /// <summary>Removes every node (and the selection and highlight with them).</summary>
        public virtual void ClearNodes()
        {
            BeginUpdate();
            try
            {
                _highlighted = null;
                SelectedNodes.Clear();
                Nodes.Clear();
            }
            finally { EndUpdate(); }
        }

        public void ExpandAllNodes() => ExpandAll();

        public void CollapseAllNodes() => CollapseAll();

        /// <summary>Expands the parents of the selected nodes and scrolls the first one into view.</summary>
        public void EnsureSelectedItemsVisible()
        {
            foreach (Node n in SelectedNodes)
                for (Node p = n.Parent; p != null; p = p.Parent) p.Expanded = true;
            SelectedNodes.FirstOrDefault()?.EnsureVisible();
        }

        /// <summary>Order of two sibling nodes: by text; <paramref name="ascend"/> false reverses it.</summary>
        protected virtual int CompareNodes(TreeNodeAdv a, TreeNodeAdv b, bool ascend)
        {
            int res = string.Compare(a?.Text, b?.Text, StringComparison.CurrentCultureIgnoreCase);
            return ascend ? res : -res;
        }

        /// <summary>The style of a node; null leaves the node's own style.</summary>
        protected virtual ElementStyle GetNodeStyle(TreeNodeAdv node) => node?.Style;

        /// <summary>Sorts the children of <paramref name="parent"/> (the top nodes when null), deep, skipping nodes with <see cref="TreeNodeAdv.SortableChildren"/> false.</summary>
        public void SortNodes(Node parent = null, bool ascend = true)
        {
            NodeCollection nodes = parent == null ? Nodes : parent.Nodes;
            if (!(parent is TreeNodeAdv t) || t.SortableChildren) nodes.Sort(new Comparer(this, ascend));
            foreach (Node n in nodes) SortNodes(n, ascend);
        }

        /// <summary>Gives every node the style <see cref="GetNodeStyle"/> chooses.</summary>
        public void UpdateNodeStyles()
        {
            foreach (TreeNodeAdv n in AllNodes(Nodes).OfType<TreeNodeAdv>())
            {
                ElementStyle s = GetNodeStyle(n);
                if (s != null) n.Style = s;
            }
            Invalidate();
        }

        protected static IEnumerable<Node> AllNodes(NodeCollection nodes)
        {
            foreach (Node n in nodes)
            {
                yield return n;
                foreach (Node c in AllNodes(n.Nodes)) yield return c;
            }
        }

        /// <summary>Remembers which nodes are selected before a change.</summary>
        protected virtual void SetPreviouslySelectedNodeIDs()
        {
            foreach (Node n in SelectedNodes)
            {
                string id = n.Name ?? n.Text ?? string.Empty;
                if (!_previouslySelectedNodeIDs.ContainsKey(id)) _previouslySelectedNodeIDs.Add(id, string.Empty);
            }
        }

        /// <summary>True when the selected nodes are exactly the ones remembered before the change.</summary>
        protected virtual bool AreSelectedNodePartOfPreviouslySelectedNodeIDs()
        {
            var now = new HashSet<string>(SelectedNodes.Select(n => n.Name ?? n.Text ?? string.Empty));
            return now.Count == _previouslySelectedNodeIDs.Count && now.All(_previouslySelectedNodeIDs.ContainsKey);
        }

        private void StoreSelection()
        {
            if (_selectChanging) return;
            _selectChanging = true;
            _previouslySelectedNodeIDs.Clear();
            SetPreviouslySelectedNodeIDs();
        }

        private void RaiseSelectChangedIfNew()
        {
            bool same = _selectChanging && AreSelectedNodePartOfPreviouslySelectedNodeIDs();
            _selectChanging = false;
            _previouslySelectedNodeIDs.Clear();
            if (!same) SelectChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HighlightedNode = GetNodeAt(e.X, e.Y) as TreeNodeAdv;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HighlightedNode = null;
        }

        private class Comparer : IComparer
        {
            private readonly MultiSelectTreeView _tree;
            private readonly bool _ascend;

            public Comparer(MultiSelectTreeView tree, bool ascend)
            {
                _tree = tree;
                _ascend = ascend;
            }

            public int Compare(object x, object y) => _tree.CompareNodes(x as TreeNodeAdv, y as TreeNodeAdv, _ascend);
        }
    }

    /// <summary>A plain tree with the program's look; holds the names of the node styles the trees share.</summary>
    public class TreeViewStd : MultiSelectTreeView
    {
        public const string StyleGrayed = "grayed";
        public const string StyleAnchored = "anchored";
        public const string StyleAnchoredGray = "anchoredGray";
    }
}
