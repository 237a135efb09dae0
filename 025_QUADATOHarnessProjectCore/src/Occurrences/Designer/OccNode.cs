/*
 * Models one end of a wire, cable subpart or control path: the point where that conductor meets a
 * pin, a control point or a wire terminal. Every lookup goes through the owning organizer's
 * master/slave relations. Paths and pins are masters of the node, and wire terminals and twists
 * are its slaves. Strip, coating and untwisted lengths are stored in serialized fields. Those
 * fields are filled lazily from graphic geometry, a wire terminal, the library sub-entity or the
 * connected pin, and the getters may refill them. ShowProperty decides which of these values the
 * property grid shows. SendSignal reacts when the wire geometry or the node's control point is
 * about to be removed.
 */
using QUADATO.Harness.Graphics.Geometrics;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Extensions;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer {
    // One class is published under ten API names. The five OccWs names are bound to the ElPl
    // document selection and the five OccWd names to ElBd. The ignore lists that follow remove
    // supplier, colour and similar properties from every name, strip and coating properties from
    // all names except the two wire ends, and CoreDiameter from the twist ends.
    [ApiClass(ApiName = "OccWsInsulatorEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElPl)]
    [ApiClass(ApiName = "OccWsShieldEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElPl)]
    [ApiClass(ApiName = "OccWsShieldWireEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElPl, GenerateUserDefinedProperties=false)]
    [ApiClass(ApiName = "OccWsCablesTwistEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElPl)]
    [ApiClass(ApiName = "OccWsWireEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElPl)]
    [ApiClass(ApiName = "OccWdInsulatorEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElBd)]
    [ApiClass(ApiName = "OccWdShieldEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElBd)]
    [ApiClass(ApiName = "OccWdShieldWireEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElBd, GenerateUserDefinedProperties = false)]
    [ApiClass(ApiName = "OccWdCablesTwistEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElBd)]
    [ApiClass(ApiName = "OccWdWireEnd", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ElBd)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]{"Supplier", "Manufacturer", "InBom", "P8Exportable", "Color"})]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]{"CustomizeStripLength", "Coating"}, IgnoreOnlyInClassApiNames = new string[]{"OccWsInsulatorEnd", "OccWsShieldEnd", "OccWsShieldWireEnd", "OccWsCablesTwistEnd", "OccWdInsulatorEnd", "OccWdShieldEnd", "OccWdShieldWireEnd", "OccWdCablesTwistEnd"})]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]{"CoreDiameter"}, IgnoreOnlyInClassApiNames = new string[]{"OccWsCablesTwistEnd", "OccWdCablesTwistEnd"})]
    [Serializable]
    public abstract class OccNode : BaseNonGraphOcc, IRelationValidator {
        // Both constructors run Init, so a node built without an organizer gets the same defaults
        // as one built with an organizer.
        public OccNode() {
            Init();
        }

        public OccNode(FlexBaseOrganizer organizer) : base(organizer) {
            Init();
        }

        // A node is never independent. It takes its disabled actions from
        // GetDefaultDisabledActions and is tagged as wNODE.
        private void Init() {
            _independent = false;
            _disabledActions = GetDefaultDisabledActions();
            _type = OCC_TYPE.wNODE;
        }

        // Cached strip length. It stays null until FillStripLength runs, and a cable subpart that
        // is neither insulator nor shield can leave it null.
        [Serialized("strip")] protected Property _stripLengthInternal;

        // Stored untwisted length. The UntwistedLength getter replaces it with zero whenever the
        // strip is graphical.
        [Serialized("uwlen")] protected ValueHolder _untwistedLengthInternal;

        // While this flag is false, every read of StripLength recomputes the value from its
        // sources, so a value that was set by hand is not kept.
        [Serialized("cust")] protected bool _customizeStripLength;

        // Last computed result of IsStripLenGraphical. It is returned when the control path's
        // graphic is not loaded and the point cannot be checked.
        [Serialized("graphStrip")] protected bool _stripLenGraph;

        // Coating length. The Coating setter drops it when coating is switched off, so the next
        // read starts again from the strip length.
        [Serialized("coatlen")] protected Property _coatingLength;

        [Serialized("coat")] protected bool _coating;

        // Material kept even while coating is off. CoatingMaterial hides it behind NotSet until
        // coating is on again.
        [Serialized("coatmat")] protected CoatingMaterial _coatingMaterial = CoatingMaterial.Tpu;

        #region from DesOccObjects.cs

        // Returns null when the node has no organizer, or when the first master found is not of
        // type Tocc.
        private Tocc GetFirstMaster<Tocc>() where Tocc : class {
            if (_organizer == null)
                return null;

            return _organizer.GetMasterOccsFirstIs<Tocc>(this) as Tocc;
        }

        /// <summary>
        /// Returns end point (node or cable shield point).
        /// </summary>
        /// <returns></returns>
        public OccControlPoint GetConnectedGraphicEntity() {
            // Checks in a fixed order: the shield wire's pin for a conductive shield, then the
            // node's point on its control path, then a directly connected control point, then the
            // meta pin behind a virtual pin.
            OccControlPath path = GetControlPath();
            // For a conductive cable shield, the end point is the pin on the matching node of the
            // shield wire, when that point is a pin.
            if (path is OccCablesShieldGraphCond cablesShieldGraph && cablesShieldGraph.ShieldWire is { } shieldWire)
                if (GetPoint(shieldWire, shieldWire.GetCorrespondingNode(this)) is IOccPin shieldWirePin)
                    return (OccControlPoint) shieldWirePin;

            // Once a control path exists, its point is returned even if it is null. The control
            // point and virtual pin fallbacks below apply only to nodes without a path.
            if (path != null)
                return GetPoint(path, this);

            // Reached only for nodes without a control path, such as nodes that hang directly on a
            // control point.
            var cPoint = GetConnectedCPoint();
            if (cPoint != null)
                return cPoint;

            // A virtual pin stands for a meta pin, and the meta pin is what gets returned as the
            // control point.
            var vPin = GetConnectedPin() as OccVirtualPin;
            if (vPin != null)
                return vPin.MetaPin as OccControlPoint;

            return null;
        }

        /// <summary>
        /// Returns connected Control Point
        /// </summary>
        /// <returns></returns>
        public OccControlPoint GetConnectedCPoint() {
            return GetFirstMaster<OccControlPoint>();
        }

        /// <summary>
        /// Returns connected pin
        /// </summary>
        /// <param name="includeTransferOccs">If True, pins connected to shield wire are also taken into account</param>
        /// <returns></returns>
        public IOccPin GetConnectedPin(bool includeTransferOccs = false) {
            // Without an organizer there are no relations, so the result is null.
            if (_organizer != null) {
                //if space, wire is inside a shield, so the pin is connected to shield wire
                OccCablesShieldGraphCond path;
                // When transfer occurrences are included and the node ends a conductive shield,
                // the pin is looked up on the shield wire's matching node first.
                if (includeTransferOccs && (path = GetControlPath() as OccCablesShieldGraphCond) != null) {
                    // If the shield wire's node has no pin, the search goes on with the node's own
                    // masters below.
                    var pin = path.ShieldWire?.GetCorrespondingNode(this).GetConnectedPin();
                    if (pin != null)
                        return pin;
                }
                // Only masters that pass IsTypeof for OccPin, OccVirtualPin, OccDummyPin or
                // OccDummyPinVirtual count. The first of them is returned, and other IOccPin
                // masters are skipped.
                foreach (var o in _organizer.GetMasterOccsIs<IOccPin, IOccPin>(this)) {
                    if (o.IsTypeof<OccPin>() || o.IsTypeof<OccVirtualPin>() || o.IsTypeof<OccDummyPin>() || o.IsTypeof<OccDummyPinVirtual>())
                        return o;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns connected pin of any kind
        /// </summary>
        /// <param name="includeTransferOccs">If True, pins connected to shield wire are also taken into account</param>
        /// <returns></returns>
        public IOccPin GetConnectedIOccPin(bool includeTransferOccs = false) {
            // Unlike GetConnectedPin, no pin kind is filtered out. For a conductive shield the
            // shield wire's node is asked first, with the node's own first IOccPin master as the
            // fallback.
            if (includeTransferOccs && GetControlPath() is OccCablesShieldGraphCond path)
                return path.ShieldWire?.GetCorrespondingNode(this).GetConnectedIOccPin() ?? GetFirstMaster<IOccPin>();

            return GetFirstMaster<IOccPin>();
        }

        // This wrapper and the four after it return the first master of the given type, or null.
        public IOccWire GetWire() {
            return GetFirstMaster<IOccWire>();
        }

        public IOccTwist GetTwist() {
            return GetFirstMaster<IOccTwist>();
        }

        public IOccCablesSubpart GetCableSubpart() {
            return GetFirstMaster<IOccCablesSubpart>();
        }

        public OccControlPath GetControlPath() {
            return GetFirstMaster<OccControlPath>();
        }

        public IControlPathBase GetIControlPath() {
            return GetFirstMaster<IControlPathBase>();
        }

        // Wire terminals are slaves of the node, not masters.
        public bool HasWireTerminal() {
            return _organizer != null && _organizer.HasSlavedOccsTypeIs<OccWireTerminal>(this);
        }

        // When the node has no terminal of its own, the answer comes from the parent shield node's
        // terminal instead.
        public bool HasWireTerminalWithPins() {
            if (_organizer == null)
                return false;

            var terminal = _organizer.GetSlavedOccsFirstIs<OccWireTerminal>(this) as OccWireTerminal;
            if (terminal == null) {
                var shieldNode = ParentShieldNode;
                // ParentShieldNode can return this node itself. The reference check keeps the
                // method from calling itself forever.
                if (shieldNode != null && !ReferenceEquals(shieldNode, this))
                    return shieldNode.HasWireTerminalWithPins();
            }

            // A terminal with zero pins counts as having no terminal with pins.
            return terminal != null && terminal.PinCount > 0;
        }

        // Returns the first slaved wire terminal, or null when there is none or no organizer.
        public OccWireTerminal GetWireTerminal() {
            if (_organizer != null)
                return _organizer.GetSlavedOccsFirstIs<OccWireTerminal>(this) as OccWireTerminal;

            return null;
        }

        // Without an organizer the result is an empty list, never null.
        public List<OccWireTerminal> GetWireTerminals() {
            if (_organizer != null)
                return _organizer.GetSlavedOccsIs<OccWireTerminal, OccWireTerminal>(this);

            return new List<OccWireTerminal>();
        }

        /// <summary>
        /// Returns sum of node add-on lengths
        /// </summary>
        /// <returns></returns>
        public float GetAddOnLength() {
            // Adds the connected pin's add-on length to the first wire terminal's add-on length,
            // and either part can be missing. Example: pin 2 and terminal 3 give 5, and no pin
            // with terminal 3 gives 3.
            IOccPin pin = GetConnectedPin();
            OccWireTerminal w2t = GetWireTerminal();

            double w2tlen = 0;

            if (w2t != null)
                w2tlen = w2t.AddOnLength.NumVal;

            return (float) (((pin == null) ? 0 : pin.GetAddOnLength().ValueHolder.NumVal) + w2tlen);
        }

        /// <summary>
        /// Returns distance of node and its connection pin from connection point
        /// </summary>
        /// <returns></returns>
        public float GetConnectionLength() {
            // The distance is measured from the super pin behind a virtual pin, because a virtual
            // pin has no center of its own here.
            IOccPin pin = GetConnectedPin();
            if (pin is OccVirtualPin virtualPin)
                pin = virtualPin.SuperPin;

            // Returns zero when there is no pin or the pin has no connection pin master.
            if (pin == null || ConnectionPoint == null)
                return 0;

            // Distance between the centers of the pin and of the connection point found by
            // ConnectionPoint.
            return Math3D.Distance(((OccPin) pin).Center, ConnectionPoint.Center);
        }

        /// <summary>
        /// Connect node with a pin or cable sub part 
        /// </summary>
        /// <param name="p">occurrence</param>
        public void ConnectToPin(BaseOccurrence p) {
            // Works out tree visibility from the target. The relation is hidden for super pins and
            // special components.
            ConnectToPin(p, VisibleRel(p));
        }

        /// <summary>
        /// Connect node with a pin or cable sub part 
        /// </summary>
        /// <param name="p">occurrence</param>
        /// <param name="showintree"></param>
        public void ConnectToPin(BaseOccurrence p, bool showintree) {
            // Uses the node's own organizer. Nothing happens if that organizer is null.
            ConnectToPoint(_organizer, this, p, showintree);
        }

        /// <summary>
        /// Disconnect node from pin or cable sub part
        /// </summary>
        public void DisconnectFromAllPins() {
            // The master list is copied with ToList first, because RemoveOccRelations changes the
            // relations being enumerated.
            foreach (var pin in _organizer.GetMasterOccsIs<IOccPin, BaseOccurrence>(this).ToList()) {
                _organizer.RemoveOccRelations(pin, this);
            }
        }

        // Drops every pin relation before adding the new one, so the node ends up with a single
        // pin master.
        public void ReconnectToPin(BaseOccurrence p, bool showintree) {
            DisconnectFromAllPins();
            ConnectToPin(p, showintree);
        }

        // Finds the node that sits on the given path at the given point. The path must be a
        // control path or wire, and the point a control point or pin; any other input returns
        // null.
        public static OccNode GetNode(BaseOccurrence path, BaseOccurrence point) {
            if (path == null || path.ParentOrganizer == null || point == null || !(point.ObjectIs<OccControlPoint>() || point.ObjectIs<IOccPin>()) || !(path.ObjectIs<OccControlPath>() || path.ObjectIs<IOccWire>()))
                return null;

            // It is virtual then we have to look for all real nodes which the next node is associated to
            List<BaseOccurrence> parents;
            // A connection pin is expanded to its associated pins plus itself, because the node
            // may hang on any of them.
            if (point is OccConnectionPin connectionPin) {
                parents = connectionPin.GetAssociatedPins();
                parents.Add(connectionPin);
            } else if (point is OccSuperPin superPin) {
                parents = superPin.GetVirtualPins().Cast<BaseOccurrence>().ToList();
                parents.Add(superPin);
            } else if (point is OccSpecialComponentBase specialComponent1) {
                parents = specialComponent1.GetVirtualPins().Cast<BaseOccurrence>().ToList();
                parents.Add(specialComponent1);
            } else {
                parents = new List<BaseOccurrence> { point };
            }

            // Checks every node slaved to each candidate point and returns the first one that
            // belongs to the path.
            foreach (var bo in parents) {
                var slaved = path.ParentOrganizer.GetSlavedOccsIs<OccNode>(bo);
                foreach (var slave in slaved) {
                    // A node on a control path matches when that path is the given path, or when
                    // it is a conductive shield whose shield wire is the given path.
                    if (slave.GetControlPath() is { } controlPath) {
                        // node is attached to ControlPath
                        if (controlPath.Equals(path))
                            return slave;
                        // so far we do not consider ControlPoints as parents for Nodes apart from SuperPins and SpecialComponents - which are in fact not CPs
                        if (controlPath is OccCablesShieldGraphCond cablesShieldGraph
                            && cablesShieldGraph.ShieldWire != null
                            && cablesShieldGraph.ShieldWire.Equals(path))
                            return slave;
                    } else
                        // node is attached to Pin (metapin) or wire (superwire, superbundle)
                    if (slave.GetWire() is { } wire
                        && wire.Equals(path))
                        return slave;
                }
            }

            // No slaved node of any candidate belongs to the path.
            return null;
        }

        // Returns the control point of the path where the node ends, or null when no candidate is
        // among the path's control points.
        public static OccControlPoint GetPoint(OccControlPath path, OccNode node) {
            if (path == null || path.ParentOrganizer == null || node == null)
                return null;

            // All control points of the path, including nested ones. Each candidate below must be
            // in this list.
            var cPoints = OccControlPath.FindOccurrences<OccControlPoint>(path.GetAllControlPoints());
            OccControlPoint cp = null;

            // get the last passed pin - connected pin is not always deployed
            var lastPin = node.GetConnectedPin() as BaseOccurrence ?? node.GetConnectedCPoint();
            // A pin or control point that is itself one of the path's points is returned directly.
            if (lastPin is OccControlPoint point && cPoints.Contains(point))
                return point;

            if (lastPin is IOccPin pin) {
                // Otherwise the pin's connection pin, super pin or special component is used,
                // whichever is found first, as the point on the path.
                var connPoint = pin.ConnectionPin ?? pin.SuperPin ?? (OccControlPoint) pin.SpecialComponent;
                cp = connPoint;
            }

            if (cp != null && cPoints.Contains(cp))
                return cp;

            return null;
        }

        // Adds an ASO_OBJECTS_NODE relation with the pin as master and the node as slave. If any
        // argument is null, nothing happens.
        public static void ConnectToPoint(FlexBaseOrganizer org, OccNode node, BaseOccurrence pin, bool showintree) {
            if (org != null && node != null && pin != null)
                org.AddOccOccRelation(pin, node, RelationType.ASO_OBJECTS_NODE, 0, RelationActionDefaults.Node, showintree);
        }

        // Same as the four-argument overload, with tree visibility worked out by VisibleRel.
        public static void ConnectToPoint(FlexDesigner wsp, OccNode n, BaseOccurrence controlPoint) {
            ConnectToPoint(wsp, n, controlPoint, VisibleRel(controlPoint));
        }

        // Makes the path a master of the node with the same node relation type, always shown in
        // the tree.
        public static void AddWireNodeRelation(FlexDesigner wsp, OccNode n, OccControlPath path) {
            wsp.AddOccOccRelation(path, n, RelationType.ASO_OBJECTS_NODE, 0, RelationActionDefaults.Node, true);
        }
        #endregion
        #region From DesOccFlexPoints.cs
        /// <summary>
        /// Determines whether this instance is endpoint of connected shield branch.
        /// </summary>
        /// <returns></returns>
        public bool IsEndPointOfConnectedCableShieldBranch() {
            // True only when the node hangs on a conductive cable shield and its resolved end
            // point is a pin.
            var parentIsCablesShieldGraphCond = Parents.Any(parent => parent.IsTypeof<OccCablesShieldGraphCond>());
            return parentIsCablesShieldGraphCond && GetConnectedGraphicEntity() is IOccPin;
        }

        // Relations to super pins and special components are hidden in the tree, and all other
        // targets are shown.
        private static bool VisibleRel(BaseOccurrence controlPoint) {
            return !(controlPoint.ObjectIs<OccSuperPin>() || controlPoint.IsTypeof<OccSpecialComponentBase>());
        }
        #endregion

        /// <summary>
        /// Returns set of pins with which the node is connected.
        /// </summary>
        /// <returns>Pin collection</returns>
        public IEnumerable<IOccPin> Pins => _organizer?.GetMasterOccs(this, RelationType.ASO_OBJECTS_NODE)?.OfType<IOccPin>() ?? Enumerable.Empty<IOccPin>();

        // The getter changes state: a graphical strip always overwrites the stored value with zero
        // in the current length units. A node without a stored value reads as zero.
        [Editable(Name = "pgnUntwisted", Description = "pgdUntwisted", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder UntwistedLength {
            get {
                if (IsStripLenGraphical)
                    _untwistedLengthInternal = new ValueHolder(0, Settings.GetUnits().Length);

                if (_untwistedLengthInternal != null)
                    return _untwistedLengthInternal;

                return new ValueHolder(0);
            }
            set {
                _untwistedLengthInternal = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        // Read-only twin of UntwistedLength. ShowProperty shows exactly one of the pair inside
        // twists.
        [Editable(Name = "pgnUntwisted", Description = "pgdUntwisted", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder UntwistedLengthReadOnly => UntwistedLength;

        // Returns the node itself so that the custom editor can work on it. The setter ignores its
        // value.
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlCustomizeStripLength, QUADATO.Harness.Designer", Name = "pgnCustomizedStripLength", Description = "pgdCustomizedStripLength", Category = "pgcGeneral")]
        [ForceLoad]
        public OccNode CustomizeStripLength_PG {
            get => this;
            set { }
        }

        // Switching customization off refills the strip length from its sources at once, which
        // discards any value set by hand.
        [ApiProperty(ApiName = "UserDefinedStrippingLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/UserDefinedStrippingLength/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Occurrence)]
        public bool CustomizeStripLength {
            get => _customizeStripLength;
            set {
                _customizeStripLength = value;
                if (!_customizeStripLength)
                    FillStripLength();
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        // The getter refills the value when it is missing, not customized or graphical. A value
        // set by hand is kept only while customization is on and the strip is not graphical.
        [Editable(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolder StripLength {
            get {
                if (_stripLengthInternal == null || !_customizeStripLength || IsStripLenGraphical)
                    FillStripLength();

                if (_stripLengthInternal != null)
                    return _stripLengthInternal.ValueHolder;

                return new ValueHolder(0);
            }
            set {
                // Fills the property first so that there is a holder to write into.
                if (_stripLengthInternal == null)
                    FillStripLength();

                // If filling still gives nothing, as for a cable subpart that is neither insulator
                // nor shield, the new value is dropped.
                if (_stripLengthInternal == null)
                    return;

                // Stores a clone and clamps negatives to zero. Example: setting -2 stores 0.
                _stripLengthInternal.ValueHolder = value.Clone();
                if (_stripLengthInternal.ValueHolder.NumVal < 0)
                    _stripLengthInternal.ValueHolder.NumVal = 0;

                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        [Editable(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder StripLengthReadOnly => StripLength;

        // Turning coating off discards the coating length, so turning it on again starts over from
        // the strip length.
        [ApiProperty(ApiName = "Coating", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Coating/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnCoating", Description = "pgdCoatingLength", Category = "pgcGeneral")]
        [ForceLoad]
        public bool Coating {
            get => _coating;
            set {
                _coating = value;
                if (!_coating && _coatingLength != null)
                    _coatingLength = null;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        [Editable(Name = "pgnCoatingLength", Description = "pgdCoatingLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolder CoatingLength {
            // Coating is never longer than the strip. Example: with strip 5 and stored coating 7,
            // the stored coating becomes a clone of 5.
            get {
                if (_coatingLength == null)
                    FillCoatingLength();

                if (_stripLengthInternal != null && _coatingLength.ValueHolder.NumVal > _stripLengthInternal.ValueHolder.NumVal)
                    _coatingLength.ValueHolder = _stripLengthInternal.ValueHolder.Clone();

                // When coating is off the stored length is kept but reported as zero.
                if (_coating)
                    return _coatingLength.ValueHolder;

                return new ValueHolder(0, Settings.GetUnits().Length);
            }
            // A value longer than the strip length stores the strip length instead. It returns
            // before SetDocumentDirty and ResetTreeViewName run.
            set {
                if (_coatingLength == null)
                    FillCoatingLength();

                if (_stripLengthInternal != null && value.NumVal > _stripLengthInternal.ValueHolder.NumVal) {
                    _coatingLength.ValueHolder = _stripLengthInternal.ValueHolder.Clone();
                    return;
                }

                _coatingLength.ValueHolder = value;
                // Negative lengths are clamped to zero.
                if (_coatingLength.ValueHolder.NumVal < 0)
                    _coatingLength.ValueHolder.NumVal = 0;

                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        // Reports NotSet while coating is off, but keeps the stored material for when coating is
        // turned back on.
        [Editable(Name = "pgnCoatingMaterial", Description = "pgdCoatingMaterial", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public CoatingMaterial CoatingMaterial {
            get {
                if (!_coating)
                    return CoatingMaterial.NotSet;

                return _coatingMaterial;
            }
            set {
                _coatingMaterial = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        // Localized display text for the current material. It is NotSet's text when coating is
        // off.
        public string CoatingMaterialStr => Singleton<LRS>.Instance.GetEnum<CoatingMaterial>("PropGrid", CoatingMaterial);

        // Takes the wire's outside diameter first, then that of a cable subpart path, and
        // otherwise returns zero.
        [ApiProperty(ApiName = "OutsideDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter {
            get {
                var wire = GetWire();
                if (wire != null)
                    return wire.OutsideDiameterProperty.ValueHolder;

                var path = GetFirstMaster<OccControlPath>();
                if (path is IOccCablesSubpart)
                    return path.OutsideDiameter;

                return new ValueHolder(0, ParentOrganizer.Project.Settings.Units.Area);
            }
        }

        // Name of the master wire, or an empty string when the node has no wire.
        [ApiProperty(ApiName = "WireName", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/WireName/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnWireName", Description = "pgdWireName", Category = "pgcGeneral")]
        public string WireName {
            get {
                var wire = GetWire();
                if (wire != null)
                    return ((INameable) wire).Name;

                return string.Empty;
            }
        }

        // For a conductive shield, the far pin is searched at the other end of the shield wire. If
        // that end has no pin, the generic opposite pin of the wire is used.
        [ApiProperty(ApiName = "OppositePin", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OppositePin/*", PropertyType = "IPinBase", IsReadOnly = true, Style = PropertyStyle.Reference, DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnOppositePin", Description = "pgdOppositePin", Category = "pgcGeneral")]
        public string OppositePin {
            get {
                var wire = GetWire();
                if (wire is OccCablesShieldGraphCond cablesShieldGraph && cablesShieldGraph.ShieldWire is { } shieldWire) {
                    var oppositeNode = OccSingleWireBase.GetOppositeNode(shieldWire, shieldWire.GetCorrespondingNode(this));
                    if (oppositeNode?.GetConnectedPin() != null)
                        return OccSingleWireBase.GetConnectedPinInfo(shieldWire, oppositeNode);
                }

                if (wire != null)
                    return OccSingleWireBase.GetOppositePinInfo(wire, this);

                return string.Empty;
            }
        }

        // Describes the pin on this node's own end of the master wire.
        [ApiProperty(ApiName = "ConnectedPin", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ConnectedPin/*", PropertyType = "IPinBase", IsReadOnly = true, Style = PropertyStyle.Reference, DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnConnectedPin", Description = "pgdConnectedPin", Category = "pgcGeneral")]
        public string ConnectedPin {
            get {
                var wire = GetWire();
                if (wire != null)
                    return OccSingleWireBase.GetConnectedPinInfo(wire, this);

                return string.Empty;
            }
        }

        // True when any pin relation exists. The setter does nothing, and the property only gives
        // the shield connector editor a place to work.
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ShieldConnectorControl", Name = "pgnShieldedWire", Description = "pgnShieldedWire", Category = "pgcGeneral")]
        [ForceLoad]
        public bool IsConnected {
            get => Pins.Any();
            set { }
        }

        // Library name, variant and variant flag all come from the master wire, and are empty or
        // false without one.
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName => (GetWire() as BaseOccurrence)?.LibraryName ?? string.Empty;

        [Editable(Name = "pgnLibraryVariant", Description = "pgdLibraryVariant", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryVariant => (GetWire() as BaseOccurrence)?.LibraryVariant ?? string.Empty;

        public override bool IsVariant => (GetWire() as BaseOccurrence)?.IsVariant ?? false;

        // Colour of the master wire, or FlexColor.Invalid without one.
        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor Color {
            get {
                var wire = GetWire();
                if (wire != null)
                    return (FlexColor) wire.Color;

                return FlexColor.Invalid;
            }
        }

        // Minor part of the wire colour. ShowProperty hides the property when this is not valid.
        [Editable(Name = "pgnStripeColor", Description = "pgdStripeColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor PG_StripColor {
            get {
                var wire = GetWire();
                if (wire != null)
                    return wire.Color.Minor;

                return FlexColor.Invalid;
            }
        }

        // Published through the API as CrossSection, with area units, and read from the wire's
        // core diameter property.
        [ApiProperty(ApiName = "CrossSection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnCoreSize", Description = "pgdCoreDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA)]
        public ValueHolder CoreDiameter {
            get {
                var wire = GetWire();
                if (wire != null)
                    return wire.CoreDiameterProperty.ValueHolder;

                return new ValueHolder(0, ParentOrganizer.Project.Settings.Units.Area);
            }
        }

        // Harness of the master wire, or null without one. The setter ignores its value.
        public override BaseOccurrence PG_Harness {
            get {
                var wire = GetWire();
                if (wire == null)
                    return null;

                return (wire as BaseOccurrence).PG_Harness;
            }
            set { }
        }

        /// <summary>
        /// Gets pin connection point.
        /// </summary>
        /// <value>
        /// The connection point.
        /// </value>
        private OccConnectionPin ConnectionPoint {
            // The connection pin that is a master of the connected pin in the workspace. It is
            // null if there is no pin or no workspace.
            get {
                if (!(GetConnectedPin() is BaseOccurrence riz) || Workspace == null)
                    return null;

                return Workspace.GetMasterOccsFirstIs<OccConnectionPin>(riz) as OccConnectionPin;
            }
        }

        /// <summary>
        /// Gets flag of versatility of wire stripping
        /// </summary>
        /// <value>
        /// <c>true</c> if this one is able to store graphic stripping of cable end, intermediate end, etc.;
        /// otherwise, <c>false</c>.
        /// </value>
        public bool IsStripLenGraphical {
            // Single wires and nodes without a path never have graphical stripping. For other
            // paths, when the graphic is not loaded, the last cached answer is used.
            get {
                var path = GetControlPath();
                if (path is OccWire || path == null) // graphic stripping for single wire isn't supported
                    return false;

                if (!path.GraphicLoaded)
                    return _stripLenGraph;

                // With the graphic loaded, stripping is graphical only on a cable subpart whose
                // point is not a pin. The result is cached for later unloaded reads.
                var point = GetPoint(path, this);
                var res = path is IOccCablesSubpart && !point.ObjectIs<IOccPin>();
                _stripLenGraph = res;
                return res;
            }
        }

        /// <summary>
        /// Gets the shield node state.
        /// </summary>
        /// <value>
        /// The shield node state.
        /// </value>
        public ShieldNodeState GetShieldNodeState {
            // Checks in order: not on a shield gives Unknown; a pin relation means the shield sits
            // directly on a super pin; a non-conductive shield is either non-conductive or can
            // connect; a conductive one is connected when the shield wire's matching node has a
            // pin.
            get {
                if (!(GetCableSubpart() is OccCablesShieldGraph cs))
                    return ShieldNodeState.Unknown;
                if (IsConnected)
                    return ShieldNodeState.ShieldDirectlyOnSuperPin;
                if (!(cs is OccCablesShieldGraphCond csc)) {
                    if (!cs.CanTransformToConductive())
                        return ShieldNodeState.ShieldNonConductive;
                    return ShieldNodeState.ShieldWireCanConnect;
                }
                var oppNode = csc.ShieldWire?.GetCorrespondingNode(this);
                if (oppNode != null && oppNode.IsConnected)
                    return ShieldNodeState.ShieldWireConnected;
                return ShieldNodeState.ShieldWireCanConnect;
            }
        }

        /// <summary>
        /// Determines whether cable shield is not connected to pin
        /// </summary>
        /// <value>
        /// true - if cable shield is locked to pin; otherwise, false.
        /// </value>
        public bool CableShieldNotAtPin {
            // True only when the node has no pin parent and hangs on a shield wire at a plain
            // non-oriented or an oriented control point.
            get {
                if (Parents.OfType<IOccPin>().Any())
                    return false;
                if (Parents.OfType<OccShieldWire>().Any() && Parents.Any(parent => parent.GetType() == typeof(OccNonOrientedControlPoint) || parent is OccOrientedControlPoint))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets parent shield endpoint
        /// </summary>
        /// <value>
        /// The parent shield node.
        /// </value>
        public OccNode ParentShieldNode {
            // A node on a shield wire maps to the node of the same end on the owning conductive
            // shield. A start node maps to the start node, and every other node maps to the end
            // node.
            get {
                var shWire = Parents.OfType<OccShieldWire>().SingleOrDefaultSafe(); //order is important as OccNodeEnd has no parents but can return as OccCablesShieldGraphCond and possibly fail
                var shield = shWire?.Parents?.OfType<OccCablesShieldGraphCond>().SingleOrDefaultSafe();
                if (shield != null) {
                    if (this is OccNodeStart)
                        return shield.Children.OfType<OccNodeStart>().SingleOrDefaultSafe();
                    return shield.Children.OfType<OccNodeEnd>().SingleOrDefaultSafe();
                }
                // A node directly on a conductive shield is its own parent shield node.
                if (Parents.OfType<OccCablesShieldGraphCond>().Any())
                    return this;
                return null;
            }
        }

        /// <summary>
        /// Gets right child of twist in shield
        /// </summary>
        /// <value>
        /// The child shield wire node.
        /// </value>
        public OccNode ChildShieldWireNode {
            // Reverse of ParentShieldNode: from a node on a conductive shield down to the node of
            // the same end on its shield wire.
            get {
                var shield = Parents.OfType<OccCablesShieldGraphCond>().SingleOrDefaultSafe();
                var shWire = shield?.Children?.OfType<OccShieldWire>().SingleOrDefaultSafe();
                if (shWire != null) {
                    if (this is OccNodeStart)
                        return shWire.Children.OfType<OccNodeStart>().SingleOrDefaultSafe();
                    return shWire.Children.OfType<OccNodeEnd>().SingleOrDefaultSafe();
                }
                return null;
            }
        }

        // In the tree, a shield wire node is shown as the shield's node of the same runtime type,
        // when there is one.
        public override BaseOccurrence TreeViewNodeOccurrence {
            get {
                if (Parents.FirstOrDefault() is OccShieldWire wire) {
                    var parentSW = wire.ParentShield;
                    var correspondingNode = parentSW?.GetNodes().FirstOrDefault(p => p.GetType().Equals(GetType()));
                    return correspondingNode ?? base.TreeViewNodeOccurrence;
                }

                return base.TreeViewNodeOccurrence;
            }
        }

        /// <summary>
        /// Returns wire stripping from CableSubpart ctrlPoint
        /// </summary>
        /// <returns></returns>
        private float GetStripLenFromCableSubpart() {
            // Returns -1 when stripping is not graphical. Otherwise the length is read from the
            // cable subpart at the node's point.
            if (!IsStripLenGraphical)
                return -1;

            return OccCablesSubpartGraph.GetStripLength(GetControlPath() as IOccCablesSubpart, GetPoint(GetControlPath(), this));
        }

        /// <summary>
        /// Fills the strip length in case there was no strip length property.
        /// </summary>
        private void FillStripLength() {
            // Sources in priority order: graphic geometry, then a virtual wire (its terminal, else
            // the library wire or shield strip length), then an insulator or shield subpart's
            // library value, then a terminal or pin strip length.
            var ows = GetWire() as OccVirtualWire;
            var part = _organizer.GetMasterOccsFirstIs<OccCablesSubpart>(this) as OccCablesSubpart;
            if (IsStripLenGraphical) {
                var _valueStrippingLength = new ValueHolder(GetStripLenFromCableSubpart(), Settings.GetUnits().Length);
                _stripLengthInternal = new Property(UNIT_CLASS.LENGTH, _valueStrippingLength);
                // Graphical stripping is always taken from the geometry, so customization is
                // forced off.
                _customizeStripLength = false;
                return;
            }
            // Virtual wire without a terminal or a matching library sub-entity gives zero in the
            // current length units.
            if (ows != null) {
                var value = new ValueHolder(0, Settings.GetUnits().Length);
                var t = GetWireTerminal();
                if (t != null)
                    value = t.StripLength;
                else {
                    var cw = ows.GetLibSubEntity();
                    if (cw is CableEntWire wire)
                        value = wire.StripLen.ValueHolder.Clone();
                    else if (cw is CableEntShield shield)
                        value = shield.StripLen.ValueHolder.Clone();
                }
                _stripLengthInternal = new Property(UNIT_CLASS.LENGTH, value);
                return;
            }
            // Other cable subpart kinds leave the field unchanged, which may be null.
            if (part != null) {
                if (part is OccCablesInsulator insulator)
                    _stripLengthInternal = (insulator.GetLibSubEntity() as CableEntInsulator).StripLen.Clone();
                else if (part is OccCablesShield shield)
                    _stripLengthInternal = (shield.GetLibSubEntity() as CableEntShield).StripLen.Clone();
            } else {
                // Plain nodes use the terminal strip length, then the pin strip length, and
                // otherwise zero.
                var value = new ValueHolder(0, Settings.GetUnits().Length);

                var t = GetWireTerminal();
                if (t != null)
                    value.NumVal += t.StripLength.NumVal;
                else {
                    var pin = GetConnectedPin();
                    if (pin != null)
                        value.NumVal = pin.GetPinStripLength().ValueHolder.NumVal;
                }
                _stripLengthInternal = new Property(UNIT_CLASS.LENGTH, value) {ValueHolder = value};
                return;
            }

        }

        // Coating starts out as a copy of the strip length, or zero if the strip length has not
        // been filled yet. It does not trigger FillStripLength.
        private void FillCoatingLength() {
            ValueHolder value;
            if (_stripLengthInternal != null)
                value = _stripLengthInternal.ValueHolder.Clone();
            else
                value = new ValueHolder(0, Settings.GetUnits().Length);

            _coatingLength = new Property(UNIT_CLASS.LENGTH, value) {ValueHolder = value};
        }

        #region P8 Properties

        // Passes the flag on to every slaved twist relation that is platform synchronizable before
        // setting it on the node.
        [Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced")]
        public override bool P8Exportable {
            get => base.P8Exportable;
            set {
                BaseOccurrenceExtension.GetParentOrganizer(this).GetSlavedOccs(this, RelationType.ASO_NODE_TWIST).Where(o => o is IPlatformSynchronizable).ForEach(o => { o.P8Exportable = value; });

                base.P8Exportable = value;
            }
        }

        #endregion

        // Nodes follow their path, so they cannot be moved, rotated, scaled, deleted or hidden by
        // themselves.
        public override OccurrenceActionType GetDefaultDisabledActions() {
            return OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Delete | OccurrenceActionType.Visibility;
        }

        // The out values default to no action and no continuation. Each branch below fills in what
        // it needs.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue,
                                                            out RelationAction outAction, out object outData, bool useSnapshot) {
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;
            var res = new List<DynamicCommandItem>();
            // When a non-encapsulated wire or cable subpart is about to lose its geometry, the
            // node disables strip-to-coat and passes the same action on.
            if (action == RelationAction.SignalizeGeoBeforeRemove
                && (prevInvoker is IOccWire || prevInvoker is IOccCablesSubpart) && !(prevInvoker is BaseEncapsulatedOcc)) {
                res.Add(new DynamicCommandItem(this, DynamicCommands.RelEnableStrip2Coat, false));
                outAction = action;
                outContinue = true;
                return res;
            }

            // When the node's own control point is about to be removed, a reattach command is
            // prepared so that the node can move to a neighbouring point.
            if (action == RelationAction.SignalizeGeoBeforeRemove && prevInvoker.ObjectIs<OccControlPoint>()) //control point removed >> attempt to automatically reattach node
            {
                var cPoint = GetConnectedCPoint();
                OccControlPath controlPath = GetControlPath();
                IOccCablesSubpart part = controlPath as IOccCablesSubpart;
                var cylinder = default(R3DPolycylinderBendChecking);
                if (cPoint != null && controlPath != null && (OccControlPoint) prevInvoker == cPoint) {
                    cylinder = controlPath.GetCylinderbyControlPoint(cPoint);
                    // If the path has no cylinder at that point, parent entities are searched
                    // until one has the cylinder or is no longer a control path.
                    while (cylinder == null && (part = part.GetParentEntity()).ObjectIs<OccControlPath>()) {
                        cylinder = ((OccControlPath) part).GetCylinderbyControlPoint(cPoint);
                    }
                    if (cylinder != null) //determine last cp on cylinder before it is removed
                    {
                        // SourcePointIsLast is true when the point is not first on the cylinder.
                        // Example: points [a, b] with b removed give index 1, so true. A missing
                        // point gives -1, so false.
                        var sourceControlPointIndex = ((OccControlPath) part).Indexer.GetPointsOfCyl(cylinder.ID, false).IndexOf(cPoint.ID);
                        var data1 = new CmdReattachData {FromPointID = cPoint.ID, CylinderID = cylinder.ID, SourcePointIsLast = sourceControlPointIndex > 0};
                        res.Add(new DynamicCommandItem(this, DynamicCommands.CmdReattachNode, data1));
                        // Stopping propagation keeps the reattach data for the remove relation
                        // step.
                        outAction = RelationAction.UpdateRelationData; //UpdateRelationData is needed to pass the variable on to remove relation
                        outContinue = false;
                    }
                }
            }

            return res;
        }

        // The base class may hide a property first. After that, rules are checked in order and the
        // first one that matches decides.
        public override bool ShowProperty(string name) {
            if (!base.ShowProperty(name))
                return false;

            // Non-insulated single wires have nothing to strip.
            if (name == nameof(CustomizeStripLength_PG) || name == nameof(StripLength) || name == nameof(StripLengthReadOnly))
                if (GetWire() is OccWire owx && !owx.Insulation)
                    return false;

            // Library data is always shown, and ERP, electrical options, BOM, supplier and
            // manufacturer are always hidden.
            if (name == nameof(LibraryName))
                return true;

            if (name == nameof(LibraryVariant))
                return true;

            if (name == nameof(ERPNumber))
                return false;

            if (name == nameof(ElOptions))
                return false;

            if (name == nameof(InBom))
                return false;

            if (name == nameof(PG_SupplierID))
                return false;

            if (name == nameof(PG_ManufacturerID))
                return false;

            // ws stripping allowed only when node is connected to pin or graphic stripping allowed
            var masterPart = GetFirstMaster<IOccCablesSubpart>();
            var masterIOccWire = GetWire();
            var pin = GetConnectedPin();

            // A real pin end, either a virtual pin or a connection pin reached through a
            // conductive shield, gets the strip editor. It shows the editable or the read-only
            // strip length depending on customization. Dummy pins are excluded.
            if (pin is OccVirtualPin || (GetConnectedIOccPin(true) is OccConnectionPin && masterIOccWire is OccCablesShieldGraphCond)) //Strip2Coat allowed for cable shield connected to pin
                if (pin != null && !(pin is OccDummyPinVirtual) && !(pin is OccDummyPin)) {
                    if (name == nameof(CustomizeStripLength_PG))
                        return true;

                    if (name == nameof(StripLengthReadOnly))
                        return !_customizeStripLength;

                    if (name == nameof(StripLength))
                        return _customizeStripLength;
                }

            // Virtual wires not caught above hide all strip properties.
            if (masterIOccWire is OccVirtualWire) {
                // Strip2Coat is not permitted for single wires
                switch (name) {
                    case nameof(CustomizeStripLength_PG):
                        return false;
                    case nameof(StripLengthReadOnly):
                        return false;
                    case nameof(StripLength):
                        return false;
                }
            }

            // Shield ends, unconnected ends and dummy pin ends show only the read-only strip
            // length.
            if (masterIOccWire is OccCablesShieldGraphCond || pin == null || pin is OccDummyPin || pin is OccDummyPinVirtual) {
                // Strip2Coat is not permitted for cables shield end nodes not connected to pin
                switch (name) {
                    case nameof(CustomizeStripLength_PG):
                        return false; // CustomizeStripLength_PG is overridden to editor from PropEditor folder that allows to deploy empty points and set nodes
                    case nameof(StripLengthReadOnly):
                        return true;
                    case nameof(StripLength):
                        return false;

                }
            }

            // Graphical or pin ends outside single wires and twists hide the untwisted length and
            // offer the strip editor.
            if (IsStripLenGraphical || pin != null)
                if (!(masterIOccWire is OccWire) && !(masterIOccWire is OccVirtualWire) && GetTwist() == null)
                {
                    if (name == nameof(UntwistedLength))
                        return false;
                    if (name == nameof(CustomizeStripLength_PG))
                        return true;
                }

            // Default for the two strip length properties: the editable one when customized, the
            // read-only one otherwise.
            if (name == nameof(StripLengthReadOnly))
                return !_customizeStripLength;

            if (name == nameof(StripLength))
                return _customizeStripLength;


            // coating length is graphically possible only for CableSubpart;
            // for single wire it will have the same value as strip length
            // coating length allowed only when coating is true
            // not for virtual wire "Coat Length" and "Coat" allowed - fix 15.11.2013 
            if (name == nameof(CoatingLength) | name == nameof(Coating) | name == nameof(CoatingMaterial))
                if (!(masterPart is IOccWire) || masterPart is OccCablesShieldGraphCond) {
                    // shield stripping/coating in non cable shield branch is done thru node properties - see OccNode.PG_Strip2Coat
                    if (!IsEndPointOfConnectedCableShieldBranch())
                        return false;
                }

            // CoatingLength and CoatingMaterial appear only while coating is on.
            if (name == nameof(CoatingLength) && !_coating)
                return false;
            if (name == nameof(CoatingMaterial) && !_coating)
                return false;

            // untwisted length is possible whenever stripping is edited in components (e.g. connector screw, starting point)
            if (GetFirstMaster<OccCablesTwist>() == null && GetFirstMaster<OccCablesTwistGraph>() == null) //hide for all nodes in a twist/graphTwist
            {
                // Outside twists both untwisted length properties are hidden. Inside twists,
                // graphical stripping shows only the read-only one and other stripping shows only
                // the editable one.
                if (name == nameof(UntwistedLength))
                    return false;

                if (name == nameof(UntwistedLengthReadOnly))
                    return false;
            } else {
                // untwisted length is possible whenever stripping is edited in components (e.g. connector screw, starting point)
                if (IsStripLenGraphical) {
                    if (name == nameof(UntwistedLength))
                        return false;
                } else {
                    if (name == nameof(UntwistedLengthReadOnly))
                        return false;
                }

                // Inside twists the core diameter is hidden as well.
                if (name == nameof(CoreDiameter))
                    return false;
            }

            // Nodes under a shield show IsConnected and all others show ConnectedPin, so exactly
            // one of the two appears.
            if (name == nameof(ConnectedPin))
                return !this.HasShieldParent();
            if (name == nameof(IsConnected))
                return this.HasShieldParent();

            // Insulator and shield ends have no diameter of their own to show.
            if (GetFirstMaster<OccCablesInsulator>() != null || GetFirstMaster<OccCablesShield>() != null) {
                if (name == nameof(OutsideDiameter))
                    return false;
                if (name == nameof(CoreDiameter))
                    return false;
            }

            // The stripe colour is shown only when the wire has a valid minor colour.
            if (name == nameof(PG_StripColor))
                return PG_StripColor.IsValid();

            return true;
        }

        // Follows the representative chain from the control path, at most 43 steps. It stops when
        // a step returns null or the same object. Example: A gives B and B gives B, so the result
        // is B. Without a path the result is null.
        public override BaseOccurrence GetComplexEntityRepresentative() {
            var path = GetIControlPath() as BaseOccurrence;
            for (int i = 0; i < 43; i++) {
                var r = path?.GetComplexEntityRepresentative();
                if (r == null || r == path) {
                    break;
                }

                path = r;
            }

            return path;
        }

        public override BaseOccurrence GetCableUnitRepresentative() {
            // Delegates to the node's control path.
            return (GetIControlPath() as BaseOccurrence).AssertNotNullRedPill("j.doe", null).GetCableUnitRepresentative();
        }

        // Wraps the node with its linked structure, without sorting children.
        public override SortedOccurrences GetStructure() {
            return new SortedOccurrences {Occurrence = this, Linked = GetLinkedStructure()};
        }

        // Yields the path (for a virtual wire, its flexible length master), then the shield wire
        // for a conductive shield, then a pin, and a control point only when no pin exists.
        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight() {
            IFlexibleLength flexLengthOcc = _organizer.GetMasterOccsFirstIs<IOccCablesSubpart>(this) as IFlexibleLength;
            if (flexLengthOcc is OccVirtualWire)
                flexLengthOcc = _organizer.GetMasterOccsFirstIs<IFlexibleLength>(flexLengthOcc as BaseOccurrence) as IFlexibleLength;

            if (flexLengthOcc != null)
                yield return flexLengthOcc as BaseOccurrence;

            var self = this;
            if (flexLengthOcc is OccCablesShieldGraphCond cableShieldGraphCond && cableShieldGraphCond.ShieldWire is { } shield) {
                yield return shield;
                // From here on, pins are looked up on the shield wire's matching node, falling
                // back to this node.
                self = shield.GetCorrespondingNode(this) ?? this;
            }

            // A virtual pin is replaced by its first pin master. With no pin at all, any IOccPin
            // master of the node is tried.
            BaseOccurrence pin = self.GetConnectedPin() as BaseOccurrence;
            {
                if (pin is OccVirtualPin virtualPin)
                    pin = _organizer?.GetMasterOccsFirstIs<IOccPin>(pin);

                if (pin == null)
                    pin = _organizer?.GetMasterOccsFirstIs<IOccPin>(self);

                if (pin != null)
                    yield return pin;
            }

            {
                // Reached with a null pin only when no pin was found, so control point
                // highlighting replaces pin highlighting.
                if (pin == null)
                    pin = _organizer?.GetMasterOccsFirstIs<OccControlPoint>(self);

                if (pin != null)
                    yield return pin;
            }
        }

        /// <summary>
        /// Gets the name of the tree view.
        /// </summary>
        /// <value>
        /// The name of the tree view.
        /// </value>
        public override string TreeViewName {
            // Single and virtual wire ends use the base tree name, and all other ends use the
            // plain name.
            get {
                var occ = GetFirstMaster<IOccCablesSubpart>();
                if (occ is OccWire || occ is OccVirtualWire)
                    return base.TreeViewName;
                return Name;
            }
        }


        // Valid means exactly one point or pin parent and exactly one control path parent.
        // Example: two pins and one path give false.
        public bool HasValidRelations() {
            return Parents.Where(bo => bo.ObjectIs<OccControlPoint>() || bo.ObjectIs<IOccPin>()).CountIs(1)
                   && Parents.Where(bo => bo.ObjectIs<OccControlPath>()).CountIs(1);
        }

        // Always throws, so callers cannot rely on it to repair relations.
        public void CorrectRelations() {
            throw new NotSupportedException();
        }
        
        // Payload of the CmdReattachNode command. SendSignal fills FromPointID, CylinderID and
        // SourcePointIsLast, and leaves ToPointID empty.
        public class CmdReattachData {
            /// <summary>
            /// Each identifier defaults to an empty string rather than null.
            /// </summary>
            public string FromPointID = string.Empty;
            public string ToPointID = string.Empty;
            public string CylinderID = string.Empty;
            public bool SourcePointIsLast = false;
        }
    }
}
