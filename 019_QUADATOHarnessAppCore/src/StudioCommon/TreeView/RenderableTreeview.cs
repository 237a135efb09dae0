/*
 * Specializes the renderable tree for 2D, 3D and 3D assembly views. Each LoadAll does nothing for
 * a control of the wrong kind. Otherwise it loads the scene, then refills one special node from
 * the control: the 2D tree puts the background and global grid under the environments node, and
 * the 3D trees put the planes under the planes node. CreateSpecialNodes supplies that node, and
 * LoadAll expects to find it in _nodes under the same key. The assembly tree also greys out
 * members whose composition is not visible.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Treeviews;

namespace QUADATO.Harness.AppCore.StudioCommon.TreeView
{
    public class RenderableTreeview2D : RenderableTreeView
    {
        

        public override void LoadAll(IGraphicsControl ctrl)
        {
            if (!(ctrl is IGraphicsControl2D))
                return;

            this.BeginUpdate();
            base.LoadNodes(ctrl.Scene);
            TreeNodeAdv envroot = _nodes[ENVIRONMETS];
            // Cleared first so that calling LoadAll again does not add the background and grid
            // twice.
            envroot.Nodes.Clear();
            base.AddNode(((IGraphicsControl2D)ctrl).Background, envroot.Nodes);
            base.AddNode(((IGraphicsControl2D)ctrl).GlobalGrid, envroot.Nodes);
            this.EndUpdate();
        }

        protected override void CreateSpecialNodes()
        {
            // The node has null data, so CompareNodes puts it before nodes with data when sorting
            // ascending.
            _specialNodes.Add(new DatTreeNode<IRenderable>(ENVIRONMETS
                , Singleton<LRS>.Instance["Graphics", "Environments", "Environments"], null));
        }
    }

    public class RenderableTreeview3D : RenderableTreeView
    {
        public override void LoadAll(IGraphicsControl ctrl)
        {
            if (!(ctrl is IGraphicsControl3D))
                return;

            this.BeginUpdate();
            base.LoadNodes(ctrl.Scene);
            TreeNodeAdv envroot = _nodes[PLANES];
            // Cleared first so that repeated loads leave only the current planes under the node.
            envroot.Nodes.Clear();
            base.AddNode(((IGraphicsControl3D)ctrl).Planes, envroot.Nodes);
            this.EndUpdate();
        }

        protected override void CreateSpecialNodes()
        {
            _specialNodes.Add(new DatTreeNode<IRenderable>(PLANES
                , Singleton<LRS>.Instance["Graphics", "Planes", "Planes"], null));
        }
    }

    public class RenderableTreeview3DAsm : RenderableTreeview3D
    {
        public const string StyleComposition = "composition";
        /// <summary>
        /// Registered once here so GetNodeStyle can fetch it by name for every hidden member.
        /// </summary>
        public RenderableTreeview3DAsm()
        {
            ElementStyle render = new ElementStyle();
            render.Name = StyleComposition;
            render.TextColor = Color.Gray;
            render.BackColor = Color.DarkGray;
            this.Styles.Add(render);
        }

        protected override ElementStyle GetNodeStyle(TreeNodeAdv node)
        {
            DatTreeNode<IRenderable> tn = node as DatTreeNode<IRenderable>;
            // Nodes without data, such as the special nodes, get no style from this method.
            if (tn == null || tn.Data == null)
                return null;

            IAssemblyMember iam;
            if ((iam = tn.Data as IAssemblyMember) == null)
                return base.GetNodeStyle(node);

            // Members whose composition is hidden get the grey style; visible ones keep the base
            // style.
            return iam.CompositionVisible
                ? base.GetNodeStyle(node)
                : this.Styles[StyleComposition];
        }
    }
}
