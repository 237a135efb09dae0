using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// A renderable of a 2D drawing (nailboard, cable drawing) that sits in a drawing layer and is
    /// placed by a 2D transform: translation in the plane, rotation about Z, uniform scale.
    /// </summary>
    public abstract class BaseTransform2DLayerRenderable : NonInclude.BaseTransformRenderable_NI
    {
        protected BaseTransform2DLayerRenderable(IRenderableParams prms) : base(prms) { }

        /// <summary>Index of the drawing layer the renderable is drawn in (higher layers are drawn over lower).</summary>
        public int Layer { get; set; }

        /// <summary>Line width of the renderable's outline.</summary>
        public virtual float Width { get; set; }

        /// <summary>The renderable's defining points (snap and hook-up points of the drawing).</summary>
        public virtual List<Point3> KeyPoints => GetKeyPointsForBounds().ToList();

        #region undo records

        /// <summary>
        /// Records the transform before a change (Translate, Rotate, Scale as vectors, Origin as
        /// the point it turns and scales about); <see cref="FillTransformUndoList"/> adds the values
        /// after it.
        /// </summary>
        public void AddToTransformUndoList(Dictionary<string, ChangedItem> items)
        {
            items["Translate"] = new ChangedItem(this, nameof(Translation), Translation, null);
            items["Rotate"] = new ChangedItem(this, nameof(Rotation), Rotation, null);
            items["Scale"] = new ChangedItem(this, nameof(Scale), Scale, null);
            items["Origin"] = new ChangedItem(this, "Origin", Translation.ToPoint3(), null);
        }

        public void FillTransformUndoList(Dictionary<string, ChangedItem> items)
        {
            Fill(items, "Translate", Translation);
            Fill(items, "Rotate", Rotation);
            Fill(items, "Scale", Scale);
            Fill(items, "Origin", Translation.ToPoint3());
        }

        /// <summary>Records the renderable's shape (its key points) before a change; <see cref="FillModifyUndoList"/> adds it after.</summary>
        public void AddToModifyUndoList(Dictionary<string, ChangedItem> items) => items["Modify"] = new ChangedItem(this, nameof(KeyPoints), KeyPoints, null);

        public void FillModifyUndoList(Dictionary<string, ChangedItem> items) => Fill(items, "Modify", KeyPoints);

        private void Fill(Dictionary<string, ChangedItem> items, string key, object value)
        {
            if (items.TryGetValue(key, out var item))
                item.NewValue = value;
            else
                items[key] = new ChangedItem(this, key, null, value);
        }

        /// <summary>Moves the point <paramref name="grip"/> stands for to <paramref name="point"/>; a renderable that is
        /// not reshaped point by point moves as a whole.</summary>
        public virtual void ModifyPoint(R2DGripPoint grip, Point3 point)
        {
            if (grip == null || !grip.Center.IsValid() || !point.IsValid())
                return;
            TranslateBy(point - grip.Center);
            grip.Center = point;
        }

        /// <summary>
        /// Makes the renderable inert (not picked, selected or highlighted: a helper of an operator) or lively
        /// again; without <paramref name="serialization"/> its node counts as a helper (not part of the drawing).
        /// </summary>
        public void MortifyRenderable(bool mortify = true, bool serialization = true)
        {
            Selectable = !mortify;
            Highlightable = !mortify;
            Node.IsHelper = !serialization;
        }

        /// <summary>Brings the renderable's points (and grips) in line before a drag reshapes it.</summary>
        public virtual void RepositionPoints() => Update();

        #endregion

        private readonly List<R2DGripPoint> _keyGrips = new List<R2DGripPoint>();

        /// <summary>Puts a grip at each key point into the view's grip points (replacing those shown before).</summary>
        public virtual void ShowGripPoints(Common.IRenderable gripPoints)
        {
            ClearGripPoints(gripPoints);
            int i = 0;
            foreach (var p in KeyPoints)
            {
                var grip = new R2DGripPoint(p, this) { LinkIndex = i++ };
                _keyGrips.Add(grip);
                gripPoints?.Add(grip);
            }
        }

        /// <summary>Takes the grips <see cref="ShowGripPoints"/> put out of the view's grip points.</summary>
        public virtual void ClearGripPoints(Common.IRenderable gripPoints)
        {
            foreach (var g in _keyGrips)
            {
                gripPoints?.Remove(g);
                g.Dispose();
            }
            _keyGrips.Clear();
        }

        /// <summary>Where a leader or annotation hooks onto the renderable: its placement.</summary>
        public virtual Point3 GetHookUpDefaultPosition() => Translation.ToPoint3();

        /// <summary>
        /// The best hook-up point: the centre of the renderable's bounds placed by its
        /// translation, or the default position when it has no bounds.
        /// </summary>
        public virtual Point3 GetOptimalHookUpPoint()
        {
            var box = BoundingBox;
            return box.IsValid() ? box.Center + Translation : GetHookUpDefaultPosition();
        }

        /// <summary>
        /// The hook-up point <paramref name="option"/> asks for: the start or end of the bounds
        /// (left / right middle), their centre, or the best one (<see cref="GetOptimalHookUpPoint()"/>).
        /// </summary>
        public virtual Point3 GetOptimalHookUpPoint(QUADATO.Harness.Core.HookUpOption option)
        {
            var box = BoundingBox;
            if (!box.IsValid())
                return GetHookUpDefaultPosition();
            var c = box.Center;
            switch (option)
            {
                case QUADATO.Harness.Core.HookUpOption.Start: return new Point3(box.Min.X, c.Y, c.Z) + Translation;
                case QUADATO.Harness.Core.HookUpOption.End: return new Point3(box.Max.X, c.Y, c.Z) + Translation;
                case QUADATO.Harness.Core.HookUpOption.Center: return c + Translation;
                default: return GetOptimalHookUpPoint();
            }
        }
    }

    /// <summary>
    /// A 2D transform renderable whose transform and width are also read and written as value
    /// holders, so property pages edit them with units. The numbers are the renderable's own; the
    /// units a user last chose are kept beside them (<see cref="Unit2List"/>).
    /// </summary>
    public abstract class BaseTransform2DVHSyncRenderable : BaseTransform2DLayerRenderable, Common.ILineGraphTypeRenderable
    {
        /// <summary>The units of a 2D value (x, y).</summary>
        public class Unit2List : List<UNIT>
        {
            public Unit2List() : base(new[] { UNIT.NONE, UNIT.NONE }) { }
        }

        private readonly Unit2List _translationUnits = new Unit2List();
        // The numbers are in the classes' base units: unit 1 of each class until a user chooses another.
        private int _rotationUnit = 1;
        private int _scaleUnit = 1;
        private int _widthUnit = 1;

        protected BaseTransform2DVHSyncRenderable(IRenderableParams prms) : base(prms) { }

        /// <summary>Position in the drawing plane (x, y).</summary>
        public ValueHolderList Translation_VH
        {
            get
            {
                var vhl = new ValueHolderList(2);
                vhl[0].NumVal = Translation.X; vhl[0].UNIT = (int)_translationUnits[0];
                vhl[1].NumVal = Translation.Y; vhl[1].UNIT = (int)_translationUnits[1];
                return vhl;
            }
            set
            {
                if (value == null || value.Count < 2)
                    return;
                _translationUnits[0] = (UNIT)value[0].UNIT;
                _translationUnits[1] = (UNIT)value[1].UNIT;
                Translation = new Vector3((float)value[0].NumVal, (float)value[1].NumVal, Translation.Z);
            }
        }

        /// <summary>Rotation about the drawing's normal (Z).</summary>
        public ValueHolder Rotation_VH
        {
            get => new ValueHolder(Rotation.Z, _rotationUnit);
            set
            {
                if (value == null)
                    return;
                _rotationUnit = value.UNIT;
                Rotation = new Vector3(Rotation.X, Rotation.Y, (float)value.NumVal);
            }
        }

        /// <summary>Uniform scale of the renderable.</summary>
        public ValueHolder Scale_VH
        {
            get => new ValueHolder(Scale.X, _scaleUnit);
            set
            {
                if (value == null)
                    return;
                _scaleUnit = value.UNIT;
                float s = (float)value.NumVal;
                Scale = new Vector3(s, s, Scale.Z);
            }
        }

        /// <summary>A point of the drawing plane as a value holder list (x, y) in the units last chosen for it.</summary>
        protected internal static ValueHolderList PointToVH(Point3 p, Unit2List units)
        {
            var vhl = new ValueHolderList(2);
            vhl[0].NumVal = p.X; vhl[0].UNIT = (int)units[0];
            vhl[1].NumVal = p.Y; vhl[1].UNIT = (int)units[1];
            return vhl;
        }

        /// <summary>
        /// The point a value holder list (x, y) gives, keeping z of <paramref name="old"/> and the
        /// units given; <paramref name="old"/> itself when the list is incomplete.
        /// </summary>
        protected internal static Point3 PointFromVH(ValueHolderList value, Unit2List units, Point3 old)
        {
            if (value == null || value.Count < 2)
                return old;
            units[0] = (UNIT)value[0].UNIT;
            units[1] = (UNIT)value[1].UNIT;
            return new Point3((float)value[0].NumVal, (float)value[1].NumVal, old.IsValid() ? old.Z : 0f);
        }


        /// <summary>
        /// Mirrors the renderable about the line through <paramref name="center"/>: vertical flips
        /// turn it upside down (about the horizontal line), horizontal flips left to right.
        /// </summary>
        public virtual void FlipPoints(QUADATO.Harness.Core.FlipMethod method, Point3 center)
        {
            var mirror = method == QUADATO.Harness.Core.FlipMethod.Vertical ? new Vector3(1f, -1f, 1f) : new Vector3(-1f, 1f, 1f);
            TransformBy(Matrix4.FromTranslation(center.ToVector3()) * Matrix4.FromScale(mirror) * Matrix4.FromTranslation(-center.ToVector3()));
        }

        /// <summary>Line pattern of the renderable's outline (its style's).</summary>
        public virtual MathLib.Styling.LPattern Pattern
        {
            get => Style?.LinePattern ?? MathLib.Styling.LPattern.Solid;
            set
            {
                if (Style == null)
                    Style = new Style(ID);
                Style.LinePattern = value;
                Update();
            }
        }

        /// <summary>Line width.</summary>
        public ValueHolder Width_VH
        {
            get => new ValueHolder(Width, _widthUnit);
            set
            {
                if (value == null)
                    return;
                _widthUnit = value.UNIT;
                Width = (float)value.NumVal;
            }
        }
    }

    /// <summary>
    /// A 2D transform renderable that is moved, turned and scaled as a whole by fixed grips (a
    /// placed symbol): its parts are not reshaped one by one.
    /// </summary>
    public abstract class BaseTransform2DFixedGripRenderable : BaseTransform2DVHSyncRenderable
    {
        protected BaseTransform2DFixedGripRenderable(IRenderableParams prms) : base(prms) { }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// A renderable that draws nothing itself and only holds others under a transform (the
    /// stand-in scene of a drawing that has no open view).
    /// </summary>
    public class EmptyTransformRenderable : BaseTransform2DVHSyncRenderable
    {
        public EmptyTransformRenderable() : base(null) { }
    }
}
