/*
 * Models a pin on a nailboard fan-in wire. Its geometry and note settings live in an R2DFanInPin
 * renderable once one exists; before that they are kept in non-serialized _init fields, which
 * Create2DRenderable uses to build the renderable. The pin finds its fan point by going from
 * itself to its master fan-in wire, then to that wire's slaved IFanPoint, and visibility,
 * repositioning and collision avoidance all depend on that fan point. After a display
 * configuration is applied, connector symbols under the pin note are shifted along the pin-to-fan
 * line, and connector tables hit by a shifted symbol are pushed after them. For rotating and
 * shrinking, ResetBefore... must run before the matching ...ByAnchor call, because it caches the
 * angle and distance that the move step uses.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [QUADATO.Harness.Common.Persistence.SerializedClass("o2_fainpin")]
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbFanInPin")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Manufacturer", "Selectable", "Supplier" })]
    public class OccNFanInPin : OccBaseNailWorkBunch, IStyleableOccurrence, IGraphicalOccurrence, IOccurrence
    {
        // The _init fields stand in for renderable state until Create2DRenderable runs. They are
        // not serialized, so after deserialization they keep their defaults until a setter or a
        // Propagate method fills them.
        [NonSerialized]
        private Point3 _initCenter;
        [NonSerialized]
        private Point3 _initFanCenter;
        [NonSerialized]
        private bool _initShowNote;
        [NonSerialized]
        private bool _initShowInner;
        [NonSerialized]
        private string _initNoteText;
        [NonSerialized]
        private string _initInnerText;
        [NonSerialized]
        private FlexFont _initNoteFont;
        [NonSerialized]
        private bool _initAlignText;

        #region Units
        // Unit that goes with the Size value. It is persisted under "sizeu" and is read and
        // updated by Size_VH.
        [Serialized("sizeu")]
        protected UNIT _Size_U;

        [ApiProperty(ApiName = "Size", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Size/*", PropertyType = "LengthProperty",
            IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read)]
        [EditableAttribute(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Size_VH
        {
            // Converts Size together with its unit into a ValueHolder. The setter writes the
            // numeric value back into Size and updates _Size_U through the ref parameter.
            get { return ToValueHolder(Size, _Size_U); }
            set { Size = FromValueHolder(value, ref _Size_U); }
        }
        #endregion

        public override bool Selectable
        {
            get { return base.Selectable; }
            set { base.Selectable = value; }
        }

        // This is constant true, so AfterDisplayConfigApplication always runs collision avoidance.
        public bool AvoidPinConnSymbolCollision => true;

        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                // Hiding is always accepted. Showing is accepted only while IsFanIn holds, meaning
                // a fan point is found and its FanInMode is on. Otherwise a request to make the
                // pin visible is silently ignored.
                if (!value || IsFanIn())
                {
                    base.Visible = value;
                }
            }
        }

        public override bool VisibleByUser
        {
            get { return base.VisibleByUser; }
            set
            {
                if (!value || IsFanIn())
                {
                    base.VisibleByUser = value;
                }
            }
        }

        // This property and the ones that follow, up to AlignText, read and write the renderable
        // when one is attached. Otherwise they use the matching _init field, which becomes the
        // seed value for the renderable later.
        public Point3 Center
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.Center;
                }

                return _initCenter;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.Center = value;
                }

                else
                {
                    _initCenter = value;
                }
            }
        }

        public Point3 FanCenter
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.FanCenter;
                }

                return _initFanCenter;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.FanCenter = value;
                }
                else
                {
                    _initFanCenter = value;
                }
            }
        }

        public bool ShowNote
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.ShowNote;
                }

                return _initShowNote;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.ShowNote = value;
                }
                else
                {
                    _initShowNote = value;
                }
            }
        }

        public bool ShowInner
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.ShowInner;
                }

                return _initShowInner;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.ShowInner = value;
                }
                else
                {
                    _initShowInner = value;
                }
            }
        }

        public string NoteText
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.NoteText;
                }

                return _initNoteText;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.NoteText = value;
                }
                else
                {
                    _initNoteText = value;
                }
            }
        }

        public string InnerText
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.InnerText;
                }

                return _initInnerText;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.InnerText = value;
                }
                else
                {
                    _initInnerText = value;
                }
            }
        }

        public FlexFont NoteFont
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.NoteFont;
                }

                return _initNoteFont;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.NoteFont = value;
                }
                else
                {
                    _initNoteFont = value;
                }
            }
        }
        
        public bool AlignText
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.AlignText;
                }

                return _initAlignText;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.AlignText = value;
                }
                else
                {
                    _initAlignText = value;
                }
            }
        }

        // Size has no fallback field. Without a renderable it reads 0 and drops writes, so a Size
        // or Size_VH set before Create2DRenderable is lost; the new renderable takes the project's
        // PinSize instead.
        public float Size
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.Size;
                }

                return 0;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.Size = value;
                }
            }
        }

        public float NoteRatio
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.NoteRatio;
                }

                // NaN marks a ratio that is unknown because no renderable is attached.
                // InnerNoteRatio falls back to 0.5 instead.
                return float.NaN;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.NoteRatio = value;
                }
            }
        }

        public float InnerNoteRatio
        {
            get
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    return rFanInPin.InnerNoteRatio;
                }

                return 0.5f;
            }
            set
            {
                if (GetRenderable() is R2DFanInPin rFanInPin)
                {
                    rFanInPin.InnerNoteRatio = value;
                }
            }
        }

        // The related fan-in wires, wire nodes and connectors come from the organizer's master
        // occurrences of this pin, and are looked up again on every enumeration.
        public IEnumerable<OccNFanInWire> FanInWires => _organizer.GetMasterOccs<OccNFanInWire, OccNFanInWire>(this);

        public IEnumerable<OccNWireNode> WireNodes =>
            _organizer.GetMasterOccs<OccNWireNode, OccNWireNode>(this);

        public IEnumerable<OccNConnector> Connectors => _organizer.GetMasterOccs<OccNConnector, OccNConnector>(this);

        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        public OccNFanInPin()
        {
            // The deserialization path runs the same removed-field registration as the regular
            // constructor.
            _treeNodeVisible = false;
            InitializeRemovedFields();
        }

        // The IDW joins the connector and fan point IDWs. For example, "C1" and "F2" give
        // "C1_F2P". The display name comes from the LRS lookup.
        public OccNFanInPin(FlexNailboard nailboard, OccNConnector occConn, IFanPoint occFanPt)
            : base(nailboard, occConn.IDW + "_" + occFanPt.IDW + "P", Singleton<LRS>.Instance["Studio", "OccNFanInPin", "OccNFanInPin"], null, false)
        {
            _treeNodeVisible = false;
            // Takes the length unit from the current settings. The note starts as the connector's
            // name, the inner text starts empty, and show flags and the fan center keep their
            // defaults.
            _Size_U = (UNIT)Settings.GetUnits().Length;
            _initCenter = Point3.Zero;
            _initNoteText = occConn.Name;
            _initInnerText = "";
            _initAlignText = false;
            _type = OCC_TYPE.nPIN;
            InitializeRemovedFields();
        }

        // Registers "valignOffset", typed ValueHolder, through AddRemovedField. Both constructors
        // call this so new and deserialized pins register it the same way.
        private void InitializeRemovedFields()
        {
            this.AddRemovedField("valignOffset", typeof(ValueHolder), null, null);
        }

        // After the base transform is applied, TranslationP3 is reset to Center. The translation
        // therefore follows the pin's center as the renderable reports it.
        public override Matrix4Transform Transform
        {
            get { return base.Transform; }
            set
            {
                base.Transform = value;
                TranslationP3 = Center;
            }
        }

        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            // Remembers visibility before AssignLayer, which may change _visible.
            bool wasVisible = _visible;
            R2DFanInPin rPin = new R2DFanInPin(_initCenter, _initFanCenter, _initShowNote, _initShowInner,
                _initNoteText, _initInnerText, _initNoteFont, _initAlignText, (float)_organizer.Project.Settings.PinSize.NumVal, true);

            // These reads happen before AddRenderable registers rPin. They therefore come from
            // whatever renderable GetRenderable already returns, or else from the fallbacks NaN
            // and 0.5.
            rPin.NoteRatio = NoteRatio;
            rPin.InnerNoteRatio = InnerNoteRatio;
            rPin.Visible = _visible;
            parentRndr.Add(rPin);
            AddRenderable(rPin);

            AssignLayer(zorderMan);

            // The AND can only keep or clear visibility, so layer assignment cannot make a hidden
            // pin visible. The renderable is then synced again.
            _visible &= wasVisible;

            rPin.Visible = _visible;
        }

        // The cast assumes occ is an OccNFanInPin; any other type throws InvalidCastException.
        // Size_VH is cloned so the two pins do not share one holder.
        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            base.UpdateMeByOcc(occ, data);
            NoteRatio = ((OccNFanInPin)occ).NoteRatio;
            InnerNoteRatio = ((OccNFanInPin)occ).InnerNoteRatio;

            Size_VH = ((OccNFanInPin)occ).Size_VH.Clone();
        }

        // Rotation and shrinking are both handled as a move of the center around the anchor, using
        // the polar position cached by ResetBeforeMoving.
        public override void ResetBeforeRotating(Point3 centerAnchor)
        {
            ResetBeforeMoving(centerAnchor);
        }

        public override void RotateByAnchor(Point3 centerAnchor, float angle)
        {
            MoveByAnchor(centerAnchor, angle);
        }

        public override void ResetBeforeShrinking(Point3 centerAnchor)
        {
            ResetBeforeMoving(centerAnchor);
        }

        // An angle of 0 puts the center back at its cached distance and angle from the anchor.
        public override void ShrinkByAnchor(Point3 centerAnchor)
        {
            MoveByAnchor(centerAnchor, 0);
        }

        private void ResetBeforeMoving(Point3 centerAnchor)
        {
            if (GetRenderable() is R2DFanInPin rFanInPin)
            {
                // Caches the center in polar form around the anchor. For example, anchor (0,0) and
                // center (10,0) give distance 10 along the x axis. Without a renderable nothing is
                // cached, and MoveByAnchor also does nothing.
                _imoveAngle = Math2D.GetAngleFromXAxis(centerAnchor, rFanInPin.Center);
                _imoveDistance = (rFanInPin.Center - centerAnchor).ToVector3().Length;
            }
        }

        private void MoveByAnchor(Point3 centerAnchor, float angle)
        {
            if (GetRenderable() is R2DFanInPin rFanInPin)
            {
                // Places the center at the cached distance, turned by the extra angle. In the
                // example above, an angle of zero gives (10,0) again.
                rFanInPin.Center = Math2D.GetRelativePoint(centerAnchor, _imoveDistance, _imoveAngle + angle);
            }
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Visibility actions are disabled by default on top of whatever the base class
            // disables.
            return base.GetDefaultDisabledActions() | OccurrenceActionType.Visibility;
        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            NailboardDisplayConfiguration nailStyle = style.AsNailboardDisplayConfiguration;
            LinePattern = nailStyle.FanInPin.Pattern;
            Color = nailStyle.FanInPin.Color;
            Width_VH = nailStyle.FanInPin.LineWidth.Clone();
            Size_VH = nailStyle.FanInPin.Size.Clone();

            // The note font comes from the FanPoint section of the configuration, not from the
            // FanInPin section that supplies the line style and size.
            NoteFont = nailStyle.FanPoint.Font.ChangeSize(nailStyle.FanPoint.Font.Size);
        }

        public override void AfterDisplayConfigApplication()
        {
            if (AvoidPinConnSymbolCollision)
            {
                AvoidConnSymbolCollision();
            }
        }

        public override void OnDeselect()
        {
            base.OnDeselect();
            // After deselection, the fan support saves the fan-in wire positions. This is skipped
            // when there is no master fan-in wire or it has no fan point.
            OccNFanInWire masterFanWire = Nailboard.GetMasterOccsFirstIs<OccNFanInWire>(this) as OccNFanInWire;
            if (masterFanWire != null)
            {
                IFanPoint fp = masterFanWire.GetFanPoint();
                if (fp != null)
                {
                    fp.FanSupp.SaveFanInWirePos();
                }
            }
        }

        // Works in two passes. First, connector symbols attached to this pin's fan point are moved
        // off the pin note. Then each connector table that overlaps a moved symbol is pushed away.
        // It returns early without a fan point or a fan-in pin renderable.
        public void AvoidConnSymbolCollision()
        {
            IFanPoint fanPoint = GetFanPoint();
            if (fanPoint == null)
            {
                return;
            }

            if (!(GetRenderable() is R2DFanInPin rPin))
            {
                return;
            }

            HashSet<OccNConnectorTable> connTables = fanPoint.FanSupp.GetConnectorTables(Nailboard);
            HashSet<OccNConnector> connsWithCollision = new HashSet<OccNConnector>();

            // The renderable first settles the pin against its own note. Only then are the text
            // corners and centers read, so both passes use the final note position.
            rPin.AvoidPinWithPinNoteCollision();
            List<Point3> corners = rPin.GetTextCorners();
            Point3 pinCenter = rPin.Center;
            Point3 fanCenter = rPin.FanCenter;

            foreach (OccNConnector conn in Connectors)
            {
                // Only symbols whose parents include this pin's fan point are considered.
                // GetFanPoint is evaluated again for each parent that is checked.
                List<OccNConnectorSymbol> connSymbols =
                    conn.Symbols.Where(symbol => symbol.Parents.Any(parent => parent == GetFanPoint())).ToList();
                foreach (OccNConnectorSymbol connSym in connSymbols)
                {
                    Box connBox = connSym.BoundingBoxWithDecoration();
                    if (connSym.DecorationOccurrence != null)
                        connBox.Add(connSym.DecorationOccurrence.BoundingBox);
                    // The symbol box includes its decoration occurrence. A symbol is counted as
                    // moved only if the box is valid, overlaps the note corners, and the shift
                    // actually ran.
                    if (connBox.IsValid() && connBox.Intersects(corners) && AvoidPinNoteSymbolCollision(connBox, connSym, corners, fanCenter, pinCenter))
                    {
                        connsWithCollision.Add(conn);
                    }
                }
            }

            // The pin and fan centers were captured before the first pass, so tables are pushed
            // along the same line the symbols were moved on.
            foreach (OccNConnectorTable connTable in connTables)
            {
                Box connTableBox = connTable.BoundingBoxWithDecoration();
                foreach (OccNConnector conn in connsWithCollision)
                {
                    List<OccNConnectorSymbol> connSymbols =
                        conn.Symbols.Where(symbol => symbol.Parents.Any(parent => parent == GetFanPoint()))
                            .ToList();
                    foreach (OccNConnectorSymbol connSym in connSymbols)
                    {
                        Box connSymBox = connSym.BoundingBoxWithDecoration();
                        if (connSymBox.Intersects(connTableBox))
                        {
                            AvoidSymbolTableCollision(connTableBox, connTable, connSymBox, pinCenter, fanCenter);
                            // Re-reads the table box after each push, so later symbols are tested
                            // against the table's new position.
                            connTableBox = connTable.BoundingBoxWithDecoration();
                        }
                    }
                }
            }
        }

        // Projects both boxes onto the pin-fan line, then sorts each set by closeness to a point
        // far out in the pin-to-fan direction. The symbol's last point is its edge toward the pin,
        // and the table's first point is its edge toward the fan.
        private void AvoidSymbolTableCollision(Box tableBox, OccNConnectorTable table, Box connSymbolBox,
            Point3 pinCenter, Point3 fanCenter)
        {
            List<Point3> tablePoints = ProjectBoxToLine(tableBox, pinCenter, fanCenter);
            List<Point3> connSymPoints = ProjectBoxToLine(connSymbolBox, pinCenter, fanCenter);
            Vector3 pinFanVector = new Vector3(pinCenter, fanCenter);
            Point3 refPoint = Math2D.GetRelativePoint(connSymbolBox.Center, pinFanVector,
                1000 * pinFanVector.Length);

            tablePoints.Sort((p1, p2) => CloserToComparison(p1, p2, refPoint));
            connSymPoints.Sort((p1, p2) => CloserToComparison(p1, p2, refPoint));
            // The table is moved toward the pin by the gap between those edges. For example, with
            // positions growing toward the fan, a symbol spanning 5..8 and a table spanning 3..6
            // give a distance of 1, and the table ends at 2..5. The distance is unsigned, so the
            // move always points toward the pin.
            float distance = Math2D.GetPointPointDistance(connSymPoints.Last(), tablePoints.First());

            Vector3 t = new Vector3(fanCenter, pinCenter);
            t = distance / t.Length * t;
            table.TransformBy(t);
            // Applies the same translation to objects related to the table.
            Nailboard.InvokeRelatedObjectsOcc(table, table.ID, RelationAction.Transform, t, false);
        }

        private bool AvoidPinNoteSymbolCollision(Box connectorBox, OccNConnectorSymbol connectorSymbol,
            IEnumerable<Point3> corners,
            Point3 fanCenter, Point3 pinCenter)
        {
            // Returns false, and moves nothing, when there are no note corners or no valid
            // projections of the symbol box.
            List<Point3> pinPoints = corners.ToList(4);
            if (!pinPoints.Any())
            {
                return false;
            }

            // Reference point far beyond the fan center in the pin-to-fan direction. After
            // sorting, first means furthest toward the fan and last means furthest toward the pin.
            Point3 refPoint = Math2D.GetRelativePoint(fanCenter, 1000 * new Vector3(pinCenter, fanCenter));
            List<Point3> connSymbolPoints = ProjectBoxToLine(connectorBox, fanCenter, pinCenter);
            if (!connSymbolPoints.Any())
            {
                return false;
            }

            connSymbolPoints.Sort((p1, p2) => CloserToComparison(p1, p2, refPoint));
            List<Point3> pinProjPoints = ProjectBoxToLine(pinPoints, fanCenter, pinCenter);
            pinProjPoints.Sort((p1, p2) => CloserToComparison(p1, p2, refPoint));
            // Moves the symbol's fan-side edge onto the note's pin-side edge. For example, a note
            // spanning 4..7 and a symbol spanning 5..9 give a shift of 4-9 = -5, so the symbol
            // ends at 0..4.
            Vector3 transform = new Vector3(connSymbolPoints.First(), pinProjPoints.Last());
            connectorSymbol.TransformBy(transform);
            Nailboard.InvokeRelatedObjectsOcc(connectorSymbol, connectorSymbol.ID, RelationAction.Transform, transform, false);

            // Returns true whenever a shift was computed, even a zero one.
            return true;
        }

        // Uses squared distances, which keep the same order without taking square roots. Equal
        // distances compare as 0, and List.Sort does not keep their input order.
        private int CloserToComparison(Point3 p1, Point3 p2, Point3 toPoint)
        {
            float dist1 = Math2D.GetPointPointDistanceSquared(p1, toPoint);
            float dist2 = Math2D.GetPointPointDistanceSquared(p2, toPoint);
            if (dist1 < dist2)
            {
                return -1;
            }

            if (dist2 < dist1)
            {
                return 1;
            }

            return 0;
        }

        // Projects the box's 2D corner list onto the line through the two points. Invalid
        // projections are dropped, so the result can be shorter than the corner list or empty.
        private List<Point3> ProjectBoxToLine(Box box, Point3 point1, Point3 point2)
        {
            List<Point3> retVal = new List<Point3>(4);
            Point3 p1 = point1;
            Point3 p2 = point2;
            foreach (Point3 pt in box.ToPointList2D())
            {
                Point3 projection = Math2D.GetPointProjectionOntoLine(pt, p1, p2);
                if (projection.IsValid())
                {
                    retVal.Add(projection);
                }
            }

            return retVal;
        }

        // Same projection for an arbitrary point set, such as the note corners. It differs only in
        // its starting capacity.
        private List<Point3> ProjectBoxToLine(IEnumerable<Point3> box, Point3 point1, Point3 point2)
        {
            List<Point3> retVal = new List<Point3>(16);
            Point3 p1 = point1;
            Point3 p2 = point2;
            foreach (Point3 pt in box)
            {
                Point3 projection = Math2D.GetPointProjectionOntoLine(pt, p1, p2);
                if (projection.IsValid())
                {
                    retVal.Add(projection);
                }
            }

            return retVal;
        }

        public void PropagateFanProps(Point3 fanCenter, bool showNote, bool showInner, FlexFont noteFont, bool alignText, VAlignEnum vAlign, ValueHolder vAlignOffset)
        {
            if (GetRenderable() is R2DFanInPin rFanInPin)
            {
                // A null offset becomes 0. vAlign and the offset reach only an attached
                // renderable; without one, vAlign is discarded and the remaining values are stored
                // in the _init fields.
                float valOffset = 0;
                if (vAlignOffset != null)
                {
                    valOffset = (float)vAlignOffset.NumVal;
                }

                rFanInPin.PropageteFanProps(fanCenter, showNote, showInner, noteFont, alignText, vAlign, valOffset);
            }
            else
            {
                _initFanCenter = fanCenter;
                _initShowNote = showNote;
                _initShowInner = showInner;
                _initNoteFont = noteFont;
                _initAlignText = alignText;
            }
        }

        public void PropagatePinPositions(Point3 center, float noteRatio, float innerNoteRatio)
        {
            if (GetRenderable() is R2DFanInPin rFanInPin)
            {
                // Without a renderable only the center is kept; both ratios are discarded.
                rFanInPin.PropagatePinPositions(center, noteRatio, innerNoteRatio);
            }
            else
            {
                _initCenter = center;
            }
        }

        public void SetInnerText(float length, bool showUnits)
        {
            // Formats the rounded length with or without its unit and stores it through InnerText.
            InnerText = showUnits ? RoundedLengthToString(length) : RoundedLengthToStringWithoutUnit(length);
        }

        public bool IsFanIn()
        {
            IFanPoint fanPoint = GetFanPoint();
            return fanPoint != null && fanPoint.FanSupp.FanInMode;
        }

        public void RepositionPin()
        {
            IFanPoint fanPoint = GetFanPoint();
            // Asks the fan support to lay out the pins of this fan point. Does nothing without a
            // fan point.
            fanPoint?.FanSupp.FanPins(fanPoint);
        }

        public FanSupport FanSupport => GetFanPoint()?.FanSupp;

        public IFanPoint GetFanPoint()
        {
            // The fan point is the first IFanPoint slaved to the first OccNFanInWire that is
            // master of this pin. Null is returned if either link is missing.
            OccNFanInWire fiw = Nailboard.GetMasterOccsFirstIs<OccNFanInWire>(this) as OccNFanInWire;
            if (fiw != null)
            {
                IFanPoint fp = Nailboard.GetSlavedOccsFirstIs<IFanPoint>(fiw) as IFanPoint;
                if (fp != null)
                {
                    return fp;
                }
            }

            return null;
        }
    }
}
