/*
 * Draws the end symbol of a control path in a cable drawing and links it to a connectable object
 * and a control point, both found through CableDrawingUtilities. CreateRenderable builds a
 * connector renderable that wraps a loaded symbol. Before the symbol's pin, connect-point and
 * dimension-point helpers are disposed, it records the pin entries and the dimension point's
 * centre and length. LayoutPinControlPoints then uses those pin entries and the connector's matrix
 * to place the connectable object's pins, and MoveTo and ReloadRenderable rely on it after moving.
 * Translation signals stop when they come from nailboards, other end symbols or component pins,
 * and go to the shared handler when they come from a control point or the connectable object. The
 * key-point members expose the centre and the dimension point for dimensioning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    ///Represents end symbol of control path.
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.EpsCad,
        ApiName = "OccCdConnectableObjectEndSymbol")]
    [SerializedClass("occccpendsymbol")]
    [Serializable]
    [UvpClass("OccCControlPathEndSymbol", "OCC_TYPE.cCONTROLPATH_ENDSYMBOL", "OCC_TYPE.cCONTROLPATH_ENDSYMBOL",
        "Studio", UVPEnvironment.Studio)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "LineW_VH",
        "LibraryName",
        "Supplier",
        "Manufacturer",
        "ERPNumber",
        "ManufacturingColor",
        "LeadTime",
        "Temperature",
        "MinimumOrderQuantity",
        "CostPerItem",
        "CostPerUnit",
        "WeightPerItem",
        "WeightPerUnit"
    })]
    public class OccCControlPathEndSymbol : OccCGraphBase, IOccCPosition, IWithDimensionPoints, ITranslatable,
        IOccWithSide, IOccLayoutPins, IStyleableOccurrence
    {
        // Local origin of the symbol's dimension point, copied in CreateRenderable;
        // DimPointPosition maps it through the current transform. It stays at zero when the loaded
        // symbol has no dimension point.
        [Serialized("dimPointCenter")] protected Point2 _dimPointCenter;
        // Length of that dimension point, exposed as both DimPointLength and DimensionWidth.
        [Serialized("dimPointLength")] protected float _dimPointLength;
        [Serialized("connPointCenter")] protected Point2 _connPointCenter;
        [Serialized("connPointRotation")] protected float _connPointRotation;
        // Pin IDs and positions recorded from the loaded symbol in CreateRenderable and read by
        // LayoutPinControlPoints; it is null until CreateRenderable has run.
        [Serialized("pinlist")] protected Pin2DEntryList _pin2DList;

        // Not persisted; it is set through Side and starts as Unset in Initialize.
        [NonSerialized] protected DirectionEnum _side;

        public OccCControlPathEndSymbol()
        {
            Initialize();
        }

        public OccCControlPathEndSymbol(FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }

        // Shared by both constructors: it sets the occurrence type and gives a new instance zero
        // placement and an Unset side before any renderable exists.
        private void Initialize()
        {
            _type = OCC_TYPE.cCONTROLPATH_ENDSYMBOL;
            _dimPointCenter = Point2.Zero;
            _dimPointLength = 0;
            _connPointCenter = Point2.Zero;
            _connPointRotation = 0;
            _side = DirectionEnum.Unset;
            Translation = Vector3.Zero;
        }

        [ApiProperty(ApiName = "ShowWires", DataRequest = ApiDataReaderRequest.None,
            PropertyType = "BooleanProperty", IsReadOnly = true, DocumentationPath = "docs/members[@name='Properties']/ShowWires/*", DocumentationFile = "../../Documentation/docsOccProperties.xml")]
        [Editable(Name = "pgnShowWires", Description = "pgdShowWires", Category = "pgcAdvanced")]
        public bool ShowWires
        {
            get { return ConnectableObject.ShowWires; }
            // With no connectable object the setter reports through RedPillMod.Fail and changes
            // nothing. An equal value returns early, so the connectable object's setter only runs
            // on a real change.
            set
            {
                if (ConnectableObject == null)
                {
                    RedPillMod.Fail("dev.user", "Connectable Object is NULL");
                    return;
                }

                if (ConnectableObject.ShowWires == value) return;
                ConnectableObject.ShowWires = value;
            }
        }

        // Read-only twin of ShowWires. ShowProperty shows at most one of the two, chosen by
        // CanChangeWiresVisibility.
        [Editable(Name = "pgnShowWires", Description = "pgdShowWires", Category = "pgcAdvanced", ReadOnly = true)]
        public bool ShowWires_RO => ConnectableObject.ShowWires;

        // ExtendsLeft and ExtendsRight are recomputed on each read from ExtendsTo, which
        // CableDrawingUtilities.ExtendsToDynamic derives anew every time.
        [UvpProperty("ExtendsLeft", "pgnExtendsLeft", "pgdExtendsLeft")]
        public bool ExtendsLeft => ExtendsTo == DirectionEnum.Left;

        [UvpProperty("ExtendsRight", "pgnExtendsRight", "pgdExtendsRight")]
        public bool ExtendsRight => ExtendsTo == DirectionEnum.Right;

        public float DimPointLength => _dimPointLength;

        // Lifts the stored local centre to 3D, multiplies it by the current transform matrix and
        // drops back to 2D, so the position follows moves without rebuilding the renderable.
        public Point2 DimPointPosition => (Transform.Matrix * _dimPointCenter.ToPoint3()).ToPoint2();

        // Looked up on every read and may be null, so callers in this class check it before use.
        public OccCConnectableObject ConnectableObject => CableDrawingUtilities.CpEndSymbolGetConnectableObject(this);

        // A Z rotation of π gives Left and 0 gives Right, each within an epsilon; any other angle,
        // for example π/2, gives Unset.
        public DirectionEnum Direction
        {
            get
            {
                if (Rotation.Z.EqualsWithEps((float)Math.PI))
                {
                    return DirectionEnum.Left;
                }

                return Rotation.Z.EqualsWithEps(0) ? DirectionEnum.Right : DirectionEnum.Unset;
            }
        }

        // The control point this symbol ends at. DimensionPoints, the pin check in SendSignal and
        // ReloadRenderable all use it.
        public OccCPoint Point => CableDrawingUtilities.CpEndSymbolGetControlPoint(this);

        [UvpProperty("Connector", "pgnConnector", "pgdConnector")]
        public IUVPNBConnector Connector => ConnectableObject;

        // Key points are never computed by this occurrence and are always delayed; both setters
        // ignore the value given.
        public bool OwnCalculateKeyPoints
        {
            get => false;
            set { }
        }

        public bool DelayedKeyPoints
        {
            get => true;
            set { }
        }


        public override Vector3 Rotation
        {
            get => base.Rotation;
            set
            {
                base.Rotation = value;
                var ov = ConnectableObject;
                var s = ov?.ShrinkOverlap;
            }
        }


        // Stores the flag and pushes it to the decoration set on every assignment, even when the
        // value has not changed.
        public override bool VisibleByUser
        {
            get => _visibleByUser;
            set
            {
                _visibleByUser = value;
                PropagateVisibilityByUserToDecorationSet(value);
            }
        }

        // Keeps the old value so that OnVisibleChanged is raised only when SetVisibility actually
        // changed _visible; the decoration set receives the requested value in any case.
        public override bool Visible
        {
            get => _visible;
            set
            {
                var wasVisible = _visible;
                SetVisibility(value);
                PropagateVisibilityToDecorationSet(value);
                if (wasVisible != _visible)
                    OnVisibleChanged();
            }
        }

        #region interface IOccurrence -> IStyleableOccurrence -> IGraphicalOccurrence

        // The BOM annotation master is the derived drawing representative, and the cast yields
        // null when it is not an IDrawingLibraryPart.
        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            return GetDerivedDrawingRepresentative() as IDrawingLibraryPart;
        }

        // Only a cable drawing configuration copies the end-symbol ShowWires setting; other
        // configuration kinds keep just what the base applied.
        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            base.ApplyDisplayConfiguration(displayConfig);
            var config = displayConfig.AsCableDrawingDisplayConfiguration;
            if (config != null)
            {
                ShowWires = config.ControlPathEndSymbol.ShowWires;
            }
        }

        // Takes the first master occurrence from the organizer that is an
        // IDerivedDrawingOccurrence.
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
        {
            return _organizer.GetMasterOccsFirstIs<IDerivedDrawingOccurrence>(this) as IDerivedDrawingOccurrence;
        }

        // Name is always shown. Name_RO, library, commercial, weight, cost, colour and ElOptions
        // fields are hidden. Names that are not listed fall through to the base class.
        public override bool ShowProperty(string propertyName)
        {
            if (propertyName == "Name")
            {
                return true;
            }

            if (propertyName == "Name_RO")
            {
                return false;
            }

            if (propertyName == "LibraryName")
            {
                return false;
            }

            if (propertyName == "LibraryVariant")
            {
                return false;
            }

            if (propertyName == "ERPNumber")
            {
                return false;
            }

            if (propertyName == "Temperature")
            {
                return false;
            }

            if (propertyName == "LeadTime")
            {
                return false;
            }

            if (propertyName == "Color")
            {
                return false;
            }

            if (propertyName == "MinimumOrderQuantity")
            {
                return false;
            }

            if (propertyName == "WeightPerUnit" ||
                propertyName == "WeightPerItem")
            {
                return false;
            }

            if (propertyName == "CostPerUnit" ||
                propertyName == "CostPerItem")
            {
                return false;
            }

            if (propertyName == "ManufacturingColor")
            {
                return false;
            }

            if (propertyName == "ElOptions")
            {
                return false;
            }


            // ShowWires and ShowWires_RO exclude each other through CanChangeWiresVisibility, and
            // both are hidden when no connectable object is found.
            if (propertyName == "ShowWires")
            {
                return ConnectableObject != null && ConnectableObject.CanChangeWiresVisibility;
            }

            if (propertyName == "ShowWires_RO")
            {
                return ConnectableObject != null && !ConnectableObject.CanChangeWiresVisibility;
            }

            return base.ShowProperty(propertyName);
        }

        // With a valid bounding-box minimum and at least one key point, the hook-up position comes
        // from BOMAnnotationUtilities. Otherwise the first symbol child's optimal point is used if
        // it is valid, or else that child's default. A renderable that is not a connector symbol
        // defers to the base.
        public override Point3 GetHookUpDefaultPosition()
        {
            if (GetRenderable() is R2DCConnectorSymbol renderable)
            {
                var bbox = renderable.BoundingBox.min;
                if (bbox.IsValid() && renderable.KeyPoints?.Any() == true)
                {
                    return BOMAnnotationUtilities.GetHookupPosition(bbox, renderable.KeyPoints);
                }

                var symbolRenderable = renderable.ChildrenFlat().FirstOrDefault(child => child is R2DCSymbol) as R2DCSymbol;
                var point = symbolRenderable?.GetOptimalHookUpPoint() ?? Point3.Invalid;
                if (point.IsValid())
                {
                    return point;
                }

                return symbolRenderable.GetHookUpDefaultPosition();
            }

            return base.GetHookUpDefaultPosition();
        }

        public override string TreeViewName => base.TreeViewName;

        #endregion

        #region handling added references

        // Acts on Translation only. It stops propagation for nailboards, other end symbols and
        // non-connection pins. It stores a TransformSnapshot of translation, rotation, scale and
        // matrix in _internalCustomStorage when the move starts at a control point or arrives
        // through the connectable object.
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
            out bool outContinue, out RelationAction outAction, out object outData)
        {
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;


            if (action == RelationAction.Translation)
            {
                if (origInvoker is OccBaseNailboard)
                {
                    outContinue = false;
                    return;
                }

                if (origInvoker is OccCControlPathEndSymbol)
                {
                    outContinue = false;
                    return;
                }

                if (origInvoker is OccCPin pin && !pin.IsConnectionPin)
                {
                    outContinue = false; //pins on components
                    return;
                }

                // A control point that is both the original and the previous invoker is the one
                // being moved directly.
                if (prevInvoker == origInvoker && prevInvoker is OccCControlPoint)
                {
                    _internalCustomStorage = new TransformSnapshot((Point3)Translation, (Point3)Rotation,
                        (Point3)Scale, Transform.Matrix
                    );
                }

                if (prevInvoker is OccCConnectableObject)
                {
                    _internalCustomStorage = new TransformSnapshot((Point3)Translation, (Point3)Rotation,
                        (Point3)Scale, Transform.Matrix
                    );
                }
            }
        }

        // Applies the same origin filters as InternalSnaphotCreate, except that the pin rule is
        // stricter, and hands the accepted cases to SendSignalTranslationHandlerCableDrawing with
        // the caller's useSnapshot flag.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker,
            object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData,
            bool useSnapshot)
        {
            var result = new List<DynamicCommandItem>();

            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;

            // Only Translation is handled; every other action returns an empty list with
            // outContinue true.
            if (action == RelationAction.Translation)
            {
                if (origInvoker is OccBaseNailboard)
                {
                    outContinue = false;
                    return result;
                }

                if (origInvoker is OccCControlPathEndSymbol)
                {
                    outContinue = false;
                    return result;
                }

                // A move that starts at a pin continues only when the previous invoker is a
                // connection pin that is this symbol's own control point; any other pin route
                // stops propagation.
                if (origInvoker is OccCPin && (!(prevInvoker is OccCPin pinPrev) || !pinPrev.IsConnectionPin || pinPrev != Point))
                {
                    outContinue = false;
                    return result;
                }

                // Both this branch and the next hand over to the shared translation handler; any
                // other Translation falls through with an empty result and propagation left on.
                if (prevInvoker == origInvoker && prevInvoker is OccCControlPoint)
                {
                    return SendSignalTranslationHandlerCableDrawing(origInvoker,
                        forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker,
                        out outContinue, out outAction, out outData, useSnapshot);
                }

                if (prevInvoker is OccCConnectableObject)
                {
                    return SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action,
                        relHolder, data, out outForcedInvoker,
                        out outContinue, out outAction, out outData, useSnapshot);
                }
            }

            return result;
        }

        #endregion

        #region private methods

        // Fetches the connectable object's pins, passing true to GetPins for assembly symbols, and
        // has LayoutPins place them from the recorded pin entries, the connector renderable's
        // matrix and its translation. It does nothing when there is no connectable object or when
        // the renderable is of another type.
        public void LayoutPinControlPoints()
        {
            var conObj = ConnectableObject;
            if (conObj == null)
            {
                return;
            }

            var allConnPointsList = ConnectableObject.IsAssemblySymbol ? conObj.GetPins(true).ToList() : conObj.GetPins().ToList();

            //call layouting method
            if (GetRenderable() is R2DCConnectorSymbol r2DCConnectorSymbol)
            {
                var mTransform = r2DCConnectorSymbol.Transform.Matrix;
                
                CableDrawingUtilities.LayoutPins(allConnPointsList, _pin2DList, mTransform, (Point3)mTransform.Translation);
            }
        }

        /// <summary>
        /// This method directly assign input translation value into renderable object
        /// </summary>
        /// <param name="position">Point2 value to assign</param>
        public void MoveTo(Point2 position)
        {
            // Moves the connector renderable by the difference between its current translation and
            // the target, then lays out the pins again so they follow the symbol.
            if (GetRenderable() is R2DCConnectorSymbol r2DCConnectorSymbol)
            {
                var translationOld = (Point3) r2DCConnectorSymbol.Transform.Translation;
                var difference = new Vector3(translationOld, position.ToPoint3());
                r2DCConnectorSymbol.TranslateBy(difference);
                LayoutPinControlPoints();
            }
        }

        #endregion

        // Graphics are not set when the connectable object is an assembly but not an assembly
        // symbol; EvaluateUVP skips its work on the same condition.
        protected override void SetGraphics()
        {
            if (ConnectableObject != null && IsParentConnectableObjectUndecorableAssembly())
                return;
            base.SetGraphics();
        }

        public override void EvaluateUVP(object context = null)
        {
            if (ConnectableObject != null && IsParentConnectableObjectUndecorableAssembly())
                return;

            base.EvaluateUVP(context);
        }

        // Keeps the old parent, rebuilds the renderable under it with the drawing's z-order
        // manager, then moves it to the control point's translation, and MoveTo also lays out the
        // pins again. Nothing happens when no renderable exists.
        public void ReloadRenderable()
        {
            var r = GetRenderable();
            if (r == null)
                return;
            IRenderable p = r.Parent;
            RemoveOldRenderable();
            CreateRenderable(p, this.CableDrawing.LayerMan.ZOrderMan);
            MoveTo(Point.Translation.ToPoint2());
        }

        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            // Any earlier renderable is removed first, so calling this again replaces the tree
            // rather than adding a second one.
            RemoveOldRenderable();

            //r2dCsymbol requires an assembly-representing base class
            var r2dObject = new R2DCConnectorSymbol(FlexColor.Black);
            r2dObject.Register();
            AddRenderable(r2dObject, parent);

            //create symbolic
            var r2dCsymbol = new R2DCSymbol();
            // Loads the symbol into r2dCsymbol; the horizontal orientation it returns is used to
            // align the symbol to the occurrence's side.
            var horOrientation = CableDrawingUtilities.OccCGraphLoadSymbolRenderable(this, r2dCsymbol);
            FinalizeLoadGraphic();
            // Selection transfer is enabled on the symbol and on every descendant of it.
            r2dCsymbol.TransferSelection = true;
            r2dCsymbol.ChildrenFlat().ForEach(r => r.TransferSelection = true);
            CableDrawingUtilities.OccWithSideAllignRenderable(this, r2dCsymbol, horOrientation);

            //create 2d pin entries list for layouting
            _pin2DList = CableDrawingUtilities.CreatePin2DEntryList(r2dCsymbol);

            r2dCsymbol.ChildrenFlat().Where(r => r.IsTypeof<R2DSymbolPin>()).Select(r => r as R2DSymbolPin).ToList().ForEach(r => r.Dispose());

            // the connect point is not used anymore because the connection points are created with the objects and are updated each time
            var r2DConnectPoint = CableDrawingUtilities.R2DRootGetConnectPoint(r2dCsymbol) as R2DConnectPoint;

            //dimension point for control point
            var r2DDimPoint = CableDrawingUtilities.R2DRootGetDimensionPoint(r2dCsymbol) as R2DDimensionPoint;

            // The dimension point's origin and length are copied and the helper renderable is then
            // disposed; without one, the earlier centre and length are kept.
            if (r2DDimPoint != null)
            {
                _dimPointCenter = r2DDimPoint.Origin.ToPoint2();
                _dimPointLength = r2DDimPoint.Length;
                r2DDimPoint.Dispose();
            }

            if (r2DConnectPoint != null)
            {
                r2DConnectPoint.Dispose();
            }

            // The symbol goes under the connector renderable only after its pins and helper points
            // have been removed.
            r2dObject.Add(r2dCsymbol);

            AttachGraphics();
            AssignLayer(zorderMan);

            // Every child is marked dirty so the new tree is drawn in full.
            foreach (var child in r2dObject.ChildrenFlat())
            {
                child.Dirty = true;
            }

            if (r2dObject != null)
            {
                // Applies the occurrence's current Visible state, so a hidden occurrence also gets
                // a hidden rebuilt tree.
                SetRndrsVisibility(r2dObject, Visible);
            }

            return r2dObject;
        }

        // Delete and Rotate are disabled on top of the actions the base class disables.
        public override OccurrenceActionType GetDefaultDisabledActions() =>
            base.GetDefaultDisabledActions() | OccurrenceActionType.Delete | OccurrenceActionType.Rotate;

        // True only when the connectable object is an assembly and not an assembly symbol; false
        // when no connectable object is found.
        private bool IsParentConnectableObjectUndecorableAssembly()
        {
            var connObj = ConnectableObject;
            if (connObj == null)
                return false;
            return connObj.IsAssembly && !connObj.IsAssemblySymbol;
        }

        // Origin and NetOrigin are both the occurrence's own translation.
        public Point3 Origin => (Point3)Translation;
        public Point3 NetOrigin => Origin;

        // Adds the delta to the translation, so two calls of (1,0,0) move it by (2,0,0).
        public void TranslateBy(Vector3 delta)
        {
            Translation = Translation + delta;
        }

        // Built fresh on each read. The centre is the control point's translation when one exists,
        // and the occurrence's own translation otherwise.
        public Dictionary<DimensionPointType, Point3> DimensionPoints => new Dictionary<DimensionPointType, Point3>
        {
            [DimensionPointType.Center] = (Point3)(Point != null ? Point.Translation : Translation),
            [DimensionPointType.DimensionPoint] = (Point3)DimPointPosition
        };

        // The width equals the dimension point's length; pin layout is always requested.
        public float DimensionWidth => DimPointLength;
        public bool LayoutingPinsNeeded => true;

        public DirectionEnum Side
        {
            get => _side;
            set => _side = value;
        }

        // Hands the side update to CableDrawingUtilities, which adjusts the renderable.
        public void UpdateSide()
        {
            CableDrawingUtilities.OccWithSideUpdateRenderable(this);
        }

        // Returns the first R2DCSymbol descendant, or null when no renderable exists.
        public R2DCSymbol GetSymbolRenderable()
        {
            return GetRenderable()?.ChildrenFlat().FirstOrDefault(child => child is R2DCSymbol) as R2DCSymbol;
        }

        // Null when no connectable object is found.
        public ConnectingPointInfo GetConnectingPointInfo(string viewID)
        {
            return ConnectableObject?.GetConnectingPointInfo(viewID);
        }

        public DirectionEnum ExtendsTo => CableDrawingUtilities.ExtendsToDynamic(this);

        // Key-point positions are the values of DimensionPoints, read again on each call.
        public List<Point3> PrepareKeyPoints(FMouseEventArgs e)
        {
            return DimensionPoints.Values.ToList();
        }

        // Offsets are the DimensionPointType keys cast to int, so an offset passed back to
        // GetKeyPointPosition maps straight to its key again.
        public List<int> PrepareKeyPointsOffsets(FMouseEventArgs e)
        {
            var result = new List<int>();
            foreach (DimensionPointType key in DimensionPoints.Keys)
            {
                result.Add((int) key);
            }

            return result;
        }

        // TryGetValue overwrites position with default(Point3) when the index is not a key of
        // DimensionPoints.
        public Point3 GetKeyPointPosition(int index)
        {
            Point3 position = Point3.Zero;
            DimensionPoints.TryGetValue((DimensionPointType) index, out position);
            return position;
        }

        public List<Point3> GetKeyPointsPositions(FMouseEventArgs e)
        {
            return DimensionPoints.Values.ToList();
        }

        // Key points use the net transform of the current view's scene.
        public Matrix4 GetKeyPointsTransform()
        {
            return ParentOrganizer.CurrentView.Scene.GetNetTransform();
        }

        // Each new key point is drawn in the dimension point colour from StudioSettings.
        public IKeyPoint GetNewKeyPointInstance(Point3 position, IRenderable parent, int index)
        {
            return new R2DDimensionKeyPoint(position, parent, index, StudioSettings.Instance.DimensionPointColor);
        }

        /// <summary>
        /// Helper struct for pin layouting method
        /// </summary>
        [SerializedClass("pinentry2d")]
        public class Pin2DEntry
        {
            /// <summary>
            /// Serialized with the pin list, so the recorded pin IDs and positions are saved and
            /// loaded with the occurrence.
            /// </summary>
            [Serialized("pid")] protected string _pinID;
            [Serialized("ppos")] protected Point2 _position;
            [Serialized("amid")] protected string _assemblyMemberID;

            public Pin2DEntry()
            {
            }

            /// <summary>A pin that belongs to no assembly member.</summary>
            public Pin2DEntry(string pinId, Point2 position)
                : this(pinId, position, null)
            {
            }

            /// <summary>
            /// A null assemblyMemberId marks a pin that belongs to no assembly member.
            /// </summary>
            public Pin2DEntry(string pinId, Point2 position, string assemblyMemberId)
            {
                _pinID = pinId;
                _position = position;
                _assemblyMemberID = assemblyMemberId;
            }

            public string PinID
            {
                get => _pinID;
                set => _pinID = value;
            }

            public Point2 Position
            {
                get => _position;
                set => _position = value;
            }

            public string AssemblyMemberID
            {
                get => _assemblyMemberID;
                set => _assemblyMemberID = value;
            }
        }

        /// <summary>
        /// Helper list for pin layouting method
        /// </summary>
        [SerializedClass("pinentry2dl")]
        public class Pin2DEntryList : List<Pin2DEntry>
        {
            public Pin2DEntryList()
            {
            }
        }
    }
}
