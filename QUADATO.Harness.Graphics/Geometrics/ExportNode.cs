using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>
    /// One node of the tree a 3D export writes: the scene node whose geometry goes out, its
    /// sub-nodes, name, properties and placement, and whether its coordinate system is written.
    /// </summary>
    public abstract class ExportNode
    {
        public abstract SceneNode Node { get; }

        public abstract IEnumerable<ExportNode> SubNodes { get; }

        public virtual string Name => Node?.Name;

        /// <summary>Properties written with the node (none by default).</summary>
        public virtual PropertyList Properties => new PropertyList();

        public virtual Vector3 Translation => Node?.Translation ?? Vector3.Zero;

        public virtual Vector3 Orientation => Node?.Orientation ?? Vector3.Zero;

        public virtual Vector3 Scale => Node?.Scale ?? Vector3.Ones;

        /// <summary>Whether the scale is written (some formats take none).</summary>
        public virtual bool CanUseScale => true;

        /// <summary>Whether the node's coordinate system is written.</summary>
        public virtual bool ExportCS => false;

        /// <summary>Whether the node is written as one level of its own rather than merged into its parent.</summary>
        public virtual bool MergeWithParent => false;

        /// <summary>Whether a scene node makes a level of the written structure: it exists and is shown.</summary>
        public virtual bool HasExportStructureNode(SceneNode node) => node != null && node.IsVisible;

        /// <summary>Whether the node's attributes (colour, name) are written onto its geometry.</summary>
        public virtual bool HasExportAttributesToGeometry(SceneNode node) => node != null && node.Geometries.Count > 0;

        /// <summary>Whether a child renderable's coordinate system is written.</summary>
        public virtual bool ChildExportCS(IRenderable child) => ExportCS;
    }

    /// <summary>An export node over a plain scene node and its sub-nodes.</summary>
    public class ExportRenderableNode : ExportNode
    {
        private readonly SceneNode _node;
        private readonly bool _exportCS;

        public ExportRenderableNode(SceneNode node, bool exportCS)
        {
            _node = node;
            _exportCS = exportCS;
        }

        public override SceneNode Node => _node;

        public override IEnumerable<ExportNode> SubNodes => _node.SubNodes.Select(n => (ExportNode)new ExportRenderableNode(n, _exportCS)).ToList();

        public override bool ExportCS => _exportCS;
    }
}
