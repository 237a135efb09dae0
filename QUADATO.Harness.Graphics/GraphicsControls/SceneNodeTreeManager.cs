using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>
    /// The root scene node of a graphics view: the view's layers hang under it, and it collects the
    /// nodes that changed since the view last pushed the scene to its kernel (a graphics plug-in
    /// drains <see cref="ChangedNodes"/> and clears the set with <see cref="ClearChangeSetEx"/>).
    /// Its unsaved-changes flag is the view's scene manager's.
    /// </summary>
    public class SceneNodeTreeManager : SceneNode
    {
        private readonly ControlSceneManager _sceneManager;
        private readonly HashSet<SceneNode> _reported = new HashSet<SceneNode>();

        public SceneNodeTreeManager(ControlSceneManager sceneManager, LoadingContext context) : base("NodeManager", context)
        {
            _sceneManager = sceneManager;
            var root = new RenderableRoot(context);
            root.BindNode(this);
        }

        /// <summary>Raised when the view's scene gets or loses unsaved changes.</summary>
        public event EventHandler DirtyChanged
        {
            add => _sceneManager.DirtyChanged += value;
            remove => _sceneManager.DirtyChanged -= value;
        }

        /// <summary>Nodes below the root whose geometry, style, place, sub-nodes or visibility changed and that were not yet taken.</summary>
        public IEnumerable<SceneNode> ChangedNodes => AllSubNodes().Where(IsChanged).Where(n => !_reported.Contains(n)).ToList();

        /// <summary>Marks the changed nodes as taken: they are not reported again until <see cref="ClearChanges"/>.</summary>
        public void ClearChangeSetEx()
        {
            foreach (var n in AllSubNodes().Where(IsChanged))
                _reported.Add(n);
        }

        /// <summary>Clears the change flags of every node below the root (the scene is up to date).</summary>
        public new void ClearChanges()
        {
            foreach (var n in AllSubNodesWithThis())
                n.ClearChanges();
            _reported.Clear();
        }

        private static bool IsChanged(SceneNode n) =>
            n.IsGeometryChanged || n.IsStyleChanged || n.IsMatrixChanged || n.IsSubnodesChanged || n.IsVisibilityChanged;

        /// <summary>The node of the view's scene (the model), among the layers below the root.</summary>
        public SceneNode SceneRoot { get; set; }

        /// <summary>Whether the node lies in a view's scene (at or below the scene root), not among its helper layers.</summary>
        public static bool IsUnderScene(SceneNode node)
        {
            var chain = new List<SceneNode>();
            for (var n = node; n != null; n = n.Parent)
                chain.Add(n);
            return chain.LastOrDefault() is SceneNodeTreeManager m && m.SceneRoot != null && chain.Contains(m.SceneRoot);
        }
    }
}
