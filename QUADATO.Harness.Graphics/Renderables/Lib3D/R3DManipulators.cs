// Written by helper GH (with the Graphics owner's leave) from its users in parts 017 and 022:
// the 3D views' manipulators. Each holds its handles in one sub-node (the view scales that
// sub-node to the manipulator size setting); the part hit by a pick is told by Options.
using System;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>Which part of a 3D manipulator an operator works with (axes, planes, rings, scale).</summary>
    [Flags]
    public enum Manipulator3DOptions
    {
        None = 0,
        TranslateX = 1,
        TranslateY = 2,
        TranslateZ = 4,
        TranslateXY = TranslateX | TranslateY,
        TranslateYZ = TranslateY | TranslateZ,
        TranslateXYZ = TranslateX | TranslateY | TranslateZ,
        RotateX = 8,
        RotateY = 16,
        RotateZ = 32,
        RotateXY = RotateX | RotateY,
        RotateXZ = RotateX | RotateZ,
        RotateYZ = RotateY | RotateZ,
        RotateXYZ = RotateX | RotateY | RotateZ,
        RotateU = 64,
        RotateV = 128,
        Scale = 256,
        All3DOptions = TranslateXYZ | RotateXYZ | RotateU | RotateV | Scale
    }

    /// <summary>Base of the 3D manipulators: a renderable with its handles in one sub-node, hidden until a view shows it.</summary>
    public abstract class R3DManipulator : R3DBaseTransformRenderable, IManipulator
    {
        protected R3DManipulator(IGraphicsControl3D view) : base(view)
        {
            Handles = SceneNode.CreateNewNode(GetType().Name + "Handles", Node.LoadingContext);
            Node.Add(Handles);
            Visible = false;
        }

        /// <summary>The sub-node holding the handles (unit size; the view scales it).</summary>
        protected SceneNode Handles { get; }

        /// <summary>The part of the manipulator in use (none until an operator or a pick sets it).</summary>
        public Manipulator3DOptions Options { get; set; }

        /// <summary>Which axes (X, Y, Z) of the manipulator may be used.</summary>
        public bool[] AxisUsability { get; } = { true, true, true };

        public void SetAxisUsability(bool x, bool y, bool z)
        {
            AxisUsability[0] = x;
            AxisUsability[1] = y;
            AxisUsability[2] = z;
            Update();
        }

        public Point3 Origin => Translation.ToPoint3();

        /// <summary>A ring of <paramref name="segments"/> lines about an axis through the origin.</summary>
        protected void AddRing(Vector3 axis, float radius, int segments = 24)
        {
            var u = Math.Abs(axis.Z) < 0.9f ? Vector3.Cross(axis, Vector3.UnitZ) : Vector3.Cross(axis, Vector3.UnitX);
            u.Normalize();
            var v = Vector3.Cross(axis, u);
            v.Normalize();
            Point3 At(int i)
            {
                double a = 2 * Math.PI * i / segments;
                return Point3.Zero + u * (radius * (float)Math.Cos(a)) + v * (radius * (float)Math.Sin(a));
            }
            for (int i = 0; i < segments; i++)
                Handles.Add(new Line3DGeometry(At(i), At(i + 1)));
        }

        /// <summary>The three axes from the origin, of the given length.</summary>
        protected void AddAxes(float length)
        {
            Handles.Add(new Line3DGeometry(Point3.Zero, Point3.Zero + Vector3.UnitX * length));
            Handles.Add(new Line3DGeometry(Point3.Zero, Point3.Zero + Vector3.UnitY * length));
            Handles.Add(new Line3DGeometry(Point3.Zero, Point3.Zero + Vector3.UnitZ * length));
        }
    }

    /// <summary>Moves the selection: arrows along the three axes.</summary>
    public class R3DTranslateManipulator : R3DManipulator
    {
        public R3DTranslateManipulator(IGraphicsControl3D view) : base(view)
        {
            AddAxes(1f);
        }
    }

    /// <summary>Turns the selection: a ring about each axis; shows the turned angle while rotating.</summary>
    public class R3DRotateManipulator : R3DManipulator
    {
        public R3DRotateManipulator(IGraphicsControl3D view) : base(view)
        {
            AddRing(Vector3.UnitX, 1f);
            AddRing(Vector3.UnitY, 1f);
            AddRing(Vector3.UnitZ, 1f);
        }

        /// <summary>Whether the wedge of the angle turned so far is shown.</summary>
        public bool AngleVisible { get; set; }

        /// <summary>The point the shown angle starts from (where the turn was grabbed).</summary>
        public Point3 AngleAnchor { get; private set; } = Point3.Invalid;

        /// <summary>The angles (about X, Y, Z) turned so far, as shown.</summary>
        public Vector3 Angle { get; private set; }

        /// <summary>Shows the wedge of <paramref name="angle"/> turned from <paramref name="anchor"/>.</summary>
        public void ShowAngle(Point3 anchor, Vector3 angle)
        {
            AngleAnchor = anchor;
            Angle = angle;
            AngleVisible = true;
        }

        public void HideAngle() => AngleVisible = false;
    }

    /// <summary>Scales the selection: the three axes with a box at the origin to drag.</summary>
    public class R3DScaleManipulator : R3DManipulator
    {
        public R3DScaleManipulator(IGraphicsControl3D view) : base(view)
        {
            AddAxes(1f);
            Handles.Add(new BoxGeometry(new Point3(-0.1f, -0.1f, -0.1f), new Point3(0.1f, 0.1f, 0.1f)));
        }
    }

    /// <summary>
    /// Folds a flat cable at a point: a ring about the fold axis; <see cref="Flag"/> tells what the
    /// fold turns (0 the incoming orientation, 1 the outgoing one, 2 both about their directions).
    /// </summary>
    public class R3DSimpleFoldManipulator : R3DManipulator
    {
        public R3DSimpleFoldManipulator(IGraphicsControl3D view) : base(view)
        {
            AddRing(Vector3.UnitZ, 1f);
            Handles.Add(new Line3DGeometry(Point3.Zero, Point3.Zero + Vector3.UnitZ));
        }

        public int Flag { get; set; }

        public bool AngleVisible { get; set; }

        public void HideAngle() => AngleVisible = false;
    }
}
