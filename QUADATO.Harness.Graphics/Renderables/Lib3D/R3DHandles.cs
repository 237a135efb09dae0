using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// A coordinate system placed in space: three unit axes from its centre, turned and scaled by
    /// the renderable's transform.
    /// </summary>
    public abstract class R3DCoordinateSystemBase : R3DBaseTransformRenderable
    {
        private Point3 _center;

        protected R3DCoordinateSystemBase(Point3 center, IRenderableParams prms) : base(prms)
        {
            Center = center;
        }

        public Point3 Center
        {
            get => _center;
            set
            {
                _center = value;
                Update();
            }
        }

        /// <summary>The user placed it (not taken over from an import or a library part).</summary>
        public bool CreatedByUser { get; set; }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new Line3DGeometry(_center, _center + Vector3.UnitX));
            Node.Add(new Line3DGeometry(_center, _center + Vector3.UnitY));
            Node.Add(new Line3DGeometry(_center, _center + Vector3.UnitZ));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return _center;
            yield return _center + new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>A handle of a library part (where it is grabbed and placed from).</summary>
    public abstract class R3DHandleBase : R3DCoordinateSystemBase
    {
        /// <summary>Name of a part's main handle.</summary>
        public const string MainHandleName = "MainHandle";

        /// <summary>Name of the handle at a grid position of a part ("Handle_" + position).</summary>
        public static string GetHandleName(HandleGridPosition position) => "Handle_" + position;

        protected R3DHandleBase(Point3 center, IRenderableParams prms, bool register) : base(center, prms)
        {
            if (register)
                Register();
        }
    }

    /// <summary>A handle at a position of the part's 3 x 3 grid (or a wire / sliding handle).</summary>
    public class R3DHandle : R3DHandleBase
    {
        public R3DHandle(Point3 center, IRenderableParams prms, HandleGridPosition position) : this(center, prms, position, false) { }

        public R3DHandle(Point3 center, IRenderableParams prms, HandleGridPosition position, bool editable) : base(center, prms, true)
        {
            Position = position;
            Editable = editable;
            Name = GetHandleName(position);
        }

        public HandleGridPosition Position { get; set; }

        public bool Editable { get; set; }
    }

    /// <summary>
    /// The main handle of a part; it names the mounting points of other parts it may be placed
    /// on (given as one text, names apart by ';' or ',').
    /// </summary>
    public class R3DMainHandle : R3DHandleBase
    {
        public R3DMainHandle(Point3 center, IRenderableParams prms, bool editable, bool register, string matchingMountingPoints)
            : base(center, prms, register)
        {
            Editable = editable;
            Name = MainHandleName;
            MatchingMountingPointsNames = (matchingMountingPoints ?? string.Empty)
                .Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).ToList();
        }

        public bool Editable { get; set; }

        public List<string> MatchingMountingPointsNames { get; set; }
    }

    /// <summary>A named point other parts' main handles are mounted on.</summary>
    public class R3DMountingPoint : R3DHandleBase
    {
        public R3DMountingPoint(Point3 center, IRenderableParams prms, bool register, string name) : base(center, prms, register)
        {
            Name = name;
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// A coordinate system a user places in a library part or design: three axes
    /// <see cref="Size"/> long from its centre, each ending in a cone; its parts (axis cylinders,
    /// cones and the wedges between axes) are the pickable pieces.
    /// </summary>
    public class R3DCoordinateSystem : R3DCoordinateSystemBase
    {
        /// <summary>A wedge between two axes (picks the plane they span).</summary>
        public class CSWedge : NonInclude.BaseRenderable_NI { }

        /// <summary>The cone at an axis' end (picks the axis' direction).</summary>
        public class CSCone : NonInclude.BaseRenderable_NI { }

        /// <summary>The shaft of an axis.</summary>
        public class CSCylinder : NonInclude.BaseRenderable_NI { }

        /// <summary>A whole axis arrow, shaft and cone (picks the axis).</summary>
        public class CSArrow : NonInclude.BaseRenderable_NI { }

        private float _size;
        private int _sizeUnit = 1;

        public R3DCoordinateSystem(float size, Point3 center, IRenderableParams prms, bool register) : base(center, prms)
        {
            Size = size;
            CreatedByUser = true;
            if (register)
                Register();
        }

        public R3DCoordinateSystem(float size, Vector3 center, IRenderableParams prms, bool register) : this(size, center.ToPoint3(), prms, register) { }

        /// <summary>Length of the axes.</summary>
        public float Size
        {
            get => _size;
            set
            {
                _size = value;
                Update();
            }
        }

        public Core.Props.ValueHolder Size_VH
        {
            get => new Core.Props.ValueHolder(_size, _sizeUnit);
            set
            {
                if (value == null)
                    return;
                _sizeUnit = value.UNIT;
                Size = (float)value.NumVal;
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new Line3DGeometry(Center, Center + Vector3.UnitX * _size));
            Node.Add(new Line3DGeometry(Center, Center + Vector3.UnitY * _size));
            Node.Add(new Line3DGeometry(Center, Center + Vector3.UnitZ * _size));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Center;
            yield return Center + new Vector3(_size, _size, _size);
        }
    }
}
