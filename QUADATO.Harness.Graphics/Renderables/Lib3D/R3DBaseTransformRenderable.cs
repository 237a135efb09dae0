using System;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>A renderable of a 3D view placed by a transform of its own (moved, turned and scaled as a whole).</summary>
    public abstract class BaseTransformRenderable_New : BaseRenderable_New
    {
        protected BaseTransformRenderable_New(IRenderableParams prms) : base(prms) { }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// A 3D renderable whose placement is also read and written as value holders (x, y, z), so
    /// property pages edit it with units.
    /// </summary>
    public abstract class R3DBaseTransformRenderable : BaseTransformRenderable_New
    {
        // The numbers are in the classes' base units (metres, radians): unit 1 of each class.
        private readonly int[] _translationUnits = { 1, 1, 1 };
        private readonly int[] _rotationUnits = { 1, 1, 1 };

        protected R3DBaseTransformRenderable(IRenderableParams prms) : base(prms) { }

        /// <summary>A 3D marker for a key point of <paramref name="parent"/>.</summary>
        public override Operators.IKeyPoint GetNewKeyPointInstance(Point3 position, Common.IRenderable parent, int index)
            => new R3DKeyPoint(position, null) { Link = parent, LinkIndex = index };

        /// <summary>
        /// Euler angles (about X, then Y; none about Z) that turn the Z axis onto
        /// <paramref name="normal"/>: objects drawn about Z then stand on a plane of that normal.
        /// </summary>
        public static Vector3 GetRotation(Vector3 normal)
        {
            var n = normal.Normalized();
            float ax = (float)Math.Asin(Math.Max(-1.0, Math.Min(1.0, -n.Y)));
            float ay = (float)Math.Atan2(n.X, n.Z);
            return new Vector3(ax, ay, 0f);
        }

        public ValueHolderList Translation_VH
        {
            get => ToVH(Translation, _translationUnits);
            set
            {
                if (value != null && value.Count >= 3)
                    Translation = FromVH(value, _translationUnits);
            }
        }

        public ValueHolderList Rotation_VH
        {
            get => ToVH(Rotation, _rotationUnits);
            set
            {
                if (value != null && value.Count >= 3)
                    Rotation = FromVH(value, _rotationUnits);
            }
        }

        private int _scaleUnit = 1;

        /// <summary>Uniform scale of the renderable.</summary>
        public ValueHolder Scale_VH
        {
            get => new ValueHolder(Scale.X, _scaleUnit);
            set
            {
                if (value == null)
                    return;
                _scaleUnit = value.UNIT;
                float f = (float)value.NumVal;
                Scale = new Vector3(f, f, f);
            }
        }

        private static ValueHolderList ToVH(Vector3 v, int[] units)
        {
            var vhl = new ValueHolderList(3);
            vhl[0].NumVal = v.X; vhl[0].UNIT = units[0];
            vhl[1].NumVal = v.Y; vhl[1].UNIT = units[1];
            vhl[2].NumVal = v.Z; vhl[2].UNIT = units[2];
            return vhl;
        }

        private static Vector3 FromVH(ValueHolderList vhl, int[] units)
        {
            for (int i = 0; i < 3; i++)
                units[i] = vhl[i].UNIT;
            return new Vector3((float)vhl[0].NumVal, (float)vhl[1].NumVal, (float)vhl[2].NumVal);
        }
    }
}
