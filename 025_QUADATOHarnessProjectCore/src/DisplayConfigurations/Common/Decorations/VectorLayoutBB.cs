// The layout that DecorationManager
// aligns the decorations of one side with. The items are laid one after another along a direction
// from a start point, each taking the length of its (rotated) bounding box along that direction.
using System;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
    /// <summary>
    /// One item of a layout: the renderable, its box (local, with margin), its rotation, and the
    /// position the layout gives to its centre.
    /// </summary>
    public class LayoutItem
    {
        public LayoutItem(IRenderable item, Box bounds, Vector3 rotation)
        {
            Item = item;
            Bounds = bounds;
            Rotation = rotation;
            Position = Point3.Zero;
        }

        public IRenderable Item { get; }

        public Box Bounds { get; }

        public Vector3 Rotation { get; }

        public Point3 Position { get; set; }
    }

    /// <summary>
    /// Items stacked along a direction from a start point, in list order.
    /// </summary>
    public class VectorLayoutBB : List<LayoutItem>
    {
        private readonly Vector3 _direction;
        private readonly Point3 _start;

        public VectorLayoutBB(Vector3 direction, Point3 start)
        {
            _direction = direction;
            _start = start;
        }

        /// <summary>
        /// Gives every item its position: the first item starts at the start point, each next one
        /// right after the previous along the direction. For example, boxes 4 and 2 long along the
        /// X direction from 0 get centres 2 and 5.
        /// </summary>
        public void ComputeLayout()
        {
            Vector3 dir = _direction;
            float len = dir.Length;
            if (len > 0f)
                dir = dir * (1f / len);
            Point3 cursor = _start;
            foreach (LayoutItem item in this)
            {
                Box rotated = Matrix4.FromRotation(item.Rotation) * item.Bounds;
                Vector3 size = rotated.IsValid() ? rotated.Size : new Vector3(0f, 0f, 0f);
                float extent = Math.Abs(size.X * dir.X) + Math.Abs(size.Y * dir.Y) + Math.Abs(size.Z * dir.Z);
                item.Position = cursor + dir * (extent / 2f);
                cursor = cursor + dir * extent;
            }
        }
    }
}
