/*
 * Shows renderable scene objects in a tree and keeps the tree in step with them. LoadAll fills the
 * tree from a graphics control's scene between BeginUpdate and EndUpdate. Nodes added or updated
 * later are re-sorted among their siblings when sorting is allowed. When a BaseRenderable_New gets
 * a node, the tree subscribes to its NameChanged event, and it unsubscribes on removal, so a
 * rename refreshes and re-sorts that node. Annotations go under the nearest ancestor that has a
 * node, and drops are allowed on group targets and the "groups" node. The tree starts disabled,
 * and mouse-up handling runs only while _attached is true.
 */
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Primitives.Treeviews;

namespace QUADATO.Harness.AppCore.StudioCommon.TreeView
{
    public class RenderableTreeView : EntityTreeView<IRenderable> 
    {
        /// <summary>
        /// Keys of the special nodes that the derived 2D and 3D trees create; LoadAll there looks
        /// them up in _nodes.
        /// </summary>
        public const string PLANES = "planes";
        public const string ENVIRONMETS = "environments";

        private bool _attached;

        public RenderableTreeView()
        {
            this.Enabled = false;
            this.KeyboardSearchEnabled = false;
        }

        /// <summary>
        /// Event handlers that wrap a batch of scene changes; each begin needs a matching end or
        /// the tree stops redrawing.
        /// </summary>
        protected virtual void TVBeginUpdate(object sender, EPEventArg e)
        {
            this.BeginUpdate();
        }

        protected virtual void TVEndUpdate(object sender, EPEventArg e)
        {
            this.EndUpdate();
        }

        public virtual void LoadAll(IGraphicsControl ctrl)
        {
            this.BeginUpdate();
            base.LoadNodes(ctrl.Scene);
            this.EndUpdate();
        }

        /// <summary>
        /// Anything that is not an annotation uses the base placement, as does an annotation whose
        /// parent is the loaded root or already has a node.
        /// </summary>
        protected override NodeCollection getParentCollForAdd(IRenderable what, NodeCollection tn)
        {
            if (!(what is R3DAnnotation))
                return base.getParentCollForAdd(what, tn);
            IRenderable parent = what.Parent;

            if (object.ReferenceEquals(parent, this._loadedFrom))
                return base.getParentCollForAdd(what, tn);

            if (_nodes.ContainsKey(parent.ID))
                return base.getParentCollForAdd(what, tn);

            // Walks up the ancestors until one has a node. If the loaded root is reached first, the
            // annotation goes into the given collection.
            do
            {
                parent = parent.Parent;
                if (parent == null || object.ReferenceEquals(parent, this._loadedFrom))
                    return tn;
            } while (!_nodes.ContainsKey(parent.ID));

            return _nodes[parent.ID].Nodes;
        }

        protected override AllowDropResult AllowDragDrop(DatTreeNode<IRenderable> dragged, DatTreeNode<IRenderable> target)
        {
            // A node sitting directly under any special node cannot be dragged.
            foreach (TreeNodeAdv tn in _specialNodes)
            {
                if (ReferenceEquals(dragged.Parent, tn))
                    return AllowDropResult.NoAllowed;
            }

            // A drop on no target is allowed only when the dragged object's parent is a group.
            if (target == null)
            {
                if (dragged.Data.Parent is IRenderableGroup)
                    return AllowDropResult.Allowed;
                return AllowDropResult.NoAllowed;
            }
            if (target.Data != null && target.Data is IRenderableGroup)
                return AllowDropResult.Allowed;
            if (target.Name == "groups")
                return AllowDropResult.OnlyFree;
            return AllowDropResult.NoAllowed;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!this._attached)
                return;
            base.OnMouseUp(e);
        }

        protected override int CompareNodes(TreeNodeAdv a, TreeNodeAdv b, bool ascend)
        {
            // Nodes without data sort before nodes with data, and after them when descending. Two
            // nodes whose data have the same type use the base comparison. Different types compare
            // by full type name, for example "...Circle" before "...Line" ascending. The result is
            // negated by comparer = -1 when descending.
            int comparer = ascend ? 1 : -1;

            DatTreeNode<IRenderable> dtn1 = a as DatTreeNode<IRenderable>;
            DatTreeNode<IRenderable> dtn2 = b as DatTreeNode<IRenderable>;


            if ((dtn1 == null || dtn1.Data == null) && (dtn2 != null && dtn2.Data != null))
                return -comparer;

            if ((dtn2 == null || dtn2.Data == null) && (dtn1 != null && dtn1.Data != null))
                return comparer;

            if (dtn2 == null || dtn2.Data == null || dtn1 == null || dtn1.Data == null)
                return base.CompareNodes(a, b, ascend);

            if (dtn1.Data.GetType() == dtn2.Data.GetType())
                return base.CompareNodes(a, b, ascend);

            return comparer * dtn1.Data.GetType().ToString().CompareTo(dtn2.Data.GetType().ToString());
        }

        protected override void T_Added(object sender, EPEventArg e)
        {
            base.T_Added(sender, e);
            // Sorts only when the base added a node for this object.
            string id = ((IRenderable)e.Data[0]).ID;
            if (!_nodes.ContainsKey(id)) 
                return;

            if (_allowSort)
                SortSiblings(_nodes[id]);
        }

        protected override void AfterAddNode(IRenderable data, TreeNodeAdv n)
        {
            base.AfterAddNode(data, n);
            // Only BaseRenderable_New raises NameChanged here. OnRemoveNode must unsubscribe, or
            // the object would keep calling UpdateNode on this tree after its node is gone.
            var br = data as BaseRenderable_New;
            if (br == null) 
                return;
            br.NameChanged += r_NameChanged;
        }

        void r_NameChanged(object sender, EventArgs e)
        {
            // UpdateNode returns early when the sender is not an IRenderable.
            this.UpdateNode(sender as IRenderable);
        }

        protected override void OnRemoveNode(IRenderable data)
        {
            base.OnRemoveNode(data);
            var br = data as BaseRenderable_New;
            if (br == null) 
                return;
            br.NameChanged -= r_NameChanged;
        }

        public override void UpdateNode(IRenderable what)
        {
            base.UpdateNode(what);
            // Nothing to re-sort when the object has no node in this tree.
            if (what == null || !_nodes.ContainsKey(what.ID))
                return;
            if (_allowSort)
                SortSiblings(_nodes[what.ID]);
        }
    }
}
