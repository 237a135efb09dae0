// Trees over data: a check-box tree that shows a tree of entities (020's ITreeEntityDescriptor: children, ID, name,
// node visibility) and asks its subclass whether a check may change, and a plain tree of items under category names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Primitives.Treeviews
{
    /// <summary>The nodes of a tree by the ID of the entity they show (one entity may show in several nodes).</summary>
    public class EntityNodeLookup<T> where T : class, ITreeEntityDescriptor<T>
    {
        private readonly Dictionary<string, List<DatTreeNode<T>>> _byId = new Dictionary<string, List<DatTreeNode<T>>>();
        private readonly List<DatTreeNode<T>> _all = new List<DatTreeNode<T>>();

        public void Add(DatTreeNode<T> node)
        {
            _all.Add(node);
            string id = node.Data?.ID ?? string.Empty;
            if (!_byId.TryGetValue(id, out List<DatTreeNode<T>> list)) _byId[id] = list = new List<DatTreeNode<T>>();
            list.Add(node);
        }

        public IEnumerable<DatTreeNode<T>> GetNodes(string id) =>
            id != null && _byId.TryGetValue(id, out List<DatTreeNode<T>> list) ? list : Enumerable.Empty<DatTreeNode<T>>();

        public IEnumerable<DatTreeNode<T>> GetAllNodes() => _all;

        public void Clear()
        {
            _byId.Clear();
            _all.Clear();
        }
    }

    /// <summary>
    /// A tree with a check box at each node, one node per entity and its shown children. A click that would change a
    /// check asks <see cref="CanChangeChecked"/> first and then reports it to <see cref="OnCheckedChanged"/>, except while
    /// the subclass itself sets checks (see <see cref="__cancelCheckEvent_Using"/>).
    /// </summary>
    public class EntityCheckboxTreeview<T> : MultiSelectTreeView where T : class, ITreeEntityDescriptor<T>
    {
        protected readonly EntityNodeLookup<T> _nodes = new EntityNodeLookup<T>();
        private int _cancelCheckEvent;
        private IconProvider _iconProvider;

        /// <summary>Raised for each node whose check the user changed (the node's entity and its new check state).</summary>
        public event EventHandler<EventArgs<Pair<T, bool>>> NodeCheckedChanged;

        /// <summary>Whether the children are sorted (<see cref="MultiSelectTreeView.CompareNodes"/>) when the nodes are loaded.</summary>
        public bool AllowSort { get; set; }

        /// <summary>Node key (name, else text) -> expanded (1) or collapsed (0): kept from one load to the next.</summary>
        public Dictionary<string, int> TreeviewExpansionDictionary { get; set; } = new Dictionary<string, int>();

        /// <summary>The nodes' images: the provider's image list, and per node the index it gives for the node's entity.</summary>
        public void SetIconProvider(IconProvider prov)
        {
            _iconProvider = prov;
            ImageList = prov?.ImageList;
            foreach (DatTreeNode<T> n in _nodes.GetAllNodes())
                SetImage(n);
        }

        private void SetImage(DatTreeNode<T> n)
        {
            if (_iconProvider?.GetImageIndex != null)
                n.ImageIndex = _iconProvider.GetImageIndex(n.Data);
        }

        private static string ExpansionKey(Node n) => string.IsNullOrEmpty(n.Name) ? n.Text ?? string.Empty : n.Name;

        /// <summary>Shows the children of <paramref name="root"/> (not the root itself) as the top nodes.</summary>
        public void LoadNodes(T root)
        {
            Dictionary<string, int> expansion = TreeviewExpansionDictionary;
            if (expansion != null)
                foreach (Node n in AllNodes(Nodes))
                    if (n.Nodes.Count > 0) expansion[ExpansionKey(n)] = n.Expanded ? 1 : 0;
            // Only the tree's own nodes: an override of ClearNodes may clear the model being loaded.
            _nodes.Clear();
            base.ClearNodes();
            if (root == null) return;
            BeginUpdate();
            try
            {
                foreach (T child in root.Children) AddNode(child, Nodes);
                if (AllowSort) SortNodes();
                if (expansion != null)
                    foreach (Node n in AllNodes(Nodes))
                        if (expansion.TryGetValue(ExpansionKey(n), out int expanded)) n.Expanded = expanded != 0;
            }
            finally { EndUpdate(); }
        }

        /// <summary>Adds a node for <paramref name="data"/> and its shown children to <paramref name="parent"/>; null for an entity whose node is hidden.</summary>
        public DatTreeNode<T> AddNode(T data, NodeCollection parent)
        {
            if (data == null || !data.TreeNodeVisible) return null;
            var n = new DatTreeNode<T>(data.Name, data);
            SetDefaults(n);
            SetImage(n);
            _nodes.Add(n);
            parent.Add(n);
            foreach (T child in data.Children) AddNode(child, n.Nodes);
            return n;
        }

        /// <summary>How a new node starts: with a check box.</summary>
        protected virtual void SetDefaults(DatTreeNode<T> n)
        {
            n.CheckBoxVisible = true;
        }

        public override void ClearNodes()
        {
            _nodes.Clear();
            base.ClearNodes();
        }

        protected virtual bool CanChangeChecked(DatTreeNode<T> node, bool newState) => true;

        protected virtual void OnCheckedChanged(DatTreeNode<T> node, bool selected)
        {
        }

        /// <summary>While the returned object lives (and <paramref name="cancel"/> is true), check changes are not reported.</summary>
        protected IDisposable __cancelCheckEvent_Using(bool cancel)
        {
            if (!cancel) return new CheckEventScope(null);
            _cancelCheckEvent++;
            return new CheckEventScope(this);
        }

        private sealed class CheckEventScope : IDisposable
        {
            private EntityCheckboxTreeview<T> _tree;
            public CheckEventScope(EntityCheckboxTreeview<T> tree) { _tree = tree; }

            public void Dispose()
            {
                if (_tree != null) _tree._cancelCheckEvent--;
                _tree = null;
            }
        }

        /// <summary>The tree flips a check box on a click; the flip is checked and reported here.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            List<DatTreeNode<T>> nodes = _nodes.GetAllNodes().ToList();
            bool[] before = nodes.Select(n => n.Checked).ToArray();
            base.OnMouseDown(e);
            if (_cancelCheckEvent > 0) return;
            for (int i = 0; i < nodes.Count; i++)
            {
                DatTreeNode<T> n = nodes[i];
                if (n.Checked == before[i]) continue;
                if (!CanChangeChecked(n, n.Checked))
                {
                    n.Checked = before[i];
                    continue;
                }
                OnCheckedChanged(n, n.Checked);
                NodeCheckedChanged?.Invoke(this, new EventArgs<Pair<T, bool>>(new Pair<T, bool>(n.Data, n.Checked)));
            }
        }
    }

    /// <summary>A list of items, each under its category name; the node's DataKey is the item.</summary>
    public class ItemTreeView<T> : MultiSelectTreeView
    {
        private int _lastSelectedIndex = -1;

        public ItemTreeView()
        {
            SelectionChanged += (s, e) =>
            {
                int index = SelectedIndex;
                if (index == _lastSelectedIndex) return;
                _lastSelectedIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        /// <summary>Raised when <see cref="SelectedIndex"/> changes.</summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>Node key -> expanded (1) or collapsed (0), as the designer sets it (the nodes of this view have no children).</summary>
        public Dictionary<string, int> TreeviewExpansionDictionary { get; set; } = new Dictionary<string, int>();

        /// <summary>Whether the nodes show their images (a setting of the designer; the nodes of this view carry none).</summary>
        public bool ShowImages { get; set; } = true;

        /// <summary>Index of the selected top node; -1 when none is selected.</summary>
        public int SelectedIndex
        {
            get => SelectedNode == null ? -1 : Nodes.IndexOf(SelectedNode);
            set => SelectedNode = value >= 0 && value < Nodes.Count ? Nodes[value] : null;
        }

        /// <summary>The item of the selected node (its DataKey); default(T) when none is selected.</summary>
        public T SelectedData => SelectedNode?.DataKey is T data ? data : default(T);

        /// <summary>Adds a node named <paramref name="category"/> for <paramref name="data"/>.</summary>
        public DatTreeNode<T> AddData(T data, string category)
        {
            var n = new DatTreeNode<T>(category, data) { DataKey = data };
            Nodes.Add(n);
            return n;
        }
    }
}
