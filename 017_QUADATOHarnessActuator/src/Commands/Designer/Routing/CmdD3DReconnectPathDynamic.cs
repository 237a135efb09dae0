/*
 * Moves one end of a routing path from one point or pin to another as an undoable designer
 * command, for either a control path with its nested subparts or a flat cable. Execute snapshots
 * the relations of the path and the old point, runs a terminal-switch subcommand for a single
 * wire, and rewires nodes, indexers and relations through ReconnectPath. It then snapshots the
 * path and the new point. Undo and Redo replay ReconnectPath without adding relations and restore
 * the before or after snapshot instead, then redo the dimension swap and radius updates. All state
 * is kept as IDs, which every lookup resolves afresh through BaseOccurrence.FindInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    /// <summary>
    /// Defines the <see cref="CmdD3DReconnectPathDynamic" />
    /// </summary>
    public partial class CmdD3DReconnectPathDynamic : CmdD3DBaseDynamic
    {
        #region Fields

        /// <summary>
        /// Defines the _occPathID
        /// </summary>
        protected string _occPathID = "";

        /// <summary>
        /// Defines the _rndPathID
        /// </summary>
        protected string _rndPathID = "";

        /// <summary>
        /// Defines the _ptFromID
        /// </summary>
        protected string _ptFromID = "";

        /// <summary>
        /// Defines the _ptToID
        /// </summary>
        protected string _ptToID = "";

        /// <summary>
        /// Defines the _center
        /// </summary>
        protected Point3 _center;

        /// <summary>
        /// Defines the _changed
        /// </summary>
        protected bool _changed = false;

        /// <summary>
        /// ID of the parent bundle path, set only by the ReconnectData constructor. When it is
        /// empty, Execute skips the bundle-end lookup. _bundleStart is true when the bundle point
        /// order is 0, so Execute then takes the bundle cylinder's first control point instead of
        /// its last.
        /// </summary>
        protected string                                                            _bundleID    = "";
        protected bool                                                              _bundleStart = false;
        /// <summary>
        /// Written onto the path renderable's start and end vectors at the end of Undo; both start
        /// as Vector3.Invalid.
        /// </summary>
        protected Vector3                                                           _svec        = Vector3.Invalid;
        protected Vector3                                                           _evec        = Vector3.Invalid;
        /// <summary>
        /// Cylinder of the bundle path found at construction from the from-point; Execute reads its
        /// control point IDs.
        /// </summary>
        protected R3DPolycylinderBendChecking                                       _bundleRnd;
        /// <summary>
        /// _before holds relations of the path and the old control point before reconnecting,
        /// _after those of the path and the new point afterwards. Undo and Redo restore these
        /// because they replay ReconnectPath with addRelations false.
        /// </summary>
        protected Dictionary<BaseOccurrence, RelSnapshot>                           _before = null;
        protected Dictionary<BaseOccurrence, RelSnapshot>                           _after  = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DReconnectPathDynamic"/> class.
        /// </summary>
        /// <param name="workspace">The workspace<see cref="FlexDesigner"/></param>
        /// <param name="occPathID">The occPathID<see cref="string"/></param>
        /// <param name="rndPathID">The rndPathID<see cref="string"/></param>
        /// <param name="ptFromID">The ptFromID<see cref="string"/></param>
        /// <param name="ptToID">The ptToID<see cref="string"/></param>
        public CmdD3DReconnectPathDynamic(FlexDesigner workspace, string occPathID, string rndPathID, string ptFromID, string ptToID) : base(workspace) {
            _occPathID = occPathID;
            _rndPathID = rndPathID;
            _ptToID    = ptToID;
            _ptFromID  = ptFromID;
        }

        /// <summary>
        /// Only this constructor fills the bundle fields, so the other constructor and Clone leave
        /// _bundleID empty.
        /// </summary>
        public CmdD3DReconnectPathDynamic(FlexDesigner workspace, OccControlPath.ReconnectData data) : this(workspace, data.CylinderOccID, data.CylinderRndID, data.PointIDFrom, data.PointIDTo) {
            _bundleID = data.ParentBundleID;
            _bundleStart = data.BundlePointOrder == 0;

            // The bundle ID must resolve to an OccControlPath; otherwise the as-cast yields null
            // and the call throws.
            if (_bundleID.Length > 0) {
                _bundleRnd = (BaseOccurrence.FindInstance(_bundleID) as OccControlPath).GetCylinderbyControlPoint(data.PointIDFrom);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the PointFrom
        /// </summary>
        private BaseOccurrence PointFrom {
            // Resolved on every access, so the result follows the current _ptFromID rather than a
            // cached occurrence.
            get { return BaseOccurrence.FindInstance(_ptFromID); }
        }

        /// <summary>
        /// Gets the PointTo
        /// </summary>
        private BaseOccurrence PointTo {
            get { return BaseOccurrence.FindInstance(_ptToID); }
        }

        /// <summary>
        /// Gets the ControlPointFrom
        /// </summary>
        private OccControlPoint ControlPointFrom {
            get {
                var pt = PointFrom;
                // A virtual pin stands for its super pin here, so dimension swaps and radius
                // updates act on the super pin; any other type that is not an OccControlPoint
                // gives null.
                if (pt is OccVirtualPin vp)
                    return vp.SuperPin;

                return pt as OccControlPoint;
            }
        }

        /// <summary>
        /// Gets the ControlPointTo
        /// </summary>
        private OccControlPoint ControlPointTo {
            get {
                var pt = PointTo;
                if (pt is OccVirtualPin vp)
                    return vp.SuperPin;

                return pt as OccControlPoint;
            }
        }

        /// <summary>
        /// Gets the Path
        /// </summary>
        private BaseOccurrence Path {
            get { return BaseOccurrence.FindInstance(_occPathID); }
        }

        /// <summary>
        /// Gets or sets the Occurrence
        /// </summary>
        public override BaseOccurrence Occurrence {
            get { return Path; }
            // Null is ignored, leaving the stored path ID unchanged.
            set { if (value != null) { _occPathID = value.ID; } }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The Execute
        /// </summary>
        public override void Execute() {
            base.Execute();
            base.GetActiveSession();

            // A path already queued for deletion in the active session is not reconnected; Break
            // ends the command and _changed stays false, so Undo and Redo do nothing.
            if (ActiveSession != null && ActiveSession.OccsToDelete.Contains(_occPathID))
            {
                Break();
                return;
            }

            // For a bundle end the target is recomputed from the bundle cylinder, overwriting the
            // ID passed in. For example, control point IDs [A, B, C] give A when _bundleStart is
            // true and C otherwise.
            if (_bundleID.Length > 0 && _bundleRnd != null) {
                var path = BaseOccurrence.FindInstance(_bundleID) as OccControlPath;
                var cpnts = path.GetControlPointIDs(_bundleRnd.ID).ToArray();
                _ptToID = _bundleStart ? cpnts[0] : cpnts[cpnts.Length - 1];
            }

            // Dimensions are gathered before reconnecting, while they still reference the old
            // point; only those on this path are kept so they can be moved to the new point
            // afterwards.
            var ads = ControlPointFrom.GetAssociatedDimensions().OfType<OccActiveDimensionControlPath>()
                .Where(ad => ad.GetPath<BaseOccurrence>() == Path).ToList();

            // The snapshot starts empty and gathers the path's relations first, then the old
            // control point's.
            _before = Designer.CreateRelationSnaphotOcc(Path, new Dictionary<BaseOccurrence, RelSnapshot>(), Designer);
            _before = Designer.CreateRelationSnaphotOcc(ControlPointFrom, _before, Designer);

            var pointFrom = (BaseOccurrence.FindInstance(_ptFromID) as IOccPin);
            var pointTo = (BaseOccurrence.FindInstance(_ptToID) as IOccPin);
            var cableToConnect = (BaseOccurrence.FindInstance(_occPathID) as OccSingleWireBase);

            // Only for a single-wire path whose two ends both resolve to pins: the wire's node at
            // the old pin goes to the terminal-switch subcommand, which is kept for Undo, Redo and
            // Dispose.
            if(cableToConnect != null && pointFrom != null && pointTo != null)
            {
                var wire = cableToConnect.GetNode(pointFrom);
                if(wire != null)
                {
                    _cmdSwicthTerminals = new CmdD3DSwitchTerminalBetweenPinAndNode(this.Designer, pointFrom, wire, pointTo);
                    _cmdSwicthTerminals.Execute();
                }                
            }

            // With addRelations true the new relations are created on this first run; center
            // receives the old point's position.
            ReconnectPath(_occPathID, _rndPathID, _ptFromID, _ptToID, out _center, true);

            // Taken after reconnecting so Redo can restore exactly the relations this run
            // produced.
            _after = Designer.CreateRelationSnaphotOcc(Path, new Dictionary<BaseOccurrence, RelSnapshot>(), Designer);
            _after = Designer.CreateRelationSnaphotOcc(ControlPointTo, _after, Designer);

            foreach (var ad in ads) {
                ad.SwapAsignedControlPoint(ControlPointFrom, ControlPointTo, true);
            }

            // Both ends recompute their radius, since the path left one and joined the other.
            ControlPointFrom.UpdateRadius(true);
            ControlPointTo.UpdateRadius(true);

            // Marks a completed run; Undo and Redo do nothing without it.
            _changed = true;

            Finish();
        }

        /// <summary>
        /// Terminal-switch subcommand, created only by Execute for single wires and null otherwise.
        /// </summary>
        CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminals = null;

        /// <summary>
        /// The Undo
        /// </summary>
        public override void Undo() {
            if (!_changed) return;

            base.Undo();

            // After Execute the dimensions reference the new control point, so they are looked up
            // there.
            var ads = ControlPointTo.GetAssociatedDimensions().OfType<OccActiveDimensionControlPath>()
                .Where(ad => ad.GetPath<BaseOccurrence>() == Path).ToList();

            // Reverses the move by swapping the from and to IDs, without creating relations; the
            // _before snapshot restored below supplies them.
            ReconnectPath(_occPathID, _rndPathID, _ptToID, _ptFromID, out _center, false);
            // The subcommand is undone after the path is moved back, the reverse of Execute, where
            // it ran before the move.
            if(_cmdSwicthTerminals != null)
            {
                _cmdSwicthTerminals.Undo();
            }
            Designer.RestoreRelationSnapshotOcc(_before, Designer);

            foreach (var ad in ads) {
                ad.SwapAsignedControlPoint(ControlPointTo, ControlPointFrom, true);
            }

            ControlPointFrom.UpdateRadius(true);
            ControlPointTo.UpdateRadius(true);

            // Applies only when the renderable is a bend-checking polycylinder.
            if (RenderableConfig.Find(_rndPathID) is R3DPolycylinderBendChecking rnd) {
                rnd.StartVector = _svec;
                rnd.EndVector = _evec;
            }
        }

        /// <summary>
        /// The Redo
        /// </summary>
        public override void Redo() {
            if (!_changed) return;

            base.Redo();

            var ads = ControlPointFrom.GetAssociatedDimensions().OfType<OccActiveDimensionControlPath>()
                .Where(ad => ad.GetPath<BaseOccurrence>() == Path).ToList();

            // Repeats the forward move without creating relations, then restores the _after
            // snapshot to supply them.
            ReconnectPath(_occPathID, _rndPathID, _ptFromID, _ptToID, out _center, false);
            if (_cmdSwicthTerminals != null)
            {
                _cmdSwicthTerminals.Redo();
            }
            Designer.RestoreRelationSnapshotOcc(_after, Designer);

            foreach (var ad in ads) {
                ad.SwapAsignedControlPoint(ControlPointFrom, ControlPointTo, true);
            }

            ControlPointFrom.UpdateRadius(true);
            ControlPointTo.UpdateRadius(true);
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        public override void Dispose() {
            base.Dispose();

            // The subcommand is disposed with this command and then dropped.
            if(_cmdSwicthTerminals != null)
            {
                _cmdSwicthTerminals.Dispose();
            }
            _cmdSwicthTerminals = null;
        }

        /// <summary>
        /// The Clone
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        public override object Clone() {
            // Only the five IDs are copied, so a clone has no bundle data and uses _ptToID as
            // given.
            return new CmdD3DReconnectPathDynamic(Designer, _occPathID, _rndPathID, _ptFromID, _ptToID);
        }

        /// <summary>
        /// The ReconnectPath
        /// </summary>
        /// <param name="occPathID">The occPathID<see cref="string"/></param>
        /// <param name="rndPathID">The rndPathID<see cref="string"/></param>
        /// <param name="ptFromID">The ptFromID<see cref="string"/></param>
        /// <param name="ptToID">The ptToID<see cref="string"/></param>
        /// <param name="center">The center<see cref="Point3"/></param>
        /// <param name="addRelations">The addRelations<see cref="bool"/></param>
        private void ReconnectPath(string occPathID, string rndPathID, string ptFromID, string ptToID, out Point3 center, bool addRelations) {
            // Dispatches on the path occurrence's type; for flat cables rndPathID is passed on as
            // the branch ID.
            var occPath = BaseOccurrence.FindInstance(occPathID);
            var rndPath = RenderableConfig.Find(rndPathID) as R3DPolycylinderBendChecking;

            var pointFrom = BaseOccurrence.FindInstance(ptFromID);
            var pointTo = BaseOccurrence.FindInstance(ptToID);

            if (occPath.ObjectIs<OccControlPath>()) {
                ReconnectPath(occPath as OccControlPath, rndPath, pointFrom, pointTo, out center, addRelations);
                return;
            }

            if (occPath.ObjectIs<OccFlatCable>()) {
                if (pointFrom is OccControlPoint cpFrom && pointTo is OccControlPoint cpTo) {
                    ReconnectFlatPath(occPath as OccFlatCable, rndPathID, cpFrom, cpTo, out center, addRelations);
                    return;
                }
            }

            // Any other path type, or a flat cable with an end that is not an OccControlPoint,
            // changes nothing and reports an invalid center.
            center = Point3.Invalid;
        }

        /// <summary>
        /// Moves the control path's end from pointFrom to pointTo (no file held this overload):
        /// the wire nodes on the old point or its pins go to the new point, the path and its
        /// nested subparts index the new point in place of the old one and, with addRelations,
        /// get their relation to it (undo and redo restore relations from snapshots). The old
        /// point's centre comes back as center.
        /// </summary>
        private void ReconnectPath(OccControlPath path, R3DPolycylinderBendChecking rndPath, BaseOccurrence pointFrom, BaseOccurrence pointTo, out Point3 center, bool addRelations) {
            // Each node found at the old point drops its relation to the pin it was on, or to the
            // old point when it reports no pin. The wire drops its relation to that pin, and with
            // addRelations the node is attached to the new point.
            foreach (var node in GetNodesToReconnect(pointFrom, path)) {
                var oldPin = (node.GetConnectedPin(false) as BaseOccurrence) ?? pointFrom;
                Designer.RemoveOccRelations(oldPin, node);
                Designer.RemoveOccRelations(node.GetWire() as BaseOccurrence, oldPin);
                if (addRelations) {
                    OccNode.ConnectToPoint(Designer, node, pointTo);
                }
            }

            // Read before the indexers change; an old point that is not an OccControlPoint gives
            // Point3.Invalid.
            center = (pointFrom as OccControlPoint)?.Center ?? Point3.Invalid;
            foreach (var p in GetPaths(path).OfType<OccControlPath>()) {
                // Paths that do not index the old point are skipped, so nested subparts not ending
                // there keep their IDs and relations.
                if (!p.Indexer.ContainsPoint(pointFrom.ID)) continue;
                p.Indexer.SwapCPID(pointFrom.ID, pointTo.ID);
                Designer.RemoveOccRelations(p, pointFrom);
                if (addRelations) {
                    CreatePointRelation(p, pointTo);
                }
            }
            // Tells the path the new point's position so its geometry follows; skipped when the
            // new point is not an OccControlPoint.
            if (pointTo is OccControlPoint cpTo) {
                path.PointPositionUpdated(cpTo, Point3.Invalid);
            }
        }

        /// <summary>
        /// The ReconnectFlatPath
        /// </summary>
        /// <param name="flatPath">The flatPath<see cref="OccFlatCable"/></param>
        /// <param name="branchID">The branchID<see cref="string"/></param>
        /// <param name="pointFrom">The pointFrom<see cref="OccControlPoint"/></param>
        /// <param name="pointTo">The pointTo<see cref="OccControlPoint"/></param>
        /// <param name="center">The center<see cref="Point3"/></param>
        /// <param name="addRelations">The addRelations<see cref="bool"/></param>
        private void ReconnectFlatPath(OccFlatCable flatPath, string branchID, OccControlPoint pointFrom, OccControlPoint pointTo, out Point3 center, bool addRelations) {
            var nodes = new List<OccNode>();
            var wires = new List<IOccWire>();

            // For each wire of the flat cable, collects the node sitting on the old point; wires
            // without one are left out.
            foreach (var wire in flatPath.Wires) {
                var wirePath = wire;
                var fromPin = OccNode.GetNode(wirePath as BaseOccurrence, pointFrom);
                if (fromPin != null) {
                    nodes.Add(fromPin);
                    wires.Add(wire);
                }
            }

            foreach (var node in nodes)
            {
                // Same unlinking as for control paths: from the node's connected pin, or the old
                // point when it reports none.
                var oldPin = (node.GetConnectedPin(false) as BaseOccurrence) ?? pointFrom;
                var wire = node.GetWire();

                Designer.RemoveOccRelations(oldPin, node);
                Designer.RemoveOccRelations(wire as BaseOccurrence, oldPin);

                if (addRelations)
                {
                    OccNode.ConnectToPoint(Designer, node, pointTo);
                }
            }

            // The flat point entry for the old point reports its coordinates as center, then takes
            // the new point's path position.
            var flatPoint = flatPath.GetPoint(pointFrom as IFlatPoint);
            center = flatPoint.Coordinates;
            flatPoint.Coordinates = (pointTo as IFlatPoint).PathPoint;
            // The cable's geometry relation moves from the old point to the new one; Undo and Redo
            // rely on snapshots instead.
            Designer.RemoveOccRelations(flatPath, pointFrom);
            if (addRelations) {
                Designer.AddOccOccRelation(flatPath, pointTo, RelationType.GEOMETRY_INFLUENCE, 0, RelationActionDefaults.ControlPoint, false);
            }

            // The cable index replaces the old point ID with the new one before the cable is told
            // the new position.
            flatPath.Indexer.SwapCPID(pointFrom.ID, pointTo.ID);
            flatPath.PointPositionUpdated(pointTo, Point3.Invalid);
        }

        /// <summary>
        /// The GetNodesToReconnect
        /// </summary>
        /// <param name="pointFrom">The pointFrom<see cref="BaseOccurrence"/></param>
        /// <param name="pathOcc">The pathOcc<see cref="BaseOccurrence"/></param>
        /// <returns>The <see cref="List{OccNode}"/></returns>
        private List<OccNode> GetNodesToReconnect(BaseOccurrence pointFrom, BaseOccurrence pathOcc)
        {
            var nodes = new List<OccNode>();
            var subparts = new List<BaseOccurrence>();

            // The path type decides which subparts are searched, checked in this order. A cable
            // gives all its sub-entities, a subpart graph itself plus every subpart in its
            // structure, and any other subpart only itself. Other types give no subparts and an
            // empty result.
            if (pathOcc.ObjectIs<OccCable>())
            {
                subparts = ((OccCable)pathOcc).GetAllSubEntities().ConvertAll(Utils.ConvertAs<BaseOccurrence>);
            }
            else if(pathOcc.ObjectIs<OccCablesSubpartGraph>())
            {
                subparts.Add(pathOcc);
                subparts.AddRange(((OccCablesSubpartGraph)pathOcc).GetSubpartsStructure().Values.SelectMany(l => l).Cast<BaseOccurrence>());
            }
            else if(pathOcc.ObjectIs<IOccCablesSubpart>())
            {
                subparts.Add(pathOcc);
            }

            // The old point may stand for several pins; a node qualifies when any of its masters
            // is in that list.
            var pins = GetPinsFromMetaPin(pointFrom);
            foreach (var occ in subparts)
            {
                // Every OccNode slaved to a subpart is a candidate before filtering.
                nodes.AddRange(Designer.GetSlavedOccsIs<OccNode, OccNode>(occ));
            }
            return nodes.FindAll(n => { foreach (var pOcc in Designer.GetMasterOccs(n)) { if (pins.Contains(pOcc)) return true; } return false; });
        }

        /// <summary>
        /// The GetPinsFromMetaPin
        /// </summary>
        /// <param name="pointFrom">The pointFrom<see cref="BaseOccurrence"/></param>
        /// <returns>The <see cref="List{BaseOccurrence}"/></returns>
        private List<BaseOccurrence> GetPinsFromMetaPin(BaseOccurrence pointFrom)
        {
            var pins = new List<BaseOccurrence>();

            // At most one of these three expansions applies. For example, a super pin with virtual
            // pins V1 and V2 gives [V1, V2]. A point of none of these types that is also no pin
            // gives an empty list, and then no node is reconnected.
            if (pointFrom.IsTypeof<OccSuperPin>()) {
                pins.AddRange(((OccSuperPin)pointFrom).GetVirtualPins());
            }
            else if (pointFrom.ObjectIs<OccSpecialComponentBase>()) {
                pins.AddRange(((OccSpecialComponentBase)pointFrom).GetVirtualPins());
            }
            else if(pointFrom.ObjectIs<OccConnectionPin>())
            {
                pins.AddRange(((OccConnectionPin)pointFrom).GetAssociatedPins());
            }

            // The point itself is added whenever it is a pin, on top of any expansion.
            if(pointFrom.ObjectIs<IOccPin>())
            {
                pins.Add(pointFrom);
            }

            return pins;
        }

        /// <summary>
        /// The GetPaths
        /// </summary>
        /// <param name="path">The path<see cref="OccControlPath"/></param>
        /// <returns>The <see cref="IEnumerable{BaseOccurrence}"/></returns>
        private IEnumerable<BaseOccurrence> GetPaths(OccControlPath path) {
            // Yields the path first, then recursively each nested subpart that is a control path,
            // depth first, so ReconnectPath reaches every level that indexes the old point.
            yield return path;

            if (path.ObjectIs<IOccCablesSubpart>()) {
                foreach (var o in ((IOccCablesSubpart)path).GetSubparts(true).OfType<OccControlPath>().SelectMany(cp => GetPaths(cp))) {
                    yield return o;
                }
            }
        }

        /// <summary>
        /// Pins get a proportional position-point relation and all other points a
        /// geometry-influence relation, both with the control-point action defaults.
        /// </summary>
        private void CreatePointRelation(OccControlPath path, BaseOccurrence point) {
            if (point is IOccPin) {
                Designer.AddOccOccRelation(path, point, RelationType.PROPPORTIONAL_ASSIGN_POSITIONPOINT, 0, RelationActionDefaults.ControlPoint, false);
            }
            else {
                Designer.AddOccOccRelation(path, point, RelationType.GEOMETRY_INFLUENCE, 0, RelationActionDefaults.ControlPoint, false);
            }
        }

        #endregion
    }
}
