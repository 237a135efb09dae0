/*
 * Models a control point in a cable drawing, holding a position that can be redirected to another
 * point, display settings mirrored onto its 2D renderable, and several lazily computed values.
 * While a relation to another point exists, the Translation getter returns that point's
 * translation. FakePosition saves this point's own position before creating that relation, and
 * UnfakePosition removes the relation and restores the saved position. The maximum render height,
 * layout graph, end symbol and connectable object are each wrapped in an OccCCachedValue built
 * from a delegate in Initialize, and ResetCachedProperties resets all four together. Dimension and
 * key-point members are all derived from one dictionary holding only the center.
 */
using QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using static QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableDrawingUtilities;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    /// <summary>
    /// Base class for all control points
    /// </summary>
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        nameof(LineW_VH),
        nameof(CostPerUnit),
        nameof(WeightPerUnit)
    })]
    [SerializedClass("occccp")]
    public abstract class OccCPoint : OccCGraphDerrivedBase, IOccCPosition, ITranslatable, IDrawingPoint, ISelectableHl<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, INameable, IOccRapidPrototypeable, IWithDimensionPoints, IWithKeypoints, IUVPDrawingPoint, IUVPNBOccurrence, IUVPOccurrence, IOccWithSide, IOccWithCachedProperties
    {
        #region Protected Fields

        private Dictionary<string, Tuple<Point2, float>> _segmentPositions;
        // This point's own 2D position, saved by FakePosition and restored by UnfakePosition. It
        // is Point2.Invalid whenever no saved position is held, and it is serialized under
        // "position".
        [Serialized("position")]
        protected Point2 _originalPosition;
        [Serialized("issuperpin")]
        protected bool _isSuperPin;
        [Serialized("isendpoint")]
        protected bool _isEndPoint;
        // The cached fields below are created in Initialize. ConnectableObject is computed from
        // ControlPathEndSymbol, so resetting only the end symbol cache would leave a connectable
        // object derived from the old symbol.
        private OccCCachedValue<float> _maxRenderHeight;
        protected OccCCachedValue<CuLayoutGraph> _layoutGraph;
        protected OccCCachedValue<OccCControlPathEndSymbol> _controlPathEndSymbol;
        protected OccCCachedValue<OccCConnectableObject> _connectableObject;

        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor. Creates an instance with default values.
        /// </summary>
        public OccCPoint()
        {
            // Both constructors run Initialize, so every instance gets the same defaults and cache
            // delegates whichever constructor is used.
            Initialize();
        }
        /// <summary>
        /// Constructor with organiser parameter. Sets the value of parent attribute to given organiser.
        /// </summary>
        public OccCPoint(FlexCableDrawing organizer)
            : base(organizer)
        {
            // Initialize runs after base(organizer), so the organizer is already set when the
            // cache delegates are created.
            Initialize();
        }

        // Sets the occurrence type, default appearance, size and dependence flag, and binds each
        // cache to the method or lambda that computes it.
        private void Initialize()
        {
            _type = OCC_TYPE.cCONTROL_POINT;
            _originalPosition = Point2.Invalid;
            IsSuperPin = false;

            _segmentPositions = new Dictionary<string, Tuple<Point2, float>>();

            #region Configure Default Appearance
            _linePattern = LPattern.Solid;
            _lineW = 0.00025f;

            #endregion
            _independent = false;

            // The default size is created in the default length unit from the current settings, so
            // its NumVal is expressed in that unit.
            _size = new ValueHolder(2.0e-3f, QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            _maxRenderHeight = new OccCCachedValue<float>(ComputeMaxRenderHeight);
            // A lambda is used so CableDrawing is read only when the layout graph is first
            // computed, not while the constructor runs.
            _layoutGraph = new OccCCachedValue<CuLayoutGraph>(() => CableDrawing.GetLayoutGraph(this));
            _controlPathEndSymbol = new OccCCachedValue<OccCControlPathEndSymbol>(ComputeControlPathEndSymbol);
            _connectableObject = new OccCCachedValue<OccCConnectableObject>(ComputeConnectableObject);
        }
        #endregion

        #region Public Properties
        // Returns float.MinValue rather than 0 when no top control path exists at this point; see
        // ComputeMaxRenderHeight.
        public float MaxRenderHeight => _maxRenderHeight.Value;

        public override Vector3 Translation
        {
            get
            {
                // The setter always writes the base translation, so a value set while the position
                // is faked stays hidden until the relation is removed.
                return IsPositionFaked ? RelatedPoint.Translation : base.Translation;
            }
            set
            {
                base.Translation = value;
            }
        }

        /// <summary>
        /// Gets control point's center
        /// </summary>
        public Point3 Center => (Point3)Translation;

        /// <summary>
        /// Gets dimensions of this point.
        /// </summary>
        public virtual IEnumerable<OccCOuterDimension> Dimensions => CpointGetDimensions(this);
        
        /// <summary>
        /// Is this dimension end? 
        /// </summary>
        public virtual bool IsBundleDimEnd => true;

        /// <summary>
        /// Gets control path ending in this point.
        /// </summary>
        public IEnumerable<OccCControlPath> ControlPaths => this.CpointGetControlPaths();

        // Returns Matrix4.Zero when the renderable is not a BaseTransformRenderable_NI, which
        // includes the case where no renderable exists.
        public virtual Matrix4 GetMatrix4()
        {
            if (GetRenderable() is BaseTransformRenderable_NI)
                return ((BaseTransformRenderable_NI) GetRenderable()).Position.Matrix;
            else
                return Matrix4.Zero;
        }

        // If the helper returns a nullable bool, the comparison with true treats a null result as
        // not faked.
        public bool IsPositionFaked => CpointHasRelationToPoint(this) == true;

        public OccCPoint RelatedPoint => CpointGetRelatedPoint(this);

        public IEnumerable<OccCSegment> Segments => CpointGetSegments(this);

        // Cached, so the value can be stale until ResetCachedProperties runs.
        public virtual OccCConnectableObject ConnectableObject => _connectableObject.Value;

        public virtual bool HasControlPathEndSymbol => ControlPathEndSymbol != null;

        public virtual bool HasConnectableObject => ConnectableObject != null;

        public virtual OccCControlPathEndSymbol ControlPathEndSymbol => _controlPathEndSymbol.Value;
     
        public virtual bool ChangesPathVisibility => true;
        
        public virtual bool IsSuperPin
        {
            get 
            {
                return _isSuperPin;
            }
            set 
            {
                _isSuperPin = value;
            }
        }
    
        public virtual bool IsEndPoint
        {
            get
            {
                return _isEndPoint;
            }
            set
            {
                _isEndPoint = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns enum of componentInstances linked to this point
        /// </summary>
        public IEnumerable<OccBaseNailboard> LinkedEntities => CpointGetLinkedEntities(this);

        #region IOccurrence Properties
        /// <summary>
        /// Occurrence's name.
        /// </summary>
        [Editable(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral", ReadOnly = true)]
        public override string Name
        {
            get
            {
                // The editor shows the name as read-only, but code can still set it through this
                // setter.
                return base.Name;
            }
            set
            {
                base.Name = value;
            }

        }

        
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public override FlexColor Color
        {
            get
            {
                return base.Color;
            }
            // Stores the color in the field and copies it to the renderable only when the
            // renderable is an IR2DBaseLinePoint. Without one, only the field changes.
            set
            {
                _color = value;

                IR2DBaseLinePoint rnd = GetRenderable() as IR2DBaseLinePoint;
                if (rnd != null)
                {
                    rnd.Color = _color;
                }
            }
        }
        #endregion

        /// <summary>
        /// Size of the symbol.
        /// </summary>
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]

        [ApiProperty(
            ApiName = "Size",
            DataRequest = ApiDataReaderRequest.None,
            PropertyType = nameof(ApiPropertyType.LengthProperty),
            DocumentationPath = "docs/members[@name='Properties']/DrawingSizeCP/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml")]

        public virtual ValueHolder Size_VH
        {
            get
            {
                return _size;
            }
            set
            {
                // Stores the value holder and pushes its NumVal, narrowed to float, to an
                // IR2DBaseLinePoint renderable if one exists.
                _size = value;
                IR2DBaseLinePoint rnd = GetRenderable() as IR2DBaseLinePoint;
                if (rnd != null)
                {
                    rnd.Size = (float)_size.NumVal;
                }
            }
        }

        #region Configure Graphics Properties
        
        [Editable(Name = "pgnLinePattern", Description = "pgdLinePattern", Category = "pgcAppearance")]
        public override LPattern LinePattern
        {
            get
            {
                return base.LinePattern;
            }
            set
            {
                // The renderable receives the value read back through the getter after the base
                // setter has run.
                base.LinePattern = value;
                IR2DBaseLinePoint rnd = GetRenderable() as IR2DBaseLinePoint;
                if (rnd != null)
                {
                    rnd.LinePattern = LinePattern;
                }
            }
        }

        
        [Editable(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder LineW_VH
        {
            get
            {
                return base.LineW_VH;
            }
            set
            {
                // The renderable line width is the NumVal of the value read back from the base,
                // narrowed to float.
                base.LineW_VH = value;
                IR2DBaseLinePoint rnd = GetRenderable() as IR2DBaseLinePoint;
                if (rnd != null)
                {
                    rnd.LineWidth = (float)LineW_VH.NumVal;
                }
            }
        }
        #endregion

        /// <summary>
        /// Fakes position of this point and omits another, with another point unit.
        /// In practice - it creates relation between points from other point and doesn't change its position until it is changed when it goes to dependent from independent.
        /// </summary>
        /// <param name="fakePoint">point whose unit will stand for this point when this point is dependent</param>
        public void FakePosition(OccCPoint fakePoint)
        {
            // A null point, or a point with this point's own ID, is ignored, so a point can never
            // be related to itself.
            if ((fakePoint == null) || (fakePoint.ID == ID))
                return;
            // The position must be saved before the relation is created, because afterwards
            // Translation would return the related point's position instead.
            _originalPosition = Translation.ToPoint2();

            CpointCreateRelationToPoint(this, fakePoint);

            // Moves the renderable so the point is drawn at the related point's position.
            SyncTransformationToRnd();
        }

        /// <summary>
        /// Removes Relation created by now from this to other Control Point
        /// </summary>
        public void UnfakePosition()
        {
            // The relation is removed first so that Translation again refers to this point's own
            // position before the saved value is written back.
            CpointRemoveRelationToPoint(this);

            Translation = _originalPosition.ToVector3();
            _originalPosition = Point2.Invalid;

            SyncTransformationToRnd();
        }

        /// <summary>
        /// Creates corresponding renderable.
        /// </summary>
        /// <param name="parent">Parent renderable.</param>
        /// <param name="zorderMan">Z-order manager.</param>
        /// <returns>Created renderable</returns>
        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            // Steps run in order: register the renderable, set its size, attach it under the
            // parent, attach graphics, place its center, and assign its z-order layer. Only the z
            // component of Translation is dropped when placing the center.
            R2DCControlPoint rnd = new R2DCControlPoint();
            rnd.Register();
            rnd.Size = (float)_size.NumVal;

            AddRenderable(rnd, parent);

            AttachGraphics(parent);
            rnd.Center = Translation.ToPoint2();
            AssignLayer(zorderMan);
            return rnd;
        }

        public float GetTopRenderedObesity()
        {
            // ControlPaths is enumerated twice, once for the count and once for Max. With no paths
            // the result is 0. Otherwise it is the largest RenderedObesity, narrowed to float.
            if(ControlPaths.ToList().Count > 0) return (float)ControlPaths.Max(cPath => cPath.RenderedObesity);
            return 0;
        }

        /// <summary>
        /// Gets the segment between this point and the specified other.
        /// </summary>
        /// <param name="otherPoint">Other point</param>
        /// <returns>Control segment.</returns>
        public OccCSegment GetSegmentForOtherControlPoint(OccCPoint otherPoint)
        {
            // A null point, or a point belonging to another organizer, yields null without
            // searching.
            if ((otherPoint == null) || (otherPoint.ParentOrganizer != ParentOrganizer))
                return null;

            if (Segments != null)
            {
                // Matches a segment in either orientation. Returns null if none matches, and
                // SingleOrDefault throws InvalidOperationException if more than one segment joins
                // the two points.
                return Segments.SingleOrDefault(Segment => 
                    Segment.FirstPoint == this && Segment.LastPoint == otherPoint ||
                    Segment.LastPoint == this && Segment.FirstPoint == otherPoint);
            }
            return null;
        }

        /// <summary>
        /// Gets list of segments in the given direction, direction can be left or right
        /// </summary>
        /// <param name="Direction"></param>
        /// <returns>Control segment.</returns>
        public List<OccCSegment> GetSegmentsInDirection(DirectionEnum Direction)
        {
            // Each segment is classified by the x coordinate of its other end. For example, with
            // this point at x=5, an end at x=3 is Left and one at x=8 is Right. An end at exactly
            // x=5 falls in neither list, and any direction other than Left or Right yields an
            // empty list.
            var currentSegments = new List<OccCSegment>();

            if (Direction == DirectionEnum.Unset)
                return currentSegments;

            if (Segments != null)
            {
                foreach (OccCSegment segment in Segments)
                {
                    // A segment whose other end can't be resolved is skipped.
                    OccCPoint tempOccCPoint = segment.GetOtherPoint(this);
                    if (tempOccCPoint is null)
                        continue;
                    // Points with an invalid position can occur here, they are skipped
                    if (tempOccCPoint.Translation.IsValid())
                    {
                        if (((Direction == DirectionEnum.Left) && (tempOccCPoint.Translation.x < Translation.x)) ||
                            ((Direction == DirectionEnum.Right) && (tempOccCPoint.Translation.x > Translation.x)))
                        {
                            currentSegments.Add(segment);
                        }
                    }
                }
            }
  
            return currentSegments;

        }

        /// <summary>
        /// Gets the control point which is used for drawing control paths ending at this control point. Some control points use another point for drawing for example drum restrictions.
        /// Also some control points set their visibility to false while another point is visible.
        /// </summary>
        public virtual OccCPoint GetPathControlPoint()
        {
            // The base implementation draws paths at this point itself. Derived classes can return
            // a different point.
            return this;
        }

        protected virtual OccCControlPathEndSymbol ComputeControlPathEndSymbol() => CpointGetControlPathEndSymbol(this);

        // Reading ControlPathEndSymbol here fills that cache too if it was empty.
        protected virtual OccCConnectableObject ComputeConnectableObject()
        {
            if (HasControlPathEndSymbol)
                return ControlPathEndSymbol.ConnectableObject;
            else
                return null;
        }

        // Takes the largest OutsideDiameter of the top control paths over all segments at this
        // point. For example, diameters 0.004 and 0.006 give 0.006. If there are no segments or no
        // top paths, float.MinValue is returned unchanged. The segment sequence is copied with
        // ToList before iteration.
        private float ComputeMaxRenderHeight()
        {
            float maxRenderHeight = float.MinValue;
            foreach (OccCSegment segment in SegmentGetSegmentsAtPoint(this).ToList())
                foreach (OccCControlPath controlPath in segment.TopControlPaths)
                    if (controlPath.OutsideDiameter_VH.NumVal > maxRenderHeight)
                        maxRenderHeight = (float)controlPath.OutsideDiameter_VH.NumVal;
            return maxRenderHeight;
        }

        #region IModifyable

        // A Vector3 payload is passed through unchanged, and any other data is handled by the base
        // class.
        public override object GetModifySignalData(bool init, object data)
        {
            if (data is Vector3)
            {
                return data;
            }
            else
            {
                return base.GetModifySignalData(init, data);
            }
        }

        #endregion

        /// <summary>
        /// The actions, disabled by default
        /// </summary>
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Delete and Rotate are OR-ed into the base's disabled actions, so they are disabled
            // in addition to whatever the base disables.
            return (base.GetDefaultDisabledActions() | OccurrenceActionType.Delete | OccurrenceActionType.Rotate);
        }

        protected override bool Countable => true;
        #region IR2DTransformable Members

        public Point3 Origin
        {
            get
            {
                return (Point3)Translation;
            }
        }

        public Point3 NetOrigin
        {
            get
            {
                return Origin;
            }
        }

        // Goes through the Translation setter, so a move made while the position is faked changes
        // only the hidden own position.
        public void TranslateBy(Vector2 delta)
        {
            Translation += delta.ToVector3();
        }

        public void TranslateBy(Vector3 delta)
        {
            Translation += delta;
        }

        // Does nothing unless graphics are loaded and attached, the renderable is ITranslatable,
        // and Translation is valid. It moves the renderable by the difference between its origin
        // and the 2D translation. For example, a translation of (10,4) and an origin of (7,4) give
        // a move of (3,0), so the renderable ends up exactly at the translation.
        protected void SyncTransformationToRnd()
        {
            if (GraphicLoaded && _graphicsAttached)
            {
                ITranslatable rnd = GetRenderable() as ITranslatable;

                if (rnd != null)
                {
                    if (Translation.IsValid())
                    {
                        rnd.TranslateBy((Point3)Translation.ToPoint2() - rnd.Origin);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Its list of key points. For easy move of dimension. Moving cpoint is not good, for it is independent object
        /// </summary>
        public Point3List KeyPoints => new Point3List();

        // Always reports true, and the setter discards any assigned value.
        public bool DelayedKeyPoints
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        // Builds a new dictionary on every access, holding only the Center entry. All the
        // key-point methods below read from it, so they yield one point.
        public virtual Dictionary<DimensionPointType, Point3> DimensionPoints
        {
            get
            {
                return new Dictionary<DimensionPointType, Point3>()
                {
                    [DimensionPointType.Center] = Center
                };
            }
        }
        public virtual float DimensionWidth
        {
            get
            {
                return 0;
            }
        }

        #region IKeyPointOwner Methods

        public IKeyPoint GetNewKeyPointInstance(Point3 position, IRenderable parent, int index)
        {
            // The key point's color is taken from the studio settings at the moment the key point
            // is created.
            return new R2DDimensionKeyPoint(position, parent, index, Core.Settings.StudioSettings.Instance.DimensionPointColor);
        }

        // Always false, and the setter discards any assigned value.
        public bool OwnCalculateKeyPoints
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public Matrix4 GetKeyPointsTransform()
        {
            // Uses the net transform of the organizer's current view scene, so it needs an
            // organizer with a current view.
            return ParentOrganizer.CurrentView.Scene.GetNetTransform(true);
        }

        public List<Point3> PrepareKeyPoints(FMouseEventArgs e)
        {
            return DimensionPoints.Values.ToList();
        }

        // Each offset is a DimensionPointType key cast to int, so passing it back to
        // GetKeyPointPosition maps it to the same dictionary entry.
        public List<int> PrepareKeyPointsOffsets(FMouseEventArgs e)
        {
            var offsets = new List<int>();
            foreach (var key in DimensionPoints.Keys)
            {
                offsets.Add((int)key);
            }
            return offsets;
        }

        public Point3 GetKeyPointPosition(int index)
        {
            Point3 position = Point3.Zero;
            // On a missing key, TryGetValue sets position to default(Point3), replacing the value
            // assigned above.
            DimensionPoints.TryGetValue((DimensionPointType)index, out position);
            return position;
        }

        public List<Point3> GetKeyPointsPositions(FMouseEventArgs e)
        {
            return DimensionPoints.Values.ToList();
        }

        #endregion

        #region IOccWithSide Methods
        public override IOccWithSide GetOccWithSide()
        {
            return this;
        }

        public virtual DirectionEnum Side 
        {
            // Looks up the node with this point's ID in the cached layout graph. Any null along
            // the chain yields Unset. The setter ignores assigned values, so the side changes only
            // when the graph cache is reset.
            get => _layoutGraph.Value?.GetNodeByID(ID)?.Position?.Side ?? DirectionEnum.Unset;
            set {}
        }

        // Unlike Side, this value is computed again on every access rather than cached.
        public virtual DirectionEnum ExtendsTo => this.ExtendsToDynamic();

        #endregion

        #region Methods specified for CableUnits

        /// <summary>
        /// Determines whether PinPositions are needed for these Control points for LayoutingGraph
        /// </summary>
        public virtual bool LayoutingPinsNeeded => false;

        // Does nothing in the base class.
        public virtual void UpdateSide()
        {

        }

        /// <summary>
        /// Get ConnectingPointInfo for the specified view
        /// </summary>
        public virtual ConnectingPointInfo GetConnectingPointInfo(string viewID)
        {
            // Returns null in the base class, whatever the view ID.
            return null;
        }

        public virtual R2DCSymbol GetSymbolRenderable()
        {
            // Returns null in the base class.
            return null;
        }

        #endregion

#region Cache
        // Resets all four caches, so the next access to each value recomputes it.
        public virtual void ResetCachedProperties()
        {
            _layoutGraph.Reset();
            _maxRenderHeight.Reset();
            _controlPathEndSymbol.Reset();
            _connectableObject.Reset();
        }
#endregion
    }
}
