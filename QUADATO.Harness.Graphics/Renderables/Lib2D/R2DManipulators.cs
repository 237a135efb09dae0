// Written by helper GH (with the Graphics owner's leave) from its users in parts 017 and 022:
// the handles of the 2D views, each drawn in the kernel segment the view made for it.
using System;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>Which part of a 2D manipulator an operator works with.</summary>
    [Flags]
    public enum Manipulator2DOptions
    {
        None = 0,
        TranslateX = 1,
        TranslateY = 2,
        TranslateAll = TranslateX | TranslateY,
        Horiz = 4,
        Vert = 8,
        SCALE_LEFT_TOP = 16,
        SCALE_LEFT_BOTTOM = 32,
        SCALE_RIGHT_BOTTOM = 64,
        SelectionSet = 128,
        ALL_MASK = TranslateAll | Horiz | Vert | SCALE_LEFT_TOP | SCALE_LEFT_BOTTOM | SCALE_RIGHT_BOTTOM | SelectionSet
    }

    /// <summary>Base of the 2D manipulators: a renderable over a kernel segment, hidden until the view shows it.</summary>
    public abstract class R2DManipulator : BaseRenderable_NI, IManipulator
    {
        protected R2DManipulator(long keyId) : base(keyId)
        {
            Visible = false;
        }

        /// <summary>The part of the manipulator in use (none until an operator or a pick sets it).</summary>
        public Manipulator2DOptions Options { get; set; }

        public Point3 Origin => Translation.ToPoint3();
    }

    /// <summary>Moves the 2D selection.</summary>
    public class R2DTranslateManipulator : R2DManipulator
    {
        public R2DTranslateManipulator(long keyId) : base(keyId) { }
    }

    /// <summary>
    /// Turns the 2D selection; its two clock hands show the angle: both point where the turn
    /// started (<see cref="ResetClocks"/>), the second follows the mouse (<see cref="SetClocks"/>).
    /// </summary>
    public class R2DRotateManipulator : R2DManipulator
    {
        public R2DRotateManipulator(long keyId) : base(keyId) { }

        public Point3 StartHand { get; private set; } = Point3.Invalid;

        public Point3 EndHand { get; private set; } = Point3.Invalid;

        public void ResetClocks(Point3 point)
        {
            StartHand = point;
            EndHand = point;
        }

        public void SetClocks(Point3 point) => EndHand = point;

        /// <summary>The angle between the hands about the origin (radians, counter-clockwise).</summary>
        public float Angle
        {
            get
            {
                if (!StartHand.IsValid() || !EndHand.IsValid())
                    return 0f;
                var o = Origin;
                double a0 = Math.Atan2(StartHand.Y - o.Y, StartHand.X - o.X);
                double a1 = Math.Atan2(EndHand.Y - o.Y, EndHand.X - o.X);
                return (float)(a1 - a0);
            }
        }
    }

    /// <summary>Scales the 2D selection by its corners.</summary>
    public class R2DScaleManipulator : R2DManipulator
    {
        public R2DScaleManipulator(long keyId) : base(keyId) { }
    }
}
