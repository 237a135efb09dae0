/*
 * Shows a kernel scene as a tree for inspection. The constructor lays out the form and calls
 * Reload, which rebuilds the whole tree from the control's view segment through recursive
 * CreateNode calls; each node keeps its Key. Selecting a segment node hands that segment to the
 * SegmentEditor. If the control is null, has no kernel, or its view is missing or invalid, the
 * tree stays empty.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.Diagnostics
{
    /// <summary>
    /// Debug window of a view's kernel scene: the tree of segments under the view's segment (with
    /// their geometries when asked) and a SegmentEditor for the selected segment. Its callers
    /// (HoopsControl.ShowRenderableTreeForm, HoopsControl_NI) open it without geometries.
    /// </summary>
    public class HoopsTree : Form
    {
        private readonly IHoopsControl _control;
        private readonly bool _showGeometries;
        private readonly TreeView _tree;
        private readonly SegmentEditor _editor;

        internal HoopsTree(IHoopsControl control, bool showGeometries)
        {
            _control = control;
            _showGeometries = showGeometries;
            Text = "Segment tree";
            Width = 800;
            Height = 600;
            _tree = new TreeView { Dock = DockStyle.Left, Width = 380, HideSelection = false };
            _editor = new SegmentEditor { Dock = DockStyle.Fill };
            _tree.AfterSelect += tree_AfterSelect;
            // Docking lays out controls from the last added to the first, so the tree takes its
            // left strip before the editor fills the rest.
            Controls.Add(_editor);
            Controls.Add(_tree);
            Reload();
        }

        public void Reload()
        {
            _tree.BeginUpdate();
            // Clearing and rebuilding loses the user's expansion and selection; only the root is
            // expanded again.
            _tree.Nodes.Clear();
            Segment root = _control?.GetHoops()?.View;
            if (root != null && root.IsValid())
            {
                var node = CreateNode(root);
                _tree.Nodes.Add(node);
                node.Expand();
            }
            _tree.EndUpdate();
        }

        private TreeNode CreateNode(Segment segment)
        {
            var node = new KeyNode(segment, segment.Name);
            foreach (Segment sub in segment.SubSegments)
                node.Nodes.Add(CreateNode(sub));
            if (_showGeometries)
            {
                foreach (Key geometry in segment.Geometries)
                    node.Nodes.Add(new KeyNode(geometry, geometry.Type + " " + geometry.KeyId));
            }
            return node;
        }

        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Key key = (e.Node as INodeData)?.Data;
            // Geometry nodes hold a non-segment Key, so selecting one leaves the editor on the
            // previously chosen segment.
            if (key is Segment segment)
                _editor.SetSegment(segment);
        }

        private class KeyNode : TreeNode, INodeData
        {
            public KeyNode(Key key, string text) : base(text)
            {
                Data = key;
            }

            public Key Data { get; }
        }
    }
}
