using System.Linq;

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>Tidies the node trees of imported 3D files.</summary>
    public static class ImportNodeSimplifier
    {
        /// <summary>
        /// Gives the nodes with geometry but no style <paramref name="defaultStyle"/>, and folds
        /// every level below <paramref name="node"/> that holds nothing but one sub-node into that
        /// sub-node (their transforms combined).
        /// </summary>
        public static void Simplify1(SceneNode node, Style defaultStyle)
        {
            if (node == null)
                return;
            foreach (var sub in node.SubNodes.ToList())
                Collapse(sub);
            foreach (var n in node.AllSubNodesWithThis())
                if (n.Style == null && n.Geometries.Count > 0 && defaultStyle != null)
                    n.Style = defaultStyle;
        }

        private static void Collapse(SceneNode n)
        {
            while (n.Geometries.Count == 0 && n.SubNodes.Count == 1 && n.RenderableOrNull == null)
            {
                var child = n.SubNodes[0];
                if (child.RenderableOrNull != null)
                    break;
                n.SetMatrix(n.Matrix * child.Matrix);
                if (n.Style == null)
                    n.Style = child.Style;
                if (string.IsNullOrEmpty(n.Name))
                    n.Name = child.Name;
                foreach (var g in child.Geometries.ToList())
                    SceneNode.MoveGeometry(g, child, n);
                foreach (var s in child.SubNodes.ToList())
                    n.Add(s);
                n.Remove(child);
                child.Dispose();
            }
            foreach (var sub in n.SubNodes.ToList())
                Collapse(sub);
        }

        /// <summary>Removes the nodes below <paramref name="node"/> that hold nothing (no geometry, no sub-node, no renderable).</summary>
        public static void CleanNodeTree(SceneNode node)
        {
            if (node == null)
                return;
            foreach (var sub in node.SubNodes.ToList())
            {
                CleanNodeTree(sub);
                if (sub.Geometries.Count == 0 && sub.SubNodes.Count == 0 && sub.RenderableOrNull == null)
                {
                    node.Remove(sub);
                    sub.Dispose();
                }
            }
        }
    }
}
